using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.DCB.Model;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.DCB.Serivce
{
    /// <summary>
    /// 点菜宝服务的状态与桌台命令（与移动开台同一组代理）
    /// </summary>
    public partial class DCBService
    {
        /// <summary>
        /// 与点菜宝程序 WX.exe 往来的窗口消息
        /// </summary>
        public enum DCBCommand
        {
            WM_DCB = 0x0400 + 100,
            分销软件设置 = 12
        }

        public enum Window : uint
        {
            Show = 5
        }

        private readonly List<string> m_returnCmdList = new List<string>();
        private readonly List<string> m_receivedCmdList = new List<string>();
        private readonly List<DcbData> m_dcbList = new List<DcbData>();
        private string m_dcbNo = "";
        private string m_currentOperCode = "";
        private List<AttachPropertyItemData> m_tasteItemData = new List<AttachPropertyItemData>();

        private readonly SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy m_deskProxy = new SmartPosPro.Proxy.BaseInfo.Desk.DeskProxy();
        private readonly TableLockProxy m_tableLockProxy = new TableLockProxy();
        private readonly SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy m_orderProxy = new SmartPosPro.Proxy.Sale.SaleOrder.SaleOrderProxy();
        private readonly DishOutProxy m_dishOutProxy = new DishOutProxy();
        private readonly SmartPosPro.Proxy.Operator.OperatorProxy m_operatorProxy = new SmartPosPro.Proxy.Operator.OperatorProxy();
        private readonly LoginProxy m_loginProxy = new LoginProxy();
        private readonly SmartPosPro.Proxy.SellOff.SellOffProxy m_sellOffProxy = new SmartPosPro.Proxy.SellOff.SellOffProxy();
        private readonly SaleOrderDao m_saleOrderDao = new SaleOrderDao();
        private readonly DishOutDao m_dishOutDao = new DishOutDao();
        private readonly OperatorDao m_operatorDao = new OperatorDao();
        private WebDinnerTableProxy m_dinnerTableProxy;

        /// <summary>
        /// 桌台命令与移动开台相同，走同一个代理
        /// </summary>
        private WebDinnerTableProxy DinnerTableProxy
        {
            get { return m_dinnerTableProxy ?? (m_dinnerTableProxy = new WebDinnerTableProxy()); }
        }

        /// <summary>
        /// 点菜宝授权：登录时云端下发的有效期（DcbValidDate），过期或没有则不能启用
        /// </summary>
        private SQLResult<bool> CheckGrant()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            m_isGranted = false;
            string validDate = SystemParamTool.GetValue("DcbValidDate", "", SysEnvironment.LoginData.OperatorData.TenantId);
            DateTime date;
            if (string.IsNullOrEmpty(validDate) || !DateTime.TryParse(validDate, out date))
            {
                result.ErrMessage = "点菜宝未授权";
                return result;
            }
            if (date.Date < DateTime.Now.Date)
            {
                result.ErrMessage = $"点菜宝授权已于{date:yyyy-MM-dd}过期";
                return result;
            }
            m_isGranted = true;
            result.Data = true;
            return result;
        }

        /// <summary>
        /// 启动前加载：ID对照表、口味、已登录的点菜宝
        /// </summary>
        private void InitData()
        {
            if (!Directory.Exists(m_TXTPath)) Directory.CreateDirectory(m_TXTPath);
            InitIdMapping();
            var attachQuery = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyQuery();
            var propertyResult = new AttachPropertyDao().Select(attachQuery);
            if (!string.IsNullOrEmpty(propertyResult.ErrMessage))
            {
                GLog.Instance.WriteLog("error from DCB.InitData():" + propertyResult.ErrMessage, GLogEnum.ERROR);
            }
            m_tasteItemData = (propertyResult.Data ?? new List<AttachPropertyData>())
                .Where(x => x.PropertyCode == "taste" && x.Items != null).SelectMany(x => x.Items).ToList();
            DL(true);
        }

        /// <summary>
        /// 点菜宝登录表：true 从 Login.txt 还原，false 清空（下载资料后需重新登录）
        /// </summary>
        private void DL(bool _restore)
        {
            m_dcbList.Clear();
            string filename = m_TXTPath + "\\Login.txt";
            if (_restore && File.Exists(filename))
            {
                var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DcbData>>(Microsoft.Common.IO.ReadStrFromFile(filename));
                if (list != null) m_dcbList.AddRange(list);
            }
            else if (!_restore)
            {
                Microsoft.Common.IO.WriteStrToFile(filename, "[]", false, false);
            }
            RefeshWireless?.Invoke();
        }

        private OperatorData GetUser(string _operCode)
        {
            return DinnerTableProxy.GetOperatorByCode(_operCode);
        }

        private void SetOper(ItemData _itemData, long _waiterId)
        {
            _itemData.WaiterId = _waiterId;
            _itemData.ItemOperId = _waiterId;
        }

        private SQLResult<bool> OpenTable(string uuid, string billno, string tableNo, int preson, string operId, string waiter, string memo)
        {
            return DinnerTableProxy.OpenTable(uuid, billno, tableNo, preson, "", operId, "", waiter, memo, "");
        }

        private SQLResult<bool> ChangeTable(string uuid, string originalTableNo, string newTableNo, string operId)
        {
            return DinnerTableProxy.ChangeTable(uuid, originalTableNo, newTableNo, operId);
        }

        private SQLResult<bool> MergeTable(string uuid, string mainTableNo, string subTableNo, string operId)
        {
            return DinnerTableProxy.MergeTable(uuid, mainTableNo, subTableNo, operId);
        }

        private SQLResult<bool> CancelOpenedTable(string uuid, string tableNo, string billNo, string operId)
        {
            return DinnerTableProxy.CancelOpenedTable(uuid, tableNo, billNo, operId);
        }

        private SQLResult<bool> ModifyOpenedTable(string uuid, string tableNo, int preson, string bookNo, string operId, string markid, string waiter, string memo)
        {
            return DinnerTableProxy.ModifyOpenedTable(uuid, tableNo, preson, bookNo, operId, markid, waiter, memo);
        }

        private SQLResult<bool> UrgeDishes(string uuid, string tableNo, string operId)
        {
            return DinnerTableProxy.UrgeDishes(uuid, tableNo, operId);
        }

        private SQLResult<bool> Urge(string uuid, string tableNo, string dishNo, string operId)
        {
            return DinnerTableProxy.UrgeOneDish(uuid, tableNo, operId, dishNo, "");
        }

        private SQLResult<bool> IsEnoughQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            var _result = new SQLResult<bool>() { Data = true };
            try
            {
                var _updResult = m_sellOffProxy.IsEnough(_itemData, _sellQuantity);
                if (!_updResult.Data)
                {
                    _result.Data = false;
                    _result.ErrMessage = _updResult.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                _result.Data = false;
            }
            return _result;
        }

        private SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            var _result = new SQLResult<bool>() { Data = true };
            try
            {
                var _updResult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_itemData, _sellQuantity);
                if (string.IsNullOrEmpty(_updResult.ErrMessage) && _itemData.ChildItems != null)
                {
                    foreach (var _childItem in _itemData.ChildItems)
                    {
                        _updResult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_childItem, _childItem.PackageQuantity * _sellQuantity);
                        if (!string.IsNullOrEmpty(_updResult.ErrMessage)) break;
                    }
                }
                if (!string.IsNullOrEmpty(_updResult.ErrMessage))
                {
                    _result.ErrMessage = _updResult.ErrMessage;
                    _result.Data = false;
                }
            }
            catch (Exception ex)
            {
                _result.ErrMessage = ex.Message;
                _result.Data = false;
            }
            return _result;
        }

        private SQLResult<bool> CalculatePromotion(SaleOrderData saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                result.ErrMessage = CalculateFace.Calculate(saleOrderData, "add").ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        private SQLResult<bool> AddPremium(SaleOrderData saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                result.ErrMessage = m_orderProxy.AddPremium(saleOrderData).ErrMessage;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 点菜宝的口味：以空格或逗号分开，每项是做法(zf)的编号或口味名
        /// </summary>
        private SQLResult<List<AttachPropertyItemData>> ConvertToAttachProperty(long _itemId, decimal _itemNum, string _taste)
        {
            SQLResult<List<AttachPropertyItemData>> rev = new SQLResult<List<AttachPropertyItemData>>() { Data = new List<AttachPropertyItemData>() };
            if (string.IsNullOrWhiteSpace(_taste)) return rev;
            foreach (string one in _taste.Split(new[] { ' ', ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
            {
                long newId;
                var dcbTxt = long.TryParse(one, out newId) ? IDMappingList.Find(x => x.TxtType == "zf" && x.NewID == newId) : null;
                var taste = dcbTxt != null ? m_tasteItemData.Find(x => x.PropertyItemId == dcbTxt.SourceID) : m_tasteItemData.Find(x => x.PropertyItemName == one);
                if (taste == null)
                {
                    rev.ErrMessage = $"口味[{one}]不存在";
                    return rev;
                }
                var item = Serial.Copy(taste) as AttachPropertyItemData;
                item.ItemId = _itemId;
                item.Quantity = 1;
                item.PropertyCode = "taste";
                rev.Data.Add(item);
            }
            return rev;
        }

        private void PrintItem(SaleItemProgressStatus _status, SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {
            List<SaleItemData> _itemList = new List<SaleItemData>() { _saleItemData };
            var type = _status == SaleItemProgressStatus.Cancel ? KitPrintType.厨打完成 : KitPrintType.厨打;
            new SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy().KitPrint(_saleOrderData, _itemList, type);
        }

        /// <summary>
        /// 点菜落单：新菜厨打，billPrint 时打总单
        /// </summary>
        private void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas, bool billPrint, string operId)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    new SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy().KitPrint(saleOrderData, saleItemDatas, KitPrintType.厨打);
                    if (billPrint)
                    {
                        new SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().PrintTotalReceipt(saleOrderData, saleItemDatas, false, false, false, 1, OrderFromType.DCB, "总单");
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog($"DCB PrintOrder({operId}):{ex.Message}", GLogEnum.ERROR);
                }
            });
        }

        /// <summary>
        /// LBKX：某区域（类别）的空台，一行一个台号
        /// </summary>
        private void QueryTableClass()
        {
            string area = m_receivedCmdList.Count > 1 ? m_receivedCmdList[1].Trim() : "";
            DeskQuery _deskQuery = new DeskQuery();
            _deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _deskQuery.State = DeskState.Free;
            _deskQuery.OrderBy = "a.areaId, a.Id";
            var _deskResult = m_deskProxy.Select(_deskQuery);
            if (!string.IsNullOrEmpty(_deskResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("QueryTableClass:[{0}]", _deskResult.ErrMessage), GLogEnum.Error);
                return;
            }
            var desks = (_deskResult.Data ?? new List<DeskData>()).FindAll(x => string.IsNullOrEmpty(area) || x.AreaName == area);
            if (desks.Count == 0)
            {
                m_returnCmdList.Add("没有空台！");
                return;
            }
            desks.ForEach(x => m_returnCmdList.Add(string.Format("{0} {1}人", x.DeskCode, x.SeatCount)));
        }

        /// <summary>
        /// THKX：查一个台号的状态
        /// </summary>
        private void QueryTableNo()
        {
            string deskNo = m_receivedCmdList.Count > 1 ? TrimPrefix0(m_receivedCmdList[1].Trim()) : "";
            if (string.IsNullOrEmpty(deskNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }
            var desks = GetTableByTableNo(deskNo);
            if (desks == null || desks.Count == 0)
            {
                m_returnCmdList.Add(string.Format("  {0}台号不存在", deskNo));
                return;
            }
            var desk = desks[0];
            m_returnCmdList.Add(string.Format("  {0}{1}", deskNo, desk.UseState == DeskState.Free ? "空闲" : "占用"));
        }

        /// <summary>
        /// GQLB：沽清品项与剩余数量
        /// </summary>
        private void QueryDishWarn()
        {
            var sellOff = m_sellOffProxy.Select(new SmartPosPro.LocalMode.SellOff.SellOffQuery());
            if (!string.IsNullOrEmpty(sellOff.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("QueryDishWarn:[{0}]", sellOff.ErrMessage), GLogEnum.Error);
                return;
            }
            if (sellOff.Data == null || sellOff.Data.Count == 0)
            {
                m_returnCmdList.Add("没有沽清品项");
                return;
            }
            sellOff.Data.ForEach(x => m_returnCmdList.Add(string.Format("{0} {1}", x.ItemName, x.RemainQuantity.ToString("0.##"))));
        }
    }

    /// <summary>
    /// 给点菜宝下载资料：类别(lb)与做法(zf)编入 ID对照表
    /// </summary>
    public class DowloadTxtService
    {
        public static DowloadTxtService Instance { get; } = new DowloadTxtService();

        public void DownloadText()
        {
            foreach (var category in SystemParmProxy.itemCategoryDataList)
            {
                DCBService.GetIdMappingCode("lb", category.CategoryId);
            }
            var tastes = new AttachPropertyDao().Select(new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyQuery()).Data ?? new List<AttachPropertyData>();
            foreach (var taste in tastes.Where(x => x.PropertyCode == "taste" && x.Items != null).SelectMany(x => x.Items))
            {
                DCBService.GetIdMappingCode("zf", taste.PropertyItemId);
            }
            DCBService.SaveIdMapping();
        }
    }
}
