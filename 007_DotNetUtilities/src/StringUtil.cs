/*
 * Static helpers for new identifiers, JSON and Chinese 18- and 15-digit ID numbers. Object ids and
 * card numbers draw on process-wide counters advanced with Interlocked. The shared Random is
 * always used under a lock because it is not thread-safe. The three ID-number methods share
 * TryGetBirthday for the birth date and GetAge for whole years, so they all read the date from the
 * same positions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Newtonsoft.Json;

namespace DotNet.Utilities
{
    /// <summary>
    /// 字符串工具:新编号、JSON、身份证号
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// One Random serves the whole process, and every use is inside lock(random), since
        /// concurrent calls can corrupt its state.
        /// </summary>
        private static readonly Random random = new Random();
        /// <summary>
        /// Starting at a random value makes ids from separate processes in the same second less
        /// likely to share a counter part.
        /// </summary>
        private static int objIdCounter = new Random().Next();
        private static readonly int[] idCardWeights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
        private const string idCardCheckCodes = "10X98765432";

        /// <summary>
        /// 新的对象编号:24 位十六进制(4 字节秒数时间戳 + 5 字节随机数 + 3 字节计数),按生成时间递增
        /// </summary>
        public static string GetNewObjId()
        {
            byte[] randomBytes = new byte[5];
            lock (random)
            {
                random.NextBytes(randomBytes);
            }
            // Only the low 24 bits are kept, so the counter wraps silently: 0x1000001 becomes
            // 0x000001, printed as "000001". Interlocked keeps the increment atomic across
            // threads.
            int counter = Interlocked.Increment(ref objIdCounter) & 0xFFFFFF;
            // This is whole seconds since the Unix epoch in UTC. The uint cast in the next line
            // keeps 32 bits, which print as the 8 hex digits of the prefix.
            long seconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // 8 + 10 + 6 hex digits make 24 in all. The time comes first so ids sort as text by
            // the second they were created.
            return ((uint)seconds).ToString("x8") + BitConverter.ToString(randomBytes).Replace("-", string.Empty).ToLower() + counter.ToString("x6");
        }

        private static int cardnoCounter;

        /// <summary>
        /// 生成 count 个卡号:前缀 + 打印站号 + 时间(yyMMddHHmmss) + 4 位流水号,本进程内不重复
        /// </summary>
        /// <param name="charStart">卡号前缀(票种的起始字符)</param>
        /// <param name="printCode">打印站号</param>
        /// <param name="count">卡号个数</param>
        public static List<string> GetCardnoList(string charStart, string printCode, int count)
        {
            List<string> list = new List<string>();
            // The time is read once, so a whole batch shares one timestamp and only the serial
            // tells its numbers apart.
            string time = DateTime.Now.ToString("yyMMddHHmmss");
            for (int i = 0; i < count; i++)
            {
                // The counter keeps running across calls. % 10000 keeps it to four digits, so a
                // count of 10000 prints as 0000.
                int serial = Interlocked.Increment(ref cardnoCounter) % 10000;
                list.Add(charStart + printCode + time + serial.ToString("D4"));
            }
            return list;
        }

        /// <summary>
        /// [minValue, maxValue) 之间的随机整数
        /// </summary>
        public static int GetRandomSeed(int minValue, int maxValue)
        {
            lock (random)
            {
                return random.Next(minValue, maxValue);
            }
        }

        public static string JsonSerialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T JsonDeserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 18 位身份证号校验:前 17 位数字、出生日期有效、末位校验码正确
        /// </summary>
        public static bool CheckIDCard18(string idNumber)
        {
            if (idNumber == null || idNumber.Length != 18)
            {
                return false;
            }
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                if (!char.IsDigit(idNumber[i]))
                {
                    return false;
                }
                // '7' - '0' gives the digit 7. The weighted sum picks the check character below.
                sum += (idNumber[i] - '0') * idCardWeights[i];
            }
            DateTime birthday;
            // Positions 6 to 13 hold the birth date as yyyyMMdd, so an impossible date such as
            // 19990230 fails here.
            if (!DateTime.TryParseExact(idNumber.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday))
            {
                return false;
            }
            // The remainder, 0 to 10, indexes idCardCheckCodes; for example, sum % 11 = 2 selects
            // 'X'. ToUpper lets a lowercase x pass.
            return char.ToUpper(idNumber[17]) == idCardCheckCodes[sum % 11];
        }

        /// <summary>
        /// 由身份证号(18 位或 15 位)得出出生日期、到 date 时的周岁和性别;不是身份证号时各项为空
        /// </summary>
        public static BirthdayAgeSex GetBirthdayAgeSex(string idNumber, DateTime date)
        {
            BirthdayAgeSex result = new BirthdayAgeSex();
            DateTime birthday;
            if (!TryGetBirthday(idNumber, out birthday))
            {
                return result;
            }
            // The sex digit is the second to last of an 18-digit number and the last of a 15-digit
            // one. No check digit is tested on this path.
            char sexDigit = idNumber.Length == 18 ? idNumber[16] : idNumber[14];
            result.Birthday = birthday.ToString("yyyy-MM-dd");
            // An odd digit gives 男 and an even digit gives 女.
            result.Sex = (sexDigit - '0') % 2 == 1 ? "男" : "女";
            result.Age = GetAge(birthday, date);
            return result;
        }

        /// <summary>
        /// 身份证有效期截止日:按办理日的年龄,未满 16 周岁 5 年,16 至 25 周岁 10 年,26 至 45 周岁 20 年,
        /// 46 周岁以上长期(9999-12-31)
        /// </summary>
        /// <param name="idNumber">身份证号</param>
        /// <param name="date">办理日(日期文本,空或不是日期时取今天)</param>
        public static string GetSFZEnddate(string idNumber, string date)
        {
            DateTime birthday;
            DateTime start;
            // Null or unparseable date text falls back to today instead of failing.
            if (!DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
            {
                start = DateTime.Today;
            }
            if (!TryGetBirthday(idNumber, out birthday))
            {
                // An ID number without a readable birth date gets the long-term end date.
                return "9999-12-31";
            }
            int age = GetAge(birthday, start);
            // Example: someone aged 30 on 2024-05-01 gets 20 years, so the end date is 2044-05-01.
            // An age of 46 or more maps to 0 and therefore to 9999-12-31.
            int years = age < 16 ? 5 : age <= 25 ? 10 : age <= 45 ? 20 : 0;
            return years == 0 ? "9999-12-31" : start.AddYears(years).ToString("yyyy-MM-dd");
        }

        private static bool TryGetBirthday(string idNumber, out DateTime birthday)
        {
            birthday = DateTime.MinValue;
            if (idNumber == null)
            {
                return false;
            }
            if (idNumber.Length == 18)
            {
                return DateTime.TryParseExact(idNumber.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday);
            }
            if (idNumber.Length == 15)
            {
                // A 15-digit number carries a two-digit year, which is read as 19yy: 800115
                // becomes 19800115.
                return DateTime.TryParseExact("19" + idNumber.Substring(6, 6), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday);
            }
            return false;
        }

        private static int GetAge(DateTime birthday, DateTime date)
        {
            int age = date.Year - birthday.Year;
            // One is subtracted when this year's birthday is still ahead: someone born 2000-03-15
            // is 24 - 1 = 23 on 2024-03-14. A 29 February birthday moved into a non-leap year
            // lands on 28 February, so the new year of age counts from that day.
            if (date.Date < birthday.AddYears(age))
            {
                age--;
            }
            return age;
        }
    }
}
