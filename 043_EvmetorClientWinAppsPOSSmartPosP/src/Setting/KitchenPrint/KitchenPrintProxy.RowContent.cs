/*
 * Prints the item rows and the tail of kitchen tickets and builds the printer connection settings
 * they use. PrintRowContent writes one sale line: its name, quantity and amount, then any waiter,
 * weight, taste, memo and child lines. Its quantity and amount are added to running totals the
 * caller passes by ref. PrintContentDetail sets out the name, quantity and price columns within
 * the line width in characters, which GetChannelInitParam sets from an explicit width or through
 * PrinterByte. Font settings are text values in m_kitchenMoreModell, which ToFontSize turns into a
 * pair of size numbers. PrintEnd or PrintEndForComment writes the tail, and LogPrintDetail writes
 * the item list to the debug log.
 */
using Microsoft.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.Common.Tools;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using PrinterTypeEnum = Evmetor.Client.WinApps.POS.PrintDriver.Enum.PrinterTypeEnum;
using WinPrintModel = Evmetor.Client.WinApps.POS.PrintDriver.Enum.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;

public partial class KitchenPrintProxy {
  /// <summary>
  /// The caller owns _sumQty and _sumAmount across rows, and this method only adds to them. When
  /// SaleItemData is null it returns before printing or adding anything.
  /// </summary>
  private void PrintRowContent(KitPrintRowContentParam param, KitPrintModel kitPrintModel ,ref decimal _sumQty ,ref decimal _sumAmount) {
    SaleOrderData orderData = kitPrintModel.OrderData;
    IPrinterDriver printerDriver = param.PrinterDriver;
    SaleItemData saleItemData = param.SaleItemData;
    KitPrintType type = param.KitPrintType;
    ChannelInitParam channelInitParam = param.ChannelInitParam;
    // PaperWidth is a count of characters per line, such as 32 for "58mm" from PrinterByte.
    // PrintContentDetail shares it out among the name, quantity and price columns.
    int _bytesOfLine = param.ChannelInitParam.PaperWidth;
    int index = param.Index;
    // ToFontSize gives a two-element array that is passed as the two font-size arguments of each
    // driver call; for example "倍宽" gives {2, 1}.
    int[] fontTitle = ToFontSize(m_kitchenMoreModell.KitPrintAttachFontSize);      // 附属信息
    bool isTitleBold = m_kitchenMoreModell.IsBoldKitPrintAttach;
    string qty = "0";                                           // 数量
    string amount = "";                                         // 金额
    bool isPrintItemMark = param.ChannelInitParam.IsPrintItemMark;            // 是否打印附加属性
    string itemTitle = GetItemHead(type, saleItemData,param.ChannelInitParam,isPrintItemMark);     // 品项标志
    if (saleItemData == null) {
      return;
    }
    // The name is joined from an optional "index." prefix, the head mark from GetItemHead, "[拼]"
    // when SpellItemId is positive, and ItemName. For example, IsHaveIndex with index 3, an empty
    // head mark, SpellItemId 5 and ItemName "X" gives "3.[拼]X". The ItemData fallback below
    // applies only when all of these parts are empty.
    string itemName = (m_kitchenMoreModell.IsHaveIndex ? index.ToString() + "." : "") + itemTitle + (saleItemData.SpellItemId > 0 ? "[拼]" : string.Empty) + saleItemData.ItemName;
    if (string.IsNullOrEmpty(itemName) && saleItemData.ItemData != null) {
      itemName = saleItemData.ItemData.ItemName;
    }
    // Only the first attached property whose code is "spec" is added, in parentheses.
    // AttachPropertyItemList must be non-null here.
    AttachPropertyItemData attachPropertyItemData = saleItemData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
    if (attachPropertyItemData != null && !string.IsNullOrEmpty(itemName)) {
      itemName = itemName + "(" + attachPropertyItemData.PropertyItemName + ")";
    }
    decimal quantity = Math.Abs(saleItemData.SaleQuantity);
    // Quantities are shown as negatives for CancalOrder, Order and OrderDecrease. The amount below
    // is negated for the same types, so quantity and amount carry the same sign.
    if (type == KitPrintType.CancalOrder || type == KitPrintType.Order || type == KitPrintType.OrderDecrease) {
      quantity = -quantity;
    }
    // The format "#0.######" keeps up to six decimals and drops trailing zeros, so 1.500 prints
    // "1.5" and 2 prints "2". Only the parent line's quantity goes into _sumQty; child quantities
    // never do.
    qty = quantity.ToString("#0.######");     // 数量
    _sumQty += quantity;
    if (m_kitchenMoreModell.IsKitPrintItemUnit) {
      qty += (string.IsNullOrEmpty(saleItemData.UnitName) || saleItemData.UnitName == "无") ? string.Empty : saleItemData.UnitName;
    }
    if (m_kitchenMoreModell.IsKitPrintPrice) {
      // The amount is |price × quantity + AttachAmount|. For example, price 12, quantity 2 and
      // AttachAmount 3 give 27, or -27 for the types that are negated, printed with at most two
      // decimals.
      decimal saleAmount = (Math.Abs(saleItemData.SalePrice * saleItemData.SaleQuantity + saleItemData.AttachAmount));
      if (type == KitPrintType.CancalOrder || type == KitPrintType.Order || type == KitPrintType.OrderDecrease) {
        saleAmount = -saleAmount;
      }
      amount = saleAmount.ToString("#0.##");
      _sumAmount = _sumAmount + saleAmount;
      // With position attachments, ChildAttcahPrice is added with the sign of the quantity, and
      // the child loop below then does not add each child's own amount.
      if (saleItemData.AttachPositionItemList != null&&saleItemData.AttachPositionItemList.Any()) {
        int zjfal = quantity < 0 ? -1 : 1;
        _sumAmount = _sumAmount + (Math.Abs(saleItemData.ChildAttcahPrice) * zjfal);
      }
    }
    PrintContentDetail(printerDriver, _bytesOfLine, itemName, qty, amount, channelInitParam);
    if (m_kitchenMoreModell.IsKitBillWaiter) {
      // 检查服务员属性方式 2 下单人输入  1菜品服务员
      m_otherSettingProxy.GetWaiterInType();
      if (m_otherSettingProxy.WaiterInType != 0) {
        // The waiter is looked up by WaiterId as a string. The code is read through "?." even when
        // the lookup reports an error, but the name is taken only when there is no error message
        // and the data is present.
        var waiterdata = m_dao.SelectById(saleItemData.WaiterId.ToString());
        string waiter_name = "";
        string waiter_code = waiterdata.Data?.Code??"";
        if (string.IsNullOrWhiteSpace(waiterdata.ErrMessage) && waiterdata.Data is not null) {
          waiter_name = waiterdata.Data.Name;
        }
        // The waiter line prints only when a name was found or during a test print. A test print
        // replaces the code with a fixed value.
        if (!string.IsNullOrWhiteSpace(waiter_name) || IsPrintTest) {
          if (IsPrintTest) {
            waiter_code = "1001";//测试打印
          }
          printerDriver.PrintLineForDiyFont("服务员:" + waiter_name + "(" + waiter_code + ")", kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
        }
      }
    }



    // The weight line prints only when WeightCount is positive and has the form 【unit x count】.
    // For example, unit "kg " and count 2 give "【kgx2】".
    if (saleItemData.WeightCount > 0) {
      string wei = string.Format("【{0}x{1}】",saleItemData.WeightCountUnit?.Trim(),saleItemData.WeightCount);
      printerDriver.PrintLineForDiyFont(wei , kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
    }
    // 做法 口味
    if (m_kitchenMoreModell.IsKitBillBehaviors) {
      if (!string.IsNullOrEmpty(saleItemData.PrintKitAttachroperty_Taste)) {
        printerDriver.PrintLineForDiyFont(saleItemData.PrintKitAttachroperty_Taste, kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
      }
      if (!string.IsNullOrEmpty(saleItemData.PrintKitAttachroperty_Condiments)) {
        printerDriver.PrintLineForDiyFont(saleItemData.PrintKitAttachroperty_Condiments, kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
      }
    }
    // 备注
    if (!string.IsNullOrEmpty(saleItemData.Memo) && !saleItemData.Memo.Contains("Premium")) {
      printerDriver.PrintLineForDiyFont("【备注:" + saleItemData.Memo + "】", kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
    }

    // Items without children end here, after the parent line and its extras.
    if (saleItemData.ChildItems == null || saleItemData.ChildItems.Count < 1) {
      return;
    }
    #region 子品项
    // A child is listed only if its category id is non-zero and it has a printer number that is
    // neither empty nor "0", taken from the item's print options or from the sale line itself.
    // A child without ItemData is judged by the sale line's printer number only.
    Func<SaleItemData, bool> func = (f) => f.ItemCategoryId != 0 && ((!string.IsNullOrEmpty(f.ItemData?.PrintOptionData.PrinterNo) && !f.ItemData.PrintOptionData.PrinterNo.Equals("0")) || (!string.IsNullOrEmpty(f.PrinterNo) && !f.PrinterNo.Equals("0")));
    // The filter keeps the children's original order, and the position numbers below count within
    // this filtered list.
    List<SaleItemData> childItems = saleItemData.ChildItems.Where(func).ToList();
    foreach (SaleItemData childItem in childItems) {
      string childItemName = childItem.ItemName;
      AttachPropertyItemData childAttachPropertyItemData = childItem.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
      if (childAttachPropertyItemData != null && !string.IsNullOrEmpty(childItemName)) {
        childItemName = childItemName + "(" + childAttachPropertyItemData.PropertyItemName + ")";
      }
      decimal childQuantity = Math.Abs(childItem.SaleQuantity);
      if (type == KitPrintType.CancalOrder || type == KitPrintType.Order || type == KitPrintType.OrderDecrease) {
        childQuantity = -childQuantity;
      }
      qty = childQuantity.ToString("#0.######");  // 数量
      if (m_kitchenMoreModell.IsKitPrintItemUnit) {
        // Whether the unit is added is decided by the child's UnitName, and the text added is the
        // child's UnitName.
        qty += (string.IsNullOrEmpty(childItem.UnitName) || childItem.UnitName == "无") ? string.Empty : childItem.UnitName;
      }
      if (m_kitchenMoreModell.IsKitPrintPrice) {
        if (childItem.ItemData != null) {
          // This writes to the child's ItemData object itself, so any other code holding the same
          // object sees ParentId -1 after a print with prices on.
          childItem.ItemData.ParentId = -1;
        }
        // A child's amount comes from SaleRealAmount plus AttachAmount. The parent's amount is
        // price × quantity instead.
        decimal saleAmount = (Math.Abs(childItem.SaleRealAmount + childItem.AttachAmount));
        if (type == KitPrintType.CancalOrder || type == KitPrintType.Order || type == KitPrintType.OrderDecrease) {
          saleAmount = -saleAmount;
        }
        amount = saleAmount.ToString("#0.##");
        // A child's amount goes into the total only when the parent has no position attachments.
        // Otherwise the parent has already added ChildAttcahPrice.
        if (saleItemData.AttachPositionItemList == null || !saleItemData.AttachPositionItemList.Any()) {
          _sumAmount = _sumAmount + saleAmount;
        }
      }
      // Children whose ItemCode is "position" are numbered from 1 by their place in the filtered
      // list; the second one prints as "  (2)name". All other children get the " [套]" prefix.
      PrintContentDetail(printerDriver, _bytesOfLine, (childItem.ItemCode == "position") ? $"  ({childItems.IndexOf(childItem) + 1}){childItemName}" : " [套]" + childItemName, qty, amount, channelInitParam);
      // 做法 口味
      if (m_kitchenMoreModell.IsKitBillBehaviors) {
        if (!string.IsNullOrEmpty(childItem.PrintKitAttachroperty_Taste)) {
          printerDriver.PrintLineForDiyFont(childItem.PrintKitAttachroperty_Taste, kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
        }
        if (!string.IsNullOrEmpty(childItem.PrintKitAttachroperty_Condiments)) {
          printerDriver.PrintLineForDiyFont(childItem.PrintKitAttachroperty_Condiments, kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
        }
      }
      // 备注
      if (!string.IsNullOrEmpty(childItem.Memo) && !childItem.Memo.Contains("Premium")) {
        printerDriver.PrintLineForDiyFont("【备注:" + childItem.Memo + "】", kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
      }
    }
    #endregion 子品项
  }
  /// <summary>
  /// 厨打简易样式订单/评论打印
  /// </summary>
  /// <param name="param"></param>
  /// <param name="kitPrintModel"></param>
  private void PrintRowContentForComment(KitPrintRowContentParam param, KitPrintModel kitPrintModel) {
    IPrinterDriver printerDriver = param.PrinterDriver;
    SaleItemData saleItemData = param.SaleItemData;
    int index = param.Index;
    int[] fontDetail = ToFontSize(m_kitchenMoreModell.KitPrintDetailFontSize); // 品项详细信息
    bool isDetailBold = m_kitchenMoreModell.IsBoldKitPrintDetail;
    int[] fontTitle = ToFontSize(m_kitchenMoreModell.KitPrintAttachFontSize);  // 附属信息
    bool isTitleBold = m_kitchenMoreModell.IsBoldKitPrintAttach;
    string itemName = (m_kitchenMoreModell.IsHaveIndex ? index.ToString() + "." : "") + saleItemData.ItemName;
    printerDriver.PrintLineForDiyFont(itemName, kitPrintModel.Param.PrintFont, fontDetail[0], fontDetail[1], isDetailBold);
    printerDriver.PrintLineForDiyFont("【" + saleItemData.Memo + "】", kitPrintModel.Param.PrintFont, fontTitle[0], fontTitle[1], isTitleBold);
  }
  /// <summary>
  /// Column widths: with prices on, quantity 9 and price 9; with prices off, quantity 12 and price
  /// 0. IsNewLine sets quantity to 8 and the align value to -1. The name gets what is left; for
  /// example, 42 wide with prices gives 42-9-9 = 24, and 32 wide with IsNewLine and prices gives
  /// 32-8-9 = 15.
  /// </summary>
  private void PrintContentDetail(IPrinterDriver printerDriver, int _bytesOfLine, string _itemname, string _qty, string _price, ChannelInitParam channelInitParam) {
    int[] fontDetail = ToFontSize(m_kitchenMoreModell.KitPrintDetailFontSize); // 品项详细信息
    bool isDetailBold = m_kitchenMoreModell.IsBoldKitPrintDetail;
    int qtyLen = 9;
    int priceLen = 9;
    if (!m_kitchenMoreModell.IsKitPrintPrice) {
      priceLen = 0;
      qtyLen = 12;
    }
    int ismark = 1;
    if (m_kitchenMoreModell.IsNewLine) {
      qtyLen = 8;
      qtyLen = qtyLen == 0 ? 0 : 8;
      ismark = -1;
    }
    // This branch runs only when PaperWidth is smaller than the quantity and price widths
    // together, such as an explicit width of 16. The name then gets the width minus 16 and the
    // quantity a fixed 16, and no price column prints.
    if ((qtyLen + priceLen) > _bytesOfLine) {
      List<string> namelist = new List<string>();
      if (m_kitchenMoreModell.IsNewLine) {
        // With IsNewLine, CutStrList splits the name. The first piece prints beside the quantity
        // and the rest print as later lines in the name column. CutStrList must return at least
        // one piece. Without IsNewLine, namelist stays empty and no continuation lines print.
        namelist = SysTool.CutStrList(_itemname, _bytesOfLine - 16, _bytesOfLine, fontDetail[0], fontDetail[1], isDetailBold, channelInitParam.PrinterNew);
        printerDriver.ColumnPrintForDiyFont(namelist[0], channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, _bytesOfLine - 16, -1, false);
      }
      else {
        printerDriver.ColumnPrintForDiyFont(_itemname, channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, _bytesOfLine - 16, -1, false);
      }
      printerDriver.ColumnPrintForDiyFont(_qty, channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, 16, ismark, true);
      if (namelist.Count() > 1) {
        for (int i = 1; i < namelist.Count(); i++) {
          printerDriver.ColumnPrintForDiyFont(namelist[i], channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, _bytesOfLine - 16, -1, true);
        }
      }
    }
    else {
      List<string> namelist = new List<string>();
      if (m_kitchenMoreModell.IsNewLine) {
        namelist = SysTool.CutStrList(_itemname, _bytesOfLine - qtyLen - priceLen, _bytesOfLine, fontDetail[0], fontDetail[1], isDetailBold, channelInitParam.PrinterNew);
        printerDriver.ColumnPrintForDiyFont(namelist[0], channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, _bytesOfLine - qtyLen - priceLen, -1, false);
      }
      else {
        printerDriver.ColumnPrintForDiyFont(_itemname, channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, _bytesOfLine - qtyLen - priceLen, -1, false);
      }
      if (m_kitchenMoreModell.IsKitPrintPrice) {
        // The last column of each row is passed true and the columns before it false, so the price
        // follows the quantity on the same row.
        printerDriver.ColumnPrintForDiyFont(_qty, channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, qtyLen, ismark, false, false, false);
        printerDriver.ColumnPrintForDiyFont(_price, channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, priceLen, ismark, true);
      } else {
        printerDriver.ColumnPrintForDiyFont(_qty, channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, qtyLen, ismark, true);
      }
      if (namelist.Count() > 1) {
        for (int i = 1; i < namelist.Count(); i++) {
          printerDriver.ColumnPrintForDiyFont(namelist[i], channelInitParam.PrintFont, fontDetail[0], fontDetail[1], isDetailBold, _bytesOfLine - qtyLen - priceLen, -1, true);
        }
      }
    }
  }

  /// <summary>
  /// The divider prints only when at least one tail field is on. The order time printed is the
  /// current clock time, formatted "yyyy-MM-dd HH:mm:ss", not the order's BillDate.
  /// </summary>
  private void PrintEnd(IPrinterDriver printerDriver, SaleOrderData saleOrderData, int _bytesOfLine, ChannelInitParam channelInitParam) {
    if (m_kitchenMoreModell.IsKitPrintOrderNo || m_kitchenMoreModell.IsKitPrintCurrentDate || m_kitchenMoreModell.IsKitPrintOper) {
      printerDriver.PrintDivisionString();//分割线
    }
    int[] fontTail = ToFontSize(m_kitchenMoreModell.KitPrintTailFontSize); // 尾部信息
    bool isTailBold = m_kitchenMoreModell.IsBoldKitPrintTail;
    if (m_kitchenMoreModell.IsKitPrintOrderNo) {
      printerDriver.PrintTwoColumnForDiyFont("订单编号:", saleOrderData.OrderNo, channelInitParam.PrintFont, fontTail[0], fontTail[1], isTailBold);
    }
    if (m_kitchenMoreModell.IsKitPrintCurrentDate) {
      printerDriver.PrintTwoColumnForDiyFont("下单时间:", (DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"), channelInitParam.PrintFont, fontTail[0], fontTail[1], isTailBold);
    }
    if (m_kitchenMoreModell.IsKitPrintOper) {
      // The "?." guards both UserName and UserCode when OperatorData is null.
      string empinfo = saleOrderData.OperatorData?.UserName + "(" + saleOrderData.OperatorData?.UserCode + ")";
      // 检查服务员属性方式 2 下单人输入  1菜品服务员
      if (m_otherSettingProxy.ItemIsCurOper && m_otherSettingProxy.WaiterInType == 1 && saleOrderData.WaiterData != null) {
        empinfo = saleOrderData.WaiterData.Name + "(" + saleOrderData.WaiterData.Code + ")";
      } else if (m_otherSettingProxy.ItemIsSaleter && saleOrderData.MarketerData != null) {
        empinfo = saleOrderData.MarketerData.Name+"("+ saleOrderData.MarketerData.Code +")";
      }
      printerDriver.PrintTwoColumnForDiyFont("下单人:", empinfo, channelInitParam.PrintFont, fontTail[0], fontTail[1], isTailBold);
    }
  }

  /// <summary>
  /// Unlike PrintEnd, it has no operator line, and the divider depends only on the order-number and
  /// date flags. The date is the order's BillDate string as stored.
  /// </summary>
  private void PrintEndForComment(IPrinterDriver printerDriver, SaleOrderData saleOrderData, int _bytesOfLine, ChannelInitParam channelInitParam) {
    if (m_kitchenMoreModell.IsKitPrintOrderNo || m_kitchenMoreModell.IsKitPrintCurrentDate) {
      printerDriver.PrintDivisionString();//分割线
    }
    int[] fontTail = ToFontSize(m_kitchenMoreModell.KitPrintTailFontSize); // 尾部信息
    bool isTailBold = m_kitchenMoreModell.IsBoldKitPrintTail;
    if (m_kitchenMoreModell.IsKitPrintOrderNo) {
      printerDriver.PrintTwoColumnForDiyFont("订单编号:", saleOrderData.OrderNo, channelInitParam.PrintFont, fontTail[0], fontTail[1], isTailBold);
    }
    if (m_kitchenMoreModell.IsKitPrintCurrentDate) {
      printerDriver.PrintTwoColumnForDiyFont("下单时间:", saleOrderData.BillDate, channelInitParam.PrintFont, fontTail[0], fontTail[1], isTailBold);
    }
  }
  /// <summary>
  /// 获取通道初始化参数
  /// </summary>
  /// <param name="printType"></param>
  /// <param name="saleItem"></param>
  /// <param name="kitPrintScheme"></param>
  /// <returns></returns>
  private ChannelInitParam GetChannelInitParam(KitPrintType printType,SaleItemData saleItem, KitPrintSchemesData kitPrintScheme = null) {
    // Every result starts as TCP with the shared flags. Touch uses the KitList settings,
    // Production uses the Manuf* fields of the scheme, and every other type uses the KitPrint*
    // fields. Without a scheme, Production and the other types keep only these starting fields,
    // plus a beep count of 1.
    ChannelInitParam championParam = new ChannelInitParam {
      PrinterType = PrinterTypeEnum.TCP,
      IsPrintItemMark = IsPrintItemMark,
      IsOneVoteOneControl = IsOneVoteOneControl,
      Hand = Hand,
      HandUp = HandUp
    };
    try {
      switch (printType) {
      case KitPrintType.Touch: {
          championParam.Ip = KitListIP;
          // An exception anywhere in the try block, such as int.Parse on a blank or non-numeric
          // port, jumps to the catch. The catch keeps the fields already set and overwrites IP,
          // port, width and copies with the Kitchen*1 settings, and the beep minimum of 1 is not
          // applied.
          championParam.Port = int.Parse(KitListPort);
          championParam.PaperWidth = PrinterByte(KitListPaperWidth);
          championParam.PrintQuantity = Convert.ToInt32(KitListPrintQty);
          championParam.PrintFont = SysEnvironment.ReceiptFont;
          championParam.IsPrintItemUnit = Convert.ToInt32(KitListPrintItemUnit);
          championParam.IsKitListClassPrint = Convert.ToInt32(KitListClassPrint);
          championParam.IsKitListClassOrderPrint = Convert.ToInt32(KitListClassOrderPrint);
          if(kitPrintScheme != null) {
            championParam.IsPrintManufactureCode = kitPrintScheme.IsPrintManufactureCode;
          }
          break;
        }
      case KitPrintType.Production: {
          if (kitPrintScheme != null) {
            // A positive explicit print width takes priority; otherwise the paper size name is
            // turned into characters per line by PrinterByte.
            championParam.PaperWidth = kitPrintScheme.ManufPrintWidth > 0 ? kitPrintScheme.ManufPrintWidth : PrinterByte(kitPrintScheme.ManufPaperWidth);
            championParam.PrintQuantity = Convert.ToInt32(kitPrintScheme.ManufCopies);
            championParam.BeepQuantity = Convert.ToInt32(kitPrintScheme.ManufBeepNum);
            championParam.PrintFont = kitPrintScheme.ManufPrintFont;
            championParam.IsPrintItemUnit = kitPrintScheme.IsManufPrintItemUnit;
            championParam.KitPrintSchemeName = kitPrintScheme.KitPrintSchemeName;
            championParam.IsPrintManufactureCode = kitPrintScheme.IsPrintManufactureCode;
            switch (kitPrintScheme.ManufPrinterType) {
            case LocalMode.BizCom.PrinterTypeEnum.TCP: {
                championParam.Ip = kitPrintScheme.ManufPrinterIP;
                championParam.Port = int.Parse(kitPrintScheme.ManufPrinterPort);
                break;
              }
            case LocalMode.BizCom.PrinterTypeEnum.WIN: {
                championParam.PrinterName = kitPrintScheme.ManufPrinter;
                championParam.PrinterType = PrinterTypeEnum.WIN;
                // Only COMMAND maps to COMMAND, and any other model becomes DOCUMENT.
                championParam.WinPrintType = kitPrintScheme.ManufWinPrintModel == LocalMode.BizCom.WinPrintModel.COMMAND ? WinPrintModel.COMMAND : WinPrintModel.DOCUMENT;
                break;
              }
            default: {
                championParam.Ip = kitPrintScheme.ManufPrinterIP;
                championParam.Port = int.Parse(kitPrintScheme.ManufPrinterPort);
                break;
              }
            }
          }
          break;
        }
      default: {
          if (kitPrintScheme != null) {
            championParam.PaperWidth = kitPrintScheme.KitPrintWidth > 0 ? kitPrintScheme.KitPrintWidth : PrinterByte(kitPrintScheme.KitPrintPaperWidth);
            championParam.PrintQuantity = Convert.ToInt32(kitPrintScheme.KitPrintCopies);
            championParam.BeepQuantity = Convert.ToInt32(kitPrintScheme.KitPrintBeepNum);
            championParam.PrintFont = kitPrintScheme.KitPrintFont;
            championParam.IsPrintItemUnit = kitPrintScheme.IsKitPrintItemUnit;
            championParam.KitPrintSchemeName = kitPrintScheme.KitPrintSchemeName;
            championParam.IsPrintManufactureCode = kitPrintScheme.IsPrintManufactureCode;
            switch (kitPrintScheme.KitPrinterType) {
            case LocalMode.BizCom.PrinterTypeEnum.TCP: {

                championParam.Ip = kitPrintScheme.KitPrinterIP;
                championParam.Port = int.Parse(kitPrintScheme.KitPrinterPort);
                break;
              }
            case LocalMode.BizCom.PrinterTypeEnum.WIN: {
                championParam.PrinterName = kitPrintScheme.KitPrinter;
                championParam.PrinterType = PrinterTypeEnum.WIN;
                championParam.WinPrintType = kitPrintScheme.KitPrintWinPrintModel == LocalMode.BizCom.WinPrintModel.COMMAND ? WinPrintModel.COMMAND : WinPrintModel.DOCUMENT;
                // PrinterNew is set only for WIN printers in this branch, and PrintContentDetail
                // passes it on to CutStrList.
                championParam.PrinterNew = m_kitchenMoreModell.IsNewLine;
                break;
              }
            default: {
                championParam.Ip = kitPrintScheme.KitPrinterIP; 
                championParam.Port = int.Parse(kitPrintScheme.KitPrinterPort);
                break;
              }
            }
          }
          break;
        }
      }
      // A beep count of zero or less from the scheme is raised to 1.
      if (championParam.BeepQuantity < 1) {
        championParam.BeepQuantity = 1;
      }
    }
    catch {
      // 异常捕获，使用旧的厨打设置
      championParam.Ip = KitchenIP1;
      if (!string.IsNullOrEmpty(KitchenPort1)) {
        championParam.Port = int.Parse(KitchenPort1);
      }
      // The fallback width still uses the scheme's KitPrintWidth when it is positive, even for
      // Production, and otherwise the KitchenPaperWidth1 size.
      championParam.PaperWidth = kitPrintScheme != null && kitPrintScheme.KitPrintWidth > 0 ? kitPrintScheme.KitPrintWidth : PrinterByte(KitchenPaperWidth1);
      championParam.PrintQuantity = Convert.ToInt32(KitchenPrintQty1);
    }
    return championParam;
  }
  /// <summary>
  /// 记录打印详细，避免随机打印问题
  /// </summary>
  /// <param name="kitPrintModel"></param>
  private static void LogPrintDetail(KitPrintModel kitPrintModel) {
    try {
      if (kitPrintModel.OrderData?.ItemList != null && kitPrintModel.OrderData.ItemList.Count > 0) {
        StringBuilder itemNames = new StringBuilder();
        foreach (SaleItemData item in kitPrintModel.OrderData.ItemList) {
          itemNames.Append(item.ItemName + "*" + item.SaleQuantity.ToString());
          if (item.ChildItems != null && item.ChildItems.Count > 0) {
            var subitemNames = item.ChildItems.Select(f => f.ItemName + "*" + f.SaleQuantity.ToString());
            itemNames.Append("(" + string.Join(",", subitemNames) + ")");
          }
        }
        kitPrintModel.ItemNameStr = itemNames.ToString();
        GLog.Instance.WriteLog(string.Format("打印机[{0}]类型[{1}]开始准备打印订单[{2}]品项[{3}]厨打类型[{4}]", kitPrintModel.Param.PrinterType == PrinterTypeEnum.WIN ? kitPrintModel.Param.PrinterName : kitPrintModel.Param.Ip + ":" + kitPrintModel.Param.Port, kitPrintModel.Param.PrinterType, kitPrintModel.OrderData.OrderNo, itemNames, kitPrintModel.PrintType.ToString()), GLogEnum.LogDebug);
      }
    } catch {
    }
  }
  /// <summary>
  /// It returns true only for the nine fixed names in the list, with an exact match.
  /// </summary>
  private bool CheckPrinterName(string printerName) {
    if (new List<string> { "打印机一", "打印机二", "打印机三", "打印机四", "打印机五", "打印机六", "打印机七", "打印机八", "打印机九" }.Contains(printerName)) {
      return true;
    }
    return false;
  }
  /// <summary>
  /// Known paper sizes map to characters per line: "58mm" gives 32 and "76mm" gives 38. "80mm",
  /// null and any other value give 42.
  /// </summary>
  private int PrinterByte(string printerSize) {
    switch (printerSize) {
    case "58mm":
      return 32;
    case "76mm":
      return 38;
    case "80mm":
    default:
      return 42;
    }
  }

  /// <summary>
  /// 指定字体大小映射
  /// </summary>
  /// <param name="_name"></param>
  /// <returns></returns>
  private int[] ToFontSize(string _name) {
    switch (_name) {
    case "小": { return new int[] { 1, 1 }; }
    case "大": { return new int[] { 2, 2 }; }
    case "倍宽": { return new int[] { 2, 1 }; }
    case "倍高": { return new int[] { 1, 2 }; }
    case "小号": { return new int[] { 1, 1 }; }
    case "大号": { return new int[] { 2, 2 }; }
    case "超大号": { return new int[] { 2, 3 }; }
    case "中号": { return new int[] { 1, 2 }; }
    default: {
        return new int[] { 2, 2 };
      }
    }
  }

  /// <summary>
  /// It passes the value to StringTool.TryInt, using 0 as the default unless another default is
  /// given.
  /// </summary>
  private int TryInt(object obj, int defInt = 0) {
    return StringTool.TryInt(obj, defInt);
  }
}
