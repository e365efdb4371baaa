/*
 * Maps one row of the CardTypeOnAccount table onto a serializable object with one nullable
 * property per column. A row, an open data reader or a whole table can be passed to a constructor,
 * which hands it to GetFrom or GetSingle. GetFrom reads each column by the name held in the
 * matching static Field string and converts it through a BaseBusinessLogic helper chosen by the
 * column's type. GetSingle loads only the first row of a table into the current instance. GetList
 * builds a separate entity for each row. The column names are static and shared by every instance,
 * so all loading paths depend on them.
 */
using System;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Serializable lets the runtime serialize the private backing fields. The static table and
    /// column names are not part of an instance, so they are never serialized with it.
    /// </summary>
    [Serializable]
    public class CardTypeOnAccountEntity : BaseEntity
    {
        /// <summary>
        /// Every backing field is nullable, so a freshly constructed entity starts with all values
        /// null until GetFrom assigns them.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private int? accountId;
        private int? kindNo;
        private decimal? addMoney;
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
        /// <summary>
        /// TableName and the Field strings are public, static and not readonly. GetFrom reads them
        /// each time it runs, so assigning a new value here changes the column lookup for every
        /// instance loaded afterwards.
        /// </summary>
        public static string TableName = "CardTypeOnAccount";
        public static string FieldId = "Id";
        public static string FieldCode = "Code";
        public static string FieldName = "Name";
        public static string FieldAccountID = "AccountID";
        public static string FieldKind_No = "Kind_No";
        public static string FieldAddMoney = "AddMoney";
        public static string FieldEnabled = "Enabled";
        public static string FieldDeletionStateCode = "DeletionStateCode";
        public static string FieldSortCode = "SortCode";
        public static string FieldDescription = "Description";
        public static string FieldCreateOn = "CreateOn";
        public static string FieldCreateUserId = "CreateUserId";
        public static string FieldCreateBy = "CreateBy";
        public static string FieldModifiedOn = "ModifiedOn";
        public static string FieldModifiedUserId = "ModifiedUserId";
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// The first argument of each ColumnAttribute repeats the matching Field string by hand, so
        /// renaming a column means editing both places.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        [ColumnAttribute("Code", "编号")]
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

        [ColumnAttribute("Name", "名称")]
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
        /// Holds the AccountID column, read through ConvertToInt like the other integer columns.
        /// </summary>
        [ColumnAttribute("AccountID", "账户ID")]
        public int? AccountID
        {
            get
            {
                return accountId;
            }

            set
            {
                accountId = value;
            }
        }

        [ColumnAttribute("Kind_No", "票类ID")]
        public int? Kind_No
        {
            get
            {
                return kindNo;
            }

            set
            {
                kindNo = value;
            }
        }

        /// <summary>
        /// AddMoney is the only decimal column and is the only one read through ConvertToDecimal.
        /// </summary>
        [ColumnAttribute("AddMoney", "赠送金额")]
        public decimal? AddMoney
        {
            get
            {
                return addMoney;
            }

            set
            {
                addMoney = value;
            }
        }

        [ColumnAttribute("Enabled", "有效")]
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

        [ColumnAttribute("DeletionStateCode", "删除标记")]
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

        [ColumnAttribute("SortCode", "排序码")]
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

        [ColumnAttribute("Description", "备注")]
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

        [ColumnAttribute("CreateOn", "创建日期")]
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

        [ColumnAttribute("CreateUserId", "创建用户主键")]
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

        [ColumnAttribute("CreateBy", "创建用户")]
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

        [ColumnAttribute("ModifiedOn", "修改日期")]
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

        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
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

        [ColumnAttribute("ModifiedBy", "修改用户")]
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
        #region  构造函数
        /// <summary>
        /// Leaves every property null so the caller can fill them one by one.
        /// </summary>
        public CardTypeOnAccountEntity()
        {
        }

        /// <summary>
        /// Loads through GetFrom. The DataRow indexer throws ArgumentException if any Field name is
        /// not a column of the row's table, so the row must carry all sixteen columns.
        /// </summary>
        public CardTypeOnAccountEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a record, that is after Read returned true,
        /// because GetFrom reads the current record by column name.
        /// </summary>
        public CardTypeOnAccountEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The return value of GetSingle is discarded here. With a null or empty table the
        /// constructor still yields an object, and every property on it is null.
        /// </summary>
        public CardTypeOnAccountEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        #endregion

        #region  单实体
        /// <summary>
        /// Fills this instance from the first row and returns it. It returns null when the table is
        /// null or has no rows, and in that case the instance is left untouched.
        /// </summary>
        public CardTypeOnAccountEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return null;
            }

            // For example, a table with zero rows returns null at once, and no column lookups
            // happen.
            if (dataTable.Rows.Count == 0)
            {
                return null;
            }

            else
            {
                // The break after the first GetFrom means only row 0 is read. A table with three
                // rows loads row 0, and rows 1 and 2 are ignored.
                foreach (DataRow dr in dataTable.Rows)
                {
                    GetFrom(dr);
                    break;
                }

                // Returning this lets a caller write entity.GetSingle(table) and use the result as
                // the entity when a row existed.
                return this;
            }
        }

        #endregion

        #region  多实体
        /// <summary>
        /// Does not read or change the instance it is called on. It creates one new entity per row
        /// through the DataRow constructor, in row order. A table with three rows gives a list of
        /// three, and an empty table gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<CardTypeOnAccountEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<CardTypeOnAccountEntity> entitys = new System.Collections.Generic.List<CardTypeOnAccountEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                entitys.Add(new CardTypeOnAccountEntity(dr));
            }

            return entitys;
        }

        #endregion

        #region  获取DataRow里的值
        /// <summary>
        /// Assigns every property, so a reused instance keeps nothing from an earlier load. The
        /// helper used depends on the column type: ConvertToInt for integers, ConvertToDecimal for
        /// AddMoney, ConvertToDateTime for dates and ConvertToString for text. It returns this so
        /// calls can be chained.
        /// </summary>
        public CardTypeOnAccountEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            AccountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldAccountID]);
            Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_No]);
            AddMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAddMoney]);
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
        /// Mirrors the DataRow overload line for line. A new column needs a field, a Field name, a
        /// property and a matching line in both GetFrom methods, or the two load paths will
        /// disagree.
        /// </summary>
        public CardTypeOnAccountEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            AccountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldAccountID]);
            Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_No]);
            AddMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAddMoney]);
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
    }
}
