/*
 * Represents one record of t_PosDownTask as a serializable object with a backing field and a
 * property for each of its twenty-one columns, and loads it from ADO.NET results. A DataRow or
 * IDataReader passed to a constructor is copied in by the matching GetFrom overload, while a
 * DataTable goes through GetSingle and contributes only its first row. Both GetFrom overloads find
 * columns by the names in the public static Field* strings and convert values through
 * BaseBusinessLogic, so a new column needs a Field* name, a backing field, a property and a line
 * in each GetFrom. GetList turns every row of a table into its own new entity.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PosDownTask(t_PosDownTask)
    /// </summary>
    [Serializable]
    public class tPosDownTaskEntity : BaseEntity
    {
        #region tPosDownTaskEntity(构造)

        /// <summary>
        /// tPosDownTaskEntity(构造)
        /// </summary>
        public tPosDownTaskEntity()
        {
        }
        #endregion

        #region tPosDownTaskEntity(DataRow dataRow) 构造函数
        /// <summary>
        /// tPosDownTaskEntity(构造)
        /// </summary>
        public tPosDownTaskEntity(DataRow dataRow)
        {
            // All twenty-one columns are read from the row; if any name held in a Field* string is
            // missing from the row's table, the DataRow indexer throws ArgumentException and the
            // entity is left partly filled.
            GetFrom(dataRow);
        }
        #endregion

        #region tPosDownTaskEntity(IDataReader dataReader) 构造函数
        /// <summary>
        /// tPosDownTaskEntity(构造)
        /// </summary>
        public tPosDownTaskEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a record by a successful Read(); this
            // constructor reads that record only and does not move, close or dispose the reader.
            GetFrom(dataReader);
        }
        #endregion

        #region tPosDownTaskEntity(DataTable dataTable) 构造函数
        /// <summary>
        /// tPosDownTaskEntity(构造)
        /// </summary>
        public tPosDownTaskEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored, so when the table is null or has no rows the
            // new object is still returned to the caller, with every backing field left at null.
            GetSingle(dataTable);
        }
        #endregion

        #region 表 t_PosDownTask 的出来方法 GetSingle 单一实体(只有一条数据时使用：如根据主键)

        #region GetSingle 获取单位实体
        /// <summary>
        /// GetSingle 获取单位实体(如果有多个，只返回第一个。)
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体对象</returns>
		public tPosDownTaskEntity GetSingle(DataTable dataTable)
		{
			// For a null or empty table the method returns null without touching this instance, so
			// a previously loaded entity keeps its old values.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{ 
				return null; 
			} 
			else
			{ 
				// The foreach with an immediate break reads just the first row; for a table of
				// five rows only Rows[0] is copied.
				foreach(DataRow dataRow in dataTable.Rows)
				{ 
					GetFrom(dataRow);
					break;
				}
				// The filled receiver is returned, so the result and the object GetSingle was
				// called on are one reference.
				return this;
			} 
		}

		#endregion

		#endregion

		#region 表 t_PosDownTask 的出来方法 GetList 实体集合

		#region GetList 实体集合
		/// <summary>
		/// GetList 获取实体集合
		/// </summary>
		/// <param name="dataTable">数据表</param>
		/// <returns>实体集合</returns>
        public List<tPosDownTaskEntity> GetList(DataTable dataTable)
		{
            // Entities are built fresh per row via the DataRow constructor; the instance GetList
            // is called on only serves to reach the method and keeps its own values.
            List<tPosDownTaskEntity> List = new List<tPosDownTaskEntity>();
			// No rows yields an empty list, whereas a null dataTable throws NullReferenceException
			// here because Rows is accessed without a null check.
			foreach (DataRow dr in dataTable.Rows)
			{
				// Row order is kept, so list element i was built from dataTable.Rows[i].
				List.Add(new tPosDownTaskEntity(dr));
			}
			return List;
		} 
		#endregion

		#endregion

		#region 表 t_PosDownTask 辅助方法--包含：GetFrom

		#region GetFrom 析取DataRow
		/// <summary>
		/// GetFrom 析取DataRow
		/// </summary>
		/// <param name="dataRow">数据集合中的一行</param>
		public tPosDownTaskEntity GetFrom(DataRow dataRow)
		{
			#region 取得字段数据
		
			// Id is converted with ConvertToInt into an int?, matching this table's numeric key;
			// every later assignment likewise overwrites the previous value, so reloading replaces
			// all columns.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			// Equipid, DownType, IsDown and Trytimes are all read as int? through ConvertToInt.
			Equipid = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquipid]);
			DownType = BaseBusinessLogic.ConvertToInt(dataRow[FieldDownType]);
			IsDown = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsDown]);
			Trytimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldTrytimes]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			// CreateOn and ModifiedOn are the only DateTime? columns and go through
			// ConvertToDateTime.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// The last four columns follow the audit fields: Cancel, TequipdetailID and MainID
			// become int? values and Cardno stays a string.
			Cancel = BaseBusinessLogic.ConvertToInt(dataRow[FieldCancel]);
			Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			TequipdetailID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTequipdetailID]);
			MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);

            #endregion
            // Returning this lets a caller write new tPosDownTaskEntity().GetFrom(row).Id in one
            // expression.
            return this;
		}
		#endregion

		#region GetFrom 析取IDataReader
		/// <summary>
		/// GetFrom 析取IDataReader
		/// </summary>
		/// <param name="dataReader">数据集合中的一行</param>
		public tPosDownTaskEntity GetFrom(IDataReader dataReader)
		{
			#region 取得字段数据
			
			// Mirrors the DataRow overload column for column, reading by name from the reader's
			// current record; both overloads must be kept to the same column list and converters.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Equipid = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquipid]);
			DownType = BaseBusinessLogic.ConvertToInt(dataReader[FieldDownType]);
			IsDown = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsDown]);
			Trytimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldTrytimes]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// The same four trailing columns are read here as in the DataRow overload, so a reader
			// whose query omits any of them fails at this point.
			Cancel = BaseBusinessLogic.ConvertToInt(dataReader[FieldCancel]);
			Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			TequipdetailID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTequipdetailID]);
			MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);

            #endregion
            // Gives back the receiver, as the DataRow overload does.
            return this;
		}
		#endregion

		#endregion

		#region 表 t_PosDownTask 的属性

        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_PosDownTask";

        /// <summary>
        /// Id 主键
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// keyIsIdentity is true for this table and its key Id is carried as int?, unlike a string
        /// key; the Field* strings below are public, static and writable, so reassigning one
        /// changes the column read by every instance.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Instance backing fields such as this are what binary serialization of the [Serializable]
        /// class stores; the static Field* names are not part of any instance's serialized data.
        /// </summary>
        private System.Nullable<int> mId;

        /// <summary>
        /// Code 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        private string mCode;

        /// <summary>
        /// Name 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        private string mName;

        /// <summary>
        /// Equipid 设备id
        /// </summary>
        [NonSerialized]
        public static string FieldEquipid = "Equipid";
        private System.Nullable<int> mEquipid;

        /// <summary>
        /// DownType 下载类别
        /// </summary>
        [NonSerialized]
        public static string FieldDownType = "DownType";
        private System.Nullable<int> mDownType;

        /// <summary>
        /// IsDown 下载进度
        /// </summary>
        [NonSerialized]
        public static string FieldIsDown = "IsDown";
        private System.Nullable<int> mIsDown;

        /// <summary>
        /// Trytimes 下载重试次数
        /// </summary>
        [NonSerialized]
        public static string FieldTrytimes = "Trytimes";
        private System.Nullable<int> mTrytimes;

        /// <summary>
        /// Enabled 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        private System.Nullable<int> mEnabled;

        /// <summary>
        /// DeletionStateCode 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        private System.Nullable<int> mDeletionStateCode;

        /// <summary>
        /// SortCode 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        private System.Nullable<int> mSortCode;

        /// <summary>
        /// Description 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        private string mDescription;

        /// <summary>
        /// CreateOn 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        private System.Nullable<DateTime> mCreateOn;

        /// <summary>
        /// CreateUserId 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        private string mCreateUserId;

        /// <summary>
        /// CreateBy 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        private string mCreateBy;

        /// <summary>
        /// ModifiedOn 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        private System.Nullable<DateTime> mModifiedOn;

        /// <summary>
        /// ModifiedUserId 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        private string mModifiedUserId;

        /// <summary>
        /// ModifiedBy 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        private string mModifiedBy;

        /// <summary>
        /// Cancel 撤销下载
        /// </summary>
        [NonSerialized]
        public static string FieldCancel = "Cancel";
        /// <summary>
        /// Cancel, TequipdetailID and MainID are nullable ints, so a row can leave them without a
        /// value while Cardno is a plain string.
        /// </summary>
        private System.Nullable<int> mCancel;

        /// <summary>
        /// Cardno 挂失/解挂卡号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        private string mCardno;

        /// <summary>
        /// TequipdetailID 明细设备id
        /// </summary>
        [NonSerialized]
        public static string FieldTequipdetailID = "TequipdetailID";
        private System.Nullable<int> mTequipdetailID;

        /// <summary>
        /// MainID 租赁ID
        /// </summary>
        [NonSerialized]
        public static string FieldMainID = "MainID";
        private System.Nullable<int> mMainID;

        #endregion

        #region 对象属性
        /// <summary>
        /// Id 主键
        /// </summary>
        [ColumnAttribute("Id","主键")]
		public  System.Nullable<int> Id
		{
			// Every property is a plain get/set over its m* field with no validation, so GetFrom
			// and callers write values straight through.
			get { return this.mId; }
			set { this.mId = value; }
		}

		/// <summary>
        /// Code 编号
        /// </summary>
        [ColumnAttribute("Code","编号")]
		public  string Code
		{
			get { return this.mCode; }
			set { this.mCode = value; }
		}

		/// <summary>
        /// Name 名称
        /// </summary>
        [ColumnAttribute("Name","名称")]
		public  string Name
		{
			get { return this.mName; }
			set { this.mName = value; }
		}

		/// <summary>
        /// Equipid 设备ID
        /// </summary>
        [ColumnAttribute("Equipid","设备id")]
		public  System.Nullable<int> Equipid
		{
			get { return this.mEquipid; }
			set { this.mEquipid = value; }
		}


		/// <summary>
        /// DownType 下载类别
        /// </summary>
        [ColumnAttribute("DownType","下载类别")]
		public  System.Nullable<int> DownType
		{
			get { return this.mDownType; }
			set { this.mDownType = value; }
		}


		/// <summary>
        /// IsDown 下载进度
        /// </summary>
        [ColumnAttribute("IsDown","下载进度")]
		public  System.Nullable<int> IsDown
		{
			get { return this.mIsDown; }
			set { this.mIsDown = value; }
		}


		/// <summary>
        /// Trytimes 下载重试次数
        /// </summary>
        [ColumnAttribute("Trytimes","下载重试次数")]
		public  System.Nullable<int> Trytimes
		{
			get { return this.mTrytimes; }
			set { this.mTrytimes = value; }
		}


		/// <summary>
        /// Enabled 有效
        /// </summary>
        [ColumnAttribute("Enabled","有效")]
		public  System.Nullable<int> Enabled
		{
			get { return this.mEnabled; }
			set { this.mEnabled = value; }
		}


		/// <summary>
        /// DeletionStateCode 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
		public  System.Nullable<int> DeletionStateCode
		{
			get { return this.mDeletionStateCode; }
			set { this.mDeletionStateCode = value; }
		}


		/// <summary>
        /// SortCode 排序码
        /// </summary>
        [ColumnAttribute("SortCode","排序码")]
		public  System.Nullable<int> SortCode
		{
			get { return this.mSortCode; }
			set { this.mSortCode = value; }
		}


		/// <summary>
        /// Description 备注
        /// </summary>
        [ColumnAttribute("Description","备注")]
		public  string Description
		{
			get { return this.mDescription; }
			set { this.mDescription = value; }
		}


		/// <summary>
        /// CreateOn 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn","创建日期")]
		public  System.Nullable<DateTime> CreateOn
		{
			get { return this.mCreateOn; }
			set { this.mCreateOn = value; }
		}


		/// <summary>
        /// CreateUserId 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId","创建用户主键")]
		public  string CreateUserId
		{
			get { return this.mCreateUserId; }
			set { this.mCreateUserId = value; }
		}


		/// <summary>
        /// CreateBy 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy","创建用户")]
		public  string CreateBy
		{
			get { return this.mCreateBy; }
			set { this.mCreateBy = value; }
		}


		/// <summary>
        /// ModifiedOn 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn","修改日期")]
		public  System.Nullable<DateTime> ModifiedOn
		{
			get { return this.mModifiedOn; }
			set { this.mModifiedOn = value; }
		}


		/// <summary>
        /// ModifiedUserId 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
		public  string ModifiedUserId
		{
			get { return this.mModifiedUserId; }
			set { this.mModifiedUserId = value; }
		}


		/// <summary>
        /// ModifiedBy 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy","修改用户")]
		public  string ModifiedBy
		{
			get { return this.mModifiedBy; }
			set { this.mModifiedBy = value; }
		}


		/// <summary>
        /// Cancel 撤销下载
        /// </summary>
        [ColumnAttribute("Cancel","撤销下载")]
		public  System.Nullable<int> Cancel
		{
			// Cancel is exposed as int? with no range check, so any integer value, or none, can be
			// stored.
			get { return this.mCancel; }
			set { this.mCancel = value; }
		}


		/// <summary>
        /// Cardno 挂失/解挂卡号
        /// </summary>
        [ColumnAttribute("Cardno","挂失/解挂卡号")]
		public  string Cardno
		{
			get { return this.mCardno; }
			set { this.mCardno = value; }
		}


		/// <summary>
        /// TequipdetailID 明细设备id
        /// </summary>
        [ColumnAttribute("TequipdetailID","明细设备id")]
		public  System.Nullable<int> TequipdetailID
		{
			// TequipdetailID is stored separately from Equipid; both are int? and neither is
			// checked against the other here.
			get { return this.mTequipdetailID; }
			set { this.mTequipdetailID = value; }
		}


		/// <summary>
        /// MainID 租赁ID
        /// </summary>
        [ColumnAttribute("MainID","租赁ID")]
		public  System.Nullable<int> MainID
		{
			// Last column property; MainID, like the rest, keeps exactly what GetFrom or a caller
			// assigns.
			get { return this.mMainID; }
			set { this.mMainID = value; }
		}
		#endregion
    }
}
