/*
 * Two plain classes: tpushReceive pairs a Header with a tid string, and ResultpushReceive holds
 * only a resultmsg head.
 */
namespace DotNet.Business.OneCard
{
    public class tpushReceive
    {
        private Header headField;
        private string tidField;

        public Header head
        {
            get => 
                this.headField;
            set => this.headField = value;
        }

        public string tid
        {
            get => 
                this.tidField;
            set => this.tidField = value;
        }
    }
    public class ResultpushReceive
    {
        /// <summary>
        /// The only field, so this reply carries nothing beyond its head.
        /// </summary>
        private resultmsg headField;

        public resultmsg head
        {
            get => 
                this.headField;
            set => this.headField = value;
        }
    }
}
