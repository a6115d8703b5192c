/*
 * Wraps AllowanceDao queries and computes how much allowance a member may deduct from an order.
 * GetMarketTimes builds today's sorted meal-period start times for the logged-in tenant and
 * branch, and closes the list with 23:59:59. BillCount finds the period that contains a given time
 * and asks the DAO how many allowance uses fall in that period. Calculate combines the rule's
 * value, what the order has already used, that per-period count, the member's balance and the
 * overdraft settings.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Market;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Market;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Allowance
{
    public class AllowanceProxy
    {
        public AllowanceProxy()
        {
        }
        /// <summary>
        /// 按条件查询具体补贴信息
        /// </summary>
        /// <param name="_allowanceQuery"></param>
        /// <returns></returns>
        public SQLResult<AllowanceData> SelectById(AllowanceQuery _allowanceQuery)
        {
            // Each call creates a new AllowanceDao. The proxy keeps no state between calls.
            return new AllowanceDao().SelectById(_allowanceQuery);
        }

        /// <summary>
        /// 按条件查询补贴信息
        /// </summary>
        /// <param name="_allowanceQuery"></param>
        /// <returns></returns>
        public SQLResult<List<AllowanceData>> Select(AllowanceQuery _allowanceQuery)
        {
            return new AllowanceDao().Select(_allowanceQuery);
        }

        /// <summary>
        /// 针对市场使用补助次数限制，返回当前市场次数
        /// </summary>
        /// <param name="_memberId">会员Id</param>
        /// <param name="_isSavingLimit">计算已使用金额</param>
        /// <param name="_time">时间</param>
        /// <returns></returns>
        public SQLResult<int> BillCount(long _memberId, bool _isSavingLimit, DateTime _time)
        {
            var sql = new SQLResult<int>();
            sql.Data = 0;
            var dao = new AllowanceDao();
            
            // For example, with starts 06:00, 11:00 and 17:00 plus 23:59:59, a time of 12:30 falls
            // in the 11:00 to 17:00 period.
            List<DateTime> marketTimes = this.GetMarketTimes(_time);
            //依次判断时间分隔，获取时间范围
            for (int i = 0; i < marketTimes.Count; i++)
            { 
                // A time before the first start, an empty list, or a time at or after 23:59:59
                // matches no period, so the result keeps Data = 0.
                if (i == 0 && _time < marketTimes[i])
                {
                    break;
                }
                if (i == (marketTimes.Count - 1))
                {
                    break;
                }
                if (_time >= marketTimes[i] && _time < marketTimes[i + 1])
                {
                    return dao.BillCount(SysEnvironment.LoginData.OperatorData.TenantId, _memberId, _isSavingLimit, marketTimes[i], marketTimes[i + 1]);
                }
            }
            return sql;
        }

        /// <summary>
        /// 补贴抵扣金额计算
        /// </summary>
        /// <param name="_sheet">补贴规则</param>
        /// <param name="_memberId">会员</param>
        /// <param name="_memberAllowance">会员余额</param>
        /// <param name="_saleAmount">销售单金额</param>
        /// <param name="_orderUnPayAmount">订单未支付金额</param>
        /// <param name="_orderPayAllowance">订单已支付补贴</param>
        /// <param name="_orderPayAllowanceCount">订单已支付补贴次数</param>
        /// <returns></returns>
        public SQLResult<decimal> Calculate(AllowanceData _sheet, long _memberId, decimal _memberAllowance, decimal _saleAmount, decimal _orderUnPayAmount, decimal _orderPayAllowance = 0, int _orderPayAllowanceCount = 0)
        {
            var sql = new SQLResult<decimal>();
            sql.Data = 0;
            try
            {
                if (_sheet != null)
                {
                    //补贴规则的 使用金额 或 使用折扣
                    decimal useValue = _sheet.UseType == 0 ? _sheet.UseValue : _saleAmount * (_sheet.UseValue / 100);

                    decimal amount = 0;
                    if (useValue > 0)
                    {
                        //判断是否当前订单已经使用至大于使用补贴规则的上限金额，如果是，则本轮不扣除补贴
                        if (_orderPayAllowance > 0)
                        {
                            //如果，大于，则使用规则值减去已扣除的补贴
                            useValue = useValue - _orderPayAllowance < 0 ? 0 : (useValue - _orderPayAllowance);
                        }
                        // The deduction is capped at the unpaid amount, for example min(8, 5) = 5.
                        amount = useValue >= _orderUnPayAmount ? _orderUnPayAmount : useValue;//当补贴金额大于订单未支付的情况，则用该补贴金额抵用订单未支付的金额，防止补贴金额为负数
                    }
                    else
                    {
                        // A rule value of zero or less places no cap, so the whole unpaid amount
                        // is offered.
                        amount = _orderUnPayAmount;
                    }
                    //判断是否市场限制，如果是，则统计当前使用补贴次数
                    int marketLimitCount = 0;
                    if (_sheet.IsMarketLimit && _sheet.MarketLimitCount > 0)
                    {
                        // The count uses DateTime.Now, not a parameter, and adds the uses already
                        // made in this order.
                        marketLimitCount = BillCount(_memberId, _sheet.IsSavingLimit, DateTime.Now).Data;
                        marketLimitCount = marketLimitCount + _orderPayAllowanceCount;
                    }

                    //如果是市场限制，且已超过次数，则使用补贴无效
                    if (_sheet.IsMarketLimit && marketLimitCount >= _sheet.MarketLimitCount)
                    {
                        amount = 0;
                    }

                    if (amount > 0)
                    {
                        // The member balance is reduced by the allowance this order has already
                        // taken before it is checked.
                        _memberAllowance = _memberAllowance - _orderPayAllowance;//经过抵扣后的会员补贴金额

                        if (_memberAllowance - amount < 0)
                        {
                            //不允许透支时，使用补贴大于使用规则时，以规则上限额为准，否则以剩余金额为准
                            if (!_sheet.IsOverdraw)
                            {
                                amount = _memberAllowance < 0 ? 0 : _memberAllowance;
                            }
                            else
                            {
                                //允许透支时，使用补贴的金额 大于 透支限额时，以透支限额为准，否则以会员余额补贴
                                if (Math.Abs(_memberAllowance - amount) > Math.Abs(_sheet.CreditLine))
                                {
                                    // With a balance of 5, an amount of 20 and a credit line of
                                    // 10, the shortfall of 15 exceeds 10, so the amount becomes 10
                                    // + 5 = 15.
                                    amount = Math.Abs(_sheet.CreditLine) + _memberAllowance;
                                }
                            }
                        }
                        
                        sql.Data = amount;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception, including one from BillCount or the DAO, leaves Data at 0 and
                // records the message.
                sql.ErrMessage = exp.Message;
            }
            return sql;
        }

        private List<DateTime> GetMarketTimes(DateTime _time)
        {
            var md = new MarketDao();
            MarketQuery query = new MarketQuery();
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;

            SQLResult<List<MarketData>> list = md.Select(query);
            List<DateTime> times = new List<DateTime>();

            if (list.Data != null)
            { 
                for(int i=0;i <list.Data.Count; i++)
                {
                    string timeSpan = list.Data[i].MealTimeSpan;
                    if (!string.IsNullOrWhiteSpace(timeSpan))
                    {
                        // Only the text before the first '-' is used as the start time.
                        timeSpan = timeSpan.Split('-')[0];
                        int[] timeArray = timeSpan.Split(':').Select(x => {
                            int v;
                            // A part that cannot be parsed becomes 0. An hour or minute out of
                            // range makes the DateTime constructor throw.
                            Int32.TryParse(x, out v);
                            return v; }).ToArray();
                        if (timeArray.Length >= 2)
                        {
                            times.Add(new DateTime(_time.Year, _time.Month, _time.Day, timeArray[0], timeArray[1], 0));
                        }
                    }
                }
            }
            if (times.Count > 0)
            {
                // The end-of-day marker is added only when at least one start exists. It is needed
                // so that the last period has an end.
                times.Add(new DateTime(_time.Year, _time.Month, _time.Day, 23, 59, 59));
            }
            return times.OrderBy(x => x).ToList();
        }
    }
}
