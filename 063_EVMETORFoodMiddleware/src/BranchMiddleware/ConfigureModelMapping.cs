/*
 * Sets up the branch middleware's object mappings. Configure first finds classes of the generic
 * EntityMappingConfiguration type through an AppDomainTypeFinder and builds one instance of each,
 * then calls ConfigureAutoMapper. That method registers AutoMapper source and destination pairs on
 * the static Mapper, whose configuration is shared by the whole process. Configure therefore has
 * to run before any Mapper.Map call that relies on these pairs. Many pairs link an entity type to
 * its model type in one or both directions; others link temp order, proceed and _Hq types, and a
 * few read directly from an IDataReader.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using AutoMapper;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip.MemberHang;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.MemberHang;

namespace EVMETOR.Food.Middleware.BranchMiddleware {
    /// <summary>
    /// Methods for configuring the database
    /// </summary>
    public class ConfigureModelMapping {
        #region Methods

        /// <summary>
        /// Configure model mapping
        /// </summary>
        public static void Configure() {
            //TypeFinder
            var typeFinder = new AppDomainTypeFinder();
            // The open generic base type is passed, so a class can match whatever type argument it
            // closes EntityMappingConfiguration with. If nothing is found, the loop does no work
            // and Configure goes straight to the AutoMapper registrations.
            var typeMaps = typeFinder.FindClassesOfType(typeof(EntityMappingConfiguration<>), true);
            // The instances are built one at a time in the order the finder returns them. Any side
            // effects of their constructors therefore happen before ConfigureAutoMapper adds its
            // maps.
            foreach (var typeMap in typeMaps) {
                // The instance is created only for what its constructor does; the reference is
                // never used. Each type needs a public parameterless constructor, or Activator
                // throws MissingMethodException. Any exception here ends Configure before the
                // AutoMapper maps are registered.
                dynamic instance = Activator.CreateInstance(typeMap);
            }

            // AutoMapper maps are registered on the calling thread, so they are complete before
            // Configure returns. An exception inside ConfigureAutoMapper reaches the caller of
            // Configure.
            ConfigureAutoMapper();
        }

        /// <summary>
        /// Registers every AutoMapper pair used by the middleware through the static
        /// Mapper.CreateMap API. A pair converts only from its first type argument to its second,
        /// so Mapper.Map between two types works only in the directions listed here. The calls only
        /// add configuration and return nothing, so their order matters only where the same pair is
        /// named more than once.
        /// </summary>
        private static void ConfigureAutoMapper() {

            #region 放台餐牌
            // DishSeries is mapped only from entity to model here. The IDataReader registrations
            // at the end of this region also produce DishSeriesModel, so that model can be filled
            // from an entity or straight from a reader row.
            Mapper.CreateMap<DishSeries, DishSeriesModel>();
            // The Dish pair is registered in both directions. Mapping a Dish gives a DishModel,
            // and mapping that DishModel gives a Dish again. Types that have only an
            // entity-to-model line, such as DishSpec or PayMode, can be converted to models but
            // not back.
            Mapper.CreateMap<Dish, DishModel>();
            Mapper.CreateMap<DishModel, Dish>();
            Mapper.CreateMap<Dish, DishModel>();
            Mapper.CreateMap<DishSpec, DishSpecModel>();
            Mapper.CreateMap<PrintOrderDish, PrintOrderDishModel>();
            Mapper.CreateMap<PrintOrderDishModel, PrintOrderDish>();
            Mapper.CreateMap<DiningTable, DiningTableModel>();
            Mapper.CreateMap<PayMode, PayModeModel>();
            Mapper.CreateMap<DishSuitSet, DishSuitSetModel>();
            Mapper.CreateMap<DishCard, DishCardModel>();
            Mapper.CreateMap<DishCardModel, DishCard>();
            Mapper.CreateMap<DishUnit, DishUnitModel>();
            Mapper.CreateMap<DishUnitModel, DishUnit>();
            Mapper.CreateMap<Reason, ReasonModel>();
            Mapper.CreateMap<TicketType, TicketTypeModel>();
            Mapper.CreateMap<Material, MaterialModel>();
            Mapper.CreateMap<DishMaterial, DishMaterialModel>();
            Mapper.CreateMap<DishMaterialModel, DishMaterial>();
            Mapper.CreateMap<Guest, GuestModel>();
            Mapper.CreateMap<GuestModel, Guest>();
            Mapper.CreateMap<ExpensType, ExpensTypeModel>();
            Mapper.CreateMap<ExpensTypeModel, ExpensType>();
            Mapper.CreateMap<UHandin, UHandinModel>();
            Mapper.CreateMap<UHandinModel, UHandin>();
            Mapper.CreateMap<SysDept, SysDeptModel>();
            Mapper.CreateMap<SysDeptModel, SysDept>();
            Mapper.CreateMap<TSysDept, TSysDeptModel>();
            Mapper.CreateMap<TSysDeptModel, TSysDept>();
            Mapper.CreateMap<DishWarn, DishWarnModel>();
            Mapper.CreateMap<DishWarnModel, DishWarn>();
            // The model type is written with its full namespace so that the Pos ShortCutModel is
            // the one bound, whatever other imported namespaces contain. The next line uses the
            // same qualified name for the reverse direction.
            Mapper.CreateMap<EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos.ShortCutModel, ShortCut>();
            Mapper.CreateMap<ShortCut, EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos.ShortCutModel>();
            // The order, checkout, promotion, allowance, hang-bill and favourable types below are
            // mapped only from entity to model at this point. Their model-to-entity directions are
            // added further down, so both directions exist by the time Configure returns.
            // CpMemoType gets no reverse map.
            Mapper.CreateMap<OrderDish, OrderDishModel>();
            Mapper.CreateMap<OrderDishMemo, OrderDishMemoModel>();
            Mapper.CreateMap<CpMemoType, CpMemoTypeModel>();
            Mapper.CreateMap<CheckoutDetail, CheckoutDetailModel>();
            Mapper.CreateMap<CheckoutMaster, CheckoutMasterModel>();
            Mapper.CreateMap<OrderMaster, OrderMasterModel>();
            Mapper.CreateMap<OrderTable, OrderTableModel>();
            Mapper.CreateMap<DishPromotionMaster, DishPromotionMasterModel>();
            Mapper.CreateMap<DishPromotionDetail, DishPromotionDetailModel>();
            Mapper.CreateMap<DishAllowAnce, DishAllowAnceModel>();
            Mapper.CreateMap<HangBill, HangBillModel>();
            Mapper.CreateMap<OrderDishLogModel, OrderDishLog>();
            Mapper.CreateMap<OrderDishLog, OrderDishLogModel>();
            Mapper.CreateMap<DishFavourable, DishFavourableModel>();
            // The discount project, ticket and promotion types from here to PromotionPro are
            // registered only from entity to model. A model of one of these types cannot be mapped
            // back to its entity through this configuration.
            Mapper.CreateMap<DiscountProject, DiscountProjectModel>();
            Mapper.CreateMap<DiscountProjectDetail, DiscountProjectDetailModel>();
            Mapper.CreateMap<DisprojectMaster, DisprojectMasterModel>();
            Mapper.CreateMap<GenTicket, GenTicketModel>();
            Mapper.CreateMap<DishSpecial, DishSpecialModel>();
            Mapper.CreateMap<GenTicketAddtion, GenTicketAddtionModel>();
            Mapper.CreateMap<Promotion, PromotionModel>();
            Mapper.CreateMap<PromotionType, PromotionTypeModel>();
            Mapper.CreateMap<PromotionPro, PromotionProModel>();
            Mapper.CreateMap<ExpensFlow, ExpensFlowModel>();
            Mapper.CreateMap<ExpensFlowModel, ExpensFlow>();
            Mapper.CreateMap<UOther, UOtherModel>();
            Mapper.CreateMap<UOtherModel, UOther>();
            Mapper.CreateMap<GiftExtend, GiftExtendModel>();
            Mapper.CreateMap<GiftExtendModel, GiftExtend>();
            Mapper.CreateMap<UTmpOrderdishQuModel, UTmpOrderdishQu>();
            Mapper.CreateMap<UTmpOrderdishQu, UTmpOrderdishQuModel>();
            Mapper.CreateMap<ChainMaster, ChainMasterModel>();
            Mapper.CreateMap<ChainMasterModel, ChainMaster>();
            Mapper.CreateMap<ChainDetail, ChainDetailModel>();
            Mapper.CreateMap<ChainDetailModel, ChainDetail>();
            Mapper.CreateMap<StockPriceAdjustSectionMaster, StockPriceAdjustSectionMasterModel>();
            Mapper.CreateMap<StockPriceAdjustSectionMasterModel, StockPriceAdjustSectionMaster>();
            Mapper.CreateMap<StockPriceAdjustSectionDetail, StockPriceAdjustSectionDetailModel>();
            Mapper.CreateMap<StockPriceAdjustSectionDetailModel, StockPriceAdjustSectionDetail>();
            Mapper.CreateMap<VoucherMaster, VoucherMasterModel>();
            Mapper.CreateMap<VoucherMasterModel, VoucherMaster>();
            Mapper.CreateMap<VoucherDetail, VoucherDetailModel>();
            Mapper.CreateMap<VoucherDetailModel, VoucherDetail>();
            Mapper.CreateMap<VoucherPurMaster, VoucherPurMasterModel>();
            Mapper.CreateMap<VoucherPurMasterModel, VoucherPurMaster>();
            Mapper.CreateMap<VoucherPurDetail, VoucherPurDetailModel>();
            Mapper.CreateMap<VoucherPurDetailModel, VoucherPurDetail>();
            Mapper.CreateMap<PdMaster, PdMasterModel>();
            Mapper.CreateMap<PdMasterModel, PdMaster>();
            Mapper.CreateMap<PdDetail, PdDetailModel>();
            Mapper.CreateMap<PdDetailModel, PdDetail>();

            // These lines add the model-to-entity directions for the types mapped one way from
            // OrderDish onward. For example, the map from OrderMaster to OrderMasterModel is
            // earlier in this method, and this line allows the opposite conversion.
            Mapper.CreateMap<OrderMasterModel, OrderMaster>();
            Mapper.CreateMap<OrderTableModel, OrderTable>();
            Mapper.CreateMap<OrderDishModel, OrderDish>();
            Mapper.CreateMap<OrderDishMemoModel, OrderDishMemo>();
            Mapper.CreateMap<CheckoutDetailModel, CheckoutDetail>();
            Mapper.CreateMap<CheckoutMasterModel, CheckoutMaster>();
            Mapper.CreateMap<DishPromotionMasterModel, DishPromotionMaster>();
            Mapper.CreateMap<DishPromotionDetailModel, DishPromotionDetail>();
            Mapper.CreateMap<DishAllowAnceModel, DishAllowAnce>();
            Mapper.CreateMap<HangBillModel, HangBill>();
            Mapper.CreateMap<DishFavourableModel, DishFavourable>();

            // In the system types, SysOperator maps to OperatorModel, whose name does not follow
            // the entity name. AutoMapper matches members by name, not by type name, so only the
            // member names decide what is copied.
            Mapper.CreateMap<SysEmpModel, SysEmp>();
            Mapper.CreateMap<SysEmp, SysEmpModel>();
            Mapper.CreateMap<SysOperator, OperatorModel>();
            Mapper.CreateMap<SysCompany, SysCompanyModel>();
            Mapper.CreateMap<SysParameter, SysParameterModel>();
            Mapper.CreateMap<OperPurview, OperPurviewModel>();
            // PosIpinfo uses OperPurviewModel as its destination, the same model that OperPurview
            // maps to on the line above. Only members that PosIpinfo shares by name with
            // OperPurviewModel are filled by this map.
            Mapper.CreateMap<PosIpinfo, OperPurviewModel>();
            Mapper.CreateMap<BtExpens, BtExpensModel>();
            Mapper.CreateMap<BtExpensModel, BtExpens>();
            Mapper.CreateMap<SysColunms, SysColunmsModel>();
            Mapper.CreateMap<SysColunmsModel, SysColunms>();
            // Printer and display settings map both ways. The printer model name carries an extra
            // "Setting" part, which does not matter to AutoMapper because it matches members, not
            // type names.
            Mapper.CreateMap<SysPosPrinter, SysPosPrinterSettingModel>();
            Mapper.CreateMap<SysPosPrinterSettingModel, SysPosPrinter>();
            Mapper.CreateMap<SysPosDisplay, SysPosDisplayModel>();
            Mapper.CreateMap<SysPosDisplayModel, SysPosDisplay>();

            // From takeaway records through handover details, each type is registered in both
            // directions.
            Mapper.CreateMap<UTogo, UTogoModel>();
            Mapper.CreateMap<UTogoModel, UTogo>();
            Mapper.CreateMap<StandbyMoney, StandbyMoneyModel>();
            Mapper.CreateMap<StandbyMoneyModel, StandbyMoney>();
            Mapper.CreateMap<PointDish, PointDishModel>();
            Mapper.CreateMap<PointDishModel, PointDish>();
            Mapper.CreateMap<MemberTypeCountDish, MemberTypeCountDishModel>();
            Mapper.CreateMap<MemberTypeCountDishModel, MemberTypeCountDish>();
            Mapper.CreateMap<PayHang, PayHangModel>();
            Mapper.CreateMap<PayHangModel, PayHang>();
            Mapper.CreateMap<CpProject, CpProjectModel>();
            Mapper.CreateMap<CpProjectModel, CpProject>();
            Mapper.CreateMap<CpDishPrint, CpDishPrintModel>();
            Mapper.CreateMap<CpDishPrintModel, CpDishPrint>();
            Mapper.CreateMap<HandoverTotal, HandoverTotalModel>();
            Mapper.CreateMap<HandoverTotalModel, HandoverTotal>();
            Mapper.CreateMap<HandoverDetail, HandoverDetailModel>();
            Mapper.CreateMap<HandoverDetailModel, HandoverDetail>();
            // The namespace prefixes fix these table pairs to the BaseData entity and model types,
            // so the binding does not depend on which imported namespace a short name would
            // resolve to.
            Mapper.CreateMap<Entities.BaseData.DiningTable, Models.BaseData.DiningTableModel>();
            Mapper.CreateMap<Models.BaseData.DiningTableModel, Entities.BaseData.DiningTable>();
            Mapper.CreateMap<Entities.BaseData.TableWay, Models.BaseData.TableWayModel>();
            Mapper.CreateMap<Models.BaseData.TableWayModel, Entities.BaseData.TableWay>();
            Mapper.CreateMap<Entities.BaseData.TableArea, Models.BaseData.TableAreaModel>();
            Mapper.CreateMap<Models.BaseData.TableAreaModel, Entities.BaseData.TableArea>();
            Mapper.CreateMap<Entities.BaseData.TableType, Models.BaseData.TableTypeModel>();
            Mapper.CreateMap<Models.BaseData.TableTypeModel, Entities.BaseData.TableType>();
            // The temp order types are mapped to their own models and also across to the regular
            // order models, in both directions. For example, an OrderTempDish can become an
            // OrderDishModel directly through the map two lines down, without going through
            // OrderTempDishModel first.
            Mapper.CreateMap<OrderTempDish, OrderTempDishModel>();
            Mapper.CreateMap<OrderTempDishModel, OrderTempDish>();
            Mapper.CreateMap<OrderTempDish, OrderDishModel>();
            Mapper.CreateMap<OrderDishModel, OrderTempDish>();
            Mapper.CreateMap<OrderTempDishModel, OrderDishModel>();
            Mapper.CreateMap<OrderDishModel, OrderTempDishModel>();
            Mapper.CreateMap<OrderTempDishMemo, OrderTempDishMemoModel>();
            Mapper.CreateMap<OrderTempDishMemoModel, OrderTempDishMemo>();
            Mapper.CreateMap<OrderTempDishMemo, OrderDishMemoModel>();
            Mapper.CreateMap<OrderDishMemoModel, OrderTempDishMemo>();
            Mapper.CreateMap<OrderTempMaster, OrderTempMasterModel>();
            Mapper.CreateMap<OrderTempMasterModel, OrderTempMaster>();
            Mapper.CreateMap<OrderTempMaster, OrderMasterModel>();
            Mapper.CreateMap<OrderMasterModel, OrderTempMaster>();
            // For tables, the temp and regular forms are linked at model level
            // (OrderTempTableModel and OrderTableModel, both ways). They are also linked from the
            // OrderTempTable entity to each of the two models, both ways.
            Mapper.CreateMap<OrderTempTableModel, OrderTableModel>();
            Mapper.CreateMap<OrderTableModel, OrderTempTableModel>();
            Mapper.CreateMap<OrderTempTable, OrderTempTableModel>();
            Mapper.CreateMap<OrderTempTableModel, OrderTempTable>();
            Mapper.CreateMap<OrderTempTable, OrderTableModel>();
            Mapper.CreateMap<OrderTableModel, OrderTempTable>();
            Mapper.CreateMap<UTempTogo, UTempTogoModel>();
            Mapper.CreateMap<UTempTogoModel, UTempTogo>();
            // Provider balance, provider budget and dish-out types are each registered in both
            // directions.
            Mapper.CreateMap<ProviderBalanceMasterModel, ProviderBalanceMaster>();
            Mapper.CreateMap<ProviderBalanceMaster, ProviderBalanceMasterModel>();
            Mapper.CreateMap<ProviderBalanceDetail, ProviderBalanceDetailModel>();
            Mapper.CreateMap<ProviderBalanceDetailModel, ProviderBalanceDetail>();
            Mapper.CreateMap<ProviderBudget, ProviderBudgetModel>();
            Mapper.CreateMap<ProviderBudgetModel, ProviderBudget>();
            Mapper.CreateMap<DishOut, DishOutModel>();
            Mapper.CreateMap<DishOutModel, DishOut>();
            Mapper.CreateMap<DishOutLog, DishOutLogModel>();
            Mapper.CreateMap<DishOutLogModel, DishOutLog>();

            // From BranchProvider through the member ticket types, each pair is registered in both
            // directions. The exceptions are the point logs below and MemberTypeUse.
            Mapper.CreateMap<BranchProvider, BranchProviderModel>();
            Mapper.CreateMap<BranchProviderModel, BranchProvider>();
            Mapper.CreateMap<VipParameter, VipParameterModel>();
            Mapper.CreateMap<VipParameterModel, VipParameter>();
            Mapper.CreateMap<VipServerParameter, VipServerParameterModel>();
            Mapper.CreateMap<VipServerParameterModel, VipServerParameter>();
            Mapper.CreateMap<VipMember, VipMemberModel>();
            Mapper.CreateMap<VipMemberModel, VipMember>();
            Mapper.CreateMap<VipMemberType, VipMemberTypeModel>();
            Mapper.CreateMap<VipMemberTypeModel, VipMemberType>();
            Mapper.CreateMap<VipMemberOther, VipMemberOtherModel>();
            Mapper.CreateMap<VipMemberOtherModel, VipMemberOther>();
            Mapper.CreateMap<VipMemberCalc, VipMemberCalcModel>();
            Mapper.CreateMap<VipMemberCalcModel, VipMemberCalc>();
            Mapper.CreateMap<VipMemberLog, VipMemberLogModel>();
            Mapper.CreateMap<VipMemberLogModel, VipMemberLog>();
            Mapper.CreateMap<VipMemberPay, VipMemberPayModel>();
            Mapper.CreateMap<VipMemberPayModel, VipMemberPay>();
            Mapper.CreateMap<VipMemberCuramount, VipMemberCuramountModel>();
            Mapper.CreateMap<VipMemberCuramountModel, VipMemberCuramount>();
            Mapper.CreateMap<VipMemberSale, VipMemberSaleModel>();
            Mapper.CreateMap<VipMemberSaleModel, VipMemberSale>();
            Mapper.CreateMap<VipMemberSaleSet, VipMemberSaleSetModel>();
            Mapper.CreateMap<VipMemberSaleSetModel, VipMemberSaleSet>();
            Mapper.CreateMap<Gift, GiftModel>();
            Mapper.CreateMap<GiftModel, Gift>();
            // VipPointLogModel is the shared model for server and local point logs, both ways.
            // Because of this, a server log can be mapped to the model and then to a local log,
            // and the reverse also works.
            Mapper.CreateMap<VipServerPointLog, VipPointLogModel>();
            Mapper.CreateMap<VipPointLogModel, VipServerPointLog>();
            Mapper.CreateMap<VipPointLogModel, VipLocalPointLog>();
            Mapper.CreateMap<VipLocalPointLog, VipPointLogModel>();
            Mapper.CreateMap<VipLocalDepositLogModel, VipLocalDepositLog>();
            Mapper.CreateMap<VipLocalDepositLog, VipLocalDepositLogModel>();
            // MemberTypeUse maps one way, into VipMemberTypeUseModel.
            Mapper.CreateMap<MemberTypeUse, VipMemberTypeUseModel>();
            Mapper.CreateMap<MemberSaleTicketSet, MemberSaleTicketSetModel>();
            Mapper.CreateMap<MemberSaleTicketSetModel, MemberSaleTicketSet>();
            Mapper.CreateMap<MemberTicketMaster, MemberTicketMasterModel>();
            Mapper.CreateMap<MemberTicketMasterModel, MemberTicketMaster>();
            Mapper.CreateMap<MemberTicket, MemberTicketModel>();
            Mapper.CreateMap<MemberTicketModel, MemberTicket>();
            Mapper.CreateMap<MemberTicketUseBranch, MemberTicketUseBranchModel>();
            Mapper.CreateMap<MemberTicketUseBranchModel, MemberTicketUseBranch>();
            // With an IDataReader as the source, AutoMapper reads the reader's current row. These
            // two maps have no member rules, so destination members are filled from columns whose
            // names match.
            Mapper.CreateMap<IDataReader, DishSuitModel>();
            Mapper.CreateMap<IDataReader, DishSuitItemModel>();
            // Each of the following calls names the same IDataReader to DishSeriesModel pair and
            // sets exactly one destination member from a column read through the reader's indexer.
            // For example, ChSeriesno takes row["ch_seriesno"], and ParentNo takes
            // row["ParentNo"]. Member names are passed as strings, so the compiler does not check
            // them against DishSeriesModel.
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("ChSeriesno", s => s.MapFrom(m => m["ch_seriesno"]));
            // VchSeriesname reads the snake-case column vch_seriesname, like ChSeriesno above. The
            // remaining rules read columns named exactly like the member.
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("VchSeriesname", s => s.MapFrom(m => m["vch_seriesname"]));
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("ParentNo", s => s.MapFrom(m => m["ParentNo"]));
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("LablePrint", s => s.MapFrom(m => m["LablePrint"]));
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("TokenFlag", s => s.MapFrom(m => m["TokenFlag"]));
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("NumGiftunit", s => s.MapFrom(m => m["NumGiftunit"]));
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("NumGiftamount", s => s.MapFrom(m => m["NumGiftamount"]));
            Mapper.CreateMap<IDataReader, DishSeriesModel>()
            .ForMember("ChGiftflag", s => s.MapFrom(m => m["ChGiftflag"]));
            #endregion

            //---台卡维护
            Mapper.CreateMap<BtCp, BtCpModel>();
            Mapper.CreateMap<BtCpModel, BtCp>();
            //--餐位区维护
            Mapper.CreateMap<CpArea, CpAreaModel>();
            // The dining area types and their details, the UCp types and the order memo types each
            // map in both directions.
            Mapper.CreateMap<CpAreaModel, CpArea>();
            Mapper.CreateMap<CpAreaDetail, CpAreaDetailModel>();
            Mapper.CreateMap<CpAreaDetailModel, CpAreaDetail>();
            Mapper.CreateMap<UCp, UCpModel>();
            Mapper.CreateMap<UCpModel, UCp>();
            Mapper.CreateMap<UCpDetail, UCpDetailModel>();
            Mapper.CreateMap<UCpDetailModel, UCpDetail>();
            Mapper.CreateMap<CpOrderdishMemo, CpOrderdishMemoModel>();
            Mapper.CreateMap<CpOrderdishMemoModel, CpOrderdishMemo>();
            // The proceed customer, proceed, dish, memo and log types each map to their models in
            // both directions.
            Mapper.CreateMap<ProceedCust, ProceedCustModel>();
            Mapper.CreateMap<ProceedCustModel, ProceedCust>();
            Mapper.CreateMap<Proceed, ProceedModel>();
            Mapper.CreateMap<ProceedModel, Proceed>();
            Mapper.CreateMap<ProceedDish, ProceedDishModel>();
            Mapper.CreateMap<ProceedDishModel, ProceedDish>();
            Mapper.CreateMap<ProceedDishMemo, ProceedDishMemoModel>();
            Mapper.CreateMap<ProceedDishMemoModel, ProceedDishMemo>();
            Mapper.CreateMap<ProceedDishLog, ProceedDishLogModel>();
            Mapper.CreateMap<ProceedDishLogModel, ProceedDishLog>();
            // These are model-to-model pairs in both directions. They convert order dish, memo and
            // log models to the matching proceed models and back without going through an entity.
            Mapper.CreateMap<OrderDishModel, ProceedDishModel>();
            Mapper.CreateMap<ProceedDishModel, OrderDishModel>();
            Mapper.CreateMap<OrderDishMemoModel, ProceedDishMemoModel>();
            Mapper.CreateMap<ProceedDishMemoModel, OrderDishMemoModel>();
            Mapper.CreateMap<OrderDishLogModel, ProceedDishLogModel>();
            Mapper.CreateMap<ProceedDishLogModel, OrderDishLogModel>();

            // The _Hq pairs map entity to entity in both directions for the order and checkout
            // types, with no model involved. A record can therefore be copied between each entity
            // and its _Hq form.
            Mapper.CreateMap<OrderMaster ,OrderMaster_Hq >();
            Mapper.CreateMap<OrderMaster_Hq, OrderMaster>();
            Mapper.CreateMap<OrderTable, OrderTable_Hq >();
            Mapper.CreateMap<OrderTable_Hq , OrderTable>();
            Mapper.CreateMap<OrderDish, OrderDish_Hq>();
            Mapper.CreateMap<OrderDish_Hq, OrderDish>();
            Mapper.CreateMap<OrderDishMemo, OrderDishMemo_Hq>();
            Mapper.CreateMap<OrderDishMemo_Hq, OrderDishMemo>();
            Mapper.CreateMap<OrderDishLog, OrderDishLog_Hq>();
            Mapper.CreateMap<OrderDishLog_Hq, OrderDishLog>();
            Mapper.CreateMap<CheckoutMaster, CheckoutMaster_Hq>();
            Mapper.CreateMap<CheckoutMaster_Hq, CheckoutMaster>();
            Mapper.CreateMap<CheckoutDetail , CheckoutDetail_Hq >();
            Mapper.CreateMap<CheckoutDetail_Hq , CheckoutDetail>();
            // The dish memo types map in both directions.
            Mapper.CreateMap<CpDishMemo, CpDishMemoModel>();
            Mapper.CreateMap<CpDishMemoModel, CpDishMemo>();
            // The takeaway fee types map in both directions. These are the last pairs added before
            // ConfigureAutoMapper returns to Configure.
            Mapper.CreateMap<TakeawayFee, TakeawayFeeModel>();
            Mapper.CreateMap<TakeawayFeeModel, TakeawayFee>();

        }
        #endregion
    }
}
