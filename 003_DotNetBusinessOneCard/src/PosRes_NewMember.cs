/*
 * Holds the request and response shapes for exchanging a person list with a device. Each request
 * carries version, device number, timestamp, signature and action strings, plus a data object that
 * depends on the action. Each response carries a status code, a message and a list of items keyed
 * by ID number. All types are auto-property holders with no logic, so lists and nested objects
 * stay null until assigned.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Response listing people with their version numbers; data may be null, so check it before
    /// iterating.
    /// </summary>
    public class PosRes_NewMember
    {
        /// <summary>
        /// 状态码:1成功，0失败
        /// </summary>
        public int code
        {
            get;
            set;
        }
        /// <summary>
        /// 消息
        /// </summary>
        public string msg
        {
            get;
            set;
        }
        /// <summary>
        /// 返回数据的数组
        /// </summary>
        public List<PosRes_NewMember_data> data
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same shape as PosRes_NewMember, but its items carry only the ID number, with no version.
    /// </summary>
    public class PosRes_NewMember2
    {
        public int code
        {
            get;
            set;
        }

        public string msg
        {
            get;
            set;
        }

        public List<PosRes_NewMember_data2> data
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Heartbeat reply data pairing an interval value with an action string.
    /// </summary>
    public class PosRes_HeartBeat_data
    {
        public int heartTime { get; set; }
        public string action { get; set; }
    }

    public class PosRes_NewMember_data
    {
        public int personVer
        {
            get;
            set;
        }

        public string idno
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Also used as PosReq_GetMemberList's request data, so changing it alters both that request
    /// and the PosRes_NewMember2 items.
    /// </summary>
    public class PosRes_NewMember_data2
    {
        public string idno
        {
            get;
            set;
        }
    }

    public class PosReq_GetMemberList
    {
        /// <summary>
        /// 文档版本号
        /// </summary>
        public string ver { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string deviceno { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// 参数验签
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 访问动作
        /// </summary>
        public string action { get; set; }
        /// <summary>
        /// 获取人员名单的必要参数
        /// </summary>
        public PosRes_NewMember_data2 data { get; set; }
    }

    /// <summary>
    /// Same envelope as PosReq_GetMemberList; only the data type differs, and here it carries a
    /// result for one person.
    /// </summary>
    public class PosReq_SyntMemberList
    {
        /// <summary>
        /// 文档版本号
        /// </summary>
        public string ver { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string deviceno { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }
        /// <summary>
        /// 参数验签
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 访问动作
        /// </summary>
        public string action { get; set; }
        /// <summary>
        /// 调用时必要参数
        /// </summary>
        public PosReq_SyntMemberList_data data { get; set; }
    }

    /// <summary>
    /// personVer and idno identify the entry being reported on, while resulttype and resultcode
    /// describe the outcome.
    /// </summary>
    public class PosReq_SyntMemberList_data
    {
        /// <summary>
        /// 人员版本号
        /// </summary>
        public int personVer { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public string idno { get; set; }
        /// <summary>
        /// 2、3、4、5、6、-1
        /// </summary>
        public int resulttype { get; set; }
        /// <summary>
        /// 正常：0，其他失败
        /// </summary>
        public int resultcode { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string msg { get; set; }
    }
}
