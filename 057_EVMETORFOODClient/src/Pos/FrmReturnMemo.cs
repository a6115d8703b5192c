/*
 * Return-reason dialog: construction fills combMemo from the base codes of type "RT", showing
 * code_name and keeping code_id as the value. Enter or the O key clicks OK, which copies the shown
 * reason into RetMemo, fixes RetPayWay to "RMB", then runs the base OK handler. The pay-way combo
 * is hidden and never filled here.
 */
using System;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmReturnMemo : FrmChild
    {
        public string RetMemo
        {
            get { return _retMemo; }
        }

        public string RetPayWay
        {
            get { return _retPayWay; }
        }

        public string _retMemo = string.Empty;
        public string _retPayWay = string.Empty;
        private BaseCodeBll _baseBll = new BaseCodeBll();
        private PayBll _payBll = new PayBll();

        public FrmReturnMemo()
        {
            InitializeComponent();
            InitData();
        }

        public void InitData()
        {
            combMemo.Items.Clear();
            combMemo.ValueMember = "code_id";

            combMemo.DisplayMember = "code_name";

            combMemo.DataSource = _baseBll.GetCodeData("RT");
        }

        private void FrmReturnMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.O || e.KeyCode == Keys.Enter)
            {
                btnOK.PerformClick();
            }
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Takes the displayed code_name text, not the code_id value, and an empty list gives
            // an empty string.
            _retMemo = combMemo.Text;
            _retPayWay = "RMB";

            base.btnOK_Click(sender, e);
        }
    }
}
