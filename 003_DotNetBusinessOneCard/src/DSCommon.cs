/*
 * Static helpers for selling tickets. Two identities, one per BaseUser Title ('1' and '2'), are
 * built on first read and cached in static fields. Each is loaded from BaseUser, or created
 * through UserService when missing. It is then given the merchant of this machine's terminal and
 * the venue code and key from SystemInfo. The device code comes from the computer name in
 * tequip_ini, and the merchant ID from that code, falling back to "1". CheckStock first checks the
 * merchant's right to sell a ticket kind by VIPMode, then checks stock by StockType. Smaller
 * helpers compute a CRC check byte over hex text, an MD5 hex digest and an order number.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using DotNet.Business;
using DotNet.Utilities;
using System.Data;

namespace DotNet.Business.OneCard
{
    public class DSCommon
    {
         /// <summary>
         /// Cached identity for DSUserInfo. It stays null until the first read, and is set back to
         /// null only when SystemInfo has no row.
         /// </summary>
         static  BaseUserInfo _DSUserInfo = null;

        /// <summary>
        /// 电商售票的用户信息
        /// </summary>
        public static BaseUserInfo DSUserInfo
        {
            get
            {
                // Only the first read queries the database. Later reads return the same instance,
                // so later changes to BaseUser, MerchantInfo or SystemInfo are not seen through
                // it.
                if (_DSUserInfo == null)
                {
                    // The field is assigned before any lookup runs. If a later step throws, other
                    // than the SystemInfo check that resets it, the next read returns this partly
                    // filled object. These placeholder values are overwritten below with the
                    // stored or newly added user's values.
                    _DSUserInfo = new BaseUserInfo();
                    _DSUserInfo.Id = "0";
                    _DSUserInfo.RealName = "电商售票";
                    _DSUserInfo.UserName = "电商售票";

                    String strState = string.Empty;
                    String strMessage = string.Empty;

                    // The user is identified by Title '1' on a live row. If several match, the
                    // first row is used.
                    DataTable dt1 = DBServiceHelper.businessDbHelper.Fill(" select * from BaseUser a where ISNULL(a.Title,'')='1' and ISNULL(DeletionStateCode,0)=0");
                    BaseUserEntity tmpEntity = null;

                    if (dt1 == null || dt1.Rows.Count == 0)
                    {
                        tmpEntity = new BaseUserEntity();
                        tmpEntity.Code = StringUtil.GetNewObjId();
                        tmpEntity.RealName = "电商售票";
                        tmpEntity.UserName = tmpEntity.RealName;
                        tmpEntity.QuickQuery = tmpEntity.RealName;
                        tmpEntity.RoleId = "0";
                        tmpEntity.SecurityLevel = 0;
                        tmpEntity.Enabled = 1;
                        // The generated Code doubles as the password of the created user.
                        tmpEntity.UserPassword = tmpEntity.Code;
                        tmpEntity.LogOnCount = 0;
                        tmpEntity.IsStaff = 0;
                        tmpEntity.UserOnLine = 0;
                        tmpEntity.IsVisible = 1;
                        tmpEntity.Enabled = 1;
                        tmpEntity.DeletionStateCode = 0;
                        tmpEntity.Description = tmpEntity.RealName;
                        tmpEntity.Title = "1";
                        tmpEntity.IsAdmin = 0;
                        // AddUser returns the new id, which is kept only when the state equals
                        // StatusCode.OKAdd.
                        string str = DotNetService.Instance.UserService.AddUser(tmpEntity, out strState, out strMessage);

                        if (strState == StatusCode.OKAdd.ToString())
                        {
                            tmpEntity.Id = str;
                        }
                        else
                        {
                            // On failure the error is only logged. The entity keeps no Id from
                            // AddUser, and that Id is still copied into the cached identity below.
                            Log.Info("添加用户[电商售票]失败：", strMessage);
                        }
                    }
                    else
                    {
                        tmpEntity = new BaseUserEntity(dt1.Rows[0]);
                    }

                    if (tmpEntity != null)
                    {
                        _DSUserInfo.Id = tmpEntity.Id;
                        _DSUserInfo.RealName = tmpEntity.RealName;
                        _DSUserInfo.UserName = tmpEntity.UserName;

                        // An unregistered computer yields an empty code, which is still looked up
                        // as Code='' in tequip_ini. With no match, the merchant ID falls back to
                        // "1".
                        string tmpEquipcode = GetDeviceCode();
                        string tmpMerchantInfoID = GetMerchantInfoID(tmpEquipcode);
                        DataTable tmpdt = DBServiceHelper.businessDbHelper.Fill("select  * from  MerchantInfo where isnull(DeletionStateCode,0) =0 and id ='" + Common.SqlValue(tmpMerchantInfoID) + "'");
                        // If the merchant row is missing or deleted, EquipCode, MerchantID and
                        // MerchantNM stay unset on the cached identity.
                        if (tmpdt != null && tmpdt.Rows.Count > 0)
                        {
                            _DSUserInfo.EquipCode = tmpEquipcode;
                            _DSUserInfo.MerchantID = Convert.ToInt32(tmpdt.Rows[0]["id"]);
                            _DSUserInfo.MerchantNM = tmpdt.Rows[0]["name"].ToString();
                        }

                        // The venue code and key come from the first SystemInfo row; an empty
                        // table returns null here and the call throws without caching the user.
                        SystemInfoEntity tmpsysinfo = GetSystemInfo();
                        if (tmpsysinfo == null)
                        {
                            _DSUserInfo = null;
                            throw new InvalidOperationException("SystemInfo 没有数据");
                        }
                        _DSUserInfo.jingquCode = tmpsysinfo.Code;
                        // The SystemInfo Name column is what becomes jingquKey.
                        _DSUserInfo.jingquKey = tmpsysinfo.Name;
                    }

                    return _DSUserInfo;
                }
                else
                    return _DSUserInfo;
            }
        }

        /// <summary>
        /// Cached identity for GateUserInfo, filled the same way as _DSUserInfo but from the
        /// BaseUser row with Title '2'.
        /// </summary>
        static BaseUserInfo _gateUserInfo = null;

        /// <summary>
        /// 闸机的用户信息
        /// </summary>
        public static BaseUserInfo GateUserInfo
        {
            get
            {
                if (_gateUserInfo == null)
                {
                    // As in DSUserInfo, the field holds this placeholder before the lookups. An
                    // exception in a later step, other than the SystemInfo check, leaves it cached
                    // in this state.
                    _gateUserInfo = new BaseUserInfo();
                    _gateUserInfo.Id = "0";
                    _gateUserInfo.RealName = "设备消费";
                    _gateUserInfo.UserName = "设备消费";

                    String strState = string.Empty;
                    String strMessage = string.Empty;

                    DataTable dt1 = DBServiceHelper.businessDbHelper.Fill(" select * from BaseUser a where ISNULL(a.Title,'')='2' and ISNULL(DeletionStateCode,0)=0");
                    BaseUserEntity tmpEntity = null;

                    // Only the row count is tested here, so a null table from Fill throws at this
                    // line.
                    if (dt1.Rows.Count < 1)
                    {
                        tmpEntity = new BaseUserEntity();
                        tmpEntity.Code = StringUtil.GetNewObjId();
                        tmpEntity.RealName = "设备消费";
                        tmpEntity.UserName = tmpEntity.RealName;
                        tmpEntity.QuickQuery = tmpEntity.RealName;
                        tmpEntity.RoleId = "0";
                        tmpEntity.SecurityLevel = 0;
                        tmpEntity.Enabled = 1;
                        tmpEntity.UserPassword = tmpEntity.Code;
                        tmpEntity.LogOnCount = 0;
                        tmpEntity.IsStaff = 0;
                        tmpEntity.UserOnLine = 0;
                        tmpEntity.IsVisible = 1;
                        tmpEntity.Enabled = 1;
                        tmpEntity.DeletionStateCode = 0;
                        tmpEntity.Description = tmpEntity.RealName;
                        tmpEntity.Title = "2";
                        tmpEntity.IsAdmin = 0;
                        string str = DotNetService.Instance.UserService.AddUser(tmpEntity, out strState, out strMessage);
                        if (strState == StatusCode.OKAdd.ToString())
                        {
                            tmpEntity.Id = str;
                        }
                        else
                        {
                            Log.Info("添加用户[设备消费]失败：", strMessage);
                        }
                    }
                    else
                    {
                        tmpEntity = new BaseUserEntity(dt1.Rows[0]);
                    }

                    if (tmpEntity != null)
                    {
                        _gateUserInfo.Id = tmpEntity.Id;
                        _gateUserInfo.RealName = tmpEntity.RealName;
                        _gateUserInfo.UserName = tmpEntity.UserName;

                        string tmpEquipcode = GetDeviceCode();
                        string tmpMerchantInfoID = GetMerchantInfoID(tmpEquipcode);
                        DataTable tmpdt = DBServiceHelper.businessDbHelper.Fill("select  * from  MerchantInfo where isnull(DeletionStateCode,0) =0 and id ='" + Common.SqlValue(tmpMerchantInfoID) + "'");
                        if (tmpdt != null && tmpdt.Rows.Count > 0)
                        {
                            _gateUserInfo.EquipCode = tmpEquipcode;
                            _gateUserInfo.MerchantID = Convert.ToInt32(tmpdt.Rows[0]["id"]);
                            _gateUserInfo.MerchantNM = tmpdt.Rows[0]["name"].ToString();
                        }

                        SystemInfoEntity tmpsysinfo = GetSystemInfo();
                        if (tmpsysinfo == null)
                        {
                            _gateUserInfo = null;
                            // Resetting before throwing makes the next read start the whole lookup
                            // again.
                            throw new InvalidOperationException("SystemInfo 没有数据");
                        }
                        _gateUserInfo.jingquCode = tmpsysinfo.Code;
                        _gateUserInfo.jingquKey = tmpsysinfo.Name;
                    }

                    return _gateUserInfo;
                }
                else
                    return _gateUserInfo;
            }
        }

        /// <summary>
        /// 根据站点ID，售票点号 获得售票员
        /// </summary>
        /// <returns></returns>
        public static BaseUserInfo 获取销售用户(string id, string Terminal)
        {
            // A new object is built on every call, with no caching. The user comes from
            // UserService by id, and a missing user or a null Id makes the method return null.
            BaseUserInfo userInfo = new BaseUserInfo();
            BaseUserEntity userEntity = DotNetService.Instance.UserService.GetEntity(BaseSystemInfo.UserInfo, id);
            if (userEntity != null && userEntity.Id != null)
            {
                userInfo.Id = userEntity.Id;
                userInfo.RealName = userEntity.RealName;
                userInfo.UserName = userEntity.UserName;
                userInfo.moneyAccountID = 0;

                // Terminal is used directly as the tequip_ini device code, not resolved from the
                // computer name.
                string tmpMerchantInfoID = GetMerchantInfoID(Terminal);
                DataTable dt = DBServiceHelper.businessDbHelper.Fill("select  * from  MerchantInfo where isnull(DeletionStateCode,0) =0 and id ='" + Common.SqlValue(tmpMerchantInfoID) + "'");
                if (dt != null && dt.Rows.Count > 0)
                {
                    userInfo.MerchantID = Convert.ToInt32(dt.Rows[0]["id"]);
                    userInfo.MerchantNM = dt.Rows[0]["name"].ToString();

                    // An empty or null moneyAccountId converts to "", which leaves moneyAccountID
                    // at 0.
                    if(dt.Rows[0]["moneyAccountId"].ToString()!="")
                    userInfo.moneyAccountID = Convert.ToInt32(dt.Rows[0]["moneyAccountId"]);
                }

                // SystemInfo must hold a row. Otherwise tmpsysinfo is null and the next line
                // throws.
                SystemInfoEntity tmpsysinfo = GetSystemInfo();
                userInfo.jingquCode = tmpsysinfo.Code;
                userInfo.jingquKey = tmpsysinfo.Name;

                return userInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// 身份证是否t黑名单
        /// </summary>
        /// <param name="idno"></param>
        /// <returns></returns>
        public static bool isblacklist(string idno)
        {
            // Returns true when any live ItemsAdmin row with code 'blacklist' has an ItemKey
            // exactly equal to idno.
            DataTable dt = DBServiceHelper.businessDbHelper.Fill("select  ItemKey,ItemValue  from  ItemsAdmin where code='blacklist' and ItemKey='" + Common.SqlValue(idno) + "' and ISNULL(DeletionStateCode,0)=0");
            if (dt != null && dt.Rows.Count > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// 根据设备编号获取售票站点
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static string GetMerchantInfoID(string code)
        {
            // Maps a device code to its merchant ID, using the first live tequip_ini row. No match
            // or any exception returns "1", and exceptions are also logged.
            try
            {
                string strSQL = "select  MerchantInfoID  from  tequip_ini where  Code='" + Common.SqlValue(code) + "'  and isnull(DeletionStateCode,0)=0";

                DataTable dt = DBServiceHelper.businessDbHelper.Fill(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["MerchantInfoID"].ToString();
                }
                else
                    return "1";
            }
            catch (Exception ex)
            {
                Log.Error("DSCommon", "获取售票站点异常," + ex.ToString());
                return "1";
            }
        }

        /// <summary>
        /// 获取设备编号
        /// </summary>
        /// <returns></returns>
        public static string  GetDeviceCode()
        {
            try
            {
                // Finds this machine's device code by matching the computer name against
                // CompterNM. The first live row wins, and no match or an exception gives an empty
                // string.
                string strSQL = "select  Code  from  tequip_ini where  CompterNM='" + Common.SqlValue(MachineInfo.GetComputerName()) + "'  and isnull(DeletionStateCode,0)=0";

                DataTable dt = DBServiceHelper.businessDbHelper.Fill(strSQL);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["Code"].ToString();                    
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                Log.Error("DSCommon", "获取设备编号异常," + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Reads str_ as pairs of hex digits, one byte per pair, and returns the CRC check byte as
        /// two uppercase hex digits. Odd length is padded with a space, so "0A1" becomes pairs "0A"
        /// and "1 ", which trim to the bytes 0x0A and 0x01. A pair that fails to parse becomes
        /// 0x02.
        /// </summary>
        static string f_CRC(string str_)
        {
            string value = string.Empty;

            int n = str_.Length / 2;
            int fill_str = str_.Length % 2;
            if (fill_str > 0) //检查是否补0
            {
                n++;
                str_ = str_ + " ";
            }

            // Pack has one spare slot at index n for the result. Only the first n bytes go into
            // the CRC because len is n.
            byte[] Pack = new byte[n + 1];
            string newValue;

            for (int i = 0; i < n; i++)
             {
                   try
                     {
                          newValue=str_.Substring(2 * i, 2).Trim();
                          Pack[i] = Convert.ToByte(newValue, 16);
                     }
                   catch
                    {
                          Pack[i] = 0x02;
                    }
              }

             // The check byte lands in the spare slot and is then formatted from there.
             Pack[n] = f_redgetfc(Pack, n); //不要动这句

             value = Pack[n].ToString("X2");         //返回校验码

            return value;
        }
        /// <summary>
        /// Reflected CRC-16 over Pack[0..len-1]: start value 0xFFFF, polynomial 0xA001, shifting
        /// right one bit at a time, with no final XOR. Only the low byte is returned. A len below 1
        /// returns 0xFF without reading Pack.
        /// </summary>
        static byte f_redgetfc( byte[] Pack, int len)
        {
            byte a;
            int byteIndex;
            int lowBit, t1, t2, bitIndex;
            int crc_reg, check;

            int polynom = 0xA001;//CRC-16-ANSI 低位反转后为A001

            crc_reg = 0xFFFF;

            if (len < 1)
            {
                a = 0xFF;
                return a;
            }

            for (byteIndex = 1; byteIndex <= len; byteIndex++)
            {
                check = Pack[byteIndex - 1];

                t1 = crc_reg & 0xff;
                t2 = crc_reg >> 8;
                // Same as crc_reg XOR check: the low byte takes the input byte and the high byte
                // is kept. Example: crc 0xFFFF with check 0x0A gives 0xFFF5.
                crc_reg = (check ^ t1) + t2 * 256;
                for (bitIndex = 1; bitIndex <= 8; bitIndex++)
                {
                    //从低位开始
                    lowBit = crc_reg & 0x0001;
                    crc_reg = crc_reg >> 1;       //右移一位
                    if (lowBit > 0)
                    {
                        crc_reg = crc_reg ^ polynom;
                    }
                }
            }

            //返回低字节
            a = Convert.ToByte(crc_reg & 0xff);

            return a;
        }

        /// <summary>
        /// 生成商户唯一订单号
        /// </summary>
        /// <returns></returns>
        public static string GenerateOutTradeNo()
        {
            // 17 timestamp digits to the millisecond plus Random.Next(100, 999), which is 100 to
            // 998 because the upper bound is exclusive. The result is 20 characters.
            Random ran = new Random();
            return string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), ran.Next(100, 999));

        }

        /// <summary>
        /// 计算字符串的 MD5 值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MD5(string str)
        {
            // Hashes the UTF-8 bytes of str and returns 32 lowercase hex characters. A null str
            // throws.
            var md5 = System.Security.Cryptography.MD5.Create();
            var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            var builder = new System.Text.StringBuilder();
            foreach (var b in bytes)
                builder.Append(b.ToString("x2"));
            return builder.ToString();
        }

        /// <summary>
        /// Reads the whole SystemInfo table but uses only the first row. An empty table returns
        /// null, and exceptions propagate to the caller.
        /// </summary>
        public static SystemInfoEntity GetSystemInfo()
        {
            SystemInfoEntity tmpEntity = null;
            try
            {
                DataTable dt = DBServiceHelper.businessDbHelper.Fill("select *  from SystemInfo ");

                if (dt != null && dt.Rows.Count > 0)
                {
                    tmpEntity = new SystemInfoEntity(dt.Rows[0]);
                }
                return tmpEntity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="salecount"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        /// <remarks>确认销售点是否有库存，可否剩余多少</remarks>
        public static bool CheckStock(BaseUserInfo userInfo, ticketkindEntity entity, int salecount, out string msg)
        {
            // Order of checks: product present, then sale rights by VIPMode, then stock by
            // StockType. The first failure sets msg and returns false.
            msg = "";

            if (entity==null || entity.Id == null)
            {
                msg = "没有产品信息";
                return false;
            }

            // The merchant comes from userInfo.MerchantID. A null entity would throw on the
            // VIPMode checks below.
            MerchantInfoEntity tmpEntity = DBServiceHelper.MerchantInfoService.GetEntity(userInfo, userInfo.MerchantID+"");

            // VIPMode 2 needs CanSaleAllPos equal to 1, or else a ticket_kind_Shop row with
            // isunsale 0 for this shop and kind.
            if (entity.VIPMode == 2 && (tmpEntity.CanSaleAllPos == null || tmpEntity.CanSaleAllPos != 1))
            {
                DataTable dt1 = DBServiceHelper.businessDbHelper.Fill("select  *  from ticket_kind_Shop where  ISNULL(DeletionStateCode,0)=0 and  ShopID='" + userInfo.MerchantID + "'  and  isnull(isunsale,0)=0 and   kindno=" + entity.Id);

                if (dt1 == null || dt1.Rows.Count == 0)
                {
                    msg = "门店没有销售["+ entity.Name+"]权限,无法销售";
                    return false;
                }

            }
            // VIPMode 4 uses CanSaleAllFood and isunsale 2 in the same way.
            if (entity.VIPMode == 4 && (tmpEntity.CanSaleAllFood == null || tmpEntity.CanSaleAllFood != 1))
            {
                DataTable dt1 = DBServiceHelper.businessDbHelper.Fill("select  *  from ticket_kind_Shop where ISNULL(DeletionStateCode,0)=0 and ShopID='" + userInfo.MerchantID + "'  and  isnull(isunsale,0)=2 and   kindno=" + entity.Id);

                if (dt1 == null || dt1.Rows.Count == 0)
                {
                    msg = "门店没有销售[" + entity.Name + "]权限,无法销售";
                    return false;
                }

            }
            // Every other VIPMode uses CanSaleAllTicket and isunsale 1.
            if (entity.VIPMode != 2 && entity.VIPMode != 4 && tmpEntity.CanSaleAllTicket != 1)
            {
                DataTable dt1 = DBServiceHelper.businessDbHelper.Fill("select  *  from ticket_kind_Shop where  ISNULL(DeletionStateCode,0)=0 and ShopID='" + userInfo.MerchantID + "'  and  isnull(isunsale,0)=1 and   kindno=" + entity.Id);

                if (dt1 == null || dt1.Rows.Count == 0)
                {
                    msg = "门店没有销售[" + entity.Name + "]权限,无法销售";
                    return false;
                }
            }

            // Shop stock: with no ticket_kind_Shop_Stock row, yushu stays 0. Example:
            // StockCountValid 5 and salecount 6 fail with "余:5" unless Saleover is 1, which allows
            // selling past shop stock.
            if (entity.StockType == 3)
            {
                int yushu = 0;
                DataTable dt2 = DBServiceHelper.businessDbHelper.Fill("select  *  from ticket_kind_Shop_Stock where  ISNULL(DeletionStateCode,0)=0 and ShopID='" + userInfo.MerchantID + "'  and  kindno=" + entity.Id);

                if (dt2.Rows.Count > 0)
                {
                    ticketkindShopStockEntity kindShopEntity = new ticketkindShopStockEntity(dt2.Rows[0]);
                    yushu = kindShopEntity.StockCountValid == null ? 0 : kindShopEntity.StockCountValid.Value;
                }

                if (entity.Saleover != 1 && yushu < salecount)
                {
                    msg = "产品[" + entity.Name + "]的门店库存(余:" + yushu + ")不足,无法销售";
                    return false;
                }
            }

            if (entity.StockType == 1)
            {
                int ytsold = 0;
                // Daily stock uses today's row, with the date formatted yyyy-mm-dd by style 21.
                // Example: Stock 100 and 97 sold leave sy 3, so a salecount of 4 fails.
                DataTable dt = DBServiceHelper.businessDbHelper.Fill("select * from t_daysale where  DeletionStateCode=0 and kindno=" + entity.Id + " and saledate =convert(varchar(10),getdate(),21)");
                if (dt != null && dt.Rows.Count > 0)
                {
                    ytsold = ConvertUtil.ToInt32(dt.Rows[0]["salecount"]);
                }
                // Stock must have a value here; a null Stock makes .Value throw.
                int sy = entity.Stock.Value - ytsold;
                if (salecount > sy)
                {
                    msg = "产品[" + entity.Name + "]的日库存(余:" + sy + ")不足,无法销售";
                    return false;
                }
            }

            if (entity.StockType == 2)
            {
                int ytsold = 0;
                // Total stock sums salecount across every date for the kind.
                DataTable dt = DBServiceHelper.businessDbHelper.Fill("select sum(salecount) salecount from t_daysale where  DeletionStateCode=0 and kindno=" + entity.Id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    ytsold = ConvertUtil.ToInt32(dt.Rows[0]["salecount"]);
                }
                int sy = entity.Stock.Value - ytsold;
                if (salecount > sy)
                {
                    msg = "产品[" + entity.Name + "]的总库存(余:" + sy + ")不足,无法销售";
                    return false;
                }
            }

            // StockType values other than 1, 2 and 3 skip the stock checks entirely.
            return true;
        }

    }
}
