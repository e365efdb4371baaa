using System;
using System.Collections.Generic;
using System.Text;

namespace DotNet.Utilities
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public class ConvertUtil
    {
        /// <summary>
        /// 条件参数写成文本(记日志用):字段=值,以逗号分隔
        /// </summary>
        public static string ParametersToString(List<KeyValuePair<string, object>> parameters)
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
                result.Append(parameter.Key).Append("=").Append(parameter.Value);
            }
            return result.ToString();
        }

        public static string ParametersToString(KeyValuePair<string, object> parameter)
        {
            return ParametersToString(new List<KeyValuePair<string, object>> { parameter });
        }
    }
}
