namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 通道通过方向
    /// </summary>
    public enum enuPassDir
    {
        A向 = 0
    }
}
