/*
 * Declares the controls of a POS settings form that derives from FrmSetting, and releases them
 * when the form is disposed. The fields are check boxes, combo boxes, numeric spinners, text
 * boxes, labels, buttons, panels, group boxes, a tree view, a grid and tab pages, each held by the
 * form for its lifetime. The only method here is the Dispose override, which frees the component
 * container and then hands off to the base form. Both parts belong to one partial class, so they
 * share every field declared below.
 */
using EVMETOR.Renbenor.Client.FormBase;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using ButtonEx = EVMETOR.Renbenor.ExControls.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// POS参数设置
    /// </summary>
    public partial class FrmMivotorSettingForPOS : FrmSetting
    {
        /// <summary>
        /// Container for non-visual components; Dispose frees it only when it is not null, so a
        /// form that never created it still disposes cleanly.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// TabControlNav is resolved from the imported EVMETOR.Renbenor.ExControls namespace, while
        /// the seven TabPage fields below are plain WinForms pages.
        /// </summary>
        private TabControlNav tcnMain;
        private TabPage tpGeneral;
        private CheckBox chk_sales_more;
        private CheckBox chk_pos_notmod_acctime;
        private CheckBox chk_pos_norec_acctime;
        private CheckBox chk_pos_getnum_gwj;
        private CheckBox chk_pos_check_gwj;
        private CheckBox chk_sales_ctrl;
        private CheckBox chk_pos_sm_keyinput;
        private Label label1;
        /// <summary>
        /// A ComboBox reports SelectedIndex as -1 and SelectedItem as null while nothing is chosen,
        /// so any code reading this value must allow for that case.
        /// </summary>
        private ComboBox cbb_pos_dct_max;
        private CheckBox chk_pos_ret_num;
        private CheckBox chk_pos_zhl_limit;
        private CheckBox chk_pos_gsh_detail;
        private CheckBox chk_pos_non_stock_sale;
        private CheckBox chk_pos_non_stock_alert;
        private CheckBox chk_pos_neg_prc_alert;
        private CheckBox chk_pos_prc_zero_sale;
        private CheckBox chk_pos_zjm;
        private TabPage tpHigh;
        private PanelEx pnlReturn;
        private CheckBox chk_pos_ri_open_select;
        private CheckBox chk_ret_control;
        private CheckBox chk_ret_payway;
        private CheckBox chk_ret_more;
        private PanelEx pnlVip;
        private CheckBox chk_isTotVip;
        private CheckBox chk_clue_gift_change;
        private CheckBox chk_vip;
        private CheckBox chk_vip_must;
        private CheckBox chk_pos_key_input_sav;
        private CheckBox chk_pos_key_input;
        private PanelEx pnlPrice;
        private CheckBox chk_pos_vip_dct_item;
        private CheckBox chk_pos_prc_item;
        private CheckBox chk_pos_vip_dct;
        private CheckBox chk_pos_zb_dct_spcitem;
        private CheckBox chk_pos_cx_ma_sepcitem;
        private CheckBox chk_pos_zd_dct_not_prc;
        private CheckBox chk_pos_cx_ma_source;
        private CheckBox chk_pos_db_dct_spcitem;
        private TabPage tpLog;
        private ComboBox cbb_pos_day_record;
        private Label label3;
        private CheckBox chk_billprintlog;
        private CheckBox chk_pos_local_flow_log;
        private CheckBox chk_syslog;
        private TabPage tpOther;
        private PanelEx pnlWeight;
        private CheckBox chk_pos_qty_to_kg;
        private CheckBox chk_check_ean13;
        private CheckBox chk_pos_no_add_weight;
        private CheckBox chk_pos_scalqty_modify;
        private PanelEx pnlFormat;
        /// <summary>
        /// NumericUpDown.Value is a decimal kept within Minimum and Maximum, so a caller that needs
        /// an int must convert it, and an out-of-range assignment throws instead of being clamped.
        /// </summary>
        private NumericUpDown nud_show_item_amt;
        private Label label6;
        private NumericUpDown nud_show_item_qty;
        private Label label5;
        private CheckBox chk_show_item_all;
        private NumericUpDown nud_show_item_price;
        private Label label4;
        private PanelEx pnlPos;
        private CheckBox chk_pos_del_item_type;
        private NumericUpDown nud_screensave;
        private CheckBox chk_study;
        private Label label17;
        private CheckBox chk_open_drawer_pay;
        private CheckBox chk_sum_item;
        private CheckBox chk_pos_gd_exit;
        private NumericUpDown nud_gd_maxnumber;
        private CheckBox chk_money_descri;
        private Label label2;
        private TabPage tpPluKey;
        /// <summary>
        /// Through the alias this is the DataGrid type from EVMETOR.Renbenor.ExControls.DataGrid,
        /// not the WinForms DataGridView.
        /// </summary>
        private DataGridViewEx dgvItem;
        /// <summary>
        /// A plain WinForms TreeView, unlike most list controls on this form, which use the Ex
        /// types.
        /// </summary>
        private TreeView tvMain;
        private ButtonEx btnKeyDelete;
        private ButtonEx btnKeySelect;
        private CheckBox chk_rec_saleman;
        private TabPage tpFuncKey2;
        private TabPage tpFuncKey;
        /// <summary>
        /// Each ButtonEx field resolves through the alias to EVMETOR.Renbenor.ExControls.ButtonEx,
        /// so every button on this form shares that one type.
        /// </summary>
        private ButtonEx btnKey;
        private Label label7;
        private ButtonEx btnGsh;
        private ButtonEx btnTot;
        private ButtonEx btnHhj;
        private ButtonEx btnGdj;
        private ButtonEx btnGiv;
        private ButtonEx btnNum;
        private ButtonEx btnDsh;
        private ButtonEx btnOpd;
        private ButtonEx btnOrd;
        private ButtonEx btnVip;
        private ButtonEx btnDct;
        private ButtonEx btnCan;
        private ButtonEx btnPrilevo;
        private ButtonEx btnDjf;
        private ButtonEx btnWgt;
        private ButtonEx btnRet;
        private ButtonEx btnDou;
        private ButtonEx btnPrc;
        private ButtonEx btnPlu;
        private Label lblTips;
        private Label label82;
        private Label label81;
        private Label label80;
        private Label label10;
        private Label label57;
        private Label label29;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label31;
        private Label label32;
        private Label label44;
        private Label label46;
        private Label label47;
        private Label label51;
        private Label label52;
        private Label label53;
        private Label label54;
        private Label label56;
        private Label lblTips2;
        private ButtonEx btnallprc;
        private Label label94;
        private ButtonEx btnallcan;
        private Label label93;
        private ButtonEx btnalldis;
        private Label label92;
        private ButtonEx btnorder;
        private Label label91;
        private ButtonEx btngwq;
        private ButtonEx btnsav;
        private ButtonEx btnpayother;
        private ButtonEx btncek;
        private ButtonEx btngua;
        private ButtonEx btncdt;
        private Label label90;
        private ButtonEx btnjf;
        private ButtonEx btnRmb;
        private Label label89;
        private Label label88;
        private Label label87;
        private Label label86;
        private Label label84;
        private Label label83;
        private Label label79;
        private CheckBox chk_vipno_input_unsharp;
        private NumericUpDown nud_screenwait;
        private Label label9;
        private CheckBox chk_last_saleman;
        private NumericUpDown nud_pos_deal_max_amt;
        private Label label11;
        private ButtonEx btnKeyAdd;
        private CheckBox chk_show_saleprice;
        private CheckBox chk_item_sortbyname;
        private CheckBox chk_pos_zjm_like;
        private CheckBox chk_IsKeepTaskbar;
        private CheckBox chk_pos_zjm_equal;
        private CheckBox chk_display_cx_item;
        private CheckBox cbxMustReturnByOrder;
        /// <summary>
        /// LabelEx comes from EVMETOR.Win.Controls through the alias, whereas TextBoxEx,
        /// NumericUpDownEx and CheckBoxEx below are found through the EVMETOR.Renbenor.ExControls
        /// import, so the form mixes controls from two libraries.
        /// </summary>
        private LabelEx labelEx1;
        /// <summary>
        /// Holds free text, so a day count entered here arrives as a string and must be parsed;
        /// empty or non-numeric input has to be handled by whoever reads it.
        /// </summary>
        private TextBoxEx txtDays;
        private NumericUpDownEx upTop;
        private ButtonEx btnAdd;
        private LabelEx labelEx3;
        private CheckBox chkDisStock;
        private CheckBox chkRdmNum;
        /// <summary>
        /// CheckBoxEx has no alias and is resolved through the namespace imports, so a type of the
        /// same name in two imported namespaces would make this line ambiguous.
        /// </summary>
        private CheckBoxEx chk_pos_daysum_amtbycode;
        private CheckBox chkWgtMsg;
        private Label label12;
        private ButtonEx btnRec;
        private CheckBox chk_pos_cx_ma_NoMultiple;
        private ButtonEx btnWdd;
        private Label label13;
        private CheckBoxEx chk_pos_zb_BanDiscount;
        private LabelEx labelEx2;
        private NumericUpDownEx updownGift;
        private LabelEx labelEx4;
        private CheckBox chk_pos_source_cx;
        private ButtonEx btnZFB;
        private Label label14;
        private Label lblBottleDepositFront;
        /// <summary>
        /// A plain TextBox, so the item number and the deposit in the next box both arrive as
        /// unvalidated strings.
        /// </summary>
        private TextBox txtBottleItemNo;
        private CheckBox chk_pos_Js_NsNz;
        private Label lblBottleDeposit;
        private TextBox txtBottleDeposit;
        private CheckBox chk_pos_cx_ma_NoMultiplePlan;
        private CheckBox cbxBottleQtyLimit;
        private CheckBox chk_item_price_order;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private NumericUpDown nud_sp_vaild_Day;
        private Label label15;
        private Label label16;
        private ComboBox cbx_stock_no;
        private CheckBoxEx chk_auto_comb_sale;
        private CheckBoxEx chk_pos_gwj_amout;
        private CheckBoxEx chk_pos_check_gwj_xj;
        private CheckBox chk_maf_price;
        private CheckBox chk_pos_key_promotion;
        private CheckBox chk_pos_sale_filter;
        private CheckBox chk_pos_dct_spec_prc;
        private CheckBox chk_pd_format;
        private CheckBox chk_pos_key_present;
        private CheckBox chk_jbdz_ctr;
        private CheckBox chk_pos_gift_item;
        private CheckBox chk_rebate_no_sav_prom;
        private CheckBox chk_ret_old;
        private CheckBox chk_pos_cx_rate;
        private CheckBox chk_pos_retvip;
        private CheckBox chk_print_itemno;
        private CheckBox chk_deaflut_payamount;
        private CheckBox chk_start_pos;
        private CheckBox chk_iteminfo_novisble;
        private CheckBox chk_rmb_sk;
        private CheckBox chk_int_quantity;
        private CheckBox chk_item_nofound_prompt;
        private CheckBox chk_pos_auto_getwgt;
        private CheckBox chk_no_jbdz_tiem;
        private Label label18;
        private ComboBox cbx_pos_screen_size;
        private NumericUpDown nud_pos_order_destroy;
        private Label label20;
        private NumericUpDown nud_pos_order_modify;
        private Label label19;
        private Label label21;
        private Label label22;
        private CheckBox chk_Pos_RankingNo;
        private Label label23;
        private ButtonEx btnMake;
        private ButtonEx btnExp;
        private Label label24;
        private ButtonEx btnRno;
        private Label label25;
        private ButtonEx btnSprt;
        private Label label26;
        private ButtonEx btnZjm;
        private Label label27;
        private ButtonEx btnprt;
        private Label label28;
        private GroupBoxEx groupBoxEx1;
        private CheckBox chk_pos_sav_prnflow;
        private ButtonEx btnWXZ;
        private Label label30;
        private GroupBoxEx groupBoxEx2;
        private CheckBox chk_pos_vip_recharge_ifprint;
        private CheckBox chk_orderpricezero;
        private CheckBox chk_nocash_noopen;
        private CheckBox chk_pos_pay_multTGQ;
        private LabelEx lblDfltWh;
        private ComboBoxEx cbbDfltWh;
        private bool _keyNeedSavKey;
        private bool _keyNeedSavKey2;

        #region 释放代码
        /// <summary>
        /// Follows the standard dispose pattern: disposing is true for an explicit Dispose call and
        /// false when the finalizer runs, and managed objects may be touched only in the first
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed: during finalization the contained components may already be
            // finalized, and the container may never have been created.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component that was added to it, so they
                // need no separate release.
                components.Dispose();
            }
            // Always runs, even when components is null, so the Form base class still destroys its
            // window handle and disposes its child controls; skipping it would leak them.
            base.Dispose(disposing);
        }
        #endregion
    }
}
