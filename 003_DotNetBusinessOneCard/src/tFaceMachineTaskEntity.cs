/*
 * Copies one row of the t_FaceMachineTask table into a serializable object with twenty-two
 * properties, each an int?, DateTime? or string. The table name is spelled differently from the
 * class name, so any query has to take it from TableName. Rows come in through the DataRow,
 * IDataReader or DataTable constructors, which hand off to GetFrom or GetSingle, while GetList
 * builds a separate entity for every row. Each GetFrom overload reads columns by the names held in
 * the public static Field* strings, which every instance shares, and converts each raw value with
 * a BaseBusinessLogic helper chosen by the property type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using DotNet.Utilities;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tFaceMachineTask实体类
	/// </summary>
	[Serializable]
    public class tFaceMachineTaskEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves all twenty-two backing fields null; each property reads null until it is assigned
        /// or GetFrom runs.
        /// </summary>
        public tFaceMachineTaskEntity()
        {
        }
        /// <summary>
        /// Fills every property from this row. The row must contain all the columns named by the
        /// Field* strings, including IDNumber, IDName, EquipID, TaskType, TryTimes, TaskStop and
        /// T_FaceFingerInfo_DownLoadID, because the DataRow string indexer throws ArgumentException
        /// for a missing column.
        /// </summary>
        public tFaceMachineTaskEntity( DataRow dataRow)
        {
			GetFrom( dataRow );
		}
        /// <summary>
        /// The reader must already sit on a record, with Read having returned true. Only that
        /// record is copied, and the reader is not moved forward.
        /// </summary>
        public tFaceMachineTaskEntity(IDataReader dataReader)
        {
			GetFrom( dataReader );
		}
        /// <summary>
        /// Loads only the first row. For a null or empty table, GetSingle returns null and this
        /// constructor ignores that result, so the entity keeps every property null.
        /// </summary>
        public tFaceMachineTaskEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
		}
		#endregion
		
		/// <summary>
		/// Loads the first row into this instance and returns this. For a null or empty table it
		/// returns null and changes nothing. With a five-row table, only Rows[0] is used.
		/// </summary>
		public tFaceMachineTaskEntity GetSingle( DataTable dataTable)
		{
			if ( dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			else
			{
				// The break ends the loop after a single row, so this reads just the first one.
				// The Count check above guarantees that the row exists.
				foreach ( DataRow dataRow in dataTable.Rows )
				{
					GetFrom(dataRow);
					break;
				}
				return this;
			}
		}

		/// <summary>
		/// Builds a new entity for each row in table order through the DataRow constructor and
		/// leaves the current instance as it was. A null table throws NullReferenceException at the
		/// foreach, since no null check comes first, while an empty table gives an empty list.
		/// </summary>
		public List<tFaceMachineTaskEntity> GetList( DataTable dataTable)
		{
			List<tFaceMachineTaskEntity> list = new List<tFaceMachineTaskEntity>();
			foreach ( DataRow dataRow in dataTable.Rows )
			{
				list.Add( new tFaceMachineTaskEntity( dataRow ) );
			}
			return list;
		}
		
		/// <summary>
		/// Overwrites all twenty-two properties and returns this so the call can be chained.
		/// Integer columns such as EquipID, TaskType, Status, TryTimes and TaskStop go through
		/// ConvertToInt, the text columns through ConvertToString, and the two audit dates through
		/// ConvertToDateTime. If a lookup throws partway, the properties already assigned keep
		/// their new values.
		/// </summary>
		public tFaceMachineTaskEntity GetFrom( DataRow dataRow )
		{
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
			IDName = BaseBusinessLogic.ConvertToString(dataRow[FieldIDName]);
			Taxcode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxcode]);
			EquipID = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquipID]);
			TaskType = BaseBusinessLogic.ConvertToInt(dataRow[FieldTaskType]);
			Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
			TryTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldTryTimes]);
			TaskStop = BaseBusinessLogic.ConvertToInt(dataRow[FieldTaskStop]);
			// The column and its Field* string are both named T_FaceFingerInfo_DownLoadID, while
			// the backing field is faceFingerInfoDownLoadID; only the column name matters when
			// reading.
			T_FaceFingerInfo_DownLoadID = BaseBusinessLogic.ConvertToInt(dataRow[FieldT_FaceFingerInfo_DownLoadID]);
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
			return this;
		}
		
		/// <summary>
		/// Mirrors the DataRow overload column for column and in the same order, reading from the
		/// reader's current record. Keep the two lists identical when a column is added, removed or
		/// renamed.
		/// </summary>
		public tFaceMachineTaskEntity GetFrom( IDataReader dataReader )
		{
			Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
			Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
			Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
			IDNumber = BaseBusinessLogic.ConvertToString( dataReader[FieldIDNumber] );
			IDName = BaseBusinessLogic.ConvertToString( dataReader[FieldIDName] );
			Taxcode = BaseBusinessLogic.ConvertToString( dataReader[FieldTaxcode] );
			EquipID = BaseBusinessLogic.ConvertToInt( dataReader[FieldEquipID] );
			TaskType = BaseBusinessLogic.ConvertToInt( dataReader[FieldTaskType] );
			Status = BaseBusinessLogic.ConvertToInt( dataReader[FieldStatus] );
			TryTimes = BaseBusinessLogic.ConvertToInt( dataReader[FieldTryTimes] );
			TaskStop = BaseBusinessLogic.ConvertToInt( dataReader[FieldTaskStop] );
			T_FaceFingerInfo_DownLoadID = BaseBusinessLogic.ConvertToInt( dataReader[FieldT_FaceFingerInfo_DownLoadID] );
			Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
			DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
			SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
			Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
			CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
			CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
			CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
			ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
			ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
			return this;
		}
		
		#region 属性		
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static String TableName = "t_FaceMachineTask";
		/// <summary>
		/// 主键是否自动增长
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity=true;
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
        public static String FieldId="Id";
		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
        public static String FieldName="Name";
		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
        public static String FieldCode="Code";
		/// <summary>
		/// 人脸证件号码
		/// </summary>
		[NonSerialized]
        public static String FieldIDNumber="IDNumber";
		/// <summary>
		/// 人脸姓名
		/// </summary>
		[NonSerialized]
        public static String FieldIDName="IDName";
		/// <summary>
		/// 人脸信息
		/// </summary>
		[NonSerialized]
        public static String FieldTaxcode="Taxcode";
		/// <summary>
		/// 设备ID
		/// </summary>
		[NonSerialized]
        public static String FieldEquipID="EquipID";
		/// <summary>
		/// 任务类型
		/// </summary>
		[NonSerialized]
        public static String FieldTaskType="TaskType";
		/// <summary>
		/// 任务进度
		/// </summary>
		[NonSerialized]
        public static String FieldStatus="Status";
		/// <summary>
		/// 任务尝试次数
		/// </summary>
		[NonSerialized]
        public static String FieldTryTimes="TryTimes";
		/// <summary>
		/// 任务截止
		/// </summary>
		[NonSerialized]
        public static String FieldTaskStop="TaskStop";
		/// <summary>
		/// 设备已存在人脸记录
		/// </summary>
		[NonSerialized]
        public static String FieldT_FaceFingerInfo_DownLoadID="T_FaceFingerInfo_DownLoadID";
		/// <summary>
		/// 人员信息版本
		/// </summary>
		[NonSerialized]
        public static String FieldEnabled="Enabled";
		/// <summary>
		/// 删除
		/// </summary>
		[NonSerialized]
        public static String FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// 排序码
		/// </summary>
		[NonSerialized]
        public static String FieldSortCode="SortCode";
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
        public static String FieldDescription="Description";
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
        public static String FieldCreateOn="CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
        public static String FieldCreateUserId="CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
        public static String FieldCreateBy="CreateBy";
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
        public static String FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
        public static String FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
        public static String FieldModifiedBy="ModifiedBy";


		 /// <summary>
        /// 主键
		/// 主键
        /// </summary>
		[ColumnAttribute("Id","主键")]
        public int? Id
        {
            // The accessors store and return the backing field without checks. GetFrom assigns
            // through these setters, so any rule added to a setter also applies to loaded rows.
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
 
		/// <summary>
        /// 名称
		/// 名称
        /// </summary>
		[ColumnAttribute("Name","名称")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
 
		/// <summary>
        /// 编号
		/// 编号
        /// </summary>
		[ColumnAttribute("Code","编号")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
 
		/// <summary>
        /// 人脸证件号码
		/// 人脸证件号码
        /// </summary>
		[ColumnAttribute("IDNumber","人脸证件号码")]
        public string IDNumber
        {
            // IDNumber and IDName are plain strings, read and written as given; this class applies
            // no format check.
            get
            {
                return this.idNumber;
            }
            set
            {
                this.idNumber = value;
            }
        }
 
		/// <summary>
        /// 人脸姓名
		/// 人脸姓名
        /// </summary>
		[ColumnAttribute("IDName","人脸姓名")]
        public string IDName
        {
            get
            {
                return this.idName;
            }
            set
            {
                this.idName = value;
            }
        }
 
		/// <summary>
        /// 人脸信息
		/// 人脸信息
        /// </summary>
		[ColumnAttribute("Taxcode","人脸信息")]
        public string Taxcode
        {
            // The column here is named Taxcode, the same name as in the tFaPiaoStock entity, but
            // its label describes face data; the two classes share the column name only.
            get
            {
                return this.taxcode;
            }
            set
            {
                this.taxcode = value;
            }
        }
 
		/// <summary>
        /// 设备ID
		/// 设备ID
        /// </summary>
		[ColumnAttribute("EquipID","设备ID")]
        public int? EquipID
        {
            // EquipID is int?, so a task with no equipment value stays null rather than 0.
            get
            {
                return this.equipID;
            }
            set
            {
                this.equipID = value;
            }
        }
 
		/// <summary>
        /// 任务类型
		/// 任务类型
        /// </summary>
		[ColumnAttribute("TaskType","任务类型")]
        public int? TaskType
        {
            get
            {
                return this.taskType;
            }
            set
            {
                this.taskType = value;
            }
        }
 
		/// <summary>
        /// 任务进度
		/// 任务进度
        /// </summary>
		[ColumnAttribute("Status","任务进度")]
        public int? Status
        {
            // Status, TryTimes and TaskStop are stored as given. This class never changes them on
            // its own, for example by counting attempts, so any such update must be set by the
            // caller.
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
 
		/// <summary>
        /// 任务尝试次数
		/// 任务尝试次数
        /// </summary>
		[ColumnAttribute("TryTimes","任务尝试次数")]
        public int? TryTimes
        {
            get
            {
                return this.tryTimes;
            }
            set
            {
                this.tryTimes = value;
            }
        }
 
		/// <summary>
        /// 任务截止
		/// 任务截止
        /// </summary>
		[ColumnAttribute("TaskStop","任务截止")]
        public int? TaskStop
        {
            get
            {
                return this.taskStop;
            }
            set
            {
                this.taskStop = value;
            }
        }
 
		/// <summary>
        /// 设备已存在人脸记录
		/// 设备已存在人脸记录
        /// </summary>
		[ColumnAttribute("T_FaceFingerInfo_DownLoadID","设备已存在人脸记录")]
        public int? T_FaceFingerInfo_DownLoadID
        {
            // Reads and writes faceFingerInfoDownLoadID. The property name keeps the column's
            // spelling, which the ColumnAttribute above also uses.
            get
            {
                return this.faceFingerInfoDownLoadID;
            }
            set
            {
                this.faceFingerInfoDownLoadID = value;
            }
        }
 
		/// <summary>
        /// 人员信息版本
		/// 人员信息版本
        /// </summary>
		[ColumnAttribute("Enabled","人员信息版本")]
        public int? Enabled
        {
            // The column is named Enabled, but its label describes a personnel information
            // version; the code treats it as an ordinary int? and gives it no special meaning.
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
 
		/// <summary>
        /// 删除
		/// 删除
        /// </summary>
		[ColumnAttribute("DeletionStateCode","删除")]
        public int? DeletionStateCode
        {
            // DeletionStateCode is loaded like any other column, and this class does not use it to
            // filter rows.
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }
 
		/// <summary>
        /// 排序码
		/// 排序码
        /// </summary>
		[ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }
 
		/// <summary>
        /// 备注
		/// 备注
        /// </summary>
		[ColumnAttribute("Description","备注")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
 
		/// <summary>
        /// 创建日期
		/// 创建日期
        /// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            // The audit properties from CreateOn to ModifiedBy are only copied by GetFrom; nothing
            // in this class fills them in automatically.
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }
 
		/// <summary>
        /// 创建用户主键
		/// 创建用户主键
        /// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }
 
		/// <summary>
        /// 创建用户
		/// 创建用户
        /// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }
 
		/// <summary>
        /// 修改日期
		/// 修改日期
        /// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }
 
		/// <summary>
        /// 修改用户主键
		/// 修改用户主键
        /// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }
 
		/// <summary>
        /// 修改用户
		/// 修改用户
        /// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }   

		 #endregion
		/// <summary>
		/// These backing fields are the only state an instance owns; the table name and column
		/// names are static and shared by every instance.
		/// </summary>
		private int? id;
		private string name;
		private string code;
		private string idNumber;
		private string idName;
		private string taxcode;
		private int? equipID;
		private int? taskType;
		private int? status;
		private int? tryTimes;
		private int? taskStop;
		private int? faceFingerInfoDownLoadID;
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

    }
}
