/*
 * Holds one catering detail record as a serializable object with 32 properties, each backed by a
 * private field and paired with a public static string naming its database column. Data flows one
 * way: a DataRow, the current record of an IDataReader, or the first row of a DataTable is read
 * column by column through the BaseBusinessLogic converters into the properties. The constructors
 * are thin wrappers over GetFrom and GetSingle, while GetList builds a separate new entity for
 * each row. No property checks its value, so keeping the amount and count fields consistent is up
 * to the callers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
  ///<summary>
  /// 餐饮信息表实体类
  ///</summary>
  [Serializable]
  public class CateringDetailEntity : BaseEntity
  {
    /// <summary>
    /// Backing fields, one per property; the setters store values unchanged, so null, zero or
    /// negative amounts and counts are all kept as given.
    /// </summary>
    private string id;
    private string code;
    private string name;
    private string mainBill;
    private string tableID;
    private int? ticketno;
    /// <summary>
    /// Money uses decimal?, so sums of prices and amounts avoid binary floating-point rounding, and
    /// null stays distinct from 0.
    /// </summary>
    private decimal? price;
    private int? saleCount;
    private int? saleType;
    /// <summary>
    /// Nullable so a record can exist without this time set; no time-zone conversion happens
    /// anywhere in this class.
    /// </summary>
    private DateTime? orderTime;
    private int? billState;
    private decimal? willMoney;
    private decimal? freeMoney;
    private decimal? discountMoney;
    private decimal? discountMoney2;
    private decimal? recMoney;
    private decimal? discount;
    private int? orderno;
    private string backOrderno;
    private int? sate;
    private string cancelReason;
    private string shopID;
    private string description;
    private int? enabled;
    private int? deletionStateCode;
    private int? sortCode;
    private DateTime? createOn;
    private string createUserId;
    private string createBy;
    private DateTime? modifiedOn;
    private string modifiedUserId;
    private string modifiedBy;
    
    /// <summary>
    /// These names are public static and not readonly, so assigning a new value at run time changes
    /// which column every later GetFrom call reads, for all instances at once.
    /// </summary>
    [NonSerialized]    
    public static string TableName = @"CateringDetail";
   
    [NonSerialized]    
    public static bool keyIsIdentity = false;
  
    /// <summary>
    /// Each Field string is the key passed to the DataRow and IDataReader indexers in GetFrom, so
    /// it must name a column present in the source; every one of the 32 is read on each call.
    /// </summary>
    [NonSerialized]    
    public static string FieldId = @"Id";
    
    [NonSerialized]    
    public static string FieldCode = @"Code";
    
    [NonSerialized]    
    public static string FieldName = @"Name";
    
    [NonSerialized]    
    public static string FieldMainBill = @"MainBill";
    
    [NonSerialized]    
    public static string FieldTableID = @"TableID";
    
    [NonSerialized]    
    public static string FieldTicketno = @"Ticketno";
    
    [NonSerialized]    
    public static string FieldPrice = @"Price";
    
    [NonSerialized]    
    public static string FieldSaleCount = @"SaleCount";
    
    [NonSerialized]    
    public static string FieldSaleType = @"SaleType";
    
    [NonSerialized]    
    public static string FieldOrderTime = @"OrderTime";
    
    [NonSerialized]    
    public static string FieldBillState = @"BillState";
    
    [NonSerialized]    
    public static string FieldWillMoney = @"WillMoney";
    
    [NonSerialized]    
    public static string FieldFreeMoney = @"FreeMoney";
    
    [NonSerialized]    
    public static string FieldDiscountMoney = @"DiscountMoney";
    
    [NonSerialized]    
    public static string FieldDiscountMoney2 = @"DiscountMoney2";
    
    [NonSerialized]    
    public static string FieldRecMoney = @"RecMoney";
    
    [NonSerialized]    
    public static string FieldDiscount = @"Discount";
    
    [NonSerialized]    
    public static string FieldOrderno = @"Orderno";
    
    [NonSerialized]    
    public static string FieldBackOrderno = @"BackOrderno";
    
    /// <summary>
    /// Spelled Sate here and in the property, and GetFrom reads the column under this same
    /// spelling.
    /// </summary>
    [NonSerialized]    
    public static string FieldSate = @"Sate";
    
    [NonSerialized]    
    public static string FieldCancelReason = @"CancelReason";
    
    [NonSerialized]    
    public static string FieldShopID = @"ShopID";
    
    [NonSerialized]    
    public static string FieldDescription = @"Description";
    
    [NonSerialized]    
    public static string FieldEnabled = @"Enabled";
    
    [NonSerialized]    
    public static string FieldDeletionStateCode = @"DeletionStateCode";
    
    [NonSerialized]    
    public static string FieldSortCode = @"SortCode";
    
    [NonSerialized]    
    public static string FieldCreateOn = @"CreateOn";
    
    [NonSerialized]    
    public static string FieldCreateUserId = @"CreateUserId";
    
    [NonSerialized]    
    public static string FieldCreateBy = @"CreateBy";
    
    [NonSerialized]    
    public static string FieldModifiedOn = @"ModifiedOn";
    
    [NonSerialized]    
    public static string FieldModifiedUserId = @"ModifiedUserId";
    
    [NonSerialized]    
    public static string FieldModifiedBy = @"ModifiedBy";
    /// <summary>
    /// 主键
    /// </summary>
    [Column("Id", "主键")]
    public string Id
    {
      get
      {        
        return id;
      }
      set
      {
        // Plain assignment with no trimming or null check; GetFrom sets this first, from the
        // FieldId column.
        id=value;
      }
    }   
    /// <summary>
    /// 规格组合ID
    /// </summary>
    [Column("Code", "规格组合ID")]
    public string Code
    {
      get
      {        
        return code;
      }
      set
      {
        code=value;
      }
    }   
    /// <summary>
    /// 名称
    /// </summary>
    [Column("Name", "名称")]
    public string Name
    {
      get
      {        
        return name;
      }
      set
      {
        name=value;
      }
    }   
    /// <summary>
    /// 餐饮主表
    /// </summary>
    [Column("MainBill", "餐饮主表")]
    public string MainBill
    {
      get
      {        
        return mainBill;
      }
      set
      {
        mainBill=value;
      }
    }   
    /// <summary>
    /// 桌子ID
    /// </summary>
    [Column("TableID", "桌子ID")]
    public string TableID
    {
      get
      {        
        return tableID;
      }
      set
      {
        tableID=value;
      }
    }   
    /// <summary>
    /// 商品ID
    /// </summary>
    [Column("Ticketno", "商品ID")]
    public int? Ticketno
    {
      get
      {        
        return ticketno;
      }
      set
      {
        // int? lets the property hold no value; any int, including 0 or negative, is accepted.
        ticketno=value;
      }
    }   
    /// <summary>
    /// 商品价格
    /// </summary>
    [Column("Price", "商品价格")]
    public decimal? Price
    {
      get
      {        
        return price;
      }
      set
      {
        price=value;
      }
    }   
    /// <summary>
    /// 购买数量
    /// </summary>
    [Column("SaleCount", "购买数量")]
    public int? SaleCount
    {
      get
      {        
        return saleCount;
      }
      set
      {
        saleCount=value;
      }
    }   
    /// <summary>
    /// 类型
    /// </summary>
    [Column("SaleType", "类型")]
    public int? SaleType
    {
      get
      {        
        return saleType;
      }
      set
      {
        saleType=value;
      }
    }   
    /// <summary>
    /// 点餐时间
    /// </summary>
    [Column("OrderTime", "点餐时间")]
    public DateTime? OrderTime
    {
      get
      {        
        return orderTime;
      }
      set
      {
        // Stored as given, with no comparison against CreateOn or ModifiedOn.
        orderTime=value;
      }
    }   
    /// <summary>
    /// 打包
    /// </summary>
    [Column("BillState", "打包")]
    public int? BillState
    {
      get
      {        
        return billState;
      }
      set
      {
        billState=value;
      }
    }   
    /// <summary>
    /// 应收金额
    /// </summary>
    [Column("WillMoney", "应收金额")]
    public decimal? WillMoney
    {
      get
      {        
        return willMoney;
      }
      set
      {
        // Not recomputed from Price and SaleCount; the stored amount is whatever the caller or the
        // row supplies, e.g. Price 12.5 and SaleCount 2 do not force this to 25.
        willMoney=value;
      }
    }   
    /// <summary>
    /// 赠送金额
    /// </summary>
    [Column("FreeMoney", "赠送金额")]
    public decimal? FreeMoney
    {
      get
      {        
        return freeMoney;
      }
      set
      {
        freeMoney=value;
      }
    }   
    /// <summary>
    /// 优惠金额
    /// </summary>
    [Column("DiscountMoney", "优惠金额")]
    public decimal? DiscountMoney
    {
      get
      {        
        return discountMoney;
      }
      set
      {
        discountMoney=value;
      }
    }   
    /// <summary>
    /// 已退优惠
    /// </summary>
    [Column("DiscountMoney2", "已退优惠")]
    public decimal? DiscountMoney2
    {
      get
      {        
        return discountMoney2;
      }
      set
      {
        discountMoney2=value;
      }
    }   
    /// <summary>
    /// 实收金额
    /// </summary>
    [Column("RecMoney", "实收金额")]
    public decimal? RecMoney
    {
      get
      {        
        return recMoney;
      }
      set
      {
        // Independent of WillMoney, FreeMoney and DiscountMoney in this class; any relation
        // between them must be kept by the code that sets them.
        recMoney=value;
      }
    }   
    /// <summary>
    /// 退菜金额
    /// </summary>
    [Column("Discount", "退菜金额")]
    public decimal? Discount
    {
      get
      {        
        return discount;
      }
      set
      {
        discount=value;
      }
    }   
    /// <summary>
    /// 结账单号
    /// </summary>
    [Column("Orderno", "结账单号")]
    public int? Orderno
    {
      get
      {        
        return orderno;
      }
      set
      {
        orderno=value;
      }
    }   
    /// <summary>
    /// 退款单号
    /// </summary>
    [Column("BackOrderno", "退款单号")]
    public string BackOrderno
    {
      get
      {        
        return backOrderno;
      }
      set
      {
        // Held as a string while Orderno is int?, so comparing the two needs a conversion.
        backOrderno=value;
      }
    }   
    /// <summary>
    /// 退回数量
    /// </summary>
    [Column("Sate", "退回数量")]
    public int? Sate
    {
      get
      {        
        return sate;
      }
      set
      {
        // Nothing compares this count with SaleCount, so a value above the sold count is stored as
        // is.
        sate=value;
      }
    }   
    /// <summary>
    /// 取消退回原因
    /// </summary>
    [Column("CancelReason", "取消退回原因")]
    public string CancelReason
    {
      get
      {        
        return cancelReason;
      }
      set
      {
        cancelReason=value;
      }
    }   
    /// <summary>
    /// 所属门店
    /// </summary>
    [Column("ShopID", "所属门店")]
    public string ShopID
    {
      get
      {        
        return shopID;
      }
      set
      {
        shopID=value;
      }
    }   
    /// <summary>
    /// 备注
    /// </summary>
    [Column("Description", "备注")]
    public string Description
    {
      get
      {        
        return description;
      }
      set
      {
        description=value;
      }
    }   
    /// <summary>
    /// 打印进度
    /// </summary>
    [Column("Enabled", "打印进度")]
    public int? Enabled
    {
      get
      {        
        return enabled;
      }
      set
      {
        // Any int is stored, not only 0 or 1.
        enabled=value;
      }
    }   
    /// <summary>
    /// 删除标记
    /// </summary>
    [Column("DeletionStateCode", "删除标记")]
    public int? DeletionStateCode
    {
      get
      {        
        return deletionStateCode;
      }
      set
      {
        deletionStateCode=value;
      }
    }   
    /// <summary>
    /// 排序码
    /// </summary>
    [Column("SortCode", "排序码")]
    public int? SortCode
    {
      get
      {        
        return sortCode;
      }
      set
      {
        sortCode=value;
      }
    }   
    /// <summary>
    /// 创建日期
    /// </summary>
    [Column("CreateOn", "创建日期")]
    public DateTime? CreateOn
    {
      get
      {        
        return createOn;
      }
      set
      {
        // Audit values are set only by callers or by GetFrom; this class never stamps the current
        // time or user itself.
        createOn=value;
      }
    }   
    /// <summary>
    /// 创建用户主键
    /// </summary>
    [Column("CreateUserId", "创建用户主键")]
    public string CreateUserId
    {
      get
      {        
        return createUserId;
      }
      set
      {
        createUserId=value;
      }
    }   
    /// <summary>
    /// 创建用户
    /// </summary>
    [Column("CreateBy", "创建用户")]
    public string CreateBy
    {
      get
      {        
        return createBy;
      }
      set
      {
        createBy=value;
      }
    }   
    /// <summary>
    /// 修改日期
    /// </summary>
    [Column("ModifiedOn", "修改日期")]
    public DateTime? ModifiedOn
    {
      get
      {        
        return modifiedOn;
      }
      set
      {
        modifiedOn=value;
      }
    }   
    /// <summary>
    /// 修改用户主键
    /// </summary>
    [Column("ModifiedUserId", "修改用户主键")]
    public string ModifiedUserId
    {
      get
      {        
        return modifiedUserId;
      }
      set
      {
        modifiedUserId=value;
      }
    }   
    /// <summary>
    /// 修改用户
    /// </summary>
    [Column("ModifiedBy", "修改用户")]
    public string ModifiedBy
    {
      get
      {        
        return modifiedBy;
      }
      set
      {
        modifiedBy=value;
      }
    }  
    
    #region 构造函数
    /// <summary>
    /// Leaves every property null, for building a record in code or for filling it later through
    /// GetFrom.
    /// </summary>
    public CateringDetailEntity()
    {}  

    /// <summary>
    /// 初始化信息表实体类
    /// </summary>
    /// <param name = "dataRow">包含初始化信息的数据行</param>
    public CateringDetailEntity(DataRow dataRow) 
    {
      // Fills all 32 properties from the row; GetFrom returns this same object, so its result is
      // simply discarded.
      GetFrom(dataRow);        
    }    
    
    /// <summary>
    /// 初始化信息表实体类
    /// </summary>
    /// <param name = "dataReader">包含初始化信息的数据读取器</param>
    public CateringDetailEntity(IDataReader dataReader) 
    {
      // Reads the reader's current record, so the caller must already have called Read and got
      // true; the reader is neither advanced nor closed here.
      GetFrom(dataReader);        
    }
    
    /// <summary>
    /// 初始化信息表实体类
    /// </summary>
    /// <param name = "dataTable">包含初始化信息的数据表</param>
    public CateringDetailEntity(DataTable dataTable) 
    {
      // A constructor cannot pass on GetSingle's null, so a null or empty table yields an entity
      // with every property null rather than no entity; e.g. a DataTable with 0 rows gives an
      // object whose Id is null.
      GetSingle(dataTable);        
    }
    #endregion

    #region 公共方法
    /// <summary>
    /// 获取单个实体类对象
    /// </summary>
    /// <param name="dataTable">包含初始化信息的数据表</param>
    /// <returns>信息表实体类对象</returns>	
    public CateringDetailEntity GetSingle(DataTable dataTable)
    {
      // Returns null without touching any field when there is no row, so if called on an already
      // filled object the old values stay.
      if(dataTable == null || dataTable.Rows.Count == 0) return null;
      
      // The loop with an immediate break reads only the first row; with 3 rows, rows 2 and 3 are
      // ignored.
      foreach (DataRow dataRow in dataTable.Rows) 
      {
        GetFrom(dataRow); 
        break;         
      }
      // Returns this, the same instance it was called on, not a copy.
      return this;
    }
    
    /// <summary>
    /// 获取多个CateringDetailEntity对象
    /// </summary>
    /// <param name="dataTable">CateringDetail数据表</param>
    /// <returns>CateringDetailEntity数组</returns>
    public List<CateringDetailEntity> GetList(DataTable dataTable)
    {
		// Neither reads nor changes this object; each row becomes a new entity through the DataRow
		// constructor.
		List<CateringDetailEntity> list = new List<CateringDetailEntity>();
		// A null table makes dataTable.Rows throw NullReferenceException, unlike GetSingle which
		// returns null; an empty table returns an empty list.
		foreach(DataRow dataRow in dataTable.Rows)
		{         
			// Entities are separate objects in table row order, so changing one list item does not
			// affect another.
			list.Add(new CateringDetailEntity(dataRow));
		}
		return	list;
    }       
    
    /// <summary>
    /// 获取信息表实体类
    /// </summary>
    /// <param name = "dataRow">包含初始化信息的数据行</param>
    /// <returns>信息表实体类</returns>
    public CateringDetailEntity GetFrom(DataRow dataRow) 
    {
      // Each column is looked up by its Field string; the DataRow indexer throws ArgumentException
      // if the table lacks that column, and then properties assigned earlier in this method keep
      // their new values while later ones keep their old.
      Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);            
      Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);      
      Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);      
      MainBill = BaseBusinessLogic.ConvertToString(dataRow[FieldMainBill]);      
      TableID = BaseBusinessLogic.ConvertToString(dataRow[FieldTableID]);            
      // Numeric, money and date columns go through ConvertToInt, ConvertToDecimal and
      // ConvertToDateTime, whose results are assigned straight to the nullable properties.
      Ticketno = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketno]);            
      Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);            
      SaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleCount]);            
      SaleType = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleType]);            
      OrderTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOrderTime]);            
      BillState = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillState]);            
      WillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWillMoney]);            
      FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFreeMoney]);            
      DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDiscountMoney]);            
      DiscountMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDiscountMoney2]);            
      RecMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRecMoney]);            
      Discount = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDiscount]);            
      Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);            
      BackOrderno = BaseBusinessLogic.ConvertToString(dataRow[FieldBackOrderno]);            
      Sate = BaseBusinessLogic.ConvertToInt(dataRow[FieldSate]);      
      CancelReason = BaseBusinessLogic.ConvertToString(dataRow[FieldCancelReason]);      
      ShopID = BaseBusinessLogic.ConvertToString(dataRow[FieldShopID]);      
      Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);            
      Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);            
      DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);            
      SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);            
      CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);      
      CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);      
      CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);            
      ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);      
      ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);      
      ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);      
      // Returning this lets a caller chain, as in new CateringDetailEntity().GetFrom(row).
      return this;      
    }
    
    /// <summary>
    /// 获取信息表实体类
    /// </summary>
    /// <param name = "dataReader">包含初始化信息的数据读取器</param>
    /// <returns>信息表实体类</returns>    
    public CateringDetailEntity GetFrom(IDataReader dataReader) 
    {
      // Mirrors the DataRow overload column for column with the same converters, so a column added
      // to one must be added to the other and to the Field strings to keep both in step.
      Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);            
      Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);      
      Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);      
      MainBill = BaseBusinessLogic.ConvertToString(dataReader[FieldMainBill]);      
      TableID = BaseBusinessLogic.ConvertToString(dataReader[FieldTableID]);            
      Ticketno = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketno]);            
      Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);            
      SaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleCount]);            
      SaleType = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleType]);            
      OrderTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOrderTime]);            
      BillState = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillState]);            
      WillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWillMoney]);            
      FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFreeMoney]);            
      DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDiscountMoney]);            
      DiscountMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDiscountMoney2]);            
      RecMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRecMoney]);            
      Discount = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDiscount]);            
      Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);            
      BackOrderno = BaseBusinessLogic.ConvertToString(dataReader[FieldBackOrderno]);            
      Sate = BaseBusinessLogic.ConvertToInt(dataReader[FieldSate]);      
      CancelReason = BaseBusinessLogic.ConvertToString(dataReader[FieldCancelReason]);      
      ShopID = BaseBusinessLogic.ConvertToString(dataReader[FieldShopID]);      
      Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);            
      Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);            
      DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);            
      SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);            
      CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);      
      CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);      
      CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);            
      ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);      
      ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);      
      ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);      
      // The reader stays on the same record; the caller moves on with Read before filling the next
      // entity.
      return this;      
    }
    #endregion    
  }
}
