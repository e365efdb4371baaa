/*
 * Static helpers that turn raw database values into .NET types for entity loading, make GUID keys
 * and time methods in debug output. Each converter treats null and DBNull alike; the numeric and
 * date converters also treat an empty string as missing.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace DotNet.Utilities
{
    /// <summary>
    /// 业务逻辑的公共方法:数据库值的转换、主键生成、方法调试计时
    /// </summary>
    public class BaseBusinessLogic
    {
        /// <summary>
        /// 转为字符串,NULL 返回 null
        /// </summary>
        public static string ConvertToString(object targetValue)
        {
            if (targetValue == null || targetValue == DBNull.Value)
            {
                return null;
            }
            // An empty string is returned as is, not turned into null.
            return targetValue.ToString();
        }

        /// <summary>
        /// 转为整数,NULL 或空串返回 0
        /// </summary>
        public static int ConvertToInt(object targetValue)
        {
            // Null, DBNull and an empty string all give 0, so a caller cannot tell them apart from
            // a stored zero.
            if (targetValue == null || targetValue == DBNull.Value || targetValue.ToString().Length == 0)
            {
                return 0;
            }
            if (targetValue is bool)
            {
                return (bool)targetValue ? 1 : 0;
            }
            // Other values go to Convert.ToInt32: "12" gives 12, 3.7 rounds to 4, and "abc" throws
            // FormatException.
            return Convert.ToInt32(targetValue);
        }

        /// <summary>
        /// 转为日期,NULL 或空串返回 null
        /// </summary>
        public static DateTime? ConvertToDateTime(object targetValue)
        {
            if (targetValue == null || targetValue == DBNull.Value || targetValue.ToString().Length == 0)
            {
                return null;
            }
            return Convert.ToDateTime(targetValue);
        }

        /// <summary>
        /// 转为金额,NULL 或空串返回 null
        /// </summary>
        public static decimal? ConvertToDecimal(object targetValue)
        {
            if (targetValue == null || targetValue == DBNull.Value || targetValue.ToString().Length == 0)
            {
                return null;
            }
            return Convert.ToDecimal(targetValue);
        }

        /// <summary>
        /// 转为单精度数,NULL 或空串返回 null
        /// </summary>
        public static float? ConvertToFloat(object targetValue)
        {
            if (targetValue == null || targetValue == DBNull.Value || targetValue.ToString().Length == 0)
            {
                return null;
            }
            return Convert.ToSingle(targetValue);
        }

        /// <summary>
        /// 转为字节数组(图片等二进制列),NULL 返回 null
        /// </summary>
        public static byte[] ConvertToByte(object targetValue)
        {
            if (targetValue == null || targetValue == DBNull.Value)
            {
                return null;
            }
            // The cast throws InvalidCastException unless the value is already a byte array.
            return (byte[])targetValue;
        }

        /// <summary>
        /// 新的主键(GUID)
        /// </summary>
        public static string NewGuid()
        {
            // Produces the default 36-character hyphenated format.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 方法开始,返回开始时刻(毫秒),交给 EndDebug
        /// </summary>
        public static int StartDebug(BaseUserInfo userInfo, MethodBase methodBase)
        {
            Debug.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + (userInfo == null ? string.Empty : userInfo.RealName) + " " + methodBase.ReflectedType.Name + "." + methodBase.Name + " 开始");
            // Returned so the caller can hand it to EndDebug; the two calls are paired only by
            // this value.
            return Environment.TickCount;
        }

        /// <summary>
        /// 方法结束,写出所用时间
        /// </summary>
        public static void EndDebug(MethodBase methodBase, int debugStartTime)
        {
            // Elapsed time is the difference between the tick counts: a start of 1000 and an end
            // of 1250 prints 250 milliseconds.
            Debug.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + methodBase.ReflectedType.Name + "." + methodBase.Name + " 结束,用时 " + (Environment.TickCount - debugStartTime) + " 毫秒");
        }
    }
}
