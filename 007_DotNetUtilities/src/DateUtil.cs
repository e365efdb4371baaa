/*
 * Splits the interval between two times into whole years, then whole months, then the remaining
 * days, hours and minutes. Each public method returns one of those parts and recomputes the whole
 * split on every call.
 */
using System;

namespace DotNet.Utilities
{
    /// <summary>
    /// 日期计算:两个时刻之差按 年、月、日、时、分 分解,各方法取其中一部分
    /// </summary>
    public class DateUtil
    {
        /// <summary>
        /// 把 startTime 到 endTime 的间隔分解为 年、月、日、时、分(endTime 早于 startTime 时全为 0)
        /// </summary>
        private static int[] GetSpan(DateTime startTime, DateTime endTime)
        {
            // The slots hold years, months, days, hours and minutes in that order. An end equal to
            // or before the start leaves them all 0.
            int[] span = new int[5];
            if (endTime <= startTime)
            {
                return span;
            }
            DateTime cursor = startTime;
            while (cursor.AddYears(1) <= endTime)
            {
                cursor = cursor.AddYears(1);
                span[0]++;
            }
            while (cursor.AddMonths(1) <= endTime)
            {
                cursor = cursor.AddMonths(1);
                span[1]++;
            }
            // Example: an end one year, two months, 3 days and 4:05 after the start gives 1, 2, 3,
            // 4, 5. So GetDaysSpan returns the leftover days, not the total days.
            TimeSpan rest = endTime - cursor;
            span[2] = rest.Days;
            span[3] = rest.Hours;
            span[4] = rest.Minutes;
            return span;
        }

        public static int GetYearsSpan(DateTime startTime, DateTime endTime)
        {
            return GetSpan(startTime, endTime)[0];
        }

        public static int GetMonthsSpan(DateTime startTime, DateTime endTime)
        {
            return GetSpan(startTime, endTime)[1];
        }

        public static int GetDaysSpan(DateTime startTime, DateTime endTime)
        {
            return GetSpan(startTime, endTime)[2];
        }

        public static int GetHoursSpan(DateTime startTime, DateTime endTime)
        {
            return GetSpan(startTime, endTime)[3];
        }

        public static int GetMinutesSpan(DateTime startTime, DateTime endTime)
        {
            return GetSpan(startTime, endTime)[4];
        }
    }
}
