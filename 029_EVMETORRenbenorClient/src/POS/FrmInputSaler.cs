/*
 * Looks up a salesperson by the code typed into txtCardId and hands the record back through
 * RetSaleMan, with _isCancel telling the caller whether the dialog was escaped. Load focuses the
 * box and starts timer1, which ticks every 800 ms. On Enter the code must be non-empty. The
 * database connection is then checked and the record fetched for the current branch. A missing or
 * disabled record keeps the dialog open with the text selected.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmInputSaler : FrmChild
    {
        public FrmInputSaler()
        {
            InitializeComponent();
        }
        private SaleManBll _saleManBll = new SaleManBll();

        private void FrmInputSaler_Load(object sender, EventArgs e)
        {
            NKey.ControlFocus = this.txtCardId;
            this.txtCardId.Focus();
            // From here each tick may wipe the box, depending on Global.GParam.IsNotSmKeyInput.
            timer1.Start();


        }
        private void FrmInputSaler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData==Keys.Return)
            {
                if (txtCardId.Text.Trim()==string.Empty)
                {
                    MsgBox.Show("请输入营业员！");
                    return;
                }
                //判断链接系统数据库是否正常链接
                GConn.CheckDbConnect();
                // Passes the trimmed code and Global.GSale.BranchNo, so a salesperson who exists
                // only at another branch also comes back null here.
                t_rm_saleman data = _saleManBll.GetSaleManInfo(txtCardId.Text.Trim(), Global.GSale.BranchNo);
                if (data==null)
                {
                    MsgBox.Show("该营业员不存在或非本店营业员，请重新输入！");
                    // Selecting the text lets the next entry overwrite the rejected code.
                    this.txtCardId.SelectAll();
                    return;
                }
                // Compared against a fixed status string; any other status value is accepted.
                if (data.sale_status=="禁用")
                {
                    MsgBox.Show("该营业员已被禁用！");
                    this.txtCardId.SelectAll();
                    return;
                }
                // Reached only after both checks pass, so RetSaleMan holds a record that was found
                // and not disabled.
                _retSaleMan = data;
                this._isCancel = false;
                this.Close();
                return;
           }
            if (e.KeyData==Keys.Escape)
            {
                // _retSaleMan is left untouched, so after Escape RetSaleMan stays null unless an
                // earlier Enter succeeded.
                this._isCancel = true;
                this.Close();
            }
          
           

        }

        private t_rm_saleman _retSaleMan;
        public t_rm_saleman RetSaleMan
        {
            get { return _retSaleMan; }
        }

        private void txtCardId_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtCardId_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While the flag is true, whatever text is in the box at a tick is cleared. While it
            // is false, the tick does nothing.
            if (Global.GParam.IsNotSmKeyInput)
                txtCardId.Text = string.Empty;
        }
    }
}
