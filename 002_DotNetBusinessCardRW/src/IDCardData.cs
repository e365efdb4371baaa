/*
 * Fixed-layout ANSI record of one ID card read. Sequential layout and the SizeConst widths must
 * match the native buffer field for field.
 */
using System.Runtime.InteropServices;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 新中新USB身份证读卡器一次读出的身份证信息（Syn_ReadMsg 填写），ANSI 定长字段
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct IDCardData
    {
        /// <summary>
        /// With ANSI each ByValTStr field is SizeConst bytes, so the struct is 509 bytes in all.
        /// The marshaller keeps one byte of each field for the terminating null, so Name carries at
        /// most 31 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string Sex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Nation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        public string Born;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 72)]
        public string Address;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
        public string IDCardNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string GrantDept;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        public string UserLifeBegin;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        public string UserLifeEnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string PhotoFileName;
    }
}
