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
        Error
    }
}
