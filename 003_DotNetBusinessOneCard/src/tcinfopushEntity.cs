/*
 * Holds one record of the tc_infopush table as an object with nullable fields, and fills it from
 * ADO.NET data. The public static Field strings hold the column names. The same names appear in
 * each Column attribute and are the keys GetFrom uses to index a DataRow or IDataReader, so the
 * three must stay in step. The three data constructors all lead into GetFrom: the DataRow and
 * IDataReader ones call it directly, and the DataTable one goes through GetSingle, which reads
 * only the first row. GetList builds a new entity per row and leaves the entity it is called on
 * untouched, and nothing in the class writes back to a data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tcinfopush
	/// </summary>
	[Serializable]
	public class tcinfopushEntity : BaseEntity
	{
		/// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tc_infopush";
		/// <summary>
		/// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
		/// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
		/// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
		/// 推送id
        /// </summary>
        [NonSerialized]
        public static string FieldTid = "Tid";
        /// <summary>
		/// 景区id
        /// </summary>
        [NonSerialized]
        public static string FieldJingquid = "Jingquid";
        /// <summary>
		/// 推送类型
        /// </summary>
        [NonSerialized]
        public static string FieldTtype = "Ttype";
        /// <summary>
		/// 订单id
        /// </summary>
        [NonSerialized]
        public static string FieldPid = "Pid";
        /// <summary>
		/// 推送时间
        /// </summary>
        [NonSerialized]
        public static string FieldPdate = "Pdate";
        /// <summary>
		/// 状态
        /// </summary>
        [NonSerialized]
        public static string FieldState = "State";
        /// <summary>
		/// 推送报文数据
        /// </summary>
        [NonSerialized]
        public static string FieldReqdata = "Reqdata";
        /// <summary>
		/// 推送响应数据
        /// </summary>
        [NonSerialized]
        public static string FieldResdata = "Resdata";
        /// <summary>
		/// 版本号
        /// </summary>
        [NonSerialized]
        public static string FieldVn = "Vn";
        /// <summary>
		/// 确认处理时间
        /// </summary>
        [NonSerialized]
        public static string FieldEdate = "Edate";
        /// <summary>
		/// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
		/// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
		/// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
		/// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
		/// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
		/// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
		/// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
		/// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
		/// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
		/// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Id, like every backing field here, starts as null and stays null until a GetFrom
        /// overload or a setter assigns it; the parameterless constructor sets nothing.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return this.id; }
            // The setter stores whatever it is given, null included, with no validation or change
            // tracking; the other properties follow the same pattern.
            set { this.id = value; }
        }

        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Tid, Jingquid and Pid are held as strings rather than numbers, so GetFrom reads them
        /// through ConvertToString and applies no numeric conversion.
        /// </summary>
        private string tid;
        /// <summary>
        /// 推送id
        /// </summary>
        [Column("Tid", "推送id")]
        public string Tid
        {
            get { return this.tid; }
            set { this.tid = value; }
        }

        private string jingquid;
        /// <summary>
        /// 景区id
        /// </summary>
        [Column("Jingquid", "景区id")]
        public string Jingquid
        {
            get { return this.jingquid; }
            set { this.jingquid = value; }
        }

        /// <summary>
        /// Ttype holds the type as free text; no set of allowed values is checked in this class.
        /// </summary>
        private string ttype;
        /// <summary>
        /// 推送类型
        /// </summary>
        [Column("Ttype", "推送类型")]
        public string Ttype
        {
            get { return this.ttype; }
            set { this.ttype = value; }
        }

        private string pid;
        /// <summary>
        /// 订单id
        /// </summary>
        [Column("Pid", "订单id")]
        public string Pid
        {
            get { return this.pid; }
            set { this.pid = value; }
        }

        /// <summary>
        /// Pdate, Edate, CreateOn and ModifiedOn are nullable DateTime so an entity can carry no
        /// value for them; GetFrom fills each one through BaseBusinessLogic.ConvertToDateTime.
        /// </summary>
        private DateTime? pdate;
        /// <summary>
        /// 推送时间
        /// </summary>
        [Column("Pdate", "推送时间")]
        public DateTime? Pdate
        {
            get { return this.pdate; }
            set { this.pdate = value; }
        }

        /// <summary>
        /// State is a bare int?; this class gives no meaning to its numbers and checks no range.
        /// </summary>
        private int? state;
        /// <summary>
        /// 状态
        /// </summary>
        [Column("State", "状态")]
        public int? State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        /// <summary>
        /// Reqdata and Resdata are plain strings with no length or format check here; each keeps
        /// whatever ConvertToString returns for its column.
        /// </summary>
        private string reqdata;
        /// <summary>
        /// 推送报文数据
        /// </summary>
        [Column("Reqdata", "推送报文数据")]
        public string Reqdata
        {
            get { return this.reqdata; }
            set { this.reqdata = value; }
        }

        private string resdata;
        /// <summary>
        /// 推送响应数据
        /// </summary>
        [Column("Resdata", "推送响应数据")]
        public string Resdata
        {
            get { return this.resdata; }
            set { this.resdata = value; }
        }

        /// <summary>
        /// Vn is only read and stored; nothing in this class compares or increments it.
        /// </summary>
        private int? vn;
        /// <summary>
        /// 版本号
        /// </summary>
        [Column("Vn", "版本号")]
        public int? Vn
        {
            get { return this.vn; }
            set { this.vn = value; }
        }

        private DateTime? edate;
        /// <summary>
        /// 确认处理时间
        /// </summary>
        [Column("Edate", "确认处理时间")]
        public DateTime? Edate
        {
            get { return this.edate; }
            set { this.edate = value; }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are int? rather than bool, so no flag meaning is enforced,
        /// and no rows are filtered on them here.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }

        /// <summary>
        /// SortCode is only stored; GetList does not sort by it and keeps the table's row order.
        /// </summary>
        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }

        /// <summary>
        /// CreateUserId and ModifiedUserId are strings while Id is int?, so user keys are not
        /// converted to numbers when read.
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        /// <summary>
        /// CreateBy and ModifiedBy store names next to the user key fields; nothing here keeps a
        /// name and its key in agreement.
        /// </summary>
        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }

        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }

        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tcinfopushEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public tcinfopushEntity(DataRow dataRow)
        {
            // Fills every property from the row; GetFrom's return value is dropped because it is
            // this same instance.
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">数据流</param>
        public tcinfopushEntity(IDataReader dataReader)
        {
            // Reads the reader's current record, so the caller must already have called Read() and
            // got true; the reader is neither advanced nor closed here.
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public tcinfopushEntity(DataTable dataTable)
        {
            // GetSingle's null result for a null or empty table is ignored here, so such a table
            // yields an entity with all properties null rather than a null reference.
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// 从数据表读取第一行
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体</returns>
        public tcinfopushEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first so that, by short-circuit evaluation, Rows is never read
            // on a null table; either case returns null and leaves this instance unchanged.
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The loop breaks after its first pass, so only the first row is read: with three
            // rows, rows two and three are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns the filled instance, which lets a caller tell a read row apart from the null
            // returned for an empty table.
            return this;
        }

        /// <summary>
        /// 从数据表读取列表
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体列表</returns>
        public List<tcinfopushEntity> GetList(DataTable dataTable)
        {
            // A fresh list per call; an empty table gives an empty list, but unlike GetSingle a
            // null table is not checked, so reading Rows on it throws NullReferenceException.
            List<tcinfopushEntity> entities = new List<tcinfopushEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor; the instance
                // GetList is called on is neither filled nor added, and list order follows row
                // order.
                entities.Add(new tcinfopushEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// 从数据行读取
        /// </summary>
        /// <param name="dataRow">数据行</param>
        /// <returns>实体</returns>
        public tcinfopushEntity GetFrom(DataRow dataRow)
        {
            // Every column named below must exist in the row's table, or the DataRow indexer
            // throws ArgumentException, and properties assigned before that point keep their new
            // values.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Tid = BaseBusinessLogic.ConvertToString(dataRow[FieldTid]);
            this.Jingquid = BaseBusinessLogic.ConvertToString(dataRow[FieldJingquid]);
            this.Ttype = BaseBusinessLogic.ConvertToString(dataRow[FieldTtype]);
            this.Pid = BaseBusinessLogic.ConvertToString(dataRow[FieldPid]);
            this.Pdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPdate]);
            // State and the other int? columns go through ConvertToInt; how that helper treats a
            // database null decides whether these properties end up null.
            this.State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            this.Reqdata = BaseBusinessLogic.ConvertToString(dataRow[FieldReqdata]);
            this.Resdata = BaseBusinessLogic.ConvertToString(dataRow[FieldResdata]);
            this.Vn = BaseBusinessLogic.ConvertToInt(dataRow[FieldVn]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns this so the call can be used inline, for example new
            // tcinfopushEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 从数据流读取
        /// </summary>
        /// <param name="dataReader">数据流</param>
        /// <returns>实体</returns>
        public tcinfopushEntity GetFrom(IDataReader dataReader)
        {
            // Same columns and conversions as the DataRow overload, so a column added to one list
            // needs adding to the other; lookup is by name, so the order of columns in the query
            // does not matter.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Tid = BaseBusinessLogic.ConvertToString(dataReader[FieldTid]);
            this.Jingquid = BaseBusinessLogic.ConvertToString(dataReader[FieldJingquid]);
            this.Ttype = BaseBusinessLogic.ConvertToString(dataReader[FieldTtype]);
            this.Pid = BaseBusinessLogic.ConvertToString(dataReader[FieldPid]);
            this.Pdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPdate]);
            this.State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            this.Reqdata = BaseBusinessLogic.ConvertToString(dataReader[FieldReqdata]);
            this.Resdata = BaseBusinessLogic.ConvertToString(dataReader[FieldResdata]);
            this.Vn = BaseBusinessLogic.ConvertToInt(dataReader[FieldVn]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this instance, now holding the reader's current record; a later Read() on
            // the reader does not change it.
            return this;
        }
    }
}
