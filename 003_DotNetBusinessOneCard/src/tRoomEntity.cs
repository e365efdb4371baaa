/*
 * Maps rows of the "tRoom" table onto a serializable object with one backing field, one public
 * static column-name string and one ColumnAttribute-tagged property per column. The constructors
 * hand their input to GetFrom (a DataRow or IDataReader) or to GetSingle (a DataTable). Both
 * GetFrom overloads look up every column by its static name and turn the raw value into a string,
 * int? or DateTime? through BaseBusinessLogic helpers. GetSingle fills the current instance from
 * the first row only, while GetList builds a separate entity for each row. The column-name statics
 * are shared and mutable, so any reassignment affects every later read in every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomEntity:实体类
    /// </summary>
    [Serializable]
    public class tRoomEntity : BaseEntity
    {
        /// <summary>
        /// Backing fields for the properties below; all start null until a GetFrom overload fills
        /// them, and the integer and date columns are nullable types.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private string sText;
        private string roomArea;
        private string merchantID;
        private int? state;
        private int? condition;
        private string roomTypeID;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;

        #region 显示名称
        /// <summary>
        /// Shared table name; it is a plain static field rather than a constant, so assigning it
        /// changes the value seen by all instances.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRoom";


        /// <summary>
        /// Shared flag, false here, kept alongside the table name as class-level metadata rather
        /// than per-row data.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

		
			/// <summary>
			/// Each Field* string is used as the column indexer in both GetFrom overloads, so it
			/// must match a column in the result set exactly; a DataRow indexer throws
			/// ArgumentException when the named column is absent.
			/// </summary>
			[NonSerialized]
            public static string FieldId = "Id";
		
			[NonSerialized]
            public static string FieldCode = "Code";
		
			[NonSerialized]
            public static string FieldName = "Name";
		
			[NonSerialized]
            public static string FieldSText = "SText";
		
			[NonSerialized]
            public static string FieldRoomArea = "RoomArea";
		
			[NonSerialized]
            public static string FieldMerchantID = "MerchantID";
		
			[NonSerialized]
            public static string FieldState = "State";
		
			[NonSerialized]
            public static string FieldCondition = "Condition";
		
			[NonSerialized]
            public static string FieldRoomTypeID = "RoomTypeID";
		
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

        #region 属性

        #region  Id
		
			/// <summary>
			/// ColumnAttribute pairs the database column name with a display label; every property
			/// here is a plain get/set over its backing field with no validation.
			/// </summary>
			[ColumnAttribute("Id" ,"主键")]
			public string Id
			{
				get { return id;}
				set { id = value;}
			}
                

        #endregion 

        #region  Code
		
			[ColumnAttribute("Code" ,"Code")]
			public string Code
			{
				get { return code;}
				set { code = value;}
			}
                

        #endregion 

        #region  Name
		
			[ColumnAttribute("Name" ,"name")]
			public string Name
			{
				get { return name;}
				set { name = value;}
			}
                

        #endregion 

        #region  房间编号
		
			/// <summary>
			/// The column name SText and the property name differ from the label text, so lookups
			/// go through FieldSText, not the label.
			/// </summary>
			[ColumnAttribute("SText" ,"房间编号")]
			public string SText
			{
				get { return sText;}
				set { sText = value;}
			}
                

        #endregion 

        #region  房间楼层
		
			[ColumnAttribute("RoomArea" ,"房间楼层")]
			public string RoomArea
			{
				get { return roomArea;}
				set { roomArea = value;}
			}
                

        #endregion 

        #region  所属门店
		
			[ColumnAttribute("MerchantID" ,"所属门店")]
			public string MerchantID
			{
				get { return merchantID;}
				set { merchantID = value;}
			}
                

        #endregion 

        #region  房间状态
		
			/// <summary>
			/// State and Condition are separate nullable integer columns, each filled by
			/// ConvertToInt in GetFrom.
			/// </summary>
			[ColumnAttribute("State" ,"房间状态")]
			public int? State
			{
				get { return state;}
				set { state = value;}
			}
                

        #endregion 

        #region  开房状态
		
			[ColumnAttribute("Condition" ,"开房状态")]
			public int? Condition
			{
				get { return condition;}
				set { condition = value;}
			}
                

        #endregion 

        #region  房间类型
		
			[ColumnAttribute("RoomTypeID" ,"房间类型")]
			public string RoomTypeID
			{
				get { return roomTypeID;}
				set { roomTypeID = value;}
			}
                

        #endregion 

        #region  有效
		
			[ColumnAttribute("Enabled" ,"有效")]
			public int? Enabled
			{
				get { return enabled;}
				set { enabled = value;}
			}
                

        #endregion 

        #region  删除标记
		
			/// <summary>
			/// DeletionStateCode is a nullable integer column, filled by ConvertToInt in GetFrom
			/// like State and Condition.
			/// </summary>
			[ColumnAttribute("DeletionStateCode" ,"删除标记")]
			public int? DeletionStateCode
			{
				get { return deletionStateCode;}
				set { deletionStateCode = value;}
			}
                

        #endregion 

        #region  排序码
		
			[ColumnAttribute("SortCode" ,"排序码")]
			public int? SortCode
			{
				get { return sortCode;}
				set { sortCode = value;}
			}
                

        #endregion 

        #region  备注
		
			[ColumnAttribute("Description" ,"备注")]
			public string Description
			{
				get { return description;}
				set { description = value;}
			}
                

        #endregion 

        #region  创建用户
		
			[ColumnAttribute("CreateBy" ,"创建用户")]
			public string CreateBy
			{
				get { return createBy;}
				set { createBy = value;}
			}
                

        #endregion 

        #region  创建日期
		
			/// <summary>
			/// CreateOn and ModifiedOn are the only date-typed columns and are filled through
			/// ConvertToDateTime.
			/// </summary>
			[ColumnAttribute("CreateOn" ,"创建日期")]
			public DateTime? CreateOn
			{
				get { return createOn;}
				set { createOn = value;}
			}
                

        #endregion 

        #region  创建用户主键
		
			[ColumnAttribute("CreateUserId" ,"创建用户主键")]
			public string CreateUserId
			{
				get { return createUserId;}
				set { createUserId = value;}
			}
                

        #endregion 

        #region  修改日期
		
			[ColumnAttribute("ModifiedOn" ,"修改日期")]
			public DateTime? ModifiedOn
			{
				get { return modifiedOn;}
				set { modifiedOn = value;}
			}
                

        #endregion 

        #region  修改用户主键
		
			[ColumnAttribute("ModifiedUserId" ,"修改用户主键")]
			public string ModifiedUserId
			{
				get { return modifiedUserId;}
				set { modifiedUserId = value;}
			}
                

        #endregion 

        #region  修改用户
		
			[ColumnAttribute("ModifiedBy" ,"修改用户")]
			public string ModifiedBy
			{
				get { return modifiedBy;}
				set { modifiedBy = value;}
			}
		
        #endregion

        #endregion 

        #region 构造函数
        /// <summary>
        /// Leaves every field null; callers fill properties directly or call a GetFrom overload
        /// afterwards.
        /// </summary>
        public tRoomEntity()
        {
        }

        /// <summary>
        /// Fills the new instance at once from a single row through the DataRow overload of
        /// GetFrom.
        /// </summary>
        public tRoomEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads from whatever record the reader is positioned on; this constructor does not
        /// advance the reader.
        /// </summary>
        public tRoomEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle's return value is discarded here, so a null or empty table still yields an
        /// instance, with every field left null, because a constructor cannot return null.
        /// </summary>
        public tRoomEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        #endregion

        #region GetSingle(从一标准的DataTable里面得到单行数据)
        /// <summary>
        /// 从一标准的DataTable里面得到单行数据
        /// </summary>
        public tRoomEntity GetSingle(DataTable dataTable)
        {
        
              // Returns null for a missing or empty table without touching any field, so a reused
              // instance keeps its earlier values.
              if (dataTable == null || dataTable.Rows.Count == 0)
              {
                  return null;
              }

              // The break after the first pass means only Rows[0] is read; a table with 3 rows
              // fills the entity from row 0 and ignores rows 1 and 2.
              foreach (DataRow dataRow in dataTable.Rows)
              {
                  this.GetFrom(dataRow);
                  break;
              }
              // Returns the same instance it filled, not a copy, so a caller can chain on it.
              return this;
          
        }


        #endregion

        #region  GetList(得到实体列表)
        /// <summary>
        /// Uses no state of the current instance; each row becomes a fresh entity. An empty table
        /// gives an empty list, and a null table throws NullReferenceException at dataTable.Rows
        /// because there is no guard.
        /// </summary>
        public List<tRoomEntity> GetList(DataTable dataTable)
        {
            List<tRoomEntity> list = new List<tRoomEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                // Each entity is built through the DataRow constructor, so every row must contain
                // all the mapped columns.
                list.Add(new tRoomEntity(row));
            }

            return list;
        }
        #endregion

        #region GetFrom(从Datable的行里面读取信息填充实体)
        /// <summary>
        /// 从Datable的行里面读取信息填充实体
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>tRoomEntity</returns>
        public tRoomEntity GetFrom(DataRow dataRow)
        {
			
            // Reads all nineteen columns by name, so column order in the row does not matter, but
            // a missing column stops the mapping at that line with fields above it already
            // overwritten.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			
            this.SText = BaseBusinessLogic.ConvertToString(dataRow[FieldSText]);
			
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomArea]);
			
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
			
            // ConvertToInt's result is stored in an int? property; the same helper fills
            // Condition, Enabled, DeletionStateCode and SortCode.
            this.State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
			
            this.Condition = BaseBusinessLogic.ConvertToInt(dataRow[FieldCondition]);
			
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
			
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			
            // Date columns use ConvertToDateTime and are stored as DateTime?.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			
            // Returns this so the constructors and GetSingle can use the filled instance directly.
            return this;
        }


        #endregion

        #region GetFrom(从dataReader里面读取信息填充实体)
        /// <summary>
        /// 从DataReader里面读取信息填充实体
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>tRoomEntity</returns>
        public tRoomEntity GetFrom(IDataReader dataReader)
        {
			
			
            // Reads only the reader's current record and never calls Read, so the caller must
            // already have moved the reader onto a row before calling this.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			
            this.SText = BaseBusinessLogic.ConvertToString(dataReader[FieldSText]);
			
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomArea]);
			
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
			
            // Same conversions as the DataRow overload, field for field, so a new column must be
            // added to both overloads and to its Field* constant.
            this.State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
			
            this.Condition = BaseBusinessLogic.ConvertToInt(dataReader[FieldCondition]);
			
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
			
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			
            // Returns the filled instance; a caller looping over a reader needs a new entity per
            // record, as reusing one would overwrite its values.
            return this;
        }


        #endregion
    }
}
