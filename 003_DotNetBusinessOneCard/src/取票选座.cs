using System;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// A seat choice made when tickets are fetched: the ticket kind (票类ID, one id or a
    /// comma list as put into "Kindno in (...)"), the activity session it is seated in (选座场次ID)
    /// and its ticket count (取票数量), counted down by one for each seat given from it.
    /// </summary>
    [Serializable]
    public class 取票选座
    {
        public string 票类ID { get; set; }

        public string 选座场次ID { get; set; }

        public int 取票数量 { get; set; }
    }
}
