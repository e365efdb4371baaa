/*
 * Maps one row of the tRentRecordMain table to typed properties. Rows can come from a DataRow, an
 * open IDataReader or the first row of a DataTable. Every constructor that takes data hands off to
 * GetFrom or GetSingle. GetFrom looks up each column through the static Field* names and converts
 * it with a BaseBusinessLogic helper, so each property, its Field* name and its GetFrom line must
 * be changed together. GetList turns a whole table into separate entities, and the static table
 * and column names are shared by every instance.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using DotNet.Utilities;
using DotNet.Business;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 表tRentRecordMain的实体类
    /// </summary>
    [Serializable]
    public class tRentRecordMainEntity: BaseEntity
    {
        #region 属性
        [Column("Id", "主键")]
        public string Id { get; set; }

        [Column("Code", "Code")]
        public string Code { get; set; }

        [Column("Name", "name")]
        public string Name { get; set; }

        [Column("UserNM", "联系人姓名")]
        public string UserNM { get; set; }

        [Column("UserPhone", "联系人电话")]
        public string UserPhone { get; set; }

        [Column("MerchantID", "所属门店")]
        public string MerchantID { get; set; }

        [Column("LoginDate", "租赁日期")]
        public DateTime? LoginDate { get; set; }

        [Column("State", "状态")]
        public int? State { get; set; }

        [Column("MoneyIn", "收款金额")]
        public decimal? MoneyIn { get; set; }

        [Column("MoneyOut", "退款金额")]
        public decimal? MoneyOut { get; set; }

        [Column("RentCount", "租赁数量")]
        public int? RentCount { get; set; }

        [Column("Des", "备注说明")]
        public string Des { get; set; }

        [Column("Enabled", "已退数量")]
        public int? Enabled { get; set; }

        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }

        [Column("SortCode", "排序码")]
        public int? SortCode { get; set; }

        [Column("Description", "备注")]
        public string Description { get; set; }

        [Column("CreateBy", "创建用户")]
        public string CreateBy { get; set; }

        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn { get; set; }

        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId { get; set; }

        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn { get; set; }

        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId { get; set; }

        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy { get; set; }
        #endregion

        /// <summary>
        /// Leaves every property null, for callers that fill the fields themselves.
        /// </summary>
        public tRentRecordMainEntity()
        {}
		#region 默认构造函数
		public tRentRecordMainEntity(DataRow dataRow)
		{
			GetFrom(dataRow);
		}

		public tRentRecordMainEntity(IDataReader dataReader)
		{
			GetFrom(dataReader);
		}

		/// <summary>
		/// GetSingle's return value is dropped here, and a constructor cannot yield null. So a null
		/// or empty table still produces an object, with every property null.
		/// </summary>
		public tRentRecordMainEntity(DataTable dataTable)
		{
			GetSingle(dataTable);
		}
 
		/// <summary>
		/// Fills this instance from the first row and returns it. A null table or a table with zero
		/// rows returns null and leaves the properties untouched. For example, a table with 3 rows
		/// loads only row 0.
		/// </summary>
		public tRentRecordMainEntity GetSingle(DataTable dataTable)
		{
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			foreach (DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				// Stops after the first row; without it every row would overwrite the properties
				// and the last row would win.
				break;
			}
			return this;
		}

 
		/// <summary>
		/// Ignores the current instance and builds one new entity per row through the DataRow
		/// constructor, keeping row order. An empty table gives an empty list. A null table throws,
		/// because there is no null check before Rows is read.
		/// </summary>
		public List<tRentRecordMainEntity> GetList(DataTable dataTable)
		{
			List<tRentRecordMainEntity> tRentRecordMainEntityList = new List<tRentRecordMainEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
                tRentRecordMainEntityList.Add(new tRentRecordMainEntity(dataRow));
			}
			return tRentRecordMainEntityList;
		}
		#endregion
		
		/// <summary>
		/// Reads each column by name, so a table that lacks any of the listed columns makes the
		/// DataRow indexer throw. The whole row is read in one pass. Returns this so the call can
		/// be chained, as GetSingle does.
		/// </summary>
		public tRentRecordMainEntity GetFrom(DataRow dataRow)
		{
			Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			UserNM = BaseBusinessLogic.ConvertToString(dataRow[FieldUserNM]);
			UserPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldUserPhone]);
			MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
			LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
			State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
			// MoneyIn and MoneyOut go through the decimal helper while the counts go through the
			// int helper, so each property keeps its declared nullable type.
			MoneyIn = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyIn]);
			MoneyOut = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyOut]);
			RentCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldRentCount]);
			Des = BaseBusinessLogic.ConvertToString(dataRow[FieldDes]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			return this;
		}

		/// <summary>
		/// Reads only the reader's current record and never calls Read. The caller must advance the
		/// reader onto a row first and keep looping over rows itself.
		/// </summary>
		public tRentRecordMainEntity GetFrom(IDataReader dataReader)
		{
			// The columns are looked up by the same Field* names as in the DataRow overload, so
			// both overloads must list the same columns.
			Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			UserNM = BaseBusinessLogic.ConvertToString(dataReader[FieldUserNM]);
			UserPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldUserPhone]);
			MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
			LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
			State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
			MoneyIn = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyIn]);
			MoneyOut = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyOut]);
			RentCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldRentCount]);
			Des = BaseBusinessLogic.ConvertToString(dataReader[FieldDes]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			return this;
		}
 
        #region 表名、主键名等属性
        /// <summary>
        /// The static names are public and not readonly. Assigning a new value changes it for all
        /// instances and for every later GetFrom call.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRentRecordMain";
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Each Field* value is the column key passed to the row and reader indexers in GetFrom.
        /// Renaming a database column means changing the value here, not the property name.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldUserNM = "UserNM";
        [NonSerialized]
        public static string FieldUserPhone = "UserPhone";
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";
        [NonSerialized]
        public static string FieldState = "State";
        [NonSerialized]
        public static string FieldMoneyIn = "MoneyIn";
        [NonSerialized]
        public static string FieldMoneyOut = "MoneyOut";
        [NonSerialized]
        public static string FieldRentCount = "RentCount";
        [NonSerialized]
        public static string FieldDes = "Des";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
