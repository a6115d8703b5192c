/*
 * Loads and saves POS shortcut-key settings as JSON lists kept in system parameters.
 * ShortcutKeyNewProxy is a lazily created singleton that keeps three groups: common, desk and
 * order. Its constructor first builds each group's default list from an enum type. GetData then
 * merges the stored lists with those defaults, appends any codes that are missing, and carries
 * over bindings from the older single ShortcutKeyData parameter when a group's stored value is
 * null. Callers edit the live lists through the properties and call Save to write all three back,
 * while ShortcutKeyProxy handles the older single list in a static cache shared by every instance.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey
{
    /// <summary>
    /// Holds a default list and a live list for each of the three groups. The default lists are
    /// filled once in the constructor and are used as the merge source. The live lists are what
    /// callers edit and what Save writes.
    /// </summary>
    public class ShortcutKeyNewProxy
    {
        private List<ShortcutKeyData> m_defaultShortcutKeyDatasOrder = new List<ShortcutKeyData>();

        private List<ShortcutKeyData> m_defaultShortcutKeyDatasCommon = new List<ShortcutKeyData>();

        private List<ShortcutKeyData> m_defaultShortcutKeyDatasDesk = new List<ShortcutKeyData>();

        private List<ShortcutKeyData> m_shortcutKeyDatasOrder = new List<ShortcutKeyData>();

        private List<ShortcutKeyData> m_shortcutKeyDatasCommon = new List<ShortcutKeyData>();

        private List<ShortcutKeyData> m_shortcutKeyDatasDesk = new List<ShortcutKeyData>();

        /// <summary>
        /// The one shared instance, created on the first read of Instance; _locker guards its
        /// creation.
        /// </summary>
        private static ShortcutKeyNewProxy m_shortcutKeyNewProxy = null;

        private static readonly object _locker = new object();

        /// <summary>
        /// Defaults must be filled before GetData runs, because GetData matches stored entries
        /// against them and clones them for missing codes. The first read of Instance therefore
        /// also runs a parameter query.
        /// </summary>
        private ShortcutKeyNewProxy(bool reset = false)
        {
            #region 默认值

            InitDefaultShortcutKeyDatas();

            #endregion

            GetData();
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops a second thread that also passed the outer test from building
        /// another one. The first read needs SysEnvironment.LoginData to be set, since GetData
        /// takes the tenant id from it.
        /// </summary>
        public static ShortcutKeyNewProxy Instance
        {
            get
            {
                if (m_shortcutKeyNewProxy == null)
                {
                    lock (_locker)
                    {
                        if (m_shortcutKeyNewProxy == null)
                        {
                            m_shortcutKeyNewProxy = new ShortcutKeyNewProxy();
                        }
                    }
                }
                return ShortcutKeyNewProxy.m_shortcutKeyNewProxy;
            }
        }

        public List<ShortcutKeyData> DefaultShortcutKeyDatasCommon
        {
            get
            {
                return m_defaultShortcutKeyDatasCommon;
            }
            set
            {
                m_defaultShortcutKeyDatasCommon = value;
            }
        }

        public List<ShortcutKeyData> DefaultShortcutKeyDatasDesk
        {
            get
            {
                return m_defaultShortcutKeyDatasDesk;
            }
            set
            {
                m_defaultShortcutKeyDatasDesk = value;
            }
        }

        public List<ShortcutKeyData> DefaultShortcutKeyDatasOrder
        {
            get
            {
                return m_defaultShortcutKeyDatasOrder;
            }
            set
            {
                m_defaultShortcutKeyDatasOrder = value;
            }
        }

        /// <summary>
        /// The live lists are returned by reference, so callers change bindings in place and then
        /// call Save. Assigning a new list replaces what Save will write.
        /// </summary>
        public List<ShortcutKeyData> ShortcutKeyDatasCommon
        {
            get
            {
                return m_shortcutKeyDatasCommon;
            }
            set
            {
                m_shortcutKeyDatasCommon = value;
            }
        }

        public List<ShortcutKeyData> ShortcutKeyDatasDesk
        {
            get
            {
                return m_shortcutKeyDatasDesk;
            }
            set
            {
                m_shortcutKeyDatasDesk = value;
            }
        }

        public List<ShortcutKeyData> ShortcutKeyDatasOrder
        {
            get
            {
                return m_shortcutKeyDatasOrder;
            }
            set
            {
                m_shortcutKeyDatasOrder = value;
            }
        }

        /// <summary>
        /// Rebuilds all three live lists and drops any unsaved edits. A single query fetches the
        /// three group parameters and the old single-list parameter for the current tenant.
        /// </summary>
        public void GetData()
        {
            SystemParmQuery systemParmQuery = new SystemParmQuery();
            systemParmQuery.KeyIds = "ShortcutKeyDataCommon,ShortcutKeyDataDesk,ShortcutKeyDataOrder,ShortcutKeyData,";
            systemParmQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

            SystemParmProxy sysparmAppProxy = new SystemParmProxy();
            Dictionary<string, string> keyValuePair = sysparmAppProxy.Select(systemParmQuery).Data;

            string jsonStr = string.Empty;

            //老的
            if (!keyValuePair.TryGetValue("ShortcutKeyData", out jsonStr))
            {
                // A missing old parameter is read as an empty string; the oldData null checks
                // below cover the case where nothing usable comes back.
                jsonStr = "";
            }
            List<ShortcutKeyData> oldData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShortcutKeyData>>(jsonStr);

            //common
            if (keyValuePair.TryGetValue("ShortcutKeyDataCommon", out jsonStr))
            {
                // The key can exist while its JSON deserializes to null. That case starts from an
                // empty list, so every default entry is appended below.
                List<ShortcutKeyData> tempShortcutKeyDatasCommon = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShortcutKeyData>>(jsonStr);
                m_shortcutKeyDatasCommon = tempShortcutKeyDatasCommon == null ? new List<ShortcutKeyData>() : tempShortcutKeyDatasCommon;

                //检查是否有新的快捷键需要添加
                foreach (ShortcutKeyData tempData in m_defaultShortcutKeyDatasCommon)
                {
                    // Defaults whose Code is absent from the stored list are appended as clones,
                    // so new shortcuts appear while stored bindings for known codes are kept.
                    // Example: stored codes A and B with defaults A, B and C gives A, B and a copy
                    // of C.
                    if (!m_shortcutKeyDatasCommon.Exists(f => f.Code == tempData.Code))
                    {
                        m_shortcutKeyDatasCommon.Add(tempData.CloneJson());
                    }
                }

                // Old bindings are migrated only when this group's stored value was null, so every
                // entry here came from the defaults; each entry takes the Keys of the old entry
                // with the same Code. Example: the old list has A bound to F2, so the cloned
                // default A gets F2. When the group key is missing entirely, the else branch uses
                // plain defaults and carries over no old bindings.
                if (tempShortcutKeyDatasCommon == null && oldData != null)
                {
                    //填充旧的快捷键反射
                    foreach (ShortcutKeyData tempData in m_shortcutKeyDatasCommon)
                    {
                        ShortcutKeyData findResult = oldData.Find(f => f.Code == tempData.Code);
                        if (findResult != null)
                        {
                            tempData.Keys = findResult.Keys;
                        }
                    }
                }
            }
            else
            {
                // The live list starts as a copy of the default list, so edits to one do not
                // show in the other.
                m_shortcutKeyDatasCommon = m_defaultShortcutKeyDatasCommon.CloneJson();
            }

            //desk
            if (keyValuePair.TryGetValue("ShortcutKeyDataDesk", out jsonStr))
            {
                // Same merge as the common group, run against the desk defaults.
                List<ShortcutKeyData> m_tempShortcutKeyDatasDesk = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShortcutKeyData>>(jsonStr);
                m_shortcutKeyDatasDesk = m_tempShortcutKeyDatasDesk == null ? new List<ShortcutKeyData>() : m_tempShortcutKeyDatasDesk;

                //检查是否有新的快捷键需要添加
                foreach (ShortcutKeyData tempData in m_defaultShortcutKeyDatasDesk)
                {
                    if (!m_shortcutKeyDatasDesk.Exists(f => f.Code == tempData.Code))
                    {
                        m_shortcutKeyDatasDesk.Add(tempData.CloneJson());
                    }
                }

                if (m_tempShortcutKeyDatasDesk == null && oldData != null)
                {
                    //填充旧的快捷键反射
                    foreach (ShortcutKeyData tempData in m_shortcutKeyDatasDesk)
                    {
                        ShortcutKeyData findResult = oldData.Find(f => f.Code == tempData.Code);
                        if (findResult != null)
                        {
                            tempData.Keys = findResult.Keys;
                        }
                    }
                }
            }
            else
            {
                // Cloned like the common group, so the desk default list stays untouched.
                m_shortcutKeyDatasDesk = m_defaultShortcutKeyDatasDesk.CloneJson();
            }

            //order
            if (keyValuePair.TryGetValue("ShortcutKeyDataOrder", out jsonStr))
            {
                // Same merge again, for the order group.
                List<ShortcutKeyData> m_tempShortcutKeyDatasOrder = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShortcutKeyData>>(jsonStr);
                m_shortcutKeyDatasOrder = m_tempShortcutKeyDatasOrder == null ? new List<ShortcutKeyData>() : m_tempShortcutKeyDatasOrder;

                //检查是否有新的快捷键需要添加
                foreach (ShortcutKeyData tempData in m_defaultShortcutKeyDatasOrder)
                {
                    if (!m_shortcutKeyDatasOrder.Exists(f => f.Code == tempData.Code))
                    {
                        m_shortcutKeyDatasOrder.Add(tempData.CloneJson());
                    }
                }

                if (m_tempShortcutKeyDatasOrder == null && oldData != null)
                {
                    //填充旧的快捷键反射
                    foreach (ShortcutKeyData tempData in m_shortcutKeyDatasOrder)
                    {
                        ShortcutKeyData findResult = oldData.Find(f => f.Code == tempData.Code);
                        if (findResult != null)
                        {
                            tempData.Keys = findResult.Keys;
                        }
                    }
                }
            }
            else
            {
                m_shortcutKeyDatasOrder = m_defaultShortcutKeyDatasOrder.CloneJson();
            }
        }

        /// <summary>
        /// Writes the three live lists as JSON under their group keys in the HotKey category. The
        /// &amp;&amp; chain stops at the first failed write: if the desk write returns false, the
        /// order write is skipped and the method returns false, while the common group stays saved.
        /// The old ShortcutKeyData parameter is not written here.
        /// </summary>
        public bool Save()
        {
            bool result = true;

            //common
            result = result && SystemParmProxy.SetValue("ShortcutKeyDataCommon", Newtonsoft.Json.JsonConvert.SerializeObject(m_shortcutKeyDatasCommon), -1L, null, 0, SysParmsCategory.HotKey);

            //desk
            result = result && SystemParmProxy.SetValue("ShortcutKeyDataDesk", Newtonsoft.Json.JsonConvert.SerializeObject(m_shortcutKeyDatasDesk), -1L, null, 0, SysParmsCategory.HotKey);

            //order
            result = result && SystemParmProxy.SetValue("ShortcutKeyDataOrder", Newtonsoft.Json.JsonConvert.SerializeObject(m_shortcutKeyDatasOrder), -1L, null, 0, SysParmsCategory.HotKey);

            return result;
        }

        /// <summary>
        /// Called once from the constructor, while the field initializers have left each default
        /// list empty. Each list is filled from the members of its enum type through
        /// ToShortcutKeyDataList.
        /// </summary>
        private void InitDefaultShortcutKeyDatas()
        {
            if (m_defaultShortcutKeyDatasCommon == null || m_shortcutKeyDatasCommon.Count == 0)
            {
                m_defaultShortcutKeyDatasCommon.AddRange(typeof(FunctionKeysCommon).ToShortcutKeyDataList());
            }
            if (m_defaultShortcutKeyDatasDesk == null || m_defaultShortcutKeyDatasDesk.Count == 0)
            {
                m_defaultShortcutKeyDatasDesk.AddRange(typeof(FunctionKeysDesk).ToShortcutKeyDataList());
            }
            if (m_defaultShortcutKeyDatasOrder == null || m_defaultShortcutKeyDatasOrder.Count == 0)
            {
                m_defaultShortcutKeyDatasOrder.AddRange(typeof(FunctionKeysOrder).ToShortcutKeyDataList());
            }
        }
    }

    /// <summary>
    /// Older single-list shortcut store under the ShortcutKeyData parameter. The loaded list lives
    /// in a static field, so every instance reads and writes the same list.
    /// </summary>
    public class ShortcutKeyProxy
    {
        private static List<ShortcutKeyData> shortcutKeyDatas = new List<ShortcutKeyData>();

        /// <summary>
        /// Built-in bindings, built afresh for each instance. Each Code is the name of a
        /// FunctionKeys member, taken through ToString or nameof.
        /// </summary>
        private readonly List<ShortcutKeyData> defaultShortcutKeyDatas = new List<ShortcutKeyData>
        {
            //单据快捷键
            new ShortcutKeyData { Name ="开钱箱",Code = FunctionKeys.OpenCashBox.ToString(),Keys = "INSERT"},
            new ShortcutKeyData { Name ="数据上传",Code = FunctionKeys.DataUp.ToString(), Keys ="F8" },
            new ShortcutKeyData { Name ="数据下传",Code = FunctionKeys.DataDown.ToString(), Keys ="F4" },
            new ShortcutKeyData { Name ="退单",Code = FunctionKeys.ReturnOrder.ToString(), Keys ="F2" },
            new ShortcutKeyData { Name ="口味",Code = FunctionKeys.Flavor.ToString(), Keys ="F5" },
            new ShortcutKeyData { Name ="加料",Code = nameof(FunctionKeys.AddFood), Keys ="F6" },
            new ShortcutKeyData { Name ="赠送",Code = FunctionKeys.Give.ToString(), Keys ="F7" },
            new ShortcutKeyData { Name ="打折改价/整单打折",Code = FunctionKeys.Discount.ToString(), Keys ="F3" },
            new ShortcutKeyData { Name ="预结账单",Code = FunctionKeys.ProBill.ToString(), Keys ="F1" },
            new ShortcutKeyData { Name ="微信",Code = FunctionKeys.WX.ToString(), Keys ="F9" },
            new ShortcutKeyData { Name ="支付宝",Code = FunctionKeys.ZFB.ToString(), Keys ="F10" },
            new ShortcutKeyData { Name ="思迅PAY",Code = FunctionKeys.SXP.ToString(), Keys ="F11" },
            new ShortcutKeyData { Name ="现金满付",Code = FunctionKeys.XJF.ToString(), Keys ="" },
            new ShortcutKeyData { Name ="锁屏",Code = FunctionKeys.LockScreen.ToString(), Keys ="SCROLL" },
            new ShortcutKeyData { Name ="结账",Code = FunctionKeys.Bill.ToString(), Keys ="ENTER" },
            new ShortcutKeyData { Name ="数量加",Code = FunctionKeys.NumberAdd.ToString(), Keys ="+" },
            new ShortcutKeyData { Name ="数量减",Code = FunctionKeys.NumberSub.ToString(), Keys ="-" },
            new ShortcutKeyData { Name ="修改数量",Code = FunctionKeys.NumberModify.ToString(), Keys ="*" },
            new ShortcutKeyData { Name ="删除或清桌",Code = FunctionKeys.Del.ToString(), Keys ="DELETE" },
            new ShortcutKeyData { Name ="存单",Code = FunctionKeys.SaveOrder.ToString(), Keys ="HOME" },
            new ShortcutKeyData { Name ="取单",Code = FunctionKeys.TakeOrder.ToString(), Keys ="END"},
            new ShortcutKeyData { Name ="并桌",Code = FunctionKeys.AndDesk.ToString(), Keys ="\\" },
            new ShortcutKeyData { Name ="转桌",Code = FunctionKeys.TurnDesk.ToString(), Keys ="[" },
            new ShortcutKeyData { Name ="拼桌",Code = FunctionKeys.PutDesk.ToString(), Keys ="]" },
            new ShortcutKeyData { Name ="开桌",Code = FunctionKeys.OpenDesk.ToString(), Keys =""},
            new ShortcutKeyData { Name ="进入后台",Code = FunctionKeys.LoginToWeb.ToString(), Keys ="F12" }
        };

        /// <summary>
        /// Loads from the parameter store only when reset is true or the shared list is empty;
        /// otherwise it reuses the list from an earlier load. Passing reset true drops any unsaved
        /// edits to the shared list.
        /// </summary>
        public ShortcutKeyProxy(bool reset = false)
        {
            if (reset || !shortcutKeyDatas.Any())
                GetData();
        }

        public List<ShortcutKeyData> ShortcutKeyDatas
        {
            get => shortcutKeyDatas;
            set => shortcutKeyDatas = value;
        }

        /// <summary>
        /// Returns this instance's own default list, not a copy, so changes to it also change the
        /// defaults this instance uses.
        /// </summary>
        public List<ShortcutKeyData> GetDefaultData()
        {
            return this.defaultShortcutKeyDatas;
        }

        /// <summary>
        /// When the stored value deserializes to null, the static field is set to this instance's
        /// default list itself. Later edits through ShortcutKeyDatas then also change what
        /// GetDefaultData returns on this instance.
        /// </summary>
        public void GetData()
        {
            List<ShortcutKeyData> shortcutKeyDatas = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ShortcutKeyData>>(
                SystemParmProxy.GetValue("ShortcutKeyData", ""));
            ShortcutKeyProxy.shortcutKeyDatas = shortcutKeyDatas == null ? this.defaultShortcutKeyDatas : shortcutKeyDatas;
        }

        /// <summary>
        /// Serializes the shared static list, writes it under ShortcutKeyData and returns the
        /// result of SetValue.
        /// </summary>
        public bool Save()
        {
            return SystemParmProxy.SetValue("ShortcutKeyData", Newtonsoft.Json.JsonConvert.SerializeObject(ShortcutKeyDatas));
        }
    }
}
