using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Xunit;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 018's sell-off check before an item joins the order: what is on the order plus what is
    /// added must fit the remainder; otherwise the till says so and refuses.
    /// </summary>
    public class SellAssistorTests
    {
        /// <summary>Runs the check, which must refuse, and returns the prompt the till showed (its 确定 clicked).</summary>
        private static string Refused(Func<bool> _check)
        {
            string prompt = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                FrmPrompt dialog = Application.OpenForms.OfType<FrmPrompt>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    prompt = dialog.lblPrompt.Text;
                    dialog.btnConfirm.PerformClick();
                }
            };
            timer.Start();
            try
            {
                Assert.False(_check());
            }
            finally { timer.Dispose(); }
            return prompt;
        }

        [Fact]
        public void AddingMoreThanTheRemainderIsRefused()
        {
            var item = new ItemData() { ItemId = 7, ItemName = "牛肉面" };
            var stock = new List<SellOffData>() { new SellOffData() { ItemId = 7, RemainQuantity = 3m } };
            var onOrder = new List<SaleItemData>() { new SaleItemData() { ItemId = 7, SaleQuantity = 2m } };

            Assert.True(SellAssistor.SelectAllNewStatus(item, onOrder, stock, 1m).Data);

            Assert.Contains("牛肉面数量不足", Refused(() => SellAssistor.SelectAllNewStatus(item, onOrder, stock, 2m).Data));
        }

        [Fact]
        public void SetMealsAlreadyOnTheOrderCountAgainstTheirComponents()
        {
            var meal = new ItemData() { ItemId = 100, ItemName = "牛肉套餐" };
            meal.ChildItems.Add(new ItemData() { ItemId = 7, ItemName = "牛肉面", PackageQuantity = 1m });
            var stock = new List<SellOffData>() { new SellOffData() { ItemId = 7, RemainQuantity = 2m } };
            // Two meals on the order already hold both bowls left.
            var onOrder = new List<SaleItemData>() { new SaleItemData() { ItemId = 100, SaleQuantity = 2m,
                ChildItems = new List<SaleItemData>() { new SaleItemData() { ItemId = 7, SaleQuantity = 1m } } } };

            Assert.Contains("牛肉面数量不足", Refused(() => SellAssistor.SelectAllNewStatus(meal, onOrder, stock, 1m, 1).Data));
        }
    }
}
