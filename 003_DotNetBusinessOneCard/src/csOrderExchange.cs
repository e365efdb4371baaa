/*
 * Two plain holder classes with get/set properties over private fields: csOrderExchange pairs a
 * token with an order id, and 坐席对比 pairs a tPlaceSeatTypeEntity with a group id.
 */
namespace DotNet.Business.OneCard
{
    public class csOrderExchange
    {
        private string _token;
        private string _orderid;

        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
    }
    public class 坐席对比
    {
        /// <summary>
        /// Starts at its type's default; the setter stores whatever is passed, with no check.
        /// </summary>
        private tPlaceSeatTypeEntity _ItemsAdminEntity;
        private string _groupId;

        public tPlaceSeatTypeEntity ItemsAdminEntity
        {
            get { return _ItemsAdminEntity; }
            set { _ItemsAdminEntity = value; }
        }
        public string groupid
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

    }

}
