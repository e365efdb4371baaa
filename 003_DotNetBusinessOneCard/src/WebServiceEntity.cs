/*
 * Plain data holders whose properties each read or write one private backing field, with no
 * validation, conversion or computed values. The types link only by reference: TimeLimSeatUseRep
 * and TimeLimSeatUseRep2 each carry a list of TimeLimSeatUseRep2Detail, TimeLimSeatUseRep2Res
 * carries TimeLimSeatUseRep2ResDetail both singly and as a list, and RoomSaveList groups one
 * tRoomUseInBookEntity with lists of related objects. No class declares a constructor, so strings,
 * lists and object references start null, ints and decimals start at zero, and a DateTime starts
 * at its default. Callers must assign a list before adding to it, and no call order is otherwise
 * needed.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Business;
    using DotNet.Business.OneCard;
    using DotNet.Utilities;
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;

    /// <summary>
    /// Holds one string and two string lists beside two ints; the ints are stored on their own, so
    /// adding three items to a list leaves both ints at 0 until they are set, and nothing keeps
    /// them equal to any list count.
    /// </summary>
    public class StockArea
    {
        private string tidField;
        private List<string> seatoffseledField;
        private List<string> seatstockField;
        private int seatnstockField;
        private int seatnsoffseledField;

        public string tid
        {
            get => 
                this.tidField;
            set =>
            this.tidField = value;
        }

        /// <summary>
        /// The setter keeps the very List reference it is given, so the caller and this object
        /// share one list, and an Add through either is seen by both.
        /// </summary>
        public List<string> seatoffseled
        {
            get => 
                this.seatoffseledField;
            set =>
            this.seatoffseledField = value;
        }

        public List<string> seatstock
        {
            get => 
                this.seatstockField;
            set =>
            this.seatstockField = value;
        }

        public int seatnstock
        {
            get => 
                this.seatnstockField;
            set =>
            this.seatnstockField = value;
        }

        public int seatnsoffseled
        {
            get => 
                this.seatnsoffseledField;
            set =>
            this.seatnsoffseledField = value;
        }
    }

    /// <summary>
    /// Its detail list uses the same element type as TimeLimSeatUseRep2.list, but bodate here is a
    /// DateTime while TimeLimSeatUseRep2 keeps bodate as a string, so moving data between the two
    /// shapes needs formatting or parsing done by the caller.
    /// </summary>
    public class TimeLimSeatUseRep
    {
        /// <summary>
        /// Null until assigned, so code reading head's members must set it first or check for null.
        /// </summary>
        private Header headField;
        private string orderidField;
        private DateTime bodateField;
        private int bonumField;
        private string levelidField;
        private int levelidtypeField;
        private List<string> seatlistField;
        private List<string> seatgrouplistField;
        private List<string> noseatgrouplistField;
        private List<string> arealistField;
        private List<TimeLimSeatUseRep2Detail> listField;

        public Header head
        {
            get => 
                this.headField;
            set =>
            this.headField = value;
        }

        public string orderid
        {
            get => 
                this.orderidField;
            set =>
            this.orderidField = value;
        }

        /// <summary>
        /// When never set this reads DateTime's default, midnight on 1 January of year 1, not null,
        /// so an unset value cannot be told apart from that date.
        /// </summary>
        public DateTime bodate
        {
            get => 
                this.bodateField;
            set =>
            this.bodateField = value;
        }

        /// <summary>
        /// Stored independently of seatlist, the other lists and list, so its value is not checked
        /// against any of their counts.
        /// </summary>
        public int bonum
        {
            get => 
                this.bonumField;
            set =>
            this.bonumField = value;
        }

        public string levelid
        {
            get => 
                this.levelidField;
            set =>
            this.levelidField = value;
        }

        public int levelidtype
        {
            get => 
                this.levelidtypeField;
            set =>
            this.levelidtypeField = value;
        }

        public List<string> seatlist
        {
            get => 
                this.seatlistField;
            set =>
            this.seatlistField = value;
        }

        public List<string> seatgrouplist
        {
            get => 
                this.seatgrouplistField;
            set =>
            this.seatgrouplistField = value;
        }

        public List<string> noseatgrouplist
        {
            get => 
                this.noseatgrouplistField;
            set =>
            this.noseatgrouplistField = value;
        }

        public List<string> arealist
        {
            get => 
                this.arealistField;
            set =>
            this.arealistField = value;
        }

        public List<TimeLimSeatUseRep2Detail> list
        {
            get => 
                this.listField;
            set =>
            this.listField = value;
        }
    }

    /// <summary>
    /// Bundles a single tRoomUseInBookEntity with three lists; the four members are independent,
    /// and nothing here checks that the lists belong to the single entity or are non-null.
    /// </summary>
    public class RoomSaveList
    {
        private tRoomUseInBookEntity roomUseInBookField;
        private List<tRoomUseInBookLstEntity> roomUseInBookLstField;
        private List<string> updateLstField;
        private List<RoomUpdateMsg> roomUpdateMsgLstField;

        /// <summary>
        /// The property has the same name as its type, and its backing field has a different name,
        /// roomUseInBookField, which matters when searching for uses.
        /// </summary>
        public tRoomUseInBookEntity tRoomUseInBookEntity
        {
            get => 
                this.roomUseInBookField;
            set =>
            this.roomUseInBookField = value;
        }

        public List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst
        {
            get => 
                this.roomUseInBookLstField;
            set =>
            this.roomUseInBookLstField = value;
        }

        /// <summary>
        /// A bare list of strings; any matching against the entity lists has to happen in the code
        /// that fills or reads it.
        /// </summary>
        public List<string> UpdateLst
        {
            get => 
                this.updateLstField;
            set =>
            this.updateLstField = value;
        }

        /// <summary>
        /// Like the other lists, null until assigned, so the reader must handle a missing list as
        /// well as an empty one.
        /// </summary>
        public List<RoomUpdateMsg> RoomUpdateMsgLst
        {
            get => 
                this.roomUpdateMsgLstField;
            set =>
            this.roomUpdateMsgLstField = value;
        }
    }

    /// <summary>
    /// Carries a result for one order id; state is a bare int and stateDesc a separate string, so
    /// nothing ties a given state value to its description.
    /// </summary>
    public class TimeLimSeatUseRep2Res
    {
        private string orderidField;
        private int stateField;
        private string stateDescField;
        private string partnerOrderidField;
        private string vnField;
        private TimeLimSeatUseRep2ResDetail timelimField;
        private List<TimeLimSeatUseRep2ResDetail> timelimsField;

        public string orderid
        {
            get => 
                this.orderidField;
            set =>
            this.orderidField = value;
        }

        /// <summary>
        /// Any int is accepted and an unset state reads 0, so 0 cannot be told apart from a state
        /// that was never filled in.
        /// </summary>
        public int state
        {
            get => 
                this.stateField;
            set =>
            this.stateField = value;
        }

        public string stateDesc
        {
            get => 
                this.stateDescField;
            set =>
            this.stateDescField = value;
        }

        public string partnerOrderid
        {
            get => 
                this.partnerOrderidField;
            set =>
            this.partnerOrderidField = value;
        }

        public string vn
        {
            get => 
                this.vnField;
            set =>
            this.vnField = value;
        }

        /// <summary>
        /// Independent of timelims: setting one neither fills nor checks the other, so a reader
        /// must look at whichever one the producer filled.
        /// </summary>
        public TimeLimSeatUseRep2ResDetail timelim
        {
            get => 
                this.timelimField;
            set =>
            this.timelimField = value;
        }

        /// <summary>
        /// Holds its own list reference; it can be null, empty, or contain the same object stored
        /// in timelim.
        /// </summary>
        public List<TimeLimSeatUseRep2ResDetail> timelims
        {
            get => 
                this.timelimsField;
            set =>
            this.timelimsField = value;
        }
    }

    /// <summary>
    /// tid with two int counts that both default to 0, so a detail built without setting them reads
    /// as zero on both.
    /// </summary>
    public class TimeLimSeatUseRep2ResDetail
    {
        private string tidField;
        private int stockField;
        private int offlinesalenumField;

        public string tid
        {
            get => 
                this.tidField;
            set =>
            this.tidField = value;
        }

        public int stock
        {
            get => 
                this.stockField;
            set =>
            this.stockField = value;
        }

        public int offlinesalenum
        {
            get => 
                this.offlinesalenumField;
            set =>
            this.offlinesalenumField = value;
        }
    }

    /// <summary>
    /// pdate, bodate, bdate and edate are strings here, so no date format is checked or parsed on
    /// set, and an invalid or empty text is stored as given.
    /// </summary>
    public class TimeLimSeatUseRep2
    {
        private string vnField;
        private string orderidField;
        private int idnumField;
        private int systypeField;
        private string pdateField;
        private string personnameField;
        private string mobileField;
        /// <summary>
        /// bonum is stored apart from list, so it may differ from list.Count; nothing here
        /// reconciles them.
        /// </summary>
        private int bonumField;
        private decimal totalaccountField;
        private decimal realaccountField;
        private string personIdField;
        private string bodateField;
        private string levelidField;
        private string bdateField;
        private string edateField;
        private int ifpayField;
        private string jitiaonameField;
        private string jitiaotelField;
        private string daoyounameField;
        private string daoyoutelField;
        private string socialmanField;
        private string socialmantelField;
        private string jingquCodeField;
        private string jingquNameField;
        private string dailiCodeField;
        private string dailiNameField;
        private string dailiProIdField;
        private string dailiOrderIDField;
        private int confirmPayField;
        private List<TimeLimSeatUseRep2Detail> listField;

        public string vn
        {
            get => 
                this.vnField;
            set =>
            this.vnField = value;
        }

        public string orderid
        {
            get => 
                this.orderidField;
            set =>
            this.orderidField = value;
        }

        public int idnum
        {
            get => 
                this.idnumField;
            set =>
            this.idnumField = value;
        }

        public int systype
        {
            get => 
                this.systypeField;
            set =>
            this.systypeField = value;
        }

        public string pdate
        {
            get => 
                this.pdateField;
            set =>
            this.pdateField = value;
        }

        public string personname
        {
            get => 
                this.personnameField;
            set =>
            this.personnameField = value;
        }

        public string mobile
        {
            get => 
                this.mobileField;
            set =>
            this.mobileField = value;
        }

        public int bonum
        {
            get => 
                this.bonumField;
            set =>
            this.bonumField = value;
        }

        /// <summary>
        /// totalaccount and realaccount are separate decimals; neither is computed from the other
        /// or from list, and both read 0 when unset.
        /// </summary>
        public decimal totalaccount
        {
            get => 
                this.totalaccountField;
            set =>
            this.totalaccountField = value;
        }

        public decimal realaccount
        {
            get => 
                this.realaccountField;
            set =>
            this.realaccountField = value;
        }

        public string personId
        {
            get => 
                this.personIdField;
            set =>
            this.personIdField = value;
        }

        public string bodate
        {
            get => 
                this.bodateField;
            set =>
            this.bodateField = value;
        }

        public string levelid
        {
            get => 
                this.levelidField;
            set =>
            this.levelidField = value;
        }

        public string bdate
        {
            get => 
                this.bdateField;
            set =>
            this.bdateField = value;
        }

        public string edate
        {
            get => 
                this.edateField;
            set =>
            this.edateField = value;
        }

        /// <summary>
        /// ifpay and confirmPay are ints, not bools, so any int value is stored unchanged and an
        /// unset one reads 0.
        /// </summary>
        public int ifpay
        {
            get => 
                this.ifpayField;
            set =>
            this.ifpayField = value;
        }

        public string jitiaoname
        {
            get => 
                this.jitiaonameField;
            set =>
            this.jitiaonameField = value;
        }

        public string jitiaotel
        {
            get => 
                this.jitiaotelField;
            set =>
            this.jitiaotelField = value;
        }

        public string daoyouname
        {
            get => 
                this.daoyounameField;
            set =>
            this.daoyounameField = value;
        }

        public string daoyoutel
        {
            get => 
                this.daoyoutelField;
            set =>
            this.daoyoutelField = value;
        }

        public string socialman
        {
            get => 
                this.socialmanField;
            set =>
            this.socialmanField = value;
        }

        public string socialmantel
        {
            get => 
                this.socialmantelField;
            set =>
            this.socialmantelField = value;
        }

        public string jingquCode
        {
            get => 
                this.jingquCodeField;
            set =>
            this.jingquCodeField = value;
        }

        public string jingquName
        {
            get => 
                this.jingquNameField;
            set =>
            this.jingquNameField = value;
        }

        public string dailiCode
        {
            get => 
                this.dailiCodeField;
            set =>
            this.dailiCodeField = value;
        }

        public string dailiName
        {
            get => 
                this.dailiNameField;
            set =>
            this.dailiNameField = value;
        }

        public string dailiProId
        {
            get => 
                this.dailiProIdField;
            set =>
            this.dailiProIdField = value;
        }

        public string dailiOrderID
        {
            get => 
                this.dailiOrderIDField;
            set =>
            this.dailiOrderIDField = value;
        }

        public int confirmPay
        {
            get => 
                this.confirmPayField;
            set =>
            this.confirmPayField = value;
        }

        /// <summary>
        /// Same element type as TimeLimSeatUseRep.list, so one List of detail objects can be
        /// assigned to both by reference, and changes through one are then visible through the
        /// other.
        /// </summary>
        public List<TimeLimSeatUseRep2Detail> list
        {
            get => 
                this.listField;
            set =>
            this.listField = value;
        }
    }
}
