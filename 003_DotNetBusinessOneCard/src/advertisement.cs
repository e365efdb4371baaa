/*
 * Three plain data classes. advertisement pairs a Header with a jingquid string,
 * advertisementReceive holds a resultmsg head plus state, msg and data, and advertisementData
 * groups a Top and a Bottom value. The classes don't reference one another:
 * advertisementReceive.data is a string, so turning it into an advertisementData happens outside
 * these types.
 */
namespace DotNet.Business.OneCard
{
    public class advertisement
    {
        private Header headField;
        private string jingquidField;

        public Header head
        {
            get => 
                this.headField;
            set => this.headField = value;
        }

        public string jingquid
        {
            get => 
                this.jingquidField;
            set => this.jingquidField = value;
        }
    }
    public class advertisementReceive
    {
        private resultmsg headField;
        /// <summary>
        /// A plain int that reads 0 until assigned.
        /// </summary>
        private int stateField;
        private string msgField;
        /// <summary>
        /// Typed as string, not advertisementData; it is null until assigned.
        /// </summary>
        private string dataField;

        public resultmsg head
        {
            get => 
                this.headField;
            set => this.headField = value;
        }

        public int state
        {
            get => 
                this.stateField;
            set => this.stateField = value;
        }

        public string msg
        {
            get => 
                this.msgField;
            set => this.msgField = value;
        }

        public string data
        {
            get => 
                this.dataField;
            set => this.dataField = value;
        }
    }
    public class advertisementData
    {
        private Top topField;
        private Bottom bottomField;

        public Top top
        {
            get => 
                this.topField;
            set => this.topField = value;
        }

        public Bottom bottom
        {
            get => 
                this.bottomField;
            set => this.bottomField = value;
        }
    }
}
