/*
 * Login response: a token, six int flags for the functions open to the user, and the names of the
 * shop and the venue. Each flag backs one property: sale, get, check, refound, reprint and query.
 * The names are display text. Every property is a plain get/set pair with no checks, so any int
 * value set on a flag is returned unchanged. The class only carries these values, and the code
 * that fills them lies outside it.
 */
namespace DotNet.Business.OneCard
{
    public class csLoginRsp
    {
        private string _token;
        /// <summary>
        /// token
        /// </summary>
        public string token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }

        /// <summary>
        /// _cs backs cansale. The other short fields below each back the property declared right
        /// after them in the same way.
        /// </summary>
        private int _cs;
        /// <summary>
        /// 销售功能
        /// </summary>
        public int cansale
        {
            get
            {
                return _cs;
            }
            set
            {
                _cs = value;
            }
        }

        private int _cg;
        /// <summary>
        /// 领用功能
        /// </summary>
        public int canget
        {
            get
            {
                return _cg;
            }
            set
            {
                _cg = value;
            }
        }

        private int _cc;
        /// <summary>
        /// 验票功能
        /// </summary>
        public int cancheck
        {
            get
            {
                return _cc;
            }
            set
            {
                _cc = value;
            }
        }

        /// <summary>
        /// The property behind _cr is named canrefound, and its doc comment describes it as the
        /// cancel function.
        /// </summary>
        private int _cr;
        /// <summary>
        /// 取消功能
        /// </summary>
        public int canrefound
        {
            get
            {
                return _cr;
            }
            set
            {
                _cr = value;
            }
        }

        private int _crep;
        /// <summary>
        /// 打印功能
        /// </summary>
        public int canreprint
        {
            get
            {
                return _crep;
            }
            set
            {
                _crep = value;
            }
        }

        private int _cq;
        /// <summary>
        /// 查询功能
        /// </summary>
        public int canquery
        {
            get
            {
                return _cq;
            }
            set
            {
                _cq = value;
            }
        }

        /// <summary>
        /// Shop name to show the user, stored as plain text.
        /// </summary>
        private string _shopname;
        /// <summary>
        /// 门店名
        /// </summary>
        public string shopname
        {
            get
            {
                return _shopname;
            }
            set
            {
                _shopname = value;
            }
        }

        /// <summary>
        /// Venue name, held the same way as the shop name.
        /// </summary>
        private string _jingquname;
        /// <summary>
        /// 景区名
        /// </summary>
        public string jingquname
        {
            get
            {
                return _jingquname;
            }
            set
            {
                _jingquname = value;
            }
        }
    }
}
