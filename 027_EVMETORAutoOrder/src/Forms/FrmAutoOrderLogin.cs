/*
 * Shows a login form whose operator drop-down is filled from the operator service when the form
 * loads, displaying each operator's VchOperator text and keeping VchOperID as its value.
 */
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Windows.Forms;
using EVMETOR.Win.Controls;

namespace EVMETOR.AutoOrder.Forms
{
    public partial class FrmAutoOrderLogin : Form
    {
        private IOperatorService _operatorService;
        public FrmAutoOrderLogin()
        {
            InitializeComponent();
            _operatorService = ServiceProxy.Create<IOperatorService>();
        }

        private void FrmAutoOrderLogin_Load(object sender, EventArgs e)
        {
            // Display and value members are set before DataSource is assigned, so the binding uses
            // them.
            cmbOperator.DisplayMember = "VchOperator";
            cmbOperator.ValueMember = "VchOperID";
            var list = this._operatorService.QueryOperator();
            // On a null or empty result the drop-down stays unbound with nothing selected.
            if (list!=null&&list.Count>0)
            {
                cmbOperator.DataSource = list;
                cmbOperator.SelectedIndex = 0;
            }
            
        }
    }
}
