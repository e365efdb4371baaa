/*
 * Describes one cardholder record as plain int and string properties with no validation. Several
 * fields are marked as using their default value. An object left unset therefore sends 0 for
 * ismain, state, facechange, sortnum and vn, and null for pid and img.
 */
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    //持卡人
    public class MCCardPersonMsg
    {
        /// <summary>
        /// 客户tid
        /// </summary>
        private string jns;
        public string tid
        {
            get { return jns; }
            set { jns = value; }
        }
        /// <summary>
        /// These codes differ from the idtype list in BaoXianSyn, where 2 means passport rather
        /// than officer ID and the value is a string. Codes must not be copied between the two
        /// classes without mapping.
        /// </summary>
        private int jnt;
        /// <summary>
        /// 持卡人证件类型。
        /// 1:身份证  2:军官证 3:护照 4:港澳通行证 5:台湾通行证	6:居住证
        /// </summary>
        public int idtype
        {
            get { return jnt; }
            set { jnt = value; }
        }
        private string jnu;
        /// <summary>
        /// 姓名
        /// </summary>
        public string idname
        {
            get { return jnu; }
            set { jnu = value; }
        }
        private string jnv;
        /// <summary>
        /// 证件NO
        /// </summary>
        public string idno
        {
            get { return jnv; }
            set { jnv = value; }
        }
        private int jnw;
        /// <summary>
        /// 是否是主体人上海标准版，这个使用默认值
        /// 0 否 1是
        /// </summary>
        public int ismain
        {
            get { return jnw; }
            set { jnw = value; }
        }
        private string jnx;
        /// <summary>
        /// 父tid上海标准版，这个使用默认值
        /// </summary>
        public string pid
        {
            get { return jnx; }
            set { jnx = value; }
        }
        /// <summary>
        /// Left at its default of 0, state reads as the photo-applied stage rather than the stored
        /// stage.
        /// </summary>
        private int jny;
        /// <summary>
        /// 审核状态码。申请拍照时此状态码为0，拍照转代码库之后为1.标准版，这个使用默认值
        /// </summary>
        public int state
        {
            get { return jny; }
            set { jny = value; }
        }
        /// <summary>
        /// Its default of 0 means stored successfully, so leaving it unset never signals that an
        /// on-site photo is needed.
        /// </summary>
        private int jnz;

        /// <summary>
        /// 0,入库成功，1需要现场拍照，标准版，这个使用默认值
        /// </summary>
        public int facechange
        {
            get { return jnz; }
            set { jnz = value; }
        }
        private string joa;

        /// <summary>
        /// 照片暂不使用，这个使用默认值
        /// </summary>
        public string img
        {
            get { return joa; }
            set { joa = value; }
        }
        private int job;

        /// <summary>
        /// 排序号，这个使用默认值
        /// </summary>
        public int sortnum
        {
            get { return job; }
            set { job = value; }
        }
        private int joc;
        /// <summary>
        /// 1标准版，2增强B版，3增强A版，4联名卡版
        /// </summary>
        public int vn
        {
            get { return joc; }
            set { joc = value; }
        }

    }
}
