namespace DotNet.Utilities
{
    /// <summary>
    /// 操作状态码
    /// </summary>
    public enum StatusCode
    {
        /// <summary>成功</summary>
        OK,
        /// <summary>添加成功</summary>
        OKAdd,
        /// <summary>更新成功</summary>
        OKUpdate,
        /// <summary>删除成功</summary>
        OKDelete,
        /// <summary>出错</summary>
        Error,
        /// <summary>值为空</summary>
        ValueNull,
        /// <summary>编号不明</summary>
        UnknowCode,
        /// <summary>设备已停用</summary>
        DeviceOutService,
        /// <summary>会员保存失败</summary>
        VipSaveFail,
        /// <summary>其他</summary>
        Other
    }
}
