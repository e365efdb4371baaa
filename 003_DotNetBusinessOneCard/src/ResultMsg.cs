/*
 * Generic result envelope holding a status code, status info, a company code and a payload whose
 * type T the caller chooses; the class only stores these values.
 */
namespace DotNet.Business.OneCard
{
    public class ResultMsg<T>
    {
        private string statusCodeField;
        private string statusInfoField;
        private string companyCodeField;
        /// <summary>
        /// Starts as default(T), so a reference-type payload is null and a value-type payload is
        /// its zero value until Data is set.
        /// </summary>
        private T dataField;

        public string StatusCode
        {
            get => 
                this.statusCodeField;
            set => this.statusCodeField = value;
        }

        public string StatusInfo
        {
            get => 
                this.statusInfoField;
            set => this.statusInfoField = value;
        }

        public string CompanyCode
        {
            get => 
                this.companyCodeField;
            set => this.companyCodeField = value;
        }

        public T Data
        {
            get => 
                this.dataField;
            set => this.dataField = value;
        }
    }
}
