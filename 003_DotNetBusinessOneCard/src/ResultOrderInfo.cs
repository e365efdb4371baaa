/*
 * Defines two reply shapes. The order query reply pairs a resultmsg head with a list of
 * tbookorder, and the order check reply carries only the head.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 订单查询返回信息
    /// </summary>
    public class ResultOrderInfo
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 订单信息列表
        /// </summary>
        private List<tbookorder> _orderlist;

        /// <summary>
        /// Null until assigned, so readers must handle both a null list and an empty one.
        /// </summary>
        public List<tbookorder> orderlist
        {
            get { return _orderlist; }
            set { _orderlist = value; }
        }
    }
    /// <summary>
    /// 核销订单返回信息
    /// </summary>
    public class ResultCheckOrderInfo
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }

    }
}
