namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 应答报文包头
    /// </summary>
    public class resultmsg
    {
    }
}
