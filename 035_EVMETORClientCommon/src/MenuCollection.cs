/*
 * Builds the POS client's menu catalogue as flat lists of SysMenuModel entries. Each entry points
 * to its group through ParentId and names the form, handler or action key to open. GetSubMenu
 * builds the sale-screen groups (More, Advance, MemberManage, TableManage); it first reloads two
 * static fields, the shortcut list and the general setting, which GetMenuText then reads to label
 * eight Advance buttons. GetAllMenus builds the main menu tree without reading that shared state.
 * Both pick entries from ClientConfig.Current flags and server parameters, GetAllMenus also reads
 * a local HidePara.ini file, and each call returns a new list.
 */
using EVMETOR.Client.Common.Properties;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Has only static members, so menus are computed on demand rather than held by an instance.
    /// The two fields below are the only state kept between calls, and only GetSubMenu writes them.
    /// </summary>
    public class MenuCollection
    {
        /// <summary>
        /// Shortcut assignments returned by IShortCutService. Each GetSubMenu call replaces the
        /// list, and GetMenuText searches it by button name.
        /// </summary>
        private static IList<ShortCutModel> _shortCutList;
        /// <summary>
        /// General setting for the current POS number, also reloaded on each GetSubMenu call. Its
        /// ShowShortCut flag decides whether GetMenuText returns any shortcut text at all.
        /// </summary>
        private static SysSettingModel.GeneralSettingModel _generalSetting;

        /// <summary>
        /// Returns the shortcut label for a button name, or an empty string. It reads both static
        /// fields, so its result is meaningful only after GetSubMenu has loaded them; it is called
        /// only from inside GetSubMenu, after the two service calls.
        /// </summary>
        private static string GetMenuText(string menuName)
        {
            // When the setting turns shortcuts off, every button gets an empty label and the
            // shortcut list is not searched.
            if (_generalSetting.ShowShortCut)
            {
                // VchBtnName is compared with string.Equals, which is an exact, case-sensitive
                // match. If several shortcuts share a name, FirstOrDefault takes the first in list
                // order, and a name with no match yields null.
                ShortCutModel shortCut =
                    _shortCutList.Where(a => a.VchBtnName.Equals(menuName)).FirstOrDefault();
                // Prefers IntCurrentShortCutV and falls back to ChCurrentShortCut only when the
                // former is null or empty. For example, a shortcut with IntCurrentShortCutV "" and
                // ChCurrentShortCut "F5" yields "F5", while IntCurrentShortCutV "Q" yields "Q"
                // whatever the other field holds.
                return shortCut == null ? string.Empty : (!string.IsNullOrEmpty(shortCut.IntCurrentShortCutV) ? shortCut.IntCurrentShortCutV : shortCut.ChCurrentShortCut);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the sale-screen button groups. The two service calls at the top must run before
        /// any entry that calls GetMenuText, because those entries read the fields they set. The
        /// list is then filled group by group: the Advance group splits by sale mode and the member
        /// group is gated by food-plaza flags.
        /// </summary>
        public static IList<SysMenuModel> GetSubMenu()
        {
            // The cached shortcut list is replaced on every call, so each build labels buttons
            // from what the service returns at that moment.
            var shortCutService = ServiceProxy.Create<IShortCutService>();
            _shortCutList = shortCutService.GetAll();

            // Loads the general setting keyed by ClientConfig.Current.PosNo; GetMenuText checks
            // its ShowShortCut flag.
            var logService = ServiceProxy.Create<ISysParameterService>();
            _generalSetting = logService.GetGeneralSetting(ClientConfig.Current.PosNo);

            // A new list is created per call, and nothing in the class keeps a reference to it
            // after it is returned.
            List<SysMenuModel> list = new List<SysMenuModel>();

            // Entries with ParentId "More" form their own group and are added whatever the
            // configuration.
            list.Add(new SysMenuModel() { Id = "0917", DisplayName = "开钱箱", Name = "EVMETOR.btnOpenCashBox", ParentId = "More", PosFunc = "Y", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0811", DisplayName = "公告查询", Name = "EVMETOR.Client.Modules.Sys.FrmAffiche", ParentId = "More", OpenParameters = "/d", Image = Resources.tb_07 });
            // Id 11 sets ManagerGrant false and Order 8, and 0516 sets Order 1. The other two
            // "More" entries leave Order unset.
            list.Add(new SysMenuModel() { Id = "11", DisplayName = "锁屏", Name = "EVMETOR.Client.POS.Handlers.LockScreenHandler", ParentId = "More", OpenParameters = "/d", ManagerGrant = false, Order = 8, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0516", DisplayName = "厨打管理", Name = "EVMETOR.Client.POS.FrmReplayBussinessSheet", ParentId = "More", PosFunc = "Y", OpenParameters = "/d", Order = 1, Image = Resources.tb_07 });

            // Entries 0002 to 0009 are the only ones given ShortCutText. Each passes its own Name
            // to GetMenuText, so the string passed has to equal the Name for a shortcut stored
            // under that button name to appear. Index places them in the Advance group, starting
            // at 2.
            list.Add(new SysMenuModel() { Id = "0002", DisplayName = "套餐", Name = "btnDishSet", ParentId = "Advance", ManagerGrant = false, Index = 2, Image = Resources.tb_07, ShortCutText = GetMenuText("btnDishSet") });
            list.Add(new SysMenuModel() { Id = "0003", DisplayName = "+", Name = "btnQtyAdd", ParentId = "Advance", ManagerGrant = false, Index = 3, Image = Resources.tb_07, ShortCutText = GetMenuText("btnQtyAdd") });
            list.Add(new SysMenuModel() { Id = "0004", DisplayName = "-", Name = "btnQtySubtract", ParentId = "Advance", ManagerGrant = false, Index = 4, Image = Resources.tb_07, ShortCutText = GetMenuText("btnQtySubtract") });
            list.Add(new SysMenuModel() { Id = "0005", DisplayName = "数量", Name = "btnQty", ParentId = "Advance", ManagerGrant = false, Index = 5, Image = Resources.tb_07, ShortCutText = GetMenuText("btnQty") });
            list.Add(new SysMenuModel() { Id = "0006", DisplayName = "删除", Name = "btnDelete", ParentId = "Advance", ManagerGrant = false, Index = 6, Image = Resources.tb_07, ShortCutText = GetMenuText("btnDelete") });

            list.Add(new SysMenuModel() { Id = "0007", DisplayName = "做法", Name = "btnPractice", ParentId = "Advance", ManagerGrant = false, Index = 7, Image = Resources.tb_07, ShortCutText = GetMenuText("btnPractice") });
            list.Add(new SysMenuModel() { Id = "0008", DisplayName = "打包", Name = "btnPackDish", ParentId = "Advance", ManagerGrant = false, Index = 8, Image = Resources.tb_07, ShortCutText = GetMenuText("btnPackDish") });
            list.Add(new SysMenuModel() { Id = "0009", DisplayName = "换项", Name = "btnChangeDish", ParentId = "Advance", ManagerGrant = false, Index = 9, Image = Resources.tb_07, ShortCutText = GetMenuText("btnChangeDish") });
            // From here on the Advance entries name handler classes or bare keys and get no
            // ShortCutText, so no shortcut lookup happens for them. The \r\n inside DisplayName
            // puts a line break into the caption text.
            list.Add(new SysMenuModel() { Id = "12", DisplayName = "加价\r\n促销", Name = "EVMETOR.Client.POS.Handlers.DishPromotionHandler", ParentId = "Advance", PosFunc = "Y", Index = 10, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0904", DisplayName = "赠送", Name = "EVMETOR.Client.POS.Handlers.PreSendHandler", ParentId = "Advance", PosFunc = "Y", Index = 11, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0905", DisplayName = "定折/价", Name = "EVMETOR.Client.POS.Handlers.FixedDiscountHandler", ParentId = "Advance", PosFunc = "Y", Index = 12, Image = Resources.tb_07 });

            // SaleMode is upper-cased before the comparison, so "table", "Table" and "TABLE" all
            // select this branch. Any other value, such as "POS", selects the else branch.
            if (ClientConfig.Current.SaleMode.ToUpper() == "TABLE")
            {
                // Table-mode entries take Index 13 and 21 to 24, the same slots the else branch
                // fills, plus slots from 30 to 37. Only one branch runs, so the two branches never
                // both claim those slots.
                list.Add(new SysMenuModel() { Id = "0934", DisplayName = "挂起", Name = "btnHuang", ParentId = "Advance", PosFunc = "Y", Index = 13, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0912", DisplayName = "临时菜", Name = "btnTempDish", ParentId = "Advance", PosFunc = "Y", Index = 21, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0911", DisplayName = "临时套菜", Name = "btnTempDishSuit", ParentId = "Advance", PosFunc = "Y", Index = 22, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0927", DisplayName = "转菜", Name = "btnTurnDish", ParentId = "Advance", OpenParameters = "/d", PosFunc = "Y", Index = 23, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0928", DisplayName = "暂结记录", Name = "btnPrePay", ParentId = "Advance", OpenParameters = "/d", PosFunc = "Y", Index = 24 });
                list.Add(new SysMenuModel() { Id = "0933", DisplayName = "开台信息", Name = "EVMETOR.Client.POS.Handlers.AdvanceMenuOpenTableHandler", ParentId = "Advance", PosFunc = "Y", Index = 30, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0935", DisplayName = "叫起", Name = "btnCall", ParentId = "Advance", PosFunc = "Y", Index = 32, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0936", DisplayName = "选桌叫起", Name = "btnCallByTableno", ParentId = "Advance", PosFunc = "Y", Index = 33, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0938", DisplayName = "补点菜", Name = "btnReplenishOrderDish", ParentId = "Advance", PosFunc = "Y", Index = 35, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0939", DisplayName = "补打总单", Name = "btnRePrintTotalOrder", ParentId = "Advance", PosFunc = "Y", Index = 36, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0941", DisplayName = "取单", Name = "btnTakeHangBill", ParentId = "Advance", PosFunc = "Y", Index = 37, Image = Resources.tb_07 });
            }
            else
            {
                // In any non-table sale mode, these five entries take Index 13 and 21 to 24
                // instead. Ids 17 and 18 set IsOnline true, while 19 and 20 set it false
                // explicitly and leave PosFunc unset.
                list.Add(new SysMenuModel() { Id = "0909", DisplayName = "挂单/取单", Name = "EVMETOR.Client.POS.Handlers.HangBillHandler", ParentId = "Advance", PosFunc = "Y", Index = 13, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "17", DisplayName = "定制订单", Name = "btnYDDish", ParentId = "Advance", IsOnline = true, PosFunc = "Y", Index = 21, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "18", DisplayName = "定制订单管理", Name = "btnYDDishManager", ParentId = "Advance", IsOnline = true, PosFunc = "Y", Index = 22, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "19", DisplayName = "连称重置", Name = "btnContinueWeightingResting", ParentId = "Advance", IsOnline = false, Index = 23, Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "20", DisplayName = "连续称重", Name = "btnContinueWeighting", ParentId = "Advance", IsOnline = false, Index = 24, Image = Resources.tb_07 });
            }

            // The entries from here to the end of the Advance group are added in every sale mode.
            // Their Index values 14 to 20 sit between the mode-specific slots 13 and 21, and 25
            // and 26 come after slot 24, which both branches fill.
            list.Add(new SysMenuModel() { Id = "14", DisplayName = "折让券", Name = "EVMETOR.Client.POS.Handlers.AllowAnceHandler", ParentId = "Advance", PosFunc = "Y", Index = 14, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "15", DisplayName = "计重", Name = "EVMETOR.Client.POS.Handlers.CheckDishWeightHandler", ParentId = "Advance", PosFunc = "Y", ManagerGrant = false, Index = 15, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "16", DisplayName = "优惠券", Name = "EVMETOR.Client.POS.Handlers.DishFavourableHandler", ParentId = "Advance", PosFunc = "Y", Index = 16, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0903", DisplayName = "消单", Name = "EVMETOR.Client.POS.Handlers.CancleOrderHandler", ParentId = "Advance", PosFunc = "Y", Index = 17, Image = Resources.tb_07 });
            // Entries 0010 to 0012, like 0002 to 0009, use a bare button Name rather than a
            // handler type and set ManagerGrant false explicitly.
            list.Add(new SysMenuModel() { Id = "0010", DisplayName = "清零", Name = "btnSetZero", ParentId = "Advance", ManagerGrant = false, Index = 18, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0011", DisplayName = "去皮", Name = "btnSetTare", ParentId = "Advance", ManagerGrant = false, Index = 19, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0012", DisplayName = "清皮", Name = "btnClearTare", ParentId = "Advance", ManagerGrant = false, Index = 20, Image = Resources.tb_07 });
            // This is the only entry in the method with PosFunc "N". Every other entry either sets
            // "Y" or leaves PosFunc unset.
            list.Add(new SysMenuModel() { Id = "22", DisplayName = "补打上一单", Name = "EVMETOR.Client.POS.Handlers.PrintLastBillHandler", ManagerGrant = false, ParentId = "Advance", PosFunc = "N", Index = 16, Image = Resources.tb_07 });
            // In this method, IsCoverForm is set only here and on 3306, 3308, 3301 and the
            // TableManage entries.
            list.Add(new SysMenuModel() { Id = "0908", DisplayName = "菜单定位", Name = "EVMETOR.Client.POS.Handlers.AdvanceMenuPositionHandler", IsCoverForm = true, ParentId = "Advance", PosFunc = "Y", Index = 25, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0940", DisplayName = "餐盘\r\n采集", Name = "btnReadSmartTableInfo", ParentId = "Advance", ManagerGrant = false, Index = 26, Image = Resources.tb_07 });
            // Food-plaza branch terminals skip every member entry in this block. 3301 below is the
            // only member entry added in every configuration.
            if (!ClientConfig.Current.IsFoodPlazaBranch)
            {
                // Every member entry sets IsOnline true. All of them also set OpenParameters "/d"
                // except 3340, which sets none.
                list.Add(new SysMenuModel() { Id = "3302", SubName = "会员功能", DisplayName = "会员发卡", Name = "EVMETOR.Client.POS.Vip.Handlers.MemberInfoHandler", ParentId = "MemberManage", OpenParameters = "/d", IsOnline = true, PosFunc = "Y", Image = Resources.tb_09 });
                list.Add(new SysMenuModel() { Id = "3304", SubName = "会员功能", DisplayName = "会员充值", Name = "EVMETOR.Client.POS.Vip.Handlers.MemberCardRechargeHandler", ParentId = "MemberManage", OpenParameters = "/d", IsOnline = true, PosFunc = "Y", Image = Resources.tb_30 });
                list.Add(new SysMenuModel() { Id = "3306", SubName = "会员功能", DisplayName = "虚拟发卡", Name = "EVMETOR.Client.POS.Vip.FrmMemberVirtualCard", ParentId = "MemberManage", OpenParameters = "/d", IsCoverForm = true, IsOnline = true, PosFunc = "Y", Image = Resources.tb_48 });
                // This check is nested inside the branch check, so 3308 appears only on a
                // checkout-centre terminal that is not also flagged as a branch.
                if(ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    list.Add(new SysMenuModel() { Id = "3308", SubName = "会员功能", DisplayName = "商户领卡", Name = "EVMETOR.Client.POS.Vip.FrmPickupVIPCard", ParentId = "MemberManage", OpenParameters = "/d", IsCoverForm = true, IsOnline = true, PosFunc = "Y", Image = Resources.tb_48 });
                }
                // 3307 is added only when IsOpenKZ is set. In list order it falls between the
                // entries with the first SubName and those with the second.
                if (ClientConfig.Current.IsOpenKZ)
                {
                    list.Add(new SysMenuModel() { Id = "3307", SubName = "会员功能", DisplayName = "客至功能", Name = "EVMETOR.Client.POS.Vip.Handlers.KzMemberHandler", ParentId = "MemberManage", OpenParameters = "/d", IsOnline = true, PosFunc = "Y", Image = Resources.tb_45 });
                }
                // SubName switches to the second member heading here. 3301 below also carries that
                // heading, even when this whole block is skipped.
                list.Add(new SysMenuModel() { Id = "3305", SubName = "会员管理", DisplayName = "积分管理", Name = "EVMETOR.Client.POS.Vip.Handlers.MemberPointExchangeHandler", ParentId = "MemberManage", OpenParameters = "/d", IsOnline = true, PosFunc = "Y", Image = Resources.tb_40 });
                list.Add(new SysMenuModel() { Id = "3303", SubName = "会员管理", DisplayName = "状态管理", Name = "EVMETOR.Client.POS.Vip.Handlers.VipCardChangeStatusHandler", ParentId = "MemberManage", OpenParameters = "/d", IsOnline = true, PosFunc = "Y", Image = Resources.tb_42 });
                list.Add(new SysMenuModel() { Id = "3340", SubName = "会员管理", DisplayName = "会员资料", Name = "EVMETOR.Client.POS.Vip.Handlers.MemberQueryDetailHandler", ParentId = "MemberManage", IsOnline = true, PosFunc = "Y", Image = Resources.tb_13 });
            }
            list.Add(new SysMenuModel() { Id = "3301", SubName = "会员管理", DisplayName = "会员参数", Name = "EVMETOR.Client.POS.Vip.FrmSettingForVip", ParentId = "MemberManage", OpenParameters = "/d", IsCoverForm = true, IsOnline = true, PosFunc = "Y", Image = Resources.tb_11 });

            // The TableManage entries are added with no sale-mode or food-plaza check.
            list.Add(new SysMenuModel() { Id = "0401", DisplayName = "消台", Name = "EVMETOR.Client.POS.TableManage.FrmCloseTable", IsCoverForm = true, ParentId = "TableManage", OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0402", DisplayName = "并台", Name = "EVMETOR.Client.POS.TableManage.FrmMergeTable", IsCoverForm = true, ParentId = "TableManage", OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0403", DisplayName = "搭台/拆台", Name = "EVMETOR.Client.POS.TableManage.FrmShareTable", IsCoverForm = true, ParentId = "TableManage", OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0404", DisplayName = "加台", Name = "EVMETOR.Client.POS.TableManage.FrmAddTable", IsCoverForm = true, ParentId = "TableManage", OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0405", DisplayName = "餐桌(加)解锁", Name = "EVMETOR.Client.POS.TableManage.FrmLockTable", IsCoverForm = true, ParentId = "TableManage", OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07 });
            // 0406 is given an empty ParentId, so it matches none of the named groups, even though
            // it is added right after the TableManage entries.
            list.Add(new SysMenuModel() { Id = "0406", DisplayName = "预打", Name = "EVMETOR.Client.POS.TableManage.FrmBeforePrint", IsCoverForm = true, ParentId = "", OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07 });

            // The list is returned in insertion order; nothing here sorts by Index or Order.
            return list;
        }


        #region 菜单设定

        /// <summary>
        /// 整个系统所有菜单
        /// </summary>
        /// <returns></returns>
        public static IList<SysMenuModel> GetAllMenus()
        {
            // Builds the full main-menu list. Children link to parents by ParentId, and the root
            // entries 0600, 0729 and 0800 are plain entries with an empty Name and no ParentId.
            // 0800 is added after many of its children, so list position cannot be relied on to
            // put a parent before its children.
            List<SysMenuModel> list = new List<SysMenuModel>();

            // This proxy is created without an address argument and serves the IsOpenFastSale and
            // EnableCheckAccount lookups below. The branch_memo_cp lookup uses a second proxy.
            var logService = ServiceProxy.Create<ISysParameterService>();

            // 0504, 0918 and 0102 have no ParentId and are added unconditionally, before any
            // configuration check.
            list.Add(new SysMenuModel() { Id = "0504", Name = "EVMETOR.Client.POS.Handlers.SettlementHandler", DisplayName = "前台营业", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_07 });

            list.Add(new SysMenuModel() { Id = "0918", Name = "EVMETOR.Client.POS.FrmTakeawayManager_new", DisplayName = "外卖管理", IsMenuShow = true, OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_07, IsCoverForm = true });
            //-----------数据交换------------
            list.Add(new SysMenuModel() { Id = "0102", Name = "EVMETOR.Client.Modules.DataTransfer.FrmDataTransfer", DisplayName = "数据交换", IsMenuShow = true, OpenParameters = "/d", IsOnline=true, Image = Resources.tb_07 });
            // Everything in this block is left out on a food-plaza checkout-centre terminal. 0510
            // and 0916 after the block are added for every terminal.
            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
            {
                // 0915 is the one entry in this block that depends on nothing but the
                // checkout-centre check.
                list.Add(new SysMenuModel() { Id = "0915", DisplayName = "品项沽清", Name = "EVMETOR.Client.POS.PosMore.FrmPosDishWarn", SubName = "营业功能", ParentId = "0500", PosFunc = "Y", IsCoverForm = true, OpenParameters = "/d", Image = Resources.tb_11 });

                #region 微餐厅
                // ClientType "0" gets none of 0520, 0521 and 0523. Any other value, including
                // null, gets all three plus the optional 0522 and 0525.
                if (ClientConfig.Current.ClientType != "0")
                {
                    list.Add(new SysMenuModel() { Id = "0520", Name = "EVMETOR.Client.POS.FrmWctTypeSelect", SubName = "营业功能", DisplayName = "排队叫号系统", ParentId = "0500", IsMenuShow = true, PosFunc = "Y", OpenParameters = "/d", Image = Resources.tb_17 });
                    list.Add(new SysMenuModel() { Id = "0521", Name = "EVMETOR.Client.TableReservationServices.From.FrmQueuingNumMain", SubName = "营业功能", DisplayName = "餐桌预订", ParentId = "0500", IsMenuShow = true, PosFunc = "Y", OpenParameters = "/d", Image = Resources.tb_19 });
                    list.Add(new SysMenuModel() { Id = "0523", Name = "EVMETOR.Client.TableReservationServices.From.FrmWctConfirmReserveOrder", SubName = "营业功能", DisplayName = "微餐厅3餐桌预订管理", ParentId = "0500", IsMenuShow = true, PosFunc = "Y", OpenParameters = "/d", Image = Resources.tb_19 });

                    #region 存酒服务
                    // EnableSaveWine gates both this entry and the 0731 report further down, so
                    // turning it on adds two menu items.
                    if (ClientConfig.Current.EnableSaveWine)
                    {
                        list.Add(new SysMenuModel() { Id = "0522", Name = "EVMETOR.Client.POS.FrmStoringWine", SubName = "营业功能", DisplayName = "存储酒功能", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_45 });
                    }
                    #endregion

                    #region 客至预约自提
                    // IsOPenKZVip, a separate flag from IsOpenKZ, gates both this entry and 0991
                    // near the end of the method.
                    if (ClientConfig.Current.IsOPenKZVip)
                    {
                        list.Add(new SysMenuModel() { Id = "0525", Name = "KzSelfPick", SubName = "营业功能", DisplayName = "客至自提", ParentId = "0500", IsMenuShow = true, PosFunc = "Y", OpenParameters = "/d",Image=Resources.tb_34  });
                    }
                    #endregion
                }
                #endregion

                #region 快速销售
                // Fast sale needs all of the following: ClientType "0", "1" or "2"; SaleMode equal
                // to "POS" ignoring case; and IsOpenFastSale equal to exactly "1". For example,
                // ClientType "1", SaleMode "pos" and parameter "1" add 0837, while a parameter of
                // " 1" or "true" does not.
                if (ClientConfig.Current.ClientType == "0" || ClientConfig.Current.ClientType == "1" || ClientConfig.Current.ClientType == "2")
                {
                    if (ClientConfig.Current.SaleMode.ToUpper().Equals("POS"))
                    {
                        // The server lookup runs only when the ClientType and SaleMode tests have
                        // already passed, because it sits inside both ifs.
                        string isOpenFastSale = logService.GetSysParmsValue("IsOpenFastSale");
                        if (!string.IsNullOrWhiteSpace(isOpenFastSale) && isOpenFastSale == "1")
                        {
                            SysMenuModel fastSale_SysMenuModel = new SysMenuModel() { Id = "0837", Name = "EVMETOR.Client.Modules.Sys.FrmFastSale", SubName = "营业功能", DisplayName = "快速销售", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_40 };
                            list.Add(fastSale_SysMenuModel);
                        }
                    }
                }
                #endregion

                #region 微餐厅3客户端
                // This repeats the ClientType test of the earlier block. Because it is a separate
                // block, 0902 lands after the fast-sale entry in list order.
                if (ClientConfig.Current.ClientType != "0")
                {
                    list.Add(new SysMenuModel() { Id = "0902", Name = "EVMETOR.Client.POS.FrmWct3ExceptionOrderManager", SubName = "营业功能", DisplayName = "微餐厅3异常订单管理", ParentId = "0500", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_34 });
                }
                #endregion

                #region 切换模式
                // 0507 uses a bare key without a namespace as its Name. It is added whenever this
                // block's checkout-centre check passes.
                list.Add(new SysMenuModel() { Id = "0507", Name = "ChangeSaleMode", SubName = "营业功能", DisplayName = "切换模式", IsMenuShow = true, ParentId = "0500", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_43 });
                #endregion
            }

            //-----------营业对账---------
            list.Add(new SysMenuModel() { Id = "0510", Name = "EVMETOR.Client.POS.FrmBusinessSheet", SubName = "营业对账", DisplayName = "营业单据查询", ParentId = "0500", IsMenuShow = true, PosFunc = "Y", OpenParameters = "/d", Image = Resources.tb_13 });
            // 0510 and 0916 are added for every terminal type.
            list.Add(new SysMenuModel() { Id = "0916", Name = "EVMETOR.Client.POS.PosMore.FrmAccountManager", SubName = "营业对账", DisplayName = "交班", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", PosFunc = "Y", Image = Resources.tb_09 });
            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
            {
                // 0506 is withheld only from checkout-centre terminals.
                list.Add(new SysMenuModel() { Id = "0506", Name = "EVMETOR.Client.Modules.Sys.FrmDaySumUp", SubName = "营业对账", DisplayName = "营业日结", ParentId = "0500", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_15 });
            }
            // Entry 0817 is added only when EnableCheckAccount is exactly "0". A null or empty
            // value, or any other value such as "1", leaves it out.
            string isCheckAccount=logService.GetSysParmsValue("EnableCheckAccount");
            if (!string.IsNullOrEmpty(isCheckAccount) && isCheckAccount.Equals("0"))
            {
                list.Add(new SysMenuModel() { Id = "0817", SubName = "营业对账", DisplayName = "门店对账", Name = "EVMETOR.CheckAccount.Forms.FrmBranchCheckBill", ParentId = "0500", OpenParameters = "/d", Order = 10, IsOnline = true, Image = Resources.tb_17 });
            }
            // 0514 needs both food-plaza flags off, unlike most checks here, which test only one
            // of them.
            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter && !ClientConfig.Current.IsFoodPlazaBranch)
            {
                list.Add(new SysMenuModel() { Id = "0514", DisplayName = "收银缴款", SubName = "营业对账", Name = "EVMETOR.Client.POS.Handlers.HandInManageHandler", ParentId = "0500", OpenParameters = "/d", Image = Resources.tb_30 });
            }

            //--------------消费查询报表--------------
            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
            {
                // Within the reports, 0708 is the only one tied to table sale mode. It uses the
                // same case-insensitive SaleMode test as GetSubMenu.
                if (ClientConfig.Current.SaleMode.ToUpper() == "TABLE")
                {
                    list.Add(new SysMenuModel() { Id = "0708", SubName = "营业报表", DisplayName = "当前台况统计", Name = "EVMETOR.Client.POS.ManagerQuery.FrmTableInfoQueryRpt", ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_41 });
                }
                // Reports 98 and 99 set both ManagerGrant and IsOnline true. The other reports in
                // this block leave both unset, except 0731, which sets ManagerGrant, and 0931,
                // which sets IsOnline false.
                list.Add(new SysMenuModel() { Id = "98", ManagerGrant = true, SubName = "营业报表", DisplayName = "订货管理报表", Name = "EVMETOR.Client.POS.ManagerQuery.FrmOrderManageRpt", IsCoverForm = true, IsOnline = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_11 });
                list.Add(new SysMenuModel() { Id = "0707", SubName = "营业报表", DisplayName = "来电信息", Name = "EVMETOR.Client.POS.ManagerQuery.FrmTelReceiveRpt", IsCoverForm = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_19 });
                list.Add(new SysMenuModel() { Id = "0701", SubName = "营业报表", DisplayName = "消费查询", Name = "EVMETOR.Client.POS.ManagerQuery.FrmConsumptionRpt", IsCoverForm = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_42 });
                list.Add(new SysMenuModel() { Id = "0702", SubName = "营业报表", DisplayName = "收银查询", Name = "EVMETOR.Client.POS.ManagerQuery.FrmCashRpt", IsCoverForm = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_43 });
                list.Add(new SysMenuModel() { Id = "0703", SubName = "营业报表", DisplayName = "综合营业查询", Name = "EVMETOR.Client.POS.ManagerQuery.FrmBusAnalysisRpt", IsCoverForm = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_44 });
                list.Add(new SysMenuModel() { Id = "0704", SubName = "营业报表", DisplayName = "退项查询", Name = "EVMETOR.Client.POS.ManagerQuery.FrmDishBackRpt", IsCoverForm = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_45 });

                list.Add(new SysMenuModel() { Id = "0705", SubName = "营业报表", DisplayName = "折让券使用查询", Name = "EVMETOR.Client.POS.ManagerQuery.FrmDiscountUseRpt", IsCoverForm = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_46 });

                list.Add(new SysMenuModel() { Id = "99", ManagerGrant = true, SubName = "营业报表", DisplayName = "订货情况查询", Name = "EVMETOR.Client.POS.ManagerQuery.FrmProceedRpt", IsCoverForm = true, IsOnline = true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_48 });

                #region 存酒服务
                if (ClientConfig.Current.EnableSaveWine)
                {
                    list.Add(new SysMenuModel() { Id = "0731", ManagerGrant = true, SubName = "营业报表", DisplayName = "存酒情况统计", Name = "EVMETOR.Client.POS.ManagerQuery.FrmStoringWineRpt", IsCoverForm =true, ParentId = "0500", OpenParameters = "/d", PosFunc = "Y", Order = 1, Image = Resources.tb_48 });
                }
                #endregion

                // 0931 uses a bare Name with no namespace and Order 2, while the other reports in
                // this block use Order 1.
                list.Add(new SysMenuModel() { Id = "0931", SubName = "营业报表", DisplayName = "餐桌营业查询", Name = "TableBusinessRpt", IsCoverForm = true, ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", PosFunc = "Y", Order = 2, IsOnline=false, Image = Resources.tb_07 });
            }

            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
            {
                // This block is withheld from checkout-centre terminals as a whole.
                list.Add(new SysMenuModel() { Id = "0513", SubName = "营业设置", DisplayName = "品项定位", Name = "EVMETOR.Client.POS.PosMore.FrmDishSeriesPosition", ParentId = "0500", OpenParameters = "/d", IsCoverForm = true, Image = Resources.tb_45 });

                // A second ISysParameterService proxy is created here with
                // ClientConfig.Current.ServerAddress passed in, instead of reusing logService, so
                // branch_memo_cp is read through this explicitly addressed proxy.
                ISysParameterService logServiceNew = ServiceProxy.Create<ISysParameterService>(ClientConfig.Current.ServerAddress);
                string branch_memo_order = logServiceNew.GetSysParmsValue("branch_memo_cp");
                // 0519 appears only when branch_memo_cp is exactly "1". It is also the only entry
                // in this block with ManagerGrant true.
                if (!string.IsNullOrEmpty(branch_memo_order) && branch_memo_order.Equals("1"))
                {
                    list.Add(new SysMenuModel() { Id = "0519", Name = "EVMETOR.Client.Modules.PracticeRelation.FrmRelationMain", SubName = "营业设置", DisplayName = "做法加料维护", ParentId = "0500", OpenParameters = "/d", IsOnline = true, ManagerGrant = true, Order = 8, Image = Resources.tb_07 });
                }
                list.Add(new SysMenuModel() { Id = "0806", SubName = "营业设置", Name = "EVMETOR.Client.Modules.Dish.FrmDishCardManagercs", IsCoverForm = true, DisplayName = "推荐品项", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_11 });

                list.Add(new SysMenuModel() { Id = "0807", SubName = "营业设置", Name = "EVMETOR.Client.Modules.Sys.FrmTableInfo", DisplayName = "餐桌资料", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", IsDialog = false, Image = Resources.tb_31 });
                list.Add(new SysMenuModel() { Id = "0101", SubName = "营业设置", Name = "EVMETOR.Client.Modules.Dish.FrmDishList", DisplayName = "品项资料", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_11 });
                // Only ClientType "1" gets 0809. "0", "2" and any other value skip it.
                if (ClientConfig.Current.ClientType == "1")
                {
                    list.Add(new SysMenuModel() { Id = "0809", SubName = "营业设置", Name = "EVMETOR.Client.Modules.Sys.Table.FrmReserveSetting", DisplayName = "预订设置", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_11 });
                }
            }

            #region 费用类型
            // 0802, 0512, 0511 and 10 share the checkout-centre gate and the same SubName as 0515
            // below.
            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
            {
                list.Add(new SysMenuModel() { Id = "0802", SubName = "其他管理", Name = "EVMETOR.Client.Modules.Sys.FrmExpensManager", IsCoverForm = true, DisplayName = "费用类型", ParentId = "0500", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_07 });
                list.Add(new SysMenuModel() { Id = "0512", SubName = "其他管理", DisplayName = "费用支出", Name = "EVMETOR.Client.POS.PosMore.FrmExpensFlow", ParentId = "0500", OpenParameters = "/d", IsCoverForm = true, Image = Resources.tb_17 });
                list.Add(new SysMenuModel() { Id = "0511", SubName = "其他管理", DisplayName = "非营业收入", Name = "EVMETOR.Client.POS.PosMore.FrmUOther", ParentId = "0500", OpenParameters = "/d", IsCoverForm = true, Order = 2, Image = Resources.tb_19 });
                // Entry 10 sets ManagerGrant false and Order 8, while the other three in this
                // block set neither.
                list.Add(new SysMenuModel() { Id = "10", SubName = "其他管理", DisplayName = "发票/礼券发放", Name = "EVMETOR.Client.POS.Handlers.GiftExtendTypeHandler", ParentId = "0500", OpenParameters = "/d", ManagerGrant = false, Order = 8, Image = Resources.tb_43 });
            }
            #endregion

            #region 备用金管理
            // 0515 is gated on the branch flag, not the checkout-centre flag, so a checkout-centre
            // terminal keeps it and a food-plaza branch loses it.
            if (!ClientConfig.Current.IsFoodPlazaBranch)
            {
                list.Add(new SysMenuModel() { Id = "0515", SubName = "其他管理", DisplayName = "备用金管理", Name = "EVMETOR.Client.POS.PosMore.FrmStandbyMoneyManage", ParentId = "0500", OpenParameters = "/d", IsCoverForm = true, Image = Resources.tb_30 });
            }
            #endregion

            // Root of the stock group, with an empty Name and no ParentId. Every entry from 0602
            // through 0647 below names it as parent.
            list.Add(new SysMenuModel() { Id = "0600", Name = "", DisplayName = "库存管理", IsMenuShow = true });

            // The stock entries are added with no configuration check, so every terminal type gets
            // the same stock menu. Most of them set IsDialog false and IsOnline true.
            list.Add(new SysMenuModel() { Id = "0602", Name = "EVMETOR.Client.Modules.Stm.FrmSheetChainList", SubName = "配送管理", DisplayName = "要货单", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsDialog = false, IsOnline = true, Image = Resources.tb_11 });
            list.Add(new SysMenuModel() { Id = "0625", Name = "EVMETOR.Client.Modules.Stm.FrmSheetEnterOrderList", SubName = "配送管理", IsDialog = false, DisplayName = "直拨订单", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_45 });
            list.Add(new SysMenuModel() { Id = "0603", Name = "EVMETOR.Client.Modules.Stm.FrmSheetReceiptCheckList", SubName = "配送管理", DisplayName = "收货单", ParentId = "0600", IsDialog = false, IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_15 });
            list.Add(new SysMenuModel() { Id = "0604", Name = "EVMETOR.Client.Modules.Stm.FrmSheetReturnList", SubName = "配送管理", IsDialog = false, DisplayName = "配送退货", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_19 });
            list.Add(new SysMenuModel() { Id = "0644", Name = "EVMETOR.Client.Modules.Stm.FrmSheetDirectReturnOrderList", SubName = "配送管理", IsDialog = false, DisplayName = "直拨退货单", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_46 });
            list.Add(new SysMenuModel() { Id = "0623", Name = "EVMETOR.Client.Modules.Stm.FrmSheetMoveList", SubName = "配送管理", IsDialog = false, DisplayName = "店间调拨", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_42 });

            list.Add(new SysMenuModel() { Id = "0607", Name = "EVMETOR.Client.Modules.Stm.FrmSheetPdList", SubName = "库存管理", IsDialog = false, DisplayName = "盘点单", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_17 });
            list.Add(new SysMenuModel() { Id = "0610", Name = "EVMETOR.Client.Modules.Stm.FrmSheetVoucherOutStockList", SubName = "库存管理", IsDialog = false, DisplayName = "出库单", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_41 });
            list.Add(new SysMenuModel() { Id = "0619", Name = "EVMETOR.Client.Modules.Stm.FrmSheetEnterStockList", SubName = "库存管理", IsDialog = false, DisplayName = "直购入库", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_43 });
            list.Add(new SysMenuModel() { Id = "0621", Name = "EVMETOR.Client.Modules.Stm.FrmSheetBackStockList", SubName = "库存管理", IsDialog = false, DisplayName = "直购退货", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_44 });
            list.Add(new SysMenuModel() { Id = "0630", Name = "EVMETOR.Client.Modules.Stm.FrmSheetProcessStockInList", SubName = "库存管理", IsDialog = false, DisplayName = "加工入库", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_48 });
            list.Add(new SysMenuModel() { Id = "0646", Name = "EVMETOR.Client.Modules.Stm.FrmSubWarehouseTranseferList", SubName = "库存管理", DisplayName = "转仓单", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsDialog = false, IsOnline = true, Image = Resources.tb_30 });
            list.Add(new SysMenuModel() { Id = "0613", Name = "EVMETOR.Client.Modules.Reports.FrmBranchStockSelect", SubName = "库存管理", DisplayName = "门店库存", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_13 });
            // 0723 uses a bare report key as its Name, like the ReportQuery and 0729 entries
            // further down, even though its parent is 0600.
            list.Add(new SysMenuModel() { Id = "0723", Name = "SheetEnterStockListRpt", SubName = "库存管理", DisplayName = "直购入库查询", ParentId = "0600", IsMenuShow = true, IsOnline = true, Image = Resources.tb_19 });

            //3、库存设置 
            list.Add(new SysMenuModel() { Id = "0601", Name = "EVMETOR.Client.Modules.Stm.FrmDeptManager", SubName = "库存设置", DisplayName = "部门管理", ParentId = "0600", IsMenuShow = true, IsCoverForm = true, OpenParameters = "/d", Image = Resources.tb_09 });
            // 0633 and 0643 are the two stock-settings entries marked IsOnline. 0601, 0611, 0645
            // and 0647 leave it unset.
            list.Add(new SysMenuModel() { Id = "0633", Name = "EVMETOR.Client.Modules.Stm.FrmStockPriceAdjust", SubName = "库存设置", IsDialog = false, DisplayName = "库存价调整", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_15 });
            list.Add(new SysMenuModel() { Id = "0643", Name = "EVMETOR.Client.Modules.Stm.FrmProviderManager", SubName = "库存设置", IsDialog = false, DisplayName = "供应商管理", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", IsOnline = true, Image = Resources.tb_17 });
            list.Add(new SysMenuModel() { Id = "0611", Name = "EVMETOR.Client.Modules.Dish.FrmDishBurdening", SubName = "库存设置", DisplayName = "品项配方", ParentId = "0600", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0645", Name = "EVMETOR.Client.Modules.Stm.FrmSubWarehouseManager", SubName = "库存设置", DisplayName = "仓库管理", ParentId = "0600", IsMenuShow = true, IsCoverForm = true, Image = Resources.tb_31 });
            list.Add(new SysMenuModel() { Id = "0647", Name = "EVMETOR.Client.Modules.Stm.FrmDefaultWarehouseSet", SubName = "库存设置", DisplayName = "物料默认仓库设置", ParentId = "0600", IsMenuShow = true, IsCoverForm = true, Image = Resources.tb_17 });

            // These six reports name "ReportQuery" as their parent, a text ParentId rather than a
            // numeric Id; no entry built here has that Id.
            list.Add(new SysMenuModel() { Id = "0709", Name = "ConsumptionRpt", SubName = "营业报表", DisplayName = "销售查询", IsMenuShow = true, ParentId = "ReportQuery", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0710", Name = "CashQueryRpt", SubName = "营业报表", DisplayName = "收银查询", IsMenuShow = true, ParentId = "ReportQuery", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_09 });
            list.Add(new SysMenuModel() { Id = "0711", Name = "SaleFlowQueryRpt", SubName = "营业报表", DisplayName = "流水查询", IsMenuShow = true, ParentId = "ReportQuery", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_11 });
            list.Add(new SysMenuModel() { Id = "0713", Name = "SeriesSaleAnalysisRpt", SubName = "营业报表", DisplayName = "品项销售分析", IsMenuShow = true, ParentId = "ReportQuery", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_13 });
            list.Add(new SysMenuModel() { Id = "0714", Name = "SaleCashAnalysisRpt", SubName = "营业报表", DisplayName = "销售收银综合统计", IsMenuShow = true, ParentId = "ReportQuery", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_15 });
            list.Add(new SysMenuModel() { Id = "0712", Name = "ComprehensiveBusAnalysisRpt", SubName = "营业报表", DisplayName = "综合营业分析", ParentId = "ReportQuery", IsMenuShow = true, IsOnline = true, Image = Resources.tb_07 });

            // 0729 is both a heading, with an empty Name, and a parent: the fifteen entries that
            // follow, ending with 0930, name it as their ParentId.
            list.Add(new SysMenuModel() { Id = "0729", Name = "", SubName = "其他报表", DisplayName = "更多报表", IsMenuShow = true, Image = Resources.tb_17 });
            list.Add(new SysMenuModel() { Id = "0715", Name = "SeriesPromotionRpt", SubName = "其他报表", DisplayName = "品项促销查询", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_19 });
            list.Add(new SysMenuModel() { Id = "0716", Name = "SalesRankingRpt", SubName = "其他报表", DisplayName = "品项销售排行", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_30 });
            list.Add(new SysMenuModel() { Id = "0717", Name = "SalesCommissionsRpt", SubName = "其他报表", DisplayName = "品项销售提成", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_31 });
            list.Add(new SysMenuModel() { Id = "0718", Name = "EVMETOR.Client.Modules.Reports.FrmHandOverQuery", SubName = "其他报表", DisplayName = "交班记录查询", ParentId = "0729", IsMenuShow = true, IsOnline = true, OpenParameters = "/d", Image = Resources.tb_32 });
            list.Add(new SysMenuModel() { Id = "0719", Name = "TimeBusAnalysisRpt", SubName = "其他报表", DisplayName = "时段分析", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_33 });

            list.Add(new SysMenuModel() { Id = "0720", Name = "DailyBusinessStatisticsRpt", SubName = "其他报表", DisplayName = "日营业情况统计", IsMenuShow = true, ParentId = "0729", OpenParameters = "/d", IsOnline = true, Image = Resources.tb_34 });
            list.Add(new SysMenuModel() { Id = "0721", Name = "DishCpMemoRpt", SubName = "其他报表", DisplayName = "做法加价查询", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_40 });
            list.Add(new SysMenuModel() { Id = "0722", Name = "ReturnCheckoutRpt", SubName = "其他报表", DisplayName = "反结账查询", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_41 });
            list.Add(new SysMenuModel() { Id = "0724", Name = "NewDeliveryInquiryRep", SubName = "其他报表", DisplayName = "外送情况查询报表", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_42 });
            list.Add(new SysMenuModel() { Id = "0725", Name = "StockBillInquiryRep", SubName = "其他报表", DisplayName = "门店库存单据查询", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_43 });
            list.Add(new SysMenuModel() { Id = "0726", Name = "DayBysubessData", SubName = "其他报表", DisplayName = "门店当日营业统计", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_44 });
            list.Add(new SysMenuModel() { Id = "0727", Name = "EVMETOR.Client.Modules.Reports.FrmMemberCostQuery", SubName = "其他报表", DisplayName = "门店会员查询报表", ParentId = "0729", IsMenuShow = true, IsOnline = true, OpenParameters = "/d", Image = Resources.tb_07 });
            list.Add(new SysMenuModel() { Id = "0728", Name = "OnlineBusinessData", SubName = "其他报表", DisplayName = "线上（移动）业务对账报表", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_45 });
            list.Add(new SysMenuModel() { Id = "0730", Name = "IntegralCostData", SubName = "其他报表", DisplayName = "积分消费报表", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_46 });

            list.Add(new SysMenuModel() { Id = "0930", Name = "ImportAndExportData", SubName = "其他报表", DisplayName = "进销存报表", ParentId = "0729", IsMenuShow = true, IsOnline = true, Image = Resources.tb_48 });

            #region 门店参数
            // Settings under 0800 split on ClientType. "0" or "1" get the full parameter,
            // password, card, log and add-on set; every other value, including "2", gets only
            // 0825, 0505, 0508, 0509, 0812, 0811 and, optionally, 0840.
            if (ClientConfig.Current.ClientType == "0" || ClientConfig.Current.ClientType == "1")
            {
                if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    // In this branch 0825 is withheld from checkout-centre terminals, whereas the
                    // else branch adds it without that check.
                    list.Add(new SysMenuModel() { Id = "0825", SubName = "参数设置", DisplayName = "营业模式设置", Name = "EVMETOR.Client.Modules.Sys.FrmBusinessModeSetting", ParentId = "0800", OpenParameters = "/d", Order = 1, IsDialog = false, ManagerGrant = false, PosFunc = "N" ,IsCoverForm=true, Image = Resources.tb_45 });
                }
                // 0505, 0508, 0509 and 0820 are added for every terminal in this branch, including
                // checkout centres. All four set Order 1 and IsCoverForm.
                list.Add(new SysMenuModel() { Id = "0505", SubName = "参数设置", DisplayName = "营业参数", Name = "EVMETOR.Client.POS.PosMore.FrmSettingForPOSBusiness", ParentId = "0800", OpenParameters = "/d", Order = 1,IsCoverForm=true, Image = Resources.tb_45 });
                list.Add(new SysMenuModel() { Id = "0508", SubName = "参数设置", DisplayName = "外设参数", Name = "EVMETOR.Client.POS.PosMore.FrmSettingForPOSHardware", ParentId = "0800", OpenParameters = "/d",Order = 1,IsCoverForm=true, Image = Resources.tb_46 });
                list.Add(new SysMenuModel() { Id = "0509", SubName = "参数设置", DisplayName = "小票参数", Name = "EVMETOR.Client.POS.PosMore.FrmSettingForPOSBillSetting", ParentId = "0800", OpenParameters = "/d", Order = 1, IsCoverForm = true, Image = Resources.tb_48 });
                list.Add(new SysMenuModel() { Id = "0820", Order = 1, Name = "EVMETOR.Client.Modules.Sys.FrmMobilePaySetting", SubName = "参数设置", DisplayName = "移动支付", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d",IsCoverForm=true, Image = Resources.tb_40 });
                if(!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    // Both choices use Id 0803, so exactly one kitchen-print entry is added.
                    // EnableMultCdt only decides whether its Name is FrmKitchenPrintSetting or
                    // FrmKitchenPrintSettingNew.
                    if (!ClientConfig.Current.EnableMultCdt)
                    {
                        list.Add(new SysMenuModel() { Id = "0803", Order = 1, Name = "EVMETOR.Client.Modules.Sys.FrmKitchenPrintSetting", SubName = "参数设置", DisplayName = "厨房打印设置", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_41 });
                    }
                    else
                    {
                        list.Add(new SysMenuModel() { Id = "0803", Order = 1, Name = "EVMETOR.Client.Modules.Sys.FrmKitchenPrintSettingNew", SubName = "参数设置", DisplayName = "厨房打印设置", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_41 });
                    }
                    list.Add(new SysMenuModel() { Id = "0813", Order = 1, Name = "EVMETOR.Client.Modules.Sys.FrmDishOutSetting", SubName = "参数设置", DisplayName = "出品参数", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_42 });
                    list.Add(new SysMenuModel() { Id = "0816", Order = 1, Name = "EVMETOR.Client.Common.FrmScanCodeSaleSetting", SubName = "参数设置", DisplayName = "扫码销售", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_33 });
                }

                #region 修改密码
                // 0805 and 0808 are added for ClientType "0" or "1" whatever the food-plaza flags
                // are.
                list.Add(new SysMenuModel() { Id = "0805", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmOperChangePwd", SubName = "系统设置", DisplayName = "修改密码", ParentId = "0800", IsMenuShow = true, IsOnline = true, OpenParameters = "/d", Image = Resources.tb_15 });
                #endregion

                #region 卡片功能
                list.Add(new SysMenuModel() { Id = "0808", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmEmpCardSetting", SubName = "系统设置", DisplayName = "员工卡设置", ParentId = "0800", IsOnline = true, IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_19 });
                // 0810 requires EnableTJSmartTable in addition to ClientType "0" or "1", and it is
                // marked ManagerGrant true.
                if (ClientConfig.Current.EnableTJSmartTable)
                {
                    list.Add(new SysMenuModel() { Id = "0810", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmTJLXWriteCard", SubName = "系统设置", DisplayName = "天津联信写卡", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = true, Image = Resources.tb_32 });
                }
                #endregion

                #region 系统日志
                list.Add(new SysMenuModel() { Id = "0812", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmSystemLog", SubName = "系统管理", DisplayName = "系统日志", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_11 });
                #endregion

                #region 系统公告
                list.Add(new SysMenuModel() { Id = "0811", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmAffiche", SubName = "系统管理", DisplayName = "系统公告查询", ParentId = "0800", IsMenuShow = true, IsOnline = true, OpenParameters = "/d", Image = Resources.tb_13 });
                #endregion

                if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    #region 附加产品启用设置
                    // 0840 and 0896 share the checkout-centre gate with 0814 and 0901 below.
                    list.Add(new SysMenuModel() { Id = "0840", Order = 9, Name = "EVMETOR.Client.Modules.Sys.FrmOtherProductSetting", SubName = "附加功能", DisplayName = "附加产品启用设置", ParentId = "0800", IsMenuShow = true, IsDialog = false, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_15 });
                    #endregion

                    #region 外卖菜品绑定
                    list.Add(new SysMenuModel() { Id = "0896", Order = 9, Name = "EVMETOR.Client.POS.FrmTakeAwayDishBind", SubName = "附加功能", DisplayName = "外卖菜品绑定", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", ManagerGrant = true, Image = Resources.tb_17 });
                    #endregion

                    #region 口碑服务
                    // Reads IsWXScanCodeOrder from HidePara.ini under the Data folder of the
                    // startup path, passing "true" as the third argument. The value is lower-cased
                    // before the comparison, so "TRUE" counts. 0814 is added when that value is
                    // true or when Is_OpenMicro or IsOpenSaoMa is set.
                    string showKB = IniFileHelper.GetLocalSysParam("para", "IsWXScanCodeOrder", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                    if (ClientConfig.Current.Is_OpenMicro || ClientConfig.Current.IsOpenSaoMa||showKB.ToLower()=="true")
                    {
                        list.Add(new SysMenuModel() { Id = "0814", Order = 9, Name = "EVMETOR.Client.Modules.Sys.FrmNewWXScanCodeSetting", SubName = "附加功能", DisplayName = "线上点餐", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_43 });
                    }

                    // EnableKB alone decides whether 0901 is added, independent of the three
                    // conditions above.
                    if (ClientConfig.Current.EnableKB)
                    {
                        list.Add(new SysMenuModel() { Id = "0901", Order = 9, Name = "EVMETOR.KBOrderServices.FrmKBSetting", SubName = "附加功能", DisplayName = "口碑点餐", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_30 });
                    }
                    #endregion
                }
            }
            else
            {
                // Used for any ClientType other than "0" or "1". Here 0825 is added without the
                // checkout-centre test the other branch applies, and none of the password, card,
                // kitchen-print, 0814 or 0901 entries are added.
                list.Add(new SysMenuModel() { Id = "0825", SubName = "参数设置", DisplayName = "营业模式设置", Name = "EVMETOR.Client.Modules.Sys.FrmBusinessModeSetting", ParentId = "0800", OpenParameters = "/d", Order = 1, IsDialog = false, ManagerGrant = false, PosFunc = "N" ,IsCoverForm=true, Image = Resources.tb_45 });
                list.Add(new SysMenuModel() { Id = "0505", SubName = "参数设置", DisplayName = "营业参数", Name = "EVMETOR.Client.POS.PosMore.FrmSettingForPOSBusiness", ParentId = "0800", OpenParameters = "/d", Order = 1,IsCoverForm=true, Image = Resources.tb_45 });
                list.Add(new SysMenuModel() { Id = "0508", SubName = "参数设置", DisplayName = "外设参数", Name = "EVMETOR.Client.POS.PosMore.FrmSettingForPOSHardware", ParentId = "0800", OpenParameters = "/d",Order = 1,IsCoverForm=true, Image = Resources.tb_46 });
                list.Add(new SysMenuModel() { Id = "0509", SubName = "参数设置", DisplayName = "小票参数", Name = "EVMETOR.Client.POS.PosMore.FrmSettingForPOSBillSetting", ParentId = "0800", OpenParameters = "/d", Order = 1, IsCoverForm = true, Image = Resources.tb_48 });

                #region 系统日志
                list.Add(new SysMenuModel() { Id = "0812", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmSystemLog", SubName = "系统管理", DisplayName = "系统日志", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_11 });
                #endregion
                #region 系统公告
                list.Add(new SysMenuModel() { Id = "0811", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmAffiche", SubName = "系统管理", DisplayName = "系统公告查询", ParentId = "0800", IsMenuShow = true, IsOnline = true, OpenParameters = "/d", Image = Resources.tb_13 });
                #endregion
                #region 附加产品启用设置
                // 0840 is the only entry in this branch gated by the checkout-centre flag.
                if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    list.Add(new SysMenuModel() { Id = "0840", Order = 9, Name = "EVMETOR.Client.Modules.Sys.FrmOtherProductSetting", SubName = "附加功能", DisplayName = "附加产品启用设置", ParentId = "0800", IsMenuShow = true, IsDialog = false, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_15 });
                }
                #endregion
            }
            #endregion

            // 0804 is added for every terminal, after the ClientType-specific settings. The 0800
            // root that all of these settings name as parent is added only on the next line.
            list.Add(new SysMenuModel() { Id = "0804", Order = 3, Name = "EVMETOR.Client.Modules.Sys.FrmSysDogReg", SubName = "系统设置", DisplayName = "系统注册", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_09 });

            //-----------系统管理---------
            list.Add(new SysMenuModel() { Id = "0800", Order = 2, Name = "", DisplayName = "系统管理", IsMenuShow = true });
            // 0801 and the root above are added in every configuration.
            list.Add(new SysMenuModel() { Id = "0801", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmCompanyInfo", SubName = "系统管理", DisplayName = "餐厅信息", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_07 });

            #region 微餐厅3设置
            // 0830 needs ClientType exactly "1" and a terminal that is not a checkout centre.
            if (ClientConfig.Current.ClientType == "1")
            {
                if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                {
                    list.Add(new SysMenuModel() { Id = "0830", Order = 9, SubName = "附加功能", Name = "EVMETOR.Client.POS.FrmWctTypeSelect", DisplayName = "微餐厅3设置", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = true, Image = Resources.tb_40 });
                }
            }
            #endregion

            // sValueView stays "false" unless the ini file exists and the read returns "true" in
            // some casing.
            string sValueView = "false";
            string IniPath = Application.StartupPath + "\\Data\\HidePara.ini";
            // When HidePara.ini is absent, IsDraviVioUpdatePwd is written as "false" and the local
            // value stays "false", so 0895 is not added on that call.
            if (!System.IO.File.Exists(IniPath))
            {
                IniFileHelper.SetLocalSysParam("para", "IsDraviVioUpdatePwd", "false", IniPath);
            }
            else
            {
                sValueView = IniFileHelper.GetLocalSysParam("para", "IsDraviVioUpdatePwd", "false", IniPath);
            }
            // The value is lower-cased before the comparison, so "True" or "TRUE" in the file adds
            // 0895.
            if (sValueView.ToLower() == "true")
            {
                SysMenuModel menu = new SysMenuModel() { Id = "0895", Order = 3,IsOnline=true, Name = "EVMETOR.Client.Modules.Sys.FrmDbSetting", SubName = "系统设置", DisplayName = "数据库设置", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_15 };
                list.Add(menu);
            }

            // IsViewPara follows the same pattern for IsOpenInvoicePara and defaults to "false".
            string IsViewPara = "false";
            // The file check is repeated for the second key. If the earlier write has created the
            // file by this point, this branch reads IsOpenInvoicePara instead of writing it.
            if (!System.IO.File.Exists(IniPath))
            {
                IniFileHelper.SetLocalSysParam("para", "IsOpenInvoicePara", "false", IniPath);
            }
            else
            {
                IsViewPara = IniFileHelper.GetLocalSysParam("para", "IsOpenInvoicePara", "false", IniPath);
            }

            // Unlike the IsDraviVioUpdatePwd check, this comparison is case-sensitive: only the
            // exact text "true" adds 0898, and "True" leaves it out.
            if (IsViewPara == "true")
            {
                SysMenuModel menu = new SysMenuModel() { Id = "0898", Order = 9, Name = "EVMETOR.Client.FrmAbout", SubName = "附加功能", DisplayName = "发票设置", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_40 };
                list.Add(menu);
            }

            #region 本地数据库管理
            // ClientType "0" gets only 0815 from this if/else. The #endregion directive between
            // the if block and the else does not separate them, so the else runs for every other
            // ClientType.
            if (ClientConfig.Current.ClientType == "0")
            {
                SysMenuModel menu = new SysMenuModel() { Id = "0815", Order = 2, Name = "EVMETOR.Client.Modules.Sys.FrmDataBaseManage", SubName = "系统管理", DisplayName = "本地数据库管理", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_17 };
                list.Add(menu);
            }
            #endregion

            else
            {
                #region KZ
                // 0831 needs IsOpenKZ, a terminal that is not a checkout centre, and a ClientType
                // other than "0".
                if (ClientConfig.Current.IsOpenKZ)
                {
                    if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
                    {
                        list.Add(new SysMenuModel() { Id = "0831", Order = 9, Name = "KZManager", SubName = "附加功能", DisplayName = "客至管理", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_32 });

                    }

                }
                #endregion

                // Within the else, this test narrows to ClientType "1". 0835 is therefore never
                // added for "0" and is skipped for "2" and any other value.
                if (ClientConfig.Current.ClientType == "1")
                {
                    list.Add(new SysMenuModel() { Id = "0835", Order = 3, Name = "EVMETOR.Client.POS.FrmRedMarketingSetting", SubName = "系统设置", DisplayName = "员工红包方案", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_30 });
                }
            }

            // Each add-on entry in this block is tied to a single ClientConfig flag, and all of
            // them are withheld from checkout-centre terminals.
            if (!ClientConfig.Current.IsFoodPlazaCheckoutCenter)
            {
                #region OPen KZ
                if (ClientConfig.Current.IsOPenKZVip)
                {
                    list.Add(new SysMenuModel() { Id = "0991", Order = 9, Name = "KzFunction", SubName = "附加功能", DisplayName = "客至功能", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_30 });
                }
                #endregion

                #region 移动POS客户端2.0
                // 0899 sets IsDialog true, while 0992 below sets IsCoverForm. They are gated by
                // separate flags, so both can appear together.
                if (ClientConfig.Current.Is_MobilePos)
                {
                    list.Add(new SysMenuModel() { Id = "0899", Order = 9, Name = "EVMETOR.MobilePos.Forms.FrmMain", SubName = "附加功能", DisplayName = "移动POS设置", ParentId = "0800", IsDialog = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_40 });
                }
                #endregion
                #region 移动POS客户端3.0
                if (ClientConfig.Current.Is_MobilePos3)
                {
                    list.Add(new SysMenuModel() { Id = "0992", Order = 9, Name = "MobileShop", SubName = "附加功能", DisplayName = "移动POS3设置", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_32 });
                }
                #endregion

            }

            #region 远程协助申请
            // The entries from 0890 to the end are added for every terminal, whatever the
            // ClientType and food-plaza flags.
            list.Add(new SysMenuModel() { Id = "0890", Order = 9, SubName = "附加功能", Name = "StartBW8", DisplayName = "远程协助申请", ParentId = "0800", IsCoverForm = true, IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_31 });
            #endregion

            // 0832 and 0838 are among the few entries in this method that set IsDialog true.
            list.Add(new SysMenuModel() { Id = "0832", Order = 3, Name = "EVMETOR.Client.Modules.Sys.FrmBSWeb", SubName = "系统设置", DisplayName = "门店后台", ParentId = "0800", IsDialog = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_31 });

            list.Add(new SysMenuModel() { Id = "0838", Order = 2, Name = "EVMETOR.Client.FrmFuncEnvironmentCheck", SubName = "系统管理", DisplayName = "环境检测", ParentId = "0800", IsDialog = true, IsMenuShow = true, OpenParameters = "/d", Image = Resources.tb_32 });

            #region 扫码登录授权
            list.Add(new SysMenuModel() { Id = "0855", Order = 3, Name = "EVMETOR.Client.Modules.Sys.FrmGenerateQrCode", SubName = "系统设置", DisplayName = "扫码登录授权", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_33 });
            #endregion

            // 0892 is the one system-management entry here marked ManagerGrant true. 0897 below
            // sets it false explicitly.
            list.Add(new SysMenuModel() { Id = "0892", Order = 2, Name = "EVMETOR.Client.Regist.FrmClientRegisterNew", SubName = "系统管理", DisplayName = "初始化向导", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", ManagerGrant = true, Image = Resources.tb_49 });

            list.Add(new SysMenuModel() { Id = "0897", Order = 2, Name = "EVMETOR.Client.FrmAbout", SubName = "系统管理", DisplayName = "关于本系统", ParentId = "0800", IsMenuShow = true, OpenParameters = "/d", ManagerGrant = false, Image = Resources.tb_34 });

            // The list is returned in insertion order, which depends on the flags above; no
            // sorting by Order happens here.
            return list;
        }

        #endregion
    }
}
