/*
 * This partial class declares the state of FrmMemberInfo, a popup form derived from FrmPopup: its
 * control fields, a few record-state fields, a navigation delegate and the Dispose override, the
 * only logic here. The controls are all private fields, mostly grouped by type: text views, combo
 * lists, date pickers, radio buttons, check boxes and panels, spread over eight TabPage fields and
 * one TabControlEx. State is kept in _isNew, _model, _cardId, _menuMode, isView and the public
 * UpdateData flag. Outside code can assign SetDataEvent to answer next or previous requests with a
 * string.
 */
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMemberInfo : FrmPopup
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// None of the control fields has an initializer, so each is null until code in this class
        /// assigns it; reading one earlier throws a NullReferenceException. Being private, they can
        /// be reached only from this class's own members, across all its partial declarations.
        /// </summary>
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        /// <summary>
        /// The five ButtonEx fields are separate fields, not a collection, so code that enables or
        /// disables them together must name each one.
        /// </summary>
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPre;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnWrite;
        /// <summary>
        /// The TabControlEx is the only tab container declared, and there are eight TabPage fields
        /// (tabBasicInfo, tabDetail, tabProperty, tabHZYP, tabMYYP, tabSPWJ, tabBJSP, tabNZYP).
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TabControlEx tabControlEx;
        private System.Windows.Forms.TabPage tabBasicInfo;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucCardNum;
        private EVMETOR.Win.Controls.LabelEx lbsex;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucVipEmail;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucMobile;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucVipTel;
        /// <summary>
        /// ucBirthday and ucModifyDate are UCDateTime views, while several other date fields
        /// further down are plain DateTimePicker controls, so code that reads dates must use each
        /// field's own type and members.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucBirthday;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucModifyDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucResidualNum;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucRalvibexNum;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucVipTax;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucDecNum;
        /// <summary>
        /// ucCardStatus and ucCardType are UCCombList controls, unlike the ComboBoxEx fields such
        /// as cmbNation, so the two kinds of list are filled and read through different members.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucCardStatus;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucCardType;
        private System.Windows.Forms.TabPage tabDetail;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucRePassword;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucPassword;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucConsumeCount;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucResidualAmt;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucParentCardId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucConsumeAmt;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucUseLimitNum;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucLivePlace;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucSocialId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucBranchNo;
        /// <summary>
        /// The uc prefix does not tell the type: ucVipEndDate, ucVipStartDate and ucCreateDate are
        /// DateTimePicker controls, so their date comes from Value, and Value always holds some
        /// date, never an empty one.
        /// </summary>
        private System.Windows.Forms.DateTimePicker ucVipEndDate;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private System.Windows.Forms.DateTimePicker ucVipStartDate;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private System.Windows.Forms.DateTimePicker dtpSavEndDate;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private System.Windows.Forms.DateTimePicker dtpSavStartDate;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucFavor;
        /// <summary>
        /// WinForms clears the other radio buttons only among RadioButtons that share one parent
        /// container and have AutoCheck on, so which buttons exclude each other depends on their
        /// parent control, not on their names.
        /// </summary>
        private System.Windows.Forms.RadioButton radFemal;
        private System.Windows.Forms.RadioButton radMale;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucZip;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucDegree;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucAge;
        /// <summary>
        /// There are eight radWork buttons (radWork and radWork1 to radWork7), declared out of
        /// numeric order; declaration order has no effect on layout, tab order or which one is
        /// checked.
        /// </summary>
        private System.Windows.Forms.RadioButton radWork5;
        private System.Windows.Forms.RadioButton radWork3;
        private System.Windows.Forms.RadioButton radWork4;
        private System.Windows.Forms.RadioButton radWork2;
        private System.Windows.Forms.RadioButton radWork1;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private System.Windows.Forms.RadioButton radWork;
        private System.Windows.Forms.RadioButton radWork7;
        private System.Windows.Forms.RadioButton radWork6;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucSalaryLevel;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegPlace;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucHomePlace;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucWeight;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucHeight;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx ucMemo;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        /// <summary>
        /// The six radIdentity buttons (radIdentity and radIdentity1 to radIdentity5) follow
        /// panelEx1 and the five radVipIntent buttons follow panelEx2; if each set sits in its own
        /// panel, choosing in one set does not clear the other.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        private System.Windows.Forms.RadioButton radIdentity5;
        private System.Windows.Forms.RadioButton radIdentity3;
        private System.Windows.Forms.RadioButton radIdentity4;
        private System.Windows.Forms.RadioButton radIdentity2;
        private System.Windows.Forms.RadioButton radIdentity1;
        private System.Windows.Forms.RadioButton radIdentity;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucVipId;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCompany;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        private System.Windows.Forms.RadioButton radVipIntent1;
        private System.Windows.Forms.RadioButton radVipIntent3;
        private System.Windows.Forms.RadioButton radVipIntent;
        private System.Windows.Forms.RadioButton radVipIntent4;
        private System.Windows.Forms.RadioButton radVipIntent2;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbNation;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        /// <summary>
        /// ucBloodType, ucBthFlag and ucMarriage are ComboBoxEx fields despite the uc prefix, so
        /// they are read like cmbNation rather than like the UCCombList fields.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucBloodType;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucBthFlag;
        /// <summary>
        /// ucOperID is a UCCombList, the same type as ucOper_id_gi further down, and ucCreateDate
        /// is a DateTimePicker.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucOperID;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private System.Windows.Forms.DateTimePicker ucCreateDate;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucMarriage;
        private System.Windows.Forms.TabPage tabProperty;
        /// <summary>
        /// Ten lblV labels (lblV1 to lblV10) pair by number with ten UCSearchCodeName fields (ucV1
        /// to ucV10), and three lblD labels pair with dtSpeTime1 to dtSpeTime3; none of them are in
        /// arrays, so code that handles all of a set must name every field, and adding an eleventh
        /// pair means adding two more fields.
        /// </summary>
        private EVMETOR.Win.Controls.LabelEx lblV10;
        private EVMETOR.Win.Controls.LabelEx lblV9;
        private EVMETOR.Win.Controls.LabelEx lblV8;
        private EVMETOR.Win.Controls.LabelEx lblV7;
        private EVMETOR.Win.Controls.LabelEx lblV6;
        private EVMETOR.Win.Controls.LabelEx lblV5;
        private EVMETOR.Win.Controls.LabelEx lblV4;
        private EVMETOR.Win.Controls.LabelEx lblV3;
        private EVMETOR.Win.Controls.LabelEx lblV2;
        private EVMETOR.Win.Controls.LabelEx lblD3;
        private EVMETOR.Win.Controls.LabelEx lblD2;
        private EVMETOR.Win.Controls.LabelEx lblD1;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV1;
        private EVMETOR.Win.Controls.LabelEx lblV1;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV10;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV9;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV8;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV7;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV6;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV5;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV4;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV3;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucV2;
        private System.Windows.Forms.DateTimePicker dtSpeTime3;
        private System.Windows.Forms.DateTimePicker dtSpeTime2;
        private System.Windows.Forms.DateTimePicker dtSpeTime1;
        /// <summary>
        /// btnAlive is a sixth ButtonEx, declared apart from the other five.
        /// </summary>
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAlive;
        /// <summary>
        /// ucVipName is a TextBoxEx despite the uc prefix, so its value is read as text, unlike the
        /// UCTextView fields.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx ucVipName;
        private EVMETOR.Win.Controls.LabelEx labelEx16;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVipRem;
        private EVMETOR.Win.Controls.LabelEx labelEx17;
        private System.Windows.Forms.TabPage tabHZYP;
        private System.Windows.Forms.TabPage tabMYYP;
        private System.Windows.Forms.TabPage tabSPWJ;
        private System.Windows.Forms.TabPage tabBJSP;
        private System.Windows.Forms.TabPage tabNZYP;
        private EVMETOR.Win.Controls.LabelEx labelEx18;
        /// <summary>
        /// rdoNoHavHZYP and rdoHavHZYP are a pair of RadioButtonEx controls, as are rdoNHospital
        /// and rdoHospital further down.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoNoHavHZYP;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoHavHZYP;
        private EVMETOR.Win.Controls.LabelEx labelEx19;
        private EVMETOR.Win.Controls.LabelEx labelEx20;
        /// <summary>
        /// txtBabyPro1 to txtBabyPro3 form a numbered set of three text boxes, like txtNowEat,
        /// txtForbit, txtLikeBuy and txtBeforeEat further down; each numbered field is separate, so
        /// code that covers the whole set must handle every field.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBabyPro2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBabyPro3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBabyPro1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtZJM;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtName;
        private EVMETOR.Win.Controls.LabelEx labelEx24;
        private EVMETOR.Win.Controls.LabelEx labelEx27;
        private EVMETOR.Win.Controls.LabelEx labelEx28;
        private EVMETOR.Win.Controls.LabelEx labelEx26;
        private EVMETOR.Win.Controls.LabelEx labelEx25;
        private EVMETOR.Win.Controls.LabelEx labelEx22;
        private EVMETOR.Win.Controls.LabelEx labelEx21;
        private EVMETOR.Win.Controls.LabelEx labelEx31;
        private EVMETOR.Win.Controls.LabelEx labelEx30;
        private EVMETOR.Win.Controls.LabelEx labelEx29;
        private EVMETOR.Win.Controls.LabelEx labelEx32;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNowEat3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNowEat2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNowEat1;
        private EVMETOR.Win.Controls.LabelEx labelEx36;
        private EVMETOR.Win.Controls.LabelEx labelEx35;
        private EVMETOR.Win.Controls.LabelEx labelEx34;
        private EVMETOR.Win.Controls.LabelEx labelEx33;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtForbit3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLikeBuy3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBeforeEat3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtForbit2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLikeBuy2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBeforeEat2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtForbit1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtLikeBuy1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBeforeEat1;
        private EVMETOR.Win.Controls.LabelEx labelEx48;
        private EVMETOR.Win.Controls.LabelEx labelEx44;
        private EVMETOR.Win.Controls.LabelEx labelEx40;
        private EVMETOR.Win.Controls.LabelEx labelEx47;
        private EVMETOR.Win.Controls.LabelEx labelEx43;
        private EVMETOR.Win.Controls.LabelEx labelEx39;
        private EVMETOR.Win.Controls.LabelEx labelEx46;
        private EVMETOR.Win.Controls.LabelEx labelEx42;
        private EVMETOR.Win.Controls.LabelEx labelEx38;
        private EVMETOR.Win.Controls.LabelEx labelEx45;
        private EVMETOR.Win.Controls.LabelEx labelEx41;
        private EVMETOR.Win.Controls.LabelEx labelEx37;
        private EVMETOR.Win.Controls.LabelEx labelEx49;
        /// <summary>
        /// txtCrop1 to txtCrop5 and txtSpecies1 to txtSpecies5 are two numbered sets of five,
        /// declared interleaved and out of order.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCrop1;
        private EVMETOR.Win.Controls.LabelEx labelEx53;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtAcreage;
        private EVMETOR.Win.Controls.LabelEx labelEx50;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpecies5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCrop5;
        private EVMETOR.Win.Controls.LabelEx labelEx61;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpecies3;
        private EVMETOR.Win.Controls.LabelEx labelEx55;
        private EVMETOR.Win.Controls.LabelEx labelEx60;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCrop3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpecies4;
        private EVMETOR.Win.Controls.LabelEx labelEx54;
        private EVMETOR.Win.Controls.LabelEx labelEx59;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCrop4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpecies2;
        private EVMETOR.Win.Controls.LabelEx labelEx52;
        private EVMETOR.Win.Controls.LabelEx labelEx58;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCrop2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSpecies1;
        private EVMETOR.Win.Controls.LabelEx labelEx51;
        private EVMETOR.Win.Controls.LabelEx labelEx57;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBreading;
        private EVMETOR.Win.Controls.LabelEx labelEx56;
        private EVMETOR.Win.Controls.LabelEx labelEx62;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCause;
        private EVMETOR.Win.Controls.LabelEx labelEx63;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private EVMETOR.Win.Controls.LabelEx labelEx65;
        private EVMETOR.Win.Controls.LabelEx labelEx64;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoNHospital;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoHospital;
        /// <summary>
        /// plHospital and plDermatosis are PanelEx controls, while plBother, plAttention,
        /// plSymptom, plServices, plNovely and plHealth are plain WinForms Panels.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.PanelEx plHospital;
        private EVMETOR.Renbenor.ExControls.PanelEx plDermatosis;
        private System.Windows.Forms.Panel plBother;
        /// <summary>
        /// Unlike radio buttons, CheckBoxes are independent: checking one never clears another, so
        /// a set of them can record several choices at once, and code that reads the set must test
        /// each box's Checked value.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.Panel plAttention;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.Panel plSymptom;
        private System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.CheckBox checkBox18;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.CheckBox checkBox16;
        /// <summary>
        /// chkSpecial and chkVipAttention are named apart from the numbered checkBox fields, though
        /// they are declared next to them.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSpecial;
        private System.Windows.Forms.Panel plServices;
        private System.Windows.Forms.CheckBox checkBox24;
        private System.Windows.Forms.CheckBox checkBox23;
        private System.Windows.Forms.Panel plNovely;
        private System.Windows.Forms.CheckBox checkBox22;
        private System.Windows.Forms.CheckBox checkBox21;
        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.Panel plHealth;
        private System.Windows.Forms.CheckBox checkBox30;
        private System.Windows.Forms.CheckBox checkBox29;
        private System.Windows.Forms.CheckBox checkBox28;
        private System.Windows.Forms.CheckBox checkBox27;
        private System.Windows.Forms.CheckBox checkBox26;
        private System.Windows.Forms.CheckBox chkVipAttention;
        private System.Windows.Forms.DateTimePicker dtpBabyBirthday;
        /// <summary>
        /// cmbBrand and cmbSex are ComboBoxEx fields; cmbSex is declared besides radMale and
        /// radFemal.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbBrand;
        private EVMETOR.Win.Controls.LabelEx labelEx23;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbSex;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// txtSourceCardID is a plain WinForms TextBox, not a TextBoxEx, so only the standard
        /// TextBox members are available on it.
        /// </summary>
        private System.Windows.Forms.TextBox txtSourceCardID;
        private EVMETOR.Win.Controls.LabelEx labelEx66;
        private System.Windows.Forms.DateTimePicker dtpYc_date;
        /// <summary>
        /// ucOper_date_gi and ucOper_id_gi repeat the UCDateTime and UCCombList types used for
        /// ucModifyDate and ucOperID.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucOper_date_gi;
        private EVMETOR.Renbenor.Client.UControls.UCCombList ucOper_id_gi;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCharacteristics;
        private EVMETOR.Win.Controls.LabelEx labelEx71;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPur_hobbies;
        private EVMETOR.Win.Controls.LabelEx labelEx70;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txt_company;
        private EVMETOR.Win.Controls.LabelEx labelEx69;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVip_add2;
        private EVMETOR.Win.Controls.LabelEx labelEx68;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVip_add1;
        private EVMETOR.Win.Controls.LabelEx labelEx67;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// txtSave_amt is a plain TextBox whose Text is a string, so any amount in it must be
        /// parsed before use, and empty or non-numeric text has to be handled by whatever code
        /// reads it.
        /// </summary>
        private System.Windows.Forms.TextBox txtSave_amt;
        private System.Windows.Forms.Label label4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtDuty;

        /// <summary>
        /// 标志是否为新登记会员
        /// </summary>
        private bool _isNew = false;
        /// <summary>
        /// _model has no initializer, so it holds its type's default until assigned.
        /// </summary>
        private EVMETOR.Renbenor.Model.t_rm_vip_info _model;
        /// <summary>
        /// _cardId is a string with no initializer, so it is null, not empty, until assigned; a
        /// comparison or call on it before that must allow for null.
        /// </summary>
        private string _cardId;
        /// <summary>
        /// _menuMode starts at the default value of FuncMode.
        /// </summary>
        private FuncMode _menuMode;
        /// <summary>
        /// UpdateData is a public field, not a property, so any outside code holding the form can
        /// read or overwrite it; each new instance starts with false.
        /// </summary>
        public bool UpdateData = false;

        /// <summary>
        /// isView has no access modifier and is therefore private; it is the only state field here
        /// that starts as true.
        /// </summary>
        bool isView = true;

        /// <summary>
        /// A NextOrPreDataRow target takes a bool and returns a string; if several targets are
        /// chained with +=, invoking the delegate runs them all in order and returns only the last
        /// one's string.
        /// </summary>
        public delegate string NextOrPreDataRow(bool next);
        /// <summary>
        /// SetDataEvent is a public delegate field, not an event, so outside code can replace it
        /// with = or invoke it directly; it is null until assigned, so invoking it before then
        /// throws a NullReferenceException unless it is called through ?.Invoke or checked first.
        /// </summary>
        public NextOrPreDataRow SetDataEvent;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when Dispose() is called and false when the finalizer runs;
            // managed resources are released only in the first case, and the null check covers a
            // form whose components container was never created.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component that was added to it.
                components.Dispose();
            }
            // The base call must run in both cases so that FrmPopup and Form release their own
            // resources; for disposing true, Control's disposal also disposes the child controls
            // in its Controls collection, which covers every control field that was added to the
            // form.
            base.Dispose(disposing);
        }
    }
}
