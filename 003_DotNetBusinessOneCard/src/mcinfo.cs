/*
 * Flat record of sixteen settable fields: strings, three non-nullable ints, three DateTime values
 * and one nullable int. It has no logic, validation or cross-field checks, so every rule between
 * these values lives in the code that fills or reads the object.
 */
namespace DotNet.Business.OneCard
{
    using System;

    public class mcinfo
    {
        private string vcnameField;
        private string accountField;
        private string cardnoField;
        /// <summary>
        /// A plain int that reads 0 until set, so 0 can't be told apart from unset.
        /// </summary>
        private int vctypeField;
        /// <summary>
        /// DateTime is a value type, so an unset bdate reads as DateTime.MinValue, not null. Code
        /// checking for a missing date has to compare against that value.
        /// </summary>
        private DateTime bdateField;
        /// <summary>
        /// Nothing here orders edate against bdate; an edate earlier than bdate is stored exactly
        /// as given.
        /// </summary>
        private DateTime edateField;
        /// <summary>
        /// Like bdate, this reads DateTime.MinValue when never assigned.
        /// </summary>
        private DateTime pdateField;
        private int stateField;
        private int cunumField;
        /// <summary>
        /// String fields such as this one default to null, not an empty string.
        /// </summary>
        private string bankcardnoField;
        private string ticketidField;
        private string ticketnameField;
        private string idfaceField;
        private string idnameField;
        private string idnoField;
        /// <summary>
        /// Unlike vctype, state and cunum, this int is nullable, so it stays null when not assigned
        /// instead of reading 0.
        /// </summary>
        private int? addnumField;

        public string vcname
        {
            get => 
                this.vcnameField;
            set => this.vcnameField = value;
        }

        public string account
        {
            get => 
                this.accountField;
            set => this.accountField = value;
        }

        public string cardno {
            get => 
                this.cardnoField;
            set => this.cardnoField = value;
        }

        public int vctype
        {
            get => 
                this.vctypeField;
            set => this.vctypeField = value;
        }

        public DateTime bdate
        {
            get => 
                this.bdateField;
            set => this.bdateField = value;
        }

        public DateTime edate
        {
            get => 
                this.edateField;
            set => this.edateField = value;
        }

        public DateTime pdate
        {
            get => 
                this.pdateField;
            set => this.pdateField = value;
        }

        public int state
        {
            get => 
                this.stateField;
            set => this.stateField = value;
        }

        public int cunum
        {
            get => 
                this.cunumField;
            set => this.cunumField = value;
        }

        public string bankcardno
        {
            get => 
                this.bankcardnoField;
            set => this.bankcardnoField = value;
        }

        public string ticketid
        {
            get => 
                this.ticketidField;
            set => this.ticketidField = value;
        }

        public string ticketname
        {
            get => 
                this.ticketnameField;
            set => this.ticketnameField = value;
        }

        public string idface
        {
            get => 
                this.idfaceField;
            set => this.idfaceField = value;
        }

        public string idname
        {
            get => 
                this.idnameField;
            set => this.idnameField = value;
        }

        public string idno
        {
            get => 
                this.idnoField;
            set => this.idnoField = value;
        }

        public int? addnum
        {
            get => 
                this.addnumField;
            set => this.addnumField = value;
        }
    }
}
