/*
 * Holds one row of the tOrderCheckRecord table as a serializable object with a nullable field for
 * each column, and loads it from ADO.NET data. The DataRow and IDataReader constructors call the
 * matching GetFrom. The DataTable constructor goes through GetSingle, which hands only the first
 * row to GetFrom(DataRow). Every load looks up each column by the string in a public static Field
 * member and converts the value with the BaseBusinessLogic helper that fits the property's type.
 * GetList makes one new entity per row, and a static keyIsIdentity flag sits beside the column
 * names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tOrderCheckRecord：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class tOrderCheckRecordEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves all fields null until properties are set or a loader runs.
        /// </summary>
        public tOrderCheckRecordEntity() {}
        public tOrderCheckRecordEntity(DataRow dataRow){GetFrom(dataRow);}
        public tOrderCheckRecordEntity(IDataReader dataReader){GetFrom(dataReader);}
        /// <summary>
        /// If the table is null or has no rows, GetSingle returns null without loading anything,
        /// and since a constructor cannot pass that on, the result is an entity whose fields are
        /// all null.
        /// </summary>
        public tOrderCheckRecordEntity(DataTable dataTable){GetSingle(dataTable);}
        #endregion

        #region 私有变量
        /// <summary>
        /// Nullable value types let each numeric or date column hold no value, and the type chosen
        /// here decides whether GetFrom calls ConvertToInt, ConvertToString or ConvertToDateTime
        /// for that column.
        /// </summary>
        private int? id;
        private string name;
        private string code;
        /// <summary>
        /// The ticket sale reference and Operateid are strings rather than integers, so they load
        /// through ConvertToString even though Id is int?.
        /// </summary>
        private string tb_ticketsale_id;
        private string operateid;
        /// <summary>
        /// Status accepts any int? or null, and no set of allowed values is enforced in this class.
        /// </summary>
        private int? status;
        private string cardno;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        #endregion

        #region 公共属性
        /// <summary>
        /// 主键
        /// </summary>                
        [ColumnAttribute("Id","主键")]
        public int? Id
        {
            // Properties only pass values to and from their backing fields with nothing validated
            // or tracked, and the ColumnAttribute name on each equals the value of its Field
            // member.
            get
            {
                return id;
            }
			set
			{
                id = value;
			}
        }
        /// <summary>
        /// 名称
        /// </summary>                
        [ColumnAttribute("Name","名称")]
        public string Name
        {
            get
            {
                return name;
            }
			set
			{
                name = value;
			}
        }
        /// <summary>
        /// 编号
        /// </summary>                
        [ColumnAttribute("Code","编号")]
        public string Code
        {
            get
            {
                return code;
            }
			set
			{
                code = value;
			}
        }
        /// <summary>
        /// 订单ID
        /// </summary>                
        [ColumnAttribute("Tb_ticketsale_id","订单ID")]
        public string Tb_ticketsale_id
        {
            get
            {
                return tb_ticketsale_id;
            }
			set
			{
                tb_ticketsale_id = value;
			}
        }
        /// <summary>
        /// 核销标识
        /// </summary>                
        [ColumnAttribute("Operateid","核销标识")]
        public string Operateid
        {
            get
            {
                return operateid;
            }
			set
			{
                operateid = value;
			}
        }
        /// <summary>
        /// 状态
        /// </summary>                
        [ColumnAttribute("Status","状态")]
        public int? Status
        {
            get
            {
                return status;
            }
			set
			{
                status = value;
			}
        }
        /// <summary>
        /// 电子票号
        /// </summary>                
        [ColumnAttribute("Cardno","电子票号")]
        public string Cardno
        {
            get
            {
                return cardno;
            }
			set
			{
                cardno = value;
			}
        }
        /// <summary>
        /// 有效
        /// </summary>                
        [ColumnAttribute("Enabled","有效")]
        public int? Enabled
        {
            get
            {
                return enabled;
            }
			set
			{
                enabled = value;
			}
        }
        /// <summary>
        /// 删除
        /// </summary>                
        [ColumnAttribute("DeletionStateCode","删除")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }
			set
			{
                deletionStateCode = value;
			}
        }
        /// <summary>
        /// 排序码
        /// </summary>                
        [ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }
			set
			{
                sortCode = value;
			}
        }
        /// <summary>
        /// 备注
        /// </summary>                
        [ColumnAttribute("Description","备注")]
        public string Description
        {
            get
            {
                return description;
            }
			set
			{
                description = value;
			}
        }
        /// <summary>
        /// 创建日期
        /// </summary>                
        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return createOn;
            }
			set
			{
                createOn = value;
			}
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>                
        [ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }
			set
			{
                createUserId = value;
			}
        }
        /// <summary>
        /// 创建用户
        /// </summary>                
        [ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }
			set
			{
                createBy = value;
			}
        }
        /// <summary>
        /// 修改日期
        /// </summary>                
        [ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }
			set
			{
                modifiedOn = value;
			}
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>                
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }
			set
			{
                modifiedUserId = value;
			}
        }
        /// <summary>
        /// 修改用户
        /// </summary>                
        [ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
			set
			{
                modifiedBy = value;
			}
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得单个实体对象
        /// </summary>
        /// <param name="dataTable">数据库表</param>
        public tOrderCheckRecordEntity GetSingle(DataTable dataTable)
        {
			// A null table and an empty table are handled alike: null is returned and this
			// instance is left as it was.
			if(dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			// Only the first row is loaded because of the break; for a table with five rows, rows
			// 1 to 4 are skipped.
			foreach(DataRow objDataRow in dataTable.Rows)
			{
				GetFrom(objDataRow);
				break;
			}
			return this;
        }
        /// <summary>
        /// 返回实体对象集合
        /// </summary>
        /// <param name="dataTable">数据库表</param>
        public List<tOrderCheckRecordEntity> GetList(DataTable dataTable)
        {
			// Builds new entities through the DataRow constructor and leaves this instance
			// unchanged. The table must not be null, because its Rows collection is read without a
			// check, and an empty table yields an empty list.
			List<tOrderCheckRecordEntity> springEntityList = new List<tOrderCheckRecordEntity>();
			foreach(DataRow objDataRow in dataTable.Rows)
			{
				springEntityList.Add(new tOrderCheckRecordEntity(objDataRow));
			}
			return springEntityList;
        }
        /// <summary>
        /// 从DataRow对象加载实体对象属性
        /// </summary>
        /// <param name="dataRow">包含数据的数据行</param>
        /// <returns>实体对象</returns>
        public tOrderCheckRecordEntity GetFrom(DataRow dataRow)
        {
			// Columns are read one after another by name and assigned straight to properties. If
			// the row's table lacks one of these columns, the indexer throws ArgumentException,
			// and the properties assigned before that point keep their new values.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
			Operateid = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateid]);
			Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
			Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returns this same instance, and the constructors and GetSingle use the object itself
			// rather than this return value.
			return this;
        }
        /// <summary>
        /// 从IDataReader对象加载实体对象属性
        /// </summary>
        /// <param name="dataReader">包含数据的IDataReader</param>
        /// <returns>实体对象</returns>
        public tOrderCheckRecordEntity GetFrom(IDataReader dataReader)
        {
			// Reads the reader's current record, so Read must already have returned true. The
			// column list must match GetFrom(DataRow) exactly, and both must change together with
			// the fields, properties and Field members.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
			Operateid = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateid]);
			Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
			Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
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
			return this;
        }
        #endregion
        
        #region 公共静态成员
		/// <summary>
		/// TableName, keyIsIdentity and the column names are mutable public statics rather than
		/// constants, so assigning a new value to any of them affects every user of this class from
		/// then on.
		/// </summary>
		[NonSerialized]
        public static string TableName = "tOrderCheckRecord";
        /// <summary>
        /// 是否是自增主键，true：自增 false：非自增
        /// </summary>
		[NonSerialized]
        public static bool keyIsIdentity = true;
		/// <summary>
		/// Each Field member carries the exact column name that both GetFrom overloads use as the
		/// indexer key, and its value equals the matching property name.
		/// </summary>
		[NonSerialized]
        public static string FieldId = "Id";
		[NonSerialized]
        public static string FieldName = "Name";
		[NonSerialized]
        public static string FieldCode = "Code";
		[NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
		[NonSerialized]
        public static string FieldOperateid = "Operateid";
		[NonSerialized]
        public static string FieldStatus = "Status";
		[NonSerialized]
        public static string FieldCardno = "Cardno";
		[NonSerialized]
        public static string FieldEnabled = "Enabled";
		[NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
		[NonSerialized]
        public static string FieldSortCode = "SortCode";
		[NonSerialized]
        public static string FieldDescription = "Description";
		[NonSerialized]
        public static string FieldCreateOn = "CreateOn";
		[NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
		[NonSerialized]
        public static string FieldCreateBy = "CreateBy";
		[NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
		[NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
		[NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
