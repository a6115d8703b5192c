using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace EVMETOR.Client.Common.Business.Pos
{
  public partial class OrderMasterService : IOrderMasterService
  {
    /// <summary>
    /// Reverses a member checkout by resubmitting the original consume parameters with negated
    /// amounts. Always returns true, even when the server rejects the reversal or throws; the
    /// outcome is only written to the business log.
    /// </summary>
    public bool RollBackMemberCheckout(OrderMasterModel order, CheckoutMasterModel checkout, SaveMemberConsumeParameterModel memberConsumeParametes)
    {
      // No member payment was involved, so there is nothing to reverse.
      if (memberConsumeParametes == null) return true;
      string error = string.Empty;
      memberConsumeParametes.SaleType = "T";
      // ToList copies the sequence, but the elements are the same objects, so negating here
      // changes the parameters that get submitted.
      memberConsumeParametes.PayHangs.ToList().ForEach(x =>
      {
        x.Memo = "挂帐会员结账回滚";
        x.Amount = -x.Amount;
      });

      memberConsumeParametes.PayCards.ToList().ForEach(x =>
      {
        x.PayAmount = -x.PayAmount;
      });

      // Links the reversal to the original payment number so the server can match it.
      memberConsumeParametes.OldPayNo = checkout.Payno;
      memberConsumeParametes.Count = 0;
      // Count items marked "Y" add to the member's count and items marked "C" subtract, the
      // opposite of the original checkout. For example, 2 "Y" and 1 "C" gives 2 - 1 = 1.
      order.Tables.ToList().ForEach(r => r.OrderDishes.ToList().FindAll(x => x.ChMcountflag == "Y").ForEach(
                                d => memberConsumeParametes.Count += (d.NumMcount.TryDec())));

      order.Tables.ToList().ForEach(r => r.OrderDishes.ToList().FindAll(x => x.ChMcountflag == "C").ForEach(
                                d => memberConsumeParametes.Count += -(d.NumMcount.TryDec())));

      try
      {
        Logger.LogCheckout(string.Format("会员数据回滚提交"));
        var service = ServiceProxy.Create<IVipMemberCuramount>(ClientConfig.Current.ServerAddress);
        // Passed by ref, so the server may replace the parameters and fill in error.
        var result = service.SaveMemberConsume(ref memberConsumeParametes, ref error);
        if (result)
        {
          var content = "会员：" + memberConsumeParametes.ConsumeMember?.Memberno + "结算会员回滚成功";
          CommonService.SaveSystemLog("前台营业日志", "结算回滚", content, "消费单", memberConsumeParametes.Checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
        }
        else
        {
          var content = "会员：" + memberConsumeParametes.ConsumeMember?.Memberno + "结算会员失败：" + error;
          CommonService.SaveSystemLog("前台营业日志", "结算回滚", content, "消费单", memberConsumeParametes.Checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
        }
      }
      catch
      {
        var content = "会员：" + memberConsumeParametes.ConsumeMember?.Memberno + "结算会员失败：" + error;
        CommonService.SaveSystemLog("前台营业日志", "结算回滚", content, "消费单", memberConsumeParametes.Checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
      }
      return true;
    }
  }
}
