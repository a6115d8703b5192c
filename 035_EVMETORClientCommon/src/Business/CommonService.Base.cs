using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 公共服务类:本地数据库、总部服务,以及各业务共用的沽清、耗料、套菜与日志处理
    /// </summary>
    public partial class CommonService
    {
        /// <summary>
        /// 静态方法共用的本地数据库(首次使用时按 ClientType 建立:"0" 为 SQLite,其余为 PostgreSQL)
        /// </summary>
        private static IDatabaseHelper _staticDbHelper = null;

        private IDatabaseHelper _localDbHelper = null;

        private IUTmpOrderdishQuService _uTmpOrderdishQuService = null;

        /// <summary>
        /// 总部的商品服务(必选菜、会员+方案、餐饮类型)
        /// </summary>
        private static IDishService _dishService
        {
            get { return ServiceProxy.Create<IDishService>(ClientConfig.Current.ServerAddress); }
        }

        /// <summary>
        /// 总部的红包营销服务
        /// </summary>
        private static IRedEnvelopeMarketingService _redEnvelopeMarketingService
        {
            get { return ServiceProxy.Create<IRedEnvelopeMarketingService>(ClientConfig.Current.ServerAddress); }
        }

        public CommonService()
        {
            _localDbHelper = CreateLocalDbHelper();
            _uTmpOrderdishQuService = ServiceProxy.Create<IUTmpOrderdishQuService>(ClientConfig.Current.ServerAddress);
        }

        private static IDatabaseHelper CreateLocalDbHelper()
        {
            if (ClientConfig.Current.ClientType == "0")
            {
                return new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            return new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
        }

        /// <summary>
        /// 生成单号:单据类型的字母((char)sheetType) + 前缀 + 日期(dateFormat) + 当日流水(length 位)。流水按单据类型(base_BillNo.NumType,类型的编号)
        /// 与日期(CreateDate,yyyyMMdd)各自累加;db 为空时用本地数据库
        /// </summary>
        public string GenerateNewNum(SheetType sheetType, string dateFormat = "yyMMdd", string prefix = "", int length = 4, IDatabaseHelper db = null)
        {
            DateTime now = DateTime.Now;
            int index = NextBillNoIndex(db ?? _localDbHelper, ((int)sheetType).ToString(), 1, 1);
            return ((char)sheetType).ToString() + (prefix ?? "") + now.ToString(dateFormat) + index.ToString().PadLeft(length, '0');
        }

        /// <summary>
        /// base_BillNo 中单据类型 numType 当日流水加 step(不小于 start),写回并返回
        /// </summary>
        private static int NextBillNoIndex(IDatabaseHelper helper, string numType, int step, int start)
        {
            string createDate = DateTime.Now.ToString("yyyyMMdd");
            object current = helper.ExecuteQueryAsSingle("select CurrentIndex from base_BillNo where NumType = @NumType and CreateDate = @CreateDate", CommandType.Text,
                helper.CreateParameter("@NumType", numType), helper.CreateParameter("@CreateDate", createDate));
            bool none = current == null || current == DBNull.Value;
            int index = Math.Max((none ? 0 : Convert.ToInt32(current)) + step, start);
            string sql = none
                ? "insert into base_BillNo(NumType, CreateDate, CurrentIndex) values (@NumType, @CreateDate, @CurrentIndex)"
                : "update base_BillNo set CurrentIndex = @CurrentIndex where NumType = @NumType and CreateDate = @CreateDate";
            helper.ExecuteNonQuery(sql, CommandType.Text,
                helper.CreateParameter("@NumType", numType), helper.CreateParameter("@CreateDate", createDate), helper.CreateParameter("@CurrentIndex", index));
            return index;
        }

        /// <summary>
        /// 检测餐盒:启用餐盒(SeriorParameterSetting.EnableBoxTee)且设了餐盒物料时,单中的餐盒按设定的餐盒单价计
        /// </summary>
        public static void CalcBoxTee(ref OrderMasterModel order, ref CheckoutMasterModel checkout)
        {
            var setting = ClientConfig.Current.GetLocalSetting("SeriorParameterSetting") as EVMETOR.Client.Common.SetModels.SeriorParameterSetting;
            if (setting == null || !setting.EnableBoxTee || string.IsNullOrWhiteSpace(setting.BoxMarterialNo) || order == null || order.Tables == null)
            {
                return;
            }
            foreach (var table in order.Tables)
            {
                foreach (var dish in table.OrderDishes.Where(d => d.ChDishno != null && d.ChDishno.Trim() == setting.BoxMarterialNo.Trim()))
                {
                    dish.NumPrice = setting.BoxPerPrice;
                }
            }
        }

        /// <summary>
        /// 写系统日志(t_sys_journal):模块、功能、说明、单据类型、单号、操作员、授权人
        /// </summary>
        public static void SaveSystemLog(string module, string function, string description, string billType, string billNo, string operId, string powerId = "")
        {
            try
            {
                if (_staticDbHelper == null)
                {
                    _staticDbHelper = CreateLocalDbHelper();
                }
                _staticDbHelper.ExecuteNonQuery(@"insert into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, vch_powerid, dt_operdate, vch_computer)
                    values (@module, @function, @description, @billtype, @billno, @operid, @powerid, @operdate, @computer)", CommandType.Text,
                    _staticDbHelper.CreateParameter("@module", module),
                    _staticDbHelper.CreateParameter("@function", function),
                    _staticDbHelper.CreateParameter("@description", description ?? ""),
                    _staticDbHelper.CreateParameter("@billtype", billType ?? ""),
                    _staticDbHelper.CreateParameter("@billno", billNo ?? ""),
                    _staticDbHelper.CreateParameter("@operid", operId ?? ""),
                    _staticDbHelper.CreateParameter("@powerid", powerId ?? ""),
                    _staticDbHelper.CreateParameter("@operdate", DateTime.Now),
                    _staticDbHelper.CreateParameter("@computer", Environment.MachineName));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, false);
            }
        }

        /// <summary>
        /// 刷新单号:以临时单号记下的系统日志(t_sys_journal)改记为保存后的单号;任一单号为空时不改,返回空
        /// </summary>
        public static HisBillNoModel RefreshBillNo(string tempBillNo, string billNo)
        {
            if (string.IsNullOrWhiteSpace(tempBillNo) || string.IsNullOrWhiteSpace(billNo))
            {
                return null;
            }
            if (_staticDbHelper == null)
            {
                _staticDbHelper = CreateLocalDbHelper();
            }
            _staticDbHelper.ExecuteNonQuery("update t_sys_journal set vch_billno = @billno where vch_billno = @tempbillno", CommandType.Text,
                _staticDbHelper.CreateParameter("@billno", billNo.Trim()),
                _staticDbHelper.CreateParameter("@tempbillno", tempBillNo.Trim()));
            return new HisBillNoModel { TempBillNo = tempBillNo.Trim(), BillNo = billNo.Trim() };
        }

        /// <summary>
        /// 保存移动支付异常数据(t_mobilepay_execption_data):已付款未结算的移动支付的流水号、付款方式、金额与处理状态(ActionStatus,未处理为 "0")
        /// </summary>
        public static void SaveMobilePayExecptionData(MobliePayDataModel data)
        {
            if (_staticDbHelper == null)
            {
                _staticDbHelper = CreateLocalDbHelper();
            }
            _staticDbHelper.ExecuteNonQuery(@"insert into t_mobilepay_execption_data(trade_no, trade_type, action_status, pay_mode_no, pay_amt, member_no, memo, tag1, tag2, tag3, dt_operdate, dt_update_time)
                values (@trade_no, @trade_type, @action_status, @pay_mode_no, @pay_amt, @member_no, @memo, @tag1, @tag2, @tag3, @dt_operdate, @dt_update_time)", CommandType.Text,
                _staticDbHelper.CreateParameter("@trade_no", data.TradeNo),
                _staticDbHelper.CreateParameter("@trade_type", data.TradeType ?? ""),
                _staticDbHelper.CreateParameter("@action_status", data.ActionStatus ?? ""),
                _staticDbHelper.CreateParameter("@pay_mode_no", data.PayModeNo ?? ""),
                _staticDbHelper.CreateParameter("@pay_amt", data.PayAmt),
                _staticDbHelper.CreateParameter("@member_no", data.MemberNo ?? ""),
                _staticDbHelper.CreateParameter("@memo", data.Memo ?? ""),
                _staticDbHelper.CreateParameter("@tag1", data.Tag1 ?? ""),
                _staticDbHelper.CreateParameter("@tag2", data.Tag2 ?? ""),
                _staticDbHelper.CreateParameter("@tag3", data.Tag3 ?? ""),
                _staticDbHelper.CreateParameter("@dt_operdate", data.DtOperdate ?? ""),
                _staticDbHelper.CreateParameter("@dt_update_time", data.DtUpdateTime ?? ""));
        }

        /// <summary>
        /// 餐桌当前开台的账单号(未开台为空)
        /// </summary>
        public static string GetOpenTableBillNo(string tableNo)
        {
            if (_staticDbHelper == null)
            {
                _staticDbHelper = CreateLocalDbHelper();
            }
            object billno = _staticDbHelper.ExecuteQueryAsSingle("select ch_billno from selrofen_bt_table where trim(ch_tableno) = @tableno", CommandType.Text,
                _staticDbHelper.CreateParameter("@tableno", tableNo.Trim()));
            return billno == null || billno == DBNull.Value ? string.Empty : billno.ToString().Trim();
        }

        /// <summary>
        /// 营业时段:时段表(selrofen_bt_bustype,未给时读本地库)按开始时刻排序,时段 n 从第 n 个开始时刻到下一个;
        /// 早于第一个开始时刻的属于最后一个时段(跨夜)。time 为空时按当前时间;没有时段时为空
        /// </summary>
        public string DetermineBusyType(List<EVMETOR.Middleware.Entities.BaseData.BusyType> busyTypes = null, DateTime? time = null)
        {
            if (busyTypes == null)
            {
                busyTypes = _localDbHelper.ExecuteQueryAsList<EVMETOR.Middleware.Entities.BaseData.BusyType>(
                    "select ch_bustype as Bustype, vch_name as Name, dt_begin as Begin from selrofen_bt_bustype where dt_begin is not null").ToList();
            }
            var periods = busyTypes.OrderBy(b => b.Begin.TimeOfDay).ToList();
            if (periods.Count == 0)
            {
                return string.Empty;
            }
            TimeSpan now = (time ?? DateTime.Now).TimeOfDay;
            var current = periods.LastOrDefault(b => b.Begin.TimeOfDay <= now) ?? periods.Last();
            return current.Bustype.Trim();
        }

        /// <summary>
        /// 沽清:点菜(isSale)时按点菜数量累加菜品当前沽清记录的已售数(不超过沽清数),退菜时减回(不少于0)
        /// </summary>
        public void UpdateDishWarn(bool isSale, IList<OrderDishModel> dishes, IDictionary<string, DbParameter[]> sqls)
        {
            DateTime now = DateTime.Now;
            foreach (var dish in dishes)
            {
                decimal num = dish.NumNum - dish.NumBack;
                if (num <= 0)
                {
                    continue;
                }
                var warn = _localDbHelper.ExecuteQueryAsList<DishWarnModel>(@"select int_flowID as IntFlowID, coalesce(num_warn, 0) as NumWarn, coalesce(num_sale, 0) as NumSale
                    from selrofen_u_dish_warn
                    where trim(ch_dishno) = @dishno and trim(coalesce(vch_spec, '')) = @spec
                      and dt_operdate <= @now and dt_end >= @now and ch_state = '1' order by dt_end desc", CommandType.Text,
                    _localDbHelper.CreateParameter("@dishno", dish.ChDishno.Trim()),
                    _localDbHelper.CreateParameter("@spec", (dish.VchSpec ?? "").Trim()),
                    _localDbHelper.CreateParameter("@now", now)).FirstOrDefault();
                if (warn == null)
                {
                    continue;
                }
                decimal change = isSale ? Math.Min(num, Math.Max(warn.NumWarn - warn.NumSale, 0)) : -Math.Min(num, Math.Max(warn.NumSale, 0));
                int i = sqls.Count;
                string sql = string.Format("update selrofen_u_dish_warn set num_sale = num_sale + @num{0}, dt_update = @dt{0} where int_flowID = @id{0}", i);
                while (sqls.ContainsKey(sql))
                {
                    sql = " " + sql;
                }
                sqls.Add(sql, new[]
                {
                    _localDbHelper.CreateParameter("@num" + i, change),
                    _localDbHelper.CreateParameter("@dt" + i, now),
                    _localDbHelper.CreateParameter("@id" + i, warn.IntFlowID)
                });
            }
        }

        /// <summary>
        /// 耗料:按商品配方(t_stbr_dish_material)为每个点菜明细写点菜耗料(t_st_orderdish_material,以明细的UUID关联,
        /// int_orderID 由调用方在明细入库后写入);退回(isSale为false)时数量为负
        /// </summary>
        public void UpdateDishMaterialNum(bool isSale, IList<OrderDishModel> dishes, IDictionary<string, DbParameter[]> sqls)
        {
            DateTime now = DateTime.Now;
            int sign = isSale ? 1 : -1;
            foreach (var dish in dishes)
            {
                decimal num = dish.NumNum - dish.NumBack;
                if (num <= 0)
                {
                    continue;
                }
                DataTable materials = _localDbHelper.ExecuteQueryAsDataTable(@"select coalesce(ch_master, 'N') as ch_master, coalesce(ch_deptno, '') as ch_deptno, ch_materialno,
                        coalesce(num_num, 0) as num_num, coalesce(num_amount, 0) as num_amount, coalesce(ch_reduce_flag, 'N') as ch_reduce_flag
                    from t_stbr_dish_material where trim(ch_dishno) = @dishno and trim(coalesce(vch_spec, '')) = @spec", CommandType.Text,
                    _localDbHelper.CreateParameter("@dishno", dish.ChDishno.Trim()),
                    _localDbHelper.CreateParameter("@spec", (dish.VchSpec ?? "").Trim()));
                foreach (DataRow m in materials.Rows)
                {
                    int i = sqls.Count;
                    string sql = string.Format(@"insert into t_st_orderdish_material(int_orderID, ch_master, ch_deptno, ch_materialno, num_num, num_sale_num, num_price, num_amount, ch_subtract, dt_operdate, ch_state, ch_upflag, UUID)
                        values (0, @master{0}, @dept{0}, @material{0}, @num{0}, @salenum{0}, @price{0}, @amount{0}, @subtract{0}, @dt{0}, 'N', 'N', @uuid{0})", i);
                    while (sqls.ContainsKey(sql))
                    {
                        sql = " " + sql;
                    }
                    decimal amount = Convert.ToDecimal(m["num_amount"]);
                    sqls.Add(sql, new[]
                    {
                        _localDbHelper.CreateParameter("@master" + i, m["ch_master"].ToString().Trim()),
                        _localDbHelper.CreateParameter("@dept" + i, m["ch_deptno"].ToString().Trim()),
                        _localDbHelper.CreateParameter("@material" + i, m["ch_materialno"].ToString().Trim()),
                        _localDbHelper.CreateParameter("@num" + i, sign * num * Convert.ToDecimal(m["num_num"])),
                        _localDbHelper.CreateParameter("@salenum" + i, sign * num),
                        _localDbHelper.CreateParameter("@price" + i, amount),
                        _localDbHelper.CreateParameter("@amount" + i, sign * num * amount),
                        _localDbHelper.CreateParameter("@subtract" + i, m["ch_reduce_flag"].ToString().Trim()),
                        _localDbHelper.CreateParameter("@dt" + i, now),
                        _localDbHelper.CreateParameter("@uuid" + i, ClientConfig.Current.IsSqlite ? (object)dish.UUID.ToString() : dish.UUID)
                    });
                }
            }
        }

        /// <summary>
        /// 套菜明细金额:把每个套菜(P)的单价按其子项(Y)的原价×数量比例分到各子项的 PriceSuit,
        /// 末项取余数,使子项之和等于套菜单价
        /// </summary>
        public void CalcSuitDetailAmt(OrderMasterModel order)
        {
            foreach (var table in order.Tables)
            {
                var dishes = table.OrderDishes.ToList();
                foreach (var suit in dishes.Where(d => "P".Equals(d.ChSuitflag)))
                {
                    var items = dishes.Where(d => "Y".Equals(d.ChSuitflag)
                        && (d.ParentFlowid == suit.IntId || ((d.ParentFlowid ?? 0) == 0 && (d.ChSuitno ?? "").Trim() == suit.ChDishno.Trim()))).ToList();
                    if (items.Count == 0)
                    {
                        continue;
                    }
                    decimal total = items.Sum(d => d.NumPriceOrg * d.NumNum);
                    decimal rest = suit.NumPrice;
                    for (int i = 0; i < items.Count; i++)
                    {
                        var item = items[i];
                        decimal share = i == items.Count - 1 ? rest
                            : Math.Round(total == 0 ? suit.NumPrice / items.Count : suit.NumPrice * item.NumPriceOrg * item.NumNum / total, 2);
                        item.PriceSuit = share;
                        rest -= share;
                    }
                }
            }
        }

        /// <summary>
        /// 加料沽清:当前有效(在沽清时段内、ch_state 为 1)的沽清记录中,编号是加料(selrofen_cp_material.ch_no)的那些;
        /// ChNo 为加料编号。addOnNo 为空时返回全部加料
        /// </summary>
        public List<DishWarnModel> GetDishMaterialWarn(string addOnNo)
        {
            return _localDbHelper.ExecuteQueryAsList<DishWarnModel>(@"select w.int_flowID as IntFlowID, trim(w.ch_dishno) as ChDishno, trim(w.ch_dishno) as ChNo,
                    coalesce(w.num_warn, 0) as NumWarn, coalesce(w.num_sale, 0) as NumSale
                from selrofen_u_dish_warn w join selrofen_cp_material m on trim(m.ch_no) = trim(w.ch_dishno)
                where (@no = '' or trim(w.ch_dishno) = @no) and w.dt_operdate <= @now and w.dt_end >= @now and w.ch_state = '1'", CommandType.Text,
                _localDbHelper.CreateParameter("@no", (addOnNo ?? "").Trim()),
                _localDbHelper.CreateParameter("@now", DateTime.Now)).ToList();
        }

        /// <summary>
        /// 加料沽清检查:订单各行所点加料(ChMaterialflag 为 Y 的做法)按加料编号合计数量,超过沽清余量时不通过;
        /// showMessage 时 msg 说明哪个加料不足
        /// </summary>
        public bool CheckMaterialWarn(DishMaterialWarnCheckModel dish, List<OrderDishModel> orderDishes, bool showMessage, ref string msg)
        {
            var addOns = orderDishes.Where(d => d.Memo != null).SelectMany(d => d.Memo)
                .Where(m => "Y".Equals(m.ChMaterialflag) && !string.IsNullOrWhiteSpace(m.ChNo)).ToList();
            if (addOns.Count == 0)
            {
                return true;
            }
            foreach (var warn in GetDishMaterialWarn(""))
            {
                var used = addOns.Where(m => m.ChNo.Trim() == warn.ChNo).ToList();
                decimal num = used.Sum(m => m.NumNum - m.NumBack);
                if (num > 0 && num > warn.NumWarn - warn.NumSale)
                {
                    if (showMessage)
                    {
                        msg = string.Format("{0}的加料【{1}】已沽清,剩余{2}", dish.DishName, used[0].VchPrintMemo, Math.Max(warn.NumWarn - warn.NumSale, 0));
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
