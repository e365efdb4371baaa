/*
 * Lists a fixed catalogue of ticket sales, refund, payment, check and session reports, and runs
 * any of them as a SQL Server batch built from request filters. GetReportList returns the
 * catalogue that ReportList builds once and caches. GetReportInfo finds a report by code,
 * describes its filter inputs with option lists read from the database, and learns its columns by
 * running the report with a never-true condition. GetReportData decodes the filters, maps them to
 * parameter keys and returns each result row as column-to-text pairs. GetReportSQL cleans those
 * values through SafeParms, builds WHERE fragments for the date type and picks the statement by
 * report name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using DotNet.Business.OneCard;
using OperateResult;

namespace DotNet.Utilities
{
    /// <summary>
    /// All members are static, so the cached report list is process-wide state shared by every
    /// caller. Clients identify a report by reportcode, but GetReportSQL switches on reportname.
    /// Every name added in ReportList must therefore match a case label character for character, or
    /// the report produces an empty statement and GetReportData answers that it found no report
    /// information.
    /// </summary>
    public class ReportHelper
    {
        /// <summary>
        /// Read only by ReportList and GetReportInfo. When true, ReportList leaves out six reports
        /// (101, 130, 110, 115, 119, 126), and GetReportInfo drops the product filters for reports
        /// whose name contains 收款. ReportList caches its result on the first call, so the value at
        /// that moment fixes the catalogue for the rest of the process; later changes only affect
        /// GetReportInfo's product-filter decision.
        /// </summary>
        public static bool b多支付方式 = false;

        /// <summary>
        /// Filled by the first ReportList call and never cleared or rebuilt afterwards.
        /// GetReportInfo and GetReportData read this field directly, after calling ReportList if it
        /// is still null, so all lookups go through the same instance.
        /// </summary>
        private static List<reportitem> list = null;

        /// <summary>
        /// Parameter keys whose values GetReportSQL splices into SQL without quotes, as in
        /// a.PosItem = 5 or a.CreateUserId in (3,7). SafeParms strips these values down to digits,
        /// commas, dots, parentheses and spaces; every other key is used inside quotes and only has
        /// its single quotes doubled. A new parameter that is written unquoted must be listed here
        /// as well.
        /// </summary>
        private static readonly string[] NumericKeys = { "positem", "kind_no", "paidtype", "MerchantInfoID", "MerchantDataLst", "CreateUserId" };

        /// <summary>
        /// Builds the report catalogue on the first call and returns the same list instance on
        /// every later call. The order of the Add calls is the order clients receive. reportcode is
        /// the lookup key for GetReportInfo and GetReportData, reportname is passed to GetReportSQL
        /// as the switch label, and reporttype, set only for the check and session-date entries,
        /// chooses the filter layout and date handling. The item variable is reassigned to a new
        /// object before each entry, so no two entries share an instance.
        /// </summary>
        private static List<reportitem> ReportList()
        {
            // True only before the first call; b多支付方式 is consulted only inside this block, so the
            // gated entries are decided once.
            if (list == null)
            {
                list = new List<reportitem>();

                var item = new reportitem();
                item.reportcode = "100";
                item.reportname = "按产品";
                list.Add(item);
                // Skipped when b多支付方式 is true, together with 130, 110, 115, 119 and 126. All six
                // SQL statements join every card of an order to each distinct ticketpayway method
                // row of that order, so an order settled with two methods would place its cards
                // under both methods.
                if (!b多支付方式)
                {
                    item = new reportitem();
                    item.reportcode = "101";
                    item.reportname = "按产品+收款方式";
                    list.Add(item);
                }
                item = new reportitem();
                item.reportcode = "102";
                item.reportname = "按收款方式";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "103";
                item.reportname = "按收款方式+日期";
                list.Add(item);
                if (!b多支付方式)
                {
                    item = new reportitem();
                    item.reportcode = "130";
                    item.reportname = "售检退明细";
                    list.Add(item);
                }

                // The sale, check and back reports list one row per record instead of aggregates.
                // Only the check entry gets reporttype 'check', which gives it the check-specific
                // filter form in GetReportInfo and makes GetReportData copy the statistic range
                // onto Passdt.
                item = new reportitem();
                item.reportcode = "sale";
                item.reportname = "按销售明细";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "check";
                item.reportname = "按检票明细";
                item.reporttype = "check";
                list.Add(item);

                item = new reportitem();
                item.reportcode = "back";
                item.reportname = "按退货明细";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "106";
                item.reportname = "按收款明细";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "107";
                item.reportname = "按销售员";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "108";
                item.reportname = "按销售员+收款方式";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "109";
                item.reportname = "按销售员+产品";
                list.Add(item);
                if (!b多支付方式)
                {
                    item = new reportitem();
                    item.reportcode = "110";
                    item.reportname = "按销售员+产品+收款方式";
                    list.Add(item);
                }
                item = new reportitem();
                item.reportcode = "111";
                item.reportname = "按销售门店+收款方式";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "112";
                item.reportname = "按销售门店+产品";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "113";
                item.reportname = "按销售门店+品类";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "114";
                item.reportname = "按销售门店+品类+分类";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "127";
                item.reportname = "按品类+分类+产品";
                list.Add(item);
                if (!b多支付方式)
                {
                    item = new reportitem();
                    item.reportcode = "115";
                    item.reportname = "按销售门店+产品+收款方式";
                    list.Add(item);
                }
                item = new reportitem();
                item.reportcode = "128";
                item.reportname = "按品类";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "116";
                item.reportname = "按销售单位";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "117";
                item.reportname = "按销售单位+产品";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "118";
                item.reportname = "按销售单位+收款方式";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "129";
                item.reportname = "按销售单位+分类+产品";
                list.Add(item);
                if (!b多支付方式)
                {
                    item = new reportitem();
                    item.reportcode = "119";
                    item.reportname = "按销售单位+产品+收款方式";
                    list.Add(item);
                }
                item = new reportitem();
                item.reportcode = "120";
                item.reportname = "按供应单位+产品";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "121";
                item.reportname = "按销售渠道";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "122";
                item.reportname = "按销售渠道+产品";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "123";
                item.reportname = "按销售渠道+销售单位+产品";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "124";
                item.reportname = "按销售渠道+收款方式";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "125";
                item.reportname = "按销售渠道+销售单位+收款方式";
                list.Add(item);
                if (!b多支付方式)
                {
                    item = new reportitem();
                    item.reportcode = "126";
                    item.reportname = "按销售渠道+产品+收款方式";
                    list.Add(item);
                }
                // The three session-date reports carry reporttype 'bodate'. Their SQL is filtered
                // only through where_ticketkind2 on tActivitySession.bodate, GetReportInfo offers
                // a use-date range instead of the date-type radio, and GetReportData neither
                // requires the statistic dates nor uses the client's datetype for them.
                item = new reportitem();
                item.reportcode = "131";
                item.reportname = "按日期场次";
                item.reporttype = "bodate";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "132";
                item.reportname = "按日期场次票类";
                item.reporttype = "bodate";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "133";
                item.reportname = "按日期场次售检明细";
                item.reporttype = "bodate";
                list.Add(item);

                // Comparison reports 200 to 202 bucket card sales and tbackticket refunds by
                // month, quarter or year and add each bucket's percentage share of the overall
                // quantity and amount.
                item = new reportitem();
                item.reportcode = "200";
                item.reportname = "按月统计对比";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "201";
                item.reportname = "按季度统计对比";
                list.Add(item);
                item = new reportitem();
                item.reportcode = "202";
                item.reportname = "按年统计对比";
                list.Add(item);
            }
            // Callers receive the cached instance itself rather than a copy built here.
            return list;
        }

        /// <summary>
        /// Wraps the catalogue in an OperateStatus for the client. An exception from ReportList is
        /// swallowed: the status keeps the Fail code set below, no message is set and
        /// OperateStatusData is left unassigned.
        /// </summary>
        public static OperateStatus GetReportList()
        {
            // Starting from Fail means every early return and the exception path report failure
            // without setting the code again; only a complete run switches it to Success.
            OperateStatus os = new OperateStatus();
            os.OperateStatusCode = OperateStatusCode.Fail;
            try
            {
                // ReportList fills the cache on the first call, so the first GetReportList also
                // decides which gated reports exist.
                os.OperateStatusData = ReportList();
                os.OperateStatusCode = OperateStatusCode.Success;
                os.OperateStatusMessage = "";
            }
            catch (Exception ex)
            {

            }
            return os;
        }
        /// <summary>
        /// Describes a report's filter form and columns. reqdata is Base64 text of a JSON
        /// reportitem; only its reportcode is used, and the name comes from the cached entry. The
        /// result carries paras (the inputs), items (option lists, tied to a para when ItemKey
        /// equals its canshukey) and listCols (the columns the report query produces). Any
        /// exception, including a database failure while loading options or running the column
        /// query, becomes Fail with a generic message.
        /// </summary>
        public static OperateStatus GetReportInfo(string reqdata)
        {
            OperateStatus os = new OperateStatus();
            os.OperateStatusCode = OperateStatusCode.Fail;
            try
            {
                // Decoding and parsing run inside the try, so invalid JSON, which Json.NET reports
                // by throwing, ends in the catch below rather than in the null check.
                var req = SecretUtil.DecodeBase64(reqdata);
                var sv = JsonConvert.DeserializeObject<reportitem>(req);
                // A JSON null literal deserialises to null and gets this message; the request is
                // logged at info level only in this case.
                if (sv == null)
                {
                    os.OperateStatusMessage = "没有报表信息";
                    Log.Info("没有报表信息");
                    return os;
                }
                // GetReportInfo may be the first call into the class, so the cache is filled here;
                // the return value is not needed because the static field is read next.
                if (list == null)
                {
                    ReportList();
                }
                // Codes are compared with ordinal string equality, so ' 100' or a different case
                // does not match. Every code in ReportList is added once, so FirstOrDefault finds
                // at most one entry.
                var ss = list.Where(n => n.reportcode == sv.reportcode).FirstOrDefault();
                if (ss == null)
                {
                    // An unknown code returns Fail with a message and nothing is logged.
                    os.OperateStatusMessage = "没有找到对应报表";
                    return os;
                }
                // reportcode and reportname are copied from the cached entry, so the response
                // never echoes client-supplied names.
                var reportinfo = new Reportinfo();
                reportinfo.reportcode = ss.reportcode;
                reportinfo.reportname = ss.reportname;
                // All four collections are created before branching, because each branch only
                // appends and the column loop at the end always adds to listCols.
                reportinfo.parasDefualt = new ParasDefualt();
                reportinfo.paras = new List<Paras>();
                reportinfo.items = new List<dataItems>();
                reportinfo.listCols = new List<ListCols>();

                // This instance is used only by the else branch, for its first parameter
                // (datetype); the check and session-date branches replace it before their first
                // use.
                var pp = new Paras();
                // Check reports filter ticketmoneyList rows, so their form offers the check-time
                // range, check item, device, ticket kind, selling unit, and free-text name and ID
                // number. Each select list is loaded from its table with soft-deleted rows
                // excluded, and every option's ItemKey equals the para's canshukey so the client
                // can pair options with inputs.
                if (ss.reporttype == "check")
                {
                    // GetReportData reads the two bounds of this range as maktedate1 and
                    // maktedate2 and, for check reports, puts them on Passdt.
                    pp = new Paras();
                    pp.colid = "maktedate";
                    pp.colname = "检票时间";
                    pp.inputtype = "datetime";
                    pp.ctype = "between";
                    reportinfo.paras.Add(pp);

                    pp = new Paras();
                    pp.colid = "positem";
                    pp.colname = "检票项目";
                    pp.inputtype = "select";
                    pp.canshukey = "positem";
                    reportinfo.paras.Add(pp);
                    // The query aliases the columns as code and Name. DataRow column lookup in
                    // ADO.NET falls back to a case-insensitive match, which is why row["name"]
                    // below finds Name.
                    var da = DBServiceHelper.businessDbHelper.Fill("select ID code,Name  from  CardPosItem where ISNULL(DeletionStateCode,0)=0");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "positem";
                        // ToString on a DBNull cell returns an empty string, so a null name or
                        // code becomes an empty option text or value instead of throwing.
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }

                    // Devices come from tequip_ini; GetReportSQL compares the chosen Code, quoted,
                    // with a.TerminalNum of the check rows.
                    pp = new Paras();
                    pp.colid = "shebei";
                    pp.colname = "检票设备";
                    pp.inputtype = "select";
                    pp.canshukey = "shebei";
                    reportinfo.paras.Add(pp);
                    da = DBServiceHelper.businessDbHelper.Fill("select Code ,name from tequip_ini where  isnull(DeletionStateCode,0) = 0  order by name");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "shebei";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }

                    // Ticket kinds are offered by id; GetReportData sends the chosen id as
                    // kind_no, which is compared unquoted and therefore reduced to numeric
                    // characters by SafeParms.
                    pp = new Paras();
                    pp.colid = "shangpin";
                    pp.colname = "检票票类";
                    pp.inputtype = "select";
                    pp.canshukey = "shangpin";
                    reportinfo.paras.Add(pp);
                    da = DBServiceHelper.businessDbHelper.Fill("select  id code,name  from  ticket_kind where   ISNULL(DeletionStateCode,0)=0  order by name");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "shangpin";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }

                    pp = new Paras();
                    pp.colid = "danwei";
                    pp.colname = "销售单位";
                    pp.inputtype = "select";
                    pp.canshukey = "danwei";
                    reportinfo.paras.Add(pp);
                    // Only units with a non-empty code are listed, since the code is what
                    // GetReportSQL compares with Socialno.
                    da = DBServiceHelper.businessDbHelper.Fill("select  code,name from social_ini where isnull(code,'') <> '' and isnull(DeletionStateCode,0) =0 order by name");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "danwei";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }

                    // Free-text inputs have no canshukey, so no option list is attached to them.
                    pp = new Paras();
                    pp.colid = "xingming";
                    pp.colname = "姓名";
                    pp.inputtype = "input";
                    reportinfo.paras.Add(pp);
                    pp = new Paras();
                    pp.colid = "zhengjian";
                    pp.colname = "证件号码";
                    pp.inputtype = "input";
                    reportinfo.paras.Add(pp);
                }
                else if (ss.reporttype == "bodate")
                {
                    // Session-date reports filter on the session's bodate range, ticket kind,
                    // selling unit and sales channel. The channel value is a tSaleType code, which
                    // GetReportSQL compares with a.paidtype. No date-type radio is offered because
                    // GetReportData forces datetype to bodate for these reports.
                    pp = new Paras();
                    pp.colid = "bodate";
                    pp.colname = "使用日期";
                    pp.inputtype = "datetime";
                    pp.ctype = "between";
                    reportinfo.paras.Add(pp);

                    pp = new Paras();
                    pp.colid = "shangpin";
                    pp.colname = "检票票类";
                    pp.inputtype = "select";
                    pp.canshukey = "shangpin";
                    reportinfo.paras.Add(pp);
                    var da = DBServiceHelper.businessDbHelper.Fill("select  id code,name  from  ticket_kind where   ISNULL(DeletionStateCode,0)=0  order by name");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "shangpin";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }
                    pp = new Paras();
                    pp.colid = "danwei";
                    pp.colname = "销售单位";
                    pp.inputtype = "select";
                    pp.canshukey = "danwei";
                    reportinfo.paras.Add(pp);
                    da = DBServiceHelper.businessDbHelper.Fill("select  code,name from social_ini where isnull(code,'') <> '' and isnull(DeletionStateCode,0) =0 order by name");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "danwei";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }
                    pp = new Paras();
                    pp.colid = "qvdao";
                    pp.colname = "销售渠道";
                    pp.inputtype = "select";
                    pp.canshukey = "qvdao";
                    reportinfo.paras.Add(pp);
                    // tSaleType rows are loaded without ORDER BY, so the channel options come in
                    // whatever order the database returns them.
                    da = DBServiceHelper.businessDbHelper.Fill("select  code,name from tSaleType where  isnull(DeletionStateCode,0) =0");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        var item = new dataItems();
                        item.ItemKey = "qvdao";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }

                }
                else
                {
                    // Default layout for every report that is neither check nor session-date. The
                    // first para reuses the instance created before the branches. The radio
                    // options below are fixed strings rather than database rows.
                    pp.colid = "datetype";
                    pp.colname = "统计时间类型";
                    pp.inputtype = "radio";
                    pp.canshukey = "datetype";
                    reportinfo.paras.Add(pp);
                    // Each ItemValue is an exact datetype string that GetReportData and
                    // GetReportSQL test with ordinal equality, so the spelling, including the
                    // capitals in InCountTime, must stay as written.
                    var item = new dataItems();
                    item.ItemKey = "datetype";
                    item.ItemText = "按售票时间统计";
                    item.ItemValue = "saletime";
                    reportinfo.items.Add(item);
                    item = new dataItems();
                    item.ItemKey = "datetype";
                    item.ItemText = "按核销时间统计";
                    item.ItemValue = "usetime";
                    reportinfo.items.Add(item);
                    item = new dataItems();
                    item.ItemKey = "datetype";
                    item.ItemText = "按入账时间统计";
                    item.ItemValue = "InCountTime";
                    reportinfo.items.Add(item);
                    // For every report of this layout GetReportData rejects the request when
                    // either bound of this range is empty.
                    pp = new Paras();
                    pp.colid = "maktedate";
                    pp.colname = "统计时间";
                    pp.inputtype = "datetime";
                    pp.ctype = "between";
                    reportinfo.paras.Add(pp);
                    pp = new Paras();
                    pp.colid = "danwei";
                    pp.colname = "销售单位";
                    pp.inputtype = "select";
                    pp.canshukey = "danwei";
                    reportinfo.paras.Add(pp);
                    var da = DBServiceHelper.businessDbHelper.Fill("select  code,name from social_ini where isnull(code,'') <> '' and isnull(DeletionStateCode,0) =0 order by name");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        item = new dataItems();
                        item.ItemKey = "danwei";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }
                    pp = new Paras();
                    pp.colid = "qvdao";
                    pp.colname = "销售渠道";
                    pp.inputtype = "select";
                    pp.canshukey = "qvdao";
                    reportinfo.paras.Add(pp);
                    da = DBServiceHelper.businessDbHelper.Fill("select  code,name from tSaleType where  isnull(DeletionStateCode,0) =0");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        item = new dataItems();
                        item.ItemKey = "qvdao";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }
                    pp = new Paras();
                    pp.colid = "mendian";
                    pp.colname = "销售门店";
                    pp.inputtype = "select";
                    pp.canshukey = "mendian";
                    reportinfo.paras.Add(pp);
                    // Stores are excluded only when DeletionStateCode is exactly 1, unlike the '=
                    // 0' test used for most other lists, so any other non-zero state stays listed.
                    da = DBServiceHelper.businessDbHelper.Fill("select  id code,name from MerchantInfo where  isnull(DeletionStateCode,0) <> 1  ");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        item = new dataItems();
                        item.ItemKey = "mendian";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }
                    // A checkbox allows several sellers. GetReportData wraps the value in
                    // parentheses and GetReportSQL places it after 'in', so the client sends ids
                    // joined by commas: '3,7' becomes a.CreateUserId in (3,7).
                    pp = new Paras();
                    pp.colid = "saleuser";
                    pp.colname = "销售人员";
                    pp.inputtype = "checkbox";
                    pp.canshukey = "saleuser";
                    reportinfo.paras.Add(pp);
                    // Lists users whose DeletionStateCode is not 1, leaving out the one whose Code
                    // is 'Administrator'; Realname is shown and the id is the value.
                    da = DBServiceHelper.businessDbHelper.Fill("select  id code ,Realname name from  BaseUser where ISNULL(DeletionStateCode,0)<>1 and  Code<>'Administrator'");
                    for (int i = 0; i < da.Rows.Count; i++)
                    {
                        item = new dataItems();
                        item.ItemKey = "saleuser";
                        item.ItemText = da.Rows[i]["name"].ToString();
                        item.ItemValue = da.Rows[i]["code"].ToString();
                        reportinfo.items.Add(item);
                    }
                    // Product filters are added unless b多支付方式 is true and the report name contains
                    // 收款, so they disappear only for payment-method reports in that mode. Example:
                    // with the flag true, 按收款方式 gets no shangpin input while 按产品 still does; with
                    // the flag false, every report of this layout gets both product inputs.
                    if (!b多支付方式 || !ss.reportname.Contains("收款"))
                    {
                        pp = new Paras();
                        pp.colid = "shangpin";
                        pp.colname = "销售产品";
                        pp.inputtype = "select";
                        pp.canshukey = "shangpin";
                        reportinfo.paras.Add(pp);
                        string sp = "select  id code,name  from  ticket_kind where   ISNULL(DeletionStateCode,0)=0";
                        sp += "order by name";
                        da = DBServiceHelper.businessDbHelper.Fill(sp);
                        for (int i = 0; i < da.Rows.Count; i++)
                        {
                            item = new dataItems();
                            item.ItemKey = "shangpin";
                            item.ItemText = da.Rows[i]["name"].ToString();
                            item.ItemValue = da.Rows[i]["code"].ToString();
                            reportinfo.items.Add(item);
                        }

                        // Name search; GetReportData turns it into a match on ticket_kind names
                        // containing the typed text.
                        pp = new Paras();
                        pp.colid = "shangpinname";
                        pp.colname = "产品名称";
                        pp.inputtype = "input";
                        reportinfo.paras.Add(pp);
                    }
                }
                // Column discovery: the report SQL runs with 'nodata', which appends ' and 1=2 '
                // to where_filter, so every query that includes where_filter returns no rows but
                // still returns its column layout. No date keys are passed, so all date fragments
                // stay empty, and only the column schema of the result is read below.
                var searcharms = new Dictionary<string, string>();
                searcharms.Add("nodata", "1=2");
                // datetype must be present because GetReportSQL indexes parms["datetype"]
                // directly; a missing key would throw KeyNotFoundException. Session-date reports
                // get 'bodate' so their date branch is the one consulted.
                if (ss.reporttype != "bodate")
                    searcharms.Add("datetype", "saletime");
                else
                    searcharms.Add("datetype", "bodate");
                string sql = GetReportSQL(ss.reportname, searcharms);
                var dt = DBServiceHelper.businessDbHelper.Fill(sql);

                // In ADO.NET a DataColumn's Caption defaults to its ColumnName, so colid and
                // colname normally carry the same SQL alias, such as 票号 for both.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    var listCol = new ListCols();
                    listCol.colid = dt.Columns[i].ColumnName;
                    listCol.colname = dt.Columns[i].Caption;
                    reportinfo.listCols.Add(listCol);
                }

                os.OperateStatusData = reportinfo;
                os.OperateStatusCode = OperateStatusCode.Success;
                os.OperateStatusMessage = "";
            }
            catch (System.Exception ex)
            {
                // The full exception text is logged; the client gets Fail, null data and a message
                // that is the same for decode, lookup and database failures.
                Log.Error("查询报表", ex.ToString());
                os.OperateStatusData = null;
                os.OperateStatusCode = OperateStatusCode.Fail;
                os.OperateStatusMessage = "查询报表出错";
            }
            return os;
        }



        /// <summary>
        /// Runs a report. reqdata is Base64 text of a JSON ReportWhere holding reportcode and the
        /// filter values. The method checks the dates, translates the filter fields into the key
        /// set GetReportSQL understands, runs the batch, and returns {"data": [ {column: text,
        /// ...}, ... ]}. Every failure after decoding starts returns Fail; exceptions are logged
        /// together with the SQL built so far.
        /// </summary>
        public static OperateStatus GetReportData(string reqdata)
        {
            OperateStatus os = new OperateStatus();
            os.OperateStatusCode = OperateStatusCode.Fail;
            // Declared outside the try so the catch can log the statement that failed; it is still
            // empty when the failure came before GetReportSQL returned.
            string sql = "";
            try
            {
                var req = SecretUtil.DecodeBase64(reqdata);
                // The decoded request is logged at error level on every call, before parsing, so
                // even requests that later fail validation leave a trace.
                Log.Error("getreportdata查询报表报文解析", req);
                var sv = JsonConvert.DeserializeObject<ReportWhere>(req);
                if (sv == null)
                {
                    os.OperateStatusMessage = "没有报表查询参数信息";
                    Log.Info("没有报表查询参数信息");
                    return os;
                }
                // Same lazy fill as in GetReportInfo; this method can also be the first call into
                // the class.
                if (list == null)
                {
                    ReportList();
                }
                // The lookup uses the code only, and the cached entry's name, not anything the
                // client sends, selects the SQL.
                var ss = list.Where(n => n.reportcode == sv.reportcode).FirstOrDefault();
                if (ss == null)
                {
                    os.OperateStatusMessage = "没有找到对应报表";
                    return os;
                }
                // Both date bounds are required for every report except the session-date ones.
                // The InCountTime filters below are built only when both the lower and the upper
                // bound keys exist.
                if (ss.reporttype != "bodate" && (string.IsNullOrEmpty(sv.maktedate1) || string.IsNullOrEmpty(sv.maktedate2)))
                {
                    os.OperateStatusMessage = "统计时间不能为空";
                    return os;
                }
                // Keys are added only for non-empty values, except datetype, which is always set.
                // If the request leaves datetype null, SafeParms turns it into an empty string and
                // none of GetReportSQL's date branches match, leaving only the Passdt and filter
                // keys active.
                var searcharms = new Dictionary<string, string>();
                // The same from/to pair is copied under several keys, one for each date column the
                // reports filter on: makedate on card, Add_date on ticketpayway, CreateOn on
                // tbackticket, Passdt on ticketmoneyList. Which keys are added depends on
                // datetype. With a datetype outside saletime, usetime and InCountTime, only the
                // check reports and the session-date reports get date keys.
                searcharms.Add("datetype", ss.reporttype == "bodate" ? "bodate" : sv.datetype);
                // The bodate range is passed on only for the sale-time type and the session-date
                // reports.
                if (!string.IsNullOrEmpty(sv.maktedate1) && sv.datetype == "saletime")
                {
                    // Example: datetype saletime with both bounds adds makedate1/2, Add_date1/2,
                    // CreateOn1/2 and Passdt1/2, all holding the same two strings, so card sales,
                    // sale and refund payments, refund records and check rows are all cut to one
                    // window.
                    searcharms.Add("makedate1", sv.maktedate1);
                    searcharms.Add("Add_date1", sv.maktedate1);
                    searcharms.Add("CreateOn1", sv.maktedate1);
                    searcharms.Add("Passdt1", sv.maktedate1);
                }
                // Each bodate bound is passed on its own, so one bound alone still reaches
                // GetReportSQL; under the bodate date type it builds a filter only when both are
                // present, while under saletime a single bound is applied.
                if (!string.IsNullOrEmpty(sv.bodate1) && (sv.datetype == "saletime" || ss.reporttype == "bodate"))
                {
                    searcharms.Add("bodate1", sv.bodate1);
                }
                if (!string.IsNullOrEmpty(sv.bodate2) && (sv.datetype == "saletime" || ss.reporttype == "bodate"))
                {
                    searcharms.Add("bodate2", sv.bodate2);
                }
                if (!string.IsNullOrEmpty(sv.maktedate2) && sv.datetype == "saletime")
                {
                    searcharms.Add("makedate2", sv.maktedate2);
                    searcharms.Add("Add_date2", sv.maktedate2);
                    searcharms.Add("CreateOn2", sv.maktedate2);
                    searcharms.Add("Passdt2", sv.maktedate2);
                }
                // For usetime, usedate1/2 feed where_ticketkind, so card rows and sale payment
                // rows are placed by when they were used, and makedate is not passed, leaving card
                // creation time unfiltered. isusedate only acts as a flag: GetReportSQL checks its
                // presence, not its value, and then requires a non-empty usedate on refund-side
                // rows.
                if (!string.IsNullOrEmpty(sv.maktedate1) && sv.datetype == "usetime")
                {
                    searcharms.Add("usedate1", sv.maktedate1);
                    searcharms.Add("isusedate", sv.maktedate1);
                    searcharms.Add("CreateOn1", sv.maktedate1);
                    searcharms.Add("Add_date1", sv.maktedate1);
                    searcharms.Add("Passdt1", sv.maktedate1);
                }
                // isusedate is added only in the lower-bound block; adding it here as well would
                // make Add throw on the duplicate key.
                if (!string.IsNullOrEmpty(sv.maktedate2) && sv.datetype == "usetime")
                {
                    searcharms.Add("usedate2", sv.maktedate2);
                    searcharms.Add("CreateOn2", sv.maktedate2);
                    searcharms.Add("Add_date2", sv.maktedate2);
                    searcharms.Add("Passdt2", sv.maktedate2);
                }
                // InCountTime passes both the creation-date keys and the usedate keys because
                // GetReportSQL builds a condition split on paidtype: rows with paidtype 6 are
                // judged by usedate, all other rows by Add_date or makedate.
                if (!string.IsNullOrEmpty(sv.maktedate1) && sv.datetype == "InCountTime")
                {
                    searcharms.Add("makedate1", sv.maktedate1);
                    searcharms.Add("Add_date1", sv.maktedate1);
                    searcharms.Add("CreateOn1", sv.maktedate1);
                    searcharms.Add("usedate1", sv.maktedate1);
                    searcharms.Add("isusedate", sv.maktedate1);
                    searcharms.Add("Passdt1", sv.maktedate1);
                }
                // As for usetime, isusedate is added only in the lower-bound block above, so the
                // duplicate-key exception from Add cannot occur.
                if (!string.IsNullOrEmpty(sv.maktedate2) && sv.datetype == "InCountTime")
                {
                    searcharms.Add("makedate2", sv.maktedate2);
                    searcharms.Add("Add_date2", sv.maktedate2);
                    searcharms.Add("CreateOn2", sv.maktedate2);
                    searcharms.Add("usedate2", sv.maktedate2);
                    searcharms.Add("Passdt2", sv.maktedate2);
                }
                // Check reports have no date type field and filter on the check time only.
                if (ss.reporttype == "check")
                {
                    // The indexer is used instead of Add because Passdt1 and Passdt2 may already
                    // be present from a date-type block, and Add would throw on the duplicate key.
                    // Any earlier value is replaced by the same maktedate text, which the
                    // validation above has made non-empty.
                    searcharms["Passdt1"] = sv.maktedate1;
                    searcharms["Passdt2"] = sv.maktedate2;
                }
                // The unit code goes in under two keys: danwei feeds only where_card, and Socialno
                // feeds where_filter and where_ticketkind2. Card queries that include both
                // where_card and where_filter therefore test Socialno twice with the same value.
                if (!string.IsNullOrEmpty(sv.danwei))
                {
                    searcharms.Add("Socialno", sv.danwei);
                    searcharms.Add("danwei", sv.danwei);
                }
                if (!string.IsNullOrEmpty(sv.qvdao))
                {
                    searcharms.Add("paidtype", sv.qvdao);
                }
                // mendian is a MerchantInfo id and is compared unquoted with a.MerchantInfoID, so
                // SafeParms keeps only its numeric characters.
                if (!string.IsNullOrEmpty(sv.mendian))
                {
                    searcharms.Add("MerchantInfoID", sv.mendian);
                }
                // The parentheses added here let GetReportSQL write 'in' directly: '3,7' becomes
                // '(3,7)'. SafeParms keeps digits, commas and parentheses, so the list survives
                // cleaning.
                if (!string.IsNullOrEmpty(sv.saleuser))
                {
                    searcharms.Add("CreateUserId", "(" + sv.saleuser + ")");
                }
                // shangpin is a ticket_kind id; as kind_no it is added both to where_filter and to
                // the session-date fragment, so it applies to every report.
                if (!string.IsNullOrEmpty(sv.shangpin))
                {
                    searcharms.Add("kind_no", sv.shangpin);
                }
                // Both keys carry the same text; GetReportSQL places kindname in the fragment used
                // by card, refund and check queries and kindname2 in the one used by several
                // payment-method queries.
                if (!string.IsNullOrEmpty(sv.shangpinname))
                {
                    searcharms.Add("kindname", sv.shangpinname);
                    searcharms.Add("kindname2", sv.shangpinname);
                }
                // shebei (a device code) and positem (a check item id) come only from the
                // check-report form; GetReportSQL quotes the device code and leaves the item id
                // unquoted.
                if (!string.IsNullOrEmpty(sv.shebei))
                {
                    searcharms.Add("shebei", sv.shebei);
                }
                if (!string.IsNullOrEmpty(sv.positem))
                {
                    searcharms.Add("positem", sv.positem);
                }
                // GetReportSQL returns an empty string when the report name matches none of its
                // cases.
                sql = GetReportSQL(ss.reportname, searcharms);
                if (string.IsNullOrEmpty(sql))
                {
                    os.OperateStatusMessage = "没有找到对应报表信息";
                    return os;
                }

                var dt = DBServiceHelper.businessDbHelper.Fill(sql);
                var data = new List<Dictionary<string, string>>();

                // Each row becomes a map from column name to text. DBNull cells become empty
                // strings, and numbers and dates use ToString under the current culture. DataTable
                // column names are unique, so Add cannot collide within a row.
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var d = new Dictionary<string, string>();
                    for (var j = 0; j < dt.Columns.Count; j++)
                    {
                        d.Add(dt.Columns[j].ColumnName, dt.Rows[i][j].ToString());
                    }
                    data.Add(d);
                }
                // The rows go under a single 'data' key; an empty result yields an empty list with
                // Success, not an error.
                var ddict = new Dictionary<string, List<Dictionary<string, string>>>();
                ddict.Add("data", data);
                os.OperateStatusData = ddict;
                os.OperateStatusCode = OperateStatusCode.Success;
                os.OperateStatusMessage = "";
            }
            catch (Exception ex)
            {
                // Logged under the same tag as GetReportInfo's errors, followed by the SQL text;
                // the client only sees the generic message with null data.
                Log.Error("查询报表", ex.ToString());
                Log.Error("查询报表sql", sql);
                os.OperateStatusData = null;
                os.OperateStatusCode = OperateStatusCode.Fail;
                os.OperateStatusMessage = "查询报表出错";
            }
            return os;
        }

        /// <summary>
        /// Returns a new dictionary and leaves the caller's untouched. Null values become empty
        /// strings. Keys in NumericKeys keep only digits, commas, dots, parentheses and spaces:
        /// '12; x' becomes '12 ' and '(3,7)' stays '(3,7)'. All other values are written inside
        /// quotes and get each single quote doubled, so it's becomes it''s, which SQL Server reads
        /// back as one quote. A numeric value that filters down to nothing leaves a bare '=' in the
        /// SQL, and the database error ends in the caller's catch.
        /// </summary>
        private static Dictionary<string, string> SafeParms(Dictionary<string, string> parms)
        {
            var safe = new Dictionary<string, string>();
            foreach (var p in parms)
            {
                var value = p.Value ?? "";
                // Contains on a string array uses ordinal, case-sensitive equality, so a key
                // spelled 'Kind_no' would get quote doubling instead of character stripping.
                if (NumericKeys.Contains(p.Key))
                    value = new string(value.Where(ch => char.IsDigit(ch) || ch == ',' || ch == '.' || ch == '(' || ch == ')' || ch == ' ').ToArray());
                else
                    value = value.Replace("'", "''");
                // Keys are already unique in the source dictionary, so Add cannot throw here.
                safe.Add(p.Key, value);
            }
            return safe;
        }

        /// <summary>
        /// Builds a complete T-SQL batch for reportname. parms must contain datetype, which is
        /// indexed directly; every other key is optional and switches on one condition. The main
        /// table in each statement is aliased a (with b for tActivitySession in the session-date
        /// SQL), and the fragments are written against those aliases. An unknown name returns an
        /// empty string. Batches that use temp tables create and drop them within the same batch.
        /// </summary>
        public static string GetReportSQL(string reportname, Dictionary<string, string> parms)
        {
            // Every value read from parms after this point is the cleaned copy; rebinding the
            // parameter does not change the caller's dictionary.
            parms = SafeParms(parms);
            // Each fragment is either empty or a run of ' and …' conditions, so any of them can
            // follow an existing WHERE clause in any order. where_card filters card rows,
            // where_ticketmoneyListed tbackticket rows, where_receiveListed and where_backticket
            // sale and refund ticketpayway rows, where_ticketkind usedate on card or sale payment
            // rows, where_passdt ticketmoneyList rows, and where_ticketkind2 the session-date
            // query.
            var sql = "";
            var where_filter = "";
            var where_passdt = "";
            var where_receiveListed = "";
            var where_backticket = "";
            var where_ticketmoneyListed = "";
            var where_card = "";
            var where_card_cardnoistype = "";
            var where_card_cardnoNOOKkind_no = "";
            var where_ticketkind = "";
            var where_isusedate = "";
            var where_ticketkind2 = "";
            // Set only by the payment and comparison cases to the column expression used as
            // receipt time or bucket time.
            var paytime_col = "";

            // Sale-time statistics: rows are placed by their creation columns. Both bounds are
            // inclusive (>= and <=), and because the values are compared as datetimes, an upper
            // bound given as a date alone matches only up to the first instant of that day.
            if (parms["datetype"] == "saletime")
            {
                // The same Add_date bounds go to both ticketpayway fragments: where_receiveListed
                // for sale payment rows (BillType 0) and where_backticket for refund payment rows
                // (BillType 1).
                if (parms.ContainsKey("Add_date1"))
                {
                    where_receiveListed += " and a.Add_date >= '" + parms["Add_date1"] + "'";
                }
                if (parms.ContainsKey("Add_date2"))
                {
                    where_receiveListed += " and a.Add_date <= '" + parms["Add_date2"] + "'";
                }
                if (parms.ContainsKey("Add_date1"))
                {
                    where_backticket += " and a.Add_date >= '" + parms["Add_date1"] + "'";
                }
                if (parms.ContainsKey("Add_date2"))
                {
                    where_backticket += " and a.Add_date <= '" + parms["Add_date2"] + "'";
                }

                // tbackticket rows are filtered on CreateOn, the time the refund record was
                // created.
                if (parms.ContainsKey("CreateOn1"))
                {
                    where_ticketmoneyListed += " and a.CreateOn >= '" + parms["CreateOn1"] + "'";
                }
                if (parms.ContainsKey("CreateOn2"))
                {
                    where_ticketmoneyListed += " and a.CreateOn <= '" + parms["CreateOn2"] + "'";
                }


                // Card rows are filtered on makedate only here; under InCountTime a paidtype-split
                // form is used, and under usetime where_card carries no date at all.
                if (parms.ContainsKey("makedate1"))
                {
                    where_card += " and a.makedate >= '" + parms["makedate1"] + "'";
                }
                if (parms.ContainsKey("makedate2"))
                {
                    where_card += " and a.makedate <= '" + parms["makedate2"] + "'";
                }

                if (parms.ContainsKey("bodate1"))
                {
                    where_ticketkind2 = where_ticketkind2 + "  and b.bodate>= '" + parms["bodate1"] + "'";
                }
                if (parms.ContainsKey("bodate2"))
                {
                    where_ticketkind2 = where_ticketkind2 + "  and b.bodate<= '" + parms["bodate2"] + "'";
                }


            }

            // Use-time statistics: card and sale payment rows are filtered on usedate through
            // where_ticketkind, while refund records and refund payment rows keep their creation
            // columns, and where_isusedate limits refund-side rows to those with a non-empty
            // usedate.
            if (parms["datetype"] == "usetime")
            {
                // Refund records stay on their creation time even when statistics are by use time.
                if (parms.ContainsKey("CreateOn1"))
                {
                    where_ticketmoneyListed += " and a.CreateOn >= '" + parms["CreateOn1"] + "'";
                }
                if (parms.ContainsKey("CreateOn2"))
                {
                    where_ticketmoneyListed += " and a.CreateOn <= '" + parms["CreateOn2"] + "'";
                }

                // Only the presence of isusedate matters here; its value is never read.
                if (parms.ContainsKey("isusedate"))
                {
                    where_isusedate += " and   ISNULL(a.usedate,'')<> '' ";
                }
                // where_ticketkind is included by the card queries and by the sale payment
                // queries, so both are cut by usedate under this date type.
                if (parms.ContainsKey("usedate1"))
                {
                    where_ticketkind += " and a.usedate >= '" + parms["usedate1"] + "'";
                }
                if (parms.ContainsKey("usedate2"))
                {
                    where_ticketkind += " and a.usedate <= '" + parms["usedate2"] + "'";
                }

                // Refund payment rows keep the Add_date filter under usetime.
                if (parms.ContainsKey("Add_date1"))
                {
                    where_backticket += " and a.Add_date >= '" + parms["Add_date1"] + "'";
                }
                if (parms.ContainsKey("Add_date2"))
                {
                    where_backticket += " and a.Add_date <= '" + parms["Add_date2"] + "'";
                }

            }

            // Posting-time statistics split on paidtype: rows with paidtype 6 are placed by
            // usedate, all others by their creation date. Example: a card with paidtype 6 whose
            // makedate is inside the range but whose usedate is outside is excluded, while the
            // same card with paidtype 2 is included.
            if (parms["datetype"] == "InCountTime")
            {
                // Both the Add_date and the usedate pairs are needed because each half of the OR
                // tests a different column; the paidtype-6 half also rejects an empty usedate.
                if (parms.ContainsKey("Add_date1") && parms.ContainsKey("usedate1") && (parms.ContainsKey("Add_date2") && parms.ContainsKey("usedate2")))
                {
                    where_receiveListed = where_receiveListed + "   and ((a.paidtype=6 and a.usedate between '" + parms["usedate1"] + "' and '" + parms["usedate2"] + "' and   ISNULL(a.usedate,'')<> '' ) or (a.paidtype<>6 and a.Add_date between '" + parms["Add_date1"] + "' and '" + parms["Add_date2"] + "'))   ";
                }

                // For refund payment rows both halves test Add_date; the paidtype-6 half
                // additionally requires a non-empty usedate.
                if (parms.ContainsKey("Add_date1") && parms.ContainsKey("Add_date2"))
                {
                    where_backticket = where_backticket + "   and ((a.paidtype=6 and a.Add_date between'" + parms["Add_date1"] + "'  and '" + parms["Add_date2"] + "'  and   ISNULL(a.usedate,'')<> '') or (a.paidtype<>6 and a.Add_date between '" + parms["Add_date1"] + "' and '" + parms["Add_date2"] + "' ))   ";
                }

                // tbackticket rows use CreateOn in both halves; the paidtype-6 half additionally
                // requires a usedate.
                if (parms.ContainsKey("CreateOn1") && parms.ContainsKey("CreateOn2"))
                {
                    where_ticketmoneyListed = where_ticketmoneyListed + "   and ((a.paidtype=6 and a.CreateOn between '" + parms["CreateOn1"] + "' and '" + parms["CreateOn2"] + "' and   ISNULL(a.usedate,'')<> '' ) or (a.paidtype<>6 and a.CreateOn between '" + parms["CreateOn1"] + "' and '" + parms["CreateOn2"] + "'))   ";
                }

                // Card half: paidtype 6 by usedate, all other paidtypes by makedate; between
                // includes both ends, and a null usedate never satisfies it.
                if (parms.ContainsKey("makedate1") && parms.ContainsKey("usedate1") && (parms.ContainsKey("makedate2") && parms.ContainsKey("usedate2")))
                {
                    where_card = where_card + "   and ((a.paidtype=6 and a.usedate between '" + parms["usedate1"] + "' and '" + parms["usedate2"] + "') or (a.paidtype<>6 and a.makedate between '" + parms["makedate1"] + "' and '" + parms["makedate2"] + "'))   ";
                }
            }

            // Session-date reports: the bodate range goes onto tActivitySession only when both
            // bounds are given, and a single bound adds no date filter. Plain assignment is enough
            // because no earlier branch has filled where_ticketkind2 for this date type, and the
            // kind, unit and channel conditions are appended further down, after this line.
            if (parms["datetype"] == "bodate")
            {
                if (parms.ContainsKey("bodate1") && parms.ContainsKey("bodate2"))
                {
                    where_ticketkind2 = "  and b.bodate>= '" + parms["bodate1"] + "'  and  b.bodate<= '" + parms["bodate2"] + "'";
                }
            }

            // Check-time bounds filter ticketmoneyList rows (按检票明细 and the entry rows of 售检退明细)
            // and do not depend on datetype.
            if (parms.ContainsKey("Passdt1"))
            {
                where_passdt = where_passdt + " and a.Passdt >= '" + parms["Passdt1"] + "'";
            }
            if (parms.ContainsKey("Passdt2"))
            {
                where_passdt = where_passdt + " and a.Passdt <= '" + parms["Passdt2"] + "'";
            }
            // where_filter is appended by every case except the three session-date reports, so its
            // columns (TerminalNum, PosItem, kind_no, Socialno, paidtype, MerchantInfoID,
            // CreateUserId and the others) are tested against whichever table is aliased a in each
            // query.
            if (parms.ContainsKey("shebei"))
            {
                where_filter = where_filter + " and a.TerminalNum = '" + parms["shebei"] + "'";
            }
            // danwei narrows only where_card, the card-table queries; GetReportData sends the same
            // code as Socialno for the shared filter.
            if (parms.ContainsKey("danwei"))
            {
                where_card = where_card + " and a.Socialno= '" + parms["danwei"] + "' ";
            }
            // The name is a prefix match and the ID number a substring match on the stored name
            // and ID lists.
            if (parms.ContainsKey("xingming"))
            {
                where_filter = where_filter + " and a.idnamelist like '" + parms["xingming"] + "%'";
            }
            if (parms.ContainsKey("zhengjian"))
            {
                where_filter = where_filter + " and a.idnolist like '%" + parms["zhengjian"] + "%'";
            }
            // The values for positem, kind_no, paidtype, MerchantInfoID and CreateUserId are
            // spliced unquoted, which is why SafeParms strips them to numeric characters.
            if (parms.ContainsKey("positem"))
            {
                where_filter = where_filter + " and a.PosItem = " + parms["positem"];
            }
            // Restricts rows to orders whose tpaidfor_main record has this People value.
            if (parms.ContainsKey("People"))
            {
                where_filter = where_filter + "  and   a.orderno in ( select id from  tpaidfor_main where People = '" + parms["People"] + "')";
            }
            // kind_no, Socialno and paidtype are added both to where_filter and to
            // where_ticketkind2, so the session-date reports, which do not include where_filter,
            // still get these filters.
            if (parms.ContainsKey("kind_no"))
            {
                where_filter = where_filter + " and a.kind_no = " + parms["kind_no"];
                where_ticketkind2 = where_ticketkind2 + " and a.kind_no = " + parms["kind_no"];
            }
            if (parms.ContainsKey("Socialno"))
            {
                where_filter = where_filter + " and a.Socialno= '" + parms["Socialno"] + "' ";
                where_ticketkind2 = where_ticketkind2 + " and a.Socialno = '" + parms["Socialno"] + "'";
            }
            if (parms.ContainsKey("paidtype"))
            {
                where_filter = where_filter + " and a.paidtype = " + parms["paidtype"];
                where_ticketkind2 = where_ticketkind2 + " and a.paidtype = " + parms["paidtype"];
            }

            // A single store id; MerchantDataLst below takes a comma-separated list of ids for an
            // IN clause instead.
            if (parms.ContainsKey("MerchantInfoID"))
            {
                where_filter = where_filter + " and a.MerchantInfoID = " + parms["MerchantInfoID"];
            }
            if (parms.ContainsKey("MerchantDataLst"))
            {
                where_filter = where_filter + " and a.MerchantInfoID in ( " + parms["MerchantDataLst"] + ")";
            }
            // CreateUserId arrives already wrapped in parentheses, such as (3,7), so 'in' can take
            // it as the list.
            if (parms.ContainsKey("CreateUserId"))
            {
                where_filter = where_filter + " and a.CreateUserId  in  " + parms["CreateUserId"] + " ";
            }
            // nodata empties the result of every query that includes where_filter; GetReportInfo
            // uses this to read column layouts without fetching rows.
            if (parms.ContainsKey("nodata"))
            {
                where_filter += " and 1=2 ";
            }
            // kindname goes into where_card_cardnoNOOKkind_no, used by the card, refund and check
            // queries; kindname2 goes into where_card_cardnoistype, used by several payment-method
            // queries. Both keep rows whose kind_no belongs to a ticket_kind whose name contains
            // the text.
            if (parms.ContainsKey("kindname"))
            {
                where_card_cardnoNOOKkind_no = where_card_cardnoNOOKkind_no + " and a.kind_no  in (select id from   ticket_kind(nolock)  where name like '%" + parms["kindname"] + "%')";
            }
            if (parms.ContainsKey("kindname2"))
            {
                // The fragment reads the kindname entry, so it needs kindname to be present as
                // well; GetReportData always sets the two keys together.
                where_card_cardnoistype = where_card_cardnoistype + " and a.kind_no  in (select id from   ticket_kind(nolock)  where name like '%" + parms["kindname"] + "%')";
            }

            // The case labels are the reportname strings from ReportList; an unmatched name falls
            // through to default and the method returns an empty string.
            switch (reportname)
            {
                // Builds #tt with one row per card with CardStatus 0 that belongs to a session;
                // the inner join drops cards without a matching tActivitySession. 检票时间 starts as
                // an empty string and is filled from check rows (rectype 1) matched by card
                // number, so '' means not checked. The summary sums saletimes per session type,
                // date and session: a card with saletimes 2, a usedate and no check row adds 2 to
                // 核销数量 and 2 to 未检数量.
                case "按日期场次":
                    {
                        // Only where_ticketkind2 filters this query, so where_filter, nodata and
                        // the other date fragments have no effect on the session-date reports.
                        sql = @"select b.ActivityName 场次类型, CONVERT(varchar(10),b.bodate,21) 使用日期,b.Name 场次名称 ,a.cardno 票号,a1.Name 票类名称,a.SocialNM 购票单位, a.saletimes 人次,
                         a.rec_money 金额,a.makedate 售票时间,a.Usedate 核销时间, CONVERT(varchar(19), '',21) 检票时间, a.idnamelist 姓名 ,a.idnolist 证件号 into #tt
                         from card a 
                         left join ticket_kind a1 on a.kind_no =a1.Id
                         inner join tActivitySession b on a.ActivitySessionID =b.Id 
                         where a.CardStatus =0 " + where_ticketkind2;
                        // When a card has several rectype 1 rows, UPDATE … FROM assigns one of
                        // them, so only one check time is kept per card.
                        sql += @" update #tt set 检票时间 =CONVERT(varchar(19), passdt,21)
                         from ticketmoneyList
                         where #tt.票号 =ticketmoneyList.cardno and ticketmoneyList.rectype =1";
                        sql += @"  select 场次类型,使用日期,场次名称,sum(人次) 售票数,sum(金额) 售票金额,
                     SUM(case when 核销时间 is not null then 人次 else 0 end ) 核销数量,
                     SUM(case when 核销时间 is  null then 人次 else 0 end ) 未核数量,
                     SUM(case when 检票时间 <>'' then 人次 else 0 end ) 已检数量,
                     SUM(case when 检票时间 ='' then 人次 else 0 end ) 未检数量
                     from #tt where 1=1  group by 场次类型,使用日期,场次名称  order by 场次类型,使用日期,场次名称   drop table #tt";
                    }
                    break;
                // Same #tt as 按日期场次, with the summary split further by 票类名称; the ORDER BY covers
                // session type, date and session only, so the kinds within one session have no
                // defined order.
                case "按日期场次票类":
                    {
                        sql = @"select b.ActivityName 场次类型,CONVERT(varchar(10),b.bodate,21) 使用日期,b.Name 场次名称 ,a.cardno 票号,a1.Name 票类名称,a.SocialNM 购票单位, a.saletimes 人次,
                         a.rec_money 金额,a.makedate 售票时间,a.Usedate 核销时间, CONVERT(varchar(19), '',21) 检票时间, a.idnamelist 姓名 ,a.idnolist 证件号 into #tt
                         from card a 
                         left join ticket_kind a1 on a.kind_no =a1.Id
                         inner join tActivitySession b on a.ActivitySessionID =b.Id 
                         where a.CardStatus =0 " + where_ticketkind2;
                        sql += @" update #tt set 检票时间 =CONVERT(varchar(19), passdt,21)
                         from ticketmoneyList
                         where #tt.票号 =ticketmoneyList.cardno and ticketmoneyList.rectype =1";
                        sql += @"  select 场次类型,使用日期,场次名称,票类名称,sum(人次) 售票数,sum(金额) 售票金额,
                     SUM(case when 核销时间 is not null then 人次 else 0 end ) 核销数量,
                     SUM(case when 核销时间 is  null then 人次 else 0 end ) 未核数量,
                     SUM(case when 检票时间 <>'' then 人次 else 0 end ) 已检数量,
                     SUM(case when 检票时间 ='' then 人次 else 0 end ) 未检数量
                     from #tt where 1=1  group by 场次类型,使用日期,场次名称,票类名称  order by 场次类型,使用日期,场次名称   drop table #tt";
                    }
                    break;
                // Detail variant: returns every #tt row with its check time instead of aggregates,
                // ordered by use date and session.
                case "按日期场次售检明细":
                    {
                        sql = @"select b.ActivityName 场次类型, CONVERT(varchar(10),b.bodate,21) 使用日期,b.Name 场次名称 ,a.cardno 票号,a1.Name 票类名称,a.SocialNM 购票单位, a.saletimes 人次,
                         a.rec_money 金额,a.makedate 售票时间,a.Usedate 核销时间, CONVERT(varchar(19), '',21) 检票时间, a.idnamelist 姓名 ,a.idnolist 证件号 into #tt
                         from card a 
                         left join ticket_kind a1 on a.kind_no =a1.Id
                         inner join tActivitySession b on a.ActivitySessionID =b.Id 
                         where a.CardStatus =0 " + where_ticketkind2;
                        sql += @" update #tt set 检票时间 =CONVERT(varchar(19), passdt,21)
                         from ticketmoneyList
                         where #tt.票号 =ticketmoneyList.cardno and ticketmoneyList.rectype =1";
                        sql += @" select * from #tt where 1=1  order by 使用日期,场次名称   drop table #tt";
                    }
                    break;
                // One row per card, not aggregated. The CASE expressions render CardStatus as text
                // and saletype 1 as 联营, everything else as 自营. 销售金额 is price2 × saletimes rounded
                // to two places, so 45.5 × 2 gives 91.00, shown next to rec_money as 实收金额.
                case "按销售明细":
                    {
                        sql = @"select a.cardno as 票号,b.Name as 产品,a.orderno as 销售单号,a.makedate as 销售时间,a.bodate as 游玩日期,a.usedate as 核销时间,a.starttime 有效期起,a.endtime 有效期至,
                                        c.Realname as 销售员,d.Name as 销售渠道,a.SocialNM as 销售单位,cast(a.price2 as decimal(10,2)) as 售价,a.price as 结算价,
                                        a.saletimes as 人次,cast(a.price2*a.saletimes as decimal(10,2)) as 销售金额,a.YouHuiMoney as 优惠金额,
                                        case a.saletype when 1 then '联营' else '自营' end 经销方式, isnull(b1.name,'') 供应商,
                                        case a.CardStatus when 0 then '正常'  when 1 then '已挂失' when 2 then '已退货' when 3 then '已退货锁定' when 4 then '已作废'  else '未知' end as 状态,
                                        cast(a.rec_money as decimal(10,2)) as 实收金额,a.idnolist as 证件号,a.idnamelist as 姓名,a.bookid as 预订单号,a.kind_no 产品id  from card(nolock) a   left join ticket_kind(nolock) b on a.kind_no = b.Id   left join social_ini(nolock) b1 on a.supplier = b1.code   left join BaseUser(nolock) c on a.CreateUserId = c.Id   left join tSaleType(nolock) d on a.paidtype = d.Code where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                    }
                    break;

                // One row per tbackticket record. Time filtering goes through
                // where_ticketmoneyListed on CreateOn, plus where_isusedate under usetime, so
                // refunds are placed by when they were recorded.
                case "按退货明细":
                    {
                        sql = @"select a.cardno as 票号,b.Name as 产品,a.price 票价,a.OperateID as 退货单号,a.CreateOn as 退货时间,
                                         case a.saletype when 1 then '联营' else '自营' end 经销方式, isnull(b1.name,'') 供应商,
                                        c.Realname as 退货员,cast(a.backFixM as decimal(10,2))  as 销售金额,cast(a.backBL as decimal(10,2))  as 退货折扣,a.saletimes as 人次,
                                        cast(a.backmoney as decimal(10,2))  as 实退金额,a.SocialNM as 销售单位,d.Name as 销售渠道,a.SaleDate as 销售时间,a.idnolist as 证件号,a.idnamelist as 姓名,a.bookid as 预订单号,a.kind_no 产品id    from tbackticket(nolock) a    left join ticket_kind(nolock) b on a.kind_no = b.Id   left join social_ini(nolock) b1 on a.supplier = b1.code     left join BaseUser(nolock) c on a.CreateUserId = c.Id      left join tSaleType(nolock) d on a.paidtype = d.code where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                    }
                    break;
                // Check detail from ticketmoneyList: only rectype 1 with Status 0, filtered by
                // Passdt and the shared filter and ordered by id. rec_money and Posttimes pass
                // through abs, so 扣除金额 and 扣除次数 are non-negative whatever sign is stored, and a
                // null rec_money shows 0.00.
                case "按检票明细":
                    {
                        sql = @"   select a.id as 检票id,a.cardno as 门票号码,a.Passdt as 检票时间,a.kind_no 产品id,e.Name 票类,a.idnamelist 姓名,a.idnolist 证件号,a.orderno as 售票单号,c.SocialNM 销售单位,b.Name as 检票设备,
                                    d.Name as  检票项目,abs(cast(isnull(a.rec_money,0) as decimal(10,2))) as 扣除金额,abs(a.Posttimes) as 扣除次数, a.CreateBy 检票员 
                                    from  ticketmoneyList a 
                                    left join tpaidfor_main c on a.orderno = c.Id 
                                    left join ticket_kind e on a.kind_no = e.Id 
                                    left outer join tequip_ini b on a.TerminalNum=b.Code                                    
                                    left outer join CardPosItem d on a.PosItem=d.id
                                    where a.rectype = 1 and a.Status =0  " + where_passdt + where_filter + " order by a.id ";
                    }
                    break;

                // paytime_col picks the receipt-time column for sale payments: Add_date for
                // saletime, usedate for usetime, and for any other datetype, including
                // InCountTime, usedate when paidtype is 6 and Add_date otherwise. The refund side
                // always reports Add_date.
                case "按收款明细":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";
                        // The outer query groups the union by type, order number, method and fee
                        // rate, taking max for the other text columns so they do not split groups.
                        // Example: 结算金额 summing to 200.00 with feerate 0.006 gives 手续费率 '0.60%',
                        // 手续费 1.20 and 银行到账 198.80.
                        sql = @"  select  收款类型,[售/退单号] as '售/退单号',max(收款时间) as 收款时间,
                               收款方式 as 收款方式, cast(sum(结算金额) as decimal(10,2)) as 结算金额,
                              cast(cast(手续费率*100 as decimal(10,2)) as varchar)+'%' 手续费率, cast(sum(结算金额)* 手续费率 as decimal(10,2)) 手续费, 
                            cast(sum(结算金额)-sum(结算金额)* 手续费率 as decimal(10,2)) 银行到账 ,max(收款人) as 收款人,
                               max(商户支付订单号) 商户支付订单号,max(预订单号) 预订单号 ,max(销售渠道) as 销售渠道,max(销售单位) as 销售单位,max(销售门店) 销售门店    from (";
                        // Sale side: BillType 0 payment rows with an order number above 0,
                        // filtered by where_ticketkind, where_receiveListed and where_filter; the
                        // merchant order number comes from t_PayInfo.out_trade_no.
                        sql += @"   select b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人,b.feerate 手续费率,  
                                    a.JieSuanMoney as 结算金额,a.tb_ticketsale_id as 预订单号,e.out_trade_no 商户支付订单号,f.name 销售门店
                                    
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code   
                                    left join t_PayInfo(nolock)   e on a.orderno = e.orderno 
                                    left join MerchantInfo(nolock)   f on a.MerchantInfoID = f.id
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter;

                        sql += @"   union all ";
                        // Refund side: BillType 1 rows filtered by where_backticket and
                        // where_isusedate; t_PayInfo.auth_code fills the same output column here.
                        sql += @"   select b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人,b.feerate 手续费率,  
                                   a.JieSuanMoney as 结算金额,a.tb_ticketsale_id as 预订单号,e.auth_code 商户支付订单号,f.name 销售门店
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code 
                                    left join t_PayInfo(nolock)   e on a.orderno = e.orderno 
                                    left join MerchantInfo(nolock)   f on a.MerchantInfoID = f.id
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_backticket + where_isusedate + where_filter;
                        sql += @"   )AAA group by 收款类型,[售/退单号],收款方式,手续费率  order by [售/退单号] ";
                    }
                    break;
                // Sums payments per method. Sale rows put JieSuanMoney in 销售金额, and refund rows
                // put it in 退货金额 and also in 合计金额 unchanged; no -1 is applied here, unlike the
                // card and tbackticket reports, so 合计金额 is the plain sum of both sides' stored
                // JieSuanMoney.
                case "按收款方式":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";
                        sql = @"select 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人,  
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code                                    
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter;
                        // union all keeps identical sale and refund rows apart, so both are
                        // counted in the sums.
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code                                       
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_backticket + where_isusedate + where_filter;
                        sql += @"   )AAA group by 收款方式  order by 收款方式 ";
                    }
                    break;
                // Same as 按收款方式 with an extra date bucket: convert style 21 cut to ten characters
                // gives the year-month-day part of 收款时间, which is used both for grouping and for
                // ordering.
                case "按收款方式+日期":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";
                        sql = @"select convert(varchar(10), 收款时间,21) 收款日期, 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人,  
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                     
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter;
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                       
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_isusedate + where_backticket + where_filter;
                        sql += @"   )AAA group by convert(varchar(10), 收款时间,21), 收款方式  order by convert(varchar(10), 收款时间,21),收款方式 ";
                    }
                    break;
                // Adds the MerchantInfo name per payment row (null when no store matches), groups
                // by store and method, and also applies the kindname2 fragment.
                case "按销售门店+收款方式":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";
                        sql = @"select 销售门店, 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人, e.name as 销售门店, 
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id  
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter + where_card_cardnoistype;
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人, e.name as 销售门店,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id       
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_isusedate + where_backticket + where_filter + where_card_cardnoistype;
                        sql += @"   )AAA group by 销售门店, 收款方式  order by 销售门店,收款方式 ";
                    }
                    break;
                // 销售员 here is the payment row's CreateBy text. The sale side joins card and the
                // refund side tbackticket by order, which can repeat a payment once per ticket;
                // select distinct over columns that include the payment id collapses those repeats
                // before summing.
                case "按销售员+收款方式":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";
                        sql = @"select 销售员, 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 销售员,  
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join card(nolock)   e on a.orderno =e.orderno  
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter + where_card_cardnoistype;
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 销售员,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join tbackticket(nolock)   e on a.orderno = e.OperateID      
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_isusedate + where_backticket + where_filter + where_card_cardnoistype;
                        sql += @"   )AAA group by 销售员, 收款方式  order by 销售员,收款方式 ";
                    }
                    break;
                // Groups by the SocialNM text stored on the payment row, not by a social_ini
                // lookup.
                case "按销售单位+收款方式":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";
                        sql = @"select 销售单位, 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人, e.name as 销售门店, 
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id  
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter + where_card_cardnoistype;
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人, e.name as 销售门店,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id       
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_isusedate + where_backticket + where_filter + where_card_cardnoistype;
                        sql += @"   )AAA group by 销售单位, 收款方式  order by 销售单位,收款方式 ";
                    }
                    break;
                // The channel name comes from tSaleType through paidtype; payments whose paidtype
                // has no tSaleType row are grouped under a null channel.
                case "按销售渠道+收款方式":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";

                        sql = @"select 销售渠道, 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人, e.name as 销售门店, 
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id  
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter + where_card_cardnoistype;
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人, e.name as 销售门店,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id       
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_isusedate + where_backticket + where_filter + where_card_cardnoistype;
                        sql += @"   )AAA group by 销售渠道, 收款方式  order by 销售渠道,收款方式 ";
                    }
                    break;
                // Three-level grouping: channel, unit text from the payment row, and method.
                case "按销售渠道+销售单位+收款方式":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.Add_date";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.Add_date end)";

                        sql = @"select 销售渠道,销售单位, 收款方式,cast(sum(销售金额) as decimal(10,2)) as 销售金额,cast(sum(退货金额) as decimal(10,2)) as 退货金额,cast(sum(合计金额) as decimal(10,2)) as 合计金额    from (";
                        sql += @"   select  distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号'," + paytime_col + @" as 收款时间,a.CreateBy as 收款人, e.name as 销售门店, 
                                    a.JieSuanMoney as 销售金额,0 as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id  
                                    where a.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_ticketkind + where_receiveListed + where_filter + where_card_cardnoistype;
                        sql += @"   union all ";
                        sql += @"   select distinct  a.id as 流水单号,b.Name as 收款方式, c.Name as 收款类型,d.Name as 销售渠道,a.SocialNM as 销售单位,
                                    a.orderno as '售/退单号',a.Add_date as 收款时间,a.CreateBy as 收款人, e.name as 销售门店,   
                                   0 as 销售金额,a.JieSuanMoney as 退货金额,a.JieSuanMoney as 合计金额
                                    from  ticketpayway(nolock)   a
                                    left join t_PayWay(nolock)   b on a.tPayWayid = b.id
                                    left join tBillType(nolock)   c on a.BillType = c.Code
                                    left join tSaleType(nolock)   d on a.paidtype = d.Code
                                    left join MerchantInfo(nolock)   e on a.MerchantInfoID = e.id       
                                    where a.BillType  =1  and ISNULL(a.orderno,0) > 0 " + where_isusedate + where_backticket + where_filter + where_card_cardnoistype;
                        sql += @"   )AAA group by 销售渠道,销售单位, 收款方式  order by 销售渠道,销售单位,收款方式 ";
                    }
                    break;
                // Monthly comparison. Card rows insert saletimes and rec_money under the
                // year-month (style 120, seven characters) of paytime_col, which is makedate,
                // usedate or the paidtype-6 mix. tbackticket rows insert negated quantity and
                // backmoney under the month of CreateOn, so each month nets sales against refunds.
                case "按月统计对比":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.makedate";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.makedate end)";
                        sql = @"create Table #Tmp_SaleCardRpt(月份 varchar(200),售退货数量合计 integer,售退货金额合计 decimal(20,2)) ";
                        sql += @"  insert into #Tmp_SaleCardRpt(月份,售退货数量合计,售退货金额合计)
                                        select convert(varchar(7), " + paytime_col + @"  ,120) as 月份,a.saletimes ,a.rec_money 
                                        from card(nolock) a  where 1=1 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        // Refunds are bucketed by CreateOn whatever the datetype, and are filtered
                        // by where_ticketmoneyListed and where_isusedate like the other refund
                        // queries.
                        sql += @"   insert into #Tmp_SaleCardRpt(月份,售退货数量合计,售退货金额合计)
                                        select  convert(varchar(7), a.CreateOn  ,120) as 月份,-1*a.saletimes,-1*a.backmoney
                                        from tbackticket(nolock) a  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        // Grand totals go into variables so each bucket's share can be computed;
                        // the CASE yields 0 instead of dividing by zero. The quantity total is
                        // declared decimal, so the share is a decimal division: buckets with 30
                        // and 10 persons give 75.00 and 25.00. Refunds enter as negatives, so a
                        // bucket's share can be negative or above 100.
                        sql += @"   declare @售退货数量合计 decimal(10,2)  
                                        declare @售退货金额合计 decimal(20,4)  
                                        select @售退货数量合计=isnull(sum(a.售退货数量合计),0)  ,@售退货金额合计=isnull(sum(a.售退货金额合计),0) 
                                        from  #Tmp_SaleCardRpt a  ";
                        sql += @"  select 月份 ,sum(售退货数量合计) as 售退货数量合计,sum(售退货金额合计) as 售退货金额合计,
                                         case @售退货数量合计 when 0 then 0 else   cast(sum(a.售退货数量合计)/@售退货数量合计*100 as decimal(10,2))  end as 售退货数量占比 , 
                                         case @售退货金额合计 when 0 then 0 else   cast(sum(a.售退货金额合计)/@售退货金额合计*100 as decimal(20,4)) end  as 售退货金额占比 
                                        from  #Tmp_SaleCardRpt a 
                                        group by 月份 
                                        order by 月份  
                                         drop Table #Tmp_SaleCardRpt  ";
                    }
                    break;
                // Quarter labels are the year, '年', and one of four quarter names chosen from the
                // month of paytime_col; month 8, for example, takes the third branch. Refunds are
                // labelled the same way from CreateOn.
                case "按季度统计对比":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.makedate";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.makedate end)";
                        sql = @"create Table #Tmp_SaleCardRpt(季度 varchar(200),售退货数量合计 integer,售退货金额合计 decimal(20,2)) ";
                        sql += @"  insert into #Tmp_SaleCardRpt(季度,售退货数量合计,售退货金额合计)
                                        select (convert(varchar(4), " + paytime_col + "  ,120)+'年'+case when month( " + paytime_col + "  ) in (1,2,3) then '第一季度' ";
                        sql += @"                        when  month( " + paytime_col + " ) in (4,5,6) then '第二季度' ";
                        sql += @"                        when  month( " + paytime_col + "  ) in (7,8,9) then '第三季度' ";
                        sql += @"                        when  month( " + paytime_col + @"  ) in (10,11,12) then '第四季度' end) as 季度,a.saletimes ,a.rec_money 
                                        from card(nolock) a  where 1=1 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   insert into #Tmp_SaleCardRpt(季度,售退货数量合计,售退货金额合计)
                                        select  (convert(varchar(4), a.CreateOn  ,120)+'年'+case when month( a.CreateOn  ) in (1,2,3) then '第一季度' 
                                         when  month( a.CreateOn ) in (4,5,6) then '第二季度' 
                                         when  month( a.CreateOn  ) in (7,8,9) then '第三季度' 
                                         when  month( a.CreateOn  ) in (10,11,12) then '第四季度' end) as 季度,-1*a.saletimes,-1*a.backmoney
                                        from tbackticket(nolock) a  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"    declare @售退货数量合计 decimal(10,2)  
                                        declare @售退货金额合计 decimal(20,4)  
                                        select @售退货数量合计=isnull(sum(a.售退货数量合计),0)  ,@售退货金额合计=isnull(sum(a.售退货金额合计),0) 
                                        from  #Tmp_SaleCardRpt a  ";
                        sql += @"   select 季度 ,sum(售退货数量合计) as 售退货数量合计,sum(售退货金额合计) as 售退货金额合计,
                                         case @售退货数量合计 when 0 then 0 else   cast(sum(a.售退货数量合计)/@售退货数量合计*100 as decimal(10,2))  end as 售退货数量占比 , 
                                         case @售退货金额合计 when 0 then 0 else   cast(sum(a.售退货金额合计)/@售退货金额合计*100 as decimal(20,4)) end  as 售退货金额占比 
                                        from  #Tmp_SaleCardRpt a 
                                        group by 季度 
                                        order by 季度  
                                         drop Table #Tmp_SaleCardRpt  ";
                    }
                    break;
                // Yearly buckets take the first four characters of style 120, the year.
                case "按年统计对比":
                    {
                        if (parms["datetype"] == "saletime")
                            paytime_col = "a.makedate";
                        else if (parms["datetype"] == "usetime")
                            paytime_col = "a.usedate";
                        else
                            paytime_col = "( case when a.paidtype=6 then a.usedate else a.makedate end)";
                        sql = @"create Table #Tmp_SaleCardRpt(年度 varchar(200),售退货数量合计 integer,售退货金额合计 decimal(20,2)) ";
                        sql += @"  insert into #Tmp_SaleCardRpt(年度,售退货数量合计,售退货金额合计)
                                        select convert(varchar(4), " + paytime_col + @"  ,120) as 年度,a.saletimes ,a.rec_money 
                                        from card(nolock) a  where 1=1 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   insert into #Tmp_SaleCardRpt(年度,售退货数量合计,售退货金额合计)
                                        select  convert(varchar(4), a.CreateOn  ,120) as 年度,-1*a.saletimes,-1*a.backmoney
                                        from tbackticket(nolock) a  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   declare @售退货数量合计 decimal(10,2)  
                                        declare @售退货金额合计 decimal(20,4)  
                                        select @售退货数量合计=isnull(sum(a.售退货数量合计),0)  ,@售退货金额合计=isnull(sum(a.售退货金额合计),0) 
                                        from  #Tmp_SaleCardRpt a  ";
                        sql += @"  select 年度 ,sum(售退货数量合计) as 售退货数量合计,sum(售退货金额合计) as 售退货金额合计,
                                         case @售退货数量合计 when 0 then 0 else   cast(sum(a.售退货数量合计)/@售退货数量合计*100 as decimal(10,2))  end as 售退货数量占比 , 
                                         case @售退货金额合计 when 0 then 0 else   cast(sum(a.售退货金额合计)/@售退货金额合计*100 as decimal(20,4)) end  as 售退货金额占比 
                                        from  #Tmp_SaleCardRpt a 
                                        group by 年度 
                                        order by 年度  
                                         drop Table #Tmp_SaleCardRpt  ";
                    }
                    break;
                // Combines three sources into rows per channel, product, order and method: card
                // sales joined to their distinct sale payment methods, tbackticket refunds joined
                // to refund payment rows, and entries from check rows whose PosItem has
                // AllowUseTimes 0, counted as Posttimes × -1 in 入园人数. A final union adds one
                // grand-total row summed from the unaggregated table.
                case "售检退明细":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售渠道 varchar(200),收款方式 varchar(200),产品 varchar(200),销售单号 varchar(200),预订单号 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数  integer,退货金额 decimal(10,2),
                                        合计数量 integer,合计金额 decimal(10,2),入园人数 int) ";
                        // The e.BillType = 0 test in WHERE drops cards that have no matching
                        // payment row, so the left join to e acts as an inner join; the payment
                        // subquery itself gets the sale-payment date filters while the outer WHERE
                        // applies the card filters.
                        sql += @"insert into #Tmp_SaleCardRpt(销售渠道,产品,销售单号,预订单号,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额,入园人数) 
                                            select d.name,  isnull(f.Name,'未知') as 产品,a.orderno,a.bookid, a.saletimes as 销售数,  isnull(a.rec_money,0) as 销售金额,
                                            0 as 退货数,0 as 退货金额,a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,isnull(a.rec_money,0) as 合计金额, 0 as 入园人数
							                from card(nolock)   a  
                                            left join tSaleType(nolock)   d on a.paidtype = d.Code
							                left join (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0  " + where_receiveListed + where_ticketkind + @"  ) e on a.orderno =e.orderno  
							                left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id
							                
                                            where e.BillType  =0  and ISNULL(a.orderno,0) > 0  " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        // Refund records are matched to refund payment rows whose orderno equals
                        // the refund's OperateID; the negated quantity and amount make the 合计
                        // columns net of refunds.
                        sql += @" insert into #Tmp_SaleCardRpt(销售渠道,产品,销售单号,预订单号,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额,入园人数) 
                                            select d.name,  isnull(f.Name,'未知') as 产品,a.orderno,a.bookid, 0 as 销售数, 0 as 销售金额,
                                            -1*a.saletimes as 退货数, -1*isnull(a.backmoney,0) as 退货金额,-1*a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,-1*isnull(a.backmoney,0) as 合计金额,0 as 入园人数
							                 from  tbackticket(nolock)   a                                           
                                            left join   (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =1 " + where_backticket + where_isusedate + @" )   e on e.orderno = a.OperateID 
                                            left join tSaleType(nolock)   d on a.paidtype = d.Code
							                 left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id   
							                
                                            where e.BillType  =1  and ISNULL(a.orderno,0) > 0    " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;

                        // Entry rows carry only 入园人数 with zero amounts. Their channel comes from
                        // the order in tpaidfor_main, and the payment subquery is limited to
                        // orders that have a check row in the Passdt range.
                        sql += @"insert into #Tmp_SaleCardRpt(销售渠道,产品,销售单号,预订单号,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额,入园人数) 
                                            select d.name,  isnull(f.Name,'未知') as 产品,a.orderno,a1.Bookno, 0 as 销售数,  0 as 销售金额,
                                            0 as 退货数,0 as 退货金额,0 as 合计数量, isnull(b.Name,'未知') as 收款方式,0 as 合计金额, a.Posttimes *-1 as 入园人数
							                from ticketmoneyList(nolock)   a  
							                left join tpaidfor_main  a1 on a.orderno  =a1.Id
                                            left join tSaleType(nolock)   d on a1.paidtype = d.Code
							                left join (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0 and orderno in (select orderno from ticketmoneyList a  where 1=1 " + where_passdt + @")  ) e on a.orderno =e.orderno  
							                left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id						
                                            where a.rectype  =1  and ISNULL(a.orderno,0) > 0 and PosItem in (select id from CardPosItem where AllowUseTimes=0 ) " + where_passdt + where_filter + where_card_cardnoNOOKkind_no;
                        // Aggregates into a second table so the grand total can still be taken
                        // from the first one afterwards; both tables are dropped at the end of the
                        // batch.
                        sql += @" SELECT 销售渠道, 产品,收款方式,销售单号,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(入园人数) 入园人数,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额
					                    into #Tmp_SaleCardRpt2
							                        from #Tmp_SaleCardRpt	
							                        group by 销售渠道,产品,销售单号,收款方式 order by 销售渠道,销售单号,产品,收款方式";
                        // The total row puts '合计' in the 收款方式 position and null in 销售单号, following
                        // the column order of #Tmp_SaleCardRpt2.
                        sql += @" select *
                      from  #Tmp_SaleCardRpt2 union all SELECT '', '','合计',null,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(入园人数) 入园人数,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额
							                        from #Tmp_SaleCardRpt
							                        drop table #Tmp_SaleCardRpt 	                  
                                            drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // Card sales and refunds are each pre-aggregated per kind_no and price and then
                // regrouped by product name and price, so two kinds sharing a name merge into one
                // row. Refund quantities and amounts are stored negated, so the 合计 columns net
                // them.
                case "按产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(产品 varchar(200),票价 decimal(10,2) ,销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(b.Name),a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock) a 
                                        left join ticket_kind(nolock) b on a.kind_no = b.Id  where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.kind_no,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(b.Name),a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock) a 
                                        left join ticket_kind(nolock) b on a.kind_no = b.Id  where 1=1  " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.kind_no,a.price  ";
                        // 票价 is part of the grouping, so one product sold at two prices gives two
                        // rows.
                        sql += @"  select 产品,票价,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额       from      #Tmp_SaleCardRpt     group by 产品,票价 order by 产品,票价      drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Starts from distinct (orderno, method, bill type) payment rows and joins every
                // card of the order, taking saletimes and rec_money per card. Example: an order
                // with two one-person cards and one method row gives 销售数 2 under that method; a
                // second method row for the same order puts the same 2 under that method too.
                // ISNULL(a.orderno,0) > 0 drops payment rows that matched no card.
                case "按产品+收款方式":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(产品 varchar(200),收款方式 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数  integer,退货金额 decimal(10,2),
                                        合计数量 integer,合计金额 decimal(10,2))  ";
                        // The payment subquery gets the sale-payment date filters and the outer
                        // WHERE the card filters, so a card counts only when both its payment row
                        // and its own dates fall in range.
                        sql += @"   insert into #Tmp_SaleCardRpt(产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select   isnull(f.Name,'未知') as 产品, a.saletimes as 销售数,  isnull(a.rec_money,0) as 销售金额,
                                            0 as 退货数,0 as 退货金额,a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,isnull(a.rec_money,0) as 合计金额
                                            from (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0 " + where_receiveListed + where_ticketkind + @") e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join card(nolock)   a on a.orderno =e.orderno  
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id
                                            where e.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        // Refund payment rows are matched to tbackticket through OperateID;
                        // payment rows without a matching refund record are dropped by the orderno
                        // test.
                        sql += @"   insert into #Tmp_SaleCardRpt(产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select   isnull(f.Name,'未知') as 产品, 0 as 销售数, 0 as 销售金额,
                                            -1*a.saletimes as 退货数, -1*isnull(a.backmoney,0) as 退货金额,-1*a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,-1*isnull(a.backmoney,0) as 合计金额
                                            from  (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =1 " + where_backticket + where_isusedate + @")   e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join tbackticket(nolock)   a on e.orderno = a.OperateID 
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id     
                                            where e.BillType  =1  and ISNULL(a.orderno,0) > 0    " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        // The final grouping is by product and method only; price is not kept.
                        sql += @"SELECT  产品,收款方式,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 
											from #Tmp_SaleCardRpt	
											group by 产品,收款方式 order by 产品,收款方式	
											drop table #Tmp_SaleCardRpt	";
                    }
                    break;
                // Per-store, per-product totals are written to #Tmp_SaleCardRpt2 with sortcode 1,
                // then a '小计' row per store (sortcode 2) and one '总合计' row (sortcode 3) that sums
                // only the sortcode 2 rows, so nothing is counted twice. Ordering is by store,
                // sortcode, product and price, so each store's subtotal follows its products,
                // while the total row is placed by its label among the store names.
                case "按销售门店+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售门店 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售门店,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(c.name),max(b.Name),a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id   where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.MerchantInfoID,a.kind_no,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售门店,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(c.name),max(b.Name),a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id   where 1=1  " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.MerchantInfoID,a.kind_no,a.price   ";
                        // #Tmp_SaleCardRpt is dropped right after feeding #Tmp_SaleCardRpt2; the
                        // subtotal inserts read only the second table.
                        sql += @"  select 销售门店,产品,票价,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  into #Tmp_SaleCardRpt2 
                                          from    
                                          #Tmp_SaleCardRpt  
                                         group by 销售门店,产品,票价 order by  销售门店,产品 ,票价   
                                          drop table #Tmp_SaleCardRpt ";
                        // Subtotal and total rows put 0 in 票价 because that column is numeric; the
                        // final select returns it as an ordinary value.
                        sql += @" insert into  #Tmp_SaleCardRpt2 
                             select 销售门店,'小计',0,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,2 as  sortcode  
                                        from  #Tmp_SaleCardRpt2  
                                         group by 销售门店  
                             insert into  #Tmp_SaleCardRpt2 
                             select '总合计','',0,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,3 as  sortcode  
                                        from  #Tmp_SaleCardRpt2 where sortcode =2                                         
                            select 销售门店,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额 from  #Tmp_SaleCardRpt2 order by 销售门店,sortcode,产品,票价  drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // Payment-method variant for stores, using the same card-per-payment-row join as
                // 按产品+收款方式, with the store name from MerchantInfo.
                case "按销售门店+产品+收款方式":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售门店 varchar(200),产品 varchar(200),收款方式 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数  integer,退货金额 decimal(10,2),
                                        合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售门店,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select c.name,  isnull(f.Name,'未知') as 产品, a.saletimes as 销售数,  isnull(a.rec_money,0) as 销售金额,
                                            0 as 退货数,0 as 退货金额,a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,isnull(a.rec_money,0) as 合计金额
                                            from (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0 " + where_receiveListed + where_ticketkind + @") e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join card(nolock)   a on a.orderno =e.orderno  
                                            left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id
                                            where e.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   insert into #Tmp_SaleCardRpt(销售门店,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select  c.name, isnull(f.Name,'未知') as 产品, 0 as 销售数, 0 as 销售金额,
                                            -1*a.saletimes as 退货数, -1*isnull(a.backmoney,0) as 退货金额,-1*a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,-1*isnull(a.backmoney,0) as 合计金额
                                            from  (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =1 " + where_backticket + where_isusedate + @")   e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join tbackticket(nolock)   a on e.orderno = a.OperateID 
                                            left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id     
                                            where e.BillType  =1  and ISNULL(a.orderno,0) > 0    " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"SELECT 销售门店,  产品,收款方式,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 
											from #Tmp_SaleCardRpt	
											group by 销售门店,产品,收款方式 order by 销售门店,产品,收款方式	
											drop table #Tmp_SaleCardRpt	";
                    }
                    break;
                // Groups by the top-level catalogue, the tGoodsCatalogue row with ParentID 0
                // matched on card.VIPMode; the column is named 产品 but holds that catalogue name,
                // and cards without a match group under null.
                case "按销售门店+品类":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售门店 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售门店,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select c.name,b.name,a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id   where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by c.name,b.name,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售门店,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  c.name,b.name,a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by c.name,b.name,a.price   ";
                        // Price is dropped at this step, so rows of the same store and catalogue
                        // at different prices merge.
                        sql += @"  select 销售门店,产品,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  into #Tmp_SaleCardRpt2 
                                          from    
                                          #Tmp_SaleCardRpt  
                                         group by 销售门店,产品 order by  销售门店,产品    
                                          drop table #Tmp_SaleCardRpt ";
                        sql += @" insert into  #Tmp_SaleCardRpt2 
                             select 销售门店,'小计',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,2 as  sortcode  
                                        from  #Tmp_SaleCardRpt2  
                                         group by 销售门店  
                             insert into  #Tmp_SaleCardRpt2 
                             select '总合计','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,3 as  sortcode  
                                        from  #Tmp_SaleCardRpt2 where sortcode =2
                                         
                            select 销售门店,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额 from  #Tmp_SaleCardRpt2 order by 销售门店,sortcode,产品  drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // Per top-level catalogue. The single '合计' row carries sortcode 3 and is ordered
                // first by sortcode, so it comes after every catalogue row.
                case "按品类":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(品类 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(品类,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select b.name,a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                          where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by b.name,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(品类,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  b.name,a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                          where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by b.name,a.price   ";
                        sql += @"  select 品类,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  into #Tmp_SaleCardRpt2 
                                          from    
                                          #Tmp_SaleCardRpt  
                                         group by 品类 order by  品类    
                                          drop table #Tmp_SaleCardRpt ";
                        // The total sums the sortcode 1 rows, which at this point are all the rows
                        // in the table.
                        sql += @"insert into  #Tmp_SaleCardRpt2 
                             select '合计',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,3 as  sortcode  
                                        from  #Tmp_SaleCardRpt2 where sortcode =1
                                         
                            select 品类,销售数,销售金额,退货数,退货金额,合计数量,合计金额 from  #Tmp_SaleCardRpt2 order by sortcode,品类  drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // 分类 is the sub-catalogue (ParentID above 0) reached through
                // ticket_kind.TicketGroup; store subtotals and a grand total follow the same
                // sortcode scheme as 按销售门店+产品.
                case "按销售门店+品类+分类":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售门店 varchar(200),产品 varchar(200),分类 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售门店,产品,分类,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select c.name,b.name,b1.name,a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join ticket_kind(nolock)   b2 on a.kind_no = b2.Id  
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                        left join tGoodsCatalogue(nolock) b1 on b2.TicketGroup = b1.id and b1.ParentID>0                                         
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id   where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by c.name,b.name,b1.name,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售门店,产品,分类,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  c.name,b.name,b1.name,a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join ticket_kind(nolock)   b2 on a.kind_no = b2.Id 
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                        left join tGoodsCatalogue(nolock) b1 on b2.TicketGroup = b1.id and b1.ParentID>0 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by c.name,b.name,b1.name,a.price   ";
                        sql += @"  select 销售门店,产品,分类,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  into #Tmp_SaleCardRpt2 
                                          from    
                                          #Tmp_SaleCardRpt  
                                         group by 销售门店,产品,分类 order by  销售门店,产品,分类    
                                          drop table #Tmp_SaleCardRpt ";
                        sql += @" insert into  #Tmp_SaleCardRpt2 
                             select 销售门店,'小计','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,2 as  sortcode  
                                        from  #Tmp_SaleCardRpt2  
                                         group by 销售门店  
                             insert into  #Tmp_SaleCardRpt2 
                             select '总合计','','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,3 as  sortcode  
                                        from  #Tmp_SaleCardRpt2 where sortcode =2
                                         
                            select 销售门店,产品,分类,销售数,销售金额,退货数,退货金额,合计数量,合计金额 from  #Tmp_SaleCardRpt2 order by 销售门店,sortcode,产品  drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // Three-level subtotal scheme. Detail rows get sortcodes (1,1,1); 分类小计 rows
                // (1,1,2) sum details per catalogue and sub-catalogue; 品类小计 rows (1,2,3) sum only
                // the sortcode3 = 2 rows; 总合计 (2,2,2) sums only the sortcode3 = 3 rows, so each
                // level counts every detail once. Ordering by sortcode, 品类, sortcode2, 分类,
                // sortcode3, 产品 puts details before their sub-catalogue subtotal, those before the
                // catalogue subtotal, and the grand total last.
                case "按品类+分类+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(品类 varchar(200),分类 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        // 产品 is card.KindName, the name text stored on the card, and the grouping
                        // uses it together with price, so two kinds with the same stored name
                        // merge.
                        sql += @"  insert into #Tmp_SaleCardRpt(品类,分类,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select b.name,b1.name,a.KindName, a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join ticket_kind(nolock)   b2 on a.kind_no = b2.Id  
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                        left join tGoodsCatalogue(nolock) b1 on b2.TicketGroup = b1.id and b1.ParentID>0                                         
                                         where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by b.name,b1.name,a.KindName,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(品类,分类,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  b.name,b1.name,a.KindName,a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join ticket_kind(nolock)   b2 on a.kind_no = b2.Id 
                                        left join tGoodsCatalogue(nolock) b on a.VIPMode = b.code and b.ParentID=0 
                                        left join tGoodsCatalogue(nolock) b1 on b2.TicketGroup = b1.id and b1.ParentID>0 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by b.name,b1.name,a.KindName,a.price   ";
                        // The inserts have no column list, so values land by position; the total
                        // row's repeated sortcode3 alias still fills sortcode, sortcode2 and
                        // sortcode3 with 2.
                        sql += @"  select 品类,分类,产品,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode,  1 as  sortcode2,1 as  sortcode3 into #Tmp_SaleCardRpt2 
                                          from    
                                          #Tmp_SaleCardRpt  
                                         group by 品类,分类,产品 order by  品类,分类,产品    
                                          drop table #Tmp_SaleCardRpt  insert into  #Tmp_SaleCardRpt2 
                                       select 品类,分类,'分类小计',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  , 1 as  sortcode2,2 as  sortcode3
                                        from  #Tmp_SaleCardRpt2  where sortcode =1
                                         group by 品类,分类   
                                       insert into  #Tmp_SaleCardRpt2 
                                      select 品类,'品类小计','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  , 2 as  sortcode2 ,3 as  sortcode3
                                        from  #Tmp_SaleCardRpt2    where sortcode3 =2
                                         group by 品类 
                                       insert into  #Tmp_SaleCardRpt2 
                                      select '总合计','','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,2 as  sortcode  , 2 as  sortcode3 ,2 as  sortcode3
                                        from  #Tmp_SaleCardRpt2 where sortcode3 =3                                         
                                       select 品类,分类,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额,sortcode,sortcode2,sortcode3 from  #Tmp_SaleCardRpt2
									    order by sortcode,品类,sortcode2,分类,sortcode3,产品  drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // Pre-aggregates per CreateUserId, then regroups by Realname, so two users with
                // the same real name end up in one row; the final result has no ORDER BY.
                case "按销售员":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售员 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售员,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(c.Realname),sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock) a 
                                        left join BaseUser(nolock) c on a.CreateUserId = c.Id  where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.CreateUserId  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售员,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(c.Realname),0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock) a 
                                        left join BaseUser(nolock) c on a.CreateUserId = c.Id  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.CreateUserId  ";
                        sql += @"  select 销售员,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额          from       #Tmp_SaleCardRpt      group by 销售员       drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Same two-step grouping per user, kind and price; the final grouping is by names
                // and price, ordered by seller, product and price.
                case "按销售员+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售员 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售员,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(c.Realname),max(b.Name),a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock) a 
                                        left join ticket_kind(nolock) b on a.kind_no = b.Id 
                                        left join BaseUser(nolock) c on a.CreateUserId = c.Id  where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.CreateUserId,a.kind_no,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售员,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(c.Realname),max(b.Name),a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock) a 
                                        left join ticket_kind(nolock) b on a.kind_no = b.Id 
                                        left join BaseUser(nolock) c on a.CreateUserId = c.Id  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.CreateUserId,a.kind_no ,a.price  ";
                        sql += @"  select 销售员,产品,票价,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额          from       #Tmp_SaleCardRpt     group by 销售员 ,产品,票价  order by 销售员 ,产品,票价       drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // The unit name comes from social_ini through card.Socialno; cards whose unit code
                // has no social_ini row group under null.
                case "按销售单位":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售单位 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售单位,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(b.name),sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock) a  
                                        left outer join social_ini b on a.Socialno= b.code  where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.Socialno  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售单位,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(b.name),0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a   
                                        left outer join social_ini b on a.Socialno= b.code  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.Socialno   ";
                        sql += @"  select 销售单位,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额       from       #Tmp_SaleCardRpt      group by 销售单位          drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Per unit code, kind and price, then regrouped by unit name, product name and
                // price.
                case "按销售单位+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售单位 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售单位,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(c.name),max(b.Name),a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left outer join social_ini c on a.Socialno= c.code  
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id   where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.Socialno,a.kind_no,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售单位,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(c.name),max(b.Name),a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left outer join social_ini c on a.Socialno= c.code 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id   where 1=1  " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.Socialno,a.kind_no,a.price   ";
                        sql += @"  select 销售单位,产品,票价,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额       from       #Tmp_SaleCardRpt      group by 销售单位,产品,票价 order by  销售单位,产品 ,票价       drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Payment-method variant grouped by the unit name stored on the card (SocialNM)
                // rather than the social_ini name.
                case "按销售单位+产品+收款方式":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售单位 varchar(200),产品 varchar(200),收款方式 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数  integer,退货金额 decimal(10,2),
                                        合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售单位,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select a.SocialNM,  isnull(f.Name,'未知') as 产品, a.saletimes as 销售数,  isnull(a.rec_money,0) as 销售金额,
                                            0 as 退货数,0 as 退货金额,a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,isnull(a.rec_money,0) as 合计金额
                                            from (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0 " + where_receiveListed + where_ticketkind + @") e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join card(nolock)   a on a.orderno =e.orderno  
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id
                                            where e.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   insert into #Tmp_SaleCardRpt(销售单位,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select a.SocialNM,  isnull(f.Name,'未知') as 产品, 0 as 销售数, 0 as 销售金额,
                                            -1*a.saletimes as 退货数, -1*isnull(a.backmoney,0) as 退货金额,-1*a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,-1*isnull(a.backmoney,0) as 合计金额
                                            from  (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =1 " + where_backticket + where_isusedate + @")   e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join tbackticket(nolock)   a on e.orderno = a.OperateID 
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id     
                                            where e.BillType  =1  and ISNULL(a.orderno,0) > 0    " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"SELECT 销售单位, 产品,收款方式,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 
											from #Tmp_SaleCardRpt	
											group by 销售单位,产品,收款方式 order by 销售单位,产品,收款方式	
											drop table #Tmp_SaleCardRpt	";
                    }
                    break;
                // Same three-level scheme as 按品类+分类+产品, with the unit text from the card in place
                // of the top-level catalogue and '单位小计' as its subtotal label.
                case "按销售单位+分类+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售单位 varchar(200),分类 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售单位,分类,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select a.SocialNM,b1.name,a.KindName, a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join ticket_kind(nolock)   b2 on a.kind_no = b2.Id 
                                        left join tGoodsCatalogue(nolock) b1 on b2.TicketGroup = b1.id and b1.ParentID>0                                         
                                         where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.SocialNM,b1.name,a.KindName,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售单位,分类,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  a.SocialNM,b1.name,a.KindName,a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join ticket_kind(nolock)   b2 on a.kind_no = b2.Id                                        
                                        left join tGoodsCatalogue(nolock) b1 on b2.TicketGroup = b1.id and b1.ParentID>0 
                                        left join MerchantInfo(nolock) c on a.MerchantInfoID = c.id  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.SocialNM,b1.name,a.KindName,a.price   ";
                        // 单位小计 sums the sortcode3 = 2 rows (分类小计) of each unit, and 总合计 sums the
                        // sortcode3 = 3 rows, so details are counted once at each level.
                        sql += @"  select 销售单位,分类,产品,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode,  1 as  sortcode2,1 as  sortcode3 into #Tmp_SaleCardRpt2 
                                          from    
                                          #Tmp_SaleCardRpt  
                                         group by 销售单位,分类,产品 order by  销售单位,分类,产品    
                                          drop table #Tmp_SaleCardRpt  insert into  #Tmp_SaleCardRpt2 
                                       select 销售单位,分类,'分类小计',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  , 1 as  sortcode2,2 as  sortcode3
                                        from  #Tmp_SaleCardRpt2  where sortcode =1
                                         group by 销售单位,分类   
                                       insert into  #Tmp_SaleCardRpt2 
                                      select 销售单位,'单位小计','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,1 as  sortcode  , 2 as  sortcode2 ,3 as  sortcode3
                                        from  #Tmp_SaleCardRpt2    where sortcode3 =2
                                         group by 销售单位 
                                       insert into  #Tmp_SaleCardRpt2 
                                      select '总合计','','',sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 ,2 as  sortcode  , 2 as  sortcode3 ,2 as  sortcode3
                                        from  #Tmp_SaleCardRpt2 where sortcode3 =3                                         
                                       select 销售单位,分类,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额,sortcode,sortcode2,sortcode3 from  #Tmp_SaleCardRpt2
									    order by sortcode,销售单位,sortcode2,分类,sortcode3,产品  drop table #Tmp_SaleCardRpt2 ";
                    }
                    break;
                // The seller is the card's or refund's CreateBy text, not BaseUser.Realname.
                case "按销售员+产品+收款方式":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售员 varchar(200),产品 varchar(200),收款方式 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数  integer,退货金额 decimal(10,2),
                                        合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售员,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select a.CreateBy,  isnull(f.Name,'未知') as 产品, a.saletimes as 销售数,  isnull(a.rec_money,0) as 销售金额,
                                            0 as 退货数,0 as 退货金额,a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,isnull(a.rec_money,0) as 合计金额
                                            from (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0 " + where_receiveListed + where_ticketkind + @") e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join card(nolock)   a on a.orderno =e.orderno  
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id
                                            where e.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   insert into #Tmp_SaleCardRpt(销售员,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select a.CreateBy,  isnull(f.Name,'未知') as 产品, 0 as 销售数, 0 as 销售金额,
                                            -1*a.saletimes as 退货数, -1*isnull(a.backmoney,0) as 退货金额,-1*a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,-1*isnull(a.backmoney,0) as 合计金额
                                            from  (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =1 " + where_backticket + where_isusedate + @")   e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join tbackticket(nolock)   a on e.orderno = a.OperateID 
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id     
                                            where e.BillType  =1  and ISNULL(a.orderno,0) > 0    " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"SELECT 销售员, 产品,收款方式,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 
											from #Tmp_SaleCardRpt	
											group by 销售员,产品,收款方式 order by 销售员,产品,收款方式	
											drop table #Tmp_SaleCardRpt	";
                    }
                    break;
                // Groups by supplier: card.supplier is looked up in social_ini, and rows without a
                // matching supplier are labelled 自营. The temp table calls this column 销售单位
                // although it holds the supplier name.
                case "按供应单位+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售单位 varchar(200),产品 varchar(200),票价 decimal(10,2),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售单位,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select isnull(c.name,'自营'),b.Name,a.price,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left outer join social_ini c on a.supplier= c.code  
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id   where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        // The GROUP BY repeats the isnull expression, so all rows without a
                        // matching supplier fall into one 自营 group per product and price.
                        sql += @"  group by isnull(c.name,'自营'),b.Name,a.price  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售单位,产品,票价,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  isnull(c.name,'自营'),b.Name,a.price,0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left outer join social_ini c on a.supplier= c.code 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id   where 1=1  " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by isnull(c.name,'自营'),b.Name,a.price ";
                        sql += @"  select 销售单位,产品,票价,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额       from       #Tmp_SaleCardRpt      group by 销售单位,产品,票价 order by  销售单位,产品 ,票价       drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Pre-aggregates by paidtype and regroups by the tSaleType name, ordered by
                // channel.
                case "按销售渠道":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售渠道 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售渠道,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(d.Name),sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a  
                                        left outer join social_ini b on a.Socialno= b.code  
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code  where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售渠道,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(d.Name),0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a   
                                        left outer join social_ini b on a.Socialno= b.code  
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype   ";
                        sql += @"  select 销售渠道,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额       from       #Tmp_SaleCardRpt     group by 销售渠道 order by  销售渠道          drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Pre-aggregates per channel code and kind, then regroups by channel name and
                // product name.
                case "按销售渠道+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售渠道 varchar(200),产品 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售渠道,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(d.Name),max(b.Name),sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id 
                                        left outer join social_ini c on a.Socialno= c.code 
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype,a.kind_no  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售渠道,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(d.Name),max(b.Name),0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id 
                                        left outer join social_ini c on a.Socialno= c.code 
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype,a.kind_no   ";
                        sql += @"  select 销售渠道,产品,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额        from       #Tmp_SaleCardRpt       group by 销售渠道,产品 order by  销售渠道,产品          drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                case "按销售渠道+销售单位":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售渠道 varchar(200),销售单位 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售渠道,销售单位,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(d.Name),max(b.name),sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a  
                                        left outer join social_ini b on a.Socialno= b.code  
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code  where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype,a.Socialno  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售渠道,销售单位,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(d.Name),max(b.name),0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a   
                                        left outer join social_ini b on a.Socialno= b.code  
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype,a.Socialno   ";
                        sql += @"  select 销售渠道,销售单位,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额       from       #Tmp_SaleCardRpt     group by 销售渠道,销售单位 order by  销售渠道,销售单位          drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                case "按销售渠道+销售单位+产品":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售渠道 varchar(200),销售单位 varchar(200),产品 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数 integer,退货金额 decimal(10,2),
                    合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"  insert into #Tmp_SaleCardRpt(销售渠道,销售单位,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select max(d.Name),max(c.name),max(b.Name),sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2)),0,0,sum(a.saletimes) ,cast(sum(a.rec_money) as decimal(10,2))
                                        from card(nolock)   a 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id 
                                        left outer join social_ini c on a.Socialno= c.code 
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code where 1=1 " + where_ticketkind + where_card + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype,a.Socialno,a.kind_no  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售渠道,销售单位,产品,销售数,销售金额,退货数,退货金额,合计数量,合计金额)
                                        select  max(d.Name),max(c.name),max(b.Name),0,0,-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2)),-1*sum(a.saletimes) ,-1*cast(sum(a.backmoney) as decimal(10,2))
                                        from tbackticket(nolock)   a 
                                        left join ticket_kind(nolock)   b on a.kind_no = b.Id 
                                        left outer join social_ini c on a.Socialno= c.code 
                                        left join tSaleType(nolock)   d on a.paidtype = d.Code  where 1=1 " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"  group by a.paidtype,a.Socialno,a.kind_no   ";
                        sql += @"  select 销售渠道,销售单位,产品,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,
                                         sum(合计数量) as 合计数量,sum(合计金额) as 合计金额        from       #Tmp_SaleCardRpt       group by 销售渠道,销售单位,产品 order by  销售渠道,销售单位,产品          drop table #Tmp_SaleCardRpt ";
                    }
                    break;
                // Payment-method variant per channel, product and method, using the same
                // card-per-payment-row join as 按产品+收款方式.
                case "按销售渠道+产品+收款方式":
                    {
                        sql = @"create Table #Tmp_SaleCardRpt(销售渠道 varchar(200),产品 varchar(200),收款方式 varchar(200),销售数 integer,销售金额 decimal(10,2),退货数  integer,退货金额 decimal(10,2),
                                        合计数量 integer,合计金额 decimal(10,2))  ";
                        sql += @"   insert into #Tmp_SaleCardRpt(销售渠道,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select d.name,  isnull(f.Name,'未知') as 产品, a.saletimes as 销售数,  isnull(a.rec_money,0) as 销售金额,
                                            0 as 退货数,0 as 退货金额,a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,isnull(a.rec_money,0) as 合计金额
                                            from (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =0 " + where_receiveListed + where_ticketkind + @") e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join card(nolock)   a on a.orderno =e.orderno  
                                            left join tSaleType(nolock)   d on a.paidtype = d.Code
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id
                                            where e.BillType  =0  and ISNULL(a.orderno,0) > 0 " + where_card + where_ticketkind + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"   insert into #Tmp_SaleCardRpt(销售渠道,产品,销售数,销售金额,退货数 ,退货金额,合计数量,收款方式,合计金额) 
                                            select d.name,  isnull(f.Name,'未知') as 产品, 0 as 销售数, 0 as 销售金额,
                                            -1*a.saletimes as 退货数, -1*isnull(a.backmoney,0) as 退货金额,-1*a.saletimes as 合计数量, isnull(b.Name,'未知') as 收款方式,-1*isnull(a.backmoney,0) as 合计金额
                                            from  (select distinct orderno,tPayWayid,BillType from ticketpayway(nolock) a where BillType =1 " + where_backticket + where_isusedate + @")   e
                                            left join t_PayWay(nolock)   b on e.tPayWayid = b.id 
                                            left join tbackticket(nolock)   a on e.orderno = a.OperateID 
                                            left join tSaleType(nolock)   d on a.paidtype = d.Code
                                            left join ticket_kind(nolock)   f on a.kind_no = f.id     
                                            where e.BillType  =1  and ISNULL(a.orderno,0) > 0    " + where_ticketmoneyListed + where_isusedate + where_filter + where_card_cardnoNOOKkind_no;
                        sql += @"SELECT 销售渠道, 产品,收款方式,sum(销售数) as 销售数,sum(销售金额) as 销售金额,sum(退货数) as 退货数,sum(退货金额) as 退货金额,sum(合计数量) as 合计数量,sum(合计金额) as 合计金额 
											from #Tmp_SaleCardRpt	
											group by 销售渠道,产品,收款方式 order by 销售渠道,产品,收款方式	
											drop table #Tmp_SaleCardRpt	";
                    }
                    break;
                // Any name not matched above, including every name outside ReportList's catalogue,
                // leaves sql empty.
                default:
                    break;
            }



            // Empty when reportname matched no case; GetReportData answers that as an unknown
            // report.
            return sql;
        }
    }
}
