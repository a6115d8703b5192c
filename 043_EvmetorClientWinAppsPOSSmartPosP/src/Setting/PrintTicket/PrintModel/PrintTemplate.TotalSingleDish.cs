/*
 * Prints the total slip for an order and returns an SQLResult whose ErrMessage stays empty on
 * success. On a terminal that is not the master POS, with master-server printing set to "1", it
 * builds a copy of the order and its items and sends that to the master through a web service call
 * instead of printing locally. Otherwise system parameters decide whether the slip is enabled.
 * Then for each configured copy the items are re-copied, filtered, optionally merged and written
 * through a freshly opened PrinterDriver, with layout and font settings read from the shared
 * printTotalTicketProxy field. An exception closes the driver and the whole print is retried after
 * a pause until the attempt count passes 3.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
		/// <summary>
		/// _title is the slip heading, _isReturn turns the slip into a return slip, _rePrint goes
		/// only to the header printer, and tryagain counts attempts starting at 1 so the retry path
		/// can stop.
		/// </summary>
		public SQLResult<string> TotalReceiptForSingleDish(SaleOrderData _orisaleOrderData, List<SaleItemData> _orisaleItemDatas, bool _showPrintAgainText = false, bool _isReturn = false, bool _rePrint = false, int tryagain = 1, string _title = "总单")
		{
			// The caller's type and method name come from stack frame 1, so the log shows who
			// asked for the print along with the order number and item count.
			GLog.Instance.WriteLog($"总单-单个菜打印:from {new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName}.{new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name}();时间[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}],单号[{_orisaleOrderData.OrderNo}],品项条数[{_orisaleItemDatas.Count}]");
			SQLResult<string> result = new SQLResult<string>();
			// _title is changed per copy by the package suffix and flow-number prefix, so the
			// caller's value is kept here to reset each copy and to pass to a retry.
			string oriTitle = _title;
			// Remote printing needs both conditions; if the config or its dataSyncConfig is null,
			// the comparison is false and printing stays local.
			if (!new SQLiteSyncSaleProxy().IsMasterPos && EasyConfig.EasyConfigCy.Instance.Config?.dataSyncConfig?.MasterServerPrint == "1")
			{
				if (_orisaleOrderData == null || _orisaleItemDatas == null || _orisaleItemDatas.Count <= 0)
				{
					result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
					return result;
				}
				// The order sent to the master gets its ItemList replaced by a new list built from
				// Serial.Copy results of the given items, rather than the caller's list.
				SaleOrderData saleOrderData = Microsoft.Common.Serial.Copy(_orisaleOrderData) as SaleOrderData;
				saleOrderData.ItemList = new List<SaleItemData>();
				foreach (SaleItemData _orisaleItemData in _orisaleItemDatas)
				{
					SaleItemData saleItemData = Microsoft.Common.Serial.Copy(_orisaleItemData) as SaleItemData;
					saleOrderData.ItemList.Add(saleItemData);
				}
				WebServiceClientProxy webServiceClientProxy = new WebServiceClientProxy();
				// Only ErrMessage of the web service result is used; its Data is ignored.
				SQLResult<JObject> printResult = webServiceClientProxy.WebServicePrint(2, saleOrderData, "", _showPrintAgainText, _isReturn);
				if (!string.IsNullOrEmpty(printResult.ErrMessage))
				{
					GLog.Instance.WriteLog($"调用主收银打印小票总单失败:{printResult.ErrMessage}");
					result.ErrMessage = printResult.ErrMessage;
					return result;
				}
				// Success on the remote path returns an empty ErrMessage without printing anything
				// locally.
				return result;
			}
			// Orders whose number contains "YD" use IsPrintPreBillList, which defaults to "Y" and
			// so is on unless set otherwise; all other orders use IsPrintBillList, which defaults
			// to "N" and is off unless set to "Y".
			if (!string.IsNullOrWhiteSpace(_orisaleOrderData.OrderNo) && _orisaleOrderData.OrderNo.Contains("YD"))
			{
				if (SQLiteSystemParmProxy.GetValue("IsPrintPreBillList", "Y") != "Y")
				{
					result.ErrMessage = string.Format("预打项总单打印设置未开启");
					return result;
				}
			}
			else if (SQLiteSystemParmProxy.GetValue("IsPrintBillList", "N") != "Y")
			{
				result.ErrMessage = string.Format("小票总单打印设置未开启");
				return result;
			}
			// The local path has its own empty check, because the earlier one only runs inside the
			// remote branch.
			if (_orisaleItemDatas.Count <= 0)
			{
				result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
				return result;
			}
			PrinterDriver _printerDriver = null;
			try
			{
				SaleOrderData printOrder = SaleOrderTool.CopySaleOrderData(_orisaleOrderData);
				// This item snapshot is taken once and copied again for every printed copy, so
				// filtering, merging, negated amounts and replaced quantities in one copy do not
				// carry into the next.
				object itemsCopy = Microsoft.Common.Serial.Copy(_orisaleItemDatas);
				bool isBoldRemark = printTotalTicketProxy.IsBoldRemark;
				bool _isBoldContent = printTotalTicketProxy.IsBoldContent;
				_ = printTotalTicketProxy.IsBoldSuffix;
				int[] _contentFont = ToFontSize(printTotalTicketProxy.ContentFont);
				int[] memoFont = ToFontSize(printTotalTicketProxy.MemoFont);
				_ = ToFontSize(printTotalTicketProxy.EndFont);
				// With TotalPrinterNoteCount at zero the loop body never runs, nothing is printed
				// and the result has no error.
				for (int copyIndex = 0; copyIndex < printTotalTicketProxy.TotalPrinterNoteCount; copyIndex++)
				{
					_title = oriTitle;
					List<SaleItemData> items = Microsoft.Common.Serial.Copy(itemsCopy) as List<SaleItemData>;
					// When returned items are not to be printed, zero-quantity rows are removed;
					// walking backwards keeps RemoveAt from shifting rows not yet checked.
					if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintReturn)
					{
						for (int index = items.Count() - 1; index >= 0; index--)
						{
							if (items[index].SaleQuantity == decimal.Zero)
							{
								items.RemoveAt(index);
							}
						}
					}
					// The merged list replaces the items only when the merge reports no error and
					// returns at least one row; otherwise the unmerged list is printed.
					if (SQLiteSystemParmProxy.GetValue("TO_IsMergeSameItem", "N") == "Y")
					{
						SQLResult<List<SaleItemData>> mergeResult = SaleOrderTool.MergeSameSaleItemData(items, true);
						if (string.IsNullOrEmpty(mergeResult.ErrMessage) && mergeResult.Data != null && mergeResult.Data.Count > 0)
						{
							items = mergeResult.Data;
						}
					}
					// This also protects the items[0] read for the category line below.
					if (items.Count <= 0)
					{
						result.ErrMessage = string.Format("空订单[{0}]不打印小票总单", _orisaleOrderData.OrderNo);
						return result;
					}
					printOrder.ItemList = items;
					// For a return slip every item is marked RETURN and positive amounts are
					// negated, e.g. 12.5 becomes -12.5, while zero or negative amounts stay as
					// they are.
					if (_isReturn)
					{
						printOrder.SaleType = OrderType.RETURN;
						foreach (SaleItemData item in items)
						{
							item.ActionType = SeleItemActionType.RETURN;
							item.SaleAmount = ((item.SaleAmount > decimal.Zero) ? (-item.SaleAmount) : item.SaleAmount);
						}
					}
					ChannelInitParam channelInitParam = TotalReceiptInitParam();
					// A new driver is created and opened for each copy; it is set to null after
					// ClosePrinter so the catch block only closes a driver that is still open.
					_printerDriver = new PrinterDriver(channelInitParam, printTotalTicketProxy.PrinterByte);
					_printerDriver.OpenPrinter();
					// BillHeadLine empty lines are printed before the title.
					for (int i = 0; i < printTotalTicketProxy.ReceiptHeadModel.BillHeadLine; i++)
					{
						_printerDriver.ColumnPrint("", 1, 1, false, printTotalTicketProxy.PrinterByte, 1, true);
					}
					// The Contains check stops a doubled suffix; e.g. with FlowNo "A12" on a
					// package order the title becomes "#A12" plus the title plus "(打包)". Orders
					// from VIP855 never get the flow-number prefix.
					if (printOrder.IsPackage && !_title.Contains("打包"))
					{
						_title += "(打包)";
					}
					if (!string.IsNullOrEmpty(printOrder.FlowNo) && printOrder.FromType != OrderFromType.VIP855)
					{
						_title = $"#{printOrder.FlowNo}{_title}";
					}
					_printerDriver.ColumnPrint(_title, 2, 2, true, printTotalTicketProxy.PrinterByte, 0, true);
					// tnWidth and amountWidth divide PrinterByte to size the child-item columns,
					// and the isnewline flags choose which column ends a line. Qty without amount
					// gives tnWidth 2 with the qty column ending the line; amount without qty
					// gives amountWidth 2; neither makes the item column end the line; both keep 6
					// and 3 with the amount column ending it.
					int tnWidth = 6;
					int amountWidth = 3;
					bool isnewline = false;
					bool isnewline2 = false;
					bool isnewline3 = true;
					if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && !printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
					{
						tnWidth = 2;
						isnewline2 = true;
					}
					else if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
					{
						amountWidth = 2;
					}
					else if (!printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty && !printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
					{
						isnewline = true;
					}
					// The header receives the title built above; its out value is not used.
					PrintTotalContentHead(_printerDriver, printOrder, _rePrint, _title, out _);
					_printerDriver.ColumnPrint("品项", _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline);
					if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
					{
						_printerDriver.ColumnPrint("数量", _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2);
					}
					if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
					{
						_printerDriver.ColumnPrint("金额", _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3);
					}
					// The category line uses only the first item's category name, padded with '-'.
					_printerDriver.ColumnPrint(items[0].ItemCategoryName, _contentFont[0], _contentFont[1], _isBoldContent, printTotalTicketProxy.PrinterByte, 0, true, false, false, '-');
					string cellText = string.Empty;
					string itemText = string.Empty;
					string spellMark = string.Empty;
					foreach (SaleItemData saleItem in items)
					{
						spellMark = ((saleItem.SpellItemId > 0) ? "[拼]" : string.Empty);
						// Row numbers come from the item's position in the printed list, counting
						// from 1.
						itemText = (items.IndexOf(saleItem) + 1) + ".";
						if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark && saleItem.ProgressState == SaleItemProgressStatus.WaitForRelease)
						{
							itemText += "[待]";
						}
						// Only the first matching prefix applies: free when the whole order amount
						// is zero and the item is not a merchant discount, then returned, then the
						// discount reason when item marks are on, else the plain name.
						if (printOrder.SaleAmount == decimal.Zero && saleItem.DiscountReason != DiscountReason.MERCHANTSDISCOUNT)
						{
							itemText = itemText + "(免)" + spellMark + saleItem.PrintItemName;
						}
						else if (saleItem.SaleQuantity == decimal.Zero && saleItem.ReturnSaleQty > decimal.Zero)
						{
							itemText = itemText + "(已退)" + spellMark + saleItem.ItemName;
							// The quantity is replaced on the per-copy list so that the quantity
							// column shows the returned quantity.
							saleItem.SaleQuantity = saleItem.ReturnSaleQty;
						}
						else if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemMark)
						{
							string discountText = string.Empty;
							if (!string.IsNullOrEmpty(saleItem.DiscountReasonText))
							{
								discountText = "(" + saleItem.DiscountReasonText + ")";
							}
							itemText = itemText + discountText + spellMark + saleItem.ItemName;
						}
						else
						{
							itemText = itemText + spellMark + saleItem.ItemName;
						}
						// A "spec" property is appended to the name in parentheses.
						AttachPropertyItemData attachPropertyItemData = saleItem.AttachPropertyItemList?.Find((AttachPropertyItemData f) => f.PropertyCode == "spec");
						string specText = "";
						if (attachPropertyItemData != null && !string.IsNullOrEmpty(itemText))
						{
							specText = "(" + attachPropertyItemData.PropertyItemName + ")";
						}
						itemText += specText;
						// Discount text is appended unless the discount type is OPEN, FOOD_FEE or
						// SERVICE_FEE.
						if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintDiscount && saleItem.DiscountType != DiscountType.OPEN && saleItem.DiscountType != DiscountType.FOOD_FEE && saleItem.DiscountType != DiscountType.SERVICE_FEE)
						{
							itemText += saleItem.PrintAttachroperty_Discount;
						}
						List<string> nameLines = new List<string>();
						// With IsNewLine, CutStrList splits the name to fit BillItemWidth; the
						// first piece goes in the item column and the remaining pieces print on
						// their own lines after the quantity and amount cells.
						if (printTotalTicketProxy.ReceiptBaseMoreModel.IsNewLine)
						{
							nameLines = SysTool.CutStrList(itemText, printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, printTotalTicketProxy.PrinterByte, _contentFont[0], _contentFont[1], _isBoldContent, channelInitParam.PrinterNew);
							_printerDriver.ColumnPrint(nameLines[0], _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, false, false, false);
						}
						else
						{
							_printerDriver.ColumnPrint(itemText, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, false, false, false);
						}
						if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
						{
							// "0.###" drops trailing zeros, e.g. 2.500 prints as "2.5"; the unit
							// is added only for items without child items, and never when it is
							// empty or "无".
							cellText = saleItem.SaleQuantity.ToString("0.###");
							if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit && (saleItem.ChildItems == null || saleItem.ChildItems.Count == 0))
							{
								string unitName = (string.IsNullOrEmpty(saleItem.UnitName) ? "" : saleItem.UnitName);
								if (unitName != "" && unitName != "无")
								{
									cellText = cellText + "/" + unitName;
								}
							}
							_printerDriver.ColumnPrint(cellText, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2);
						}
						if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
						{
							decimal saleRealAmount = saleItem.SaleRealAmount;
							// The amount is the real amount plus attach, child attach and child
							// added-price amounts, e.g. 20 + 2 + 0 + 1.5 prints "23.5".
							cellText = (saleRealAmount + saleItem.AttachAmount + saleItem.ChildAttachAmount + saleItem.ChildddPriceAmount).ToString("#0.##");
							_printerDriver.ColumnPrint(cellText, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3);
						}
						if (nameLines.Count > 1)
						{
							for (int j = 1; j < nameLines.Count; j++)
							{
								_printerDriver.ColumnPrint(nameLines[j], _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, true);
							}
						}
						string _attach = "";
						// Tastes and condiments priced zero with quantity one are gathered into
						// one comma-joined line; the trailing comma is cut before printing.
						if (printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
						{
							saleItem.AttachPropertyItemList?.Where((AttachPropertyItemData f) => (f.PropertyCode == "taste" || f.PropertyCode == "condiments") && f.Price == decimal.Zero && f.Quantity == decimal.One).ToList()?.ForEach(delegate(AttachPropertyItemData f)
							{
								_attach = _attach + f.PropertyItemName + ",";
							});
						}
						if (!string.IsNullOrEmpty(_attach) && _attach.Length > 0)
						{
							_attach = _attach.Substring(0, _attach.Length - 1);
							_printerDriver.ColumnPrint(_attach, 1, 1, false, printTotalTicketProxy.PrinterByte, -1, true);
							_attach = "";
						}
						// Tastes and condiments with a price or a quantity other than one get
						// their own rows, showing quantity and, when amounts are on, quantity
						// times price. This happens only when the item has no position
						// attachments, and the quantity cell prints even when IsBillPrintQty is
						// off.
						if (saleItem.AttachPropertyItemList != null && printTotalTicketProxy.ReceiptDetailModel.IsFlavorAdditives)
						{
							if (saleItem.AttachPositionItemList == null || !saleItem.AttachPositionItemList.Any())
							{
								if (saleItem.AttachPropertyItemList != null)
								{
									saleItem.AttachPropertyItemList.Where((AttachPropertyItemData f) => f.PropertyCode == "taste" && (f.Price != decimal.Zero || f.Quantity != decimal.One)).ToList()?.ForEach(delegate(AttachPropertyItemData f)
									{
										_printerDriver.ColumnPrint("(口味)" + f.PropertyItemName, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline);
										_printerDriver.ColumnPrint(f.Quantity.ToString("0.###"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2);
										if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
										{
											_printerDriver.ColumnPrint((f.Quantity * f.Price).ToString("#0.##"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3);
										}
									});
									saleItem.AttachPropertyItemList.Where((AttachPropertyItemData f) => f.PropertyCode == "condiments" && (f.Price != decimal.Zero || f.Quantity != decimal.One)).ToList()?.ForEach(delegate(AttachPropertyItemData f)
									{
										_printerDriver.ColumnPrint("(加料)" + f.PropertyItemName, _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillItemWidth, -1, isnewline);
										_printerDriver.ColumnPrint(f.Quantity.ToString("0.###"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillQtyWidth, tnWidth < 6 ? 1 : 0, isnewline2);
										if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
										{
											_printerDriver.ColumnPrint((f.Quantity * f.Price).ToString("#0.##"), _contentFont[0], _contentFont[1], _isBoldContent, (int)printTotalTicketProxy.ReceiptDetailModel.BillSalePriceWidth, 1, isnewline3);
										}
									});
								}
							}
						}
						// Memos containing "Premium" or "LowConsumerItem" are not printed.
						if (!string.IsNullOrEmpty(saleItem.Memo) && !saleItem.Memo.Contains("Premium") && !saleItem.Memo.Contains("LowConsumerItem"))
						{
							_printerDriver.ColumnPrint("[备注:" + saleItem.Memo + "]", memoFont[0], memoFont[1], isBoldRemark, printTotalTicketProxy.PrinterByte, -1, true);
						}
						foreach (SaleItemData childItem in saleItem.ChildItems)
						{
							// Children with ItemCode "position" print their plain name and
							// AttcahPrice as the amount; other children get a "[套]" prefix and an
							// amount of "0". Their columns are fractions of PrinterByte, e.g. 48
							// bytes with the defaults gives name 24, qty 8 and amount 16.
							string childName = childItem.ItemCode == "position" ? childItem.PrintItemName : "  [套]" + childItem.PrintItemName;
							List<string> childLines = new List<string>();
							if (printTotalTicketProxy.ReceiptBaseMoreModel.IsNewLine)
							{
								childLines = SysTool.CutStrList(childName, (decimal)(printTotalTicketProxy.PrinterByte / 2), printTotalTicketProxy.PrinterByte, 1, 1, _isBoldContent, channelInitParam.PrinterNew);
								_printerDriver.ColumnPrint(childLines[0], 1, 1, _isBoldContent, printTotalTicketProxy.PrinterByte / 2, -1, false);
							}
							else
							{
								_printerDriver.ColumnPrint(childName, 1, 1, _isBoldContent, printTotalTicketProxy.PrinterByte / 2, -1, false);
							}
							if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintQty)
							{
								cellText = childItem.SaleQuantity.ToString("0.###");
								if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintItemUnit && childItem.ItemCode != "position")
								{
									string childUnitName = string.IsNullOrEmpty(childItem.UnitName) ? "" : childItem.UnitName;
									if (childUnitName != "" && childUnitName != "无")
									{
										cellText = cellText + "/" + childUnitName;
									}
								}
								_printerDriver.ColumnPrint(cellText, 1, 1, _isBoldContent, printTotalTicketProxy.PrinterByte / tnWidth, tnWidth < 6 ? 1 : 0, isnewline2);
							}
							if (printTotalTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
							{
								if (childItem.ItemCode == "position")
								{
									_printerDriver.ColumnPrint(childItem.AttcahPrice.ToString("0.00"), 1, 1, _isBoldContent, printTotalTicketProxy.PrinterByte / amountWidth, 1, isnewline3);
								}
								else
								{
									_printerDriver.ColumnPrint("0", 1, 1, _isBoldContent, printTotalTicketProxy.PrinterByte / amountWidth, 1, isnewline3);
								}
							}
							if (childLines.Count > 1)
							{
								for (int k = 1; k < childLines.Count; k++)
								{
									_printerDriver.ColumnPrint(childLines[k], 1, 1, _isBoldContent, printTotalTicketProxy.PrinterByte / 2, -1, true);
								}
							}
						}
					}
					// After the footer and divider, four blank lines are printed before the paper
					// is cut and the printer closed.
					PrintTotalFooterConten(_printerDriver);
					_printerDriver.PrintDivisionString();
					_printerDriver.Print(" ", 1, 1, false, true);
					_printerDriver.Print(" ", 1, 1, false, true);
					_printerDriver.Print(" ", 1, 1, false, true);
					_printerDriver.Print(" ", 1, 1, false, true);
					_printerDriver.CutPaper();
					_printerDriver.ClosePrinter();
					_printerDriver = null;
					// The pause of PrinterNoteSleep seconds runs only between copies, never after
					// the last one.
					if (copyIndex != printTotalTicketProxy.TotalPrinterNoteCount - 1 && printTotalTicketProxy.PrinterNoteSleep > 0)
					{
						Thread.Sleep(printTotalTicketProxy.PrinterNoteSleep * 1000);
					}
				}
			}
			catch (Exception ex)
			{
				GLog.Instance.WriteLog($"小票总单单个菜品打印订单第{tryagain.ToString()}次打印失败,请检查小票打印设置！\n{ex.Message}", GLogEnum.Error);
				if (_printerDriver != null)
				{
					try
					{
						// Errors while closing are swallowed so the retry or error reporting below
						// still runs.
						_printerDriver.ClosePrinter();
					}
					catch (Exception)
					{
					}
				}
				// Attempts 1 to 3 retry and a failure on attempt 4 returns, so there are at most
				// four attempts. Each retry reprints every copy from the start, and the message
				// hint is chosen by substrings of the exception message.
				if (tryagain > 3)
				{
					if (ex.Message.Contains("连接网络端口超时"))
					{
						result.ErrMessage = $"小票总单单个菜品打印订单[{_orisaleOrderData.OrderNo}]异常：{"请检查打印机是否连接正常或已关机"}\n{ex.Message}";
					}
					else if (ex.Message.Contains("连接失败"))
					{
						result.ErrMessage = $"小票总单单个菜品打印订单[{_orisaleOrderData.OrderNo}]异常：{"请检查打印机设置是否正确、是否连接正常或已关机"}\n{ex.Message}";
					}
					else if (ex.Message.Contains("没有连接"))
					{
						result.ErrMessage = $"小票总单单个菜品打印订单[{_orisaleOrderData.OrderNo}]异常：{"请检查打印机是否连接正常或已关机"}";
					}
					else
					{
						result.ErrMessage = $"小票总单单个菜品打印订单[{_orisaleOrderData.OrderNo}]异常：{ex.Message}\n{ex.StackTrace}";
					}
					return result;
				}
				Thread.Sleep(1000);
				tryagain++;
				// After a one-second pause the same slip is printed again with the attempt count
				// raised by one and the caller's title. The original order and item objects are
				// passed on, not the copies made above.
				result = TotalReceiptForSingleDish(_orisaleOrderData, _orisaleItemDatas, _showPrintAgainText, _isReturn, _rePrint, tryagain, oriTitle);
			}
			// On success this is the result with an empty ErrMessage, or the result of the last
			// retry.
			return result;
		}
    }
}
