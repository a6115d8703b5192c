/*
 * Handles the commands held in m_receivedCmdList and writes the reply text into m_returnCmdList.
 * Each handler reads fixed-width fields from the header line at index 1 and, for dish ordering,
 * from every line at index 2 onward. It then calls the matching service method and turns that
 * result into short reply lines. Fields are cut with a running startIndex that moves forward by
 * each field's width plus one separator character, so each offset depends on every width before
 * it. The handlers only append to m_returnCmdList; nothing here clears it. Reply lines are sized
 * with GetByteCount to fixed 20- or 15-byte columns.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.DCB.Model;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.DCB.Serivce
{
    public partial class DCBService
    {
        /// <summary>
        ///杠档
        /// </summary>
        private void OrderDish()
        {
            // Every parse and service call sits in this try, so a line too short for a Substring
            // call raises an exception that is caught at the bottom and reported as an order
            // failure.
            try
            {
                // Header layout: a 7-character table field at offset 0, of which only the first 4
                // characters are kept; a 10-character field at 8 that is read and dropped; then up
                // to 12 from offset 19 taken with GetSubStr into _detlaChar, which is passed to
                // every per-table OrderDish call.
                string content = m_receivedCmdList[1];
                int startIndex = 0;
                int len = 0;

                len = 7;
                // For example, a table field of "0012xyz" yields "0012". The header table number
                // is only checked for emptiness below; the tables actually ordered come from the
                // dish lines.
                string _tableNo = content.Substring(startIndex, len).Substring(0, 4).Trim();
                startIndex += len + 1;

                len = 10;
                content.Substring(startIndex, len).Trim();
                startIndex += len + 1;

                len = 12;
                string _detlaChar = content.Substring(startIndex).GetSubStr(len, "").Trim();
                startIndex += len + 1;

                // The check runs after all header fields are cut, so a short header throws before
                // this prompt can be returned.
                if (string.IsNullOrEmpty(_tableNo))
                {
                    m_returnCmdList.Add("  请先输入台号^_^");
                    return;
                }

                //获取菜品数据
                List<DcbDishData> allDish = new List<DcbDishData>();
                // These four values carry package state from one dish line to the next: i counts
                // the component lines seen, suitCount is how many lines make one package, _qty is
                // the package quantity and _packageNo is the package being collected.
                var i = 0;
                var suitCount = 0;
                var _qty = Decimal.Zero;
                var _packageNo = "";

                // 检查到赞停档信息
                List<string> checkListMsg = new List<string>();

                // 停档/估清
                string dishDetail = "";

                // Holds every dish and package code already checked, so each code is checked
                // against the item list only on its first line.
                List<string> validateNoList = new List<string>();

                //D 0001    1222      0022                                                      3
                //操作 台号  菜品号    数量 口味   套餐  等叫  非点序号   叫菜  人数  空格///D0006   1093     0001                                                      3
                for (int j = 2; j < m_receivedCmdList.Count; j++)
                {
                    //当前菜品数据
                    string dishData = m_receivedCmdList[j];
                    // The offsets restart for each dish line, which has its own layout, separate
                    // from the header's.
                    startIndex = 0;
                    len = 0;

                    DcbDishData _dishData = new DcbDishData();

                    len = 7;
                    // Dish line offsets: table at 0 (7 characters, first 4 kept), dish number at 8
                    // (5), quantity at 14 (4), taste from 19 (up to 12 via GetSubStr), then
                    // package, wait flag, flow number, count and persons.
                    _dishData.TableNo = dishData.Substring(startIndex, len).Substring(0, 4).Trim();
                    startIndex += len + 1;

                    len = 5;
                    // The trimmed dish number is the key matched against ItemCode in
                    // SystemParmProxy.itemDataList on the next line.
                    _dishData.DishNo = TrimPrefix0(dishData.Substring(startIndex, len).Trim());
                    startIndex += len + 1;

                    ItemData _itemData = SystemParmProxy.itemDataList.Find(x => x.ItemCode == _dishData.DishNo);

                    // 检查菜品-开始
                    if (!validateNoList.Contains(_dishData.DishNo))
                    {
                        // Unknown, disabled (IsDisabled "1") and out-of-sale-time items each add
                        // one deduplicated message and skip the line. A later line with the same
                        // code skips these checks. That is harmless, because any message aborts
                        // the whole order at the checkListMsg test.
                        validateNoList.Add(_dishData.DishNo);

                        if (null == _itemData)
                        {
                            dishDetail = $"菜品号{_dishData.DishNo},已停售";
                            if (!checkListMsg.Contains(dishDetail))
                            {
                                checkListMsg.Add(dishDetail);
                            }

                            continue;
                        }

                        if (_itemData.IsDisabled == "1")
                        {
                            dishDetail = $"{_itemData.ItemName},已停售";
                            if (!checkListMsg.Contains(dishDetail))
                            {
                                checkListMsg.Add(dishDetail);
                            }

                            continue;
                        }

                        if (!_itemData.ValidateItemSaleTimeData(""))
                        {
                            dishDetail = $"{_itemData.ItemName},不在销售时段";
                            if (!checkListMsg.Contains(dishDetail))
                            {
                                checkListMsg.Add(dishDetail);
                            }

                            continue;
                        }
                    }

                    // 检查菜品-结束
                    if (null == _itemData)
                    {
                        // This test runs on every line, so an unknown code is skipped on all its
                        // lines, not only the first.
                        continue;
                    }

                    // 3位整数2位小数
                    len = 4;
                    // Quantity is a 4-character field converted with StringTool.TryDec.
                    _dishData.Qty = StringTool.TryDec(dishData.Substring(startIndex, len).Trim());
                    startIndex += len + 1;

                    // Raises a quantity below the item's positive MinNum. For example, MinNum 2
                    // and Qty 1 gives Qty 2, while MinNum 0 leaves every quantity as sent.
                    if (_itemData.MinNum > 0m && _dishData.Qty < _itemData.MinNum)
                    {
                        _dishData.Qty = _itemData.MinNum;
                    }

                    len = 12;
                    // The taste field has no fixed width: startIndex moves by the length GetSubStr
                    // actually returned plus one. A shorter result shifts the package field and
                    // everything after it left by the same amount.
                    string mtemp = dishData.Substring(startIndex).GetSubStr(len, "");
                    _dishData.Taste = mtemp.Trim();
                    startIndex += mtemp.Length + 1;

                    len = 2;
                    // The 2-character package code. When it is empty the line is a plain dish and
                    // all package handling below is skipped.
                    _dishData.PackageNo = dishData.Substring(startIndex, len).Trim();
                    startIndex += len + 1;

                    // 检查套餐信息-开始
                    if (!string.IsNullOrEmpty(_dishData.PackageNo))
                    {
                        ItemData _packageData = SystemParmProxy.itemDataList.Find(x => x.ItemCode == _dishData.PackageNo);

                        // Package codes are checked once each, the same way as dish codes. A
                        // failure skips this line, and the message also fails the whole order.
                        if (!validateNoList.Contains(_dishData.PackageNo))
                        {
                            validateNoList.Add(_dishData.PackageNo);

                            if (null == _packageData)
                            {
                                dishDetail = $"套餐号{_dishData.PackageNo},已停售";
                                if (!checkListMsg.Contains(dishDetail))
                                {
                                    checkListMsg.Add(dishDetail);
                                }

                                continue;
                            }

                            if (_packageData.IsDisabled == "1")
                            {
                                dishDetail = $"{_packageData.ItemName},已停售";
                                if (!checkListMsg.Contains(dishDetail))
                                {
                                    checkListMsg.Add(dishDetail);
                                }

                                continue;
                            }

                            if (!_packageData.ValidateItemSaleTimeData(""))
                            {
                                dishDetail = $"{_packageData.ItemName},不在销售时段";
                                if (!checkListMsg.Contains(dishDetail))
                                {
                                    checkListMsg.Add(dishDetail);
                                }

                                continue;
                            }
                        }
                    }
                    // 检查套餐信息-结束

                    len = 1;
                    // Remaining fields in order: a 1-character wait flag, an 8-character flow
                    // number, a 4-character count and a 2-character persons value, each followed
                    // by one separator.
                    _dishData.WaitFlag = dishData.Substring(startIndex, len).Trim();
                    startIndex += len + 1;

                    len = 8;
                    // m_dcbNo is put in front of the flow number. For example, m_dcbNo "3" and a
                    // field of "00000012" give "300000012".
                    _dishData.FlowNo = string.Format("{0}{1}", m_dcbNo, dishData.Substring(startIndex, len).Trim());
                    startIndex += len + 1;

                    len = 4;
                    _dishData.Count = StringTool.TryDec(dishData.Substring(startIndex, len).Trim());
                    startIndex += len + 1;

                    len = 2;
                    _dishData.Persons = StringTool.TryInt(dishData.Substring(startIndex, len).Trim());
                    startIndex += len + 1;

                    // SuitFlag is "P" when the line's dish code equals its package code, "Y" for a
                    // component of a different package, and empty for a plain dish.
                    if (_dishData.DishNo == _dishData.PackageNo)
                    {
                        _dishData.SuitFlag = "P";
                    }
                    else if (_dishData.DishNo != _dishData.PackageNo && !string.IsNullOrEmpty(_dishData.PackageNo))
                    {
                        _dishData.SuitFlag = "Y";
                    }
                    else
                    {
                        _dishData.SuitFlag = "";
                    }

                    // The line is added before the package logic runs, so the insert offset below
                    // counts this line among the suitCount component lines.
                    allDish.Add(_dishData);

                    //追加套餐数据
                    if (!string.IsNullOrEmpty(_dishData.PackageNo))
                    {
                        // A package code that differs from the one being collected starts a new
                        // set. The package quantity is worked out from this first component line
                        // only.
                        if (_dishData.PackageNo != _packageNo)
                        {
                            _qty = 1M;
                            _packageNo = _dishData.PackageNo;

                            ItemData _packageData = SystemParmProxy.itemDataList.Find(x => x.ItemCode == _packageNo);
                            if (null != _packageData)
                            {
                                // suitCount is the sum of SelectQty over all child groups, cast to
                                // int. For example, groups with SelectQty 1 and 2 give 3 component
                                // lines per package.
                                suitCount = (int)_packageData.ChildItemGroups.Sum(x => x.SelectQty);
                                //菜品在组中数量
                                foreach (var group in _packageData.ChildItemGroups)
                                {
                                    //套餐数量
                                    //菜品在组中数量
                                    ItemData p = group.ChildItems.Find(x => x.ItemCode == _dishData.DishNo);
                                    if (null != p)
                                    {
                                        //数量 = 菜品量 / (选择数量 * 单品数量)
                                        _qty = (int)(_dishData.Qty / (group.SelectQty * p.PackageQuantity));
                                        break;
                                    }
                                }
                            }
                            // Counting restarts for the new package, and the increment below
                            // counts this first line as 1.
                            i = 0;
                        }

                        i++;

                        // Once suitCount component lines of the same package have been added, a
                        // package row is built from the current line.
                        if (i >= suitCount)
                        {
                            //构造飘套餐数据
                            DcbDishData groupData = Microsoft.Common.Serial.Copy(_dishData) as DcbDishData;
                            groupData.DishNo = _dishData.PackageNo;
                            groupData.SuitFlag = "P";
                            //注意数量
                            groupData.Qty = _qty;
                            groupData.Taste = "";
                            // The package row goes in front of the last suitCount rows. For
                            // example, with 5 rows in allDish and suitCount 3, it is inserted at
                            // index 2, just before its three components.
                            allDish.Insert(allDish.Count - suitCount, groupData);

                            // Clearing _packageNo lets a following line with the same package code
                            // start a fresh set, which is how two orders of one package are told
                            // apart.
                            i = 0;
                            _packageNo = "";
                            _qty = 1M;
                        }
                    }
                }

                // Quantities are summed per dish code across all lines and tables, inserted
                // package rows included, so stock is checked against the total asked for.
                var dishQtyList = allDish.GroupBy(x => new { x.DishNo }).Select(x => new { x.Key.DishNo, Qty = x.Sum(y => y.Qty) }).ToList();

                foreach (var dish in dishQtyList)
                {
                    ItemData itemData = SystemParmProxy.itemDataList.Find(x => x.ItemCode == dish.DishNo);
                    //数量校验
                    if (null != itemData)
                    {
                        // Codes missing from the item list have no stock check. Only a false Data
                        // from IsEnoughQuantity adds a message.
                        SQLResult<bool> result = IsEnoughQuantity(itemData, dish.Qty);
                        if (!result.Data)
                        {
                            // The service's error text decides between the sold-out reply and the
                            // not-enough reply.
                            if (result.ErrMessage.Contains("售完"))
                            {
                                checkListMsg.Add($"{itemData.ItemName},已售完");
                            }
                            else
                            {
                                checkListMsg.Add($"{itemData.ItemName},数量不够");
                            }
                        }
                    }
                }

                // Any check message stops the order before anything is submitted, and every
                // collected message is returned under the failure heading.
                if (checkListMsg.Count > 0)
                {
                    m_returnCmdList.Add("点菜失败：");
                    m_returnCmdList.AddRange(checkListMsg);
                    return;
                }

                //清单
                string operatorId = GetOperatorID();

                // Tables come from the dish lines, not the header, so one command can order for
                // several tables.
                var t = allDish.Select(d => new
                {
                    d.TableNo
                }).Distinct().ToList();

                foreach (var tableNo in t.Select(d => d.TableNo).ToList())
                {
                    _tableNo = tableNo;
                    var qqqqqq = allDish.FindAll(x => x.TableNo == _tableNo);
                    // Each table is submitted on its own, and a failed table does not stop the
                    // rest, so some tables may be ordered while others report failure. Success
                    // adds no reply line here.
                    SQLResult<bool> result = OrderDish("", _tableNo, qqqqqq, operatorId, _detlaChar);
                    if (!result.Data)
                    {
                        m_returnCmdList.Add("点菜失败：");
                        m_returnCmdList.Add(result.ErrMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Caught exceptions are returned to the sender as a failure with the exception
                // message, and also logged.
                m_returnCmdList.Add("点菜失败：");
                m_returnCmdList.Add(ex.Message);
                GLog.Instance.WriteLog("orderdish:" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 打印总单
        /// </summary>
        private void PrintNote()
        {
            // Only the 7-character table field at offset 0 is read. This method has no try, so an
            // exception from Substring or PrintNote(tableNo) goes to the caller.
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            tableNo = TrimPrefix0(tableNo);
            startIndex += len + 1;

            if (string.IsNullOrEmpty(tableNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }

            // On success a fixed confirmation is returned; otherwise the service's ErrMessage is
            // returned as the reply.
            SQLResult<bool> _orderResult = PrintNote(tableNo);
            if (_orderResult.Data)
            {
                m_returnCmdList.Add("  总单已打印 ^_^");
            }
            else
            {
                m_returnCmdList.Add(_orderResult.ErrMessage);
            }
        }

        /// <summary>
        /// 打印结账单
        /// </summary>
        private void PrintBill()
        {
            // The 7-character table field is trimmed and passed to PrintBill as it is, without the
            // TrimPrefix0 call that PrintNote applies.
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            startIndex += len + 1;


            if (string.IsNullOrEmpty(tableNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }


            GetOperatorID();

            // The reply is a fixed confirmation on success and the service's ErrMessage otherwise.
            SQLResult<bool> _orderResult = PrintBill(tableNo);
            if (_orderResult.Data)
            {
                m_returnCmdList.Add("预结帐单已打印");
            }
            else
            {
                m_returnCmdList.Add(_orderResult.ErrMessage);
            }
        }

        /// <summary>
        /// 退菜
        /// </summary>
        private void DishBack()
        {
            // Header layout: table at 0 (7), dish number at 8 (10), quantity at 19 (8), a
            // 4-character field at 28 that is stepped over, and the order-item id at 33 (10).
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            startIndex += len + 1;

            len = 10;
            string dishNo = TrimPrefix0(content.Substring(startIndex, len).Trim());
            startIndex += len + 1;

            len = 8;
            // The quantity is read as a whole number with TryInt, and the same value goes to
            // ReturnDish and into the success reply.
            int qty = StringTool.TryInt(content.Substring(startIndex, len).Trim());
            startIndex += len + 1;


            len = 4;
            // Only startIndex moves here; nothing is read from this field, which keeps the next
            // field at offset 33.
            startIndex += len + 1;

            //菜品点菜号 
            len = 10;
            // The order-item id is passed as it is, only trimmed, to ReturnDish next to the table
            // and dish numbers.
            string fPoiInstanceId = content.Substring(startIndex, len).Trim();
            startIndex += len + 1;

            // Both checks run only after all fields are cut, and with no try a short line throws
            // to the caller before either prompt.
            if (string.IsNullOrEmpty(tableNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }

            if (string.IsNullOrEmpty(dishNo))
            {
                m_returnCmdList.Add("  请输入菜品号^_^");
                return;
            }


            //清单
            string operatorId = GetOperatorID();

            SQLResult<bool> result = ReturnDish(tableNo, dishNo, qty, fPoiInstanceId, operatorId);
            // Failure gives a single line with the service error. Success gives a confirmation
            // here and a second line with ErrMessage and the quantity below.
            m_returnCmdList.Add(string.Format("{0}", result.Data ? tableNo + "台退菜成功" : result.ErrMessage));
            if (result.Data)
            {
                m_returnCmdList.Add(string.Format("{0} {1}盘已退", result.ErrMessage, qty.ToString("0.00")));
            }
        }

        /// <summary>
        /// 菜品赠送
        /// </summary>
        private void DishPresent()
        {
            // Header layout: table at 0 (7), dish number at 8 (10), an 8-character field at 19,
            // and a 4-character field that is only stepped over. Only table and dish reach
            // PresentDish.
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            tableNo = TrimPrefix0(tableNo);
            startIndex += len + 1;

            len = 10;
            string dishNo = TrimPrefix0(content.Substring(startIndex, len).Trim());
            startIndex += len + 1;

            len = 8;
            StringTool.TryInt(content.Substring(startIndex, len).Trim());
            startIndex += len + 1;


            //菜品点菜号
            len = 4;
            startIndex += len + 1;

            if (string.IsNullOrEmpty(tableNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }

            if (string.IsNullOrEmpty(dishNo))
            {
                m_returnCmdList.Add("  请输入菜品号^_^");
                return;
            }

            //清单
            string operatorId = GetOperatorID();

            // PresentDish receives only the table, dish and operator, so which portion is given
            // away is decided by that method.
            SQLResult<bool> result = PresentDish(tableNo, dishNo, operatorId);



            m_returnCmdList.Add(string.Format("{0}{1}", tableNo, result.Data ? "台菜品赠送成功！" : "台菜品赠送失败！"));
            // After a failure line, the service error is added only when its GetByteCount is under
            // 20. Longer errors are dropped and only the failure line is returned.
            if (!result.Data && result.ErrMessage.GetByteCount() < 20)
            {
                m_returnCmdList.Add(result.ErrMessage);
            }
        }

        /// <summary>
        /// 台催菜
        /// </summary>
        private void TableHurry()
        {
            // Only the 7-character table field is read, and UrgeDishes urges the whole table.
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            tableNo = TrimPrefix0(tableNo);
            startIndex += len + 1;

            if (string.IsNullOrEmpty(tableNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }

            //清单
            string operatorID = GetOperatorID();

            SQLResult<bool> result = UrgeDishes("", tableNo, operatorID);
            m_returnCmdList.Add(string.Format("{0}{1}", tableNo, result.Data ? "台催菜成功" : "台催菜失败"));
            if (result.Data)
            {
                m_returnCmdList.Add("已经通知厨房");
            }
            else
            {
                // A failed urge returns a fixed hint asking to confirm the table is open or has
                // orders, not the service's ErrMessage.
                m_returnCmdList.Add("请确认是否已开台或点菜");
            }
        }

        /// <summary>
        /// 菜品催菜
        /// </summary>
        private void DishHurry()
        {
            // Table at 0 (7) and a 5-character dish number at 8, the same widths as the first two
            // fields of an order line.
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            tableNo = TrimPrefix0(tableNo);
            startIndex += len + 1;

            len = 5;
            string dishNo = TrimPrefix0(content.Substring(startIndex, len).Trim());
            startIndex += len + 1;

            if (string.IsNullOrEmpty(tableNo))
            {
                m_returnCmdList.Add("  请先输入台号^_^");
                return;
            }

            if (string.IsNullOrEmpty(dishNo))
            {
                m_returnCmdList.Add("  请输入菜品号^_^");
                return;
            }

            //清单
            string operatorID = GetOperatorID();

            SQLResult<bool> result = Urge("", tableNo, dishNo, operatorID);
            m_returnCmdList.Add(string.Format("{0}{1}", tableNo, result.Data ? "台催菜成功" : "台催菜失败"));
            if (result.Data)
            {
                m_returnCmdList.Add("已经通知厨房！");
            }
            else
            {
                // Unlike TableHurry, a failure here returns the service's ErrMessage.
                m_returnCmdList.Add(result.ErrMessage);
            }
        }

        /// <summary>
        /// 全部催菜
        /// </summary>
        private void ClassHurry()
        {
            string content = m_receivedCmdList[1];
            int startIndex = 0;
            int len = 0;

            len = 7;
            string tableNo = content.Substring(startIndex, len).Trim();
            tableNo = TrimPrefix0(tableNo);
            startIndex += len + 1;

            len = 10;
            content.Substring(startIndex, len).Trim();
            startIndex += len + 1;

            //清单
            GetOperatorID();
        }

        /// <summary>
        /// 查台账单
        /// </summary>
        private void QueryBill()
        {
            // Lookups, formatting and the loop all sit in this try; any exception gives a retry
            // prompt and is logged.
            try
            {
                string content = m_receivedCmdList[1];
                int startIndex = 0;
                int len = 0;

                len = 7;
                string tableNo = content.Substring(startIndex, len).Trim();
                tableNo = TrimPrefix0(tableNo);
                startIndex += len + 1;

                if (string.IsNullOrEmpty(tableNo))
                {
                    m_returnCmdList.Add("  请先输入台号^_^");
                    return;
                }

                // The heading is added before the lookup, so every reply after this point,
                // including errors, follows this line.
                m_returnCmdList.Add(tableNo + " 台账单：");

                SQLResult<List<DeskData>> _deskResult = new SQLResult<List<DeskData>>();
                // Looks up the desk by its code through m_deskProxy. A non-empty ErrMessage is
                // tested first, then a null or empty list.
                _deskResult = m_deskProxy.GetTableByDeskCode(tableNo, "", false, "1");
                if (!string.IsNullOrEmpty(_deskResult.ErrMessage))
                {
                    m_returnCmdList.Add("查账失败，请重试");
                    GLog.Instance.WriteLog(string.Format("QueryBill:[{0}]", _deskResult.ErrMessage), GLogEnum.Error);
                    return;
                }
                else if (_deskResult.Data == null || _deskResult.Data.Count == 0)
                {
                    m_returnCmdList.Add(" " + tableNo + "台号不存在^_^");
                    return;
                }

                // Only the first desk is used if the code matches several.
                DeskData _deskData = _deskResult.Data.FirstOrDefault();

                // An empty OrderList means the table is not opened. The totals and items below are
                // read from OrderData.
                if (_deskData.OrderList == null || _deskData.OrderList.Count < 1)
                {
                    m_returnCmdList.Add("  " + tableNo + "未开台^_^");
                    return;
                }

                // The summary line gives OrderData's ItemSaleQty and SaleAmount in their default
                // ToString format.
                m_returnCmdList.Add(string.Format("共{0}道菜{1}元", _deskData.OrderData.ItemSaleQty.ToString(), _deskData.OrderData.SaleAmount.ToString()));

                foreach (SaleItemData _item in _deskData.OrderData.ItemList)
                {
                    string _itemName = _item.ItemName;

                    string _progressState = SaleOrderTool.GetItemProgressStateText(_item.ProgressState);

                    // A Memo of "Premium" replaces the progress text with "费" for that item.
                    if (_item.Memo == "Premium")
                    {
                        _progressState = "费";
                    }

                    // The state text goes in front of the name with a colon, except when it is
                    // empty or the "»" marker.
                    if (!string.IsNullOrEmpty(_progressState) && _progressState != "»")
                    {
                        _itemName = _progressState + ":" + _itemName;
                    }

                    // The quantity uses "0.##", so 2.50 prints as "2.5". The unit falls back to
                    // "份" when UnitName is empty.
                    string _qty = string.Format("{0}{1}", _item.SaleQuantity.ToString("0.##"), string.IsNullOrEmpty(_item.UnitName) ? "份" : _item.UnitName);

                    // SplitByLength always returns at least one piece, so Last() below is never
                    // called on an empty list.
                    List<string> _itemNameList = SplitByLength(_itemName, 20);
                    if (_itemNameList.Count > 1)
                    {
                        for (int i = 0; i < (_itemNameList.Count - 1); i++)
                        {
                            m_returnCmdList.Add(_itemNameList[i]);
                        }
                    }

                    // Each item ends in one 20-byte line: name piece, space padding, then
                    // quantity. If the two together pass 20 bytes, the name and a right-aligned
                    // quantity go on separate lines.
                    if (_itemNameList.Last().GetByteCount() + _qty.GetByteCount() > 20)
                    {
                        m_returnCmdList.Add(_itemNameList.Last());
                        m_returnCmdList.Add(_qty.PadLeft(20));
                    }
                    else
                    {
                        // For example, a last piece of 8 bytes and a quantity of 3 bytes get 9
                        // spaces, making 20 bytes.
                        string _blank = "".PadRight(20 - _itemNameList.Last().GetByteCount() - _qty.GetByteCount());
                        m_returnCmdList.Add(string.Format("{0}{1}{2}", _itemNameList.Last(), _blank, _qty));
                    }
                }
            }
            catch (Exception ex)
            {
                m_returnCmdList.Add("查账失败，请重试");
                GLog.Instance.WriteLog(string.Format("QueryBill:[{0}]", ex.Message), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 按长度分割
        /// </summary>
        List<string> SplitByLength(string s, int byteCount = 20)
        {
            // Splits s into pieces by GetByteCount. Every piece except the last is what GetSubStr
            // returns for byteCount, and the last is whatever remains.
            List<string> rList = new List<string>();

            // A string within the limit comes back as a single piece, so short item names stay on
            // one line.
            if (s.GetByteCount() <= byteCount)
            {
                rList.Add(s);
            }
            else
            {
                do
                {
                    string temp = s.GetSubStr(byteCount, "");
                    rList.Add(temp);
                    // The piece is taken as a prefix of s and removed by its character length. The
                    // loop repeats until the remainder is within byteCount.
                    s = s.Substring(temp.Length);
                } while (s.GetByteCount() > byteCount);

                // The remainder, at most byteCount bytes, is always added as the last piece.
                rList.Add(s);
            }

            return rList;
        }

        /// <summary>
        /// 菜品划菜
        /// </summary>
        private void DishOut()
        {
            try
            {
                // Header layout: table at 0 (7, trimmed only) and a 5-character dish number at 8.
                string content = m_receivedCmdList[1];
                int startIndex = 0;
                int len = 0;

                len = 7;
                string tableNo = content.Substring(startIndex, len).Trim();
                startIndex += len + 1;

                len = 5;
                string dishNo = TrimPrefix0(content.Substring(startIndex, len).Trim());
                startIndex += len + 1;

                if (string.IsNullOrEmpty(tableNo))
                {
                    m_returnCmdList.Add("  请先输入台号^_^");
                    return;
                }

                if (string.IsNullOrEmpty(dishNo))
                {
                    m_returnCmdList.Add("  请输入菜品号^_^");
                    return;
                }

                string dishName = "";

                GetOperatorID();

                // DishMakeOut gets the trimmed table and dish numbers. dishName stays empty, so
                // the reply reads table number, "台", then the result text.
                SQLResult<bool> result = DishMakeOut("", tableNo, dishNo);
                m_returnCmdList.Add(tableNo + "台" + dishName + (result.Data ? "  划菜成功^_^" : "划菜失败"));
                // After a failure, the service error is shown only when its GetByteCount is under
                // 30.
                if (!result.Data && result.ErrMessage.GetByteCount() < 30)
                {
                    m_returnCmdList.Add(result.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                m_returnCmdList.Add("划菜失败");
                GLog.Instance.WriteLog(string.Format("QueryTableAll:[{0}]", ex.Message), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 查空台
        /// </summary>
        private void QueryTableAll()
        {
            try
            {
                // Reads no command fields. It lists the tenant's desks in DeskState.Normal,
                // ordered by area id and then desk id.
                SQLResult<List<DeskData>> _deskResult = new SQLResult<List<DeskData>>();
                DeskQuery _deskQuery = new DeskQuery();
                _deskQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _deskQuery.State = DeskState.Normal;
                _deskQuery.OrderBy = "a.areaId, a.Id";
                _deskResult = m_deskProxy.Select(_deskQuery);

                // A service error is only logged, and no reply line is added for it.
                if (!string.IsNullOrEmpty(_deskResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("QueryTableAll:[{0}]", _deskResult.ErrMessage), GLogEnum.Error);
                }
                else if (_deskResult.Data == null || _deskResult.Data.Count == 0)
                {
                    m_returnCmdList.Add("没有空台！");
                }
                else
                {
                    // Desks are grouped by area id, area name and seat count, and one reply line
                    // is made per group with that group's desk count.
                    _deskResult.Data.GroupBy(g => new
                    {
                        g.AreaId,
                        g.AreaName,
                        Seats = g.SeatCount
                    }).Select(x => new
                    {
                        x.Key.AreaName,
                        x.Key.Seats,
                        TableCount = x.Count()
                    }).ToList().ForEach(x =>
                    {
                        // For example, area "A区" with 4 seats and 3 desks gives "A区4人", padded to
                        // 15 bytes, followed by "空3".
                        string _area = string.Format("{0}{1}人", x.AreaName, x.Seats);
                        if (_area.GetByteCount() > 15)
                        {
                            // Labels over 15 bytes are cut with GetSubStr, and shorter ones are
                            // padded with spaces, so the counts line up in one column.
                            _area = _area.GetSubStr(15, "");
                        }
                        if (_area.GetByteCount() < 15)
                        {
                            _area = string.Format("{0}{1}", _area, "".PadRight(15 - _area.GetByteCount()));
                        }

                        m_returnCmdList.Add(string.Format("{0}空{1}", _area, x.TableCount));
                    });
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("QueryTableAll:[{0}]", ex.Message), GLogEnum.Error);
            }
        }
    }
}
