/*
 * Holds a received message record as two strings and an int, all with plain getters and setters.
 */
namespace DotNet.Business.OneCard
{
    public class Recmsg
    {
        private string msgidField;
        private string smsgField;
        /// <summary>
        /// A plain int, so a new instance reads 0 here until set, and zero can't be told apart from
        /// unset.
        /// </summary>
        private int recokField;

        public string msgid
        {
            get => 
                this.msgidField;
            set => this.msgidField = value;
        }

        public string smsg
        {
            get => 
                this.smsgField;
            set => this.smsgField = value;
        }

        public int recok
        {
            get => 
                this.recokField;
            set => this.recokField = value;
        }
    }
}
