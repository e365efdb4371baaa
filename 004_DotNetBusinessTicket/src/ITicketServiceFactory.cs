/*
 * Declares the factory contract for the ticket module: an InitService hook plus one creation
 * method per service, each returning that service typed only by its interface.
 */
namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 票务服务工厂接口
    /// </summary>
    public interface ITicketServiceFactory
    {
        /// <summary>
        /// 初始化服务
        /// </summary>
        void InitService();

        IFavoriteService CreateFavoriteService();

        IGvOrganizeService CreateGvOrganizeService();

        IGvStaffService CreateGvStaffService();

        IOptionInfoService CreateOptionInfoService();

        IMemberService CreateMemberService();

        ITicketRuleService CreateTicketRuleService();

        ITicketService CreateTicketService();

        IPictureService CreatePictureService();

        IFileManageService CreateFileManageService();

        IOrderBillService CreateOrderBillService();
    }
}
