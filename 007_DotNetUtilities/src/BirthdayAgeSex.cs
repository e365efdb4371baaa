namespace DotNet.Utilities
{
    /// <summary>
    /// 由身份证号得出的出生日期、年龄、性别
    /// </summary>
    public class BirthdayAgeSex
    {
        /// <summary>
        /// 出生日期(yyyy-MM-dd)
        /// </summary>
        public string Birthday { get; set; }

        /// <summary>
        /// 周岁
        /// </summary>
        public int Age { get; set; }

        /// <summary>
        /// 性别(男 / 女)
        /// </summary>
        public string Sex { get; set; }
    }
}
