/*
 * Maps one row of the TicketSaleDiscount table onto a serializable object whose nullable
 * properties mirror its columns one for one. Static string fields hold each column name. The two
 * GetFrom overloads use those names as indexers into a DataRow or into the current IDataReader
 * record, pass each raw value through a BaseBusinessLogic conversion helper and write the result
 * into the matching property. The DataRow and IDataReader constructors delegate to GetFrom, and
 * the DataTable constructor delegates to GetSingle. GetSingle fills the instance from a table's
 * first row, and GetList builds a fresh entity for each row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 通道年票折扣规则(TicketSaleDiscount)
    /// </summary>
    [Serializable]
    public class TicketSaleDiscountEntity : BaseEntity
    {
        /// <summary>
        /// The string values of these static Field names are the keys GetFrom uses to index a row
        /// or reader, so each must match a real column name. The fields are public, static and not
        /// readonly, so all instances share them, and reassigning one changes the column every
        /// later GetFrom call reads.
        /// </summary>
        [NonSerialized]
		public static string TableName = "TicketSaleDiscount";//数据库表名
        /// <summary>
        /// As a static field it belongs to the type rather than to any entity, so serializing an
        /// entity never includes it, and all entities see the same value.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;//是否是自增列，true:是自增列;false:不是自增列
        /// <summary>
        /// 主键列信息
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
        /// 折扣值
        /// </summary>
        [NonSerialized]
        public static string FieldRate = "Rate";
        /// <summary>
        /// 折扣类型
        /// </summary>
        [NonSerialized]
        public static string FieldRateCondition = "RateCondition";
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
        /// 实名购票类型
        /// </summary>
        [NonSerialized]
        public static string FieldSFZCheck = "SFZCheck";
        /// <summary>
        /// 身份证过滤地址
        /// </summary>
        [NonSerialized]
        public static string FieldSFZCondition = "SFZCondition";
        /// <summary>
        /// 起始年龄
        /// </summary>
        [NonSerialized]
        public static string FieldMinAge = "MinAge";
        /// <summary>
        /// 结束年龄
        /// </summary>
        [NonSerialized]
        public static string FieldMaxAge = "MaxAge";
        /// <summary>
        /// 人员类型
        /// </summary>
        [NonSerialized]
        public static string FieldStaffType = "StaffType";
        /// <summary>
        /// 可否手动输入人员信息
        /// </summary>
        [NonSerialized]
        public static string FieldCanInput = "CanInput";
        /// <summary>
        /// 手持售卖使用
        /// </summary>
        [NonSerialized]
        public static string FieldMobileSaleUse = "MobileSaleUse";
        /// <summary>
        /// 可读取身份证输入
        /// </summary>
        [NonSerialized]
        public static string FieldCanReadsfz = "CanReadsfz";
        /// <summary>
        /// 身份证过滤前缀
        /// </summary>
        [NonSerialized]
        public static string FieldCodeCondition = "CodeCondition";

        /// <summary>
        /// Backing field for Id. Like every backing field here it is nullable, so an entity made by
        /// the default constructor starts with null rather than 0 or an empty value.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            // This is a plain accessor with no checks, conversion or change tracking, and every
            // property in the class follows the same pattern, so any value, including null, is
            // stored exactly as given.
            get
            {
                return this.id ;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Code and Name are free strings, and nothing in this class checks their length, emptiness
        /// or uniqueness.
        /// </summary>
        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get
            {
                return this.code ;
            }
            set
            {
                this.code = value;
            }
        }

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get
            {
                return this.name ;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Kept as decimal? rather than a binary floating type, so the value is held exactly as
        /// ConvertToDecimal returns it. This class never applies or checks the rate itself.
        /// </summary>
        private decimal? rate;
        /// <summary>
        /// 折扣值
        /// </summary>
        [Column("Rate", "折扣值")]
        public decimal? Rate
        {
            get
            {
                return this.rate ;
            }
            set
            {
                this.rate = value;
            }
        }

        /// <summary>
        /// RateCondition is stored as a plain int? code. This class attaches no meaning to its
        /// values and never reads it.
        /// </summary>
        private int? rateCondition;
        /// <summary>
        /// 折扣类型
        /// </summary>
        [Column("RateCondition", "折扣类型")]
        public int? RateCondition
        {
            get
            {
                return this.rateCondition ;
            }
            set
            {
                this.rateCondition = value;
            }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are int? rather than bool, so a caller comparing them must
        /// handle null as well as the numeric values. No default is assigned here.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return this.enabled ;
            }
            set
            {
                this.enabled = value;
            }
        }

        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this.deletionStateCode ;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }

        /// <summary>
        /// SortCode is only stored. This class never sorts by it, and GetList keeps the DataTable's
        /// own row order.
        /// </summary>
        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return this.sortCode ;
            }
            set
            {
                this.sortCode = value;
            }
        }

        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get
            {
                return this.description ;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// The creation and modification dates and users are filled only from the source row by
        /// GetFrom. Nothing here stamps the current time or the current user.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this.createOn ;
            }
            set
            {
                this.createOn = value;
            }
        }

        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId ;
            }
            set
            {
                this.createUserId = value;
            }
        }

        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy ;
            }
            set
            {
                this.createBy = value;
            }
        }

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn ;
            }
            set
            {
                this.modifiedOn = value;
            }
        }

        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId ;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }

        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy ;
            }
            set
            {
                this.modifiedBy = value;
            }
        }

        /// <summary>
        /// SFZCheck, CanInput, MobileSaleUse and CanReadsfz are all int? values, and this class
        /// stores them without checking which numbers are accepted.
        /// </summary>
        private int? sFZCheck;
        /// <summary>
        /// 实名购票类型
        /// </summary>
        [Column("SFZCheck", "实名购票类型")]
        public int? SFZCheck
        {
            get
            {
                return this.sFZCheck ;
            }
            set
            {
                this.sFZCheck = value;
            }
        }

        /// <summary>
        /// SFZCondition and CodeCondition are free-form strings. No parsing or format check happens
        /// here, so whatever the row holds is stored unchanged.
        /// </summary>
        private string sFZCondition;
        /// <summary>
        /// 身份证过滤地址
        /// </summary>
        [Column("SFZCondition", "身份证过滤地址")]
        public string SFZCondition
        {
            get
            {
                return this.sFZCondition ;
            }
            set
            {
                this.sFZCondition = value;
            }
        }

        /// <summary>
        /// This property is declared after SFZCondition, but its Field name comes last in the
        /// static list and GetFrom reads it last. The order of reads makes no difference because
        /// each property is assigned independently.
        /// </summary>
        private string codeCondition;
        /// <summary>
        /// 身份证过滤前缀
        /// </summary>
        [Column("CodeCondition", "身份证过滤前缀")]
        public string CodeCondition
        {
            get
            {
                return this.codeCondition ;
            }
            set
            {
                this.codeCondition = value;
            }
        }
        
        /// <summary>
        /// MinAge and MaxAge are set independently. Nothing here requires MinAge to be at most
        /// MaxAge or either to be non-negative, and null on either side is stored as null.
        /// </summary>
        private int? minAge;
        /// <summary>
        /// 起始年龄
        /// </summary>
        [Column("MinAge", "起始年龄")]
        public int? MinAge
        {
            get
            {
                return this.minAge ;
            }
            set
            {
                this.minAge = value;
            }
        }

        private int? maxAge;
        /// <summary>
        /// 结束年龄
        /// </summary>
        [Column("MaxAge", "结束年龄")]
        public int? MaxAge
        {
            get
            {
                return this.maxAge ;
            }
            set
            {
                this.maxAge = value;
            }
        }

        /// <summary>
        /// StaffType is a string, unlike the other type-like columns here, which are int?, so
        /// GetFrom reads it through ConvertToString.
        /// </summary>
        private string staffType;
        /// <summary>
        /// 人员类型
        /// </summary>
        [Column("StaffType", "人员类型")]
        public string StaffType
        {
            get
            {
                return this.staffType ;
            }
            set
            {
                this.staffType = value;
            }
        }

        private int? canInput;
        /// <summary>
        /// 可否手动输入人员信息
        /// </summary>
        [Column("CanInput", "可否手动输入人员信息")]
        public int? CanInput
        {
            get
            {
                return this.canInput ;
            }
            set
            {
                this.canInput = value;
            }
        }

        private int? mobileSaleUse;
        /// <summary>
        /// 手持售卖使用
        /// </summary>
        [Column("MobileSaleUse", "手持售卖使用")]
        public int? MobileSaleUse
        {
            get
            {
                return this.mobileSaleUse ;
            }
            set
            {
                this.mobileSaleUse = value;
            }
        }

        /// <summary>
        /// CanReadsfz follows the same int? pattern as CanInput and MobileSaleUse and takes
        /// whatever ConvertToInt produces from its column.
        /// </summary>
        private int? canReadsfz;
        /// <summary>
        /// 可读取身份证输入
        /// </summary>
        [Column("CanReadsfz", "可读取身份证输入")]
        public int? CanReadsfz
        {
            get
            {
                return this.canReadsfz ;
            }
            set
            {
                this.canReadsfz = value;
            }
        }
        
        #region 默认构造器
        /// <summary>
        /// 默认构造器
        /// </summary>
        public TicketSaleDiscountEntity()
        {
            
        }
        #endregion
        
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public TicketSaleDiscountEntity(DataRow dataRow)
        {
            // All work is delegated to GetFrom(DataRow). Every Field column must exist in the
            // row's table; otherwise the DataRow indexer throws and construction fails.
            GetFrom(dataRow);
        }
        
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public TicketSaleDiscountEntity(IDataReader dataReader)
        {
            // Only the reader's current record is read, and Read is never called, so the caller
            // must position the reader first and advance it afterwards.
            GetFrom(dataReader);
        }
        
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public TicketSaleDiscountEntity(DataTable dataTable)
        {
            // GetSingle's return value is discarded here. For a null or empty table it returns
            // null without touching any property, so the constructor still yields an object, with
            // every property null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 通过DataTable的第一行为实体类赋值
        /// </summary>
        /// <param name="dataTable">数据来源DataTable</param>
        /// <returns>已赋值的实体类，DataTable为空时返回null</returns>
        public TicketSaleDiscountEntity GetSingle(DataTable dataTable)
        {
            // The null test must come first, because reading Rows.Count on a null table would
            // throw; with || the second test is skipped whenever the first is true.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop only serves to reach the first row. For a table of three rows, row 0 fills
            // the properties and the break ends the loop at once, so rows 1 and 2 are never read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }

            // Returns the same instance it filled, so a caller can chain calls or test the result
            // against null to learn whether the table had any row.
            return this;
        }
        
        /// <summary>
        /// 将DataTable转换为实体类List
        /// </summary>
        /// <param name="dataTable">数据来源DataTable</param>
        /// <returns>每行对应一个实体类的List</returns>
        public List<TicketSaleDiscountEntity> GetList(DataTable dataTable)
        {
            // This instance method neither reads nor changes this object's own properties. Each
            // element is a new entity built through the DataRow constructor.
            List<TicketSaleDiscountEntity> ls = new List<TicketSaleDiscountEntity>();
            // A null table makes this line throw a NullReferenceException when Rows is read. An
            // empty table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                ls.Add(new TicketSaleDiscountEntity(dataRow));
            }

            // The list holds one entry per row in the DataTable's row order, so a table of five
            // rows gives five entities, with element 0 taken from row 0.
            return ls;
        }

        /// <summary>
        /// 通过DataRow为实体类赋值
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>TicketSaleDiscountEntity</returns>
        public TicketSaleDiscountEntity GetFrom(DataRow dataRow)
        {
                // Each line indexes the row by the static column name and passes the raw object,
                // which may be DBNull, to the BaseBusinessLogic helper that matches the property's
                // type. What a helper yields for DBNull or unparsable text is decided inside that
                // helper.
                Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
                Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
                Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
                // Rate is the only column read through ConvertToDecimal; every other numeric
                // column goes through ConvertToInt.
                Rate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRate]);
                RateCondition = BaseBusinessLogic.ConvertToInt(dataRow[FieldRateCondition]);
                Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
                DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
                SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
                Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
                // CreateOn and ModifiedOn are the only DateTime columns and the only ones read
                // through ConvertToDateTime.
                CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
                CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
                CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
                ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
                ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
                ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
                SFZCheck = BaseBusinessLogic.ConvertToInt(dataRow[FieldSFZCheck]);
                SFZCondition = BaseBusinessLogic.ConvertToString(dataRow[FieldSFZCondition]);
                MinAge = BaseBusinessLogic.ConvertToInt(dataRow[FieldMinAge]);
                MaxAge = BaseBusinessLogic.ConvertToInt(dataRow[FieldMaxAge]);
                StaffType = BaseBusinessLogic.ConvertToString(dataRow[FieldStaffType]);
                CanInput = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanInput]);
                MobileSaleUse = BaseBusinessLogic.ConvertToInt(dataRow[FieldMobileSaleUse]);
                CanReadsfz = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanReadsfz]);
                // If any read or conversion throws partway through, the properties assigned on
                // earlier lines keep their new values and later ones keep their old values, so the
                // entity can be left holding a mix of both.
                CodeCondition = BaseBusinessLogic.ConvertToString(dataRow[FieldCodeCondition]);
            // Returning this lets the constructors and GetSingle reuse the method and lets callers
            // chain further calls.
            return this;
        }

        /// <summary>
        /// 通过IDataReader为实体类赋值
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>TicketSaleDiscountEntity</returns>
        public TicketSaleDiscountEntity GetFrom(IDataReader dataReader)
        {
                // This overload uses the same column list, order and helpers as the DataRow
                // overload, so adding a column means changing the static field list, the
                // properties and both GetFrom methods together.
                Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
                Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
                Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
                Rate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRate]);
                RateCondition = BaseBusinessLogic.ConvertToInt(dataReader[FieldRateCondition]);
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
                SFZCheck = BaseBusinessLogic.ConvertToInt(dataReader[FieldSFZCheck]);
                SFZCondition = BaseBusinessLogic.ConvertToString(dataReader[FieldSFZCondition]);
                MinAge = BaseBusinessLogic.ConvertToInt(dataReader[FieldMinAge]);
                MaxAge = BaseBusinessLogic.ConvertToInt(dataReader[FieldMaxAge]);
                StaffType = BaseBusinessLogic.ConvertToString(dataReader[FieldStaffType]);
                CanInput = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanInput]);
                MobileSaleUse = BaseBusinessLogic.ConvertToInt(dataReader[FieldMobileSaleUse]);
                CanReadsfz = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanReadsfz]);
                CodeCondition = BaseBusinessLogic.ConvertToString(dataReader[FieldCodeCondition]);
            // The reader is neither advanced nor closed here; it remains the caller's to manage.
            return this;
        }
    }
}
