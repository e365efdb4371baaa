/*
 * Reads and writes a stored-value M1 card through a reader driver that the constructor picks and
 * keeps in IC, which does all device I/O and byte conversion. Each card operation first gets the
 * UID through GetCardno, which derives the per-card sector key from the UID and cardkey. It then
 * authenticates a sector through CardAuthentication before reading or writing that sector's
 * blocks. Balances sit in two wallet copies, sectors 9 and 10, and the order sector 8 holds a
 * control byte in block 34. GetCardBalanceMoney reads sector 9 when that byte is 0x55 and sector
 * 10 otherwise; recharge and payment write the copy that was not read and then flip the byte. The
 * cached UID, keys and authenticated sector carry across calls until Halt, Reset or Close clears
 * them.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

//单片机读卡器
namespace DotNet.Business.CardRW {
    /// <summary>
    /// Implements the AbsCardReader operations on top of an AbstractDev driver. The methods here
    /// know the card's block layout and wallet scheme, while IC does the raw authenticate, read,
    /// write, beep and halt calls and the number-to-byte conversions.
    /// </summary>
    public class YunCardReader : AbsCardReader {
        #region "配置属性"
        /// <summary>
        /// Four control bytes placed between key A and key B when CardIni rewrites a sector's last
        /// block. These 8 hex digits become bytes 6-9 of that 16-byte block.
        /// </summary>
        private const string ValueRightControl = "FF078069";
        /// <summary>
        /// Driver for the physical reader, taken from a singleton in the constructor. Every device
        /// call in this class goes through it, and it stays null if the reader type number is not
        /// recognised.
        /// </summary>
        public AbstractDev IC;
        public ReaderDev DevInfo = new ReaderDev();
        /// <summary>
        /// 端口名
        /// </summary>
        private string PortName = string.Empty;
        /// <summary>
        /// 使用B密码还是用A密码认证
        /// </summary>
        private bool KeyModeB = true;
        /// <summary>
        /// 使用A密码认证还是使用B密码认证
        /// </summary>
        private bool KeyModeA = false;
        /// <summary>
        /// 主钱包所占的扇区
        /// </summary>
        private byte MoneyArea = 9;
        /// <summary>
        /// 第二钱包所占的扇区
        /// </summary>
        private byte MoneyArea2 = 10;
        /// <summary>
        /// 配置定单区域所占的扇区
        /// </summary>
        private byte OrderArea = 8;
        //每张卡的UID作为密钥
        private string cardno = string.Empty;
        //M1卡万能加密密钥
        private string cardkey = "FFFFFFFFFFFF";
        /// <summary>
        /// 动态密钥A
        /// </summary>
        private string cardPwdA = string.Empty;
        /// <summary>
        /// 动态密钥B
        /// </summary>
        private string cardPwdB = string.Empty;
        /// <summary>
        /// 是否已经读取过卡
        /// </summary>
        private bool IsReadCard = false;
        /// <summary>
        /// 是否认证过
        /// </summary>
        private bool IsAucth = false;
        /// <summary>
        /// 当前认证的扇区号
        /// </summary>
        private byte AucthArea = 0;
        #endregion
        #region "函数过程"
        //YS 三星通用读卡器
        //HXJ 汉学M1读卡器
        //HXPeople 汉学身份证读卡器
        //T10 T10身份证读卡器 YS00
        //MingTai_MT8
        public YunCardReader(int port,int cardertype)
        {
            // Picks the driver by reader type number and opens it on the given port. Types 2 and 3
            // both use HXJ15PeopleCardReader, and any number outside 1-5 leaves IC null.
            switch(cardertype)
            {
                case 1://三星
                    IC = YSCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 2://汉学M1
                    IC = HXJ15PeopleCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 3://汉学身份证
                    IC = HXJ15PeopleCardReader.GetInstance();
                    IC.Init(port);
                    break;
                case 4://T10
                    IC = T10CardReader1.GetInstance();
                    IC.Init(port);
                    break;
                case 5:
                    IC = MingTai_MT8_Reader.GetInstance();
                    IC.Init(port);
                    break;
            }
        }
        /// <summary>
        /// Returns the driver chosen in the constructor. Calls made directly on it do not update
        /// the cached UID or the authenticated-sector state kept in this class.
        /// </summary>
        public override AbstractDev GetDev()
        {
            return IC;
        }
        public override void Beep(int times)
        {
            // Passes the count straight to the driver's PWM beep; Halt makes the same call with
            // 50.
            IC.PWMBeep(times);            
        }
        /// <summary>
        /// 退卡处理
        /// </summary>
        public override bool CardIni(string oldkey,int LogicCardno)
        {
            // Re-keys the card's three sectors and resets its order record. ret counts successful
            // writes: the last block of sectors 9, 10 and 8, plus block 32 holding the logic
            // number, so only ret == 4 reports success. A failed step is skipped and shows up only
            // as a lower ret, and the card may then be partly re-keyed.
            int ret = 0;
            byte Blockno = 0;
            byte[] OldPwdA = null;
            byte[] mblock = null;
            string mstring = string.Empty;
            try
            {
                // oldkey must be exactly 12 hex digits, which are the six key bytes used to
                // authenticate the existing sector trailers.
                if(oldkey.Length != 12) {
                    return false;
                }
                OldPwdA = new byte[6];
                OldPwdA = IC.HexStringToByteArray(oldkey, 6);
                // A fresh read also runs BuildCardPwd. Key A is still recomputed below from the
                // UID and cardkey, and key B is set to the fixed value.
                if(!IsReadCard) GetCardno();
                if(string.IsNullOrEmpty(cardno))
                {
                    return false;
                }
                cardPwdB = "FFFFFFFFFFFF";
                cardPwdA = BuildCardPwdA(cardno, cardkey);             
                //1 主金额存储区
                Blockno = (byte)(MoneyArea * 4 + 3);
                // Authenticates directly through IC with KeyModeB and the old key, so the
                // AucthArea/IsAucth cache used by CardAuthentication is not updated here.
                if(IC.CardAuthentication(KeyModeB, Blockno, OldPwdA) == true)
                {
                    mblock = new byte[16];
                    mstring = cardPwdA + ValueRightControl + cardPwdB;
                    mblock = IC.HexStringToByteArray(mstring, 16);
                    if(CardBlockWrite(Blockno, mblock) == true)
                    {
                        ret++;
                    }
                }
                //2第二金额存储区
                Blockno = (byte)(MoneyArea2 * 4 + 3);
                if(IC.CardAuthentication(KeyModeB, Blockno, OldPwdA) == true)
                {
                    mblock = new byte[16];
                    mstring = cardPwdA + ValueRightControl + cardPwdB;
                    mblock = IC.HexStringToByteArray(mstring, 16);
                    if(CardBlockWrite(Blockno, mblock) == true)
                    {
                        ret++;
                    }
                }


                //3定单存储区
                Blockno = (byte)(OrderArea * 4 + 3);
                if(IC.CardAuthentication(KeyModeB, Blockno, OldPwdA) == true)
                {
                    mblock = new byte[16];
                    mstring = cardPwdA + ValueRightControl + cardPwdB;
                    mblock = IC.HexStringToByteArray(mstring, 16);
                    if(CardBlockWrite(Blockno, mblock) == true)
                    {
                        ret++;
                    }
                    //初始化逻辑卡号写进去,其余字节置为0
                    Blockno = (byte)(OrderArea * 4);
                    mblock[0] = 0;//初始化流水为0
                    // The logic card number takes bytes 1-3, which are the bytes GetLogicCardno
                    // and GetCardOrder read back.
                    byte[] b = IC.IntToByteArray(LogicCardno, 3);
                    for(int i = 0; i < 3; i++)
                    {
                        mblock[1 + i] = b[i];
                    }
                    for(int i = 0; i < 12; i++)
                    {
                        mblock[4 + i] = 0;
                    }
                    // Attempted whenever the order sector authenticated, even if its trailer write
                    // just failed.
                    if(CardBlockWrite(Blockno, mblock) == true)
                    {
                        ret++;
                    }
                }
                CardRWLog.Info(GetType().ToString(), "卡初始化返回代码:" + ret.ToString());
            }
            catch(System.Exception e)
            {
                // Exceptions are logged with the count reached so far and then fall through to the
                // ret == 4 test, so the method returns false instead of throwing.
                CardRWLog.Info(GetType().ToString(), "卡初始化异常" + e.ToString() + ",\n代码:" + ret.ToString());
            }
            if(ret == 4)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 关闭端口
        /// </summary>
        public override void Close()
        {
            // Besides closing the driver, this clears the cached UID and flags, so the next
            // operation reads the card and derives keys again.
            IC.Close();
            IsReadCard = false;
            IsAucth = false;
            cardno = string.Empty;
        }
        /// <summary>
        /// 获取M1卡卡号
        /// </summary>
        /// <returns></returns>
        public override string GetCardno()
        {
            // Returns the cached UID after the first successful read; otherwise it asks the
            // driver. Only a non-empty UID is cached and triggers BuildCardPwd, so an empty result
            // leaves IsReadCard false and the next call tries the device again.
            string mstr = string.Empty;
            if(!IsReadCard)
            {
                mstr = IC.GetCardno();
                if(mstr.Length > 0)
                {
                    cardno = mstr;                       
                    // Keys are derived before IsReadCard is set because other methods skip
                    // GetCardno once the flag is true and rely on cardPwdA already being filled.
                    BuildCardPwd();
                    IsReadCard = true;
                }
            }
            else
            {
                mstr = cardno;
            }
            return mstr;
        }
        /// <summary>
        /// 探测器关闭
        /// </summary>
        public override void Halt()
        {
            // Beeps, halts the card and drops all cached card state, so the next operation starts
            // with a fresh UID read and a fresh sector authentication.
            IC.PWMBeep(50);
            IC.Halt();
            cardno = string.Empty;
            IsReadCard = false;
            IsAucth = false;
        }
        /// <summary>
        /// 探测器关闭
        /// </summary>
        public override void Halt(bool bBeep)
        {
            // Same as Halt() except that the beep depends on bBeep.
            if(bBeep)
                IC.PWMBeep(50);
            IC.Halt();
            cardno = string.Empty;
            IsReadCard = false;
            IsAucth = false;
        }
        /// <summary>
        /// Clears the cached UID and authentication flags without any device call. After SetCardPwd
        /// on a card already read, this makes the next GetCardno derive keys from the new base key.
        /// </summary>
        public override void Reset()
        {
            cardno = string.Empty;
            IsReadCard = false;
            IsAucth = false;
        }
        /// <summary>
        /// 卡销售
        /// </summary>
        /// <param name="value"></param>
        public override bool CardSale(CardOrder value,CardMoney sMoney, CardPrice[] Prices)
        {
            // Issues a card in three stages. First it writes the wallet record into blocks 36-38
            // of sector 9, then copies them to sector 10, then writes the order record and sets
            // the control byte. k counts successful writes, and each step runs only when k shows
            // every earlier step succeeded. Success therefore means k == 9, and a failure leaves
            // all later blocks unchanged.
            if(Prices.Length != 4) {
                return false;
            }
            if(value == null) {
                return false;
            }
            // Both opening balances are capped at 167772, the same limit SetCardAddMoney applies
            // to balances after a recharge.
            if(sMoney.Balance1 > 167772 || sMoney.Balance2 > 167772) {
                return false;
            }
            // Exactly four price entries are required, and entries 1 to 3 must be non-null.
            for(int i = 1; i < Prices.Length; i++) {
                if(Prices[i] == null) return false;
            }
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            // Reads the current wallet only to continue its serial number. A stored serial of
            // 65000 or more restarts at 1; otherwise it goes up by one, e.g. 41 becomes 42. The
            // new serial is written into the caller's sMoney.
            CardMoney smoney = GetCardBalanceMoney();
            if(smoney.CardSerialno >= 65000)
            {
                sMoney.CardSerialno = 1;
            }
            else
            {
                sMoney.CardSerialno = smoney.CardSerialno + 1;
            }
            bool rb = false;
            try
            {
                //修改钱包
                int k = 0;
                // Main wallet's first data block: 9 * 4 = 36. Blocks 36, 37 and 38 are written in
                // turn, with Blockno incremented between writes.
                byte Blockno = (byte)(MoneyArea * 4);
                byte[] block = new byte[16];
                byte[] block2 = new byte[16];
                byte[] block3 = new byte[16];
                List<byte> lstBuf = new List<byte>();
                //卡1
                if(CardAuthentication(Blockno) == true)
                {
                    //余额1                   
                    byte[] b = IC.DecimalToByteArray10(sMoney.Balance1, 4);
                    // Wallet block layout, 4+4+2+2+4 = 16 bytes: Balance1, Balance2, CanUseCount,
                    // serial, then zeros. GetCardBalanceMoney decodes bytes 0-7 and 10-11 of this
                    // layout.
                    lstBuf.AddRange(b);
                    //余额2
                    byte[] c = IC.DecimalToByteArray10(sMoney.Balance2, 4);
                    lstBuf.AddRange(c);
                    //当日可用次数，初始为0
                    byte[] d = IC.IntToByteArray(sMoney.CanUseCount, 2);
                    lstBuf.AddRange(d);
                    //卡内流水号
                    byte[] e = IC.IntToByteArray(sMoney.CardSerialno, 2);
                    lstBuf.AddRange(e);
                    for(int i = 0; i < 4; i++)
                    {
                        lstBuf.Add(0x0);
                    }
                    block = lstBuf.ToArray();
                    if(CardBlockWrite(Blockno, block) == true)
                    {
                        k++;
                    }
                    Blockno++;
                    for(int i = 0; i < 16; i++)
                    {
                        block2[i] = 0;
                    }
                    // Today as yyMMdd. Each two-digit pair is parsed as a decimal number into one
                    // byte, so block2 holds year, month and day in bytes 0-2 and zeros elsewhere.
                    string mdate = DateTime.Now.ToString("yyMMdd");
                    for(int i = 0; i < 3; i++)
                    {
                        block2[i] = Byte.Parse(mdate.Substring(i * 2, 2));
                    }
                    if(k == 1 && CardBlockWrite(Blockno, block2) == true)
                    {
                        k++;
                    }
                    // block3 starts as a copy of block2 and repeats the same three date bytes at
                    // offsets 7-9.
                    for(int i = 0; i < 16; i++)
                    {
                        block3[i] = block2[i];
                    }
                    for(int i = 0; i < 3; i++)
                    {
                        block3[i + 7] = Byte.Parse(mdate.Substring(i * 2, 2));
                    }
                    Blockno++;
                    if(k == 2 && CardBlockWrite(Blockno, block3) == true)
                    {
                        k++;
                    }
                }
                //卡2
                Blockno = (byte)(MoneyArea2 * 4);
                // Sector 10 receives byte-for-byte copies of the three sector 9 blocks, so both
                // wallet copies match after issue. CardAuthentication calls the device again
                // because the sector changes.
                if(k == 3 && CardAuthentication(Blockno) == true)
                {
                    if(CardBlockWrite(Blockno, block) == true)
                    {
                        k++;
                    }
                    Blockno++;
                    if(k == 4 && CardBlockWrite(Blockno, block2) == true)
                    {
                        k++;
                    }
                    Blockno++;
                    if(k == 5 && CardBlockWrite(Blockno, block3) == true)
                    {
                        k++;
                    }
                }
                //卡3
                Blockno = (byte)(OrderArea * 4);
                // Order sector, blocks 32 to 34. The inner k checks repeat the gate, so each of
                // the three writes depends on the one before it.
                if(k == 6 && CardAuthentication(Blockno) == true)
                {
                    byte[] idate = new byte[3];
                    if(k == 6)
                    {
                        // Order block 0, 1+3+1+8+1+2 = 16 bytes: beginflag, logic number, level,
                        // name, deptid, cardtype. LogicCardno must be a decimal string for
                        // Convert.ToInt32.
                        lstBuf.Clear();
                        lstBuf.Add(value.beginflag);
                        int i = Convert.ToInt32(value.LogicCardno);
                        var b = IC.IntToByteArray(i, 3);
                        lstBuf.AddRange(b);
                        lstBuf.Add(value.level);
                        var c = IC.StringToByteArray(value.name, 8);
                        lstBuf.AddRange(c);
                        lstBuf.Add(value.deptid);
                        var d = IC.IntToByteArray(value.cardtype, 2);
                        lstBuf.AddRange(d);
                        block = lstBuf.ToArray();
                        if(CardBlockWrite(Blockno, block) == true)
                        {
                            k++;
                        }
                    }
                    if(k == 7)
                    {
                        Blockno = (byte)(OrderArea * 4 + 1);
                        // Order block 1, 3+3+4+4+2 = 16 bytes: begin date, end date, four fixed
                        // bytes, orderno, and two bytes parsed from the first four digits of
                        // postpwd. Both dates need at least six digits. GetCardOrder reads the
                        // fixed bytes back as useAddr and CustomerId.
                        lstBuf.Clear();
                        for(int i = 0; i < 3; i++)
                        {
                            idate[i] = byte.Parse(value.beginDate.Substring(i * 2, 2));
                        }
                        lstBuf.AddRange(idate);
                        for(int i = 0; i < 3; i++)
                        {
                            idate[i] = byte.Parse(value.endDate.Substring(i * 2, 2));
                        }
                        lstBuf.AddRange(idate);
                        lstBuf.Add(0x3);
                        lstBuf.Add(0xe9);
                        lstBuf.Add(0x0);
                        lstBuf.Add(0x0);
                        lstBuf.AddRange(IC.IntToByteArray(value.orderno, 4));
                        for(int i = 0; i < 2; i++)
                        {
                            lstBuf.Add(Byte.Parse(value.postpwd.Substring(2 * i, 2)));
                        }
                        block = lstBuf.ToArray();
                        if(CardBlockWrite(Blockno, block) == true)
                        {
                            k++;
                        }
                    }
                    if(k == 8)
                    {
                        // Control block 34 gets 0x55 in byte 0, which makes GetCardBalanceMoney
                        // read the sector 9 wallet. Because this is the last write, the card
                        // points at that wallet only once every other block is in place.
                        lstBuf.Clear();
                        lstBuf.Add(0x55);
                        for(int i = 1; i < 16; i++)
                        {
                            lstBuf.Add(0);
                        }
                        block = lstBuf.ToArray();
                        Blockno = (byte)(OrderArea * 4 + 2);
                        if(CardBlockWrite(Blockno, block) == true)
                        {
                            k++;
                        }
                    }
                    if(k == 9)
                    {
                        // Reached only when all nine writes succeeded.
                        rb = true;//写卡成功
                    }
                }
            }
            catch(System.Exception e)
            {
                // Exceptions, such as Byte.Parse failing on a malformed date or postpwd, are
                // logged and leave rb false. Blocks already written stay written.
                CardRWLog.Error(GetType().ToString(), "卡发行写卡异常:" + e.ToString());
            }
            return rb;
        }
        /// <summary>
        /// 设置控制字
        /// </summary>
        public override bool SetCardPwd(string key)
        {
            //设置动态密钥规则  加密规则
            cardkey = key;
            // Only stores the base key. cardPwdA/cardPwdB are derived from it in BuildCardPwd when
            // GetCardno reads a new card, so a card already read keeps its old keys until Halt,
            // Reset or Close. This method returns true in every case.
            return true;
        }
        /// <summary>
        /// 获取卡余额，加密版本
        /// </summary>
        /// <returns></returns>
        public override CardMoney GetCardBalanceMoney()
        {
            // Balances of -1 mark a record for which no card was found or the wallet could not be
            // read.
            CardMoney smoney = new CardMoney();
            smoney.Balance1 = -1;
            smoney.Balance2 = -1;
            byte OrderFlag = 0;
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return smoney;
            }
            // Block 32 is authenticated so that control block 34, in the same sector 8, can be
            // read.
            byte mBlockNo = (byte)(OrderArea * 4);
            if(CardAuthentication(mBlockNo) == true)
            {
                byte[] mBuff = new byte[16];
                mBlockNo = (byte)(OrderArea * 4 + 2);
                //读出控制块
                if(CardBlockRead(mBlockNo, mBuff) == true)
                {
                    // flagOK carries the control byte back to the caller, and SetCardAddMoney and
                    // SetCardPosMoney use it to choose which wallet copy to overwrite. If this
                    // read fails, OrderFlag stays 0 and the sector 10 wallet is read.
                    OrderFlag = mBuff[0];
                    smoney.flagOK = OrderFlag;
                }
                // 0x55 selects the sector 9 wallet (block 36). Any other value selects sector 10
                // (block 40), which is decoded the same way.
                if(OrderFlag == 0x55)
                {
                    mBlockNo = (byte)(MoneyArea * 4);
                    if(CardAuthentication(mBlockNo) == true)
                    {
                        //读取传统M1卡
                        if(CardBlockRead(mBlockNo, mBuff) == true)
                        {
                            byte[] tmp = new byte[4];
                            // Decodes bytes 0-3 and 4-7 as the two balances and bytes 10-11 as the
                            // serial. Value keeps the whole 16-byte block, so a later update
                            // rewrites it with bytes 8-9 and 12-15 unchanged.
                            IC.memcpy1(tmp, mBuff, 0, 4);
                            smoney.Balance1 = IC.ByteArrayToDecimal10(tmp);
                            IC.memcpy1(tmp, mBuff, 4, 4);
                            smoney.Balance2 = IC.ByteArrayToDecimal10(tmp);
                            byte[] tmp2 = new byte[2];
                            IC.memcpy1(tmp2, mBuff, 10, 2);
                            smoney.CardSerialno = IC.ByteArrayToInt(tmp2);
                            smoney.Value = mBuff;
                            CardRWLog.Error("", cardno + ",余额1:" + smoney.Balance1.ToString() + ",余额2:" + smoney.Balance2 + ",流水:" + smoney.CardSerialno.ToString());
                        }
                    }
                }
                else
                {
                    mBlockNo = (byte)(MoneyArea2 * 4);
                    if(CardAuthentication(mBlockNo) == true)
                    {
                        //读取传统M1卡
                        if(CardBlockRead(mBlockNo, mBuff) == true)
                        {
                            byte[] tmp = new byte[4];
                            IC.memcpy1(tmp, mBuff, 0, 4);
                            smoney.Balance1 = IC.ByteArrayToDecimal10(tmp);
                            IC.memcpy1(tmp, mBuff, 4, 4);
                            smoney.Balance2 = IC.ByteArrayToDecimal10(tmp);
                            byte[] tmp2 = new byte[2];
                            IC.memcpy1(tmp2, mBuff, 10, 2);
                            smoney.CardSerialno = IC.ByteArrayToInt(tmp2);
                            smoney.Value = mBuff;
                            CardRWLog.Error("", cardno + ",余额1:" + smoney.Balance1.ToString() + ",余额2:" + smoney.Balance2 + ",流水:" + smoney.CardSerialno.ToString());
                        }
                    }
                }
            }
            else
            {
                // Only a failure to authenticate the order sector is logged; later read failures
                // return the -1 balances without a log entry.
                CardRWLog.Error("", "卡认证失败");
            }
            return smoney;
        }
        /// <summary>
        /// 充值处理
        /// </summary>
        /// <param name="addvalue">充值的金额</param>
        public override bool SetCardAddMoney(decimal addvalue,decimal addvalue2, CardMoney smoney)
        {
            // Recharge. Negative amounts fail, and two zero amounts succeed without touching the
            // card. A serial of 65535 is refused, so serial + 1 still fits in the two bytes
            // written at offset 10.
            if(addvalue < 0 || addvalue2 < 0) return false;
            if(addvalue2 == 0 && addvalue == 0) return true;
            if(smoney.CardSerialno == 65535) return false;
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            // Both resulting balances must stay at or below 167772. For example, Balance1 167700
            // plus 80 gives 167780 and is refused.
            decimal dclvalue = smoney.Balance1 + addvalue;
            if(dclvalue > 167772)
            {
                return false;
            }
            dclvalue = smoney.Balance2 + addvalue2;
            if(dclvalue > 167772)
            {
                return false;
            }
            bool rb = false;
            byte Blockno = 0;
            byte[] Buff = new byte[16];
            byte[] databuff = new byte[4];
            // smoney must come from GetCardBalanceMoney for this card. flagOK 0x55 means the
            // sector 9 copy was read, so the new record goes to sector 10 and the control byte is
            // cleared; otherwise the record goes to sector 9 and the byte becomes 0x55. The flag
            // is written only after the wallet write succeeds, so a failed wallet write leaves the
            // card pointing at the previous copy.
            if(smoney.flagOK == 0x55)
            {
                Blockno = (byte)(MoneyArea2 * 4);
                if(CardAuthentication(Blockno) == true)
                {
                    dclvalue = 0;
                    // Buff refers to the same array as smoney.Value, so the caller's record is
                    // changed in place and is zeroed along with Buff further down.
                    Buff = smoney.Value;
                    dclvalue = smoney.Balance1 + addvalue;
                    // Encodes the new balance into the four bytes that GetCardBalanceMoney decodes
                    // with ByteArrayToDecimal10.
                    databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-1
                    for(int i = 0; i < 4; i++)
                    {
                        Buff[i] = databuff[i];
                    }
                    dclvalue = smoney.Balance2 + addvalue2;
                    databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-2
                    for(int i = 0; i < 4; i++)
                    {
                        Buff[4 + i] = databuff[i];
                    }
                    // The serial goes up by one on each update and lands in bytes 10-11, where
                    // GetCardBalanceMoney reads it.
                    int iserialno = smoney.CardSerialno + 1;//E-3
                    databuff = IC.IntToByteArray(iserialno, 2);
                    for(int i = 0; i < 2; i++)
                    {
                        Buff[i + 10] = databuff[i];
                    }
                    Blockno = (byte)(MoneyArea2 * 4);
                    if(CardBlockWrite(Blockno, Buff) == true)
                    {
                        Blockno = (byte)((OrderArea * 4) + 2);
                        for(int i = 0; i < 16; i++)
                        {
                            Buff[i] = 0;
                        }
                        Blockno = (byte)((OrderArea * 4));
                        // Block 34 lies in sector 8, so the order sector is authenticated before
                        // the control byte is written; the zeros make later reads pick the sector
                        // 9 copy.
                        if(CardAuthentication(Blockno) == true)
                        {
                            Blockno = (byte)((OrderArea * 4) + 2);
                            if(CardBlockWrite(Blockno, Buff) == true)
                            {
                                rb = true;
                            }
                        }
                    }
                }
            }
            else
            {
                Blockno = (byte)(MoneyArea * 4);
                if(CardAuthentication(Blockno) == true)
                {
                    dclvalue = 0;
                    Buff = smoney.Value;
                    dclvalue = smoney.Balance1 + addvalue;
                    databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-1
                    for(int i = 0; i < 4; i++)
                    {
                        Buff[i] = databuff[i];
                    }
                    dclvalue = smoney.Balance2 + addvalue2;
                    databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-2
                    for(int i = 0; i < 4; i++)
                    {
                        Buff[4 + i] = databuff[i];
                    }
                    int iserialno = smoney.CardSerialno + 1;//E-3
                    databuff = IC.IntToByteArray(iserialno, 2);
                    for(int i = 0; i < 2; i++)
                    {
                        Buff[i + 10] = databuff[i];
                    }
                    Blockno = (byte)(MoneyArea * 4);
                    if(CardBlockWrite(Blockno, Buff) == true)
                    {
                        Blockno = (byte)((OrderArea * 4) + 2);
                        // 0x55 in block 34 points later reads at the sector 9 copy just written.
                        Buff[0] = 0x55;
                        for(int i = 1; i < 16; i++)
                        {
                            Buff[i] = 0x0;
                        }
                        Blockno = (byte)((OrderArea * 4));
                        if(CardAuthentication(Blockno) == true)
                        {
                            Blockno = (byte)((OrderArea * 4) + 2);
                            if(CardBlockWrite(Blockno, Buff) == true)
                            {
                                rb = true;
                            }
                        }
                    }
                }
            }
            return rb;
        }
        /// <summary>
        /// 消费扣款处理
        /// </summary>
        public override bool SetCardPosMoney(decimal Posvalue, CardMoney smoney, CardPrice item)
        {
            // Payment. A zero amount succeeds without touching the card, a negative one fails,
            // and, as with recharge, a serial of 65535 is refused.
            if(Posvalue == 0) return true;
            if(Posvalue < 0) return false;
            if(smoney.CardSerialno == 65535) return false;
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            // UseBalanceType 1 deducts from Balance1; any other value deducts from Balance2. The
            // amount may not exceed the chosen balance, so the balance can fall to zero but not
            // below, e.g. 12.50 paid from 12.50 leaves 0.
            if(smoney.UseBalanceType == 1 && Posvalue > smoney.Balance1) {
                return false;
            }
            if(smoney.UseBalanceType != 1 && Posvalue > smoney.Balance2) {
                return false;
            }
            bool rb = false;
            byte Blockno = 0;
            byte[] Pbuf = new byte[16];
            byte[] databuff = new byte[4];
            // Same alternation as SetCardAddMoney: write the wallet copy that was not read, then
            // flip the control byte in block 34. Only the chosen balance's four bytes and the
            // serial change in the 16-byte record.
            if(smoney.flagOK == 0x55)
            {
                Blockno = (byte)(MoneyArea2 * 4);
                if(CardAuthentication(Blockno) == true)
                {
                    decimal dclvalue = 0;
                    // Pbuf is the same array as smoney.Value, so the caller's buffer is modified
                    // and later zeroed together with Pbuf.
                    Pbuf = smoney.Value;
                    if(smoney.UseBalanceType == 1)
                    {
                        dclvalue = smoney.Balance1 - Posvalue;
                        databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-1
                        for(int i = 0; i < 4; i++)
                        {
                            Pbuf[i] = databuff[i];
                        }
                    }
                    else
                    {
                        dclvalue = smoney.Balance2 - Posvalue;
                        databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-2
                        for(int i = 0; i < 4; i++)
                        {
                            Pbuf[4 + i] = databuff[i];
                        }
                    }
                    int iserialno = smoney.CardSerialno + 1;//E-3
                    databuff = IC.IntToByteArray(iserialno, 2);
                    for(int i = 0; i < 2; i++)
                    {
                        Pbuf[i + 10] = databuff[i];
                    }
                    Blockno = (byte)(MoneyArea2 * 4);
                    if(CardBlockWrite(Blockno, Pbuf) == true)
                    {
                        // The order sector must be authenticated before block 34 can be written;
                        // the zeros written there make later reads pick the sector 9 copy.
                        Blockno = (byte)(OrderArea * 4);
                        for(int i = 0; i < 16; i++)
                        {
                            Pbuf[i] = 0;
                        }
                        if(CardAuthentication(Blockno) == true)
                        {               
                            Blockno = (byte)(OrderArea * 4 + 2);
                            if(CardBlockWrite(Blockno, Pbuf) == true)
                            {
                                rb = true;
                            }
                        }
                    }
                }
            }
            else
            {
                Blockno = (byte)(MoneyArea * 4);
                if(CardAuthentication(Blockno) == true)
                {
                    decimal dclvalue = 0;
                    Pbuf = smoney.Value;
                    if(smoney.UseBalanceType == 1)
                    {
                        dclvalue = smoney.Balance1 - Posvalue;
                        databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-1
                        for(int i = 0; i < 4; i++)
                        {
                            Pbuf[i] = databuff[i];
                        }
                    }
                    else
                    {
                        dclvalue = smoney.Balance2 - Posvalue;
                        databuff = IC.DecimalToByteArray10(dclvalue, 4);//E-2
                        for(int i = 0; i < 4; i++)
                        {
                            Pbuf[4 + i] = databuff[i];
                        }
                    }
                    int iserialno = smoney.CardSerialno + 1;//E-3
                    databuff = IC.IntToByteArray(iserialno, 2);
                    for(int i = 0; i < 2; i++)
                    {
                        Pbuf[i + 10] = databuff[i];
                    }
                    Blockno = (byte)(MoneyArea * 4);
                    if(CardBlockWrite(Blockno, Pbuf) == true)
                    {
                        Blockno = (byte)(OrderArea * 4);
                        // 0x55 in block 34 makes later reads pick the sector 9 copy just written.
                        Pbuf[0] = 0x55;
                        for(int i = 1; i < 16; i++)
                        {
                            Pbuf[i] = 0;
                        }
                        if(CardAuthentication(Blockno) == true)
                        {
                            Blockno = (byte)(OrderArea * 4 + 2);
                            if(CardBlockWrite(Blockno, Pbuf) == true)
                            {
                                rb = true;
                            }
                        }
                    }
                }
            }
            return rb;
        }
        /// <summary>
        /// 获取逻辑卡号
        /// </summary>
        /// <returns></returns>
        public override string GetLogicCardno()
        {
            // Returns the UID result unchanged when it is empty, and an empty string when the
            // order sector cannot be authenticated or read. Otherwise it returns bytes 1-3 of
            // block 32 as a six-digit decimal string, e.g. 1234 becomes 001234.
            string mstr = GetCardno();
            if(string.IsNullOrEmpty(mstr))
            {
                return mstr;
            }
            byte[] mBuff = new byte[16];
            byte mBlockNo = (byte)(OrderArea * 4);
            if(CardAuthentication(mBlockNo) == true)
            {
                if(CardBlockRead(mBlockNo, mBuff) == true)
                {
                    byte[] mNumber = new byte[3];
                    IC.memcpy1(mNumber, mBuff, 1, 3);
                    mstr = IC.ByteArrayToInt(mNumber).ToString().PadLeft(6, '0');
                }
                else mstr = "";
            }
            else mstr = "";
            return mstr;
        }
        /// <summary>
        /// 获取定单配置信息
        /// </summary>
        /// <returns></returns>
        public override CardOrder GetCardOrder()
        {
            // Returns an empty CardOrder when no card is present. Each of the two block reads
            // fills its own group of fields, so a failed read leaves that group at its defaults.
            CardOrder mOrder = new CardOrder();
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return mOrder;
            }
            byte[] mBuff = new byte[16];
            byte mBlockNo = (byte)(OrderArea * 4);
            if(CardAuthentication(mBlockNo) == true)
            {
                if(CardBlockRead(mBlockNo, mBuff) == true)
                {
                    // Decodes block 32 in the layout CardSale writes: flag, 3-byte logic number,
                    // level, 8-byte name, deptid, 2-byte cardtype.
                    mOrder.beginflag = mBuff[0];
                    byte[] mNumber = new byte[3];
                    IC.memcpy1(mNumber, mBuff, 1, 3);
                    mOrder.LogicCardno = IC.ByteArrayToInt(mNumber).ToString().PadLeft(6, '0');
                    mOrder.level = mBuff[4];
                    byte[] tempbyte = new byte[8];
                    IC.memcpy1(tempbyte, mBuff, 5, 8);
                    mOrder.name = IC.ByteArrayToString(tempbyte);
                    mOrder.deptid = mBuff[13];
                    byte[] temp = new byte[2];
                    IC.memcpy1(temp, mBuff, 14, 2);
                    mOrder.cardtype = IC.ByteArrayToInt(temp);
                }
                // Block 33 is in the same sector as block 32, so it is read without a new
                // authentication.
                mBlockNo = (byte)(OrderArea * 4 + 1);
                if(CardBlockRead(mBlockNo, mBuff) == true)
                {
                    byte[] mNumber = new byte[3];
                    IC.memcpy1(mNumber, mBuff, 0, 3);
                    // Each date byte is printed as two decimal digits, e.g. 5 becomes 05, giving
                    // the six-digit form CardSale parsed.
                    mOrder.beginDate = mNumber[0].ToString("D2") + mNumber[1].ToString("D2") + mNumber[2].ToString("D2");
                    IC.memcpy1(mNumber, mBuff, 3, 3);
                    mOrder.endDate = mNumber[0].ToString("D2") + mNumber[1].ToString("D2") + mNumber[2].ToString("D2");
                    byte[] idata = new byte[2];
                    IC.memcpy1(idata, mBuff, 6, 2);
                    mOrder.useAddr = IC.ByteArrayToInt(idata);
                    IC.memcpy1(idata, mBuff, 8, 2);
                    mOrder.CustomerId = IC.ByteArrayToInt(idata);
                    // maxlimit is not stored on the card and is reported as 0.
                    mOrder.maxlimit = 0;
                    byte[] temp = new byte[4];
                    IC.memcpy1(temp, mBuff, 10, 4);
                    // Bytes 10-13 hold orderno. Bytes 14-15, the postpwd digits written by
                    // CardSale, are not decoded.
                    mOrder.orderno = IC.ByteArrayToInt(temp);
                }
            }
            return mOrder;

        }
        /// <summary>
        /// 从卡中获取价格定义
        /// </summary>
        /// <returns></returns>
        public override CardPrice[] GetCardPrice()
        {
            // Prices are not read from the card; an empty array is returned.
            List<CardPrice> lstData = new List<CardPrice>();
            return lstData.ToArray();
        }
        /// <summary>
        /// 卡结算
        /// </summary>
        /// <returns></returns>
        public override bool CardSettlement()
        {
            // Settlement zeroes both balances but keeps CanUseCount and the serial from the
            // current wallet. It writes the same record to block 36 and then block 40 and returns
            // true only when both writes succeed (k == 2). The control byte is not changed, and
            // since both copies match, either copy it selects reads back as zero.
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            CardMoney smoney = GetCardBalanceMoney();
            CardOrder rorder = GetCardOrder();
            smoney.Balance1 = 0;
            smoney.Balance2 = 0;
            bool rb = false;
            try
            {
                //修改钱包
                int k = 0;
                byte Blockno = (byte)(MoneyArea * 4);
                byte[] block = new byte[16];
                byte[] block2 = new byte[16];
                byte[] block3 = new byte[16];                
                List<byte> lstBuf = new List<byte>();
                //卡1
                if(CardAuthentication(Blockno) == true)
                {
                    //余额1                   
                    byte[] b = IC.DecimalToByteArray10(smoney.Balance1, 4);
                    lstBuf.AddRange(b);
                    //余额2
                    byte[] c = IC.DecimalToByteArray10(smoney.Balance2, 4);
                    lstBuf.AddRange(c);
                    //当日可用次数
                    byte[] d = IC.IntToByteArray(smoney.CanUseCount, 2);
                    lstBuf.AddRange(d);
                    //卡内流水号
                    byte[] e = IC.IntToByteArray(smoney.CardSerialno, 2);
                    lstBuf.AddRange(e);
                    for(int i = 0; i < 4; i++)
                    {
                        lstBuf.Add(0x0);
                    }
                    block = lstBuf.ToArray();
                    if(CardBlockWrite(Blockno, block) == true)
                    {
                        k++;
                    }
                }
                //卡2
                Blockno = (byte)(MoneyArea2 * 4);
                // The sector 10 write is tried only after the sector 9 write succeeded, and it
                // reuses the same 16-byte block.
                if(k == 1 && CardAuthentication(Blockno) == true)
                {
                    if(CardBlockWrite(Blockno, block) == true)
                    {
                        k++;
                    }
                }
                if(k == 2)
                {
                    rb = true;
                }
            }
            catch(System.Exception e)
            {
                CardRWLog.Error(GetType().ToString(), "卡结算写卡异常:" + e.ToString());
            }
            return rb;
        }
        /// <summary>
        /// 获取校验码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private byte[] GetCheckCode(byte[] value)
        {
            // Builds a two-byte check value. It XORs the six bytes of key A together, then every
            // byte of value, and finally XORs the result with UID byte 0 and with UID byte 3. For
            // example, an accumulated 0x5A with UID bytes 0x01 and 0x0F gives 0x5B and 0x55.
            // cardPwdA and cardno must already be set.
            byte[] Code = new byte[2];
            byte[] Pwd = IC.HexStringToByteArray(cardPwdA, 6);
            byte[] cardk = IC.HexStringToByteArray(cardno, 4);
            byte[] Buffer = new byte[4];            
            byte mbyte = Pwd[0];
            for(int i = 1; i < Pwd.Length; i++)
            {
                mbyte = (byte)(mbyte ^ Pwd[i]);
            }
            for(int i = 0; i < value.Length; i++)
            {
                mbyte = (byte)(mbyte ^ value[i]);
            }
            Code[0] = (byte)(mbyte ^ cardk[0]);
            Code[1] = (byte)(mbyte ^ cardk[3]);
            return Code;
        }
        /// <summary>
        /// 获取认证密码
        /// </summary>
        /// <param name="cardno"></param>
        /// <param name="cardkey"></param>
        private string BuildCardPwdA(string cardno, string cardkey)
        {
            // Derives the six-byte sector key from the 4-byte UID and the 6-byte base key. Each
            // base byte is XORed with a UID byte (indices 1, 3, 2, 3, 1, 0) and then with a fixed
            // per-position constant, and the result is returned as 12 uppercase hex digits.
            // Example for the first byte: base 0x12 with UID byte 1 of 0x34 gives 0x26, and 0x26 ^
            // 8 = 0x2E, so the key starts "2E".
            byte[] tempuid = IC.HexStringToByteArray(cardno, 4);
            //控制秘钥
            byte[] M = IC.HexStringToByteArray(cardkey, 6);
            //需要的验证秘钥
            byte[] E = new byte[6];
            E[0] = (byte)(M[0] ^ tempuid[1]);
            E[1] = (byte)(M[1] ^ tempuid[3]);
            E[2] = (byte)(M[2] ^ tempuid[2]);
            E[3] = (byte)(M[3] ^ tempuid[3]);
            E[4] = (byte)(M[4] ^ tempuid[1]);
            E[5] = (byte)(M[5] ^ tempuid[0]);
            E[0] = (byte)(E[0] ^ 8);
            E[1] = (byte)(E[1] ^ 4);
            E[2] = (byte)(E[2] ^ 18);
            E[3] = (byte)(E[3] ^ 131);
            E[4] = (byte)(E[4] ^ 16);
            E[5] = (byte)(E[5] ^ 22);
            string carrypwd = string.Empty;
            for(int i = 0; i < E.Length; i++)
            {
                carrypwd = carrypwd + E[i].ToString("X2");
            }
            return carrypwd;
        }
        /// <summary>
        /// Returns the fixed 12-digit key whatever its arguments are.
        /// </summary>
        private string BuildCardPwdB(string cardno, string cardkey)
        {
            return "FFFFFFFFFFFF";
        }
        /// <summary>
        /// 规则钱包口令
        /// </summary>
        private void BuildCardPwd()
        {
            // Clears both keys when the UID or the base key is missing, which makes
            // CardAuthentication fail for every block. Otherwise both fields receive the
            // BuildCardPwdA result for the current UID and cardkey.
            if(string.IsNullOrEmpty(cardno))
            {
                cardPwdA = string.Empty;
                cardPwdB = string.Empty;
                return;
            }
            if(string.IsNullOrEmpty(cardkey))
            {
                cardPwdA = string.Empty;
                cardPwdB = string.Empty;
                return;
            }
            cardPwdA = BuildCardPwdA(cardno, cardkey);
            cardPwdB = BuildCardPwdA(cardno, cardkey); 
        }
        /// <summary>
        /// 卡认证
        /// </summary>
        /// <param name="Blockno"></param>
        /// <returns></returns>
        private bool CardAuthentication(byte Blockno)
        {
            // Authenticates with the derived key A and caches the sector number (block / 4),
            // skipping the device call when that sector is already authenticated. For example,
            // after block 36 (sector 9), block 37 needs no call, while block 40 (sector 10) does.
            // A failed attempt leaves the cache values as they were.
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            if(string.IsNullOrEmpty(cardPwdA))
            {
                return false;
            }
            // Integer division maps a block to its sector, e.g. 34 / 4 = 8.
            byte temparea = (byte)(Blockno / 4);
            byte[] PwdA = IC.HexStringToByteArray(cardPwdA, 6);
            //同一扇区已认证过则不再重复认证
            if(temparea != AucthArea || IsAucth == false)
            {
                if(IC.CardAuthentication(KeyModeA, Blockno, PwdA) == true)
                {
                    IsAucth = true;
                    AucthArea = temparea;
                    return true;
                }
                else
                {
                    CardRWLog.Info("卡认证", "认证失败");
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 卡块数据读取
        /// </summary>
        /// <param name="Blockno"></param>
        /// <param name="mBuf"></param>
        /// <returns></returns>
        private bool CardBlockRead(byte Blockno, [Out]byte[] mBuf)
        {
            // Reads into a local 16-byte buffer and copies it to mBuf only on success. mBuf must
            // hold at least 16 bytes and is left untouched on failure.
            bool rb = false;
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            byte[] mdata = new byte[16];
            if(IC.CardBlockRead(Blockno, mdata) == true)
            {
                IC.memcpy1(mBuf, mdata, 0, 16);
                rb = true;
            }
            return rb;
        }
        /// <summary>
        /// 卡写操作
        /// </summary>
        /// <returns></returns>
        private bool CardBlockWrite(byte Blockno, string BlockData)
        {
            // BlockData is expected as 32 hex digits, converted to the 16 bytes of one block. The
            // write fails without a device call when no UID can be read.
            bool rb = false;
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            byte[] mdata = new byte[16];
            mdata = IC.HexStringToByteArray(BlockData, 16);
            if(IC.CardBlockWrite(Blockno, mdata) == true)
            {
                rb = true;
            }
            return rb;
        }
        /// <summary>
        /// 卡写操作
        /// </summary>
        /// <returns></returns>
        private bool CardBlockWrite(byte Blockno, byte[] BlockData)
        {
            // Copies 16 bytes of BlockData into a fresh block before writing; every caller in this
            // class passes a 16-byte array. Like the string overload, it fails without a device
            // call when no UID can be read.
            bool rb = false;
            if(!IsReadCard) GetCardno();
            if(string.IsNullOrEmpty(cardno))
            {
                return false;
            }
            byte[] mdata = new byte[16];
            IC.memcpy1(mdata, BlockData, 0, 16);
            if(IC.CardBlockWrite(Blockno, mdata) == true)
            {
                rb = true;
            }
            return rb;
        }
        #endregion
    }
}
