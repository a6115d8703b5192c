/*
 * Keeps the current shortcut key assignments in a static list that all instances share. The list
 * is filled from the stored system parameter ShortcutKeyData, or from a built-in default table
 * when that yields null. The constructor reloads only when asked to reset or when the shared list
 * is empty, so later instances reuse what an earlier one loaded. GetData deserializes the stored
 * JSON, and Save serializes the shared list back under the same key. Changes made through
 * ShortcutKeyDatas stay in memory only until Save writes them.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.ShortcutKey
{
    public class ShortcutKeyProxy
    {
        /// <summary>
        /// Because this list is static, GetData or the ShortcutKeyDatas setter on any instance
        /// replaces the list that every instance sees; it starts empty, and that empty state
        /// triggers the first load.
        /// </summary>
        private static List<ShortcutKeyData> shortcutKeyDatas = new List<ShortcutKeyData>();

        /// <summary>
        /// 快捷键集合(快捷键操作函数独立,不在此处进行初始化操作)
        /// </summary>
        private readonly List<ShortcutKeyData> defaultShortcutKeyDatas = new List<ShortcutKeyData>()
			{
                new ShortcutKeyData
                    {
                        // Each entry pairs a display name, a function code taken from the
                        // FunctionKeys name, and a key name such as F1, ENTER or +. "\\" in the
                        // table is a single backslash. The table is built again for each instance,
                        // because this field is not static.
                        Name = "开钱箱",
                        Code = FunctionKeys.OpenCashBox.ToString(),
                        Keys = "INSERT"
                    },
                new ShortcutKeyData
                    {
                        Name = "数据上传",
                        Code = FunctionKeys.UPLOAD.ToString(),
                        Keys = "F8"
                    },
                new ShortcutKeyData
                    {
                        Name = "数据下传",
                        Code = FunctionKeys.DOWNLOAD.ToString(),
                        Keys = "F4"
                    },
                    new ShortcutKeyData
				    {           
				       Name = "退单",
					   Code = FunctionKeys.BACKBILL.ToString(),
					   Keys = "F2"
				    },
				    new ShortcutKeyData
				    {           
				       Name = "口味",
					   Code = FunctionKeys.HasTaste.ToString(),
					   Keys = "F5"
				    },
					new ShortcutKeyData
				    {           
				       Name = "加料",
					   Code = FunctionKeys.ADD.ToString(),
					   Keys = "F6"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "赠送",
					   Code = FunctionKeys.GIVE.ToString(),
					   Keys = "F7"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "打折改价/整单打折",
					   Code = FunctionKeys.ALLDISCOUNT.ToString(),
					   Keys = "F3"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "预结账单",
					   Code = FunctionKeys.PRESETTLEMENT.ToString(),
					   Keys = "F1"
                    },
                    new ShortcutKeyData
				    {           
                       Name = "微信",
					   Code = FunctionKeys.Scaning.ToString(),
					   Keys = "F9"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "支付宝",
					   Code = FunctionKeys.AliPayScaning.ToString(),
					   Keys = "F10"
				    },
                new ShortcutKeyData
                {
                    Name = "思迅PAY",
                    Code = FunctionKeys.ZalreNoScaning.ToString(),
                    Keys = "F11"
                },
				    new ShortcutKeyData
				    {           
				       Name = "锁屏",
					   Code = FunctionKeys.Lock.ToString(),
					   Keys = "SCROLL"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "结账",
					   Code = FunctionKeys.CheckOut.ToString(),
					   Keys = "ENTER"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "数量加",
					   Code = FunctionKeys.CountAdd.ToString(),
					   Keys = "+"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "数量减",
					   Code = FunctionKeys.CountMinus.ToString(),
					   Keys = "-"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "修改数量",
					   Code = FunctionKeys.ModifyCount.ToString(),
					   Keys = "*"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "删除或清桌",
					   Code = FunctionKeys.ClearTableOrFood.ToString(),
					   Keys = "DELETE"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "存单",
					   Code = FunctionKeys.ReserveBill.ToString(),
					   Keys = "HOME"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "取单",
					   Code = FunctionKeys.BrivetBill.ToString(),
					   Keys = "END"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "并桌",
					   Code = FunctionKeys.UnionBill.ToString(),
					   Keys = "\\"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "转桌",
					   Code = FunctionKeys.ChangeTable.ToString(),
					   Keys = "["
				    },
                    new ShortcutKeyData
				    {           
				       Name = "拼桌",
					   Code = FunctionKeys.SplitTable.ToString(),
					   Keys = "]"
				    },
                    new ShortcutKeyData
				    {           
				       Name = "进入后台",
					   Code = FunctionKeys.Setting.ToString(),
					   Keys = "F12"
				    }
			};

        /// <summary>
        /// With reset false, a list that is already loaded is kept even if the stored value has
        /// changed since then; pass true to read it again.
        /// </summary>
        public ShortcutKeyProxy(bool reset = false)
        {
            // 如果是重置操作,则需要重新获取
            // 如果集合为空,则需要利用配置文件进行初始化获取
            if (reset || !shortcutKeyDatas.Any())
            {
                GetData();
            }
        }

        /// <summary>
        /// The setter swaps the shared list for all instances, but nothing is written to storage
        /// until Save is called.
        /// </summary>
        public List<ShortcutKeyData> ShortcutKeyDatas
        {
            get { return shortcutKeyDatas; }
            set { shortcutKeyDatas = value; }
        }

        /// <summary>
        /// Returns this instance's list object itself, so changing the returned list also changes
        /// the defaults that GetData falls back to.
        /// </summary>
        public List<ShortcutKeyData> GetDefaultData()
        {
            return defaultShortcutKeyDatas;
        }

        /// <summary>
        /// 获取快捷键集合
        /// </summary>
        public void GetData()
        {
            // If DeserializeObject throws on text that is not valid JSON, the assignment below is
            // never reached and the shared list keeps its previous contents.
            var result = JsonConvert.DeserializeObject<List<ShortcutKeyData>>(
                SystemParmProxy.GetValue("ShortcutKeyData", ""));
            // On fallback, the shared list becomes this instance's default list object, so later
            // edits through ShortcutKeyDatas also change what GetDefaultData returns.
            shortcutKeyDatas = result ?? defaultShortcutKeyDatas;
        }

        public bool Save()
        {
            // Serializes whatever list ShortcutKeyDatas currently holds and returns the success
            // value reported by SystemParmProxy.SetValue.
            return SystemParmProxy.SetValue("ShortcutKeyData",
                                            JsonConvert.SerializeObject(ShortcutKeyDatas));

        }
    }
}
