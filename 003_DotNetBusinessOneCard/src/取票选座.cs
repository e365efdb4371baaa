using System;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// A seat choice made when tickets are fetched: the ticket kind (票类ID, one id or a
    /// comma list as put into "Kindno in (...)") and the activity session it is seated in (选座场次ID).
    /// </summary>
    [Serializable]
    public class 取票选座
    {
        public string 票类ID { get; set; }

        public string 选座场次ID { get; set; }
    }
}
