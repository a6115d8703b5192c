using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// The members of 070's IOrderTempService that the pieces hold in another form. The forms
    /// naming a table take the bill's lines of that table; the mobile shop opens a table as the
    /// till does; the seat charges: the branch's charge table (cyhq_dish_teawatercharge) names no
    /// fee kind, so every kind gets its charges. Table deposits and dishes waiting for a weight
    /// are kept by no table of the branch (their models carry no field yet): none are listed and
    /// none can be saved.
    /// </summary>
    public partial class OrderTempService
    {
        public bool OpenTableMoblileShop(OrderTempTableModel orderTableModel, bool isSpilt, ref DiningTableModel tableModel, ref string strError)
        {
            return OpenTable(orderTableModel, isSpilt, ref tableModel, ref strError);
        }

        public bool CheckBeforeSave(string wayNo, string tableNo, string billno, List<OrderDishModel> listOldDish, ref string msg)
        {
            return CheckBeforeSave(listOldDish, ref msg);
        }

        public List<OrderDishModel> GetTeaWaterChargeDishes(OrderTempTableModel orderTableModel, string feetype = "0")
        {
            return GetTeaWaterChargeDishes(orderTableModel);
        }

        public bool GetTeaWaterChargeSet(string tableno)
        {
            return GetTeaWaterChargeSet();
        }

        public List<OrderDishModel> GetCurrentTableOrderDish(string billNo, string tableno)
        {
            return GetCurrentTableOrderDish(billNo)
                .Where(d => (d.ChTableno ?? "").Trim() == (tableno ?? "").Trim()).ToList();
        }

        public List<OrderDishModel> GetOrderDishesInfoByBillnoAndTableno(string billNo, string tableno)
        {
            return GetCurrentTableOrderDish(billNo, tableno);
        }

        public int GetMaxIntIdByBillnoAndTableno(string billno, string tableno)
        {
            var dishes = GetCurrentTableOrderDish(billno, tableno);
            return dishes.Count == 0 ? 0 : dishes.Max(d => d.IntId);
        }

        public bool Reminder(OrderMasterModel masterModel)
        {
            return Reminder(masterModel.Billno);
        }

        public List<TableDepositModel> GetTableDepositModel(string tableno, string billno)
        {
            return new List<TableDepositModel>();
        }

        public decimal GetTableDepositTotalAmt(string tableno, string billno)
        {
            return 0m;
        }

        public bool AddTableDeposit(TableDepositModel model, ref string error)
        {
            error = "门店未启用台位押金";
            return false;
        }

        public bool UpdateTableDeposit(TableDepositModel model, ref string error)
        {
            error = "门店未启用台位押金";
            return false;
        }

        public List<TableDepositModel> GetCurrentOpenTableDepositModel(string tableno, string billno, string filter)
        {
            return new List<TableDepositModel>();
        }

        public IList<WeightConfirmDishInfoModel> GetWeightConfirmDishes()
        {
            return new List<WeightConfirmDishInfoModel>();
        }

        public bool ConfirmScaleDishQty(string billno, string tableno, long flow_id, decimal qty)
        {
            return false;
        }
    }
}
