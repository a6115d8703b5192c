namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : EVMETOR.FOOD.Client.FormBase.FrmSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TreeView tvMain;
        private EVMETOR.Renbenor.ExControls.TabControlNav tcnMain;
        private System.Windows.Forms.TabPage tpPrinter;
        private System.Windows.Forms.CheckBox chkWinPrinerCashBox;
        private System.Windows.Forms.ComboBox combPrintName;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrintTest;
        private System.Windows.Forms.NumericUpDown numFontSize;
        private System.Windows.Forms.ComboBox combWinPriner;
        private System.Windows.Forms.ComboBox combPrintPort;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrinterAdd;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkWinPriner;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrinterEdit;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tpCashBox;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDefautCMD;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnTest;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDrawerCommand;
        private System.Windows.Forms.ComboBox combDrawerPort;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TabPage tpDisplayer;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDispTest;
        private System.Windows.Forms.ComboBox combCustPort;
        private System.Windows.Forms.ComboBox combDisplayer;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDisplayerEdit;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDisplayerAdd;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TabPage tpReader;
        private System.Windows.Forms.ComboBox combRWBaudRate;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox combRWPort;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox combRWName;
        private System.Windows.Forms.TabPage tpDouble;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx5;
        private EVMETOR.ExControls.DataGridViewEx dgv2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx6;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx7;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx8;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private EVMETOR.ExControls.DataGridViewEx dgv1;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbHeight;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbWidth;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbWH;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx1;
        private EVMETOR.Win.Controls.LabelEx lbColor;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbBlue;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbGreen;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbRed;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbDouble;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn filename;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private System.Windows.Forms.TabPage tpScale;
        private System.Windows.Forms.ComboBox cbbScale;
        private System.Windows.Forms.ComboBox cbbScalePort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbbGetweight;
        private System.Windows.Forms.ComboBox cbbScalebuf;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbbScalecheck;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbbScalestopbit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbbScalebond;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbbScaledatabit;
        private System.Windows.Forms.Label label3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnScaleTest;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDelWgt;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx10;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx11;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx12;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx13;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx14;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.GroupBox groupBox2;
        private EVMETOR.ExControls.DataGridViewEx dataGridViewEx1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbxBaudrate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox ictype;
        private System.Windows.Forms.Label label13;
        private EVMETOR.Renbenor.Client.Common.Waiting waiting1;
        private System.Windows.Forms.ComboBox cbxFontName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkHZ;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx5;
        private System.Windows.Forms.TabPage tpPcSet;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx gpPCSet;
        private System.Windows.Forms.ListBox lstPCSet;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private System.Windows.Forms.CheckBox cbbContWeighing;
        private System.Windows.Forms.CheckBox cbbDisplayer;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private System.Windows.Forms.ComboBox combCashBox;
        private System.Windows.Forms.CheckBox cBxBoardCashBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabPage tpLabelPrinter;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtLabelPrintHeight;
        private System.Windows.Forms.ComboBox cboLabelPrinterPort;
        private System.Windows.Forms.ComboBox cboLabelPrinterModel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtRowHeight;
        private System.Windows.Forms.TextBox txtCodeHeight;
        private System.Windows.Forms.TextBox txtLabelPrintWidth;
        private System.Windows.Forms.Label lblPrinterName;
        private System.Windows.Forms.TextBox txtPrinterName;
        private System.Windows.Forms.CheckBox cbbConfirmWgt;
        private System.Windows.Forms.CheckBox chkDS982;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Renbenor.ExControls.GroupBoxEx groupBoxEx6;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbxDisplayItemPic;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbFullScreen;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnMht;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.RadioButton radioButton3;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbDownType;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btn_setting;
        private EVMETOR.Renbenor.ExControls.PanelEx pnl_not3700panel3;
        private EVMETOR.Renbenor.ExControls.PanelEx pnl_not3700panel1;
        private EVMETOR.Renbenor.ExControls.PanelEx pnl_not3700panel2;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx cbxUsePicBox;
        private System.Windows.Forms.TabPage tpUnionPay;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cboUnionPay;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkEnableUP;
        private EVMETOR.Win.Controls.LabelEx lblPrintNum;
        private EVMETOR.Renbenor.ExControls.NumericUpDownEx nudPrintNum;
        private EVMETOR.Renbenor.ExControls.CheckBoxEx chkPrintUP;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlUnionPrint;
        private System.Windows.Forms.Button btn_SetTBOX;
        private System.Windows.Forms.CheckBox cbbIsFreshWay;
        private System.Windows.Forms.CheckBox cbIsWeightUnitKg;
        private System.Windows.Forms.TabPage tpNewDouble;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnViceSetting;
        private System.Windows.Forms.CheckBox cbbIsLeftBlank;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSetPCScale;
        private System.Windows.Forms.CheckBox chkPCScale;

        private bool IsShowMS;
        protected System.Data.DataTable _DtExistsItemSubno;
        private bool ib_chag_price;
        private bool _bDibaoQingFeng;
        private bool isdownload;
        private bool isDefault;
        private System.Data.DataTable mWeighterSet;
        private System.Data.DataTable mWeighterSet1;
    }
}
