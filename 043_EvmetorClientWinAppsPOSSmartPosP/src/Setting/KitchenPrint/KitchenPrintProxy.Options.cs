/*
 * Exposes the kitchen-printing options as properties backed by named system parameters in
 * SystemParmProxy, so each read reflects the stored value rather than one kept in this object.
 * Most switches are stored as "1"/"0", or "Y"/"N" for the weighing options, in the Npgsysparm
 * collection. A getter looks its key up with a default and refreshes its backing field. A setter
 * first persists through SetValue under the KitchPrint category and mirrors the string into
 * Npgsysparm only on success. The IP printer settings at the end bypass Npgsysparm and use the
 * two-argument GetValue/SetValue overloads.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    public partial class KitchenPrintProxy
    {
       /// <summary>
       /// 一餐一单
       /// </summary>
        public bool IsOneDishOneBill
        {
            // Every read goes back to Npgsysparm with default "0", so the option stays off until
            // the stored string is exactly "1"; any other text, such as "true", also reads as
            // false.
            get
            {
                // The backing field is overwritten on every read, so a value a setter left there
                // lasts only until the next get.
                _isOneDishOneBill = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOneDishOneBill", "0") == "1";
                return _isOneDishOneBill;
            }
            set
            {
                _isOneDishOneBill = value;
                // Persisting comes first: SetValue receives the key, the "1"/"0" text, the fixed
                // arguments -1, null and 0, and the KitchPrint category, and its bool result
                // decides whether the in-memory copy is updated.
                if (SystemParmProxy.SetValue("IsOneDishOneBill", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    // Mirrors the saved text into Npgsysparm so later getters see it. If SetValue
                    // returned false this step is skipped, and the next get returns the old stored
                    // value even though _isOneDishOneBill already holds the new one.
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsOneDishOneBill", value ? "1" : "0");
                }
            }
        }
       
       /// <summary>
       /// 叫号机
       /// </summary>
        public bool IsDishDispatch
        {
            get
            {
                // Same read-through pattern as IsOneDishOneBill under key "IsDishDispatch"; an
                // absent key means off.
                _isDishDispatch = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsDishDispatch", "0") == "1";
                return _isDishDispatch;
            }
            set
            {
                _isDishDispatch = value;
                if (SystemParmProxy.SetValue("IsDishDispatch", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsDishDispatch", value ? "1" : "0");
                }
            }
        }
       
       /// <summary>
       /// 厨打是否打印出品名和金额
       /// </summary>
        public bool IsPrintAmount
        {
            get
            {
                // Example: a stored "1" gives true, while an absent key yields "0" and false, so
                // amounts are not printed by default.
                _isPrintAmount = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsPrintAmount", "0") == "1";
                return _isPrintAmount;
            }
            set
            {
                _isPrintAmount = value;
                if (SystemParmProxy.SetValue("IsPrintAmount", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsPrintAmount", value ? "1" : "0");
                }
            }
        }
       
       /// <summary>
       /// ---合并相同菜品厨打分单
       /// </summary>
        public bool IsMergeSameItemKit
        {
            get
            {
                m_isMergeSameItemKit = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsMergeSameItemKit", "0") == "1";
                return m_isMergeSameItemKit;
            }
            set
            {
                m_isMergeSameItemKit = value;
                // The key passed to SetValue and TrySetValue must stay identical to the one read
                // in the getter; otherwise a saved value would never be read back.
                if (SystemParmProxy.SetValue("IsMergeSameItemKit", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsMergeSameItemKit", value ? "1" : "0");
                }
            }
        }
        
        /// <summary>
        /// ---款式分組厨房，款式相同不拆单打印
        /// </summary>
        public bool IsSameItemKit
        {
            get
            {
                // Reads "IsSameItemKit", a key separate from "IsMergeSameItemKit", so the two
                // switches are stored and toggled independently.
                m_isSameItemKit = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsSameItemKit", "0") == "1";
                return m_isSameItemKit;
            }
            set
            {
                m_isSameItemKit = value;
                if (SystemParmProxy.SetValue("IsSameItemKit", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsSameItemKit", value ? "1" : "0");
                }
            }
        }
        
        #region　--等叫处理项
       /// <summary>
       /// 厨打单独打印等叫处理项
       /// </summary>
        public bool IsPrintWaitItems
        {
            get 
            {
                // Reads "IsPrintWaitItems" with default "0"; separate printing of wait items is
                // off until enabled.
                m_isPrintWaitItems = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsPrintWaitItems", "0") == "1";
                return m_isPrintWaitItems;
            }
            set
            {
                m_isPrintWaitItems = value;
                if (SystemParmProxy.SetValue("IsPrintWaitItems", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsPrintWaitItems", value ? "1" : "0");
                }
            }
        }
        #endregion 
        
        /// <summary>
        /// 转台时，当前已打印的不厨打
        /// </summary>
        public bool IsChangeTableNotPrintItems
        {
            get 
            {
                // Reads key "IsChangeTableNotPrintItems". Its backing field is also written by
                // IsChangeTableNotPrint under another key, so the field holds whichever of the two
                // was last read or set.
                m_isChangeTableNotPrintItems = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsChangeTableNotPrintItems", "0") == "1";
                return m_isChangeTableNotPrintItems;
            }
            set
            {
                m_isChangeTableNotPrintItems = value;
                if (SystemParmProxy.SetValue("IsChangeTableNotPrintItems", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsChangeTableNotPrintItems", value ? "1" : "0");
                }
            }
        }
        
        #region --快上项
        /// <summary>
        /// Follows the "1"/"0" pattern with key "IsHurryUpNotPrintItems" and a default of off; the
        /// getter re-reads the store on every access.
        /// </summary>
        public bool IsHurryUpNotPrintItems
        {
            get 
            {
                m_isHurryUpNotPrintItems = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsHurryUpNotPrintItems", "0") == "1";
                return m_isHurryUpNotPrintItems;
            }
            set 
            {
                m_isHurryUpNotPrintItems = value;
                if (SystemParmProxy.SetValue("IsHurryUpNotPrintItems", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsHurryUpNotPrintItems", value ? "1" : "0");
                }
            }
        }
        #endregion 

        #region --挂起项
        /// <summary>
        /// Same pattern with key "IsHangUpNotPrintItems"; a failed SetValue leaves the stored
        /// value, and therefore the next get, unchanged.
        /// </summary>
        public bool IsHangUpNotPrintItems
        {
            get
            {
                m_isHangUpNotPrintItems = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsHangUpNotPrintItems", "0") == "1";
                return m_isHangUpNotPrintItems;
            }
            set 
            {
                m_isHangUpNotPrintItems = value;
                if (SystemParmProxy.SetValue("IsHangUpNotPrintItems", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsHangUpNotPrintItems", value ? "1" : "0");
                }
            }
        }
        #endregion

        #region --退菜
       /// <summary>
       /// 退菜不厨打ipPrint
       /// </summary>
        public bool IsReturnItemNotKitPrint
        {
            get 
            {
                // Reads "IsReturnItemNotKitPrint". It is independent of IsReturnItemNotManuPrint,
                // so either flag can be on alone.
                m_isReturnItemNotKitPrint = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsReturnItemNotKitPrint", "0") == "1";
                return m_isReturnItemNotKitPrint;
            }
            set
            {
                m_isReturnItemNotKitPrint = value;
                if (SystemParmProxy.SetValue("IsReturnItemNotKitPrint", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsReturnItemNotKitPrint", value ? "1" : "0");
                }
            }
        }
       
       /// <summary>
       /// 退菜不手工厨打
       /// </summary>
        public bool IsReturnItemNotManuPrint
        {
            get 
            {
                // Reads "IsReturnItemNotManuPrint" with default "0".
                m_isReturnItemNotManuPrint = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsReturnItemNotManuPrint", "0") == "1";
                return m_isReturnItemNotManuPrint;
            }
            set
            {
                m_isReturnItemNotManuPrint = value;
                if (SystemParmProxy.SetValue("IsReturnItemNotManuPrint", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsReturnItemNotManuPrint", value ? "1" : "0");
                }
            }
        }
        #endregion

        #region --转台
       /// <summary>
       /// 转台不厨打
       /// </summary>
        public bool IsChangeTableNotPrint
        {
            get 
            {
                // Shares m_isChangeTableNotPrintItems with IsChangeTableNotPrintItems but reads
                // its own key, "IsChangeTableNotPrint". Each getter still returns its own key's
                // value, because only the field is shared and each get overwrites it.
                m_isChangeTableNotPrintItems = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsChangeTableNotPrint", "0") == "1";
                return m_isChangeTableNotPrintItems;
            }
            set
            {
                m_isChangeTableNotPrintItems = value;
                if (SystemParmProxy.SetValue("IsChangeTableNotPrint", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsChangeTableNotPrint", value ? "1" : "0");
                }
            }
        }
        #endregion
        
        /// <summary>
        /// 是否厨打加菜
        /// </summary>
        public bool IsAddDeskDish
        {
            get
            {
                // Reads "IsAddDeskDish"; an absent key means added dishes are not flagged for
                // kitchen printing.
                _isAddDeskDish = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsAddDeskDish", "0") == "1";
                return _isAddDeskDish;
            }
            set
            {
                _isAddDeskDish = value;
                if (SystemParmProxy.SetValue("IsAddDeskDish", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsAddDeskDish", value ? "1" : "0");
                }
            }
        }
       
       /// <summary>
       /// 厨打单上是否打印菜式加码标记
       /// </summary>
        public bool IsPrintItemMark
        {
            get
            {
                // Reads "IsPrintItemMark", default off.
                _isPrintItemMark = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsPrintItemMark", "0") == "1";
                return _isPrintItemMark;
            }
            set
            {
                _isPrintItemMark = value;
                if (SystemParmProxy.SetValue("IsPrintItemMark", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsPrintItemMark", value ? "1" : "0");
                }
            }
        }
       
       /// <summary>
       /// 『一项菜式一项控』项目布置时按：项-->奶-->口味顺序并且要求项和奶分别为1个单位
       /// </summary>
        public bool IsOneVoteOneControl
        {
            get 
            {
                // Reads "IsOneVoteOneControl"; any stored value other than "1" counts as off.
                _isOneVoteOneControl = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "IsOneVoteOneControl", "0") == "1";
                return _isOneVoteOneControl;
            }
            set
            {
                _isOneVoteOneControl = value;
                // Same persist-then-mirror order as the other switches, so Npgsysparm changes only
                // after SetValue reports success.
                if (SystemParmProxy.SetValue("IsOneVoteOneControl", value ? "1" : "0", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint)) {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "IsOneVoteOneControl", value ? "1" : "0");
                }
            }
        }
        
        #region 确认上厨打菜品时，通知厨房是否确认称重
        /// <summary>
        /// 是否确认称重后才进厨房
        /// </summary>
        public bool IsHxPrintWeightNotice
        {
            get
            {
                // The weighing flags use "Y"/"N" instead of "1"/"0". Here an absent key defaults
                // to "N", so the property reads false until a "Y" is stored.
                _hxPrintWeightNotice = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "HxPrintWeightNotice", "N") == "Y";
                return _hxPrintWeightNotice;
            }
            set 
            {
                _hxPrintWeightNotice = value;
                // Serialises from the backing field just assigned, which is also the value
                // SaveHxPrintWeightNotice would later write.
                if (SystemParmProxy.SetValue("HxPrintWeightNotice", _hxPrintWeightNotice ? "Y" : "N", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "HxPrintWeightNotice", _hxPrintWeightNotice ? "Y" : "N");
                }
            }
        }
        /// <summary>
       /// 方案编号(1,2) 一方案-通知所有厨房   二方案-需确认后才仍厨房
       /// </summary>
        public string HxPrintWeightNoticeSchemeNo
        {
            get 
            {
                // The scheme number is returned as stored, without validation; the summary names
                // schemes 1 and 2, and an absent key gives "1".
                _hxPrintWeightNoticeSchemeNo = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "HxPrintWeightNoticeSchemeNo", "1");
                return _hxPrintWeightNoticeSchemeNo;
            }
            set
            {
                _hxPrintWeightNoticeSchemeNo = value;
                // The string goes to SetValue and TrySetValue as given, without the null-to-empty
                // coalescing that the IP printer setters apply.
                if (SystemParmProxy.SetValue("HxPrintWeightNoticeSchemeNo", _hxPrintWeightNoticeSchemeNo, -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "HxPrintWeightNoticeSchemeNo", _hxPrintWeightNoticeSchemeNo);
                }
            }
        }
        #endregion

        #region 要确认的菜品，需厨房先做
        /// <summary>
       /// 标准菜在厨房判断称重额外增加的配置项
       /// </summary>
        public bool IsKitWeightConfrim
        {
            get 
            {
                // Stored under key "KitWeightConfrim", spelled as written here, with default "N",
                // so the property reads false when the key is absent.
                _kitWeightConfrim = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "KitWeightConfrim", "N") == "Y";
                return _kitWeightConfrim;
            }
            set
            {
                _kitWeightConfrim = value;
                if (SystemParmProxy.SetValue("KitWeightConfrim", _kitWeightConfrim ? "Y" : "N", -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "KitWeightConfrim", _kitWeightConfrim ? "Y" : "N");
                }
            }
        }
        #endregion 

        #region 标准菜需厨房确认称重时，增加手工确认操作.上厨打时显示手勾标记哪种操作
        /// <summary>
        /// 明排手工起上厨打
        /// </summary>
        public string Hand
        {
            get
            {
                // A free-form string stored under "KitchPrintHand" rather than the property name;
                // an absent key yields an empty string.
                _hand = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "KitchPrintHand", "");
                return _hand;
            }
            set
            {
                _hand = value;
                if (SystemParmProxy.SetValue("KitchPrintHand", _hand, -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "KitchPrintHand", _hand);
                }
            }
        }
       /// <summary>
       /// 明排手工叫起
       /// </summary>
        public string HandUp
        {
            get
            {
                // Stored under "KitchPrintHandUp"; like Hand, it is kept as raw text with no
                // parsing or validation.
                _handUp = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "KitchPrintHandUp", "");
                return _handUp;
            }
            set
            {
                _handUp = value;
                if (SystemParmProxy.SetValue("KitchPrintHandUp", _handUp, -1, null, 0, LocalMode.BizCom.SysParmsCategory.KitchPrint))
                {
                    SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "KitchPrintHandUp", _handUp);
                }
            }
        }
        #endregion 
        /// <summary>
        /// Reads the same "HxPrintWeightNotice" key as IsHxPrintWeightNotice but with default "Y",
        /// so with no stored key this returns true while the property returns false. The result
        /// also refreshes _hxPrintWeightNotice for SaveHxPrintWeightNotice.
        /// </summary>
        public bool GetHxPrintWeightNotice()
        {
            _hxPrintWeightNotice = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "HxPrintWeightNotice", "Y") == "Y";
            return _hxPrintWeightNotice;
        }
       /// <summary>
       /// 保存通知厨房的设置
       /// </summary>
       /// <returns></returns>
        public bool SaveHxPrintWeightNotice()
        {
            // Writes whatever _hxPrintWeightNotice currently holds, as last assigned by the
            // property setter, the property getter or GetHxPrintWeightNotice, and does so under
            // the 调量率设置 category instead of KitchPrint. To change what is saved, assign it through
            // one of those first.
            if (SystemParmProxy.SetValue("HxPrintWeightNotice", _hxPrintWeightNotice ? "Y" : "N", -1, null, 0, LocalMode.BizCom.SysParmsCategory.调量率设置))
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "HxPrintWeightNotice", _hxPrintWeightNotice ? "Y" : "N");
                // Returns true only when SetValue succeeded; on false, the Npgsysparm copy keeps
                // its previous value.
                return true;
            }
            return false;
        } 
        
         /// <summary>
        /// 获取菜式称重确认属性
        /// </summary>
        /// <returns></returns>
        public bool GetKitWeightConfrim()
        {
            // Defaults to "Y" when the key is absent, unlike IsKitWeightConfrim's "N". It
            // refreshes _kitWeightConfrim, which SaveKitWeightConfrim then writes.
            _kitWeightConfrim = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "KitWeightConfrim", "Y") == "Y";
            return _kitWeightConfrim;
        }
        /// <summary>
        /// 保存菜式称重确认属性
        /// </summary>
        /// <returns></returns>
        public bool SaveKitWeightConfrim()
        {
            // Persists _kitWeightConfrim under the 调量率设置 category and mirrors it into Npgsysparm
            // only on success, returning that same success flag.
            if (SystemParmProxy.SetValue("KitWeightConfrim", _kitWeightConfrim?"Y":"N", -1, null, 0, LocalMode.BizCom.SysParmsCategory.调量率设置))
            {
                SystemParmProxy.TrySetValue(SystemParmProxy.Npgsysparm, "KitWeightConfrim", _kitWeightConfrim ? "Y" : "N");
                return true;
            }
            return false;
        } 
       
       /// <summary>
       /// 扩展厨打打印机属性
       /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket.KitchenMoreModel KitchenMoreModel
        {
            get
            {
                // A plain field-backed property: nothing is read from or written to the system
                // parameters, so the value lives only as long as this object.
                return m_kitchenMoreModell;
            }
            set
            {
                m_kitchenMoreModell = value;
            }
        }
        
        #region IP打印机
        /// <summary>
        /// 是否只使用IP打印机厨打
        /// </summary>
        public bool IsOnlyUseIpPrinter
        {
            get
            {
                // IP printer settings use the two-argument GetValue/SetValue directly, without the
                // Npgsysparm copy or a category. An absent key defaults to "1", so IP-only kitchen
                // printing is on by default.
                _isOnlyUseIpPrinter = SystemParmProxy.GetValue("IsOnlyUseIpPrinter", "1") == "1";
                return _isOnlyUseIpPrinter;
            }
            set
            {
                _isOnlyUseIpPrinter = value;
                // The bool from SetValue is ignored, so the field keeps the new value whether or
                // not the save succeeded.
                SystemParmProxy.SetValue("IsOnlyUseIpPrinter", value ? "1" : "0");
            }
        }
        /// <summary>
        /// 厨房打印机1名
        /// </summary>
        public string KitchenPrinterName1
        {
            get
            {
                // There is no backing field: the name comes straight from the store, defaulting to
                // 打印机一 when the key is absent.
                return SystemParmProxy.GetValue("KitchenPrinterName1", "打印机一");
            }
            set
            {
                // Null is stored as an empty string rather than passed on, a coalescing that every
                // printer setter in this region applies.
                SystemParmProxy.SetValue("KitchenPrinterName1", value ?? "");
            }
        }
        /// <summary>
        /// IP
        /// </summary>
        public string KitchenIP1
        {
            get
            {
                // Printer 1 uses the unsuffixed keys "KitchenIP", "KitchenPort",
                // "KitchenPaperWidth" and "KitchenPrintQty", while printer 2 appends "2". Renaming
                // these keys would leave values already stored unreachable.
                _kitchenIP1 = SystemParmProxy.GetValue("KitchenIP", "");
                return _kitchenIP1;
            }
            set
            {
                _kitchenIP1 = value;
                SystemParmProxy.SetValue("KitchenIP", value ?? "");
            }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public string KitchenPort1
        {
            get
            {
                // The port is kept as a string with default "9100" and is not checked here for
                // being numeric or in range.
                _kitchenPort1 = SystemParmProxy.GetValue("KitchenPort", "9100");
                return _kitchenPort1;
            }
            set
            {
                _kitchenPort1 = value;
                SystemParmProxy.SetValue("KitchenPort", value ?? "");
            }
        }
        /// <summary>
        /// 纸宽度
        /// </summary>
        public string KitchenPaperWidth1
        {
            get
            {
                // The paper width is text that includes its unit, with default "58mm"; values are
                // stored exactly as given, apart from null becoming empty.
                _kitchenPaperWidth1 = SystemParmProxy.GetValue("KitchenPaperWidth", "58mm");
                return _kitchenPaperWidth1;
            }
            set
            {
                _kitchenPaperWidth1 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth", value ?? "");
            }
        }
        /// <summary>
        /// 打印张数
        /// </summary>
        public string KitchenPrintQty1
        {
            get
            {
                // The copy count is also text, with default "1", so a non-numeric value can be
                // saved without any check here.
                _kitchenPrintQty1 = SystemParmProxy.GetValue("KitchenPrintQty", "1");
                return _kitchenPrintQty1;
            }
            set
            {
                _kitchenPrintQty1 = value;
                SystemParmProxy.SetValue("KitchenPrintQty", value ?? "");
            }
        }
        /// <summary>
        /// 厨房打印机2名
        /// </summary>
        public string KitchenPrinterName2
        {
            get
            {
                // Like printer 1's name, this goes straight to the store and defaults to 打印机二 when
                // absent.
                return SystemParmProxy.GetValue("KitchenPrinterName2", "打印机二");
            }
            set
            {
                SystemParmProxy.SetValue("KitchenPrinterName2", value ?? "");
            }
        }
        /// <summary>
        /// IP
        /// </summary>
        public string KitchenIP2
        {
            get
            {
                // Printer 2's IP defaults to an empty string when "KitchenIP2" is absent.
                _kitchenIP2 = SystemParmProxy.GetValue("KitchenIP2", "");
                return _kitchenIP2;
            }
            set
            {
                _kitchenIP2 = value;
                SystemParmProxy.SetValue("KitchenIP2", value ?? "");
            }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public string KitchenPort2
        {
            get
            {
                // Printer 2's port defaults to "9100" independently of printer 1, so each can
                // point at a different port.
                _kitchenPort2 = SystemParmProxy.GetValue("KitchenPort2", "9100");
                return _kitchenPort2;
            }
            set
            {
                _kitchenPort2 = value;
                SystemParmProxy.SetValue("KitchenPort2", value ?? "");
            }
        }
        /// <summary>
        /// 纸宽度
        /// </summary>
        public string KitchenPaperWidth2
        {
            get
            {
                // Printer 2's paper width defaults to "58mm" and is stored separately from printer
                // 1's width.
                _kitchenPaperWidth2 = SystemParmProxy.GetValue("KitchenPaperWidth2", "58mm");
                return _kitchenPaperWidth2;
            }
            set
            {
                _kitchenPaperWidth2 = value;
                SystemParmProxy.SetValue("KitchenPaperWidth2", value ?? "");
            }
        }
        #endregion 
    }
}
