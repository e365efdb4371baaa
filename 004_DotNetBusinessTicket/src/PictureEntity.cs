/*
 * Maps one row of the Picture table onto an object with a nullable property per column, following
 * the same pattern as OrderBillEntity. GetFrom fills every property from either a DataRow or an
 * IDataReader's current record, looking each column up by the public static name fields and
 * converting it through BaseBusinessLogic helpers. The DataRow, IDataReader and DataTable
 * constructors and GetSingle all route into GetFrom, and GetList turns each row of a table into
 * its own new entity. The class only reads values and writes nothing back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// PictureEntity 业务实体类
    /// </summary>
    [Serializable]
    public class PictureEntity
    {
        /// <summary>
        /// These static names are the keys GetFrom uses for every lookup, and all instances share
        /// them. Because they are assignable static fields rather than constants, changing one
        /// alters how every later PictureEntity reads its rows. TableName is not read inside this
        /// class.
        /// </summary>
        [NonSerialized]
        public static string TableName = "Picture";
        /// <summary>
        /// Id
        /// </summary>  
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 编号
        /// </summary>  
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 所属单位
        /// </summary>  
        [NonSerialized]
        public static string FieldCompanyId = "CompanyId";
        /// <summary>
        /// 所属单据
        /// </summary>  
        [NonSerialized]
        public static string FieldQuoteCode = "QuoteCode";
        /// <summary>
        /// 是否主图
        /// </summary>  
        [NonSerialized]
        public static string FieldMain = "Main";
        /// <summary>
        /// 文件类型
        /// </summary>  
        [NonSerialized]
        public static string FieldFileExt = "FileExt";
        /// <summary>
        /// SortCode
        /// </summary>  
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标志
        /// </summary>  
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        /// </summary>  
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 备注
        /// </summary>  
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateOn
        /// </summary>  
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建人Id
        /// </summary>  
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy
        /// </summary>  
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 修改时间
        /// </summary>  
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改人Id
        /// </summary>  
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 最后修改人
        /// </summary>  
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		/// <summary>
		/// Id
		/// </summary>
		private int? _id = null;
		/// <summary>
		/// Properties start as null and their setters store values unchecked, so a null means
		/// either the entity has not been filled yet or the conversion helper produced null for
		/// that column.
		/// </summary>
		public int? Id
		{
			get { return _id;}
			set { _id = value;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		private string _code = null;
		public string Code
		{
			get { return _code;}
			set { _code = value;}
		}
		/// <summary>
		/// 所属单位
		/// </summary>
		private int? _companyId = null;
		/// <summary>
		/// CompanyId and QuoteCode are stored as raw values only, and nothing in this class
		/// resolves them to other records.
		/// </summary>
		public int? CompanyId
		{
			get { return _companyId;}
			set { _companyId = value;}
		}
		/// <summary>
		/// 所属单据
		/// </summary>
		private string _quoteCode = null;
		public string QuoteCode
		{
			get { return _quoteCode;}
			set { _quoteCode = value;}
		}
		/// <summary>
		/// 是否主图
		/// </summary>
		private int? _main = null;
		/// <summary>
		/// Main is an int? read with ConvertToInt, not a bool, so code that tests it must compare
		/// numbers. This class does not say which number marks the main picture.
		/// </summary>
		public int? Main
		{
			get { return _main;}
			set { _main = value;}
		}
		/// <summary>
		/// 文件类型
		/// </summary>
		private string _fileExt = null;
		/// <summary>
		/// FileExt is kept as the string read from the row. It is not checked against any list of
		/// types or normalised here.
		/// </summary>
		public string FileExt
		{
			get { return _fileExt;}
			set { _fileExt = value;}
		}
		/// <summary>
		/// SortCode
		/// </summary>
		private int? _sortCode = null;
		public int? SortCode
		{
			get { return _sortCode;}
			set { _sortCode = value;}
		}
		/// <summary>
		/// 删除标志
		/// </summary>
		private int? _deletionStateCode = null;
		public int? DeletionStateCode
		{
			get { return _deletionStateCode;}
			set { _deletionStateCode = value;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		private int? _enabled = null;
		public int? Enabled
		{
			get { return _enabled;}
			set { _enabled = value;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		private string _description = null;
		public string Description
		{
			get { return _description;}
			set { _description = value;}
		}
		/// <summary>
		/// CreateOn
		/// </summary>
		private DateTime? _createOn = null;
		public DateTime? CreateOn
		{
			get { return _createOn;}
			set { _createOn = value;}
		}
		/// <summary>
		/// 创建人Id
		/// </summary>
		private string _createUserId = null;
		public string CreateUserId
		{
			get { return _createUserId;}
			set { _createUserId = value;}
		}
		/// <summary>
		/// CreateBy
		/// </summary>
		private string _createBy = null;
		public string CreateBy
		{
			get { return _createBy;}
			set { _createBy = value;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		private DateTime? _modifiedOn = null;
		public DateTime? ModifiedOn
		{
			get { return _modifiedOn;}
			set { _modifiedOn = value;}
		}
		/// <summary>
		/// 修改人Id
		/// </summary>
		private string _modifiedUserId = null;
		public string ModifiedUserId
		{
			get { return _modifiedUserId;}
			set { _modifiedUserId = value;}
		}
		/// <summary>
		/// 最后修改人
		/// </summary>
		private string _modifiedBy = null;
		public string ModifiedBy
		{
			get { return _modifiedBy;}
			set { _modifiedBy = value;}
		}

        /// <summary>
        /// 功能描述：构造函数
        /// </summary>
        public PictureEntity()
        {
		}
		/// <summary>
		/// 功能描述: 根据DataRow进行构造赋值
		/// 日　　期：2014-11-05 17:21:57
		/// </summary>
		/// <param name="dataRow">数据行</param>
        public PictureEntity(DataRow dataRow)
        {
            // Fills the new object from one row. Each static column name must exist in that row's
            // table, or DataRow's string indexer throws ArgumentException.
            this.GetFrom(dataRow);
		}
        /// <summary>
        /// 功能描述：根据DataReader进行构造赋值
        /// </summary>
        public PictureEntity(IDataReader dataReader)
        {
            // Only the reader's current record is used, so Read must already have returned true.
            // This constructor neither advances nor closes the reader.
            this.GetFrom(dataReader);
        }
		/// <summary>
		/// 功能描述: 根据DataTable赋值
		/// 日　　期：2014-11-05 17:21:57
		/// </summary>
		/// <param name="dataTable">数据集</param>
        public PictureEntity(DataTable dataTable)
        {
            // GetSingle's return value is dropped, so a null or empty table still gives a non-null
            // object whose properties all stay null.
            this.GetSingle(dataTable);
        }
		/// <summary>
		/// 功能描述: 根据DataTable的首行赋值
		/// 日　　期：2014-11-05 17:21:57
		/// </summary>
		/// <param name="dataTable">数据集</param>
		public PictureEntity GetSingle(DataTable dataTable)
		{
		    // Returns null, not this, for a null or empty table, so a chained call on the result
		    // must be guarded.
		    if (dataTable == null || dataTable.Rows.Count == 0){return null;}            
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Only the first row is copied. For a two-row table, the loop fills from row 0 and
				// breaks before row 1.
				this.GetFrom(dataRow);
				break;
			}
			return this;
		}
		/// <summary>
		/// 功能描述: 根据DataTable转为实体集合
		/// 日　　期：2014-11-05 17:21:57
		/// </summary>
		/// <param name="dataTable">数据集</param>
		public List<PictureEntity> GetList(DataTable dataTable)
        {
            var list = new List<PictureEntity>();
            // The instance GetList is called on is not used. With no null check, a null table
            // throws NullReferenceException here, while zero rows give an empty list. Each row
            // becomes its own entity, in table order.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new PictureEntity(dataRow));
            } 
            return list;
		}

        /// <summary>
        /// 功能描述: 根据dataRow赋值
        /// 日　　期：2014-11-05 17:21:57
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public PictureEntity GetFrom(DataRow dataRow)
        {
            // Each column value is fetched by its static name and converted with the helper that
            // matches the property type: ConvertToInt, ConvertToString or ConvertToDateTime. All
            // 16 properties are assigned on every call, so reusing an object overwrites everything
            // it held.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            CompanyId = BaseBusinessLogic.ConvertToInt(dataRow[FieldCompanyId]);
            QuoteCode = BaseBusinessLogic.ConvertToString(dataRow[FieldQuoteCode]);
            Main = BaseBusinessLogic.ConvertToInt(dataRow[FieldMain]);
            FileExt = BaseBusinessLogic.ConvertToString(dataRow[FieldFileExt]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns the same instance so the fill can be used inline, as in new
            // PictureEntity().GetFrom(row).
            return this;
        }
        /// <summary>
        /// 功能描述: 根据dataReader赋值
        /// 日　　期：2014-11-05 17:21:57
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public PictureEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column order and conversions as the DataRow overload but reads from
            // the reader's current record by name, so the query must return every listed column.
            // What happens on a missing name depends on the reader implementation.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            CompanyId = BaseBusinessLogic.ConvertToInt(dataReader[FieldCompanyId]);
            QuoteCode = BaseBusinessLogic.ConvertToString(dataReader[FieldQuoteCode]);
            Main = BaseBusinessLogic.ConvertToInt(dataReader[FieldMain]);
            FileExt = BaseBusinessLogic.ConvertToString(dataReader[FieldFileExt]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);                
            // The reader is left on the same record after this returns; moving on takes another
            // Read and another call.
            return this;
        }
    }
}
