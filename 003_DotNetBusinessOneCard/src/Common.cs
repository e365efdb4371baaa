/*
 * Helpers that build SQL text against a table and column passed in by name and run it through the
 * given IDbHelper. They pick numeric codes for new rows and look up duplicate names.
 * GetValidMaxCode first works out max+1, then prefers the smallest code found only on rows with
 * DeletionStateCode 1 that no live row still uses. GetValidMaxCodeUnDel returns max+1 only. The
 * two code methods turn any exception into 0, while CheckName rethrows. SqlValue doubles quotes in
 * values placed inside quoted literals; table and column names are concatenated as given.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class Common
    {
        /// <summary>
        /// 取代码表有效最小值
        /// </summary>
        public static int GetValidMaxCode(IDbHelper dbHelper, string TableNM,string FieldNM="code")
        {
            try
            {
                string strSQL = "";
                string value = "1";

                // Null codes count as 0 before the cast. Example: codes "3", "7" and NULL give MAX
                // 7, so the result is 8. An empty table gives a null MAX, which isnull turns into
                // 0, so the result is 1.
                strSQL = "select isnull(MAX(cast(isnull(" + FieldNM + ",0) as integer)),0)+1    from   " + TableNM;
                DataTable dt = dbHelper.Fill(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    value = dt.Rows[0][0].ToString();
                }
                // Example: deleted rows have codes 4 and 5 and a live row has 5, so the result is
                // 4. When no deleted-only code exists, MIN is null and becomes 0.
                strSQL = "select isnull(MIn(cast(isnull(" + FieldNM + ",0) as integer)), 0)  from  " + TableNM + "  where ISNULL(DeletionStateCode,0)=1 and " + FieldNM + " not in (select " + FieldNM + " from " + TableNM + "  where ISNULL(DeletionStateCode,0)<>1)";
                dt = dbHelper.Fill(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A result of "0" means no deleted-only code was found, so the max+1 value is
                    // used instead. A deleted row whose code is 0 is handled the same way.
                    if(dt.Rows[0][0].ToString() !="0")
                    return ConvertUtil.ToInt32(dt.Rows[0][0].ToString());
                }
                return ConvertUtil.ToInt32(value);
            }
            catch (Exception errormes)
            {
                // Any failure gives 0, including a code value that cannot be cast to integer.
                return 0;
            }
        }

        /// <summary>
        /// 取代码表最大值加1
        /// </summary>
        public static int GetValidMaxCodeUnDel(IDbHelper dbHelper, string TableNM, string FieldNM = "code")
        {
            try
            {
                string strSQL = "";
                string value = "1";

                // Same max+1 query as in GetValidMaxCode, without looking for deleted codes. An
                // empty table gives 1.
                strSQL = "select isnull(MAX(cast(isnull(" + FieldNM + ",0) as integer)),0)+1    from   " + TableNM;
                DataTable dt = dbHelper.Fill(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    value = dt.Rows[0][0].ToString();
                }

                return ConvertUtil.ToInt32(value);
            }
            catch (Exception errormes)
            {
                return 0;
            }
        }
        /// <summary>
        /// 检查是否重名，返回重名对象的ID，没有重名，返回0
        /// </summary>
        public static int CheckName(IDbHelper dbHelper, string TableNM, string NameValue,string NameField="name")
        {
            try
            {
                string strSQL = "";
                string value = "0";
                // If several rows match, only the first row's id is returned. No match leaves
                // value at "0", so the method returns 0.
                strSQL = "select id   from   " + TableNM + "  where " + NameField + " ='" + SqlValue(NameValue) + "'";
                DataTable dt = dbHelper.Fill(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    value = dt.Rows[0][0].ToString();
                }
                return ConvertUtil.ToInt32(value);
            }
            catch (Exception errormes)
            {
                throw;
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        internal static string SqlValue(string value)
        {
            // Null passes through unchanged, and string concatenation then renders it as an empty
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
