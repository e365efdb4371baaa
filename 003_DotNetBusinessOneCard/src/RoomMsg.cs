namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 房间日期对象
    /// </summary>
    public class RoomMsg
    {
    }
}
