using System.Collections.Generic;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using Xunit;
using CashierSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel.CashierSettingModel;

namespace Enterprise.Tests.Middleware
{
    public class OrderCalculationTests
    {
        private static OrderDishModel Dish(decimal num, decimal price, string voucherFlag = "N")
        {
            var dish = new OrderDishModel
            {
                ChDishno = "D" + price,
                NumNum = num,
                NumPrice = price,
                NumPriceOrg = price,
                ChSuitflag = "N",
                ChPresentflag = "N",
                ChAllowanceflag = "N",
                WirlessNo = "",
                Dish = new DishModel(),
            };
            dish.Dish.TypeModel.DzqFlag = voucherFlag;
            dish.Dish.TypeModel.MPFlag = "N";
            return dish;
        }

        // Checkout of a bill over two tables: the bill totals add up every table's dishes, the
        // wipe keeps whole yuan, and the voucher due counts only voucher dishes.
        [Fact]
        public void CheckoutTotalsEveryTableAndWipesToWholeYuan()
        {
            var discounted = Dish(2, 30.35M, voucherFlag: "Y");
            discounted.IntDiscount = 80;
            var allowance = Dish(1, 20M);
            allowance.ChAllowanceflag = "Y";
            allowance.NumAllowance = 5M;
            var present = Dish(1, 10M);
            present.ChPresentflag = "Y";

            var order = new OrderMasterModel
            {
                Tables = new List<OrderTableModel>
                {
                    new OrderTableModel { TableNo = "A01", OrderDishes = new List<OrderDishModel> { discounted, allowance } },
                    new OrderTableModel { TableNo = "A02", OrderDishes = new List<OrderDishModel> { present } },
                }
            };
            var checkout = new CheckoutMasterModel();

            checkout.Calcuate(order, new CashierSettingModel { MlType = 0, MlSet = 2 });

            Assert.Equal(95.70M, checkout.Cost);
            Assert.Equal(10M, checkout.Present);
            Assert.Equal(12.14M, checkout.Discount);
            Assert.Equal(5M, checkout.Allowance);
            Assert.Equal(0.56M, checkout.Wipe);
            Assert.Equal(68.00M, checkout.Due);
            Assert.Equal(60.70M, checkout.CostDzq);
            Assert.Equal(12.14M, checkout.DiscountDzq);
            Assert.Equal(48.00M, checkout.DueDzq);
        }

        // A gift set item whose set row is not on the bill adds nothing to the voucher gift total,
        // and the bill's other gifts still count.
        [Fact]
        public void VoucherGiftTotalSkipsSetItemWithoutItsSet()
        {
            var present = Dish(1, 10M, voucherFlag: "Y");
            present.ChPresentflag = "Y";
            var setItem = Dish(1, 6M, voucherFlag: "Y");
            setItem.ChPresentflag = "Y";
            setItem.ChSuitflag = "Y";
            setItem.ChSuitno = "S01";
            var order = new OrderMasterModel
            {
                Tables = new List<OrderTableModel> { new OrderTableModel { TableNo = "A01", OrderDishes = new List<OrderDishModel> { present, setItem } } }
            };
            var checkout = new CheckoutMasterModel();

            checkout.Calcuate(order, new CashierSettingModel { MlType = 0, MlSet = 2 });

            Assert.Equal(10M, checkout.PresentDzq);
        }

        // The wipe rules that truncate: keep one decimal, wipe below ten yuan, and the tail rule
        // that rounds up to the next yuan (a negative wipe).
        [Fact]
        public void WipeRulesTruncateOrRoundUp()
        {
            var checkout = new CheckoutMasterModel();

            Assert.Equal(0.07M, checkout.CalcuateBloot(123.47M, 123.47M, new CashierSettingModel { MlType = 0, MlSet = 1 }));
            Assert.Equal(3.47M, checkout.CalcuateBloot(123.47M, 123.47M, new CashierSettingModel { MlType = 0, MlSet = 3 }));
            Assert.Equal(-0.85M, checkout.CalcuateBloot(123.15M, 123.15M, new CashierSettingModel { MlType = 2, Fracion = 2 }));
            Assert.Equal(-0.95M, checkout.CalcuateBloot(123.05M, 123.05M, new CashierSettingModel { MlType = 2, Fracion = 2 }));
        }

        // A dish's discount covers its own price and its priced memos at the dish's rate.
        [Fact]
        public void DishDiscountIncludesPricedMemos()
        {
            var dish = Dish(2, 30M);
            dish.IntDiscount = 80;
            dish.Memo.Add(new OrderDishMemoModel { NumNum = 1, NumPriceAdd = 5M });

            Assert.Equal(13M, dish.CalcuateDiscount());
            Assert.Equal(12M, dish.DiscountAmt);
        }

        // Mappings written as Property(expr, column) register each column themselves; the
        // allowance table's three key columns make up the key of its statements.
        [Fact]
        public void ColumnMappingsRegisterThemselves()
        {
            new AllowAnceMap();

            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(DishAllowAnce).FullName];

            Assert.Equal("DELETE FROM selrofen_bt_dish_allowance WHERE ch_allowanceno = @ch_allowanceno AND ch_dishno = @ch_dishno AND vch_spec = @vch_spec", mapping.DeleteSql);
            Assert.Contains("[vch_operID]", mapping.InsertSql);
        }
    }
}
