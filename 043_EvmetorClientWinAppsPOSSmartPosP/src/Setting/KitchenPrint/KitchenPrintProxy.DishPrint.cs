/*
 * Sends an order's kitchen tickets for one print event. It filters the sale items by whether they
 * resolve to a print scheme, then by progress state for the print type. It groups them per kitchen
 * print scheme, cloning each group so one scheme's edits don't touch another's. Each group goes to
 * KitPrintModelStart with the scheme's backup scheme, and again when a partition scheme (KitData1)
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
public partial class KitchenPrintProxy
{
private void KitPrint_Do(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintParam kitPrintParam, Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.PrintType _ptype, string source = "")
{
var saleOrderData = kitPrintParam.SaleOrderData;
var SaleItem = kitPrintParam.SaleItemDataList;
var printType = kitPrintParam.PrintType;

var SaleAreaName = kitPrintParam.SourceAreaName;
// Nothing is printed or logged when printing is disabled or the order or item list is missing.
if (!this.Enable || saleOrderData == null || SaleItem == null)
{
return;
}
// A change-table print stops here only while IsChangeTableNotPrint is set; otherwise it goes on
// like other types.
if (printType == LocalMode.BizCom.KitPrintType.KitPrintTypeChangeTableNotPrint)
{
if (IsChangeTableNotPrint)
{
return;
}
}
string itemInfo = "";
string pintInfo = "";
string statatuInfo = "";
if (SaleItem.Any())
{
itemInfo = string.Join(",", SaleItem.Select(c => c.ItemId));
pintInfo = string.Join(",", SaleItem.Select(c => c.PrinterNo));
statatuInfo = string.Join(",", SaleItem.Select(c => c.ProgressState));
}
Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("厨打单KitPrint_Do,OrderNo:" + saleOrderData.OrderNo + ",itemids:" + itemInfo + ",printerNos:" + pintInfo + ",printeState:" + statatuInfo, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.WindowsFormSELF);
// The NotPrint type still writes the log line above before leaving.
if (printType == LocalMode.BizCom.KitPrintType.KitPrintTypeNotPrint)
return;
#region 打印厨打商品 处理方法
{
// Items with ItemCategoryId 0 are excluded. Otherwise an item passes if its item data or the item
// itself carries a printer number other than empty or "0". With neither, it passes only when it
// has child items, which resolve printers per child later.
Func<LocalMode.Sale.SaleOrder.SaleItemData, bool> hasPrintSchemeNo = f =>
{
if (f.ItemCategoryId != 0)
{
if (string.IsNullOrEmpty(f.ItemData.PrintOptionData.PrinterNo) || f.ItemData.PrintOptionData.PrinterNo.Equals("0"))
{
if (string.IsNullOrEmpty(f.PrinterNo) || f.PrinterNo.Equals("0"))
{
return f.ChildItems != null && f.ChildItems.Count > 0;
}
}
return true;

}
return false;
};//是否有厨打配方编号函数

List<LocalMode.Sale.SaleOrder.SaleItemData> noPrintSchemeNoItems = SaleItem.Where(hasPrintSchemeNo).ToList();//是否有厨打配方编号
List<LocalMode.PrintKitchen.KitPrintSchemesData> printSchemes;

//纠正商品在此时的问题
if (this.IsChangeTableNotPrintItems && printType == LocalMode.BizCom.KitPrintType.KitPrintTypeChangeTableNotPrint && !string.IsNullOrEmpty(SaleAreaName))
{
//换台由之前整单变成只打商品。不能再走整单逻辑。
List<LocalMode.Sale.SaleOrder.SaleItemData> template = new List<LocalMode.Sale.SaleOrder.SaleItemData>();
// Keeps only the first item seen for each PrinterNo, so each printer gets one entry for a
// change-table ticket.
foreach (var item in noPrintSchemeNoItems)
{
if (template.Find(f => f.PrinterNo == item.PrinterNo) == null)
{
template.Add(item);
}
}
if (template != null && template.Count > 0)
{
noPrintSchemeNoItems = template;
}

}
itemInfo = "";
pintInfo = "";
statatuInfo = "";
if (noPrintSchemeNoItems != null && noPrintSchemeNoItems.Any())
{
itemInfo = string.Join(",", noPrintSchemeNoItems.Select(c => c.ItemId));
pintInfo = string.Join(",", noPrintSchemeNoItems.Select(c => c.PrinterNo));
statatuInfo = string.Join(",", noPrintSchemeNoItems.Select(c => c.ProgressState));
}
Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("厨打单KitPrint_Do，Where后,OrderNo:" + saleOrderData.OrderNo + ",itemids:" + itemInfo + ",printerNos:" + pintInfo + ",printeStates：" + statatuInfo, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.WindowsFormSELF);
// Stops when no item resolves to a scheme, before any state filtering or scheme lookup.
if (noPrintSchemeNoItems.Count <= 0)
{
return;
}
#region 根据类型查找打印的商品
// Print types not listed here pass every filtered item through without a progress-state check.
switch (printType)
{
case LocalMode.BizCom.KitPrintType.KitPrintTypeNewOrder:
case LocalMode.BizCom.KitPrintType.KitPrintTypeAddItem:
case LocalMode.BizCom.KitPrintType.KitPrintTypeModifyWaitItem:
if (IsPrintWaitItems)
{
noPrintSchemeNoItems = noPrintSchemeNoItems.Where(f => f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusSended
|| f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusNoBack
|| f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusWait
).ToList();
// Where and ToList keep the same item objects, so this memo text is appended to the caller's items
// themselves.
if (m_printWaitItemType == "2")
{
noPrintSchemeNoItems.Where(f => f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusWait).ToList().ForEach(f =>
{
f.Memo += " 待叫，厨师准备中...";
});
}
}
else
{
// Refreshes the weight-confirm setting before it is read on the next line.
this.otherSettingProxy.GetKitWeightConfrim();
if (!this.otherSettingProxy.KitWeightConfrim)
{
noPrintSchemeNoItems = noPrintSchemeNoItems.Where(f => f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusSended
|| f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusNoBack).ToList();
}
else
{
noPrintSchemeNoItems = noPrintSchemeNoItems.Where(f => f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusSended
|| f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusNoBack
).ToList();
}
}

break;
case LocalMode.BizCom.KitPrintType.KitPrintTypeAttachProperty:
noPrintSchemeNoItems = noPrintSchemeNoItems.Where(f => f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusWaste
|| f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusPartWaste).ToList();
break;
case LocalMode.BizCom.KitPrintType.KitPrintTypeCancelItem:
noPrintSchemeNoItems = noPrintSchemeNoItems.Where(f => f.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.ItemStatusCancel).ToList();
break;
}
#endregion

#region 多个厨打配方
// Parent printer numbers are collected first. Set-meal children add their own numbers below,
// except for attach-property prints of items that have attached positions.
List<string> printSchnemesNos = noPrintSchemeNoItems.Select(s => s.PrinterNo).Distinct().ToList();

foreach (var f in noPrintSchemeNoItems)
{
//如果打印类型为附加属性打印 则不操作
if (printType != LocalMode.BizCom.KitPrintType.KitPrintTypeAttachProperty || f.AttachPositionItemList == null || f.AttachPositionItemList.Count <= 0)
{
if (f.ChildItems != null && f.ChildItems.Count > 0)
{
printSchnemesNos.AddRange(f.ChildItems.Select(s => s.PrinterNo).ToList());
}
}
}
// Only configured schemes whose number appears in the collected list are printed; duplicates in
// the list do not matter to Contains.
printSchemes = GetKitchenPrintSchemes().Where(s => printSchnemesNos.Contains(s.KitPrintSchemeNo)).ToList();
#endregion

if (printSchemes != null && printSchemes.Count > 0)
{
LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam printParam = null;
foreach (var printScheme in printSchemes)
{
// For this source, wait-type bill and manufacturing settings on the fetched scheme objects are
// switched to send before printing.
if (source == "整单即起")
{
if (printScheme.KitPrintBillType == LocalMode.BizCom.KitPrintBillType.KitPrintBillTypeWait)
{
printScheme.KitPrintBillType = LocalMode.BizCom.KitPrintBillType.KitPrintBillTypeSend;
}
if (printScheme.ManufBillType == LocalMode.BizCom.KitPrintBillType.KitPrintBillTypeWait)
{
printScheme.ManufBillType = LocalMode.BizCom.KitPrintBillType.KitPrintBillTypeSend;
}
}
//克隆所有的商品信息 阻止互相干扰
var DirtyItems = Microsoft.Common.Serial.Copy(noPrintSchemeNoItems.FindAll(f =>
{
// An item joins this scheme's batch if its trimmed PrinterNo matches and it has no children. It
// also joins if any child matches. For attach-property prints, any non-empty attach list is
// enough.
int count = 0;
if (f.ChildItems != null)
{
count = f.ChildItems.FindAll(child => { return child.PrinterNo.Trim() == printScheme.KitPrintSchemeNo; }).Count();
}
if (printType == LocalMode.BizCom.KitPrintType.KitPrintTypeAttachProperty)
{
if (f.AttachPositionItemList != null)
{
count = f.AttachPositionItemList.Where(child => { return true; }).Count();
}
}
return ((f.PrinterNo ?? "").Trim() == printScheme.KitPrintSchemeNo && (f.ChildItems == null || f.ChildItems.Count == 0)) || count > 0;
})) as List<LocalMode.Sale.SaleOrder.SaleItemData>;

#region 纠正厨打商品中套餐子菜
//修改附属子菜
foreach (var f in DirtyItems)
{
//如果打印类型为附加属性打印 则不操作
if (printType != LocalMode.BizCom.KitPrintType.KitPrintTypeAttachProperty || f.AttachPositionItemList == null || f.AttachPositionItemList.Count <= 0)
{
// Children are cut down to those for this scheme. The parent's printer numbers are then set to the
// scheme so the ticket reads consistently. Example: a set meal with children on schemes A and B
// yields, for scheme A, a copy holding only the A child with PrinterNo A.
if (f.ChildItems != null)
{
//套餐子菜中取出当前打印配置对应的子菜
f.ChildItems = f.ChildItems.FindAll(f2 => { return f2.PrinterNo.Trim() == printScheme.KitPrintSchemeNo; });
if (f.ChildItems != null && f.ChildItems.Count > 0)
{
f.PrinterNo = printScheme.KitPrintSchemeNo;
f.ItemData.PrintOptionData.PrinterNo = printScheme.KitPrintSchemeNo;
}
}
}

}
#endregion

itemInfo = "";
pintInfo = "";
statatuInfo = "";
if (DirtyItems != null && DirtyItems.Any())
{
itemInfo = string.Join(",", DirtyItems.Select(c => c.ItemId));
pintInfo = string.Join(",", DirtyItems.Select(c => c.PrinterNo));
statatuInfo = string.Join(",", DirtyItems.Select(c => c.ProgressState));
}
Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("厨打单KitPrint_Do，KitPrintModelStart前,OrderNo:" + saleOrderData.OrderNo + ",itemids:" + itemInfo + ",printerNos:" + pintInfo + ",printeStates:" + statatuInfo, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.WindowsFormSELF);
LocalMode.PrintKitchen.KitPrintSchemesData backUpScheme = null;
// The backup scheme is looked up only when a backup number is set; otherwise null is passed.
if (!string.IsNullOrWhiteSpace(printScheme.KitPrintBackupSchemeNo))
{
backUpScheme = GetKitchenPrintSchemes().Find(c => c.KitPrintSchemeNo == printScheme.KitPrintBackupSchemeNo);
}
printParam = new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam(printScheme, backUpScheme, printType, saleOrderData, DirtyItems, SaleAreaName);

KitPrintModelStart(printParam, _ptype);
//如果有分区打印 则不走备用方案
if (printScheme.KitData1 != null)
{
printParam = new LocalMode.Setting.PrintKitchen.KitPrintParam.KitPrintBillTypePrintParam(printScheme.KitData1, null, printType, saleOrderData, DirtyItems, SaleAreaName);

KitPrintModelStart(printParam, _ptype);
}

}
}

}
#endregion

}
}
}
