/*
 * Exposes one process-wide instance that holds a single UserService, created along with it and
 * returned on every access.
 */
namespace DotNet.Business
{
    /// <summary>
    /// 框架服务的入口(进程内)
    /// </summary>
    public class DotNetService
    {
        private static readonly DotNetService instance = new DotNetService();

        public static DotNetService Instance
        {
            get { return instance; }
        }

        private readonly UserService userService = new UserService();

        /// <summary>
        /// 用户服务
        /// </summary>
        public UserService UserService
        {
            get { return this.userService; }
        }
    }
}
