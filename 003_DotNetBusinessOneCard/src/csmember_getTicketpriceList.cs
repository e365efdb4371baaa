using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    //回复结果
    //[{"data":"[{\"groupId\":\"1109001\",\"groupname\":\"成年人\",\"saleticketlist\":[{\"ticketName\":\"成人门票票\",\"barcode\":\"\",\"ticketno\":\"1109002\",\"py\":\"SRMPP\",\"ticketPrice\":28.0,\"identity\":2},{\"ticketName\":\"套票:成人门票+电瓶车\",\"barcode\":\"\",\"ticketno\":\"1109003\",\"py\":\"STPCRMPP\",\"ticketPrice\":32.0,\"identity\":2},{\"ticketName\":\"成人门票（二次优惠）\",\"barcode\":\"\",\"ticketno\":\"1109004\",\"py\":\"SRMP(EXCSPP\",\"ticketPrice\":20.0,\"identity\":2}]}]","heartbeat":60000000}
    public class csGetSaleTicketList
    {
        /// <summary>
        /// 请求头
        /// </summary>
        public rqHeader head { get; set; }
    }

    /// <summary>
    /// JsonProperty keeps the wire name groupId while the C# name is groupno. Without the
    /// attribute, groupno would stay unbound, because names are matched ignoring case but not
    /// spelling.
    /// </summary>
    public class Groupkind
    {
        /// <summary>
        /// 票种分组id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("groupId")]
        public string groupno { set; get; }

        /// <summary>
        /// 票种分组名称
        /// </summary>
        public string groupname { set; get; }
        /// <summary>
        /// 可用票列表
        /// </summary>
        public System.Collections.Generic.List<Ticketkind> saleticketlist { set; get; }
    }


    //支付方式
    public class PayWay2
    {
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 支付方式对应的付款码
        /// P.S当类型是扫码时由后台获取付款码后赋值，其他情况返回空串
        /// </summary>
        public string scancode { get; set; }
    }

    /// <summary>
    /// Wraps the payment methods under the name PayWayList.
    /// </summary>
    public class PayWayLst
    {
        /// <summary>
        /// 场所区域里所有可选择的支付方式
        /// </summary>
        public List<PayWay2> PayWayList { get; set; }
    }

    /// <summary>
    /// One saleable ticket type. ticketPrice binds to a decimal, so a sample price such as 28.0 is
    /// held exactly. clist and dslist both describe package contents, and either stays null when
    /// the reply omits it.
    /// </summary>
    public class Ticketkind
    {
        /// <summary>
        /// 票种id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ticketno")]
        public string ticketno { set; get; }

        /// <summary>
        /// 票种名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ticketName")]
        public string ticketname { set; get; }

        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { set; get; }
        /// <summary>
        /// 票价
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ticketPrice")]
        public decimal price { set; get; }

        /// <summary>
        /// 身份验证类型：0身份证、1护照、2无身份验证
        /// </summary>
        public int identity { get; set; }
        /// <summary>
        /// 打印门票标记 0不打印。1在线支付后打印门票
        /// </summary>
        public int isPrintTicket { get; set; }


        /// <summary>
        /// 拼音码。用于模糊查询
        /// </summary>
        public string py { get; set; }


        /// <summary>
        /// 套票明细
        /// </summary>
        public List<classify> clist { get; set; }

        /// <summary>
        /// 套票明细
        /// </summary>
        public List<DsTicketkind> dslist { get; set; }
    }

    /// <summary>
    /// Package item. Its id and name come from dsTicketno and dsTicketName, while price binds from
    /// a member named price, unlike ticketPrice on Ticketkind.
    /// </summary>
    public class DsTicketkind
    {
        /// <summary>
        /// 票种id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dsTicketno")]
        public string ticketno { set; get; }

        /// <summary>
        /// 票种名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dsTicketName")]
        public string ticketname { set; get; }

        /// <summary>
        /// 条码
        /// </summary>
        public string barcode { set; get; }
        /// <summary>
        /// 票价
        /// </summary>
        public decimal price { set; get; }

        /// <summary>
        /// 身份验证类型：0身份证、1护照、2无身份验证
        /// </summary>
        public int identity { get; set; }

        /// <summary>
        /// 打印门票标记 0不打印。1在线支付后打印门票
        /// </summary>
        public int isPrintTicket { get; set; }
    }

    public class classify
    {
        /// <summary>
        /// 票种标题
        /// </summary>
        public string titleName { get; set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        public string tActivityid { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string tActivityName { get; set; }

        /// <summary>
        /// 活动类型
        /// 0:无活动,1:座位,2:场次,3:时段场次,4:座位+场次
        /// </summary>
        public int Activitytype { get; set; }
        /// <summary>
        /// 票种场次列表
        /// </summary>
        public List<ActivitySession> slist { set; get; }
    }

    /// <summary>
    /// Begin and end times are non-nullable DateTime, so a session sent without them reads as
    /// DateTime.MinValue.
    /// </summary>
    public class ActivitySession
    {
        public string titleName { get; set; }

        /// <summary>
        /// 场次ID
        /// </summary>
        public string Sessionid { get; set; }
        /// <summary>
        /// 场次名称
        /// </summary>
        public string SessionName { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime TicketSaleBeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime TicketSaleEndTime { get; set; }
        /// <summary>
        /// 门票库存
        /// </summary>
        public int stock { get; set; }
    }

    /// <summary>
    /// Binds the reply's data member to groupList. In the sample reply above, data is an escaped
    /// JSON string rather than an array, so data reads the list from either form. Members
    /// such as heartbeat have no property here and are skipped under default settings.
    /// </summary>
    public class csGetSaleTicketListRsp
    {
        /// <summary>
        /// 票种分组对象列表
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<Groupkind> groupList { get; set; }

        [Newtonsoft.Json.JsonProperty("data")]
        private Newtonsoft.Json.Linq.JToken data
        {
            get { return groupList == null ? null : Newtonsoft.Json.Linq.JToken.FromObject(groupList); }
            set
            {
                if (value == null || value.Type == Newtonsoft.Json.Linq.JTokenType.Null)
                    groupList = null;
                else if (value.Type == Newtonsoft.Json.Linq.JTokenType.String)
                    groupList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Groupkind>>((string)value);
                else
                    groupList = value.ToObject<List<Groupkind>>();
            }
        }
    }

    /// <summary>
    /// Dates here are yyyy-MM-dd strings, while csBookRoom carries BookDate as a DateTime.
    /// </summary>
    public class csApplyRoom
    {
        /// <summary>
        /// APP操作流水
        /// </summary>
        public string OperateID { get; set; }
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 所属商户
        /// </summary>
        public string MerchantID { get; set; }
        /// <summary>
        /// 房间类型;房间类型（允许空，空为所有商户）
        /// </summary>
        public string RoomType { get; set; }
        /// <summary>
        /// 房间码（允许空）
        /// </summary>
        public string RoomText { get; set; }
        /// <summary>
        /// 楼层（允许空）
        /// </summary>
        public string Floor { get; set; }

        /// <summary>
        /// 申请量
        /// </summary>
        public int RoomCount { get; set; }
        /// <summary>
        /// 0：可售房间，1：预约房间
        /// </summary>
        public int ApplyType { get; set; }

        /// <summary>
        /// 开始日期;yyyy-MM-dd
        /// </summary>
        public string bDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string eDate { get; set; }
    }

    /// <summary>
    /// Rooms are locked by date-object ID strings, not by room objects.
    /// </summary>
    public class csLockRoom
    {
        /// <summary>
        /// PDA终端号
        /// </summary>
        public string Terminal { get; set; }
        /// <summary>
        /// 操作类型，1：订房，3：开门
        /// </summary>
        public int OperType { get; set; }
        /// <summary>
        /// 锁定的房间日期对象列表
        /// </summary>
        public List<string> RoomDateIDLst { get; set; }
    }

    /// <summary>
    /// RoomLst is a public field, not a property, and Json.NET still reads and writes it. It starts
    /// as an empty list, so it is null only if assigned null. By default Json.NET appends
    /// deserialized items into that existing list.
    /// </summary>
    public class csBookRoom
    {
        /// <summary>
        /// 定房金额
        /// </summary>
        public decimal BookMoney { get; set; }
        /// <summary>
        /// 操作流水（唯一）
        /// </summary>
        public string OperateID { get; set; }
        /// <summary>
        /// 定房人姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 定房人手机号
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 定房人身份证号码
        /// </summary>
        public string IDNumber { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        public string MerchantID { get; set; }
        /// <summary>
        /// 定房装备描述，最大长度64
        /// </summary>
        public string Des { get; set; }
        /// <summary>
        /// 公社卡号;必须先用getmembersocial 获取信息再匹配身份称为公社会员
        /// </summary>
        public string Socialno { get; set; }
        /// <summary>
        /// 姓名;确认是公社会员时必须填写
        /// </summary>
        public string SocialName { get; set; }
        /// <summary>
        /// 定房日期
        /// </summary>
        public DateTime BookDate { get; set; }

        /// <summary>
        /// 0：可售房间，1：预约房间。（转可售房间时使用）
        /// </summary>
        public int BookType { get; set; }

        /// <summary>
        /// 房间日期对象列表
        /// </summary>
        public List<RoomMsg> RoomLst = new List<RoomMsg>();
    }
}
