/*
 * Creates the ticket module's service objects behind their interfaces. Each Create method builds a
 * new instance on every call, with no caching, and is virtual so that a subclass can return a
 * different implementation.
 */
namespace DotNet.Business.Ticket
{
    public class TicketServiceFactory : ITicketServiceFactory
    {
        /// <summary>
        /// Has an empty body and is not virtual, so calling it performs no setup before the Create
        /// methods are used.
        /// </summary>
        public void InitService()
        {

        }
        /// <summary>
        /// Two calls return two separate FavoriteService objects, since nothing is shared or reused
        /// between calls.
        /// </summary>
        public virtual IFavoriteService CreateFavoriteService()
        {
            return new FavoriteService();
        }

        public virtual IGvOrganizeService CreateGvOrganizeService()
        {
            return new GvOrganizeService();
        }

        public virtual IGvStaffService CreateGvStaffService()
        {
            return new GvStaffService();
        }

        public virtual IOptionInfoService CreateOptionInfoService()
        {
            return new OptionInfoService();
        }

        public virtual IMemberService CreateMemberService()
        {
            return new MemberService();
        }

        public virtual ITicketRuleService CreateTicketRuleService()
        {
            return new TicketRuleService();
        }

        public virtual ITicketService CreateTicketService()
        {
            return new TicketService();
        }

        public virtual IPictureService CreatePictureService()
        {
            return new PictureService();
        }

        public virtual IFileManageService CreateFileManageService()
        {
            return new FileManageService();
        }

        public virtual IOrderBillService CreateOrderBillService()
        {
            return new OrderBillService();
        }
    }
}
