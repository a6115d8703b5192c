/*
 * Helpers here build indexed setting keys for reading from a string dictionary and writing through
 * SystemParmProxy, and hold static collections of KitPrintModel lists and string-keyed Task
 * dictionaries. Because those collections are static, every KitchenPrintProxy instance shares the
 * same ones.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.Common.Tools;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    public partial class KitchenPrintProxy
    {
        #region 属性定义           
        /// <summary>
        /// Delegates to StringTool.TryDec, passing defDec, which is 0 unless the caller gives
        /// another default.
        /// </summary>
        private decimal TryDec(object obj, decimal defDec = 0)
        {
            return StringTool.TryDec(obj, defDec);
        }

        /// <summary>
        /// The key is built as _tempKey + _key + "-" + index, so key "Port" with index 2 looks up
        /// "{_tempKey}Port-2"; a missing key returns _default instead of throwing.
        /// </summary>
        private string TryGetValue(Dictionary<string, string> _dic, string _key, string _default, int index)
        {
            _key = $"{_tempKey}{_key}-{index.ToString()}";
            if (!_dic.ContainsKey(_key))
            {
                return _default;
            }
            return _dic[_key];
        }

        /// <summary>
        /// Uses the same key format as TryGetValue, so a value written here under an index is the
        /// one read back under that index; the result is whatever SystemParmProxy.SetValue returns.
        /// </summary>
        private bool SetSysValue(string _keyId, string _value,int index)
        {
            _keyId =$"{_tempKey}{_keyId}-{index.ToString()}";
            return SystemParmProxy.SetValue(_keyId, _value);
        }

        private PrintContentData ConvertToPrintContentData(SaleOrderData orderData, List<SaleItemData> itemDatas, KitPrintType printType, string sourceAreaName = null)
        {
            var data = new PrintContentData();
            return data;
        }
        #endregion

        #region 厨打业务对象

        public static bool IsOperation = false;

        private static Dictionary<string, Task> _printTaskList = new Dictionary<string, Task>();

        public static List<KitPrintModel> _kitModelListOld = new List<KitPrintModel>();

        public static List<KitPrintModel> _kitModelList = new List<KitPrintModel>();

        public static List<KitPrintModel> _kitModelAbnormalList = new List<KitPrintModel>();

        /// <summary>
        /// A second string-keyed task dictionary, kept apart from _printTaskList.
        /// </summary>
        private static Dictionary<string, Task> _printAbnormalTaskList = new Dictionary<string, Task>();


        #endregion

    }
}
