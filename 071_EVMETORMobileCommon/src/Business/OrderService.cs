using System;
using System.Data;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// 点菜宝订单业务类: the handhelds' order on the bill open on their table, handed to the host
    /// (MobileHelper.ConfirmOrder, SaveMakeOut, ReturnDish), which answers an error text or nothing.
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class OrderService : ServiceBase, IOrderService
    {
        private IDatabaseHelper _dbHelper;

        public OrderService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        public ReturnModel TableMakeOut(TableManageTable table)
        {
            return MakeOut(table.TableNo, "", table.OperId);
        }

        public ReturnModel TypeMakeOut(OrderActionType type)
        {
            return NotSupported();
        }

        public ReturnModel DishMakeOut(OrderActionDish order)
        {
            return MakeOut(order.TableNo, order.DishNo, order.OperId);
        }

        public ReturnModel TableCall(TableManageTable table)
        {
            return NotSupported();
        }

        public ReturnModel TypeCall(OrderActionType type)
        {
            return NotSupported();
        }

        public ReturnModel DishCall(OrderActionDish order)
        {
            return NotSupported();
        }

        public ReturnModel TableHasten(TableManageTable table)
        {
            return NotSupported();
        }

        public ReturnModel TypeHasten(OrderActionType type)
        {
            return NotSupported();
        }

        public ReturnModel DishHasten(OrderActionDish order)
        {
            return NotSupported();
        }

        public ReturnModel ReturnDish(OrderRetuenDish order)
        {
            if (MobileHelper.ReturnDish == null)
            {
                return Error("退菜功能没有实现！");
            }
            string billNo;
            ReturnModel refused = GetOpenBill(order.TableNo, out billNo);
            if (refused != null)
            {
                return refused;
            }
            JObject jObject = new JObject();
            jObject.Add("BillNo", billNo);
            jObject.Add("TableNo", order.TableNo.Trim());
            jObject.Add("DishNo", GetDishNo(order.DishNo));
            jObject.Add("ReturnQty", order.ReturnQty);
            jObject.Add("Reason", order.Reason);
            jObject.Add("OperId", order.OperId);
            return Answer(MobileHelper.ReturnDish(jObject), "退菜成功！");
        }

        public ReturnModel ConfirmWeight(OrderActionConfirmWeight order)
        {
            return NotSupported();
        }

        public ReturnModel ConfirmOrder(OrderActionConfirmOrder order)
        {
            if (MobileHelper.ConfirmOrder == null)
            {
                return Error("落单功能没有实现！");
            }
            if (order.Dishes == null || order.Dishes.Count == 0)
            {
                return Error("没有要落单的菜品！");
            }
            string billNo;
            ReturnModel refused = GetOpenBill(order.TableNo, out billNo);
            if (refused != null)
            {
                return refused;
            }
            foreach (OrderDish dish in order.Dishes)
            {
                string dishNo = GetDishNo(dish.DishNo);
                if (dishNo == "")
                {
                    return Error(string.Format("菜品[{0}]不存在！", dish.DishNo));
                }
                dish.DishNo = dishNo;
            }
            JObject jObject = new JObject();
            jObject.Add("BillNo", billNo);
            jObject.Add("TableNo", order.TableNo.Trim());
            jObject.Add("OperId", order.OperId);
            jObject.Add("Remark", order.Remark);
            jObject.Add("MachineCode", order.MachineCode);
            jObject.Add("Dishes", JArray.FromObject(order.Dishes.Select(d => new { d.DishNo, d.DishName, d.Unit, d.Spec, d.Num, d.Price, d.PresentFlag })));
            return Answer(MobileHelper.ConfirmOrder(jObject), "落单成功！");
        }

        private ReturnModel MakeOut(string tableNo, string dishNo, string operId)
        {
            if (MobileHelper.SaveMakeOut == null)
            {
                return Error("出品功能没有实现！");
            }
            string billNo;
            ReturnModel refused = GetOpenBill(tableNo, out billNo);
            if (refused != null)
            {
                return refused;
            }
            JObject jObject = new JObject();
            jObject.Add("BillNo", billNo);
            jObject.Add("TableNo", tableNo.Trim());
            jObject.Add("DishNo", dishNo == "" ? "" : GetDishNo(dishNo));
            jObject.Add("OperId", operId);
            return Answer(MobileHelper.SaveMakeOut(jObject), "出品成功！");
        }

        /// <summary>
        /// The bill open on the table, or the refusal when the table doesn't stand or isn't open.
        /// </summary>
        private ReturnModel GetOpenBill(string tableNo, out string billNo)
        {
            billNo = null;
            var data = _dbHelper.ExecuteQueryAsDataTable("select ch_billno, ch_lockflag from selrofen_bt_table where trim(ch_tableno) = @tableno and ch_temp = 'N'",
                CommandType.Text, _dbHelper.CreateParameter("@tableno", (tableNo ?? "").Trim()));
            if (data == null || data.Rows.Count <= 0)
            {
                return Error("此台不存在或已被停用！");
            }
            if (data.Rows[0].Field<string>("ch_lockflag") == "Y")
            {
                return Error("此台已经锁定！");
            }
            billNo = (data.Rows[0].Field<string>("ch_billno") ?? "").Trim();
            return billNo == "" ? Error("此台还没有开台！") : null;
        }

        /// <summary>
        /// The dish of a handheld's dish code (vch_dcb_code, the 5-byte code of its records), or "".
        /// </summary>
        private string GetDishNo(string dcbCode)
        {
            object dishNo = _dbHelper.ExecuteQueryAsSingle("select trim(ch_dishno) from selrofen_bt_dish where trim(vch_dcb_code) = @code",
                CommandType.Text, _dbHelper.CreateParameter("@code", (dcbCode ?? "").Trim()));
            return dishNo == null || dishNo == DBNull.Value ? "" : dishNo.ToString();
        }

        private ReturnModel Answer(string error, string success)
        {
            return string.IsNullOrEmpty(error) ? new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse(success) } : Error(error);
        }

        private ReturnModel NotSupported()
        {
            return Error("此功能暂不支持！");
        }

        private ReturnModel Error(string message)
        {
            return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse(message) };
        }
    }
}
