/*
 * Opens a dining table for a queued customer. Load fills the fields from the table model and queue
 * item given to the constructor, and loads the marketer and waiter lists. Enter calls OpenTable
 * and Escape closes the form. OpenTable checks the person count and writes the input onto the
 * table model. It then builds an OrderTempTableModel and passes it to the service with the queue
 * item's GoodsNo and Mobile. On success it sets DialogResult to OK and closes.
 */
using EVMETOR.Core;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Win;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.WCTQueuingNumServices.From
{
    public partial class FrmOpenTable : FrmBase
    {
        /// <summary>
        /// The table being opened; OpenTable changes it and passes it by ref to the service, which
        /// may replace it.
        /// </summary>
        private DiningTableModel _TableModel;

        private UCQueNumItem _UCQueNumItem;

        /// <summary>
        /// Chooses the title "预订开台" or "开台" on load and is copied onto the table model when the
        /// table is opened.
        /// </summary>
        public bool IsReadOpenTable { get; set; }

        public FrmOpenTable()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both fields are stored before InitializeComponent, so they are set by the time the Load
        /// handler reads them.
        /// </summary>
        public FrmOpenTable(DiningTableModel diningTableModel, UCQueNumItem uCQueNumItem)
        {
            _TableModel = diningTableModel;
            _UCQueNumItem = uCQueNumItem;
            this.InitializeComponent();
        }

        private void FrmOpenTable_Load(object sender, EventArgs e)
        {
            labTitle.Text = IsReadOpenTable?"预订开台":"开台";

            if (_TableModel != null)
            {
                txtTableName.Text = _TableModel.Tablename;
                txtTableNo.Text = _TableModel.Tableno;
                txtPerson.Text = _TableModel.Person.ToString();
            }
            // This overwrites the count taken from the table model, so the queue item's Preson is
            // the value shown.
            txtPerson.Text = _UCQueNumItem.Preson.ToString();
            txtOpertor.Text = WctQueApplictionContext.Current.VchOperator;
            dtOperDate.Value = DateTime.Now;


            //营销员
            Dictionary<string, string> marKMapping = new Dictionary<string, string>();
            cpxMarkId.NoSelect = true;
            marKMapping.Add("营销员编号", "VchOperID");
            marKMapping.Add("营销员名称", "VchOperator");

            List<OperatorModel> marks = WctQueServices.Current.GetMarks();

            this.cpxMarkId.DisplayMember = "VchOperator";
            this.cpxMarkId.ValueMember = "VchOperID";
            this.cpxMarkId.Mapping = marKMapping;
            this.cpxMarkId.DataSource = marks;

            OperatorModel optMark = new OperatorModel { VchOperID = WctQueApplictionContext.Current.VchOperID, VchOperator = WctQueApplictionContext.Current.VchOperator };

            // The signed-in operator is preselected only when that ID is in the marketer list;
            // otherwise the box stays empty. The selected value is a new OperatorModel built from
            // the context, not the list entry.
            if (marks.FirstOrDefault(m => m.VchOperID == WctQueApplictionContext.Current.VchOperID) != null)
            {
                this.cpxMarkId.Value = optMark;
                this.cpxMarkId.Text = WctQueApplictionContext.Current.VchOperator;
            }

            cpxMarkId.ValueType = typeof(OperatorModel);

            //点菜员
            Dictionary<string, string> WaiterMapping = new Dictionary<string, string>();
            cpxWaiter.NoSelect = true;
            WaiterMapping.Add("点菜员编号", "VchOperID");
            WaiterMapping.Add("点菜员名称", "VchOperator");

            List<OperatorModel> waiters = WctQueServices.Current.GetWaiters();

            this.cpxWaiter.DisplayMember = "VchOperator";
            this.cpxWaiter.ValueMember = "VchOperID";
            this.cpxWaiter.Mapping = WaiterMapping;
            this.cpxWaiter.DataSource = waiters;

            OperatorModel optWaiter = new OperatorModel { VchOperID = WctQueApplictionContext.Current.VchOperID, VchOperator = WctQueApplictionContext.Current.VchOperator };

            // The same preselection rule as for marketers, checked against the waiter list.
            if (waiters.FirstOrDefault(w => w.VchOperID == WctQueApplictionContext.Current.VchOperID) != null)
            {
                this.cpxWaiter.Value = optWaiter;
                this.cpxWaiter.Text = WctQueApplictionContext.Current.VchOperator;
            }

            cpxWaiter.ValueType = typeof(OperatorModel);


        }

        /// <summary>
        /// Return and Escape are handled at form level and return true, so the focused control
        /// never receives them. Enter submits even while the multiline memo box has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
           
            if (keyData == Keys.Return)
            {
                 OpenTable();
                 return true;
            }
            else if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        public void OpenTable()
        {

            // Counts of zero or less are refused, and focus goes back to the person field with its
            // text selected so it can be retyped.
            if (txtPerson.Text.Trim().TryInt() <= 0)
            {
                MsgBox.Information("请输入人数！", "");
                txtPerson.Focus();
                txtPerson.SelectAll();
                return;
            }

            this._TableModel.CurrentPerson = txtPerson.Text.Trim().TryInt();
            this._TableModel.Opertime =  DateTime.Now;
            this._TableModel.Kind = "1";
            this._TableModel.State = "N";
            this._TableModel.IsReadOpenTable = IsReadOpenTable;

            OrderTempTableModel orderTempTable = new OrderTempTableModel();
            orderTempTable.Memo = txtMemo.Text.Trim();
            orderTempTable.Person = txtPerson.Text.Trim().TryInt();
            orderTempTable.TableNo = this._TableModel.Tableno;
            orderTempTable.Workno = txtWorkNo.Text.Trim();
            orderTempTable.OperID = WctQueApplictionContext.Current.VchOperID;
            orderTempTable.DtOperdate = DateTime.Now;
            // If no marketer or waiter is selected, MarkId or Waiter is stored as an empty string.
            orderTempTable.MarkId = (this.cpxMarkId.Value as OperatorModel) == null ? "" : (this.cpxMarkId.Value as OperatorModel).VchOperID;
            orderTempTable.Waiter = (this.cpxWaiter.Value as OperatorModel) == null ? "" : (this.cpxWaiter.Value as OperatorModel).VchOperID;

            //开台是否打印点餐二维码
            orderTempTable.IsOpenTablePrintOrderdishQRCode = chkPrintOrderDishQrCode.Checked; 


            string msgError = "";

            // The service fills msgError on failure; that message is shown, or a generic one if it
            // is empty. The form stays open so the user can try again.
            if (WctQueServices.Current.OpenTable(orderTempTable,_UCQueNumItem.GoodsNo,_UCQueNumItem.Mobile, ref this._TableModel, ref msgError))
            {
                MsgBox.Information("开台成功", "");
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                MsgBox.Information(string.IsNullOrEmpty(msgError)?"开台失败！":msgError, "");
            }
        }
    }
}
