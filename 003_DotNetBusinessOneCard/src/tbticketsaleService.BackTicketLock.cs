/*
 * Handles part of the ticket sale service: two private helpers turn a hex string into bytes and
 * reduce them to a one-byte check value, and a method writes a ticket sale's lock or unlock
 * changes, together with room stock release, in one business-database transaction. f_CRC parses
 * the text pair by pair and hands the bytes to f_redgetfc, which runs a reflected CRC-16 and keeps
 * only its low byte. BackTicketLock opens the user-center connection first, then the business
 * connection. It updates sale rows, optionally updates booking rows and decrements room type use
 * counts, and commits only if every count update matched a row.
 */
using System;
using System.Collections.Generic;

using System.Data;
using DotNet.Business;
using DotNet.Utilities;
using System.ServiceModel;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbticketsale
    /// </summary>
    public partial class tbticketsaleService : System.MarshalByRefObject, ItbticketsaleService, ItbticketsaleServiceAuto
    {
           /// <summary>
        /// 计算CRC
        /// </summary>
        /// <param name="str_">需要计算CRC的字符</param>
        private static string f_CRC(string str_)
        {
            // Each pair of characters becomes one byte, so n characters yield ceil(n/2) bytes; an
            // odd length is padded with a space, e.g. "ABC" splits into "AB" and "C ", which parse
            // to 0xAB and 0x0C after Trim.
            string strReturn="";
            int iLen = str_.Length / 2;
            int i = str_.Length % 2;
            if (i > 0)
            {
                iLen = iLen + 1;
                str_ = str_ + " ";
            }
            // The extra slot at index iLen receives the check byte; for an empty string iLen is 0,
            // f_redgetfc returns 0xFF and the result is "FF".
            byte[] array = new byte[iLen + 1];
            int j = 0;
            while (j < iLen)
           {
               try
               {
                    string strResult = str_.Substring(2 * j, 2).Trim();
                    array[j] = Convert.ToByte(strResult, 16);
               }
               catch
               {
                    // A pair that is not valid hex, such as "G1", is stored as 2 instead of
                    // failing the whole calculation.
                    array[j] = 2;
               }
                j += 1;
           }
            array[iLen] = f_redgetfc(array, iLen);
            // Only the low byte of the 16-bit register is returned, formatted as two uppercase hex
            // digits.
            strReturn = array[iLen].ToString("X2");
            return strReturn;
        }
        /// <summary>
        /// 计算CRC
        /// </summary>
        private static byte f_redgetfc(byte[] Pack, int len)
        {
            byte bReturn;
            int crc_reg, lowByte, highByte, byteIndex, byteOrBit, lowBit;
            // Reflected polynomial; with the register starting at 0xFFFF, each byte is shifted
            // right bit by bit and 0xA001 is XORed in whenever a 1 bit falls out.
            int polynom = 0xa001;

            crc_reg = 0xffff;
            // Guards against zero or negative length, which would otherwise return the low byte of
            // the untouched start value.
            if (len < 1)
            {
                 bReturn = 0xff;
                 return bReturn;
            }
          
            byteIndex = 1;
            while (byteIndex <= len)
            {
                byteOrBit = Pack[byteIndex - 1];
                lowByte = crc_reg & 0xff;
                highByte = crc_reg >> 8;
                // XORs the next data byte into the register's low byte and leaves the high byte
                // unchanged, the same as crc_reg ^ byte.
                crc_reg = (byteOrBit ^ lowByte) + highByte * 256;

                byteOrBit = 1;
                while (byteOrBit <= 8)
                {
                    // Eight right shifts are made per byte, and the polynomial is folded in after
                    // each shift that drops a 1 bit.
                    lowBit = crc_reg & 0x01;
                    crc_reg = crc_reg >> 1;
                    if (lowBit > 0)
                        crc_reg = crc_reg ^ polynom;
                    byteOrBit += 1;
                }
                byteIndex += 1;
            }
            
            // crc_reg never exceeds 16 bits, so masking to 0xff keeps Convert.ToByte in range.
            bReturn = Convert.ToByte(crc_reg&0xff);
            return bReturn;
        }
          /// <summary>
        /// 取消锁定,锁定
        /// </summary>
        public string BackTicketLock(BaseUserInfo userInfo, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleListEntityLst, tRoomUseInBookEntity tRoomUseInBookEntity, List<string> UpdateLst, List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, out string statusCode, out string statusMessage)
        {
            string re = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // The user-center connection is opened and closed around the business work, but no
            // query in this method runs on it.
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // All writes below share this transaction, so sale, booking and stock
                            // changes are kept or undone together.
                            businessDBHelper.BeginTransaction();

                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(businessDBHelper, userInfo);

                            // The sale header is updated first, then each sale line; a null
                            // tbticketsaleListEntityLst throws, is caught below and rolls back.
                            tbticketsaleManager.Update(tbticketsaleEntity);

                             tbticketsaleListManager tbticketsaleListManager = new tbticketsaleListManager(businessDBHelper, userInfo);
                            for (int i = 0; i < tbticketsaleListEntityLst.Count; i++)
                            {
                                tbticketsaleListManager.Update(tbticketsaleListEntityLst[i]);
                            } 
                            // Booking work runs only when a booking entity is given, and then
                            // UpdateLst, tRoomUseInBookLstEntityLst, tRoomUseInDetailEntityLst and
                            // RoomUpdateMsgLst must all be non-null. Each string in UpdateLst is
                            // run as raw SQL, in order, before the booking entities are touched.
                            if (tRoomUseInBookEntity != null)
                            {
                                 //库存更新
                                for (int i = 0; i < UpdateLst.Count; i++)
                                    businessDBHelper.ExecuteNonQuery(UpdateLst[i]);

                                tRoomUseInBookManager tRoomUseInBookManager = new tRoomUseInBookManager(businessDBHelper, userInfo);
                                tRoomUseInBookManager.Update(tRoomUseInBookEntity);

                                 tRoomUseInBookLstManager tRoomUseInBookLstManager  = new tRoomUseInBookLstManager(businessDBHelper, userInfo);
                                for (int i = 0; i < tRoomUseInBookLstEntityLst.Count; i++)
                                {
                                    // Booking list rows are inserted with Add, while the other
                                    // entities are updated.
                                    tRoomUseInBookLstManager.Add(tRoomUseInBookLstEntityLst[i]);
                                }


                                 tRoomUseInDetailManager tRoomUseInDetailManager  = new tRoomUseInDetailManager(businessDBHelper, userInfo);
                                for (int i = 0; i < tRoomUseInDetailEntityLst.Count; i++)
                                {
                                    tRoomUseInDetailManager.Update(tRoomUseInDetailEntityLst[i]);
                                }

                                foreach (RoomUpdateMsg UpdateMsg in RoomUpdateMsgLst)
                                {
                                    // Subtracts the message's Count from both UseCount and
                                    // UseCount2 on every date from BeginUseDate to EndUseDate
                                    // inclusive; e.g. Count 2 over three dated rows lowers each of
                                    // the three rows by 2.
                                    string strSql = "update tRoomTypeUseInDate set UseCount =UseCount-" + businessDBHelper.GetParameter("Count1") + ",UseCount2 =UseCount2-" + businessDBHelper.GetParameter("Count2") + "  where  MerchantID=" + businessDBHelper.GetParameter("MerchantID") + "  and  RoomTypeID =" + businessDBHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDBHelper.GetParameter("BeginUseDate") + "     and UseDate <=" + businessDBHelper.GetParameter("EndUseDate") + "   ";
                                    List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
                                    dbParameters.Add(businessDBHelper.MakeParameter("Count1", UpdateMsg.Count));
                                    dbParameters.Add(businessDBHelper.MakeParameter("Count2", UpdateMsg.Count));
                                    dbParameters.Add(businessDBHelper.MakeParameter("MerchantID", UpdateMsg.MerchantID));
                                    dbParameters.Add(businessDBHelper.MakeParameter("RoomTypeID", UpdateMsg.RoomType));
                                    dbParameters.Add(businessDBHelper.MakeParameter("BeginUseDate", UpdateMsg.BeginUseDate));
                                    dbParameters.Add(businessDBHelper.MakeParameter("EndUseDate", UpdateMsg.EndUseDate));
                                    int iReturn = businessDBHelper.ExecuteNonQuery(strSql, dbParameters.ToArray());
                                    // Zero affected rows means no tRoomTypeUseInDate row matched
                                    // that merchant, room type and date range. Everything already
                                    // written in this call is rolled back, and statusCode is left
                                    // empty.
                                    if (iReturn == 0)
                                    {
                                        if (businessDBHelper.InTransaction)
                                            businessDBHelper.RollbackTransaction();
                                        statusMessage = "释放房间类型库存失败";
                                        // Returning here still runs both finally blocks, so both
                                        // connections are closed.
                                        return re;
                                    }
                            }
                            }
                            // Reached only when every stock update matched at least one row;
                            // statusCode is set to OK only after the commit.
                            businessDBHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();

                        }
                        catch (System.Exception ex)
                        {
                            // Any exception undoes all writes of this call before it is rethrown
                            // to the caller.
                            businessDBHelper.RollbackTransaction();

                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            // re is never assigned, so the method returns an empty string on every path; the
            // outcome is reported through statusCode and statusMessage.
            return re;
        }

    }
}
