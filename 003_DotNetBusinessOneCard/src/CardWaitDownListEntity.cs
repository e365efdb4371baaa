/*
 * Maps one row of the CardWaitDownList table onto a serializable object with one nullable property
 * per column. Besides the shared bookkeeping columns, it carries Cardno, EquiID, IsDown and
 * DownLoadTimes. A row, an open data reader or a whole table can be passed to a constructor, which
 * hands it to GetFrom or GetSingle. GetFrom reads each column by the name held in the matching
 * static Field string and converts it with the BaseBusinessLogic helper for that column's type.
 * GetSingle loads only the first row into the current instance, and GetList builds one entity per
 * row. The column names are static and shared by every instance, so all loading paths depend on
 * them.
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
    public class CardWaitDownListEntity : BaseEntity
    {
        /// <summary>
        /// Every backing field is nullable, so a freshly constructed entity starts with all values
        /// null until GetFrom assigns them.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private string cardno;
        private string equiId;
        private int? isDown;
        private int? sortCode;
        private int? deletionStateCode;
        private int? enabled;
        private string description;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        /// <summary>
        /// downLoadTimes is declared after the audit fields and is also read last in both GetFrom
        /// methods. Its position does not affect lookups, because columns are found by name.
        /// </summary>
        private int? downLoadTimes;
        /// <summary>
        /// TableName and the Field strings are public, static and not readonly. GetFrom reads them
        /// each time it runs, so reassigning one changes the column lookup for every instance
        /// loaded afterwards.
        /// </summary>
        public static string TableName = "CardWaitDownList";
        public static string FieldId = "Id";
        public static string FieldCode = "Code";
        public static string FieldName = "Name";
        public static string FieldCardno = "Cardno";
        public static string FieldEquiID = "EquiID";
        public static string FieldIsDown = "IsDown";
        public static string FieldSortCode = "SortCode";
        public static string FieldDeletionStateCode = "DeletionStateCode";
        public static string FieldEnabled = "Enabled";
        public static string FieldDescription = "Description";
        public static string FieldCreateOn = "CreateOn";
        public static string FieldCreateUserId = "CreateUserId";
        public static string FieldCreateBy = "CreateBy";
        public static string FieldModifiedOn = "ModifiedOn";
        public static string FieldModifiedUserId = "ModifiedUserId";
        public static string FieldModifiedBy = "ModifiedBy";
        public static string FieldDownLoadTimes = "DownLoadTimes";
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
        /// Cardno and EquiID are held as strings and read through ConvertToString, so their text is
        /// kept as the database returns it.
        /// </summary>
        [ColumnAttribute("Cardno", "卡号")]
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

        [ColumnAttribute("EquiID", "设备ID")]
        public string EquiID
        {
            get
            {
                return equiId;
            }

            set
            {
                equiId = value;
            }
        }

        /// <summary>
        /// IsDown, like DownLoadTimes and Enabled, is an integer column read through ConvertToInt.
        /// </summary>
        [ColumnAttribute("IsDown", "下载成功标志")]
        public int? IsDown
        {
            get
            {
                return isDown;
            }

            set
            {
                isDown = value;
            }
        }

        [ColumnAttribute("SortCode", "顺序码")]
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

        [ColumnAttribute("Enabled", "有效（0为解挂,1挂失）")]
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

        /// <summary>
        /// DownLoadTimes is read like the other integer columns. A row without this column makes
        /// the DataRow overload of GetFrom throw.
        /// </summary>
        [ColumnAttribute("DownLoadTimes", "重试下载次数")]
        public int? DownLoadTimes
        {
            get
            {
                return downLoadTimes;
            }

            set
            {
                downLoadTimes = value;
            }
        }
        #region  构造函数
        /// <summary>
        /// Leaves every property null so the caller can fill them one by one.
        /// </summary>
        public CardWaitDownListEntity()
        {
        }

        /// <summary>
        /// Loads through GetFrom. The DataRow indexer throws ArgumentException if any Field name is
        /// missing from the row's table, so the row must carry all seventeen columns.
        /// </summary>
        public CardWaitDownListEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a record, that is after Read returned true,
        /// because GetFrom reads the current record by column name.
        /// </summary>
        public CardWaitDownListEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The return value of GetSingle is discarded here. With a null or empty table the
        /// constructor still yields an object, and every property on it is null.
        /// </summary>
        public CardWaitDownListEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        #endregion

        #region  单实体
        /// <summary>
        /// Fills this instance from the first row and returns it. It returns null when the table is
        /// null or has no rows, and in that case the instance is left untouched.
        /// </summary>
        public CardWaitDownListEntity GetSingle(DataTable dataTable)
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
                // The break after the first GetFrom means only row 0 is read. A table with five
                // rows loads row 0, and rows 1 to 4 are ignored.
                foreach (DataRow dr in dataTable.Rows)
                {
                    GetFrom(dr);
                    break;
                }

                // Returning this lets a caller use the result of GetSingle directly as the loaded
                // entity when a row existed.
                return this;
            }
        }

        #endregion

        #region  多实体
        /// <summary>
        /// Does not read or change the instance it is called on. It creates one new entity per row
        /// through the DataRow constructor, in row order. A table with two rows gives a list of
        /// two, and an empty table gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<CardWaitDownListEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<CardWaitDownListEntity> entitys = new System.Collections.Generic.List<CardWaitDownListEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                entitys.Add(new CardWaitDownListEntity(dr));
            }

            return entitys;
        }

        #endregion

        #region  获取DataRow里的值
        /// <summary>
        /// Assigns every property, so a reused instance keeps nothing from an earlier load. The
        /// helper used depends on the column type: ConvertToInt for integers, ConvertToDateTime for
        /// dates and ConvertToString for text, including Cardno and EquiID. It returns this so
        /// calls can be chained.
        /// </summary>
        public CardWaitDownListEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            EquiID = BaseBusinessLogic.ConvertToString(dataRow[FieldEquiID]);
            IsDown = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsDown]);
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
            // DownLoadTimes is the last assignment. A new column would go in the same way, with a
            // matching line in the IDataReader overload.
            DownLoadTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldDownLoadTimes]);

            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload line for line. A new column needs a field, a Field name, a
        /// property and a matching line in both GetFrom methods, or the two load paths will fill
        /// different sets of properties.
        /// </summary>
        public CardWaitDownListEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            EquiID = BaseBusinessLogic.ConvertToString(dataReader[FieldEquiID]);
            IsDown = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsDown]);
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
            // The reader's string indexer looks the column up by name, so DownLoadTimes must be
            // present in the query's result set.
            DownLoadTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldDownLoadTimes]);

            return this;
        }
        #endregion
    }
}
