/*
 * Shows a small settings menu in a list box and opens the entry the user picks. Enter in the list
 * box, a double-click or the OK button all call ExecFunc. ExecFunc strips the padding spaces from
 * the selected label and uses that label text as the key that chooses a handler; two of the
 * handlers open a query form modally. Escape closes the menu.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmSetup : EVMETOR.FOOD.Base.FrmChild
    {
        #region ***构造函数***

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSetup()
        {
            InitializeComponent();
            lbxDisplay.SelectionMode = SelectionMode.One;
            // Preselects the first entry so ExecFunc, which reads SelectedItem, has an item to act
            // on even before the user moves the selection.
            lbxDisplay.SelectedIndex = 0;
        }

        #endregion

        #region ***事件定义***

        /// <summary>
        /// 键盘按键事件
        /// </summary>
        private void FrmSetup_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer wires this handler to the list box's KeyDown, so these keys act while
            // the list has focus.
            if (e.KeyCode == Keys.Return)
            {
                ExecFunc();
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void lbxDisplay_DoubleClick(object sender, EventArgs e)
        {
            ExecFunc();
        }
        /// <summary>
        /// 确认按钮
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            ExecFunc();
        }

        #endregion

        #region ***私有方法***

        /// <summary>
        /// 执行
        /// </summary>
        private void ExecFunc()
        {
            // Removes every space, so "   收银日志管理    " becomes "收银日志管理". The list text is the
            // dispatch key, so an item's text in the designer must stay equal to its case label
            // once spaces are removed.
            string indexStr = SIString.TryStr((lbxDisplay.SelectedItem.ToString())).Replace(" ", string.Empty).Trim();
            switch (indexStr)
            {
                case "收银参数设置":
                    SaleParm();
                    break;
                case "小票打印设置":
                    PrintParm();
                    break;
                case "外设参数设置":
                    DeviceParm();
                    break;
                case "收银日志管理":
                    SaleLogParm();
                    break;
                case "小票打印日志":
                    PrintLogParm();
                    break;
            }
        }

        private void SaleParm()
        {
        }

        private void PrintParm()
        {
        }

        private void DeviceParm()
        {
        }

        private void PrintLogParm()
        {
            FrmPosPrintQuery frmPosPrintQuery = new FrmPosPrintQuery();
            // ShowDialog blocks until the query form closes, and then control returns to the menu.
            frmPosPrintQuery.ShowDialog();
        }

        private void SaleLogParm()
        {
            FrmPoslogQuery frmPoslogQuery = new FrmPoslogQuery();
            frmPoslogQuery.ShowDialog();
        }

        #endregion
    }
}
