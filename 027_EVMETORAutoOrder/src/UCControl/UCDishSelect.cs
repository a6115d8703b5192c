/*
 * Shows one ordered dish as a card with its quantity, amount, memo line and a tagged name.
 * RefreshData rebuilds all of these from CurrentDish and runs on every non-null assignment and
 * again on load. The delete, minus, plus and memo pictures never change the dish themselves. Each
 * passes a ClickArgs value and the current dish to ClickFuncAction, leaving the change and any
 * later RefreshData call to the owner. Only the minus button checks a rule first.
 */
using EVMETOR.AutoOrder.Forms;
using EVMETOR.AutoOrder.Properties;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 点菜窗体项
    /// </summary>
    public partial class UCDishSelect : UserControl
    {
        public UCDishSelect()
        {
            InitializeComponent();
        }

        public ClickDelegate ClickFuncAction;

        private OrderDishModel _currentDish = null;
        /// <summary>
        /// 菜品信息
        /// </summary>		
        public OrderDishModel CurrentDish
        {
            get { return _currentDish; }
            set
            {
                this._currentDish = value;
                if (this._currentDish == null) { return; }
                RefreshData();
            }
        }

        public void RefreshData()
        {
            // With no dish the designer sample text stays. Otherwise the quantity shown is ordered
            // minus returned, so 3 ordered with 1 returned shows 2.
            if (this._currentDish == null) { return; }

            //数量
            txtNum.Text = (this._currentDish.NumNum - this._currentDish.NumBack).ToString("0");
            //金额
            lbAmount.Text = _currentDish.TotalAmount.ToString("0.00");

            string strMemo = string.Empty;
            // Each memo item adds its print text, then (count) when ChQtyflag is Y or the count
            // exceeds 1, then (￥price) when the added price is positive, then a semicolon; text A
            // with count 2 and price 1 gives A(2)(￥1.00);.
            if (_currentDish.Memo != null && _currentDish.Memo.Count > 0)
            {
                _currentDish.Memo.ToList().ForEach(x =>
                {
                    strMemo += x.VchPrintMemo;

                    //最后加上数量和金额
                    if (x.ChQtyflag == "Y" || x.NumNum > 1)
                    {
                        strMemo += $"({x.NumNum.ToString("0")})";
                    }
                    if (x.NumPriceAdd > 0)
                    {
                        strMemo += $"(￥{x.NumPriceAdd.ToString("0.00")})";
                    }

                    strMemo += ";";
                }
                );
            }
            // With no memo items this is empty, clearing the sample text.
            lbMemo.Text = strMemo;

            //菜品名称
            var dishInfo = $"{(_currentDish.ChPresentflag.IsTrue() ? "[赠]" : "")}{_currentDish.DishNameAndSpec}";
            // When the present tag was added the text is kept; otherwise it is rebuilt with [套] if
            // the suit flag is true. Contains tests the whole text, dish name included.
            dishInfo = dishInfo.Contains("赠") ? dishInfo : $"{(_currentDish.ChSuitflag.IsTrue() ? "[套]" : "")}{_currentDish.DishNameAndSpec}";

            //菜品让金额
            if (_currentDish.ChAllowanceflag.IsTrue() && !_currentDish.ChDishflag.IsTrue())
            {
                // The allowance tag goes in front of the tags already built; an allowance of 5
                // gives [让:5元] before them.
                string _strAllowance = $"[让:{_currentDish.NumAllowance}元]";
                dishInfo = $"{_strAllowance}{dishInfo}";
            }

            //特价标识
            if (_currentDish.ChSpecialflag.IsTrue() && !_currentDish.IfMemberPrice)
            {
                // Applied after the allowance tag, so [特] ends up in front of it.
                dishInfo = $"[特]{dishInfo}";
            }
            //促销标识
            if (_currentDish.ChMcountflag == "C" && _currentDish.ChPresentflag.IsTrue())
            {
                dishInfo = $"{dishInfo.Replace("[赠]", "")}";
                // For this promotion case the present tag is swapped for [兑], placed ahead of
                // every earlier tag.
                dishInfo = $"[兑]{dishInfo}";
            }
            if (_currentDish.ChDishflag == "Y")
            {
                dishInfo = $"{dishInfo.Replace("[赠]", "")}";
                // As the last step, [换] lands at the very front, with any present tag removed.
                dishInfo = $"[换]{dishInfo}";
            }

            lbDishName.Text = dishInfo;
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void picDelete_Click(object sender, EventArgs e)
        {
            if (this.ClickFuncAction != null)
            {
                // Only reports the request; removing the card is up to the owner.
                this.ClickFuncAction.Invoke(ClickArgs.DeleteDish, this.CurrentDish);
            }
        }

        /// <summary>
        /// 数量减
        /// </summary>
        private void picDes_Click(object sender, EventArgs e)
        {
            if (this._currentDish == null) { return; }

            // NumNum 2 with NumBack 1 leaves 1, so the message is shown and no event is raised.
            if (this._currentDish.NumNum - this._currentDish.NumBack <= 1)
            {
                MessageBoxEX.Show("已经是最小数量，不能减少了");
                return;
            }

            if (this.ClickFuncAction != null)
            {
                this.ClickFuncAction.Invoke(ClickArgs.NumDes, this.CurrentDish);
            }
        }

        /// <summary>
        /// 数量加
        /// </summary>
        private void picAdd_Click(object sender, EventArgs e)
        {
            if (this._currentDish == null) { return; }

            if (this.ClickFuncAction != null)
            {
                this.ClickFuncAction.Invoke(ClickArgs.NumAdd, this.CurrentDish);
            }
        }

        private void UCDishSelect_Load(object sender, EventArgs e)
        {
            // Rebuilds the labels on load from the dish already assigned; without one, the sample
            // text stays.
            this.RefreshData();
        }

        /// <summary>
        /// 要求
        /// </summary>
        private void picMemo_Click(object sender, EventArgs e)
        {
            if (this.ClickFuncAction != null)
            {
                // Editing the memo is left to the owner, which must call RefreshData to show the
                // result.
                this.ClickFuncAction.Invoke(ClickArgs.DoMemo, this.CurrentDish);
            }
        }
    }
}
