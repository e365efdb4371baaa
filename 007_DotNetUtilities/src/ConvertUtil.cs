/*
 * Converts loosely typed values, such as data-row cells, to numbers and dates. Null, DBNull and
 * blank text count as empty and become 0 or DateTime.MinValue. It also renders name-value
 * parameter lists as text for logs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DotNet.Utilities
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public static class ConvertUtil
    {
        /// <summary>
        /// Blank means whitespace-only after ToString. So "  " counts as empty, while "abc" does
        /// not and is passed on to Convert, which throws FormatException for it.
        /// </summary>
        private static bool IsEmpty(object targetValue)
        {
            return targetValue == null || targetValue == DBNull.Value || targetValue.ToString().Trim().Length == 0;
        }

        /// <summary>
        /// 转为整数,空值为 0
        /// </summary>
        public static int ToInt32(object targetValue)
        {
            // Non-empty values go through Convert.ToInt32, which rounds fractional numbers to
            // even. For example, 2.5 gives 2 and 3.5 gives 4, but the text "2.5" throws.
            return IsEmpty(targetValue) ? 0 : Convert.ToInt32(targetValue);
        }

        /// <summary>
        /// 转为金额,空值为 0
        /// </summary>
        public static decimal ToDecimal(object targetValue)
        {
            return IsEmpty(targetValue) ? 0 : Convert.ToDecimal(targetValue);
        }

        /// <summary>
        /// 转为浮点数,空值为 0
        /// </summary>
        public static double ToDouble(object targetValue)
        {
            return IsEmpty(targetValue) ? 0 : Convert.ToDouble(targetValue);
        }

        /// <summary>
        /// 转为日期,空值为 DateTime.MinValue
        /// </summary>
        public static DateTime ToDateTime(object targetValue)
        {
            return IsEmpty(targetValue) ? DateTime.MinValue : Convert.ToDateTime(targetValue);
        }

        /// <summary>
        /// 条件参数写成文本(记日志用):字段=值,以逗号分隔
        /// </summary>
        public static string ParametersToString(this List<KeyValuePair<string, object>> parameters)
        {
            if (parameters == null)
            {
                return string.Empty;
            }
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                if (result.Length > 0)
                {
                    result.Append(",");
                }
                // A null value appends nothing, so the pairs (Id, 5) and (Name, null) render as
                // Id=5,Name=.
                result.Append(parameter.Key).Append("=").Append(parameter.Value);
            }
            return result.ToString();
        }

        public static string ParametersToString(this KeyValuePair<string, object> parameter)
        {
            return ParametersToString(new List<KeyValuePair<string, object>> { parameter });
        }
    }
}
