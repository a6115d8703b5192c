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
        private EVMETOR.FOOD.ExControls.TabControlNav tcnMain;
        private System.Windows.Forms.TabPage tpPrinter;
        private System.Windows.Forms.CheckBox chkWinPrinerCashBox;
        private System.Windows.Forms.ComboBox combPrintName;
        private EVMETOR.FOOD.ExControls.ButtonEx btnPrintTest;
        private System.Windows.Forms.NumericUpDown numFontSize;
        private System.Windows.Forms.ComboBox combWinPriner;
        private System.Windows.Forms.ComboBox combPrintPort;
        private EVMETOR.FOOD.ExControls.ButtonEx btnPrinterAdd;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox chkWinPriner;
        private EVMETOR.FOOD.ExControls.ButtonEx btnPrinterEdit;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tpCashBox;
        private EVMETOR.FOOD.ExControls.ButtonEx btnDefautCMD;
        private EVMETOR.FOOD.ExControls.ButtonEx btnTest;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDrawerCommand;
        private System.Windows.Forms.ComboBox combDrawerPort;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TabPage tpDisplayer;
        private EVMETOR.FOOD.ExControls.ButtonEx btnDispTest;
        private System.Windows.Forms.ComboBox combCustPort;
        private System.Windows.Forms.ComboBox combDisplayer;
        private EVMETOR.FOOD.ExControls.ButtonEx btnDisplayerEdit;
        private EVMETOR.FOOD.ExControls.ButtonEx btnDisplayerAdd;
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
        private EVMETOR.FOOD.ExControls.GroupBoxEx groupBoxEx4;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx5;
        private EVMETOR.FOOD.ExControls.DataGridViewEx dgv2;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx6;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx7;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx8;
        private EVMETOR.FOOD.ExControls.GroupBoxEx groupBoxEx3;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx4;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx3;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx2;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx1;
        private EVMETOR.FOOD.ExControls.DataGridViewEx dgv1;
        private EVMETOR.FOOD.ExControls.GroupBoxEx groupBoxEx2;
        private EVMETOR.FOOD.ExControls.TextBoxEx tbHeight;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx5;
        private EVMETOR.FOOD.ExControls.TextBoxEx tbWidth;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx4;
        private EVMETOR.FOOD.ExControls.CheckBoxEx cbWH;
        private EVMETOR.FOOD.ExControls.GroupBoxEx groupBoxEx1;
        private EVMETOR.FOOD.ExControls.LabelEx lbColor;
        private EVMETOR.FOOD.ExControls.TextBoxEx tbBlue;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx3;
        private EVMETOR.FOOD.ExControls.TextBoxEx tbGreen;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx2;
        private EVMETOR.FOOD.ExControls.TextBoxEx tbRed;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx1;
        private EVMETOR.FOOD.ExControls.CheckBoxEx cbDouble;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx6;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn filename;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx7;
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
        private EVMETOR.FOOD.ExControls.ButtonEx btnScaleTest;
        private EVMETOR.FOOD.ExControls.ButtonEx btnDelWgt;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx10;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx11;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx12;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx13;
        private EVMETOR.FOOD.ExControls.ButtonEx buttonEx14;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.GroupBox groupBox2;
        private EVMETOR.FOOD.ExControls.DataGridViewEx dataGridViewEx1;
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
        private EVMETOR.FOOD.Client.Common.Waiting waiting1;
        private System.Windows.Forms.ComboBox cbxFontName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkHZ;
        private EVMETOR.FOOD.ExControls.GroupBoxEx groupBoxEx5;
        private System.Windows.Forms.TabPage tpPcSet;
        private EVMETOR.FOOD.ExControls.GroupBoxEx gpPCSet;
        private System.Windows.Forms.ListBox lstPCSet;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx8;
        private System.Windows.Forms.CheckBox cbbContWeighing;
        private System.Windows.Forms.CheckBox cbbDisplayer;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx9;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx10;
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
        private EVMETOR.FOOD.ExControls.LabelEx labelEx14;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx13;
        private EVMETOR.FOOD.ExControls.GroupBoxEx groupBoxEx6;
        private EVMETOR.FOOD.ExControls.CheckBoxEx cbxDisplayItemPic;
        private EVMETOR.FOOD.ExControls.LabelEx labelEx15;
        private EVMETOR.FOOD.ExControls.CheckBoxEx cbFullScreen;
        private EVMETOR.FOOD.ExControls.ButtonEx btnMht;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.RadioButton radioButton3;
        private EVMETOR.FOOD.ExControls.ComboBoxEx cmbDownType;
        private EVMETOR.FOOD.ExControls.ButtonEx btn_setting;
        private EVMETOR.FOOD.ExControls.PanelEx pnl_not3700panel3;
        private EVMETOR.FOOD.ExControls.PanelEx pnl_not3700panel1;
        private EVMETOR.FOOD.ExControls.PanelEx pnl_not3700panel2;
        private EVMETOR.FOOD.ExControls.CheckBoxEx cbxUsePicBox;
        private System.Windows.Forms.TabPage tpUnionPay;
        private EVMETOR.FOOD.ExControls.ComboBoxEx cboUnionPay;
        private EVMETOR.FOOD.ExControls.CheckBoxEx chkEnableUP;
        private EVMETOR.FOOD.ExControls.LabelEx lblPrintNum;
        private EVMETOR.FOOD.ExControls.NumericUpDownEx nudPrintNum;
        private EVMETOR.FOOD.ExControls.CheckBoxEx chkPrintUP;
        private EVMETOR.FOOD.ExControls.PanelEx pnlUnionPrint;
        private System.Windows.Forms.Button btn_SetTBOX;
        private System.Windows.Forms.CheckBox cbbIsFreshWay;
        private System.Windows.Forms.CheckBox cbIsWeightUnitKg;
        private System.Windows.Forms.TabPage tpNewDouble;
        private EVMETOR.FOOD.ExControls.ButtonEx btnViceSetting;
        private System.Windows.Forms.CheckBox cbbIsLeftBlank;
        private EVMETOR.FOOD.ExControls.ButtonEx btnSetPCScale;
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
