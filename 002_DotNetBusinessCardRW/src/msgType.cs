/*
 * Message kinds: connection opened, connection closed, data received.
 */
namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 掌静脉采集服务的消息类型
    /// </summary>
    public enum msgType
    {
        建立连接,
        断开连接,
        收到数据
    }
}
