namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 闸机语音类型；取值由使用本库的程序定义
    /// </summary>
    public enum enuVoice
    {
    }
}
