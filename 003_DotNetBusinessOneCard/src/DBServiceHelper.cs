/*
 * Gives the business layer one shared access point for a long list of data services, each exposed
 * as a static read-only property typed by its interface. Each property pairs with a private static
 * field that starts as null. On the first read, the getter builds the concrete service with its
 * parameterless constructor, stores it in that field and returns it. Every later read returns the
 * stored object. Nothing is built when the class loads, so a service whose property is never read
 * is never constructed, and the order of the declarations does not change behaviour. Only their
 * own getters write the fields, so a stored instance stays in place and is shared by all callers
 * for as long as the class stays loaded.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// All members are static and callers reach each service as DBServiceHelper followed by the
    /// property name. The class holds no per-instance data: the only state is the static cache
    /// fields below.
    /// </summary>
    public class DBServiceHelper
    {
        /// <summary>
        /// Each cache field below starts as null, which its getter reads as not yet built. It is
        /// written only by its matching getter. Once a construction succeeds, no code in this class
        /// sets the field back to null.
        /// </summary>
        private static IAllDataUploadTaskService _AllDataUploadTaskService = null;
        /// <summary>
        /// Private with no setter anywhere, so callers cannot store a substitute AreaAdminService
        /// here. The only way to change which class is returned is to edit the getter's new
        /// expression.
        /// </summary>
        private static IAreaAdminService _AreaAdminService = null;
        /// <summary>
        /// Holds the BaseStaffNewService instance once built. Until then it stays null, even if
        /// every other service in this class has already been read.
        /// </summary>
        private static IBaseStaffNewService _BaseStaffNewService = null;
        /// <summary>
        /// Backs the businessDbHelper property and holds its BusinessDbHelperService.
        /// </summary>
        private static IDbHelperService _businessDbHelper = null;
        /// <summary>
        /// The explicit null initializers match the default value of a static reference field, so
        /// removing them would not change behaviour.
        /// </summary>
        private static ICaiDanModulePicService _CaiDanModulePicService = null;
        private static ICanYinTableService _CanYinTableService = null;
        private static IcardBiaoXianService _cardBiaoXianService = null;
        private static ICardBindService _CardBindService = null;
        private static ICardPosItemOnAccountService _CardPosItemOnAccountService = null;
        private static ICardPosItemService _CardPosItemService = null;
        private static ICardPreMakeRecordService _CardPreMakeRecordService = null;
        private static ICardPremakeService _CardPremakeService = null;
        private static ICardRecycleStockService _CardRecycleStockService = null;
        private static IcardsaledService _cardsaledService = null;
        private static IcardService _cardService = null;
        private static ICardStockService _CardStockService = null;
        private static ICardTypeDiscountService _CardTypeDiscountService = null;
        private static ICardTypeOnAccountService _CardTypeOnAccountService = null;
        private static ICardTypePriceService _CardTypePriceService = null;
        private static ICardWaitDownListService _CardWaitDownListService = null;
        private static ICateringDetailBackService _CateringDetailBackService = null;
        private static ICateringDetailService _CateringDetailService = null;
        private static ICateringMainService _CateringMainService = null;
        private static ICateringTableRcordService _CateringTableRcordService = null;
        /// <summary>
        /// Lower-case field names such as this one follow the same underscore-plus-property-name
        /// rule as the rest. A getter that names a different field than its own would break the
        /// one-instance-per-service pairing.
        /// </summary>
        private static IchecksightareaService _checksightareaService = null;
        private static ICloudPrintRecordService _CloudPrintRecordService = null;
        private static ICZRecordService _CZRecordService = null;
        private static IDataUpLoadRecordService _DataUpLoadRecordService = null;
        private static IdeptService _deptService = null;
        private static IGuiGeGroupService _GuiGeGroupService = null;
        private static IGuiGeService _GuiGeService = null;
        private static IIDTypeService _IDTypeService = null;
        private static IItemsAdminService _ItemsAdminService = null;
        private static IItemsUploadTaskService _ItemsUploadTaskService = null;
        private static ILockerAutoRightService _LockerAutoRightService = null;
        private static ILockerLocalTaskService _LockerLocalTaskService = null;
        private static ILockerOperRecordService _LockerOperRecordService = null;
        private static ILockersRightBackDetailService _LockersRightBackDetailService = null;
        private static ILockersRightService _LockersRightService = null;
        private static ILockerUniControlService _LockerUniControlService = null;
        private static ILockerUseDetaiService _LockerUseDetaiService = null;
        private static ILockerUseMainService _LockerUseMainService = null;
        private static ILogHintService _LogHintService = null;
        private static ILogRecordService _LogRecordService = null;
        /// <summary>
        /// The m3 fields are used as they stand. Each is paired only with the property of the same
        /// name after the underscore.
        /// </summary>
        private static Im3detailService _m3detailService = null;
        private static Im3mainService _m3mainService = null;
        private static IMemberInfoService _MemberInfoService = null;
        private static IMerchantInfoService _MerchantInfoService = null;
        private static IMerchant_TicketService _Merchant_TicketService = null;
        private static IMobilePaySplitCountService _MobilePaySplitCountService = null;
        private static IMobilePaySplitDetailService _MobilePaySplitDetailService = null;
        private static IMobilePaySplitFreeService _MobilePaySplitFreeService = null;
        private static IMobilePaySplitMainService _MobilePaySplitMainService = null;
        private static IMobilePaySplitRecordService _MobilePaySplitRecordService = null;
        private static IOptionInfoService _OptionInfoService = null;
        private static IpeopleService _peopleService = null;
        private static IphotoService _photoService = null;
        private static IPOSInStockSheetDetailService _POSInStockSheetDetailService = null;
        private static IPOSInStockSheetService _POSInStockSheetService = null;
        private static IPosPanDianDetailService _PosPanDianDetailService = null;
        private static IPosPanDianMainService _PosPanDianMainService = null;
        private static IPOSPanDianSheetDetailService _POSPanDianSheetDetailService = null;
        private static IPOSPanDianSheetService _POSPanDianSheetService = null;
        private static IPosParaSetService _PosParaSetService = null;
        private static IPreCardService _PreCardService = null;
        private static IproductdetailService _productdetailService = null;
        private static IProductService _ProductService = null;
        private static IPurchaseInStockMainService _PurchaseInStockMainService = null;
        private static IPurchaseInStockService _PurchaseInStockService = null;
        private static IRentRecordDetailService _RentRecordDetailService = null;
        private static IRentRecordListService _RentRecordListService = null;
        private static IRentRecordService _RentRecordService = null;
        private static IRoomTypeService _RoomTypeService = null;
        private static IRoomTypeSpecialPriceService _RoomTypeSpecialPriceService = null;
        private static IRoomTypeTicketKindService _RoomTypeTicketKindService = null;
        private static IsightareadetailService _sightareadetailService = null;
        private static IsightareamainService _sightareamainService = null;
        private static IsightareaZuHeService _sightareaZuHeService = null;
        private static IsocialAddMoneyService _socialAddMoneyService = null;
        private static IsocialiniService _socialiniService = null;
        private static ISocialMoneyRecordService _SocialMoneyRecordService = null;
        private static ISystemInfoService _SystemInfoService = null;
        private static ISystemInitService _SystemInitService = null;
        /// <summary>
        /// The t-prefixed fields from here on are separate from similarly named fields above. For
        /// example, _tcardsaledService and _cardsaledService hold different service types.
        /// </summary>
        private static ItAccountBackMoneyService _tAccountBackMoneyService = null;
        private static ItAccountPayRecordService _tAccountPayRecordService = null;
        private static ItAccountService _tAccountService = null;
        private static ItActivityService _tActivityService = null;
        private static ItActivitySessionAreaService _tActivitySessionAreaService = null;
        private static ItActivitySessionLockService _tActivitySessionLockService = null;
        private static ItActivitySessionSeatAllService _tActivitySessionSeatAllService = null;
        private static ItActivitySessionSeatService _tActivitySessionSeatService = null;
        private static ItActivitySessionTicketGroupService _tActivitySessionTicketGroupService = null;
        private static ItActivitySessionTicketInUseService _tActivitySessionTicketInUseService = null;
        /// <summary>
        /// Backs the tActivitySessionTicketService property.
        /// </summary>
        private static ItActivitySessionTicketService _tActivitySessionTicketService = null;
        private static ItActivitySessionService _tActivitySessionService = null;
        private static ItAddMoneyService _tAddMoneyService = null;
        private static ItAllcardService _tAllcardService = null;
        private static ItbackticketMainService _tbackticketMainService = null;
        private static ItbackticketService _tbackticketService = null;
        private static ItbticketsaledetailService _tbticketsaledetailService = null;
        private static ItbticketsaleListIDService _tbticketsaleListIDService = null;
        private static ItbticketsaleListService _tbticketsaleListService = null;
        private static ItbticketsalepayService _tbticketsalepayService = null;
        private static ItbticketsaleService _tbticketsaleService = null;
        private static ItbticketsalezuhedetailService _tbticketsalezuhedetailService = null;
        private static ItbticketsalezuheListService _tbticketsalezuheListService = null;
        private static ItCarBanciRecordService _tCarBanciRecordService = null;
        private static ItCardFTInPosItemService _tCardFTInPosItemService = null;
        private static ItCardLogicCardnoService _tCardLogicCardnoService = null;
        private static ItCardNoAndPeopleService _tCardNoAndPeopleService = null;
        private static ItCardnoLogService _tCardnoLogService = null;
        private static ItcardpriceService _tcardpriceService = null;
        private static ItCardResCountHisService _tCardResCountHisService = null;
        private static ItCardResCountService _tCardResCountService = null;
        private static ItcardsaledService _tcardsaledService = null;
        private static ItCardShopSplitService _tCardShopSplitService = null;
        private static ItCardSplitRecordService _tCardSplitRecordService = null;
        private static ItCheckLogRecordService _tCheckLogRecordService = null;
        private static ItcheckrecordService _tcheckrecordService = null;
        private static ItcinfopushService _tcinfopushService = null;
        private static ItCZBackRecordService _tCZBackRecordService = null;
        private static ItDebtPersonService _tDebtPersonService = null;
        private static ItDebtRecordService _tDebtRecordService = null;
        private static ItequipdetailService _tequipdetailService = null;
        private static ItequipiniService _tequipiniService = null;
        private static ItexitrecordService _texitrecordService = null;
        private static ItFaceFingerInfoDownLoadService _tFaceFingerInfoDownLoadService = null;
        private static ItFaceFingerInfoService _tFaceFingerInfoService = null;
        private static ItFaceMachineTaskService _tFaceMachineTaskService = null;
        private static ItFaPiaoStockService _tFaPiaoStockService = null;
        private static ItFaPiaoUseRecordDetailService _tFaPiaoUseRecordDetailService = null;
        private static ItFaPiaoUseRecordService _tFaPiaoUseRecordService = null;
        private static ItFenSoldalixRecordService _tFenSoldalixRecordService = null;
        private static ItFormSetStyleService _tFormSetStyleService = null;
        private static ItFormSizeRecordService _tFormSizeRecordService = null;
        private static ItGoodsCatalogueService _tGoodsCatalogueService = null;
        private static ItHealthCodeService _tHealthCodeService = null;
        private static ITicketAddDaysRecordService _TicketAddDaysRecordService = null;
        private static ITicketAddDaysService _TicketAddDaysService = null;
        private static ITicketBackService _TicketBackService = null;
        private static ITicketBuPiaoService _TicketBuPiaoService = null;
        private static ITicketBZInEquipService _TicketBZInEquipService = null;
        private static ITicketDKRecordService _TicketDKRecordService = null;
        private static ITicketGuiGeDetailService _TicketGuiGeDetailService = null;
        private static ITicketGuiGeService _TicketGuiGeService = null;
        private static IticketkindService _ticketkindService = null;
        private static IticketkindShopService _ticketkindShopService = null;
        private static IticketkindShopStockService _ticketkindShopStockService = null;
        private static IticketkindspeService _ticketkindspeService = null;
        private static ITicketLingQuService _TicketLingQuService = null;
        private static IticketmoneyListCurService _ticketmoneyListCurService = null;
        private static IticketmoneyListService _ticketmoneyListService = null;
        private static IticketmoneylogService _ticketmoneylogService = null;
        private static IticketpaywayService _ticketpaywayService = null;
        private static ITicketSaleDiscountService _TicketSaleDiscountService = null;
        private static ITicketSaleService _TicketSaleService = null;
        private static ITicketUploadTaskService _TicketUploadTaskService = null;
        private static ITicketYHRecordService _TicketYHRecordService = null;
        private static ITicketYuZhiService _TicketYuZhiService = null;
        private static ITicketZLYHRecordService _TicketZLYHRecordService = null;
        private static ITimeCountPayService _TimeCountPayService = null;
        private static ItLockerOpenRecordService _tLockerOpenRecordService = null;
        private static ItLogonUserService _tLogonUserService = null;
        private static ItMobileBillCardnoListService _tMobileBillCardnoListService = null;
        private static ItMobileBillDetailIDMsgService _tMobileBillDetailIDMsgService = null;
        private static ItMobileBillDetailService _tMobileBillDetailService = null;
        private static ItMobileBillMainService _tMobileBillMainService = null;
        private static ItMoneyAccountService _tMoneyAccountService = null;
        private static ItMoneyINCardPlanService _tMoneyINCardPlanService = null;
        private static ItMoneyInChargeDetailService _tMoneyInChargeDetailService = null;
        private static ItMoneyInChargeMainService _tMoneyInChargeMainService = null;
        private static ItNeedAuditBillService _tNeedAuditBillService = null;
        private static ItOrderCheckRecordService _tOrderCheckRecordService = null;
        private static ItpaidfordetailService _tpaidfordetailService = null;
        private static ItpaidforlistService _tpaidforlistService = null;
        private static ItpaidformainService _tpaidformainService = null;
        private static ItPayInfoService _tPayInfoService = null;
        private static ItPayWayService _tPayWayService = null;
        private static ItPlaceAdminService _tPlaceAdminService = null;
        private static ItPlaceAreaSeatService _tPlaceAreaSeatService = null;
        private static ItPlaceAreaService _tPlaceAreaService = null;
        private static ItPlaceSeatTypeService _tPlaceSeatTypeService = null;
        private static ItPlaceSeatTypeTicketService _tPlaceSeatTypeTicketService = null;
        private static ItPosDownTaskService _tPosDownTaskService = null;
        private static ItQuanYuTongSheetDetailService _tQuanYuTongSheetDetailService = null;
        private static ItQuanYuTongSheetService _tQuanYuTongSheetService = null;
        private static ItRentBackRecordDetailService _tRentBackRecordDetailService = null;
        private static ItRentRecordDetailService _tRentRecordDetailService = null;
        private static ItRentRecordMainService _tRentRecordMainService = null;
        private static ItReportInfoService _tReportInfoService = null;
        private static ItReportPrinterService _tReportPrinterService = null;
        private static ItRoleDataInMenDianService _tRoleDataInMenDianService = null;
        private static ItRoomLoginCardService _tRoomLoginCardService = null;
        private static ItRoomLoginPeopleService _tRoomLoginPeopleService = null;
        private static ItRoomService _tRoomService = null;
        private static ItRoomTypeUseInDateService _tRoomTypeUseInDateService = null;
        private static ItRoomUseApplyRecordService _tRoomUseApplyRecordService = null;
        private static ItRoomUseInBookDetailService _tRoomUseInBookDetailService = null;
        private static ItRoomUseInBookLstService _tRoomUseInBookLstService = null;
        private static ItRoomUseInBookPayService _tRoomUseInBookPayService = null;
        private static ItRoomUseInBookService _tRoomUseInBookService = null;
        private static ItRoomUseInDateService _tRoomUseInDateService = null;
        private static ItRoomUseInDetailService _tRoomUseInDetailService = null;
        private static ItRoomUseInMainService _tRoomUseInMainService = null;
        private static ItRoomUseInOrderDetailService _tRoomUseInOrderDetailService = null;
        private static ItRoomUseInOrderService _tRoomUseInOrderService = null;
        private static ItRoomUseInPayBillService _tRoomUseInPayBillService = null;
        private static ItRoomUsePlanDetailService _tRoomUsePlanDetailService = null;
        private static ItRoomUsePlanService _tRoomUsePlanService = null;
        private static ItSaleTicketkindService _tSaleTicketkindService = null;
        private static ItShopCountRecordService _tShopCountRecordService = null;
        private static ItShopCountService _tShopCountService = null;
        private static ItShopCountSetService _tShopCountSetService = null;
        private static ItShopSplitRulesService _tShopSplitRulesService = null;
        private static ItTicketControlRoleService _tTicketControlRoleService = null;
        private static ItturnontdetailService _tturnontdetailService = null;
        private static ItturnontmainService _tturnontmainService = null;
        private static ItUpMoneyDetailService _tUpMoneyDetailService = null;
        private static ItUpMoneyService _tUpMoneyService = null;
        private static ItVIPMemberCardService _tVIPMemberCardService = null;
        private static ItYunPosComsumeEquipmentService _tYunPosComsumeEquipmentService = null;
        private static ItYunPosComsumeService _tYunPosComsumeService = null;
        private static ItZLYouHuiPlanAllowTimesService _tZLYouHuiPlanAllowTimesService = null;
        private static ItZLYouHuiPlanDetailService _tZLYouHuiPlanDetailService = null;
        /// <summary>
        /// Last cache field. Adding a service means adding a field like this and a getter that
        /// tests, assigns and returns that same field.
        /// </summary>
        private static ItZLYouHuiPlanService _tZLYouHuiPlanService = null;

        /// <summary>
        /// First read: _AllDataUploadTaskService is null, so a new AllDataUploadTaskService is
        /// built, stored and returned. Second read: the field is set, so that same object comes
        /// back and no second one is built.
        /// </summary>
        public static IAllDataUploadTaskService AllDataUploadTaskService
        {
            get
            {
                // The null test is the only sign that the service has not been built yet. If the
                // constructor throws, the assignment never happens, so the field stays null and
                // the next read tries again.
                if (_AllDataUploadTaskService == null)
                {
                    // AllDataUploadTaskService here names the concrete class, not the property. An
                    // object creation expression looks the name up as a type, so the property with
                    // the same name does not get in the way.
                    _AllDataUploadTaskService = new AllDataUploadTaskService();
                }
                // Returns the cached object as IAllDataUploadTaskService, so callers can use only
                // the members that interface declares.
                return _AllDataUploadTaskService;
            }
        }

        /// <summary>
        /// Has its own field, so reading AreaAdminService neither needs nor builds any other
        /// service in this class.
        /// </summary>
        public static IAreaAdminService AreaAdminService
        {
            get
            {
                if (_AreaAdminService == null)
                {
                    _AreaAdminService = new AreaAdminService();
                }
                return _AreaAdminService;
            }
        }

        /// <summary>
        /// Every caller in the process gets the same BaseStaffNewService, so any state it keeps
        /// between calls is seen by all of them.
        /// </summary>
        public static IBaseStaffNewService BaseStaffNewService
        {
            get
            {
                if (_BaseStaffNewService == null)
                {
                    _BaseStaffNewService = new BaseStaffNewService();
                }
                return _BaseStaffNewService;
            }
        }

        /// <summary>
        /// This property's name starts with a lower-case letter and does not follow the other
        /// "...Service" names. It still returns the shared IDbHelperService instance held in
        /// _businessDbHelper.
        /// </summary>
        public static IDbHelperService businessDbHelper
        {
            get
            {
                if (_businessDbHelper == null)
                {
                    // Unlike the other getters, the class built here is named differently from the
                    // property. A search for the property name alone will not find this
                    // constructor call.
                    _businessDbHelper = new BusinessDbHelperService();
                }
                return _businessDbHelper;
            }
        }

        /// <summary>
        /// The property has no setter, so code outside this class cannot replace the cached
        /// CaiDanModulePicService with another implementation.
        /// </summary>
        public static ICaiDanModulePicService CaiDanModulePicService
        {
            get
            {
                if (_CaiDanModulePicService == null)
                {
                    _CaiDanModulePicService = new CaiDanModulePicService();
                }
                return _CaiDanModulePicService;
            }
        }

        /// <summary>
        /// To return a different implementation of ICanYinTableService, the new expression inside
        /// this getter is the one place to change. Callers depend only on the interface.
        /// </summary>
        public static ICanYinTableService CanYinTableService
        {
            get
            {
                if (_CanYinTableService == null)
                {
                    _CanYinTableService = new CanYinTableService();
                }
                return _CanYinTableService;
            }
        }

        /// <summary>
        /// The lower-case name is used as it stands for the property, field and class. new
        /// cardBiaoXianService() still binds to the class, because object creation only looks for
        /// types.
        /// </summary>
        public static IcardBiaoXianService cardBiaoXianService
        {
            get
            {
                if (_cardBiaoXianService == null)
                {
                    _cardBiaoXianService = new cardBiaoXianService();
                }
                return _cardBiaoXianService;
            }
        }

        /// <summary>
        /// Built only on its first read, so any work its constructor does runs at that moment, in
        /// the caller's code path, rather than at program start.
        /// </summary>
        public static ICardBindService CardBindService
        {
            get
            {
                if (_CardBindService == null)
                {
                    _CardBindService = new CardBindService();
                }
                return _CardBindService;
            }
        }

        /// <summary>
        /// Has a separate cache from CardPosItemService. Reading one does not create the other,
        /// even though their names share a prefix.
        /// </summary>
        public static ICardPosItemOnAccountService CardPosItemOnAccountService
        {
            get
            {
                if (_CardPosItemOnAccountService == null)
                {
                    _CardPosItemOnAccountService = new CardPosItemOnAccountService();
                }
                return _CardPosItemOnAccountService;
            }
        }

        /// <summary>
        /// The check, the assignment and the return must all name _CardPosItemService. If the null
        /// test used a different field, the getter would build a new object on every read, and if
        /// the return used one, it could hand back null.
        /// </summary>
        public static ICardPosItemService CardPosItemService
        {
            get
            {
                if (_CardPosItemService == null)
                {
                    _CardPosItemService = new CardPosItemService();
                }
                return _CardPosItemService;
            }
        }

        /// <summary>
        /// Note the capital M in PreMake here against Premake in CardPremakeService below. C# names
        /// are case-sensitive, so these are two distinct properties, fields and classes.
        /// </summary>
        public static ICardPreMakeRecordService CardPreMakeRecordService
        {
            get
            {
                if (_CardPreMakeRecordService == null)
                {
                    _CardPreMakeRecordService = new CardPreMakeRecordService();
                }
                return _CardPreMakeRecordService;
            }
        }

        /// <summary>
        /// Keeps its own instance, apart from CardPreMakeRecordService. The two names differ in
        /// letter case and in the Record part.
        /// </summary>
        public static ICardPremakeService CardPremakeService
        {
            get
            {
                if (_CardPremakeService == null)
                {
                    _CardPremakeService = new CardPremakeService();
                }
                return _CardPremakeService;
            }
        }

        /// <summary>
        /// Independent of CardStockService. Each has its own field, so one can be built while the
        /// other is still null.
        /// </summary>
        public static ICardRecycleStockService CardRecycleStockService
        {
            get
            {
                if (_CardRecycleStockService == null)
                {
                    _CardRecycleStockService = new CardRecycleStockService();
                }
                return _CardRecycleStockService;
            }
        }

        /// <summary>
        /// Not the same as tcardsaledService further down. They have different interfaces
        /// (IcardsaledService and ItcardsaledService), different fields and different classes.
        /// </summary>
        public static IcardsaledService cardsaledService
        {
            get
            {
                if (_cardsaledService == null)
                {
                    _cardsaledService = new cardsaledService();
                }
                return _cardsaledService;
            }
        }

        /// <summary>
        /// Builds the cardService class on demand. tAllcardService and PreCardService have their
        /// own fields, and none of them creates the others.
        /// </summary>
        public static IcardService cardService
        {
            get
            {
                if (_cardService == null)
                {
                    _cardService = new cardService();
                }
                return _cardService;
            }
        }

        /// <summary>
        /// After the first read has stored the instance, the same CardStockService object is
        /// returned to every caller.
        /// </summary>
        public static ICardStockService CardStockService
        {
            get
            {
                if (_CardStockService == null)
                {
                    _CardStockService = new CardStockService();
                }
                return _CardStockService;
            }
        }

        /// <summary>
        /// The concrete CardTypeDiscountService type is named only inside this getter, so no caller
        /// depends on it directly.
        /// </summary>
        public static ICardTypeDiscountService CardTypeDiscountService
        {
            get
            {
                if (_CardTypeDiscountService == null)
                {
                    _CardTypeDiscountService = new CardTypeDiscountService();
                }
                return _CardTypeDiscountService;
            }
        }

        /// <summary>
        /// Separate from CardPosItemOnAccountService. Both names mention OnAccount, but each has
        /// its own field and is built on its own first read.
        /// </summary>
        public static ICardTypeOnAccountService CardTypeOnAccountService
        {
            get
            {
                if (_CardTypeOnAccountService == null)
                {
                    _CardTypeOnAccountService = new CardTypeOnAccountService();
                }
                return _CardTypeOnAccountService;
            }
        }

        /// <summary>
        /// Not the same cache as tcardpriceService. A caller needs the property whose interface,
        /// ICardTypePriceService or ItcardpriceService, matches what it uses.
        /// </summary>
        public static ICardTypePriceService CardTypePriceService
        {
            get
            {
                if (_CardTypePriceService == null)
                {
                    _CardTypePriceService = new CardTypePriceService();
                }
                return _CardTypePriceService;
            }
        }

        /// <summary>
        /// If the CardWaitDownListService constructor throws, the exception reaches the caller and
        /// the field stays null, so a later read repeats the attempt.
        /// </summary>
        public static ICardWaitDownListService CardWaitDownListService
        {
            get
            {
                if (_CardWaitDownListService == null)
                {
                    _CardWaitDownListService = new CardWaitDownListService();
                }
                return _CardWaitDownListService;
            }
        }

        /// <summary>
        /// Distinct from CateringDetailService. Each has its own field and is created
        /// independently.
        /// </summary>
        public static ICateringDetailBackService CateringDetailBackService
        {
            get
            {
                if (_CateringDetailBackService == null)
                {
                    _CateringDetailBackService = new CateringDetailBackService();
                }
                return _CateringDetailBackService;
            }
        }

        /// <summary>
        /// The Catering properties do not build one another, so code that uses only
        /// CateringMainService leaves this field null.
        /// </summary>
        public static ICateringDetailService CateringDetailService
        {
            get
            {
                if (_CateringDetailService == null)
                {
                    _CateringDetailService = new CateringDetailService();
                }
                return _CateringDetailService;
            }
        }

        /// <summary>
        /// Returns one shared CateringMainService, which is held for as long as the class stays
        /// loaded.
        /// </summary>
        public static ICateringMainService CateringMainService
        {
            get
            {
                if (_CateringMainService == null)
                {
                    _CateringMainService = new CateringMainService();
                }
                return _CateringMainService;
            }
        }

        /// <summary>
        /// The name CateringTableRcordService is shared by the interface, field, class and
        /// property. Renaming it means changing all of them and every caller.
        /// </summary>
        public static ICateringTableRcordService CateringTableRcordService
        {
            get
            {
                if (_CateringTableRcordService == null)
                {
                    _CateringTableRcordService = new CateringTableRcordService();
                }
                return _CateringTableRcordService;
            }
        }

        /// <summary>
        /// The lower-case property and class share the name checksightareaService. As in the other
        /// getters, the new expression resolves to the class.
        /// </summary>
        public static IchecksightareaService checksightareaService
        {
            get
            {
                if (_checksightareaService == null)
                {
                    _checksightareaService = new checksightareaService();
                }
                return _checksightareaService;
            }
        }

        /// <summary>
        /// The getter passes no arguments, so nothing in this class configures the
        /// CloudPrintRecordService it builds.
        /// </summary>
        public static ICloudPrintRecordService CloudPrintRecordService
        {
            get
            {
                if (_CloudPrintRecordService == null)
                {
                    _CloudPrintRecordService = new CloudPrintRecordService();
                }
                return _CloudPrintRecordService;
            }
        }

        /// <summary>
        /// Separate from tCZBackRecordService. Both names contain CZ, but they are unrelated fields
        /// holding different types.
        /// </summary>
        public static ICZRecordService CZRecordService
        {
            get
            {
                if (_CZRecordService == null)
                {
                    _CZRecordService = new CZRecordService();
                }
                return _CZRecordService;
            }
        }

        /// <summary>
        /// Independent of AllDataUploadTaskService. Note the capital L in UpLoad: every reference
        /// has to match it exactly because C# names are case-sensitive.
        /// </summary>
        public static IDataUpLoadRecordService DataUpLoadRecordService
        {
            get
            {
                if (_DataUpLoadRecordService == null)
                {
                    _DataUpLoadRecordService = new DataUpLoadRecordService();
                }
                return _DataUpLoadRecordService;
            }
        }

        public static IdeptService deptService
        {
            get
            {
                if (_deptService == null)
                {
                    _deptService = new deptService();
                }
                return _deptService;
            }
        }

        /// <summary>
        /// Separate from GuiGeService and TicketGuiGeService. Each of the three keeps its own
        /// field.
        /// </summary>
        public static IGuiGeGroupService GuiGeGroupService
        {
            get
            {
                if (_GuiGeGroupService == null)
                {
                    _GuiGeGroupService = new GuiGeGroupService();
                }
                return _GuiGeGroupService;
            }
        }

        /// <summary>
        /// Reading TicketGuiGeService or GuiGeGroupService does not create this instance. It is
        /// built only when GuiGeService itself is read.
        /// </summary>
        public static IGuiGeService GuiGeService
        {
            get
            {
                if (_GuiGeService == null)
                {
                    _GuiGeService = new GuiGeService();
                }
                return _GuiGeService;
            }
        }

        public static IIDTypeService IDTypeService
        {
            get
            {
                if (_IDTypeService == null)
                {
                    _IDTypeService = new IDTypeService();
                }
                return _IDTypeService;
            }
        }

        /// <summary>
        /// Created lazily and then reused. AreaAdminService and tPlaceAdminService are separate
        /// caches with separate classes.
        /// </summary>
        public static IItemsAdminService ItemsAdminService
        {
            get
            {
                if (_ItemsAdminService == null)
                {
                    _ItemsAdminService = new ItemsAdminService();
                }
                return _ItemsAdminService;
            }
        }

        /// <summary>
        /// AllDataUploadTaskService and TicketUploadTaskService also have UploadTask in their
        /// names, but each of them builds and keeps its own instance.
        /// </summary>
        public static IItemsUploadTaskService ItemsUploadTaskService
        {
            get
            {
                if (_ItemsUploadTaskService == null)
                {
                    _ItemsUploadTaskService = new ItemsUploadTaskService();
                }
                return _ItemsUploadTaskService;
            }
        }

        /// <summary>
        /// Distinct from LockersRightService, whose name has an s after Locker. Each is built only
        /// on its own first read.
        /// </summary>
        public static ILockerAutoRightService LockerAutoRightService
        {
            get
            {
                if (_LockerAutoRightService == null)
                {
                    _LockerAutoRightService = new LockerAutoRightService();
                }
                return _LockerAutoRightService;
            }
        }

        /// <summary>
        /// Follows the same check, build, store and return sequence. Other Locker properties have
        /// their own fields and do not touch this one.
        /// </summary>
        public static ILockerLocalTaskService LockerLocalTaskService
        {
            get
            {
                if (_LockerLocalTaskService == null)
                {
                    _LockerLocalTaskService = new LockerLocalTaskService();
                }
                return _LockerLocalTaskService;
            }
        }

        /// <summary>
        /// Oper here against Open in tLockerOpenRecordService. These are two distinct properties
        /// with separate instances.
        /// </summary>
        public static ILockerOperRecordService LockerOperRecordService
        {
            get
            {
                if (_LockerOperRecordService == null)
                {
                    _LockerOperRecordService = new LockerOperRecordService();
                }
                return _LockerOperRecordService;
            }
        }

        /// <summary>
        /// LockersRightService is a separate property and builds a separate object.
        /// </summary>
        public static ILockersRightBackDetailService LockersRightBackDetailService
        {
            get
            {
                if (_LockersRightBackDetailService == null)
                {
                    _LockersRightBackDetailService = new LockersRightBackDetailService();
                }
                return _LockersRightBackDetailService;
            }
        }

        /// <summary>
        /// Shares the Lockers prefix with LockersRightBackDetailService, but each keeps its own
        /// cached object.
        /// </summary>
        public static ILockersRightService LockersRightService
        {
            get
            {
                if (_LockersRightService == null)
                {
                    _LockersRightService = new LockersRightService();
                }
                return _LockersRightService;
            }
        }

        /// <summary>
        /// Constructed on first read without arguments, then returned unchanged on every later
        /// read.
        /// </summary>
        public static ILockerUniControlService LockerUniControlService
        {
            get
            {
                if (_LockerUniControlService == null)
                {
                    _LockerUniControlService = new LockerUniControlService();
                }
                return _LockerUniControlService;
            }
        }

        /// <summary>
        /// Paired with LockerUseMainService by name only. Each getter builds its own object, and
        /// neither triggers the other.
        /// </summary>
        public static ILockerUseDetaiService LockerUseDetaiService
        {
            get
            {
                if (_LockerUseDetaiService == null)
                {
                    _LockerUseDetaiService = new LockerUseDetaiService();
                }
                return _LockerUseDetaiService;
            }
        }

        /// <summary>
        /// Reading this property does not create the LockerUseDetaiService instance.
        /// </summary>
        public static ILockerUseMainService LockerUseMainService
        {
            get
            {
                if (_LockerUseMainService == null)
                {
                    _LockerUseMainService = new LockerUseMainService();
                }
                return _LockerUseMainService;
            }
        }

        /// <summary>
        /// Separate from LogRecordService and from tCheckLogRecordService. The three Log names each
        /// map to their own field.
        /// </summary>
        public static ILogHintService LogHintService
        {
            get
            {
                if (_LogHintService == null)
                {
                    _LogHintService = new LogHintService();
                }
                return _LogHintService;
            }
        }

        /// <summary>
        /// Built on demand and shared by every caller that logs through this property.
        /// </summary>
        public static ILogRecordService LogRecordService
        {
            get
            {
                if (_LogRecordService == null)
                {
                    _LogRecordService = new LogRecordService();
                }
                return _LogRecordService;
            }
        }

        /// <summary>
        /// The m3 names are used as they stand. This getter and m3mainService hold separate
        /// instances.
        /// </summary>
        public static Im3detailService m3detailService
        {
            get
            {
                if (_m3detailService == null)
                {
                    _m3detailService = new m3detailService();
                }
                return _m3detailService;
            }
        }

        /// <summary>
        /// Constructing m3mainService does not build m3detailService. Each waits for its own first
        /// read.
        /// </summary>
        public static Im3mainService m3mainService
        {
            get
            {
                if (_m3mainService == null)
                {
                    _m3mainService = new m3mainService();
                }
                return _m3mainService;
            }
        }

        /// <summary>
        /// Not the same cache as tVIPMemberCardService. The two properties return different
        /// interfaces.
        /// </summary>
        public static IMemberInfoService MemberInfoService
        {
            get
            {
                if (_MemberInfoService == null)
                {
                    _MemberInfoService = new MemberInfoService();
                }
                return _MemberInfoService;
            }
        }

        /// <summary>
        /// Distinct from Merchant_TicketService. Only the names are related, and the fields are
        /// separate.
        /// </summary>
        public static IMerchantInfoService MerchantInfoService
        {
            get
            {
                if (_MerchantInfoService == null)
                {
                    _MerchantInfoService = new MerchantInfoService();
                }
                return _MerchantInfoService;
            }
        }

        /// <summary>
        /// The underscore belongs to the interface, field, class and property names alike. Callers
        /// must include it to reach this service.
        /// </summary>
        public static IMerchant_TicketService Merchant_TicketService
        {
            get
            {
                if (_Merchant_TicketService == null)
                {
                    _Merchant_TicketService = new Merchant_TicketService();
                }
                return _Merchant_TicketService;
            }
        }

        /// <summary>
        /// One of the MobilePaySplit properties. Each keeps its own cache, so reading this one
        /// builds only the MobilePaySplitCountService.
        /// </summary>
        public static IMobilePaySplitCountService MobilePaySplitCountService
        {
            get
            {
                if (_MobilePaySplitCountService == null)
                {
                    _MobilePaySplitCountService = new MobilePaySplitCountService();
                }
                return _MobilePaySplitCountService;
            }
        }

        /// <summary>
        /// Built independently of MobilePaySplitMainService. Nothing here creates detail and main
        /// services together.
        /// </summary>
        public static IMobilePaySplitDetailService MobilePaySplitDetailService
        {
            get
            {
                if (_MobilePaySplitDetailService == null)
                {
                    _MobilePaySplitDetailService = new MobilePaySplitDetailService();
                }
                return _MobilePaySplitDetailService;
            }
        }

        /// <summary>
        /// Has its own field, so reading it leaves the other MobilePaySplit services untouched.
        /// </summary>
        public static IMobilePaySplitFreeService MobilePaySplitFreeService
        {
            get
            {
                if (_MobilePaySplitFreeService == null)
                {
                    _MobilePaySplitFreeService = new MobilePaySplitFreeService();
                }
                return _MobilePaySplitFreeService;
            }
        }

        /// <summary>
        /// Returns the single MobilePaySplitMainService, created on first read.
        /// </summary>
        public static IMobilePaySplitMainService MobilePaySplitMainService
        {
            get
            {
                if (_MobilePaySplitMainService == null)
                {
                    _MobilePaySplitMainService = new MobilePaySplitMainService();
                }
                return _MobilePaySplitMainService;
            }
        }

        /// <summary>
        /// Also separate from tCardSplitRecordService, which has Split in its name but a different
        /// interface.
        /// </summary>
        public static IMobilePaySplitRecordService MobilePaySplitRecordService
        {
            get
            {
                if (_MobilePaySplitRecordService == null)
                {
                    _MobilePaySplitRecordService = new MobilePaySplitRecordService();
                }
                return _MobilePaySplitRecordService;
            }
        }

        /// <summary>
        /// Lazily built with no constructor arguments, then reused for the rest of the run.
        /// </summary>
        public static IOptionInfoService OptionInfoService
        {
            get
            {
                if (_OptionInfoService == null)
                {
                    _OptionInfoService = new OptionInfoService();
                }
                return _OptionInfoService;
            }
        }

        /// <summary>
        /// Separate from tCardNoAndPeopleService and tRoomLoginPeopleService. Each of them has its
        /// own field.
        /// </summary>
        public static IpeopleService peopleService
        {
            get
            {
                if (_peopleService == null)
                {
                    _peopleService = new peopleService();
                }
                return _peopleService;
            }
        }

        /// <summary>
        /// Built on first read. All callers then share the one photoService object.
        /// </summary>
        public static IphotoService photoService
        {
            get
            {
                if (_photoService == null)
                {
                    _photoService = new photoService();
                }
                return _photoService;
            }
        }

        /// <summary>
        /// Distinct from POSInStockSheetService. A sheet-detail caller and a sheet caller get two
        /// different objects.
        /// </summary>
        public static IPOSInStockSheetDetailService POSInStockSheetDetailService
        {
            get
            {
                if (_POSInStockSheetDetailService == null)
                {
                    _POSInStockSheetDetailService = new POSInStockSheetDetailService();
                }
                return _POSInStockSheetDetailService;
            }
        }

        /// <summary>
        /// Creating this instance does not build POSInStockSheetDetailService.
        /// </summary>
        public static IPOSInStockSheetService POSInStockSheetService
        {
            get
            {
                if (_POSInStockSheetService == null)
                {
                    _POSInStockSheetService = new POSInStockSheetService();
                }
                return _POSInStockSheetService;
            }
        }

        /// <summary>
        /// Pos here against POS in POSPanDianSheetDetailService. These are different properties,
        /// and because of case-sensitivity neither name resolves to the other.
        /// </summary>
        public static IPosPanDianDetailService PosPanDianDetailService
        {
            get
            {
                if (_PosPanDianDetailService == null)
                {
                    _PosPanDianDetailService = new PosPanDianDetailService();
                }
                return _PosPanDianDetailService;
            }
        }

        /// <summary>
        /// Separate cache from PosPanDianDetailService and from the POSPanDianSheet pair.
        /// </summary>
        public static IPosPanDianMainService PosPanDianMainService
        {
            get
            {
                if (_PosPanDianMainService == null)
                {
                    _PosPanDianMainService = new PosPanDianMainService();
                }
                return _PosPanDianMainService;
            }
        }

        /// <summary>
        /// Has its own field, apart from PosPanDianDetailService even though both names contain
        /// PanDian and Detail.
        /// </summary>
        public static IPOSPanDianSheetDetailService POSPanDianSheetDetailService
        {
            get
            {
                if (_POSPanDianSheetDetailService == null)
                {
                    _POSPanDianSheetDetailService = new POSPanDianSheetDetailService();
                }
                return _POSPanDianSheetDetailService;
            }
        }

        /// <summary>
        /// Built on demand, independently of POSPanDianSheetDetailService.
        /// </summary>
        public static IPOSPanDianSheetService POSPanDianSheetService
        {
            get
            {
                if (_POSPanDianSheetService == null)
                {
                    _POSPanDianSheetService = new POSPanDianSheetService();
                }
                return _POSPanDianSheetService;
            }
        }

        /// <summary>
        /// Returns one shared PosParaSetService. The getter passes no arguments when constructing
        /// it.
        /// </summary>
        public static IPosParaSetService PosParaSetService
        {
            get
            {
                if (_PosParaSetService == null)
                {
                    _PosParaSetService = new PosParaSetService();
                }
                return _PosParaSetService;
            }
        }

        /// <summary>
        /// Unrelated in this class to CardPremakeService and cardService, which are cached
        /// separately.
        /// </summary>
        public static IPreCardService PreCardService
        {
            get
            {
                if (_PreCardService == null)
                {
                    _PreCardService = new PreCardService();
                }
                return _PreCardService;
            }
        }

        /// <summary>
        /// Lower-case productdetailService is a different property and type from ProductService
        /// below. Case decides which one a caller gets.
        /// </summary>
        public static IproductdetailService productdetailService
        {
            get
            {
                if (_productdetailService == null)
                {
                    _productdetailService = new productdetailService();
                }
                return _productdetailService;
            }
        }

        /// <summary>
        /// Builds ProductService. Reading it leaves productdetailService unbuilt.
        /// </summary>
        public static IProductService ProductService
        {
            get
            {
                if (_ProductService == null)
                {
                    _ProductService = new ProductService();
                }
                return _ProductService;
            }
        }

        /// <summary>
        /// Separate from PurchaseInStockService. Each of the two has its own field.
        /// </summary>
        public static IPurchaseInStockMainService PurchaseInStockMainService
        {
            get
            {
                if (_PurchaseInStockMainService == null)
                {
                    _PurchaseInStockMainService = new PurchaseInStockMainService();
                }
                return _PurchaseInStockMainService;
            }
        }

        /// <summary>
        /// Built only when this property is read, never as a side effect of reading
        /// PurchaseInStockMainService.
        /// </summary>
        public static IPurchaseInStockService PurchaseInStockService
        {
            get
            {
                if (_PurchaseInStockService == null)
                {
                    _PurchaseInStockService = new PurchaseInStockService();
                }
                return _PurchaseInStockService;
            }
        }

        /// <summary>
        /// Not the same as tRentRecordDetailService. The t-prefixed one has a different interface
        /// and field.
        /// </summary>
        public static IRentRecordDetailService RentRecordDetailService
        {
            get
            {
                if (_RentRecordDetailService == null)
                {
                    _RentRecordDetailService = new RentRecordDetailService();
                }
                return _RentRecordDetailService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from RentRecordService and RentRecordDetailService.
        /// </summary>
        public static IRentRecordListService RentRecordListService
        {
            get
            {
                if (_RentRecordListService == null)
                {
                    _RentRecordListService = new RentRecordListService();
                }
                return _RentRecordListService;
            }
        }

        /// <summary>
        /// Distinct from tRentRecordMainService. Both exist side by side, and each is built on its
        /// own first read.
        /// </summary>
        public static IRentRecordService RentRecordService
        {
            get
            {
                if (_RentRecordService == null)
                {
                    _RentRecordService = new RentRecordService();
                }
                return _RentRecordService;
            }
        }

        /// <summary>
        /// Created once and shared. RoomTypeSpecialPriceService and RoomTypeTicketKindService keep
        /// separate instances.
        /// </summary>
        public static IRoomTypeService RoomTypeService
        {
            get
            {
                if (_RoomTypeService == null)
                {
                    _RoomTypeService = new RoomTypeService();
                }
                return _RoomTypeService;
            }
        }

        /// <summary>
        /// Lazily built, independently of RoomTypeService.
        /// </summary>
        public static IRoomTypeSpecialPriceService RoomTypeSpecialPriceService
        {
            get
            {
                if (_RoomTypeSpecialPriceService == null)
                {
                    _RoomTypeSpecialPriceService = new RoomTypeSpecialPriceService();
                }
                return _RoomTypeSpecialPriceService;
            }
        }

        /// <summary>
        /// Capital K in TicketKind here against lower-case kind in ticketkindService. They are two
        /// distinct properties.
        /// </summary>
        public static IRoomTypeTicketKindService RoomTypeTicketKindService
        {
            get
            {
                if (_RoomTypeTicketKindService == null)
                {
                    _RoomTypeTicketKindService = new RoomTypeTicketKindService();
                }
                return _RoomTypeTicketKindService;
            }
        }

        /// <summary>
        /// The sightarea properties each have their own field, so this detail service is not
        /// created by reading sightareamainService.
        /// </summary>
        public static IsightareadetailService sightareadetailService
        {
            get
            {
                if (_sightareadetailService == null)
                {
                    _sightareadetailService = new sightareadetailService();
                }
                return _sightareadetailService;
            }
        }

        /// <summary>
        /// Built on first read and then returned unchanged.
        /// </summary>
        public static IsightareamainService sightareamainService
        {
            get
            {
                if (_sightareamainService == null)
                {
                    _sightareamainService = new sightareamainService();
                }
                return _sightareamainService;
            }
        }

        /// <summary>
        /// ZuHe is used as it stands. This property has its own cache, apart from the other
        /// sightarea ones.
        /// </summary>
        public static IsightareaZuHeService sightareaZuHeService
        {
            get
            {
                if (_sightareaZuHeService == null)
                {
                    _sightareaZuHeService = new sightareaZuHeService();
                }
                return _sightareaZuHeService;
            }
        }

        /// <summary>
        /// Separate from tAddMoneyService. Both names contain AddMoney, but they map to different
        /// interfaces.
        /// </summary>
        public static IsocialAddMoneyService socialAddMoneyService
        {
            get
            {
                if (_socialAddMoneyService == null)
                {
                    _socialAddMoneyService = new socialAddMoneyService();
                }
                return _socialAddMoneyService;
            }
        }

        /// <summary>
        /// Built only on its own first read. Sharing the ini part of its name with tequipiniService
        /// links nothing between them.
        /// </summary>
        public static IsocialiniService socialiniService
        {
            get
            {
                if (_socialiniService == null)
                {
                    _socialiniService = new socialiniService();
                }
                return _socialiniService;
            }
        }

        /// <summary>
        /// Capital S here, lower-case s in socialAddMoneyService and socialiniService. Callers must
        /// match the exact case.
        /// </summary>
        public static ISocialMoneyRecordService SocialMoneyRecordService
        {
            get
            {
                if (_SocialMoneyRecordService == null)
                {
                    _SocialMoneyRecordService = new SocialMoneyRecordService();
                }
                return _SocialMoneyRecordService;
            }
        }

        /// <summary>
        /// Distinct from SystemInitService, whose name differs only in its last letters.
        /// </summary>
        public static ISystemInfoService SystemInfoService
        {
            get
            {
                if (_SystemInfoService == null)
                {
                    _SystemInfoService = new SystemInfoService();
                }
                return _SystemInfoService;
            }
        }

        /// <summary>
        /// Has its own field, so building SystemInfoService does not build this one.
        /// </summary>
        public static ISystemInitService SystemInitService
        {
            get
            {
                if (_SystemInitService == null)
                {
                    _SystemInitService = new SystemInitService();
                }
                return _SystemInitService;
            }
        }

        /// <summary>
        /// The t-prefixed properties start here. They follow the same lazy pattern, each with its
        /// own field.
        /// </summary>
        public static ItAccountBackMoneyService tAccountBackMoneyService
        {
            get
            {
                if (_tAccountBackMoneyService == null)
                {
                    _tAccountBackMoneyService = new tAccountBackMoneyService();
                }
                return _tAccountBackMoneyService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from tAccountService and tAccountBackMoneyService.
        /// </summary>
        public static ItAccountPayRecordService tAccountPayRecordService
        {
            get
            {
                if (_tAccountPayRecordService == null)
                {
                    _tAccountPayRecordService = new tAccountPayRecordService();
                }
                return _tAccountPayRecordService;
            }
        }

        /// <summary>
        /// Returns the shared tAccountService. Reading the two other tAccount properties does not
        /// create it.
        /// </summary>
        public static ItAccountService tAccountService
        {
            get
            {
                if (_tAccountService == null)
                {
                    _tAccountService = new tAccountService();
                }
                return _tAccountService;
            }
        }

        /// <summary>
        /// Built on demand. The tActivitySession properties below do not create it.
        /// </summary>
        public static ItActivityService tActivityService
        {
            get
            {
                if (_tActivityService == null)
                {
                    _tActivityService = new tActivityService();
                }
                return _tActivityService;
            }
        }

        /// <summary>
        /// One of several tActivitySession getters. Each builds only its own class.
        /// </summary>
        public static ItActivitySessionAreaService tActivitySessionAreaService
        {
            get
            {
                if (_tActivitySessionAreaService == null)
                {
                    _tActivitySessionAreaService = new tActivitySessionAreaService();
                }
                return _tActivitySessionAreaService;
            }
        }

        /// <summary>
        /// Constructed on first read and reused afterwards. No arguments are passed.
        /// </summary>
        public static ItActivitySessionLockService tActivitySessionLockService
        {
            get
            {
                if (_tActivitySessionLockService == null)
                {
                    _tActivitySessionLockService = new tActivitySessionLockService();
                }
                return _tActivitySessionLockService;
            }
        }

        /// <summary>
        /// Distinct from tActivitySessionSeatService. The SeatAll name maps to a separate field and
        /// class.
        /// </summary>
        public static ItActivitySessionSeatAllService tActivitySessionSeatAllService
        {
            get
            {
                if (_tActivitySessionSeatAllService == null)
                {
                    _tActivitySessionSeatAllService = new tActivitySessionSeatAllService();
                }
                return _tActivitySessionSeatAllService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from tActivitySessionSeatAllService.
        /// </summary>
        public static ItActivitySessionSeatService tActivitySessionSeatService
        {
            get
            {
                if (_tActivitySessionSeatService == null)
                {
                    _tActivitySessionSeatService = new tActivitySessionSeatService();
                }
                return _tActivitySessionSeatService;
            }
        }

        /// <summary>
        /// Built independently of tActivitySessionTicketService and
        /// tActivitySessionTicketInUseService.
        /// </summary>
        public static ItActivitySessionTicketGroupService tActivitySessionTicketGroupService
        {
            get
            {
                if (_tActivitySessionTicketGroupService == null)
                {
                    _tActivitySessionTicketGroupService = new tActivitySessionTicketGroupService();
                }
                return _tActivitySessionTicketGroupService;
            }
        }

        /// <summary>
        /// Separate instance, apart from the other tActivitySessionTicket properties.
        /// </summary>
        public static ItActivitySessionTicketInUseService tActivitySessionTicketInUseService
        {
            get
            {
                if (_tActivitySessionTicketInUseService == null)
                {
                    _tActivitySessionTicketInUseService = new tActivitySessionTicketInUseService();
                }
                return _tActivitySessionTicketInUseService;
            }
        }

        /// <summary>
        /// This property is backed by _tActivitySessionTicketService.
        /// </summary>
        public static ItActivitySessionTicketService tActivitySessionTicketService
        {
            get
            {
                if (_tActivitySessionTicketService == null)
                {
                    // Construction happens here only while the field is still null. If the
                    // constructor throws, nothing is stored and a later read tries again.
                    _tActivitySessionTicketService = new tActivitySessionTicketService();
                }
                return _tActivitySessionTicketService;
            }
        }

        /// <summary>
        /// Has a shorter name than the other tActivitySession properties and a separate field.
        /// Reading it creates none of them.
        /// </summary>
        public static ItActivitySessionService tActivitySessionService
        {
            get
            {
                if (_tActivitySessionService == null)
                {
                    _tActivitySessionService = new tActivitySessionService();
                }
                return _tActivitySessionService;
            }
        }

        /// <summary>
        /// Distinct from socialAddMoneyService. The two return different interfaces.
        /// </summary>
        public static ItAddMoneyService tAddMoneyService
        {
            get
            {
                if (_tAddMoneyService == null)
                {
                    _tAddMoneyService = new tAddMoneyService();
                }
                return _tAddMoneyService;
            }
        }

        /// <summary>
        /// Separate from cardService and the other card getters, with its own cache.
        /// </summary>
        public static ItAllcardService tAllcardService
        {
            get
            {
                if (_tAllcardService == null)
                {
                    _tAllcardService = new tAllcardService();
                }
                return _tAllcardService;
            }
        }

        /// <summary>
        /// Distinct from tbackticketService. The main and plain variants are two objects.
        /// </summary>
        public static ItbackticketMainService tbackticketMainService
        {
            get
            {
                if (_tbackticketMainService == null)
                {
                    _tbackticketMainService = new tbackticketMainService();
                }
                return _tbackticketMainService;
            }
        }

        /// <summary>
        /// Built only when read, independently of tbackticketMainService and TicketBackService.
        /// </summary>
        public static ItbackticketService tbackticketService
        {
            get
            {
                if (_tbackticketService == null)
                {
                    _tbackticketService = new tbackticketService();
                }
                return _tbackticketService;
            }
        }

        /// <summary>
        /// The tbticketsale properties each keep their own field, so this one is built alone.
        /// </summary>
        public static ItbticketsaledetailService tbticketsaledetailService
        {
            get
            {
                if (_tbticketsaledetailService == null)
                {
                    _tbticketsaledetailService = new tbticketsaledetailService();
                }
                return _tbticketsaledetailService;
            }
        }

        /// <summary>
        /// Separate from tbticketsaleListService. The ListID part marks a different property and
        /// class.
        /// </summary>
        public static ItbticketsaleListIDService tbticketsaleListIDService
        {
            get
            {
                if (_tbticketsaleListIDService == null)
                {
                    _tbticketsaleListIDService = new tbticketsaleListIDService();
                }
                return _tbticketsaleListIDService;
            }
        }

        /// <summary>
        /// Has its own cache, unaffected by reads of tbticketsaleListIDService.
        /// </summary>
        public static ItbticketsaleListService tbticketsaleListService
        {
            get
            {
                if (_tbticketsaleListService == null)
                {
                    _tbticketsaleListService = new tbticketsaleListService();
                }
                return _tbticketsaleListService;
            }
        }

        /// <summary>
        /// Built lazily with no constructor arguments and then shared.
        /// </summary>
        public static ItbticketsalepayService tbticketsalepayService
        {
            get
            {
                if (_tbticketsalepayService == null)
                {
                    _tbticketsalepayService = new tbticketsalepayService();
                }
                return _tbticketsalepayService;
            }
        }

        /// <summary>
        /// Distinct from TicketSaleService. Case and the tb prefix make them different properties.
        /// </summary>
        public static ItbticketsaleService tbticketsaleService
        {
            get
            {
                if (_tbticketsaleService == null)
                {
                    _tbticketsaleService = new tbticketsaleService();
                }
                return _tbticketsaleService;
            }
        }

        /// <summary>
        /// Separate from tbticketsalezuheListService. Each zuhe getter builds its own class.
        /// </summary>
        public static ItbticketsalezuhedetailService tbticketsalezuhedetailService
        {
            get
            {
                if (_tbticketsalezuhedetailService == null)
                {
                    _tbticketsalezuhedetailService = new tbticketsalezuhedetailService();
                }
                return _tbticketsalezuhedetailService;
            }
        }

        /// <summary>
        /// Built only on its own first read.
        /// </summary>
        public static ItbticketsalezuheListService tbticketsalezuheListService
        {
            get
            {
                if (_tbticketsalezuheListService == null)
                {
                    _tbticketsalezuheListService = new tbticketsalezuheListService();
                }
                return _tbticketsalezuheListService;
            }
        }

        /// <summary>
        /// Constructed on demand and returned unchanged afterwards.
        /// </summary>
        public static ItCarBanciRecordService tCarBanciRecordService
        {
            get
            {
                if (_tCarBanciRecordService == null)
                {
                    _tCarBanciRecordService = new tCarBanciRecordService();
                }
                return _tCarBanciRecordService;
            }
        }

        /// <summary>
        /// Has its own field. Reading CardPosItemService does not create it.
        /// </summary>
        public static ItCardFTInPosItemService tCardFTInPosItemService
        {
            get
            {
                if (_tCardFTInPosItemService == null)
                {
                    _tCardFTInPosItemService = new tCardFTInPosItemService();
                }
                return _tCardFTInPosItemService;
            }
        }

        /// <summary>
        /// Distinct from tCardnoLogService. The Cardno names each map to separate caches.
        /// </summary>
        public static ItCardLogicCardnoService tCardLogicCardnoService
        {
            get
            {
                if (_tCardLogicCardnoService == null)
                {
                    _tCardLogicCardnoService = new tCardLogicCardnoService();
                }
                return _tCardLogicCardnoService;
            }
        }

        /// <summary>
        /// Separate from peopleService. The two return different interfaces.
        /// </summary>
        public static ItCardNoAndPeopleService tCardNoAndPeopleService
        {
            get
            {
                if (_tCardNoAndPeopleService == null)
                {
                    _tCardNoAndPeopleService = new tCardNoAndPeopleService();
                }
                return _tCardNoAndPeopleService;
            }
        }

        /// <summary>
        /// Built independently of tCardLogicCardnoService.
        /// </summary>
        public static ItCardnoLogService tCardnoLogService
        {
            get
            {
                if (_tCardnoLogService == null)
                {
                    _tCardnoLogService = new tCardnoLogService();
                }
                return _tCardnoLogService;
            }
        }

        /// <summary>
        /// Lower-case price here. This property is not CardTypePriceService, and each has its own
        /// object.
        /// </summary>
        public static ItcardpriceService tcardpriceService
        {
            get
            {
                if (_tcardpriceService == null)
                {
                    _tcardpriceService = new tcardpriceService();
                }
                return _tcardpriceService;
            }
        }

        /// <summary>
        /// Distinct from tCardResCountService. His marks a separate property and field.
        /// </summary>
        public static ItCardResCountHisService tCardResCountHisService
        {
            get
            {
                if (_tCardResCountHisService == null)
                {
                    _tCardResCountHisService = new tCardResCountHisService();
                }
                return _tCardResCountHisService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from tCardResCountHisService.
        /// </summary>
        public static ItCardResCountService tCardResCountService
        {
            get
            {
                if (_tCardResCountService == null)
                {
                    _tCardResCountService = new tCardResCountService();
                }
                return _tCardResCountService;
            }
        }

        /// <summary>
        /// Not the same as cardsaledService. The t prefix gives a different interface, field and
        /// class.
        /// </summary>
        public static ItcardsaledService tcardsaledService
        {
            get
            {
                if (_tcardsaledService == null)
                {
                    _tcardsaledService = new tcardsaledService();
                }
                return _tcardsaledService;
            }
        }

        /// <summary>
        /// Separate from tShopSplitRulesService and tCardSplitRecordService.
        /// </summary>
        public static ItCardShopSplitService tCardShopSplitService
        {
            get
            {
                if (_tCardShopSplitService == null)
                {
                    _tCardShopSplitService = new tCardShopSplitService();
                }
                return _tCardShopSplitService;
            }
        }

        /// <summary>
        /// Built on first read, independently of the other Split getters.
        /// </summary>
        public static ItCardSplitRecordService tCardSplitRecordService
        {
            get
            {
                if (_tCardSplitRecordService == null)
                {
                    _tCardSplitRecordService = new tCardSplitRecordService();
                }
                return _tCardSplitRecordService;
            }
        }

        /// <summary>
        /// Distinct from tcheckrecordService. Case and the Log part separate them.
        /// </summary>
        public static ItCheckLogRecordService tCheckLogRecordService
        {
            get
            {
                if (_tCheckLogRecordService == null)
                {
                    _tCheckLogRecordService = new tCheckLogRecordService();
                }
                return _tCheckLogRecordService;
            }
        }

        /// <summary>
        /// Lower-case checkrecord here. This property is separate from tCheckLogRecordService.
        /// </summary>
        public static ItcheckrecordService tcheckrecordService
        {
            get
            {
                if (_tcheckrecordService == null)
                {
                    _tcheckrecordService = new tcheckrecordService();
                }
                return _tcheckrecordService;
            }
        }

        /// <summary>
        /// The name tcinfopushService is used as it stands. The getter caches one instance.
        /// </summary>
        public static ItcinfopushService tcinfopushService
        {
            get
            {
                if (_tcinfopushService == null)
                {
                    _tcinfopushService = new tcinfopushService();
                }
                return _tcinfopushService;
            }
        }

        /// <summary>
        /// Separate from CZRecordService, with its own interface and field.
        /// </summary>
        public static ItCZBackRecordService tCZBackRecordService
        {
            get
            {
                if (_tCZBackRecordService == null)
                {
                    _tCZBackRecordService = new tCZBackRecordService();
                }
                return _tCZBackRecordService;
            }
        }

        /// <summary>
        /// Distinct from tDebtRecordService. Each is built on its own first read.
        /// </summary>
        public static ItDebtPersonService tDebtPersonService
        {
            get
            {
                if (_tDebtPersonService == null)
                {
                    _tDebtPersonService = new tDebtPersonService();
                }
                return _tDebtPersonService;
            }
        }

        /// <summary>
        /// Has its own cache. tDebtPersonService is not created when this one is.
        /// </summary>
        public static ItDebtRecordService tDebtRecordService
        {
            get
            {
                if (_tDebtRecordService == null)
                {
                    _tDebtRecordService = new tDebtRecordService();
                }
                return _tDebtRecordService;
            }
        }

        /// <summary>
        /// Separate from tequipiniService. Each equip property keeps its own object.
        /// </summary>
        public static ItequipdetailService tequipdetailService
        {
            get
            {
                if (_tequipdetailService == null)
                {
                    _tequipdetailService = new tequipdetailService();
                }
                return _tequipdetailService;
            }
        }

        /// <summary>
        /// Built lazily. Its ini suffix ties it to no other getter.
        /// </summary>
        public static ItequipiniService tequipiniService
        {
            get
            {
                if (_tequipiniService == null)
                {
                    _tequipiniService = new tequipiniService();
                }
                return _tequipiniService;
            }
        }

        /// <summary>
        /// Constructed without arguments on first read and then reused.
        /// </summary>
        public static ItexitrecordService texitrecordService
        {
            get
            {
                if (_texitrecordService == null)
                {
                    _texitrecordService = new texitrecordService();
                }
                return _texitrecordService;
            }
        }

        /// <summary>
        /// Distinct from tFaceFingerInfoService. DownLoad marks a separate property and class.
        /// </summary>
        public static ItFaceFingerInfoDownLoadService tFaceFingerInfoDownLoadService
        {
            get
            {
                if (_tFaceFingerInfoDownLoadService == null)
                {
                    _tFaceFingerInfoDownLoadService = new tFaceFingerInfoDownLoadService();
                }
                return _tFaceFingerInfoDownLoadService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from tFaceFingerInfoDownLoadService and
        /// tFaceMachineTaskService.
        /// </summary>
        public static ItFaceFingerInfoService tFaceFingerInfoService
        {
            get
            {
                if (_tFaceFingerInfoService == null)
                {
                    _tFaceFingerInfoService = new tFaceFingerInfoService();
                }
                return _tFaceFingerInfoService;
            }
        }

        /// <summary>
        /// Built only when read. The FaceFinger getters do not create it.
        /// </summary>
        public static ItFaceMachineTaskService tFaceMachineTaskService
        {
            get
            {
                if (_tFaceMachineTaskService == null)
                {
                    _tFaceMachineTaskService = new tFaceMachineTaskService();
                }
                return _tFaceMachineTaskService;
            }
        }

        /// <summary>
        /// Separate from the two tFaPiaoUseRecord properties.
        /// </summary>
        public static ItFaPiaoStockService tFaPiaoStockService
        {
            get
            {
                if (_tFaPiaoStockService == null)
                {
                    _tFaPiaoStockService = new tFaPiaoStockService();
                }
                return _tFaPiaoStockService;
            }
        }

        /// <summary>
        /// Distinct from tFaPiaoUseRecordService. Detail and main are separate objects.
        /// </summary>
        public static ItFaPiaoUseRecordDetailService tFaPiaoUseRecordDetailService
        {
            get
            {
                if (_tFaPiaoUseRecordDetailService == null)
                {
                    _tFaPiaoUseRecordDetailService = new tFaPiaoUseRecordDetailService();
                }
                return _tFaPiaoUseRecordDetailService;
            }
        }

        /// <summary>
        /// Built independently of tFaPiaoUseRecordDetailService.
        /// </summary>
        public static ItFaPiaoUseRecordService tFaPiaoUseRecordService
        {
            get
            {
                if (_tFaPiaoUseRecordService == null)
                {
                    _tFaPiaoUseRecordService = new tFaPiaoUseRecordService();
                }
                return _tFaPiaoUseRecordService;
            }
        }

        /// <summary>
        /// The name is used as it stands. The getter keeps one shared instance.
        /// </summary>
        public static ItFenSoldalixRecordService tFenSoldalixRecordService
        {
            get
            {
                if (_tFenSoldalixRecordService == null)
                {
                    _tFenSoldalixRecordService = new tFenSoldalixRecordService();
                }
                return _tFenSoldalixRecordService;
            }
        }

        /// <summary>
        /// Separate from tFormSizeRecordService. Each tForm getter has its own field.
        /// </summary>
        public static ItFormSetStyleService tFormSetStyleService
        {
            get
            {
                if (_tFormSetStyleService == null)
                {
                    _tFormSetStyleService = new tFormSetStyleService();
                }
                return _tFormSetStyleService;
            }
        }

        /// <summary>
        /// Built on demand and returned unchanged afterwards.
        /// </summary>
        public static ItFormSizeRecordService tFormSizeRecordService
        {
            get
            {
                if (_tFormSizeRecordService == null)
                {
                    _tFormSizeRecordService = new tFormSizeRecordService();
                }
                return _tFormSizeRecordService;
            }
        }

        /// <summary>
        /// Created once on first read, with no constructor arguments.
        /// </summary>
        public static ItGoodsCatalogueService tGoodsCatalogueService
        {
            get
            {
                if (_tGoodsCatalogueService == null)
                {
                    _tGoodsCatalogueService = new tGoodsCatalogueService();
                }
                return _tGoodsCatalogueService;
            }
        }

        /// <summary>
        /// Has its own cache, like every getter here. The first read builds it.
        /// </summary>
        public static ItHealthCodeService tHealthCodeService
        {
            get
            {
                if (_tHealthCodeService == null)
                {
                    _tHealthCodeService = new tHealthCodeService();
                }
                return _tHealthCodeService;
            }
        }

        /// <summary>
        /// Distinct from TicketAddDaysService. The Record variant is a separate object.
        /// </summary>
        public static ITicketAddDaysRecordService TicketAddDaysRecordService
        {
            get
            {
                if (_TicketAddDaysRecordService == null)
                {
                    _TicketAddDaysRecordService = new TicketAddDaysRecordService();
                }
                return _TicketAddDaysRecordService;
            }
        }

        /// <summary>
        /// Built independently of TicketAddDaysRecordService.
        /// </summary>
        public static ITicketAddDaysService TicketAddDaysService
        {
            get
            {
                if (_TicketAddDaysService == null)
                {
                    _TicketAddDaysService = new TicketAddDaysService();
                }
                return _TicketAddDaysService;
            }
        }

        /// <summary>
        /// Separate from tbackticketService and tbackticketMainService despite the related names.
        /// </summary>
        public static ITicketBackService TicketBackService
        {
            get
            {
                if (_TicketBackService == null)
                {
                    _TicketBackService = new TicketBackService();
                }
                return _TicketBackService;
            }
        }

        /// <summary>
        /// Lazily built and shared. The name is used as it stands.
        /// </summary>
        public static ITicketBuPiaoService TicketBuPiaoService
        {
            get
            {
                if (_TicketBuPiaoService == null)
                {
                    _TicketBuPiaoService = new TicketBuPiaoService();
                }
                return _TicketBuPiaoService;
            }
        }

        /// <summary>
        /// Constructed on first read, then reused.
        /// </summary>
        public static ITicketBZInEquipService TicketBZInEquipService
        {
            get
            {
                if (_TicketBZInEquipService == null)
                {
                    _TicketBZInEquipService = new TicketBZInEquipService();
                }
                return _TicketBZInEquipService;
            }
        }

        /// <summary>
        /// Separate from the TicketYH and TicketZLYH record properties.
        /// </summary>
        public static ITicketDKRecordService TicketDKRecordService
        {
            get
            {
                if (_TicketDKRecordService == null)
                {
                    _TicketDKRecordService = new TicketDKRecordService();
                }
                return _TicketDKRecordService;
            }
        }

        /// <summary>
        /// Distinct from TicketGuiGeService and GuiGeService. Each has its own field.
        /// </summary>
        public static ITicketGuiGeDetailService TicketGuiGeDetailService
        {
            get
            {
                if (_TicketGuiGeDetailService == null)
                {
                    _TicketGuiGeDetailService = new TicketGuiGeDetailService();
                }
                return _TicketGuiGeDetailService;
            }
        }

        /// <summary>
        /// Built only on its own first read. TicketGuiGeDetailService is not created with it.
        /// </summary>
        public static ITicketGuiGeService TicketGuiGeService
        {
            get
            {
                if (_TicketGuiGeService == null)
                {
                    _TicketGuiGeService = new TicketGuiGeService();
                }
                return _TicketGuiGeService;
            }
        }

        /// <summary>
        /// Lower-case ticketkindService is separate from RoomTypeTicketKindService and
        /// tSaleTicketkindService.
        /// </summary>
        public static IticketkindService ticketkindService
        {
            get
            {
                if (_ticketkindService == null)
                {
                    _ticketkindService = new ticketkindService();
                }
                return _ticketkindService;
            }
        }

        /// <summary>
        /// Distinct from ticketkindShopStockService. Each Shop variant keeps its own object.
        /// </summary>
        public static IticketkindShopService ticketkindShopService
        {
            get
            {
                if (_ticketkindShopService == null)
                {
                    _ticketkindShopService = new ticketkindShopService();
                }
                return _ticketkindShopService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from ticketkindShopService.
        /// </summary>
        public static IticketkindShopStockService ticketkindShopStockService
        {
            get
            {
                if (_ticketkindShopStockService == null)
                {
                    _ticketkindShopStockService = new ticketkindShopStockService();
                }
                return _ticketkindShopStockService;
            }
        }

        /// <summary>
        /// The spe suffix is used as it stands. This getter builds its own class.
        /// </summary>
        public static IticketkindspeService ticketkindspeService
        {
            get
            {
                if (_ticketkindspeService == null)
                {
                    _ticketkindspeService = new ticketkindspeService();
                }
                return _ticketkindspeService;
            }
        }

        /// <summary>
        /// Constructed lazily without arguments.
        /// </summary>
        public static ITicketLingQuService TicketLingQuService
        {
            get
            {
                if (_TicketLingQuService == null)
                {
                    _TicketLingQuService = new TicketLingQuService();
                }
                return _TicketLingQuService;
            }
        }

        /// <summary>
        /// Distinct from ticketmoneyListService. Cur marks a separate property and field.
        /// </summary>
        public static IticketmoneyListCurService ticketmoneyListCurService
        {
            get
            {
                if (_ticketmoneyListCurService == null)
                {
                    _ticketmoneyListCurService = new ticketmoneyListCurService();
                }
                return _ticketmoneyListCurService;
            }
        }

        /// <summary>
        /// Built independently of ticketmoneyListCurService and ticketmoneylogService.
        /// </summary>
        public static IticketmoneyListService ticketmoneyListService
        {
            get
            {
                if (_ticketmoneyListService == null)
                {
                    _ticketmoneyListService = new ticketmoneyListService();
                }
                return _ticketmoneyListService;
            }
        }

        /// <summary>
        /// Lower-case log here. This is its own property with its own instance.
        /// </summary>
        public static IticketmoneylogService ticketmoneylogService
        {
            get
            {
                if (_ticketmoneylogService == null)
                {
                    _ticketmoneylogService = new ticketmoneylogService();
                }
                return _ticketmoneylogService;
            }
        }

        /// <summary>
        /// Separate from tPayWayService. Case and the ticket prefix make them distinct.
        /// </summary>
        public static IticketpaywayService ticketpaywayService
        {
            get
            {
                if (_ticketpaywayService == null)
                {
                    _ticketpaywayService = new ticketpaywayService();
                }
                return _ticketpaywayService;
            }
        }

        /// <summary>
        /// Distinct from TicketSaleService. Each keeps its own object.
        /// </summary>
        public static ITicketSaleDiscountService TicketSaleDiscountService
        {
            get
            {
                if (_TicketSaleDiscountService == null)
                {
                    _TicketSaleDiscountService = new TicketSaleDiscountService();
                }
                return _TicketSaleDiscountService;
            }
        }

        /// <summary>
        /// Separate from tbticketsaleService, which has a different interface.
        /// </summary>
        public static ITicketSaleService TicketSaleService
        {
            get
            {
                if (_TicketSaleService == null)
                {
                    _TicketSaleService = new TicketSaleService();
                }
                return _TicketSaleService;
            }
        }

        /// <summary>
        /// Built on demand, independently of the other UploadTask getters.
        /// </summary>
        public static ITicketUploadTaskService TicketUploadTaskService
        {
            get
            {
                if (_TicketUploadTaskService == null)
                {
                    _TicketUploadTaskService = new TicketUploadTaskService();
                }
                return _TicketUploadTaskService;
            }
        }

        /// <summary>
        /// Separate from TicketZLYHRecordService. YH and ZLYH map to different classes.
        /// </summary>
        public static ITicketYHRecordService TicketYHRecordService
        {
            get
            {
                if (_TicketYHRecordService == null)
                {
                    _TicketYHRecordService = new TicketYHRecordService();
                }
                return _TicketYHRecordService;
            }
        }

        /// <summary>
        /// The name is used as it stands. The first read builds and caches it.
        /// </summary>
        public static ITicketYuZhiService TicketYuZhiService
        {
            get
            {
                if (_TicketYuZhiService == null)
                {
                    _TicketYuZhiService = new TicketYuZhiService();
                }
                return _TicketYuZhiService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from TicketYHRecordService and the tZLYouHuiPlan getters.
        /// </summary>
        public static ITicketZLYHRecordService TicketZLYHRecordService
        {
            get
            {
                if (_TicketZLYHRecordService == null)
                {
                    _TicketZLYHRecordService = new TicketZLYHRecordService();
                }
                return _TicketZLYHRecordService;
            }
        }

        /// <summary>
        /// Constructed without arguments on first read and returned unchanged afterwards.
        /// </summary>
        public static ITimeCountPayService TimeCountPayService
        {
            get
            {
                if (_TimeCountPayService == null)
                {
                    _TimeCountPayService = new TimeCountPayService();
                }
                return _TimeCountPayService;
            }
        }

        /// <summary>
        /// Open here against Oper in LockerOperRecordService. They are separate properties.
        /// </summary>
        public static ItLockerOpenRecordService tLockerOpenRecordService
        {
            get
            {
                if (_tLockerOpenRecordService == null)
                {
                    _tLockerOpenRecordService = new tLockerOpenRecordService();
                }
                return _tLockerOpenRecordService;
            }
        }

        /// <summary>
        /// Built lazily and shared by every caller.
        /// </summary>
        public static ItLogonUserService tLogonUserService
        {
            get
            {
                if (_tLogonUserService == null)
                {
                    _tLogonUserService = new tLogonUserService();
                }
                return _tLogonUserService;
            }
        }

        /// <summary>
        /// One of the tMobileBill getters. Each builds only its own class.
        /// </summary>
        public static ItMobileBillCardnoListService tMobileBillCardnoListService
        {
            get
            {
                if (_tMobileBillCardnoListService == null)
                {
                    _tMobileBillCardnoListService = new tMobileBillCardnoListService();
                }
                return _tMobileBillCardnoListService;
            }
        }

        /// <summary>
        /// Distinct from tMobileBillDetailService. IDMsg marks a separate property.
        /// </summary>
        public static ItMobileBillDetailIDMsgService tMobileBillDetailIDMsgService
        {
            get
            {
                if (_tMobileBillDetailIDMsgService == null)
                {
                    _tMobileBillDetailIDMsgService = new tMobileBillDetailIDMsgService();
                }
                return _tMobileBillDetailIDMsgService;
            }
        }

        /// <summary>
        /// Has its own field, unaffected by reads of tMobileBillMainService.
        /// </summary>
        public static ItMobileBillDetailService tMobileBillDetailService
        {
            get
            {
                if (_tMobileBillDetailService == null)
                {
                    _tMobileBillDetailService = new tMobileBillDetailService();
                }
                return _tMobileBillDetailService;
            }
        }

        /// <summary>
        /// Built only on its own first read.
        /// </summary>
        public static ItMobileBillMainService tMobileBillMainService
        {
            get
            {
                if (_tMobileBillMainService == null)
                {
                    _tMobileBillMainService = new tMobileBillMainService();
                }
                return _tMobileBillMainService;
            }
        }

        /// <summary>
        /// Separate from tAccountService. Each account getter has its own cache.
        /// </summary>
        public static ItMoneyAccountService tMoneyAccountService
        {
            get
            {
                if (_tMoneyAccountService == null)
                {
                    _tMoneyAccountService = new tMoneyAccountService();
                }
                return _tMoneyAccountService;
            }
        }

        /// <summary>
        /// The capital IN is part of the name, so references must match it exactly.
        /// </summary>
        public static ItMoneyINCardPlanService tMoneyINCardPlanService
        {
            get
            {
                if (_tMoneyINCardPlanService == null)
                {
                    _tMoneyINCardPlanService = new tMoneyINCardPlanService();
                }
                return _tMoneyINCardPlanService;
            }
        }

        /// <summary>
        /// Distinct from tMoneyInChargeMainService. Detail and main are separate objects.
        /// </summary>
        public static ItMoneyInChargeDetailService tMoneyInChargeDetailService
        {
            get
            {
                if (_tMoneyInChargeDetailService == null)
                {
                    _tMoneyInChargeDetailService = new tMoneyInChargeDetailService();
                }
                return _tMoneyInChargeDetailService;
            }
        }

        /// <summary>
        /// Built independently of tMoneyInChargeDetailService.
        /// </summary>
        public static ItMoneyInChargeMainService tMoneyInChargeMainService
        {
            get
            {
                if (_tMoneyInChargeMainService == null)
                {
                    _tMoneyInChargeMainService = new tMoneyInChargeMainService();
                }
                return _tMoneyInChargeMainService;
            }
        }

        /// <summary>
        /// Constructed on first read with no arguments, then reused.
        /// </summary>
        public static ItNeedAuditBillService tNeedAuditBillService
        {
            get
            {
                if (_tNeedAuditBillService == null)
                {
                    _tNeedAuditBillService = new tNeedAuditBillService();
                }
                return _tNeedAuditBillService;
            }
        }

        /// <summary>
        /// Has its own cache, like the other record getters.
        /// </summary>
        public static ItOrderCheckRecordService tOrderCheckRecordService
        {
            get
            {
                if (_tOrderCheckRecordService == null)
                {
                    _tOrderCheckRecordService = new tOrderCheckRecordService();
                }
                return _tOrderCheckRecordService;
            }
        }

        /// <summary>
        /// The tpaidfor getters each keep a separate field, so this one is built alone.
        /// </summary>
        public static ItpaidfordetailService tpaidfordetailService
        {
            get
            {
                if (_tpaidfordetailService == null)
                {
                    _tpaidfordetailService = new tpaidfordetailService();
                }
                return _tpaidfordetailService;
            }
        }

        /// <summary>
        /// Distinct from tpaidfordetailService and tpaidformainService.
        /// </summary>
        public static ItpaidforlistService tpaidforlistService
        {
            get
            {
                if (_tpaidforlistService == null)
                {
                    _tpaidforlistService = new tpaidforlistService();
                }
                return _tpaidforlistService;
            }
        }

        /// <summary>
        /// Built only when read. The other tpaidfor properties are not touched.
        /// </summary>
        public static ItpaidformainService tpaidformainService
        {
            get
            {
                if (_tpaidformainService == null)
                {
                    _tpaidformainService = new tpaidformainService();
                }
                return _tpaidformainService;
            }
        }

        /// <summary>
        /// Separate from tPayWayService and ticketpaywayService.
        /// </summary>
        public static ItPayInfoService tPayInfoService
        {
            get
            {
                if (_tPayInfoService == null)
                {
                    _tPayInfoService = new tPayInfoService();
                }
                return _tPayInfoService;
            }
        }

        /// <summary>
        /// Upper-case Way here. This property is distinct from ticketpaywayService.
        /// </summary>
        public static ItPayWayService tPayWayService
        {
            get
            {
                if (_tPayWayService == null)
                {
                    _tPayWayService = new tPayWayService();
                }
                return _tPayWayService;
            }
        }

        /// <summary>
        /// Separate from AreaAdminService and ItemsAdminService, with its own field.
        /// </summary>
        public static ItPlaceAdminService tPlaceAdminService
        {
            get
            {
                if (_tPlaceAdminService == null)
                {
                    _tPlaceAdminService = new tPlaceAdminService();
                }
                return _tPlaceAdminService;
            }
        }

        /// <summary>
        /// Distinct from tPlaceAreaService. AreaSeat marks a separate class.
        /// </summary>
        public static ItPlaceAreaSeatService tPlaceAreaSeatService
        {
            get
            {
                if (_tPlaceAreaSeatService == null)
                {
                    _tPlaceAreaSeatService = new tPlaceAreaSeatService();
                }
                return _tPlaceAreaSeatService;
            }
        }

        /// <summary>
        /// Built independently of tPlaceAreaSeatService.
        /// </summary>
        public static ItPlaceAreaService tPlaceAreaService
        {
            get
            {
                if (_tPlaceAreaService == null)
                {
                    _tPlaceAreaService = new tPlaceAreaService();
                }
                return _tPlaceAreaService;
            }
        }

        /// <summary>
        /// Separate from tPlaceSeatTypeTicketService. Each is cached on its own.
        /// </summary>
        public static ItPlaceSeatTypeService tPlaceSeatTypeService
        {
            get
            {
                if (_tPlaceSeatTypeService == null)
                {
                    _tPlaceSeatTypeService = new tPlaceSeatTypeService();
                }
                return _tPlaceSeatTypeService;
            }
        }

        /// <summary>
        /// Built on first read, apart from tPlaceSeatTypeService.
        /// </summary>
        public static ItPlaceSeatTypeTicketService tPlaceSeatTypeTicketService
        {
            get
            {
                if (_tPlaceSeatTypeTicketService == null)
                {
                    _tPlaceSeatTypeTicketService = new tPlaceSeatTypeTicketService();
                }
                return _tPlaceSeatTypeTicketService;
            }
        }

        /// <summary>
        /// Constructed lazily without arguments.
        /// </summary>
        public static ItPosDownTaskService tPosDownTaskService
        {
            get
            {
                if (_tPosDownTaskService == null)
                {
                    _tPosDownTaskService = new tPosDownTaskService();
                }
                return _tPosDownTaskService;
            }
        }

        /// <summary>
        /// Distinct from tQuanYuTongSheetService. Detail and sheet are separate objects.
        /// </summary>
        public static ItQuanYuTongSheetDetailService tQuanYuTongSheetDetailService
        {
            get
            {
                if (_tQuanYuTongSheetDetailService == null)
                {
                    _tQuanYuTongSheetDetailService = new tQuanYuTongSheetDetailService();
                }
                return _tQuanYuTongSheetDetailService;
            }
        }

        /// <summary>
        /// Built only on its own first read.
        /// </summary>
        public static ItQuanYuTongSheetService tQuanYuTongSheetService
        {
            get
            {
                if (_tQuanYuTongSheetService == null)
                {
                    _tQuanYuTongSheetService = new tQuanYuTongSheetService();
                }
                return _tQuanYuTongSheetService;
            }
        }

        /// <summary>
        /// Separate from tRentRecordDetailService and RentRecordDetailService.
        /// </summary>
        public static ItRentBackRecordDetailService tRentBackRecordDetailService
        {
            get
            {
                if (_tRentBackRecordDetailService == null)
                {
                    _tRentBackRecordDetailService = new tRentBackRecordDetailService();
                }
                return _tRentBackRecordDetailService;
            }
        }

        /// <summary>
        /// Not the same as RentRecordDetailService. The t prefix gives a different interface.
        /// </summary>
        public static ItRentRecordDetailService tRentRecordDetailService
        {
            get
            {
                if (_tRentRecordDetailService == null)
                {
                    _tRentRecordDetailService = new tRentRecordDetailService();
                }
                return _tRentRecordDetailService;
            }
        }

        /// <summary>
        /// Distinct from RentRecordService. Each keeps its own cached object.
        /// </summary>
        public static ItRentRecordMainService tRentRecordMainService
        {
            get
            {
                if (_tRentRecordMainService == null)
                {
                    _tRentRecordMainService = new tRentRecordMainService();
                }
                return _tRentRecordMainService;
            }
        }

        /// <summary>
        /// Separate from tReportPrinterService, with its own field.
        /// </summary>
        public static ItReportInfoService tReportInfoService
        {
            get
            {
                if (_tReportInfoService == null)
                {
                    _tReportInfoService = new tReportInfoService();
                }
                return _tReportInfoService;
            }
        }

        /// <summary>
        /// Built independently of tReportInfoService.
        /// </summary>
        public static ItReportPrinterService tReportPrinterService
        {
            get
            {
                if (_tReportPrinterService == null)
                {
                    _tReportPrinterService = new tReportPrinterService();
                }
                return _tReportPrinterService;
            }
        }

        /// <summary>
        /// The name is used as it stands. The getter caches one instance.
        /// </summary>
        public static ItRoleDataInMenDianService tRoleDataInMenDianService
        {
            get
            {
                if (_tRoleDataInMenDianService == null)
                {
                    _tRoleDataInMenDianService = new tRoleDataInMenDianService();
                }
                return _tRoleDataInMenDianService;
            }
        }

        /// <summary>
        /// Distinct from tRoomLoginPeopleService. Each login getter builds its own class.
        /// </summary>
        public static ItRoomLoginCardService tRoomLoginCardService
        {
            get
            {
                if (_tRoomLoginCardService == null)
                {
                    _tRoomLoginCardService = new tRoomLoginCardService();
                }
                return _tRoomLoginCardService;
            }
        }

        /// <summary>
        /// Separate from peopleService and tCardNoAndPeopleService.
        /// </summary>
        public static ItRoomLoginPeopleService tRoomLoginPeopleService
        {
            get
            {
                if (_tRoomLoginPeopleService == null)
                {
                    _tRoomLoginPeopleService = new tRoomLoginPeopleService();
                }
                return _tRoomLoginPeopleService;
            }
        }

        /// <summary>
        /// The shortest tRoom name. It has its own cache, and reading it creates none of the
        /// tRoomUse getters.
        /// </summary>
        public static ItRoomService tRoomService
        {
            get
            {
                if (_tRoomService == null)
                {
                    _tRoomService = new tRoomService();
                }
                return _tRoomService;
            }
        }

        /// <summary>
        /// Distinct from tRoomUseInDateService. RoomType marks a separate property.
        /// </summary>
        public static ItRoomTypeUseInDateService tRoomTypeUseInDateService
        {
            get
            {
                if (_tRoomTypeUseInDateService == null)
                {
                    _tRoomTypeUseInDateService = new tRoomTypeUseInDateService();
                }
                return _tRoomTypeUseInDateService;
            }
        }

        /// <summary>
        /// Constructed on first read and then reused.
        /// </summary>
        public static ItRoomUseApplyRecordService tRoomUseApplyRecordService
        {
            get
            {
                if (_tRoomUseApplyRecordService == null)
                {
                    _tRoomUseApplyRecordService = new tRoomUseApplyRecordService();
                }
                return _tRoomUseApplyRecordService;
            }
        }

        /// <summary>
        /// The tRoomUseInBook getters each have their own field, so this one is built alone.
        /// </summary>
        public static ItRoomUseInBookDetailService tRoomUseInBookDetailService
        {
            get
            {
                if (_tRoomUseInBookDetailService == null)
                {
                    _tRoomUseInBookDetailService = new tRoomUseInBookDetailService();
                }
                return _tRoomUseInBookDetailService;
            }
        }

        /// <summary>
        /// The name ends in Lst and is used as it stands. It has its own cache.
        /// </summary>
        public static ItRoomUseInBookLstService tRoomUseInBookLstService
        {
            get
            {
                if (_tRoomUseInBookLstService == null)
                {
                    _tRoomUseInBookLstService = new tRoomUseInBookLstService();
                }
                return _tRoomUseInBookLstService;
            }
        }

        /// <summary>
        /// Separate from tRoomUseInPayBillService. Both involve Pay, but their classes differ.
        /// </summary>
        public static ItRoomUseInBookPayService tRoomUseInBookPayService
        {
            get
            {
                if (_tRoomUseInBookPayService == null)
                {
                    _tRoomUseInBookPayService = new tRoomUseInBookPayService();
                }
                return _tRoomUseInBookPayService;
            }
        }

        /// <summary>
        /// Built independently of the Detail, Lst and Pay variants.
        /// </summary>
        public static ItRoomUseInBookService tRoomUseInBookService
        {
            get
            {
                if (_tRoomUseInBookService == null)
                {
                    _tRoomUseInBookService = new tRoomUseInBookService();
                }
                return _tRoomUseInBookService;
            }
        }

        /// <summary>
        /// Distinct from tRoomTypeUseInDateService.
        /// </summary>
        public static ItRoomUseInDateService tRoomUseInDateService
        {
            get
            {
                if (_tRoomUseInDateService == null)
                {
                    _tRoomUseInDateService = new tRoomUseInDateService();
                }
                return _tRoomUseInDateService;
            }
        }

        /// <summary>
        /// Separate from tRoomUseInOrderDetailService and tRoomUseInBookDetailService.
        /// </summary>
        public static ItRoomUseInDetailService tRoomUseInDetailService
        {
            get
            {
                if (_tRoomUseInDetailService == null)
                {
                    _tRoomUseInDetailService = new tRoomUseInDetailService();
                }
                return _tRoomUseInDetailService;
            }
        }

        /// <summary>
        /// Built only on its own first read. The Detail getters are not created with it.
        /// </summary>
        public static ItRoomUseInMainService tRoomUseInMainService
        {
            get
            {
                if (_tRoomUseInMainService == null)
                {
                    _tRoomUseInMainService = new tRoomUseInMainService();
                }
                return _tRoomUseInMainService;
            }
        }

        /// <summary>
        /// Distinct from tRoomUseInOrderService. Detail and order are separate objects.
        /// </summary>
        public static ItRoomUseInOrderDetailService tRoomUseInOrderDetailService
        {
            get
            {
                if (_tRoomUseInOrderDetailService == null)
                {
                    _tRoomUseInOrderDetailService = new tRoomUseInOrderDetailService();
                }
                return _tRoomUseInOrderDetailService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from tRoomUseInOrderDetailService.
        /// </summary>
        public static ItRoomUseInOrderService tRoomUseInOrderService
        {
            get
            {
                if (_tRoomUseInOrderService == null)
                {
                    _tRoomUseInOrderService = new tRoomUseInOrderService();
                }
                return _tRoomUseInOrderService;
            }
        }

        /// <summary>
        /// Constructed lazily without arguments.
        /// </summary>
        public static ItRoomUseInPayBillService tRoomUseInPayBillService
        {
            get
            {
                if (_tRoomUseInPayBillService == null)
                {
                    _tRoomUseInPayBillService = new tRoomUseInPayBillService();
                }
                return _tRoomUseInPayBillService;
            }
        }

        /// <summary>
        /// Separate from tRoomUsePlanService.
        /// </summary>
        public static ItRoomUsePlanDetailService tRoomUsePlanDetailService
        {
            get
            {
                if (_tRoomUsePlanDetailService == null)
                {
                    _tRoomUsePlanDetailService = new tRoomUsePlanDetailService();
                }
                return _tRoomUsePlanDetailService;
            }
        }

        /// <summary>
        /// Built independently of tRoomUsePlanDetailService.
        /// </summary>
        public static ItRoomUsePlanService tRoomUsePlanService
        {
            get
            {
                if (_tRoomUsePlanService == null)
                {
                    _tRoomUsePlanService = new tRoomUsePlanService();
                }
                return _tRoomUsePlanService;
            }
        }

        /// <summary>
        /// Distinct from ticketkindService. Case and the tSale prefix separate them.
        /// </summary>
        public static ItSaleTicketkindService tSaleTicketkindService
        {
            get
            {
                if (_tSaleTicketkindService == null)
                {
                    _tSaleTicketkindService = new tSaleTicketkindService();
                }
                return _tSaleTicketkindService;
            }
        }

        /// <summary>
        /// The tShopCount getters each keep their own field.
        /// </summary>
        public static ItShopCountRecordService tShopCountRecordService
        {
            get
            {
                if (_tShopCountRecordService == null)
                {
                    _tShopCountRecordService = new tShopCountRecordService();
                }
                return _tShopCountRecordService;
            }
        }

        /// <summary>
        /// Built only when read. tShopCountRecordService and tShopCountSetService are not created
        /// with it.
        /// </summary>
        public static ItShopCountService tShopCountService
        {
            get
            {
                if (_tShopCountService == null)
                {
                    _tShopCountService = new tShopCountService();
                }
                return _tShopCountService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from the other tShopCount properties.
        /// </summary>
        public static ItShopCountSetService tShopCountSetService
        {
            get
            {
                if (_tShopCountSetService == null)
                {
                    _tShopCountSetService = new tShopCountSetService();
                }
                return _tShopCountSetService;
            }
        }

        /// <summary>
        /// Separate from tCardShopSplitService, with its own field.
        /// </summary>
        public static ItShopSplitRulesService tShopSplitRulesService
        {
            get
            {
                if (_tShopSplitRulesService == null)
                {
                    _tShopSplitRulesService = new tShopSplitRulesService();
                }
                return _tShopSplitRulesService;
            }
        }

        /// <summary>
        /// Constructed on first read and then returned unchanged.
        /// </summary>
        public static ItTicketControlRoleService tTicketControlRoleService
        {
            get
            {
                if (_tTicketControlRoleService == null)
                {
                    _tTicketControlRoleService = new tTicketControlRoleService();
                }
                return _tTicketControlRoleService;
            }
        }

        /// <summary>
        /// Distinct from tturnontmainService. Detail and main are separate objects.
        /// </summary>
        public static ItturnontdetailService tturnontdetailService
        {
            get
            {
                if (_tturnontdetailService == null)
                {
                    _tturnontdetailService = new tturnontdetailService();
                }
                return _tturnontdetailService;
            }
        }

        /// <summary>
        /// Built independently of tturnontdetailService.
        /// </summary>
        public static ItturnontmainService tturnontmainService
        {
            get
            {
                if (_tturnontmainService == null)
                {
                    _tturnontmainService = new tturnontmainService();
                }
                return _tturnontmainService;
            }
        }

        /// <summary>
        /// Separate from tUpMoneyService. Each is cached on its own.
        /// </summary>
        public static ItUpMoneyDetailService tUpMoneyDetailService
        {
            get
            {
                if (_tUpMoneyDetailService == null)
                {
                    _tUpMoneyDetailService = new tUpMoneyDetailService();
                }
                return _tUpMoneyDetailService;
            }
        }

        /// <summary>
        /// Built only on its own first read.
        /// </summary>
        public static ItUpMoneyService tUpMoneyService
        {
            get
            {
                if (_tUpMoneyService == null)
                {
                    _tUpMoneyService = new tUpMoneyService();
                }
                return _tUpMoneyService;
            }
        }

        /// <summary>
        /// Not the same as MemberInfoService. The two return different interfaces.
        /// </summary>
        public static ItVIPMemberCardService tVIPMemberCardService
        {
            get
            {
                if (_tVIPMemberCardService == null)
                {
                    _tVIPMemberCardService = new tVIPMemberCardService();
                }
                return _tVIPMemberCardService;
            }
        }

        /// <summary>
        /// Distinct from tYunPosComsumeService. The Equipment variant is a separate class.
        /// </summary>
        public static ItYunPosComsumeEquipmentService tYunPosComsumeEquipmentService
        {
            get
            {
                if (_tYunPosComsumeEquipmentService == null)
                {
                    _tYunPosComsumeEquipmentService = new tYunPosComsumeEquipmentService();
                }
                return _tYunPosComsumeEquipmentService;
            }
        }

        /// <summary>
        /// Has its own cache, apart from tYunPosComsumeEquipmentService.
        /// </summary>
        public static ItYunPosComsumeService tYunPosComsumeService
        {
            get
            {
                if (_tYunPosComsumeService == null)
                {
                    _tYunPosComsumeService = new tYunPosComsumeService();
                }
                return _tYunPosComsumeService;
            }
        }

        /// <summary>
        /// The tZLYouHuiPlan getters each keep a separate field, so this one is built alone.
        /// </summary>
        public static ItZLYouHuiPlanAllowTimesService tZLYouHuiPlanAllowTimesService
        {
            get
            {
                if (_tZLYouHuiPlanAllowTimesService == null)
                {
                    _tZLYouHuiPlanAllowTimesService = new tZLYouHuiPlanAllowTimesService();
                }
                return _tZLYouHuiPlanAllowTimesService;
            }
        }

        /// <summary>
        /// Distinct from tZLYouHuiPlanService and tZLYouHuiPlanAllowTimesService.
        /// </summary>
        public static ItZLYouHuiPlanDetailService tZLYouHuiPlanDetailService
        {
            get
            {
                if (_tZLYouHuiPlanDetailService == null)
                {
                    _tZLYouHuiPlanDetailService = new tZLYouHuiPlanDetailService();
                }
                return _tZLYouHuiPlanDetailService;
            }
        }

        /// <summary>
        /// Last getter, following the same check, build, store and return sequence as every other
        /// property in this class.
        /// </summary>
        public static ItZLYouHuiPlanService tZLYouHuiPlanService
        {
            get
            {
                if (_tZLYouHuiPlanService == null)
                {
                    _tZLYouHuiPlanService = new tZLYouHuiPlanService();
                }
                return _tZLYouHuiPlanService;
            }
        }
    }
}
