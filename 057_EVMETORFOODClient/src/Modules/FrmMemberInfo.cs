/*
 * A popup form, derived from FrmPopup, for viewing and editing one member record: it declares the
 * form's controls, its working state and its disposal. The state includes a t_rm_vip_info model, a
 * card id, a FuncMode value and the flags _isNew, UpdateData and isView. A delegate field lets the
 * form's owner hand back the card id of an adjacent row, which is how previous/next browsing
 * reaches outside the form. The parameterless constructor passes string.Empty to the constructor
 * that takes a card id. Three CheckedChanged handlers each keep one panel enabled only while a
 * matching check box or radio button is checked.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Transfer;


namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMemberInfo : FrmPopup
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The control fields from here through ucSourceCardID are only references; each is null
        /// until something assigns it, so any code that reads a control's value must run after the
        /// form's controls have been created.
        /// </summary>
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPre;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNew;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnWrite;
        /// <summary>
        /// The tab pages declared among these fields (tabBasicInfo, tabDetail, tabProperty,
        /// tabHZYP, tabMYYP, tabSPWJ, tabBJSP, tabNZYP) are plain TabPage instances, while the
        /// container holding them is the custom TabControlEx type.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.TabControlEx tabControlEx;
        private System.Windows.Forms.TabPage tabBasicInfo;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucCardNum;
        private EVMETOR.Win.Controls.LabelEx lbsex;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucVipEmail;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucMobile;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucVipTel;
        /// <summary>
        /// ucBirthday and ucModifyDate use the UCDateTime user control, unlike the other date
        /// fields below, which are standard DateTimePicker controls.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucBirthday;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucModifyDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucResidualNum;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucRalvibexNum;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucVipTax;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucDecNum;
        private EVMETOR.FOOD.Client.UControls.UCCombList ucCardStatus;
        private EVMETOR.FOOD.Client.UControls.UCCombList ucCardType;
        private System.Windows.Forms.TabPage tabDetail;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucRePassword;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucPassword;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucConsumeCount;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucResidualAmt;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucParentCardId;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucConsumeAmt;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucUseLimitNum;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucLivePlace;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucSocialId;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucBranchNo;
        /// <summary>
        /// Although prefixed uc, ucVipEndDate, ucVipStartDate and later ucCreateDate are standard
        /// DateTimePicker controls, so their Value is always a DateTime and can never hold "no
        /// date"; reading one never yields null.
        /// </summary>
        private System.Windows.Forms.DateTimePicker ucVipEndDate;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private System.Windows.Forms.DateTimePicker ucVipStartDate;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private System.Windows.Forms.DateTimePicker dtpSavEndDate;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private System.Windows.Forms.DateTimePicker dtpSavStartDate;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucFavor;
        /// <summary>
        /// radFemal and radMale are standard RadioButtons; with default AutoCheck, checking one
        /// clears the other only when both sit in the same parent container. cmbSex, declared near
        /// the end, is a separate combo box.
        /// </summary>
        private System.Windows.Forms.RadioButton radFemal;
        private System.Windows.Forms.RadioButton radMale;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucZip;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucDegree;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucAge;
        /// <summary>
        /// Eight radWork buttons (radWork and radWork1 through radWork7); only buttons sharing a
        /// parent are mutually exclusive, so how many can be checked at once depends on which
        /// container holds them.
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
        private EVMETOR.FOOD.Client.UControls.UCCombList ucSalaryLevel;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRegPlace;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucHomePlace;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucWeight;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucHeight;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx ucMemo;
        private EVMETOR.Win.Controls.LabelEx labelEx10;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx1;
        /// <summary>
        /// Six radIdentity buttons (radIdentity and radIdentity1 through radIdentity5); the same
        /// same-parent rule decides whether only one of them can be checked.
        /// </summary>
        private System.Windows.Forms.RadioButton radIdentity5;
        private System.Windows.Forms.RadioButton radIdentity3;
        private System.Windows.Forms.RadioButton radIdentity4;
        private System.Windows.Forms.RadioButton radIdentity2;
        private System.Windows.Forms.RadioButton radIdentity1;
        private System.Windows.Forms.RadioButton radIdentity;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucVipId;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCompany;
        private EVMETOR.Renbenor.ExControls.PanelEx panelEx2;
        /// <summary>
        /// Five radVipIntent buttons (radVipIntent and radVipIntent1 through radVipIntent4),
        /// subject to the same same-parent rule for radio buttons.
        /// </summary>
        private System.Windows.Forms.RadioButton radVipIntent1;
        private System.Windows.Forms.RadioButton radVipIntent3;
        private System.Windows.Forms.RadioButton radVipIntent;
        private System.Windows.Forms.RadioButton radVipIntent4;
        private System.Windows.Forms.RadioButton radVipIntent2;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbNation;
        private EVMETOR.Win.Controls.LabelEx labelEx12;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucBloodType;
        private EVMETOR.Win.Controls.LabelEx labelEx13;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucBthFlag;
        private EVMETOR.FOOD.Client.UControls.UCCombList ucOperID;
        private EVMETOR.Win.Controls.LabelEx labelEx14;
        private System.Windows.Forms.DateTimePicker ucCreateDate;
        private EVMETOR.Win.Controls.LabelEx labelEx15;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx ucMarriage;
        private System.Windows.Forms.TabPage tabProperty;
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
        /// <summary>
        /// ucV1 through ucV10 all use the UCSearchCodeName control and are declared alongside the
        /// labels lblV1 through lblV10.
        /// </summary>
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV1;
        private EVMETOR.Win.Controls.LabelEx lblV1;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV10;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV9;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV8;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV7;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV6;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV5;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV4;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV3;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucV2;
        /// <summary>
        /// dtSpeTime1 through dtSpeTime3 are standard DateTimePickers, declared alongside the
        /// labels lblD1 through lblD3.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtSpeTime3;
        private System.Windows.Forms.DateTimePicker dtSpeTime2;
        private System.Windows.Forms.DateTimePicker dtSpeTime1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAlive;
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
        /// rdoHavHZYP and rdoNoHavHZYP are RadioButtonEx controls; the handler on rdoHavHZYP
        /// decides whether plDermatosis is enabled.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoNoHavHZYP;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoHavHZYP;
        private EVMETOR.Win.Controls.LabelEx labelEx19;
        private EVMETOR.Win.Controls.LabelEx labelEx20;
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
        /// <summary>
        /// rdoHospital and rdoNHospital are RadioButtonEx controls; the handler on rdoHospital
        /// decides whether plHospital is enabled.
        /// </summary>
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoNHospital;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoHospital;
        private EVMETOR.Renbenor.ExControls.PanelEx plHospital;
        private EVMETOR.Renbenor.ExControls.PanelEx plDermatosis;
        private System.Windows.Forms.Panel plBother;
        /// <summary>
        /// checkBox1 through checkBox30 keep their generated names, so the names give no hint of
        /// meaning; their panels and captions are the only way to tell them apart.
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
        /// <summary>
        /// chkVipAttention drives plAttention through its CheckedChanged handler. Disabling a
        /// WinForms container also disables every child control in it, so this one box gates a
        /// whole group.
        /// </summary>
        private System.Windows.Forms.CheckBox chkVipAttention;
        private System.Windows.Forms.DateTimePicker dtpBabyBirthday;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbBrand;
        private EVMETOR.Win.Controls.LabelEx labelEx23;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cmbSex;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucSourceCardID;

        /// <summary>
        /// _isNew starts false. _model holds the member record as a t_rm_vip_info and is null until
        /// assigned, so code that reads its members must first make sure it has been set.
        /// </summary>
        private bool _isNew;
        private t_rm_vip_info _model;
        /// <summary>
        /// _cardId is a string and may be empty: the parameterless constructor passes string.Empty
        /// to the card-id constructor.
        /// </summary>
        private string _cardId;
        private FuncMode _menuMode;
        /// <summary>
        /// UpdateData is a public field, not a property, and starts false; any code holding the
        /// form can read or set it directly, with no change notification.
        /// </summary>
        public bool UpdateData = false;//是否更新数据和列表
        /// <summary>
        /// isView is private and starts false.
        /// </summary>
        private bool isView = false;//是否查询 查询为只读

        /// <summary>
        /// The list hands back the card id of the next (true) or previous (false) row, which the
        /// form then loads.
        /// </summary>
        public delegate string NextOrPreDataRow(bool next);//定义委托
        /// <summary>
        /// SetDataEvent is a public delegate field rather than an event. It stays null until
        /// assigned, and invoking it while null throws NullReferenceException. Any holder can
        /// replace or clear it outright, and if several methods are combined into it, only the last
        /// one's returned card id comes back.
        /// </summary>
        public NextOrPreDataRow SetDataEvent;    //定义数据更新委托

        /// <summary>The menu's member file (FrmMenu creates its forms without arguments): a new member.</summary>
        public FrmMemberInfo()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: the container is touched only when disposing is true,
            // meaning Dispose() was called explicitly rather than from a finalizer, and only when
            // it is non-null. components starts null and stays null on forms that register no
            // non-visual components.
            if (disposing && (components != null))
            {
                // Disposing the container disposes each component added to it.
                components.Dispose();
            }
            // The base call runs in every case, including disposing == false, so the base type's
            // cleanup is never skipped. It runs last, after this form's own container has been
            // released; base Control disposal also disposes child controls.
            base.Dispose(disposing);
        }

         #region 保留(不启用)
        /// <summary>
        /// Reads the chkVipAttention field instead of the sender, so the result follows the box's
        /// current state whatever raised the event. The if/else has the same effect as assigning
        /// plAttention.Enabled = chkVipAttention.Checked.
        /// </summary>
        private void chkVipAttention_CheckedChanged(object sender, EventArgs e)
        {
            // Example: checking the box sets plAttention.Enabled to true, making its child check
            // boxes usable. Unchecking it disables the panel and all its children, but their
            // Checked values are kept as they were, not cleared.
            if (chkVipAttention.Checked)
                plAttention.Enabled = true;
            else
                plAttention.Enabled = false;
        }

        /// <summary>
        /// 如果选中是否有红汞皂
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoHavHZYP_CheckedChanged(object sender, EventArgs e)
        {
            // A RadioButton raises CheckedChanged both when it becomes checked and when it becomes
            // unchecked. So, if rdoNoHavHZYP shares rdoHavHZYP's parent, picking rdoNoHavHZYP
            // unchecks rdoHavHZYP, fires this handler and disables plDermatosis. One handler
            // therefore covers both choices, and as with other containers the children keep their
            // values while disabled.
            if (rdoHavHZYP.Checked)
                plDermatosis.Enabled = true;
            else
                plDermatosis.Enabled = false;
        }

        /// <summary>
        /// 如果选中就医
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoHospital_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for plHospital. When rdoHospital and rdoNHospital share a parent,
            // choosing rdoNHospital unchecks rdoHospital, this handler fires and the panel is
            // disabled; choosing rdoHospital enables it again. If neither is checked, the panel
            // stays at whatever state it last had, since nothing fires until rdoHospital's Checked
            // value changes.
            if (rdoHospital.Checked)
                plHospital.Enabled = true;
            else
                plHospital.Enabled = false;
        }
        #endregion



    }
}
