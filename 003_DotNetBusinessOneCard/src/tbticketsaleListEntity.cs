using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tb_ticketsale_List table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tbticketsaleListEntity : BaseEntity
    {
        public tbticketsaleListEntity()
        {
        }

        public tbticketsaleListEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        public tbticketsaleListEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        public tbticketsaleListEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        public tbticketsaleListEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        public List<tbticketsaleListEntity> GetList(DataTable dataTable)
        {
            List<tbticketsaleListEntity> items = new List<tbticketsaleListEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                items.Add(new tbticketsaleListEntity(dataRow));
            }
            return items;
        }

        public tbticketsaleListEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.Tb_ticketsale_List_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_List_id]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
            this.Idnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldIdnum]);
            this.Goodscode = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodscode]);
            this.Ticketno = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketno]);
            this.Ticketprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTicketprice]);
            this.Ticketrealprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTicketrealprice]);
            this.Salenum = BaseBusinessLogic.ConvertToInt(dataRow[FieldSalenum]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            this.Checkdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCheckdate]);
            this.CheckId = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckId]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.OperTimeInMM = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperTimeInMM]);
            this.Idtype = BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype]);
            this.Idname = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
            this.Idno = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]);
            this.ActivitySessionName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionName]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            this.PlaceAreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceAreaID]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUseSeat]);
            this.SeatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatCount]);
            this.SeatId = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatId]);
            this.Area = BaseBusinessLogic.ConvertToString(dataRow[FieldArea]);
            this.Pricegroup = BaseBusinessLogic.ConvertToString(dataRow[FieldPricegroup]);
            this.RowIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldRowIndex]);
            this.ColumnIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldColumnIndex]);
            this.SText = BaseBusinessLogic.ConvertToString(dataRow[FieldSText]);
            this.persontypeid = BaseBusinessLogic.ConvertToString(dataRow[Fieldpersontypeid]);
            this.Rstate = BaseBusinessLogic.ConvertToInt(dataRow[FieldRstate]);
            this.OfflinereturnId = BaseBusinessLogic.ConvertToString(dataRow[FieldOfflinereturnId]);
            this.OnlinereturnId = BaseBusinessLogic.ConvertToString(dataRow[FieldOnlinereturnId]);
            this.SellWithId = BaseBusinessLogic.ConvertToString(dataRow[FieldSellWithId]);
            this.Ptype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPtype]);
            this.UseUser = BaseBusinessLogic.ConvertToString(dataRow[FieldUseUser]);
            this.Iszuhe = BaseBusinessLogic.ConvertToString(dataRow[FieldIszuhe]);
            return this;
        }

        public tbticketsaleListEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.Tb_ticketsale_List_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_List_id]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
            this.Idnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldIdnum]);
            this.Goodscode = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodscode]);
            this.Ticketno = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketno]);
            this.Ticketprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTicketprice]);
            this.Ticketrealprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTicketrealprice]);
            this.Salenum = BaseBusinessLogic.ConvertToInt(dataReader[FieldSalenum]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            this.Checkdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCheckdate]);
            this.CheckId = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckId]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.OperTimeInMM = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperTimeInMM]);
            this.Idtype = BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype]);
            this.Idname = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
            this.Idno = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]);
            this.ActivitySessionName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionName]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            this.PlaceAreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceAreaID]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUseSeat]);
            this.SeatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatCount]);
            this.SeatId = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatId]);
            this.Area = BaseBusinessLogic.ConvertToString(dataReader[FieldArea]);
            this.Pricegroup = BaseBusinessLogic.ConvertToString(dataReader[FieldPricegroup]);
            this.RowIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldRowIndex]);
            this.ColumnIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldColumnIndex]);
            this.SText = BaseBusinessLogic.ConvertToString(dataReader[FieldSText]);
            this.persontypeid = BaseBusinessLogic.ConvertToString(dataReader[Fieldpersontypeid]);
            this.Rstate = BaseBusinessLogic.ConvertToInt(dataReader[FieldRstate]);
            this.OfflinereturnId = BaseBusinessLogic.ConvertToString(dataReader[FieldOfflinereturnId]);
            this.OnlinereturnId = BaseBusinessLogic.ConvertToString(dataReader[FieldOnlinereturnId]);
            this.SellWithId = BaseBusinessLogic.ConvertToString(dataReader[FieldSellWithId]);
            this.Ptype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPtype]);
            this.UseUser = BaseBusinessLogic.ConvertToString(dataReader[FieldUseUser]);
            this.Iszuhe = BaseBusinessLogic.ConvertToString(dataReader[FieldIszuhe]);
            return this;
        }

        [NonSerialized]
        public static string TableName = "tb_ticketsale_List";
        [NonSerialized]
        public static bool keyIsIdentity = true;

        [NonSerialized]
        public static string FieldId = "Id";
        [ColumnAttribute("Id", "Id")]
        public int? Id { get; set; }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode", "SortCode")]
        public int? SortCode { get; set; }

        [NonSerialized]
        public static string FieldCode = "Code";
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }

        [NonSerialized]
        public static string FieldName = "Name";
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }

        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }

        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }

        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [ColumnAttribute("CreateOn", "CreateOn")]
        public DateTime? CreateOn { get; set; }

        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }

        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }

        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public DateTime? ModifiedOn { get; set; }

        [NonSerialized]
        public static string FieldTb_ticketsale_List_id = "Tb_ticketsale_List_id";
        [ColumnAttribute("Tb_ticketsale_List_id", "Tb_ticketsale_List_id")]
        public string Tb_ticketsale_List_id { get; set; }

        [NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
        [ColumnAttribute("Tb_ticketsale_id", "Tb_ticketsale_id")]
        public string Tb_ticketsale_id { get; set; }

        [NonSerialized]
        public static string FieldIdnum = "Idnum";
        [ColumnAttribute("Idnum", "Idnum")]
        public int? Idnum { get; set; }

        [NonSerialized]
        public static string FieldGoodscode = "Goodscode";
        [ColumnAttribute("Goodscode", "Goodscode")]
        public string Goodscode { get; set; }

        [NonSerialized]
        public static string FieldTicketno = "Ticketno";
        [ColumnAttribute("Ticketno", "Ticketno")]
        public string Ticketno { get; set; }

        [NonSerialized]
        public static string FieldTicketprice = "Ticketprice";
        [ColumnAttribute("Ticketprice", "Ticketprice")]
        public decimal? Ticketprice { get; set; }

        [NonSerialized]
        public static string FieldTicketrealprice = "Ticketrealprice";
        [ColumnAttribute("Ticketrealprice", "Ticketrealprice")]
        public decimal? Ticketrealprice { get; set; }

        [NonSerialized]
        public static string FieldSalenum = "Salenum";
        [ColumnAttribute("Salenum", "Salenum")]
        public int? Salenum { get; set; }

        [NonSerialized]
        public static string FieldBdate = "Bdate";
        [ColumnAttribute("Bdate", "Bdate")]
        public DateTime? Bdate { get; set; }

        [NonSerialized]
        public static string FieldEdate = "Edate";
        [ColumnAttribute("Edate", "Edate")]
        public DateTime? Edate { get; set; }

        [NonSerialized]
        public static string FieldCheckdate = "Checkdate";
        [ColumnAttribute("Checkdate", "Checkdate")]
        public DateTime? Checkdate { get; set; }

        [NonSerialized]
        public static string FieldCheckId = "CheckId";
        [ColumnAttribute("CheckId", "CheckId")]
        public string CheckId { get; set; }

        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [ColumnAttribute("Orderno", "Orderno")]
        public int? Orderno { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldOperTimeInMM = "OperTimeInMM";
        [ColumnAttribute("OperTimeInMM", "OperTimeInMM")]
        public int? OperTimeInMM { get; set; }

        [NonSerialized]
        public static string FieldIdtype = "Idtype";
        [ColumnAttribute("Idtype", "Idtype")]
        public string Idtype { get; set; }

        [NonSerialized]
        public static string FieldIdname = "Idname";
        [ColumnAttribute("Idname", "Idname")]
        public string Idname { get; set; }

        [NonSerialized]
        public static string FieldIdno = "Idno";
        [ColumnAttribute("Idno", "Idno")]
        public string Idno { get; set; }

        [NonSerialized]
        public static string FieldActivitySessionID = "ActivitySessionID";
        [ColumnAttribute("ActivitySessionID", "ActivitySessionID")]
        public string ActivitySessionID { get; set; }

        [NonSerialized]
        public static string FieldActivitySessionName = "ActivitySessionName";
        [ColumnAttribute("ActivitySessionName", "ActivitySessionName")]
        public string ActivitySessionName { get; set; }

        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";
        [ColumnAttribute("PlaceID", "PlaceID")]
        public string PlaceID { get; set; }

        [NonSerialized]
        public static string FieldPlaceAreaID = "PlaceAreaID";
        [ColumnAttribute("PlaceAreaID", "PlaceAreaID")]
        public string PlaceAreaID { get; set; }

        [NonSerialized]
        public static string FieldIsUseSeat = "IsUseSeat";
        [ColumnAttribute("IsUseSeat", "IsUseSeat")]
        public int? IsUseSeat { get; set; }

        [NonSerialized]
        public static string FieldSeatCount = "SeatCount";
        [ColumnAttribute("SeatCount", "SeatCount")]
        public int? SeatCount { get; set; }

        [NonSerialized]
        public static string FieldSeatId = "SeatId";
        [ColumnAttribute("SeatId", "SeatId")]
        public string SeatId { get; set; }

        [NonSerialized]
        public static string FieldArea = "Area";
        [ColumnAttribute("Area", "Area")]
        public string Area { get; set; }

        [NonSerialized]
        public static string FieldPricegroup = "Pricegroup";
        [ColumnAttribute("Pricegroup", "Pricegroup")]
        public string Pricegroup { get; set; }

        [NonSerialized]
        public static string FieldRowIndex = "RowIndex";
        [ColumnAttribute("RowIndex", "RowIndex")]
        public int? RowIndex { get; set; }

        [NonSerialized]
        public static string FieldColumnIndex = "ColumnIndex";
        [ColumnAttribute("ColumnIndex", "ColumnIndex")]
        public int? ColumnIndex { get; set; }

        [NonSerialized]
        public static string FieldSText = "SText";
        [ColumnAttribute("SText", "SText")]
        public string SText { get; set; }

        [NonSerialized]
        public static string Fieldpersontypeid = "persontypeid";
        [ColumnAttribute("persontypeid", "persontypeid")]
        public string persontypeid { get; set; }

        [NonSerialized]
        public static string FieldRstate = "Rstate";
        [ColumnAttribute("Rstate", "Rstate")]
        public int? Rstate { get; set; }

        [NonSerialized]
        public static string FieldOfflinereturnId = "OfflinereturnId";
        [ColumnAttribute("OfflinereturnId", "OfflinereturnId")]
        public string OfflinereturnId { get; set; }

        [NonSerialized]
        public static string FieldOnlinereturnId = "OnlinereturnId";
        [ColumnAttribute("OnlinereturnId", "OnlinereturnId")]
        public string OnlinereturnId { get; set; }

        [NonSerialized]
        public static string FieldSellWithId = "SellWithId";
        [ColumnAttribute("SellWithId", "SellWithId")]
        public string SellWithId { get; set; }

        [NonSerialized]
        public static string FieldPtype = "Ptype";
        [ColumnAttribute("Ptype", "Ptype")]
        public int? Ptype { get; set; }

        [NonSerialized]
        public static string FieldUseUser = "UseUser";
        [ColumnAttribute("UseUser", "UseUser")]
        public string UseUser { get; set; }

        [NonSerialized]
        public static string FieldIszuhe = "Iszuhe";
        [ColumnAttribute("Iszuhe", "Iszuhe")]
        public string Iszuhe { get; set; }
    }
}
