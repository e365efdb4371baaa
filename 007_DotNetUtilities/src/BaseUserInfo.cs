using System;
using System.Runtime.Serialization;

namespace DotNet.Utilities
{
    /// <summary>
    /// 当前操作员信息,每次调用服务时传入(经 WCF 传递)
    /// </summary>
    [Serializable]
    [DataContract]
    public class BaseUserInfo
    {
        /// <summary>
        /// 用户主键
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string RealName { get; set; }

        /// <summary>
        /// 所属商户(售票点)主键
        /// </summary>
        [DataMember]
        public int MerchantID { get; set; }

        /// <summary>
        /// 所属商户(售票点)名称
        /// </summary>
        [DataMember]
        public string MerchantNM { get; set; }

        /// <summary>
        /// 资金账户主键
        /// </summary>
        [DataMember]
        public int moneyAccountID { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember]
        public string EquipCode { get; set; }

        /// <summary>
        /// 景区编号
        /// </summary>
        [DataMember]
        public string jingquCode { get; set; }

        /// <summary>
        /// 景区密钥
        /// </summary>
        [DataMember]
        public string jingquKey { get; set; }
    }
}
