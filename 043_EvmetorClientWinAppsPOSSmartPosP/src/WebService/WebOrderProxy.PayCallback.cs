/*
 * Settles a mobile-shop order on the POS when a payment callback arrives, then routes it to one of
 * three checkout paths. PayCallback checks the operator's settlement grant, resolves the desk from
 * the table number, and takes a pay lock on that desk. It then loads the local order and, for
 * members, raises item amounts that fall below a dish coupon's value. Next it collects coupon pay
 * modes, copies member balances onto the order, and computes the discount figures it passes to
 * CheckOutAll. CheckOutAll chooses multi-order, regular or temporary checkout, and PayCallback
 * releases the desk lock on its way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.Grant;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
  public partial class WebOrderProxy : WebBaseMobileShopProxy
  {
    public SQLResult<object> PayCallback(
      string sxid,  string phoneno,  string payCode,  decimal total_cost,
       decimal mlje,  string pay_way,  string afterPay,  string operId,
      decimal miandanAmount,  string voucherTicketNo,  decimal voucherTicketAmount,
       List<OtherPayMode> otherPayModeInfo,  ReturnPayOrder sorder,  bool billPrint = true,
      bool paybillPrint = true,  int bussmode = 0,  bool isTemporary = false,
       string billkind = "",  OrderFromType orderFromType =
      OrderFromType.MobileAliToShop)
    {
      // _result is returned on every path, so callers detect failure by a non-empty ErrMessage.
      // _deskData is kept outside the try so the unlock at the end can still reach it after an
      // exception.
      SQLResult<object> _result = new SQLResult<object>();
      DeskData _deskData = null;
      bool _isTemporaryPay = false;
      try
      {
        GLog.Instance.WriteLog("PayCallback:" + JsonConvert.SerializeObject(sorder), GLogEnum.ApiLog);

        // The operator is resolved from operId, and its PosGrant must allow settling accounts
        // before any desk is locked. If it does not, the method returns a message telling the
        // operator to ask an administrator for checkout rights.
        OperatorData _opData = GetMobileUser(operId);
        GrantData _grantData = new GrantData { Grant = _opData.PosGrant };
        if (!_grantData.SettleAccounts)
        {
          _result.ErrMessage = "您没有结账权限，请联系管理员";
          return _result;
        }

        //增加对桌台的校验
        List<DeskData> _tableList = GetTableByCardNo(sorder.tableno, "", "0");
        // _orderList stays null unless more than one desk matches the table number. A non-empty
        // list later sends CheckOutAll down the multi-order path.
        List<SaleOrderData> _orderList = null;
        if (null != _tableList && _tableList.Count > 1)
        {
          _orderList = _tableList.Where(a => a.OrderData != null)
                                  .Select(c => c.OrderData)
                                  .ToList();
        }
        // Only the first matching desk is used for locking, the overtime check and the unlock.
        _deskData = _tableList.FirstOrDefault();
        if (null != _deskData)
        {
          // A desk in overtime use is settled as a temporary bill even if the caller did not ask
          // for it. _isTemporaryPay records that the switch happened here, and it is later passed
          // in CheckOutAll's isClearTable position.
          if (_deskData.UseState == DeskState.OverTimeUse && !isTemporary)
          {
            isTemporary = true;
            _isTemporaryPay = true;
          }
          // This only checks for an existing pay lock under this operator and sxid owner tag,
          // without taking one. An error message or any non-empty Tag aborts the payment. No
          // unlock is needed here because this method has not locked anything yet.
          var _lockRes = m_tableLockProxy.GetLocked(_deskData.DeskName,
                                                    TableLockType.Pay,
                                                    false,
                                                    "移动POS:" + operId + "_" + sxid);
          if (!string.IsNullOrWhiteSpace(_lockRes.ErrMessage))
          {
            _result.ErrMessage = _lockRes.ErrMessage;
            return _result;
          }
          if (_lockRes.Tag != null && !string.IsNullOrWhiteSpace(_lockRes.Tag.ToString()))
          {
            _result.ErrMessage = _lockRes.Tag.ToString();
            return _result;
          }
        }
        if (null != _deskData && !string.IsNullOrWhiteSpace(operId))
        {
          // The lock is taken only when operId is non-empty. If it fails, the method returns at
          // once, because there is nothing of its own to release.
          SQLResult<bool> lockRes = Locked(TableLockType.Pay,
                                           TableLockType.买单,
                                           _deskData.DeskName,
                                           "移动POS点餐确认结账",
                                           "移动POS:" + operId + "_" + sxid);
          if (!lockRes.Data)
          {
            _result.ErrMessage = lockRes.ErrMessage;
            return _result;
          }
        }
        // The callback's total overrides the order's total_cost before checkout uses sorder.
        sorder.total_cost = total_cost;
        SQLResult<MemberData> memberres = GetMemberById(phoneno);
        MemberData _memberData = memberres.Data;

        // Every later step needs the local copy of the bill, so a missing order releases the lock
        // and stops. A blank lookup error is replaced by a message naming the bill number.
        SQLResult<SaleOrderData> orderres =
         m_saleorderproxy.SelectByOrderNo(sorder.billno, false);
        if (null == orderres.Data)
        {
          _result.ErrMessage = orderres.ErrMessage;
          if (string.IsNullOrEmpty(_result.ErrMessage))
          {
            _result.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！",
                                                sorder.billno);
          }
          if (null != _deskData)
          {
            UnLocked(_deskData.DeskName, operId + "_" + sxid);
          }
          return _result;
        }
        // Coupon adjustments run only for a real member, meaning MemberId is greater than 0.
        if (memberres?.Data != null && memberres.Data.MemberId > 0)
        {
          decimal shortfall = 0;
          SaleOrderDao dao = new SaleOrderDao();
          sorder.Details.ForEach(p =>
           {
             if (p.dishfavticket != null &&
                 !string.IsNullOrEmpty(p.dishfavticket.ch_dishfavno))
             {
               // A dish coupon's value is num_price * int_discount / 100. For example, a price of
               // 20 with int_discount 30 gives 6, which is added to otherPayModeInfo as a "COU"
               // pay mode with the coupon number as its memo. This changes the caller's list.
               decimal money = p.num_price * p.int_discount / 100;
               if (money != 0)
               {
                 otherPayModeInfo.Add(new OtherPayMode
                 {
                   payModeNo = "COU",
                   payCostAmount = money,
                   payMemo = p.dishfavticket.ch_dishfavno
                 });
               }
               // The local sale line is matched by ItemId as a string against ch_dishno and by
               // RowNo against int_id. If that line's SaleAmount is below the coupon value, it is
               // raised so the coupon cannot exceed it. For example, SaleAmount 4 with a coupon of
               // 6 adds 2 to shortfall and writes salemoney 6 to SaleFlows.
               var temp = orderres.Data.ItemList.FirstOrDefault(a => a.ItemId.ToString() == p.ch_dishno &&
                                                                     a.RowNo == p.int_id);
               if (null != temp && temp.SaleAmount < money)
               {
                 shortfall += (money - temp.SaleAmount);
                 List<(string, Type, object)> values = new List<(string, Type, object)>();
                 values.Add(("salemoney", typeof(decimal), money));
                 var result = dao.UpdateTable(temp.SaleItemId.ToString(),
                                      "SaleFlows",
                                      values);
                 // An update error does not stop the loop. Only the last error message is kept,
                 // and it is checked after the bill total is written.
                 if (!string.IsNullOrEmpty(result.ErrMessage))
                 {
                   _result.ErrMessage = result.ErrMessage;
                 }
               }
             }
           });
          // The bill's SaleAmount is raised by the same total shortfall and saved to BillInfo, so
          // the bill total matches the raised item amounts.
          if (shortfall != 0)
          {
            orderres.Data.SaleAmount += shortfall;
            List<(string, Type, object)> values = new List<(string, Type, object)>();
            values.Add(("salemoney", typeof(decimal), orderres.Data.SaleAmount));
            var result = dao.UpdateTable(orderres.Data.OrderId,
                                 "BillInfo",
                                 values);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
              _result.ErrMessage = result.ErrMessage;
            }
          }
          if (!string.IsNullOrEmpty(_result.ErrMessage))
          {
            if (null != _deskData)
            {
              UnLocked(_deskData.DeskName, operId + "_" + sxid);
            }
            return _result;
          }
        }
        // A whole-bill ticket becomes another "COU" pay mode, whether or not the payer is a
        // member.
        if (sorder.ticketamt != 0)
        {
          otherPayModeInfo.Add(new OtherPayMode
          {
            payModeNo = "COU",
            payCostAmount = sorder.ticketamt,
            payMemo = sorder.ticketno
          });
        }
        // The member's remaining balance and points are copied onto the order, with the same
        // balance used for both card_remain and card_realremain.
        if (null != _memberData && _memberData.MemberId > 0)
        {
          sorder.card_id = _memberData.MemberId.ToString();
          sorder.card_remain = _memberData.RemainAmount;
          sorder.card_realremain = _memberData.RemainAmount;
          sorder.num_point_remain = (decimal)_memberData.RemainScore;
        }
        sorder.payflag = "Y";
        sorder.paymode = pay_way;
        GLog.Instance.WriteLog("开始计算优惠：" + sorder.payno, GLogEnum.ApiLog);
        
        // member is always non-null, so CheckOutAll can read its fields even for non-members,
        // which leaves them at their defaults.
        MemberInfo member = new MemberInfo();
        if (null != _memberData)
        {
          member.memberNo = _memberData.MemberId.ToString();
          member.amount = _memberData.RemainAmount;
          member.realamount = _memberData.RemainAmount;
          member.point = (decimal)_memberData.RemainScore;
        }
        // An exception while computing totals or during checkout becomes a "settlement
        // notification failed" message. Control then falls through to the final unlock.
        try
        {
         var present =
                 sorder.Details.Sum(p => p.present_amt);
         ReturnOrderDetailInfo singleCoupon = null;
         decimal num_amt = 0;
         // Only the first discount line with ch_type "1" and ch_dishno ZKJE, MEMDIS or
         // DISCOUNTPRICE counts. Its num_amt becomes the discount, which is 0 when no such line
         // exists.
         singleCoupon = sorder.Details.Where(p => 
                                 (p.ch_dishno == "ZKJE" ||
                                  p.ch_dishno == "MEMDIS" ||                                        
                                  p.ch_dishno == "DISCOUNTPRICE")
                                  && p.ch_type == "1")
                                      .FirstOrDefault();
         if (null != singleCoupon)
         {
           num_amt = singleCoupon.num_amt;
         }
         // Unlike the discount, every MMCX line with ch_type "1" is summed.
         var mjje = sorder.Details.Where(p => p.ch_dishno == "MMCX" 
                                              && p.ch_type == "1")
                                  .Sum(p => p.num_amt);
         var operdate = sorder.operdate.ToString("yyyy-MM-dd HH:mm");
         // The summary joins the name of the first detail whose ch_type is not "1" with the
         // quantity of the first detail overall, then appends "份等". If no such detail exists, this
         // throws, and the inner catch turns that into an error.
         var cancelmemdis = sorder.Details.Where(p => p.ch_type != "1")
                                          .FirstOrDefault().ch_dishname + sorder.Details.First().num_num + "份等";
         var orderno = "";

         // Arguments go in by position. This call fills CheckOutAll's sxid with sorder.openid,
         // kind with afterPay, and out_trade_no with payCode. The dish summary goes in the
         // keyword3 position, an empty string in the cancelmemdis position, and the empty orderno
         // in plusid.
         _result = CheckOutAll(sorder.openid, afterPay, total_cost,
                                sorder.ticketno, sorder.ticketamt, sorder.payno,
                                sorder.personnum, false, sorder.shopid, sorder.branchno,
                                sorder.tableno, sorder.billno, member, 0, present, num_amt, mjje, mlje,
                                operdate, cancelmemdis, sorder.orderno, pay_way,
                                payCode, "", sorder.num_buyprice,
                                sorder.wx_sub_openid, sorder.intducpoint,
                                sorder.intducamt, orderno, operId,
                                miandanAmount, voucherTicketNo, voucherTicketAmount,
                                otherPayModeInfo, _orderList, null, 
                                billPrint, paybillPrint, bussmode,
                                isTemporary, billkind, _isTemporaryPay, orderFromType);
        }
        catch (Exception ex)
        {
          GLog.Instance.WriteLog("通知结算失败！" + ex, GLogEnum.ApiLog);
          _result.ErrMessage = "通知结算失败！" + ex.Message;
        }
      }
      catch (Exception ex)
      {
        // The outer catch covers the steps before checkout, such as the lookups, locking and
        // coupon updates. It records the exception message and then reaches the unlock.
        GLog.Instance.WriteLog("PayCallback" + ex, GLogEnum.ApiLog);
        _result.ErrMessage = "PayCallback！" + ex.Message;
      }
      // The unlock runs after both catch blocks, so it is reached on failure too; early returns
      // inside the try after the lock is taken release it themselves before returning.
      if (null != _deskData)
      {
        UnLocked(_deskData.DeskName, operId + "_" + sxid);
      }
      return _result;
    }
    /// <summary>
    /// Dispatches to one settlement routine and passes the member's fields apart. A null discount
    /// becomes 0 on every path.
    /// </summary>
    public SQLResult<object> CheckOutAll(
      string sxid,  string kind,  decimal amount,
     string ticketno,  decimal ticketamt,  string payno,
     int personnum,  bool isRetry,  string merchantNo,
     string branchNo,  string tableno,  string billno,
     MemberInfo member,  decimal num_payrealamount,  decimal present,
     decimal? discount,  decimal mjje,  decimal mlje,
     string keyword2,  string keyword3,  string orderno,
     string payway,  string out_trade_no,  string cancelmemdis,
     decimal num_buyprice,  string wx_sub_openid,  decimal intducpoint,
     decimal intducamt,  string plusid,  string operId,
     decimal miandanAmount,  string voucherTicketNo,  decimal voucherTicketAmount,
     List<OtherPayMode> otherPayModeInfo, List<SaleOrderData> _orderList,
     MemberInfo secmember,  bool billPrint = true,
     bool paybillPrint = true,  int bussmode = 0,
      bool isTemporary = false,  string billkind = "",
     bool isClearTable = false,  OrderFromType orderFromType =
    OrderFromType.MobileAliToShop)
    {
      SQLResult<object> _result = new SQLResult<object>();
      // The multi-order path returns at once and takes precedence over isTemporary, so billkind
      // and isClearTable are not passed to it.
      if (null != _orderList && _orderList.Any())
      {
        return CheckOutSumForOrderMutil(billno, payno, tableno, kind, amount,
                                    present, discount.GetValueOrDefault(),
                                    member.memberNo, out_trade_no, member.vip_name,
                                    member.memberCard, payway, member.amount,
                                    member.point, personnum, mjje, ticketno,
                                    ticketamt, num_payrealamount, isRetry,
                                    sxid, cancelmemdis, mlje, member.vch_cardnumber,
                                    member.typeno, member.typename, num_buyprice,
                                    member.vch_tel, wx_sub_openid,
                                    intducpoint, intducamt, plusid, operId, miandanAmount,
                                    voucherTicketNo, voucherTicketAmount,
                                    otherPayModeInfo, _orderList,
                                    secmember, billPrint, paybillPrint,
                                    bussmode, orderFromType);
      }
      // Single-order bills go to regular or temporary checkout. Only the temporary path receives
      // billkind and isClearTable.
      if (!isTemporary)
      {
        _result = CheckOutSum(billno, payno, tableno, kind, amount, present,
                                  discount.GetValueOrDefault(), member.memberNo,
                                  out_trade_no, member.vip_name, member.memberCard,
                                  payway, member.amount, member.point, personnum,
                                  mjje, ticketno, ticketamt, num_payrealamount,
                                  isRetry, sxid, cancelmemdis, mlje,
                                  member.vch_cardnumber, member.typeno,
                                  member.typename, num_buyprice, member.vch_tel,
                                  wx_sub_openid, intducpoint, intducamt, plusid, operId, miandanAmount,
                                  voucherTicketNo, voucherTicketAmount,
                                  otherPayModeInfo,
                                  secmember, billPrint, paybillPrint,
                                  bussmode, orderFromType);
      }
      else
      {
        _result = CheckOutSumForTemporary(billno, payno, tableno,
                                          kind, amount, present,
                                          discount.GetValueOrDefault(),
                                          member.memberNo, out_trade_no,
                                          member.vip_name, member.memberCard,
                                          payway, member.amount, member.point,
                                          personnum, mjje, ticketno, ticketamt,
                                          num_payrealamount, isRetry, sxid,
                                          cancelmemdis, mlje, member.vch_cardnumber,
                                          member.typeno, member.typename, num_buyprice,
                                          member.vch_tel, wx_sub_openid,
                                          intducpoint, intducamt, plusid, operId, miandanAmount,
                                          voucherTicketNo, voucherTicketAmount,
                                          otherPayModeInfo, secmember, billPrint,
                                          paybillPrint, bussmode, billkind,
                                          isClearTable, orderFromType);
      }
      return _result;
    }
  }
}
