/*
 * Sets up two kinds of mapping from one static entry point. The first is the entity-mapping
 * configurations built on EntityMappingConfiguration<> that are found in the loaded assemblies.
 * The second is a set of AutoMapper type maps between entity classes, their model classes, and
 * some entity-to-entity and model-to-model pairs. Configure finds and constructs each
 * configuration class, then calls ConfigureAutoMapper, which registers every pair on AutoMapper's
 * static Mapper. The static Mapper is process-wide, so the maps registered here are the ones any
 * later Mapper.Map call in the program sees. Configure therefore has to run before the first such
 * call.
 */
using System;
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using DataSuitSet = EVMETOR.Middleware.Entities.BaseData.DishSuitSet;
using EVMETOR.Middleware.Entities.Sys;
using JoinData = EVMETOR.Middleware.Models.BaseData;
using DiningTable = EVMETOR.Middleware.Entities.BaseData.DiningTable;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;
using System.Threading.Tasks;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// Holds no fields of its own. Everything it sets up lives in AutoMapper's static configuration
    /// and in whatever the constructed configuration objects do, so Configure is the only way to
    /// use it.
    /// </summary>
    public class ConfigureModelMapping
    {
        #region Methods

        /// <summary>
        /// Runs the entity-mapping constructors and then the AutoMapper registration on the calling
        /// thread, so both the table mappings and the type maps exist when Configure returns. Each
        /// call to Configure repeats both steps.
        /// </summary>
        public static void Configure()
        {
            // The open generic EntityMappingConfiguration<> is passed as the type to look for, and
            // the resulting sequence is enumerated once by the loop below. If it is empty, the
            // loop does nothing and Configure goes straight to the AutoMapper registration.
            var moduleEventGenerateTypes = new AppDomainTypeFinder().FindClassesOfType(typeof(EntityMappingConfiguration<>), true);
            // The created instances are not kept, so whatever a configuration does has to happen
            // in its constructor. Activator.CreateInstance needs a public parameterless
            // constructor. A missing constructor, or one that throws, ends the loop with an
            // exception. That leaves the later types uncreated and means the AutoMapper registration
            // below never runs.
            foreach (var eventGenerateMapperType in moduleEventGenerateTypes)
                Activator.CreateInstance(eventGenerateMapperType);

            // Runs on the calling thread, so the type maps are complete when Configure returns and
            // a failure inside ConfigureAutoMapper reaches the caller of Configure.
            ConfigureAutoMapper();
        }

        /// <summary>
        /// Registers each source/destination pair with its own Mapper.CreateMap call on the static
        /// Mapper. Without further options, AutoMapper fills destination members from source
        /// members of matching names. A property renamed on only one side of a pair is therefore
        /// not set unless it gets an explicit ForMember. A pair works only in the direction
        /// written, so where only entity-to-model is registered, a Map call from model to entity
        /// finds no type map.
        /// </summary>
        private static void ConfigureAutoMapper()
        {
            // Base-data group, mapping Entities.BaseData types to Models.BaseData. Dish,
            // PrintOrderDish, DishCard, DishUnit, DishMaterial, Guest and ExpensType are
            // registered both ways, so edited models can be turned back into entities. DishSeries,
            // DishSpec, PayMode, DishSuitSet, Reason, TicketType and Material are registered
            // entity-to-model only.
            Mapper.CreateMap<Entities.BaseData.DishSeries, Models.BaseData.DishSeriesModel>();
            Mapper.CreateMap<Entities.BaseData.Dish, Models.BaseData.DishModel>();
            Mapper.CreateMap<Models.BaseData.DishModel, Entities.BaseData.Dish>();
            Mapper.CreateMap<Entities.BaseData.Dish, Models.BaseData.DishModel>();
            Mapper.CreateMap<Entities.BaseData.DishSpec, Models.BaseData.DishSpecModel>();
            Mapper.CreateMap<Entities.BaseData.PrintOrderDish, Models.BaseData.PrintOrderDishModel>();
            Mapper.CreateMap<Models.BaseData.PrintOrderDishModel, Entities.BaseData.PrintOrderDish>();
            // DiningTable is mapped entity-to-model here. The model-to-entity direction is
            // registered further down, together with the other table types.
            Mapper.CreateMap<Entities.BaseData.DiningTable, Models.BaseData.DiningTableModel>();
            Mapper.CreateMap<Entities.BaseData.PayMode, Models.BaseData.PayModeModel>();
            Mapper.CreateMap<Entities.BaseData.DishSuitSet, Models.BaseData.DishSuitSetModel>();
            Mapper.CreateMap<Entities.BaseData.DishCard, Models.BaseData.DishCardModel>();
            Mapper.CreateMap<Models.BaseData.DishCardModel, Entities.BaseData.DishCard>();
            Mapper.CreateMap<Entities.BaseData.DishUnit, Models.BaseData.DishUnitModel>();
            Mapper.CreateMap<Models.BaseData.DishUnitModel, Entities.BaseData.DishUnit>();
            Mapper.CreateMap<Entities.BaseData.Reason, Models.BaseData.ReasonModel>();
            Mapper.CreateMap<Entities.BaseData.TicketType, Models.BaseData.TicketTypeModel>();
            Mapper.CreateMap<Entities.BaseData.Material, Models.BaseData.MaterialModel>();
            Mapper.CreateMap<Entities.BaseData.DishMaterial, Models.BaseData.DishMaterialModel>();
            Mapper.CreateMap<Models.BaseData.DishMaterialModel, Entities.BaseData.DishMaterial>();
            Mapper.CreateMap<Entities.BaseData.Guest, Models.BaseData.GuestModel>();
            Mapper.CreateMap<Models.BaseData.GuestModel, Entities.BaseData.Guest>();
            Mapper.CreateMap<Entities.BaseData.ExpensType, Models.BaseData.ExpensTypeModel>();
            Mapper.CreateMap<Models.BaseData.ExpensTypeModel, Entities.BaseData.ExpensType>();

            // Hand-in, department and POS pairs, each line one direction. SysDept comes from
            // Entities.BaseData and TSysDept from Entities.Stm, so the two department types have
            // separate model types and separate maps.
            Mapper.CreateMap<Entities.Pos.UHandin, Models.Pos.UHandinModel>();
            Mapper.CreateMap<Models.Pos.UHandinModel, Entities.Pos.UHandin>();
            Mapper.CreateMap<Entities.BaseData.SysDept, Models.BaseData.SysDeptModel>();
            Mapper.CreateMap<Models.BaseData.SysDeptModel, Entities.BaseData.SysDept>();
            Mapper.CreateMap<Entities.Stm.TSysDept, Models.Stm.TSysDeptModel>();
            Mapper.CreateMap<Models.Stm.TSysDeptModel, Entities.Stm.TSysDept>();
            Mapper.CreateMap<Entities.Pos.DishWarn, Models.Pos.DishWarnModel>();
            Mapper.CreateMap<Models.Pos.DishWarnModel, Entities.Pos.DishWarn>();
            Mapper.CreateMap<Models.Pos.ShortCutModel, Entities.Pos.ShortCut>();
            Mapper.CreateMap<Entities.Pos.ShortCut, Models.Pos.ShortCutModel>();
            // OrderDish, OrderDishMemo and CpMemoType get entity-to-model maps here. The
            // model-to-entity maps for OrderDish and OrderDishMemo are in the block starting with
            // OrderMasterModel. CpMemoType has no reverse map anywhere in this method.
            Mapper.CreateMap<Entities.Pos.OrderDish, Models.Pos.OrderDishModel>();
            Mapper.CreateMap<Entities.Pos.OrderDishMemo, Models.Pos.OrderDishMemoModel>();
            Mapper.CreateMap<Entities.Pos.CpMemoType, Models.Pos.CpMemoTypeModel>();

            Mapper.CreateMap<Entities.Pos.CheckoutDetail, Models.Pos.CheckoutDetailModel>();
            Mapper.CreateMap<Entities.Pos.CheckoutMaster, Models.Pos.CheckoutMasterModel>();

            // Order, table, promotion, DishAllowAnce, HangBill and DishFavourable entities mapped
            // to their models, with OrderDishLog registered both ways on the spot. Most reverse
            // maps follow in the OrderMasterModel block. DiscountProject, DiscountProjectDetail,
            // DisprojectMaster and GenTicket stay entity-to-model only.
            Mapper.CreateMap<Entities.Pos.OrderMaster, Models.Pos.OrderMasterModel>();
            Mapper.CreateMap<Entities.Pos.OrderTable, Models.Pos.OrderTableModel>();
            Mapper.CreateMap<Entities.Pos.DishPromotionMaster, Models.Pos.DishPromotionMasterModel>();
            Mapper.CreateMap<Entities.Pos.DishPromotionDetail, Models.Pos.DishPromotionDetailModel>();
            Mapper.CreateMap<Entities.Pos.DishAllowAnce, Models.Pos.DishAllowAnceModel>();
            Mapper.CreateMap<Entities.Pos.HangBill, Models.Pos.HangBillModel>();
            Mapper.CreateMap<Models.Pos.OrderDishLogModel, Entities.Pos.OrderDishLog>();
            Mapper.CreateMap<Entities.Pos.OrderDishLog, Models.Pos.OrderDishLogModel>();
            Mapper.CreateMap<Entities.Pos.DishFavourable, Models.Pos.DishFavourableModel>();
            Mapper.CreateMap<Entities.Pos.DiscountProject, Models.Pos.DiscountProjectModel>();
            Mapper.CreateMap<Entities.Pos.DiscountProjectDetail, Models.Pos.DiscountProjectDetailModel>();
            Mapper.CreateMap<Entities.Pos.DisprojectMaster, Models.Pos.DisprojectMasterModel>();
            Mapper.CreateMap<Entities.Pos.GenTicket, Models.Pos.GenTicketModel>();
            
            // DishSpecial, GenTicketAddtion, Promotion, PromotionType and PromotionPro are
            // registered entity-to-model only. They can be read into models but not written back
            // through Mapper.
            Mapper.CreateMap<Entities.Pos.DishSpecial, Models.Pos.DishSpecialModel>();
            Mapper.CreateMap<Entities.Pos.GenTicketAddtion, Models.Pos.GenTicketAddtionModel>();
            Mapper.CreateMap<Entities.Pos.Promotion, Models.Pos.PromotionModel>();
            Mapper.CreateMap<Entities.Pos.PromotionType, Models.Pos.PromotionTypeModel>();
            Mapper.CreateMap<Entities.Pos.PromotionPro, Models.Pos.PromotionProModel>();

            // From here on most types are registered in both directions, one line per direction.
            // The order of the two lines in a pair does not change which maps exist.
            Mapper.CreateMap<Entities.Pos.ExpensFlow, Models.Pos.ExpensFlowModel>();
            Mapper.CreateMap<Models.Pos.ExpensFlowModel, Entities.Pos.ExpensFlow>();

            Mapper.CreateMap<Entities.Pos.UOther, Models.Pos.UOtherModel>();
            Mapper.CreateMap<Models.Pos.UOtherModel, Entities.Pos.UOther>();

            Mapper.CreateMap<Entities.Pos.GiftExtend, Models.Pos.GiftExtendModel>();
            Mapper.CreateMap<Models.Pos.GiftExtendModel, Entities.Pos.GiftExtend >();

            Mapper.CreateMap<Models.Pos.UTmpOrderdishQuModel, Entities.Pos.UTmpOrderdishQu>();
            Mapper.CreateMap<Entities.Pos.UTmpOrderdishQu, Models.Pos.UTmpOrderdishQuModel>();


            // Stm group: chain, stock price adjustment, voucher, purchase voucher and Pd
            // master/detail types, each registered both ways. Every CreateMap covers only the two
            // types it names; nothing in these lines links a master type to its detail type.
            Mapper.CreateMap<Entities.Stm.ChainMaster, Models.Stm.ChainMasterModel>();
            Mapper.CreateMap<Models.Stm.ChainMasterModel, Entities.Stm.ChainMaster>();
            Mapper.CreateMap<Entities.Stm.ChainDetail, Models.Stm.ChainDetailModel>();
            Mapper.CreateMap<Models.Stm.ChainDetailModel, Entities.Stm.ChainDetail>();
            Mapper.CreateMap<Entities.Stm.StockPriceAdjustSectionMaster, Models.Stm.StockPriceAdjustSectionMasterModel>();
            Mapper.CreateMap<Models.Stm.StockPriceAdjustSectionMasterModel, Entities.Stm.StockPriceAdjustSectionMaster>();
            Mapper.CreateMap<Entities.Stm.StockPriceAdjustSectionDetail, Models.Stm.StockPriceAdjustSectionDetailModel>();
            Mapper.CreateMap<Models.Stm.StockPriceAdjustSectionDetailModel, Entities.Stm.StockPriceAdjustSectionDetail>();
            Mapper.CreateMap<Entities.Stm.VoucherMaster, Models.Stm.VoucherMasterModel>();
            Mapper.CreateMap<Models.Stm.VoucherMasterModel, Entities.Stm.VoucherMaster>();
            Mapper.CreateMap<Entities.Stm.VoucherDetail, Models.Stm.VoucherDetailModel>();
            Mapper.CreateMap<Models.Stm.VoucherDetailModel, Entities.Stm.VoucherDetail>();
            Mapper.CreateMap<Entities.Stm.VoucherPurMaster, Models.Stm.VoucherPurMasterModel>();
            Mapper.CreateMap<Models.Stm.VoucherPurMasterModel, Entities.Stm.VoucherPurMaster>();
            Mapper.CreateMap<Entities.Stm.VoucherPurDetail, Models.Stm.VoucherPurDetailModel>();
            Mapper.CreateMap<Models.Stm.VoucherPurDetailModel, Entities.Stm.VoucherPurDetail>();
            Mapper.CreateMap<Entities.Stm.PdMaster, Models.Stm.PdMasterModel>();
            Mapper.CreateMap<Models.Stm.PdMasterModel, Entities.Stm.PdMaster>();
            Mapper.CreateMap<Entities.Stm.PdDetail, Models.Stm.PdDetailModel>();
            Mapper.CreateMap<Models.Stm.PdDetailModel, Entities.Stm.PdDetail>();

            // Model-to-entity maps for the POS order, table, dish, memo, checkout, promotion,
            // DishAllowAnce, HangBill and DishFavourable types. Their entity-to-model maps appear
            // earlier, and together the two make these pairs two-way.
            Mapper.CreateMap<Models.Pos.OrderMasterModel, Entities.Pos.OrderMaster>();
            Mapper.CreateMap<Models.Pos.OrderTableModel, Entities.Pos.OrderTable>();
            Mapper.CreateMap<Models.Pos.OrderDishModel, Entities.Pos.OrderDish>();
            Mapper.CreateMap<Models.Pos.OrderDishMemoModel, Entities.Pos.OrderDishMemo>();
            Mapper.CreateMap<Models.Pos.CheckoutDetailModel, Entities.Pos.CheckoutDetail>();
            Mapper.CreateMap<Models.Pos.CheckoutMasterModel, Entities.Pos.CheckoutMaster>();
            Mapper.CreateMap<Models.Pos.DishPromotionMasterModel, Entities.Pos.DishPromotionMaster>();
            Mapper.CreateMap<Models.Pos.DishPromotionDetailModel, Entities.Pos.DishPromotionDetail>();
            Mapper.CreateMap<Models.Pos.DishAllowAnceModel, Entities.Pos.DishAllowAnce>();
            Mapper.CreateMap<Models.Pos.HangBillModel, Entities.Pos.HangBill>();

            Mapper.CreateMap<Models.Pos.DishFavourableModel, Entities.Pos.DishFavourable>();


            // Sys group. SysEmp is two-way. SysOperator maps to OperatorModel, and SysCompany,
            // SysParameter and OperPurview map to their models in one direction only.
            Mapper.CreateMap<Models.Sys.SysEmpModel, Entities.Sys.SysEmp>();
            Mapper.CreateMap<Entities.Sys.SysEmp, Models.Sys.SysEmpModel>();
            Mapper.CreateMap<Entities.Sys.SysOperator, Models.Sys.OperatorModel>();
            Mapper.CreateMap<Entities.Sys.SysCompany, Models.Sys.SysCompanyModel>();
            Mapper.CreateMap<Entities.Sys.SysParameter, Models.Sys.SysParameterModel>();
            Mapper.CreateMap<Entities.Sys.OperPurview, Models.Sys.OperPurviewModel>();
            // PosIpinfo is mapped to OperPurviewModel, the same destination as the line above.
            // This map fills only the OperPurviewModel members whose names also exist on
            // PosIpinfo.
            Mapper.CreateMap<Entities.Sys.PosIpinfo, Models.Sys.OperPurviewModel>();

            Mapper.CreateMap<Entities.Sys.BtExpens, Models.Sys.BtExpensModel>();
            Mapper.CreateMap<Models.Sys.BtExpensModel, Entities.Sys.BtExpens>();
            Mapper.CreateMap<Entities.Sys.SysColunms, Models.Sys.SysColunmsModel>();
            Mapper.CreateMap<Models.Sys.SysColunmsModel, Entities.Sys.SysColunms>();

            // SysPosPrinter pairs with SysPosPrinterSettingModel, whose name differs from the
            // entity's. The generic arguments, not the type names, decide which types are paired,
            // so a differently named model needs no extra setup.
            Mapper.CreateMap<Entities.Sys.SysPosPrinter, Models.Sys.SysPosPrinterSettingModel>();
            Mapper.CreateMap<Models.Sys.SysPosPrinterSettingModel, Entities.Sys.SysPosPrinter>();

            Mapper.CreateMap<Entities.Sys.SysPosDisplay, Models.Sys.SysPosDisplayModel>();
            Mapper.CreateMap<Models.Sys.SysPosDisplayModel, Entities.Sys.SysPosDisplay>();

            // UTogo, StandbyMoney, PointDish and MemberTypeCountDish are each registered in both
            // directions on consecutive lines.
            Mapper.CreateMap<Entities.Pos.UTogo, Models.Pos.UTogoModel>();

            Mapper.CreateMap<Models.Pos.UTogoModel, Entities.Pos.UTogo>();

            Mapper.CreateMap<Entities.Pos.StandbyMoney, Models.Pos.StandbyMoneyModel>();

            Mapper.CreateMap<Models.Pos.StandbyMoneyModel, Entities.Pos.StandbyMoney>();

            Mapper.CreateMap<Entities.Vip.PointDish, Models.Vip.PointDishModel>();

            Mapper.CreateMap<Models.Vip.PointDishModel, Entities.Vip.PointDish>();

            Mapper.CreateMap<Entities.Vip.MemberTypeCountDish, Models.Vip.MemberTypeCountDishModel>();

            Mapper.CreateMap<Models.Vip.MemberTypeCountDishModel, Entities.Vip.MemberTypeCountDish>();

            // The MemberHang level is spelled out on both sides, so PayHang and PayHangModel are
            // paired by their full names rather than through the using directives.
            Mapper.CreateMap<Entities.Vip.MemberHang.PayHang, Models.Vip.MemberHang.PayHangModel>();
            Mapper.CreateMap<Models.Vip.MemberHang.PayHangModel, Entities.Vip.MemberHang.PayHang>();

            // CpProject and CpDishPrint from Entities.Sys, both two-way with their Models.Sys
            // counterparts.
            Mapper.CreateMap<Entities.Sys.CpProject, Models.Sys.CpProjectModel>();

            Mapper.CreateMap<Models.Sys.CpProjectModel, Entities.Sys.CpProject>();

            Mapper.CreateMap<Entities.Sys.CpDishPrint, Models.Sys.CpDishPrintModel>();

            Mapper.CreateMap<Models.Sys.CpDishPrintModel, Entities.Sys.CpDishPrint>();



            
            // HandoverTotal and HandoverDetail, both two-way.
            Mapper.CreateMap<Entities.Pos.HandoverTotal, Models.Pos.HandoverTotalModel>();

            Mapper.CreateMap<Models.Pos.HandoverTotalModel, Entities.Pos.HandoverTotal>();

            Mapper.CreateMap<Entities.Pos.HandoverDetail, Models.Pos.HandoverDetailModel>();

            Mapper.CreateMap<Models.Pos.HandoverDetailModel, Entities.Pos.HandoverDetail>();


            // DiningTable here is the using alias for Entities.BaseData.DiningTable, and
            // DiningTableModel comes from the imported Models.BaseData namespace. The second line
            // adds the model-to-entity direction for DiningTable.
            Mapper.CreateMap<DiningTable, DiningTableModel>();
            Mapper.CreateMap<DiningTableModel, DiningTable>();

            Mapper.CreateMap<Entities.BaseData.TableWay, Models.BaseData.TableWayModel>();
            Mapper.CreateMap<Models.BaseData.TableWayModel, Entities.BaseData.TableWay>();

            // TableArea and TableAreaModel are written without a namespace, so they resolve
            // through the using directives. A second imported type with either name would make
            // these lines ambiguous and stop the build.
            Mapper.CreateMap<TableArea, TableAreaModel>();
            Mapper.CreateMap<TableAreaModel, TableArea>();

            // TableType and the FuncItem family (FuncItem, FuncItemTime, FuncItemRule and the rule
            // and time detail types), all two-way.
            Mapper.CreateMap<Entities.BaseData.TableType, Models.BaseData.TableTypeModel>();
            Mapper.CreateMap<Models.BaseData.TableTypeModel, Entities.BaseData.TableType>();
            Mapper.CreateMap<Entities.BaseData.FuncItem, Models.BaseData.FuncItemModel>();
            Mapper.CreateMap<Models.BaseData.FuncItemModel, Entities.BaseData.FuncItem>();

            Mapper.CreateMap<Entities.BaseData.FuncItemTime, Models.BaseData.FuncItemTimeModel>();
            Mapper.CreateMap<Models.BaseData.FuncItemTimeModel, Entities.BaseData.FuncItemTime>();

            Mapper.CreateMap<Entities.BaseData.FuncItemRule, Models.BaseData.FuncItemRuleModel>();
            Mapper.CreateMap<Models.BaseData.FuncItemRuleModel, Entities.BaseData.FuncItemRule>();

            Mapper.CreateMap<Entities.BaseData.FuncItemRuleDetail, Models.BaseData.FuncItemRuleDetailModel>();
            Mapper.CreateMap<Models.BaseData.FuncItemRuleDetailModel, Entities.BaseData.FuncItemRuleDetail>();

            Mapper.CreateMap<Entities.BaseData.FuncItemTimeDetail, Models.BaseData.FuncItemTimeDetailModel>();
            Mapper.CreateMap<Models.BaseData.FuncItemTimeDetailModel, Entities.BaseData.FuncItemTimeDetail>();

            // Temp-order block. Each OrderTemp entity is mapped to and from its own model and also
            // to and from the regular order model (OrderDishModel, OrderDishMemoModel,
            // OrderMasterModel, OrderTableModel). A temp row can therefore be read straight into
            // an order model, and an order model saved as a temp row. Only members with matching
            // names carry over between the temp and regular types.
            Mapper.CreateMap<Entities.Pos.OrderTempDish, Models.Pos.OrderTempDishModel>();
            Mapper.CreateMap<Models.Pos.OrderTempDishModel, Entities.Pos.OrderTempDish>();

            Mapper.CreateMap<Entities.Pos.OrderTempDish, Models.Pos.OrderDishModel>();
            Mapper.CreateMap<Models.Pos.OrderDishModel, Entities.Pos.OrderTempDish>();

            // Converts between the temp and regular dish models without going through an entity.
            // The memo and master models have no such model-to-model pair; the table models do,
            // just below.
            Mapper.CreateMap<Models.Pos.OrderTempDishModel, Models.Pos.OrderDishModel>();
            Mapper.CreateMap<Models.Pos.OrderDishModel, Models.Pos.OrderTempDishModel>();

            Mapper.CreateMap<Entities.Pos.OrderTempDishMemo, Models.Pos.OrderTempDishMemoModel>();
            Mapper.CreateMap<Models.Pos.OrderTempDishMemoModel, Entities.Pos.OrderTempDishMemo>();
            Mapper.CreateMap<Entities.Pos.OrderTempDishMemo, Models.Pos.OrderDishMemoModel>();
            Mapper.CreateMap<Models.Pos.OrderDishMemoModel, Entities.Pos.OrderTempDishMemo>();

            Mapper.CreateMap<Entities.Pos.OrderTempMaster, Models.Pos.OrderTempMasterModel>();
            Mapper.CreateMap<Models.Pos.OrderTempMasterModel, Entities.Pos.OrderTempMaster>();

            Mapper.CreateMap<Entities.Pos.OrderTempMaster, Models.Pos.OrderMasterModel>();
            Mapper.CreateMap<Models.Pos.OrderMasterModel, Entities.Pos.OrderTempMaster>();

            // Model-to-model pair between the two table models. The OrderTempTable entity is then
            // mapped to and from both of them, so any of the three table types can be reached from
            // another in one Map call.
            Mapper.CreateMap<Models.Pos.OrderTempTableModel, Models.Pos.OrderTableModel>();
            Mapper.CreateMap<Models.Pos.OrderTableModel, Models.Pos.OrderTempTableModel>();

            Mapper.CreateMap<Entities.Pos.OrderTempTable, Models.Pos.OrderTempTableModel>();
            Mapper.CreateMap<Models.Pos.OrderTempTableModel, Entities.Pos.OrderTempTable>();
            Mapper.CreateMap<Entities.Pos.OrderTempTable, Models.Pos.OrderTableModel>();
            Mapper.CreateMap<Models.Pos.OrderTableModel, Entities.Pos.OrderTempTable>();


            // UTempTogo and its model, two-way, alongside the UTogo pair registered earlier.
            Mapper.CreateMap<Entities.Pos.UTempTogo, Models.Pos.UTempTogoModel>();
            Mapper.CreateMap<Models.Pos.UTempTogoModel, Entities.Pos.UTempTogo>();

            //厂商月结
            Mapper.CreateMap<Models.Stm.ProviderBalanceMasterModel, Entities.Stm.ProviderBalanceMaster>();
            // This line and the model-to-entity line above form one two-way pair.
            // ProviderBalanceDetail and ProviderBudget follow the same pattern.
            Mapper.CreateMap<Entities.Stm.ProviderBalanceMaster, Models.Stm.ProviderBalanceMasterModel>();


            Mapper.CreateMap<Entities.Stm.ProviderBalanceDetail, Models.Stm.ProviderBalanceDetailModel>();
            Mapper.CreateMap<Models.Stm.ProviderBalanceDetailModel, Entities.Stm.ProviderBalanceDetail>();


            Mapper.CreateMap<Entities.Stm.ProviderBudget, Models.Stm.ProviderBudgetModel>();
            Mapper.CreateMap<Models.Stm.ProviderBudgetModel, Entities.Stm.ProviderBudget>();

            //叫起

            Mapper.CreateMap<DishOut, Models.Pos.DishOutModel>();
            // DishOut and DishOutLog are unqualified and resolve through the using directives,
            // while their models are qualified with Models.Pos.
            Mapper.CreateMap<Models.Pos.DishOutModel, DishOut>();


            Mapper.CreateMap<DishOutLog, Models.Pos.DishOutLogModel>();
            Mapper.CreateMap<Models.Pos.DishOutLogModel, DishOutLog>();


            // BranchProvider from Entities.Stm, two-way with its model.
            Mapper.CreateMap<Entities.Stm.BranchProvider, Models.Stm.BranchProviderModel>();
            Mapper.CreateMap<Models.Stm.BranchProviderModel, Entities.Stm.BranchProvider>();


            // VIP group: parameter, server parameter, member, member type and the member
            // sub-record types (Other, Calc, Log, Pay, Curamount, Sale, SaleSet), plus Gift. All
            // are two-way.
            Mapper.CreateMap<Entities.Vip.VipParameter, Models.Vip.VipParameterModel>();
            Mapper.CreateMap<Models.Vip.VipParameterModel, Entities.Vip.VipParameter>();


            Mapper.CreateMap<Entities.Vip.VipServerParameter, Models.Vip.VipServerParameterModel>();
            Mapper.CreateMap<Models.Vip.VipServerParameterModel, Entities.Vip.VipServerParameter>();

            Mapper.CreateMap<Entities.Vip.VipMember, Models.Vip.VipMemberModel>();
            Mapper.CreateMap<Models.Vip.VipMemberModel, Entities.Vip.VipMember>();

            Mapper.CreateMap<Entities.Vip.VipMemberType, Models.Vip.VipMemberTypeModel>();
            Mapper.CreateMap<Models.Vip.VipMemberTypeModel, Entities.Vip.VipMemberType>();

            Mapper.CreateMap<Entities.Vip.VipMemberOther, Models.Vip.VipMemberOtherModel>();
            Mapper.CreateMap<Models.Vip.VipMemberOtherModel, Entities.Vip.VipMemberOther>();

            Mapper.CreateMap<Entities.Vip.VipMemberCalc, Models.Vip.VipMemberCalcModel>();
            Mapper.CreateMap<Models.Vip.VipMemberCalcModel, Entities.Vip.VipMemberCalc>();

            Mapper.CreateMap<Entities.Vip.VipMemberLog, Models.Vip.VipMemberLogModel>();
            Mapper.CreateMap<Models.Vip.VipMemberLogModel, Entities.Vip.VipMemberLog>();


            Mapper.CreateMap<Entities.Vip.VipMemberPay, Models.Vip.VipMemberPayModel>();
            Mapper.CreateMap<Models.Vip.VipMemberPayModel, Entities.Vip.VipMemberPay>();

            Mapper.CreateMap<Entities.Vip.VipMemberCuramount, Models.Vip.VipMemberCuramountModel>();
            Mapper.CreateMap<Models.Vip.VipMemberCuramountModel, Entities.Vip.VipMemberCuramount>();

            Mapper.CreateMap<Entities.Vip.VipMemberSale, Models.Vip.VipMemberSaleModel>();
            Mapper.CreateMap<Models.Vip.VipMemberSaleModel, Entities.Vip.VipMemberSale>();

            

            Mapper.CreateMap<Entities.Vip.VipMemberSaleSet, Models.Vip.VipMemberSaleSetModel>();
            Mapper.CreateMap<Models.Vip.VipMemberSaleSetModel, Entities.Vip.VipMemberSaleSet>();


            Mapper.CreateMap<Entities.Vip.Gift, Models.Vip.GiftModel>();
            Mapper.CreateMap<Models.Vip.GiftModel, Entities.Vip.Gift>();

            // VipServerPointLog and VipLocalPointLog share VipPointLogModel, so one model type can
            // be written to either entity. Which log it becomes depends only on the destination
            // type the caller passes to Mapper.Map.
            Mapper.CreateMap<Entities.Vip.VipServerPointLog, Models.Vip.VipPointLogModel>();
            Mapper.CreateMap<Models.Vip.VipPointLogModel, Entities.Vip.VipServerPointLog>();


            Mapper.CreateMap<Models.Vip.VipPointLogModel, Entities.Vip.VipLocalPointLog>();
            Mapper.CreateMap<Entities.Vip.VipLocalPointLog, Models.Vip.VipPointLogModel>();

            // VipLocalDepositLog and its model, two-way. No server-side deposit log pair is
            // registered alongside it.
            Mapper.CreateMap<Models.Vip.VipLocalDepositLogModel, Entities.Vip.VipLocalDepositLog>();
            Mapper.CreateMap<Entities.Vip.VipLocalDepositLog, Models.Vip.VipLocalDepositLogModel>();



            // 综合查询

            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSuitModel>();
            // These maps have System.Data.IDataReader as the source, so a model is filled from the
            // current row of a reader. DishSuitModel above and DishSuitItemModel here have no
            // ForMember, so their members are filled only by AutoMapper's default handling of that
            // source.
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSuitItemModel>();
            // Each of the following calls names one DishSeriesModel member and reads it through
            // IDataRecord's string indexer, which looks the column up by name on every row and
            // returns DBNull.Value for a database null. ChSeriesno and VchSeriesname read the
            // columns ch_seriesno and vch_seriesname, whose names differ from the property names.
            // The remaining calls read columns named exactly like the property.
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("ChSeriesno", s => s.MapFrom(m => m["ch_seriesno"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("VchSeriesname", s => s.MapFrom(m => m["vch_seriesname"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("ParentNo", s => s.MapFrom(m => m["ParentNo"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("LablePrint", s => s.MapFrom(m => m["LablePrint"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("TokenFlag", s => s.MapFrom(m => m["TokenFlag"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("NumGiftunit", s => s.MapFrom(m => m["NumGiftunit"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("NumGiftamount", s => s.MapFrom(m => m["NumGiftamount"]));
            Mapper.CreateMap<System.Data.IDataReader, Models.BaseData.DishSeriesModel>().ForMember("ChGiftflag", s => s.MapFrom(m => m["ChGiftflag"]));
            // BtCp is unqualified and resolves through the using directives. The Cp types that
            // follow (CpArea, CpAreaDetail, UCp, UCpDetail, CpOrderdishMemo) come from
            // Entities.Sys, and all are two-way.
            Mapper.CreateMap<BtCp, Models.Sys.BtCpModel>();
            Mapper.CreateMap<Models.Sys.BtCpModel, BtCp>();
            Mapper.CreateMap<Entities.Sys.CpArea, Models.Sys.CpAreaModel>();
            Mapper.CreateMap<Models.Sys.CpAreaModel, Entities.Sys.CpArea>();
            Mapper.CreateMap<Entities.Sys.CpAreaDetail, Models.Sys.CpAreaDetailModel>();
            Mapper.CreateMap<Models.Sys.CpAreaDetailModel, Entities.Sys.CpAreaDetail>();
            Mapper.CreateMap<Entities.Sys.UCp, Models.Sys.UCpModel>();
            Mapper.CreateMap<Models.Sys.UCpModel, Entities.Sys.UCp>();
            Mapper.CreateMap<Entities.Sys.UCpDetail, Models.Sys.UCpDetailModel>();
            Mapper.CreateMap<Models.Sys.UCpDetailModel, Entities.Sys.UCpDetail>();
            Mapper.CreateMap<Entities.Sys.CpOrderdishMemo, Models.Sys.CpOrderdishMemoModel>();
            Mapper.CreateMap<Models.Sys.CpOrderdishMemoModel, Entities.Sys.CpOrderdishMemo>();
            // ProceedCust is a base-data type, two-way with its model, and sits ahead of the
            // Proceed order types that follow.
            Mapper.CreateMap<Entities.BaseData.ProceedCust, Models.BaseData.ProceedCustModel>();
            Mapper.CreateMap<Models.BaseData.ProceedCustModel, Entities.BaseData.ProceedCust>();


            // Proceed group. Proceed, ProceedDish, ProceedDishMemo and ProceedDishLog are each
            // two-way with their models. Proceed itself has no map to or from the OrderMaster
            // types.
            Mapper.CreateMap<Entities.Pos.Proceed, Models.Pos.ProceedModel>();
            Mapper.CreateMap<Models.Pos.ProceedModel, Entities.Pos.Proceed>();

            Mapper.CreateMap<Entities.Pos.ProceedDish, Models.Pos.ProceedDishModel>();
            Mapper.CreateMap<Models.Pos.ProceedDishModel, Entities.Pos.ProceedDish>();

            Mapper.CreateMap<Entities.Pos.ProceedDishMemo, Models.Pos.ProceedDishMemoModel>();
            Mapper.CreateMap<Models.Pos.ProceedDishMemoModel, Entities.Pos.ProceedDishMemo>();

            Mapper.CreateMap<Entities.Pos.ProceedDishLog, Models.Pos.ProceedDishLogModel>();
            Mapper.CreateMap<Models.Pos.ProceedDishLogModel, Entities.Pos.ProceedDishLog>();

            // Dish, memo and log models are mapped both ways between the Order and Proceed forms.
            // Order lines can be converted into Proceed lines and back at model level, by matching
            // member names.
            Mapper.CreateMap<Models.Pos.OrderDishModel, Models.Pos.ProceedDishModel>();
            Mapper.CreateMap<Models.Pos.ProceedDishModel, Models.Pos.OrderDishModel>();

            Mapper.CreateMap<Models.Pos.OrderDishMemoModel, Models.Pos.ProceedDishMemoModel>();
            Mapper.CreateMap<Models.Pos.ProceedDishMemoModel, Models.Pos.OrderDishMemoModel>();

            Mapper.CreateMap<Models.Pos.OrderDishLogModel, Models.Pos.ProceedDishLogModel>();
            Mapper.CreateMap<Models.Pos.ProceedDishLogModel, Models.Pos.OrderDishLogModel>();


            // Entity-to-entity pairs between each POS order and checkout entity and its _Hq
            // counterpart, in both directions. No model is involved, so a row is copied from one
            // entity type to the other by matching property names. A property present on only one
            // of the two types is not set by the map.
            Mapper.CreateMap<Entities.Pos.OrderMaster, Entities.Pos.OrderMaster_Hq>();
            Mapper.CreateMap<Entities.Pos.OrderMaster_Hq, Entities.Pos.OrderMaster>();

            Mapper.CreateMap<Entities.Pos.OrderTable, Entities.Pos.OrderTable_Hq>();
            Mapper.CreateMap<Entities.Pos.OrderTable_Hq, Entities.Pos.OrderTable>();

            Mapper.CreateMap<Entities.Pos.OrderDish, Entities.Pos.OrderDish_Hq>();
            Mapper.CreateMap<Entities.Pos.OrderDish_Hq, Entities.Pos.OrderDish>();

            Mapper.CreateMap<Entities.Pos.OrderDishMemo, Entities.Pos.OrderDishMemo_Hq>();
            Mapper.CreateMap<Entities.Pos.OrderDishMemo_Hq,  Entities.Pos.OrderDishMemo>();

            Mapper.CreateMap<Entities.Pos.OrderDishLog, Entities.Pos.OrderDishLog_Hq>();
            Mapper.CreateMap<Entities.Pos.OrderDishLog_Hq, Entities.Pos.OrderDishLog>();

            Mapper.CreateMap<Entities.Pos.CheckoutMaster, Entities.Pos.CheckoutMaster_Hq>();
            Mapper.CreateMap<Entities.Pos.CheckoutMaster_Hq, Entities.Pos.CheckoutMaster>();

            Mapper.CreateMap<Entities.Pos.CheckoutDetail, Entities.Pos.CheckoutDetail_Hq>();
            Mapper.CreateMap<Entities.Pos.CheckoutDetail_Hq, Entities.Pos.CheckoutDetail>();

            // CpDishMemo and TakeawayFee, both two-way with their Models.Pos counterparts.
            Mapper.CreateMap<Entities.Pos.CpDishMemo, Models.Pos.CpDishMemoModel>();
            Mapper.CreateMap<Models.Pos.CpDishMemoModel, Entities.Pos.CpDishMemo>();

            Mapper.CreateMap<Entities.Pos.TakeawayFee, Models.Pos.TakeawayFeeModel>();
            Mapper.CreateMap<Models.Pos.TakeawayFeeModel, Entities.Pos.TakeawayFee>();

            // MemberTypeUse maps to VipMemberTypeUseModel in one direction only, unlike the member
            // ticket types after it.
            Mapper.CreateMap<Entities.Vip.MemberTypeUse, Models.Vip.VipMemberTypeUseModel>();

            // MemberSaleTicketSet, MemberTicketMaster, MemberTicket and MemberTicketUseBranch, all
            // two-way. These are the last maps registered before ConfigureAutoMapper returns to
            // Configure.
            Mapper.CreateMap<Entities.Vip.MemberSaleTicketSet, Models.Vip.MemberSaleTicketSetModel>();
            Mapper.CreateMap<Models.Vip.MemberSaleTicketSetModel, Entities.Vip.MemberSaleTicketSet>();

            Mapper.CreateMap<Entities.Vip.MemberTicketMaster, Models.Vip.MemberTicketMasterModel>();
            Mapper.CreateMap<Models.Vip.MemberTicketMasterModel, Entities.Vip.MemberTicketMaster>();

            Mapper.CreateMap<Entities.Vip.MemberTicket, Models.Vip.MemberTicketModel>();
            Mapper.CreateMap<Models.Vip.MemberTicketModel, Entities.Vip.MemberTicket>();


            Mapper.CreateMap<Entities.Vip.MemberTicketUseBranch, Models.Vip.MemberTicketUseBranchModel>();
            Mapper.CreateMap<Models.Vip.MemberTicketUseBranchModel, Entities.Vip.MemberTicketUseBranch>();

        }

        #endregion
    }
}
