/*
 * Reads and writes an IC card holding balances, order data and prices, through a reader driver
 * that the constructor picks by type. Every operation first makes sure the card number is known,
 * which also builds the sector keys. It then authenticates the target sector once and reuses that
 * authentication for later blocks of the same sector until Close, Halt or Reset clears the cached
 * state. Balances are kept as two copies of a money block plus a control block whose first byte
 * names the current copy. Updates write the other copy and only then flip the control byte. Each
 * money block carries a two-byte check code computed from key A, the block data and the card
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Text;
using System.Timers;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// IC卡读写处理类
    /// </summary>
    public class ZHCardReader : AbsCardReader
    {
        /// <summary>
        /// Hex text of four bytes that CardIni places between key A and key B when it rewrites a
        /// sector trailer; 12 + 8 + 12 hex digits make up the 16-byte block.
        /// </summary>
        private const string ValueRightControl = "78778869"; //储存卡权限控制
        /// <summary>
        /// 设备类型
        /// </summary>
        public AbstractDev IC;
        /// <summary>
        /// 读卡器信息
        /// </summary>
        public ReaderDev DevInfo = new ReaderDev();
        #region 私有属性
        private string PortName = string.Empty; //COM口
        /// <summary>
        /// 使用B密码认证
        /// </summary>
        private bool KeyModeB = true;
        /// <summary>
        /// 使用A密码认证
        /// </summary>
        private bool KeyModeA = false;
        /// <summary>
        /// Sector holding the balance record. Blocks 12 and 13 (3*4 and 3*4+1) are two copies of
        /// the money block. Block 14 is the control block: its first byte, 0x12 or 0x13, says which
        /// copy is current. Block 15 is the trailer.
        /// </summary>
        private byte MoneyArea = 3; //消费信息区
        /// <summary>
        /// Sector holding card information. Block 8 keeps the card type, flags, end-date bytes,
        /// logical number and order number. Block 9 keeps four price slots. Block 11 is the
        /// trailer.
        /// </summary>
        private byte OrderArea = 2; //功能卡类型区

        /// <summary>
        /// 当前卡号
        /// </summary>
        private string cardno = string.Empty;

        /// <summary>
        /// 卡密钥
        /// </summary>
        private string cardkey = "FFFFFFFFFFFF";

        /// <summary>
        /// 卡A密钥
        /// </summary>
        private string cardPwdA = string.Empty;

        /// <summary>
        /// 卡B密钥
        /// </summary>
        private string cardPwdB = string.Empty;

        /// <summary>
        /// 是否密钥已经读过
        /// </summary>
        private bool IsReadCard = false;
        /// <summary>
        /// 是否认证过
        /// </summary>
        private bool IsAucth = false;
        /// <summary>
        /// 已认证的区域
        /// </summary>
        private byte AucthArea = 0;
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="port">port口</param>
        /// <param name="cardertype">读卡器类型（0-5）</param>
        public ZHCardReader(int port,int cardertype)
        {
            // Selects a singleton reader driver by type and opens it on the given port. Types 2
            // and 3 share one driver. Any other value leaves IC unassigned.
            switch (cardertype)
            {
                case 0:
                    IC = QX100S1PeopleCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 1:
                    IC = YSCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 2:
                    IC = HXJ15PeopleCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 3:
                    IC = HXJ15PeopleCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 4:
                    IC = T10CardReader1.GetInstance();
                    IC.Init(port);
                    break;
                case 5:
                    IC = MingTai_MT8_Reader.GetInstance();
                    IC.Init(port);
                    break;
            }
        }


        #region 公共方法

        /// <summary>
        /// Returns the driver selected in the constructor.
        /// </summary>
        public override AbstractDev GetDev()
        {
            return this.IC;
        }

        public override void Beep(int times)
        {
            IC.PWMBeep(times);
        }
        /// <summary>
        /// Rewrites the trailers of the money sector and the order sector, authenticating each with
        /// oldkey, so both sectors are afterwards reached with the keys set below. Returns true
        /// only when both trailer writes succeed (count reaches 2). The count, or any exception, is
        /// logged instead of being thrown.
        /// </summary>
        public override bool CardIni(string oldkey, int logiccardno)
        {
            int count = 0;
            try
            {
                // oldkey must be exactly 12 hex characters, i.e. the six key bytes.
                if (oldkey.Length != 12)
                {
                    return false;
                }
                var oldkeyarray = new byte[6];
                oldkeyarray = IC.HexStringToByteArray(oldkey, 6);
                // Reads the card first if nothing is cached, so that cardno is set; without a card
                // number the method returns before any authentication.
                if(!IsReadCard)GetCardno();
                if (string.IsNullOrEmpty(cardno))
                {
                    return false;
                }
                var cardnosb = new StringBuilder();
                cardnosb.Append(cardno);
                var cardkeysb = new StringBuilder();
                cardkeysb.Append(cardkey);
                // Both key fields are assigned here directly, so the trailer written below and the
                // later CardAuthentication and GetCheckCode calls all use this value.
                cardPwdB = "FFFFFFFFFFFF";
                cardPwdA = "FFFFFFFFFFFF";
                // Trailer of sector 3: 3*4+3 = 15. Authentication goes straight to IC with oldkey,
                // bypassing the IsAucth/AucthArea cache.
                byte blockno = (byte)(this.MoneyArea * 4 + 3);
                if (IC.CardAuthentication(KeyModeB, blockno, oldkeyarray))
                {
                    var MoneyAreaData = new byte[16];
                    // Key A (12 hex) + access-control text (8 hex) + key B (12 hex) = 32 hex
                    // digits, converted to the 16 bytes of a trailer.
                    string MoneyAreaString = cardPwdA + ValueRightControl + cardPwdB;
                    MoneyAreaData = IC.HexStringToByteArray(MoneyAreaString, 16);
                    if (CardBlockWrite(blockno, MoneyAreaData))
                    {
                        count++;
                    }
                }
                // Trailer of sector 2: 2*4+3 = 11. This step runs even if the sector-3 step
                // failed, but the method returns true only when both succeeded.
                blockno = (byte)(this.OrderArea * 4 + 3);
                if (IC.CardAuthentication(KeyModeB, blockno, oldkeyarray))
                {
                    var MoneyAreaData = new byte[16];
                    string MoneyAreaString = cardPwdA + ValueRightControl + cardPwdB;
                    MoneyAreaData = IC.HexStringToByteArray(MoneyAreaString, 16);
                    if (CardBlockWrite(blockno, MoneyAreaData))
                    {
                        count++;
                    }
                }
                CardRWLog.Info(GetType().ToString(), "卡初始化返回代码:" + count.ToString());
            }
            catch (Exception ex)
            {
                CardRWLog.Info(GetType().ToString(), "卡初始化异常" + ex.ToString() + ",\n代码:" + count.ToString());
            }
            if (count == 2)
                return true;
            return false;
        }

        /// <summary>
        /// Closing the device also drops the cached card flag and the authentication, so the next
        /// operation reads the card and authenticates again.
        /// </summary>
        public override void Close()
        {
            IC.Close();
            IsReadCard = false;
            this.IsAucth = false;
        }

        /// <summary>
        /// Queries the reader only while no card is cached. On a non-empty number it stores it in
        /// cardno, builds the keys and sets IsReadCard. The return value is the number read by this
        /// call, so a call made while a card is already cached returns an empty string and leaves
        /// cardno unchanged.
        /// </summary>
        public override string GetCardno()
        {
            string cNo = String.Empty;
            if (!IsReadCard)
            {
                cNo = IC.GetCardno();
                if (cNo.Length > 0)
                {
                    cardno = cNo;
                    BuildCardPwd();
                    IsReadCard = true;
                }
            }
            return cNo;
        }
        /// <summary>
        /// Beeps with 50 passed to PWMBeep, halts the card and clears the cached card and
        /// authentication state; the key fields are kept.
        /// </summary>
        public override void Halt()
        {
            IC.PWMBeep(50);
            IC.Halt();
            IsReadCard = false;
            this.IsAucth = false;
        }

        /// <summary>
        /// Same as Halt() but beeps only when bBeep is true.
        /// </summary>
        public override void Halt(bool bBeep)
        {
            if (bBeep) IC.PWMBeep(50);
            IC.Halt();
            IsReadCard = false;
            this.IsAucth = false;
        }

        /// <summary>
        /// Clears only the cached flags, without talking to the device, so the next operation reads
        /// the card and authenticates afresh.
        /// </summary>
        public override void Reset()
        {
            this.IsReadCard = false;
            this.IsAucth = false;
        }
        /// <summary>
        /// Issues a card. It writes the same money block to blocks 12 and 13, marks block 12 as
        /// current in control block 14, then writes order block 8 and price block 9. Each write
        /// runs only if every earlier one succeeded (count 1 to 5), and true is returned only at
        /// count 5. Exceptions are logged and give false. A failure part way leaves the earlier
        /// blocks already written.
        /// </summary>
        public override bool CardSale(CardOrder value, CardMoney sMoney,CardPrice[] Prices)
        {
            // Exactly four price slots are required; they fill bytes 8-11 of the money block and
            // all 16 bytes of block 9.
            if (Prices.Length != 4)
            {
                return false;
            }
            if (value == null)
            {
                return false;
            }
            // 167772 * 100 = 16,777,200 is the largest whole amount in cents not above 0xFFFFFF
            // (16,777,215), the most the three bytes given to each balance can hold.
            if (sMoney.Balance1 > 167772 || sMoney.Balance2 > 167772)
            {
                return false;
            }
            for (int i = 1; i < Prices.Length; i++)
            {
                if (Prices[i] == null) return false;
            }
            // Public card operations start this way: read the card only if none is cached, then
            // stop without a card number, because the keys and the check code depend on it.
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return false;
            }

            bool IsSussc =false;
            try
            {
                int count = 0;
                // Block 12, the first money copy; authenticating it opens sector 3, so blocks 13
                // and 14 reuse the cached authentication.
                byte blockno = (byte) (MoneyArea*4);
                byte[] blockValue = new byte[16];
                var mValue = new List<byte>();
                if (CardAuthentication(blockno))
                {
                    // Amounts are stored in cents as hex: 12.34 becomes 1234, hex "4D2", placed in
                    // bytes 0-2. Balance2 follows in bytes 3-5 and the serial number in bytes 6-7.
                    var valueString = Convert.ToInt32(sMoney.Balance1*100).ToString("X2");
                    var valueStringarry = IC.HexStringToByteArray(valueString, 3);
                    mValue.AddRange(valueStringarry);
                    valueString = Convert.ToInt32(sMoney.Balance2*100).ToString("X2");
                    valueStringarry = IC.HexStringToByteArray(valueString, 3);
                    mValue.AddRange(valueStringarry);
                    valueString = sMoney.CardSerialno.ToString("X2");
                    valueStringarry = IC.HexStringToByteArray(valueString, 2);
                    mValue.AddRange(valueStringarry);
                    // Bytes 8-11 hold the allowed-times counter of each price slot, which
                    // SetCardPosMoney later decrements through CardPrice.ID.
                    for (int i = 0; i < 4; i++)
                    {
                        mValue.Add(Prices[i].allowtimes);
                    }
                    // Bytes 12-13 hold the current day of the year (1-366); bytes 14-15 hold the
                    // check code over the first 14 bytes.
                    var days = DateTime.Now.DayOfYear;
                    valueString = days.ToString("X2");
                    var yzArray = IC.HexStringToByteArray(valueString, 2);
                    mValue.AddRange(yzArray);
                    mValue.AddRange(GetCheckCode(mValue.ToArray())); 
                    blockValue = mValue.ToArray();
                    // The same record goes to both copies, so whichever copy the control block
                    // selects is valid.
                    if (CardBlockWrite(blockno, blockValue))
                    {
                        count++;
                    }
                    blockno++;
                    if (count == 1 && CardBlockWrite(blockno, blockValue))
                    {
                        count++;
                    }

                    for (int i = 0; i < 16; i++)
                    {
                        blockValue[i] = 0xff;
                    }
                    // Control block: 0x12 followed by 15 bytes of 0xFF marks block 12 as the
                    // current copy.
                    blockValue[0] = 0x12;
                    blockno++;
                    if (count == 2 && CardBlockWrite(blockno, blockValue))
                    {
                        count++;
                    }
                }

                // Moving to sector 2 needs a new authentication: CardAuthentication sees a sector
                // other than the cached one and authenticates again.
                blockno = (byte) (OrderArea*4);
                //获取认证密钥
                if (count == 3 && CardAuthentication(blockno))
                {
                    var NorderValue = new byte[3];
                    if (count == 3)
                    {
                        blockno = (byte) (OrderArea*4);
                        mValue.Clear();
                        // Order block 8 layout: bytes 0-1 card type, 2 IsNeed, 3 CardStatus, 4-6
                        // end date, 7-11 logical card number, 12-15 order number. GetCardOrder
                        // reads the same offsets.
                        var typearry = IC.HexStringToByteArray(value.cardtype.ToString("X2"), 2);
                        mValue.AddRange(typearry);
                        mValue.Add(value.IsNeed);
                        mValue.Add(value.CardStatus);
                        // endDate needs at least six characters. Each two-digit pair is stored as
                        // one byte holding its decimal value, e.g. "123456" gives 12, 34, 56.
                        // Short or non-digit text throws, and the catch turns that into false.
                        for (int i = 0; i < 3; i++)
                        {
                            NorderValue[i] = byte.Parse(value.endDate.Substring(2*i, 2));

                        }
                        mValue.AddRange(NorderValue);
                        // LogicCardno is parsed as a decimal int and stored as hex in five bytes;
                        // orderno gets four bytes.
                        var valuestring = int.Parse(value.LogicCardno).ToString("X2");
                        mValue.AddRange(IC.HexStringToByteArray(valuestring, 5));
                        valuestring = value.orderno.ToString("X2");
                        mValue.AddRange(IC.HexStringToByteArray(valuestring, 4));
                        blockValue = mValue.ToArray();
                        if (CardBlockWrite(blockno, blockValue))
                        {
                            count++;
                        }
                    }

                    if (count == 4)
                    {
                        // Price block 9 holds four groups: one PostItem byte followed by the price
                        // in cents in three bytes, e.g. 2.50 becomes 250, hex "FA".
                        blockno = (byte) (OrderArea*4 + 1);
                        mValue.Clear();
                        for (int i = 0; i < 4; i++)
                        {
                            mValue.Add(Prices[i].PostItem);
                            var price = Convert.ToInt32(Prices[i].Price*100);
                            var priceWithFormat = price.ToString("X2");
                            mValue.AddRange(IC.HexStringToByteArray(priceWithFormat, 3));
                        }
                        blockValue = mValue.ToArray();
                        if (CardBlockWrite(blockno, blockValue))
                        {
                            count++;
                        }
                    }
                    if (count == 5)
                    {
                        IsSussc = true;
                    }


                }
            }
            catch(Exception ex)
            {
                CardRWLog.Error(GetType().ToString(), "卡发行写卡异常:"+ex.ToString());
            }
            return IsSussc;
        }

        /// <summary>
        /// Stores the key text and always returns true. BuildCardPwd only checks that this text is
        /// non-empty, and it does not rebuild keys that are already set.
        /// </summary>
        public override bool SetCardPwd(string key)
        {
            cardkey = key;
            return true;
        }

        /// <summary>
        /// Reads the current money copy. Control block 14 selects block 12 (0x12) or block 13
        /// (0x13); the copy's check code is then verified and the balances and serial number are
        /// decoded. Balance1 and Balance2 stay -1 when there is no card, authentication or a read
        /// fails, the control byte is neither value, or the check code does not match.
        /// </summary>
        public override CardMoney GetCardBalanceMoney()
        {
            var result = new CardMoney {Balance1 = -1, Balance2 = -1};
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return result;
            }
            // Stays 0 if the control block cannot be read; 0 matches neither branch and leaves the
            // -1 result.
            byte tbIDI = 0;
            byte blockno = (byte) (MoneyArea*4);
            if (CardAuthentication(blockno))
            {
                var blockData = new byte[16];
                blockno = (byte) (MoneyArea*4 + 2);
                if (CardBlockRead(blockno, blockData))
                {
                    tbIDI = blockData[0];
                }
                if (tbIDI == 0x12)
                {
                    blockno = (byte) (MoneyArea*4);
                    if (CardBlockRead(blockno, blockData))
                    {
                        // The check code covers bytes 0-13 and must equal bytes 14-15; a mismatch
                        // returns the -1 result.
                        var valueJYM = new byte[14];
                        IC.memcpy1(valueJYM, blockData, 0, 14);
                        var jyzvalue = GetCheckCode(valueJYM);
                        if (jyzvalue[0] != blockData[14] || jyzvalue[1] != blockData[15])
                        {
                            return result;
                        }
                        var valueArray = new byte[3];
                        IC.memcpy1(valueArray, blockData, 0, 3);
                        // Three bytes back to cents and then to money: bytes 00 04 D2 read as hex
                        // give 1234, and dividing by 100 gives 12.34.
                        var value = IC.ByteArrayToHexString(valueArray);
                        result.Balance1 = Convert.ToDecimal(Convert.ToInt32(value, 16))/100;

                        IC.memcpy1(valueArray, blockData, 3, 3);
                        value = IC.ByteArrayToHexString(valueArray);
                        result.Balance2 = Convert.ToDecimal(Convert.ToInt32(value, 16))/100;
                        var serialArray = new byte[2];
                        IC.memcpy1(serialArray, blockData, 6, 2);
                        value = IC.ByteArrayToHexString(serialArray);
                        result.CardSerialno = Convert.ToInt32(value, 16);
                        // Value references blockData itself. SetCardAddMoney and SetCardPosMoney
                        // take this array as the base record for their next write.
                        result.Value = blockData;
                        CardRWLog.Error("", this.cardno + ",余额1:" + result.Balance1.ToString() + ",余额2:" + result.Balance2 + ",流水:" + result.CardSerialno.ToString());
                    }


                }
                else if (tbIDI == 0x13)
                {

                    // Same decoding as above, for the second copy in block 13.
                    blockno = (byte) (MoneyArea*4 + 1);
                    if (CardBlockRead(blockno, blockData))
                    {
                        var valueJYM = new byte[14];
                        IC.memcpy1(valueJYM, blockData, 0, 14);
                        var jyzvalue = GetCheckCode(valueJYM);
                        if (jyzvalue[0] != blockData[14] || jyzvalue[1] != blockData[15])
                        {
                            return result;
                        }
                        var valueArray = new byte[3];
                        IC.memcpy1(valueArray, blockData, 0, 3);
                        var value = IC.ByteArrayToHexString(valueArray);
                        result.Balance1 = Convert.ToDecimal(Convert.ToInt32(value, 16))/100;

                        IC.memcpy1(valueArray, blockData, 3, 3);
                        value = IC.ByteArrayToHexString(valueArray);
                        result.Balance2 = Convert.ToDecimal(Convert.ToInt32(value, 16))/100;
                        var serialArray = new byte[2];
                        IC.memcpy1(serialArray, blockData, 6, 2);
                        value = IC.ByteArrayToHexString(serialArray);
                        result.CardSerialno = Convert.ToInt32(value, 16);
                        result.Value = blockData;
                        CardRWLog.Error("", this.cardno + ",余额1:" + result.Balance1.ToString() + ",余额2:" + result.Balance2 + ",流水:" + result.CardSerialno.ToString());
                    }
                }
            }
            else
            {
                CardRWLog.Error("", "卡认证失败");
            }
            return result;
        }

        /// <summary>
        /// Adds to both balances, writes the new record into the copy that is not currently
        /// selected, then flips the control block to it. The control byte changes only after the
        /// new copy is written, so a failed data write leaves the card pointing at the old, intact
        /// copy. Both amounts must be positive. The base values come from smoney as returned by
        /// GetCardBalanceMoney.
        /// </summary>
        public override bool SetCardAddMoney(decimal addvalue, decimal addvalue2, CardMoney smoney)
        {
            if (addvalue <= 0) return false;
            if (addvalue2 <= 0) return false;
            // A serial of 0xFFFF is refused because adding one gives 0x10000, which no longer fits
            // the two serial bytes.
            if (smoney.CardSerialno == 0xffff) return false;
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            var value = smoney.Balance1 + addvalue;
            // Same three-byte limit as in CardSale: 167772 in cents is the largest whole amount
            // not above 0xFFFFFF.
            if (value > 167772)
            {
                return false;
            }
            var value2 = smoney.Balance2 + addvalue2;
            if (value2 > 167772)
            {
                return false;
            }
            bool IsSussc = false;
            byte tbIDI = 0;
            var blockData = new byte[16];
            var bValueArray = new byte[3];
            byte blockno = (byte)(MoneyArea * 4);
            if (CardAuthentication(blockno))
            {
                var tbIDData = new byte[16];
                blockno = (byte) (MoneyArea*4 + 2);
                if (CardBlockRead(blockno, tbIDData))
                {
                    tbIDI = tbIDData[0];
                }
                // Block 12 is current, so the new record goes to block 13 and the control byte
                // becomes 0x13.
                if (tbIDI == 0x12)
                {
                    var bvalue = (decimal) 0;
                    // blockData is smoney.Value itself, so the caller's array is changed in place.
                    // Bytes 8-11 (allowed times) are kept from it. After a successful data write,
                    // the array is overwritten again with the control-block bytes.
                    blockData = smoney.Value;
                    bvalue = smoney.Balance1 + addvalue;

                    // Example: 10.00 plus 5.50 gives 15.50; times 100 is 1550, hex "60E", stored
                    // in bytes 0-2.
                    bvalue *= 100;
                    var fomartValue = Convert.ToInt32(bvalue);
                    var fomartValueString = fomartValue.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                    for (int i = 0; i < 3; i++)
                    {
                        blockData[i] = bValueArray[i];
                    }

                    bvalue = smoney.Balance2 + addvalue2;
                    bvalue *= 100;
                    fomartValue = Convert.ToInt32(bvalue);
                    fomartValueString = fomartValue.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                    for (int i = 0; i < 3; i++)
                    {
                        blockData[3 + i] = bValueArray[i];
                    }
                    // The serial advances by one on every update and is stored in bytes 6-7.
                    var serialno = smoney.CardSerialno + 1;
                    string serialnoWithformat = serialno.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(serialnoWithformat, 2);
                    int i1;
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[i1 + 6] = bValueArray[i1];
                    }

                    int days = DateTime.Now.DayOfYear;
                    string dayswithformat = days.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(dayswithformat, 2);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[12 + i1] = bValueArray[i1];
                    }

                    //计算验证码
                    var valueJYM = new byte[14];
                    // The check code over bytes 0-13, which now include the new balances, serial
                    // and day, goes into bytes 14-15.
                    IC.memcpy1(valueJYM, blockData, 0, 14);
                    var jyzvalue = GetCheckCode(valueJYM);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[14 + i1] = jyzvalue[i1];
                    }
                    // The inactive copy is written first; the control block is written only after
                    // this write succeeds.
                    blockno = (byte) (MoneyArea*4 + 1);
                    if (CardBlockWrite(blockno, blockData))
                    {
                        //写控制区
                        blockno = (byte) (MoneyArea*4 + 2);
                        blockData[0] = 0x13;
                        for (i1 = 1; i1 < 16; i1++)
                        {
                            blockData[i1] = 0xff;
                        }
                        // IsSussc becomes true only when both the data copy and the control block
                        // were written.
                        if (CardBlockWrite(blockno, blockData))
                        {
                            IsSussc = true;
                        }
                    }
                }
                else if (tbIDI == 0x13)
                {
                    // Mirror case: block 13 is current, so the record goes to block 12 and the
                    // control byte becomes 0x12.
                    var bvalue = (decimal) 0;
                    blockData = smoney.Value;
                    bvalue = smoney.Balance1 + addvalue;

                    bvalue *= 100;
                    var fomartValue = Convert.ToInt32(bvalue);
                    var fomartValueString = fomartValue.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                    for (int i = 0; i < 3; i++)
                    {
                        blockData[i] = bValueArray[i];
                    }

                    bvalue = smoney.Balance2 + addvalue2;
                    bvalue *= 100;
                    fomartValue = Convert.ToInt32(bvalue);
                    fomartValueString = fomartValue.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                    for (int i = 0; i < 3; i++)
                    {
                        blockData[3 + i] = bValueArray[i];
                    }
                    var serialno = smoney.CardSerialno + 1;
                    var serialnoWithformat = serialno.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(serialnoWithformat, 2);
                    int i1;
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[i1 + 6] = bValueArray[i1];
                    }

                    var days = DateTime.Now.DayOfYear;
                    string dayswithformat = days.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(dayswithformat, 2);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[12 + i1] = bValueArray[i1];
                    }

                    //计算验证码
                    var valueJYM = new byte[14];
                    IC.memcpy1(valueJYM, blockData, 0, 14);
                    var jyzvalue = GetCheckCode(valueJYM);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[14 + i1] = jyzvalue[i1];
                    }
                    blockno = (byte) (MoneyArea*4);
                    if (CardBlockWrite(blockno, blockData))
                    {
                        blockno = (byte) (MoneyArea*4 + 2);
                        blockData[0] = 0x12;
                        for (i1 = 1; i1 < 16; i1++)
                        {
                            blockData[i1] = 0xff;
                        }

                        //写控制区
                        if (CardBlockWrite(blockno, blockData))
                        {
                            IsSussc = true;
                        }
                    }
                }
            }
            return IsSussc;
        }

        /// <summary>
        /// Deducts Posvalue from one balance and optionally decrements a price slot's allowed-times
        /// counter. UseBalanceType 1 means Balance1; any other value means Balance2. It uses the
        /// same two-copy write and control-byte flip as SetCardAddMoney.
        /// </summary>
        public override bool SetCardPosMoney(decimal Posvalue, CardMoney smoney, CardPrice item)
        {
            if (Posvalue <= 0) return false;
            if (smoney.CardSerialno == 0xffff) return false;
            //获取密钥
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            // The chosen balance must cover the amount, so the stored value never goes below zero:
            // Balance1 8.00 with Posvalue 8.50 is refused.
            if (smoney.UseBalanceType == 1 && Posvalue > smoney.Balance1)
            {
                return false;
            }

            if (smoney.UseBalanceType != 1 && Posvalue > smoney.Balance2)
            {

                return false;
            }

            bool IsSussc = false;
            byte tbIDI = 0;
            var blockData = new byte[16];
            var bValueArray = new byte[3];
            byte blockno = (byte)(MoneyArea * 4);
            if (CardAuthentication(blockno))
            {
                var tbIDData = new byte[16];
                blockno = (byte)(MoneyArea * 4 + 2);
                if (CardBlockRead(blockno, tbIDData))
                {
                    tbIDI = tbIDData[0];
                }
                if (tbIDI == 0x12)
                {
                    var bvalue = (decimal)0;
                    blockData = smoney.Value;
                    if (smoney.UseBalanceType == 1)
                    {
                        // Example: 50.00 - 12.50 = 37.50, i.e. 3750 cents, hex "EA6", in bytes
                        // 0-2; the other balance's bytes stay as read.
                        bvalue = smoney.Balance1 - Posvalue;
                        bvalue *= 100;
                        var fomartValue = Convert.ToInt32(bvalue);
                        var fomartValueString = fomartValue.ToString("X2");
                        bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                        for (int i = 0; i < 3; i++)
                        {
                            blockData[i] = bValueArray[i];
                        }
                    }
                    else
                    {
                        bvalue = smoney.Balance2 - Posvalue;
                        bvalue *= 100;
                        var fomartValue = Convert.ToInt32(bvalue);
                        var fomartValueString = fomartValue.ToString("X2");
                        bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                        for (int i = 0; i < 3; i++)
                        {
                            blockData[3 + i] = bValueArray[i];
                        }
                    }

                    var serialno = smoney.CardSerialno + 1;
                    string serialnoWithformat = serialno.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(serialnoWithformat, 2);
                    int i1;
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[i1 + 6] = bValueArray[i1];
                    }

                    // item.ID is the slot index 0-3 set by GetCardPrice, so the counters sit in
                    // bytes 8-11. A counter already at 0 stays 0, and the deduction still goes
                    // ahead.
                    if (item != null && blockData[item.ID + 8] > 0)
                    {
                        blockData[item.ID + 8] -= 1;
                    }

                    int days = DateTime.Now.DayOfYear;
                    string dayswithformat = days.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(dayswithformat, 2);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[12 + i1] = bValueArray[i1];
                    }

                    //计算验证码
                    var valueJYM = new byte[14];
                    IC.memcpy1(valueJYM, blockData, 0, 14);
                    var jyzvalue = GetCheckCode(valueJYM);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[14 + i1] = jyzvalue[i1];
                    }
                    // The inactive copy here is block 13; the control block changes to 0x13 only
                    // after this write succeeds.
                    blockno = (byte)(MoneyArea * 4 + 1);
                    if (CardBlockWrite(blockno, blockData))
                    {
                        //写控制区
                        blockno = (byte)(MoneyArea * 4 + 2);
                        blockData[0] = 0x13;
                        for (i1 = 1; i1 < 16; i1++)
                        {
                            blockData[i1] = 0xff;
                        }
                        if (CardBlockWrite(blockno, blockData))
                        {
                            IsSussc = true;
                        }
                    }
                }
                else if (tbIDI == 0x13)
                {
                    var bvalue = (decimal)0;
                    blockData = smoney.Value;
                    if (smoney.UseBalanceType == 1)
                    {
                        bvalue = smoney.Balance1 - Posvalue;
                        bvalue *= 100;
                        var fomartValue = Convert.ToInt32(bvalue);
                        var fomartValueString = fomartValue.ToString("X2");
                        bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                        for (int i = 0; i < 3; i++)
                        {
                            blockData[i] = bValueArray[i];
                        }
                    }
                    else
                    {
                        bvalue = smoney.Balance2 - Posvalue;
                        bvalue *= 100;
                        var fomartValue = Convert.ToInt32(bvalue);
                        var fomartValueString = fomartValue.ToString("X2");
                        bValueArray = IC.HexStringToByteArray(fomartValueString, 3);
                        for (int i = 0; i < 3; i++)
                        {
                            blockData[3 + i] = bValueArray[i];
                        }
                    }

                    var serialno = smoney.CardSerialno + 1;
                    var serialnoWithformat = serialno.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(serialnoWithformat, 2);
                    int i1;
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[i1 + 6] = bValueArray[i1];
                    }

                    if (item != null && blockData[item.ID + 8] > 0)
                    {
                        blockData[item.ID + 8] -= 1;
                    }

                    var days = DateTime.Now.DayOfYear;
                    var dayswithformat = days.ToString("X2");
                    bValueArray = IC.HexStringToByteArray(dayswithformat, 2);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[12 + i1] = bValueArray[i1];
                    }

                    //计算验证码
                    var valueJYM = new byte[14];
                    IC.memcpy1(valueJYM, blockData, 0, 14);
                    var jyzvalue = GetCheckCode(valueJYM);
                    for (i1 = 0; i1 < 2; i1++)
                    {
                        blockData[14 + i1] = jyzvalue[i1];
                    }
                    // The inactive copy here is block 12; the control block changes to 0x12 only
                    // after this write succeeds.
                    blockno = (byte)(MoneyArea * 4);
                    if (CardBlockWrite(blockno, blockData))
                    {
                        blockno = (byte)(MoneyArea * 4 + 2);
                        blockData[0] = 0x12;
                        for (i1 = 1; i1 < 16; i1++)
                        {
                            blockData[i1] = 0xff;
                        }

                        //写控制区
                        if (CardBlockWrite(blockno, blockData))
                        {
                            IsSussc = true;
                        }
                    }
                }
            }
            return IsSussc;
        }

        /// <summary>
        /// Reads order block 8 and decodes bytes 7-11 as one hex number, returned as decimal text.
        /// An empty string means no card, or a failed authentication or read.
        /// </summary>
        public override string GetLogicCardno()
        {
            var result = string.Empty;
            var mBuf = new byte[16];
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return result;
            }
            byte blockno = (byte)(OrderArea * 4);
            if (CardAuthentication(blockno))
            {
                if (CardBlockRead(blockno, mBuf))
                {
                    var abyte = new byte[5];
                    IC.memcpy1(abyte, mBuf, 7, 5);
                    result = Convert.ToInt32(IC.ByteArrayToHexString(abyte), 16).ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Decodes order block 8 with the offsets CardSale writes. If there is no card, or
        /// authentication or the read fails, the default CardOrder is returned.
        /// </summary>
        public override CardOrder GetCardOrder()
        {
            var res = new CardOrder();
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return res;
            }
            var mBuf = new byte[16];
            byte blockno = (byte) (OrderArea*4);
            if (CardAuthentication(blockno))
            {
                if (CardBlockRead(blockno, mBuf))
                {
                    var cardtyep = new byte[2];
                    IC.memcpy1(cardtyep, mBuf, 0, 2);
                    var typewitharray = IC.ByteArrayToHexString(cardtyep);
                    res.cardtype = Convert.ToInt32(typewitharray, 16);

                    var allotherparm = new byte[5];
                    IC.memcpy1(allotherparm, mBuf, 2, 2);
                    res.IsNeed = allotherparm[0];
                    res.CardStatus = allotherparm[1];

                    // Each end-date byte is printed as two decimal digits, reversing CardSale:
                    // bytes 12, 34, 56 give "123456".
                    IC.memcpy1(allotherparm, mBuf, 4, 3);
                    res.endDate = allotherparm[0].ToString("D2") + allotherparm[1].ToString("D2") +
                                  allotherparm[2].ToString("D2");

                    // allotherparm has five bytes, so this copy overwrites all of them before the
                    // logical number is decoded, replacing what the shorter copies above left
                    // behind.
                    IC.memcpy1(allotherparm, mBuf, 7, 5);
                    res.LogicCardno = Convert.ToInt32(IC.ByteArrayToHexString(allotherparm), 16).ToString();
                    var ordernoarary = new byte[4];
                    IC.memcpy1(ordernoarary, mBuf, 12, 4);
                    res.orderno = Convert.ToInt32(IC.ByteArrayToHexString(ordernoarary), 16);
                }
            }

            return res;
        }

        /// <summary>
        /// Decodes price block 9 into up to four CardPrice entries. A slot whose PostItem byte is
        /// 0xFF is skipped, so the array may hold fewer than four items. Each entry records its
        /// slot index as ID and block 9 as Blockno. Any exception is swallowed and the entries
        /// decoded so far are returned.
        /// </summary>
        public override CardPrice[] GetCardPrice()
        {
            var result = new List<CardPrice>();
            try
            {
                var mBuf= new byte[16];
                if (!IsReadCard) GetCardno();
                if (string.IsNullOrEmpty(cardno))
                {
                    return result.ToArray();
                }
               byte blockno = (byte) (OrderArea*4 + 1);
                if (CardAuthentication(blockno))
                {
                    if (CardBlockRead(blockno, mBuf))
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (mBuf[4*i] != 0xff)
                            {
                                var itemtype = new CardPrice {PostItem = mBuf[4*i]};
                                var abyte = new byte[3];
                                IC.memcpy1(abyte, mBuf, 4*i + 1, 3);
                                var pricestring = IC.ByteArrayToHexString(abyte);
                                // Example: price bytes 00 00 FA give 250 cents, i.e. 2.50.
                                itemtype.Price = Convert.ToDecimal(Convert.ToInt32(pricestring, 16))/100;
                                itemtype.Blockno = blockno;
                                itemtype.ID = (byte) i;
                                result.Add(itemtype);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return result.ToArray();
        }

        /// <summary>
        /// Reads money copy block 13 whatever the control byte says and sets its byte 3 to 0x01. It
        /// then recomputes the check code over bytes 0-13 and writes the block back, so
        /// GetCardBalanceMoney still accepts it. Returns true only if the write succeeds.
        /// </summary>
        public override bool CardSettlement()
        {
            bool isseccus = false;
            var mBuf = new byte[16];
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return isseccus;
            }
            byte blockno = (byte) (MoneyArea*4 + 1);
            if (CardAuthentication(blockno))
            {
                if (CardBlockRead(blockno, mBuf))
                {
                    mBuf[3] = 0x01;
                    var valueJYM = new byte[14];
                    IC.memcpy1(valueJYM, mBuf, 0, 14);
                    var jyzvalue = GetCheckCode(valueJYM);
                    mBuf[14] = jyzvalue[0];
                    mBuf[15] = jyzvalue[1];
                    if (CardBlockWrite(blockno, mBuf))
                    {
                        isseccus = true;
                    }
                }
            }
            return isseccus;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// XORs the six bytes of key A and every byte of value into one byte, then XORs that byte
        /// with card-number byte 0 and byte 3 to give the two code bytes. Example: a running XOR of
        /// 0x5A with card-number bytes 01 02 03 04 gives 0x5B, 0x5E. cardno and cardPwdA must both
        /// be set before the call. A block copied to a card whose number differs in bytes 0 or 3
        /// fails verification.
        /// </summary>
        private byte[] GetCheckCode(byte[] value)
        {
            byte[] ycItem = new byte[2];
            var ycarray = IC.HexStringToByteArray(this.cardPwdA, 6);
            var cardnoarray = IC.HexStringToByteArray(this.cardno, 4);
            var yzarray = new byte[4];
            var jyzValue = ycarray[0];
            for (int i = 1; i < ycarray.Length; i++)
            {
                jyzValue = (byte) (jyzValue ^ ycarray[i]);
            }
            for (int i = 0; i < value.Length; i++)
            {
                jyzValue = (byte) (jyzValue ^ value[i]);
            }
            ycItem[0] = (byte) (jyzValue ^ cardnoarray[0]);
            ycItem[1] = (byte) (jyzValue ^ cardnoarray[3]);
            return ycItem;
        }

        /// <summary>
        /// Returns the fixed 12-hex-digit key text used for key A.
        /// </summary>
        private StringBuilder BuildCardPwdA(StringBuilder cardno, StringBuilder cardkey)
        {
            var cardPWD4 = new StringBuilder();
            cardPWD4.Append("FFFFFFFFFFFF");
            return cardPWD4;
        }


        /// <summary>
        /// Returns the fixed 12-hex-digit key text used for key B.
        /// </summary>
        private StringBuilder BuildCardPwdB(StringBuilder cardno, StringBuilder cardkey)
        {
            var cardPWD4 = new StringBuilder();
            cardPWD4.Append("FFFFFFFFFFFF");
            return cardPWD4;
        }

        /// <summary>
        /// Clears both keys when cardno or cardkey is empty. Otherwise the keys are built only
        /// while both are empty, so once set they are reused for every later card read by this
        /// instance.
        /// </summary>
        private void BuildCardPwd()
        {
            if (string.IsNullOrEmpty(cardno))
            {
                this.cardPwdA = string.Empty;
                this.cardPwdB = string.Empty;
                return;
            }
            if (string.IsNullOrEmpty(cardkey))
            {
                this.cardPwdA = string.Empty;
                this.cardPwdB = string.Empty;
                return;
            }
            if (!string.IsNullOrEmpty(cardPwdA))
            {
                return;
            }
            if (!string.IsNullOrEmpty(cardPwdB))
            {
                return;
            }
            var cardnosb = new StringBuilder();
            cardnosb.Append(cardno);
            var cardkeysb = new StringBuilder();
            cardkeysb.Append(cardkey);
            this.cardPwdA = BuildCardPwdA(cardnosb, cardkeysb).ToString();
            var cardnosb1 = new StringBuilder();
            cardnosb1.Append(cardno);
            var cardkeysb1 = new StringBuilder();
            cardkeysb1.Append(cardkey);
            this.cardPwdB = BuildCardPwdB(cardnosb1, cardkeysb1).ToString();
        }
        /// <summary>
        /// Authenticates the sector containing Blockno (Blockno / 4, e.g. block 13 is in sector 3)
        /// using the KeyModeB flag and the six bytes parsed from cardPwdA, and caches that sector
        /// in AucthArea. Later calls for the same sector return true without contacting the reader
        /// until Close, Halt or Reset clears IsAucth. Fails when cardno or cardPwdB is empty.
        /// </summary>
        private bool CardAuthentication(byte Blockno)
        {
            byte area = (byte)(Blockno / 4);
            if (string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cardPwdB))
            {
                return false;
            }
            var cardPwdaarray = IC.HexStringToByteArray(cardPwdA, 6);
            if (area != this.AucthArea || !this.IsAucth)
            {
                if (IC.CardAuthentication(KeyModeB, Blockno, cardPwdaarray))
                {
                    this.IsAucth = true;
                    AucthArea = area;
                    return true;
                }
                else
                {
                    CardRWLog.Info("卡认证", "认证失败");
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Reads into a local 16-byte buffer and copies it into mBuf only on success, so mBuf is
        /// left unchanged when the read fails; mBuf needs room for 16 bytes.
        /// </summary>
        private bool CardBlockRead(byte Blockno, [Out] byte[] mBuf)
        {
            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            byte[] dataa = new byte[16];

            if (IC.CardBlockRead(Blockno, dataa))
            {
                IC.memcpy1(mBuf, dataa, 0, 16);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Converts the hex text to 16 bytes and writes them to the block. Returns false when no
        /// card number is available or the device write fails.
        /// </summary>
        private bool CardBlockWrite(byte Blockno, string BlockData)
        {
            bool success = false;
            byte[] initvalue = new byte[16];

            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return success;
            }
            initvalue = IC.HexStringToByteArray(BlockData, 16);


            if (IC.CardBlockWrite(Blockno, initvalue))
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Copies 16 bytes of BlockData into a fresh array before writing, so the device receives a
        /// 16-byte buffer. Returns false when no card number is available or the device write
        /// fails.
        /// </summary>
        private bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            bool success = false;
            byte[] initvalue = new byte[16];
            

            if (!IsReadCard) GetCardno();
            if (string.IsNullOrEmpty(cardno))
            {
                return success;
            }
            IC.memcpy1(initvalue, BlockData, 0, 16);

            if (IC.CardBlockWrite(Blockno, initvalue))
            {
                success = true;
            }
            return success;
        }
        #endregion
    }
}
