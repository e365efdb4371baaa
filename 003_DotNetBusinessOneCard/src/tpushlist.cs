/*
 * Paging types. tpushList holds a Header with a page number and page size, ResultpushList holds a
 * resultmsg head, paging totals and a list of tpushinfo rows, and tpushinfo holds one row's
 * fields. None of the classes computes anything: totalPage and totalRecords are stored as given,
 * not derived from everyPage or list.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;

    public class tpushList
    {
        private Header headField;
        /// <summary>
        /// No range check; whether pages count from 0 or from 1 isn't fixed by this class.
        /// </summary>
        private int currentPageField;
        private int everyPageField;

        public Header head
        {
            get => 
                this.headField;
            set => this.headField = value;
        }

        public int currentPage
        {
            get => 
                this.currentPageField;
            set => this.currentPageField = value;
        }

        public int everyPage
        {
            get => 
                this.everyPageField;
            set => this.everyPageField = value;
        }
    }
    public class ResultpushList
    {
        private resultmsg headField;
        private int everyPageField;
        /// <summary>
        /// Stored as given and never checked against list.Count or against totalPage times
        /// everyPage.
        /// </summary>
        private int totalRecordsField;
        private int totalPageField;
        private int currentPageField;
        /// <summary>
        /// Null until assigned, not an empty list, so a foreach over an unset list throws
        /// NullReferenceException.
        /// </summary>
        private List<tpushinfo> listField;

        public resultmsg head
        {
            get =>
                headField;
            set => headField = value;
        }

        public int everyPage
        {
            get =>
                everyPageField;
            set => everyPageField = value;
        }

        public int totalRecords
        {
            get =>
                totalRecordsField;
            set => totalRecordsField = value;
        }

        public int totalPage
        {
            get =>
                totalPageField;
            set => totalPageField = value;
        }

        public int currentPage
        {
            get =>
                currentPageField;
            set => currentPageField = value;
        }

        public List<tpushinfo> list
        {
            get => 
                listField;
            set => listField = value;
        }
    }
    public class tpushinfo
    {
        private string idField;
        private string tidField;
        private string ttypeField;
        /// <summary>
        /// A value type, so an unset pdate reads DateTime.MinValue.
        /// </summary>
        private DateTime pdateField;
        private string pidField;
        private string faceimgField;
        /// <summary>
        /// Kept as an opaque string; nothing here parses it.
        /// </summary>
        private string reqdataField;

        public string id
        {
            get =>
                this.idField;
            set => this.idField = value;
        }

        public string tid
        {
            get =>
                this.tidField;
            set => this.tidField = value;
        }

        public string ttype
        {
            get =>
                this.ttypeField;
            set => this.ttypeField = value;
        }

        public DateTime pdate
        {
            get =>
                this.pdateField;
            set => this.pdateField = value;
        }

        public string pid
        {
            get =>
                this.pidField;
            set => this.pidField = value;
        }

        public string faceimg
        {
            get =>
                this.faceimgField;
            set => this.faceimgField = value;
        }
        public string reqdata
        {
            get =>
                this.reqdataField;
            set => this.reqdataField = value;
        }
    }
}
