namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 刷卡事件的设备（卡）类型；取值由使用本库的程序定义
    /// </summary>
    public enum enuCardType
    {
    }
}
