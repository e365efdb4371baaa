/*
 * Carries one outgoing message as five settable properties with no validation or derived values.
 * Whatever fills Sign, timestamp and jsonData must keep them consistent, since nothing here checks
 * them.
 */
namespace DotNet.Business.OneCard
{
    public class CloudSendMsg
    {
        private string companyCodeField;
        private string signField;
        private string timestampField;
        /// <summary>
        /// Nullable, so an unset object keeps null here rather than 0, and a consumer can tell an
        /// omitted value from zero.
        /// </summary>
        private int? issectetField;
        private string jsonDataField;

        public string CompanyCode
        {
            get => 
                this.companyCodeField;
            set => this.companyCodeField = value;
        }

        public string Sign
        {
            get => 
                this.signField;
            set => this.signField = value;
        }

        public string timestamp
        {
            get => 
                this.timestampField;
            set => this.timestampField = value;
        }

        public int? issectet
        {
            get => 
                this.issectetField;
            set => this.issectetField = value;
        }

        public string jsonData
        {
            get => 
                this.jsonDataField;
            set => this.jsonDataField = value;
        }
    }
}
