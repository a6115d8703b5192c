/*
 * A settings form for POS parameters. Construction loads function-key maps and a filtered list of
 * custom payment methods from the server when a connection exists, then copies stored parameter
 * values into the checkboxes, combo boxes and numeric fields. The Save methods write each
 * control's state back through SaveValueForBranch, keyed by the control's Tag. The tree view's
 * selection decides which tab pages the tab control shows. The shared _strValue field is scratch
 * space for the parameters that need a text-to-index mapping, such as the rounding mode and the
 * log-day mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Printer;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Device;
using System.Linq;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// POS参数
    /// </summary>
    public partial class FrmMivotorSettingForPOS : FrmSetting
    {
        SYSSaleClsBll scBll = new SYSSaleClsBll();
        /// <summary>
        /// Function-key map keyed by string. InitData fills it with a fallback chain when
        /// connected; when offline it stays an empty dictionary.
        /// </summary>
        private Dictionary<string, t_rm_function> _keyUsed = new Dictionary<string, t_rm_function>();
        /// <summary>
        /// Second function-key map, loaded the same way as _keyUsed but through GetFuncKey2 with
        /// the extra "p" argument.
        /// </summary>
        private Dictionary<string, t_rm_function> _keyUsed2 = new Dictionary<string, t_rm_function>();
        /// <summary>
        /// Custom payment methods: rows with pay_flag "0" whose memo is not "系统默认" and whose
        /// pay_way is not one of the excluded codes in InitData. It stays empty when there is no
        /// server connection.
        /// </summary>
        private List<t_bd_payment_info> lstCusPay = new List<t_bd_payment_info>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMivotorSettingForPOS()
            : base()
        {

            // The designer controls must exist before InitControl reads their Tag values and sets
            // their state.
            InitializeComponent();
            // InitData runs first so that the key maps and the payment list are filled before the
            // InitControl steps that follow.
            InitData();
            InitControl();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitData()
        {
            base.InitData();
            // Without a server connection nothing is loaded, and all three collections keep their
            // empty initial values.
            if (_isConnServer)
            {
                RMFunctionBll bllObj = new RMFunctionBll();
                // Three-step fallback: the current store number, then _defaultBranch, then the
                // literal "000". For example, if the store has no keys but the default branch has
                // some, the branch's map is used and "000" is never queried. If all three are
                // empty, the map stays empty.
                _keyUsed = bllObj.GetFuncKey(GVar.StockNo);
                if (_keyUsed.Count == 0)
                {
                    _keyUsed = bllObj.GetFuncKey(_defaultBranch);
                    if (_keyUsed.Count == 0)
                    {
                        _keyUsed = bllObj.GetFuncKey("000");
                    }
                }
                // Same store, default branch, "000" fallback as above, for the second key map.
                _keyUsed2 = bllObj.GetFuncKey2(GVar.StockNo, "p");
                if (_keyUsed2.Count == 0)
                {
                    _keyUsed2 = bllObj.GetFuncKey2(_defaultBranch, "p");
                    if (_keyUsed2.Count == 0)
                    {
                        _keyUsed2 = bllObj.GetFuncKey2("000", "p");
                    }
                }
                BDPaymentInfoBll payBll = new BDPaymentInfoBll();
                ListParams lstParam = new ListParams();
                // Only payment rows whose pay_flag equals "0" are fetched.
                lstParam.Add("pay_flag", ComparOperators.Equal, "0");
                DataTable table = payBll.Select(lstParam);
                foreach (DataRow row in table.Rows)
                {
                    // The entity is built for every row, but it is only kept if it passes the two
                    // filters below.
                    t_bd_payment_info model = (t_bd_payment_info)payBll.DataRowToIEntity(row);
                    // Rows whose memo is exactly "系统默认" are skipped entirely and never reach the
                    // list.
                    if (SIString.TryStr(row["pay_memo"]) != "系统默认")
                    {
                        // Inside the switch, continue applies to the enclosing foreach, so a row
                        // with any of these seven pay_way codes moves to the next row without
                        // being added. Any other code breaks out of the switch and is added. For
                        // example, pay_way "ZFB" is dropped, while an unlisted code is kept.
                        switch (SIString.TryStr(row["pay_way"]))
                        {
                            case "CHG": continue;
                            case "GZH": continue;
                            case "DJF": continue;
                            case "ORD": continue;
                            case "SHC": continue;
                            case "WXZ": continue;
                            case "ZFB": continue;
                            default:
                                break;
                        }
                        lstCusPay.Add(model);
                    }
                }
            }
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitControl()
        {
            //模式加载
            InitGeneralParm();                  //通用参数
            // The Init methods run in this fixed sequence. Each one reads stored values into its
            // own tab page's controls.
            InitHighParm();                     //高级参数
            InitLogParm();                      //日志参数
            InitOtherParm();                    //其他参数
            InitFunKey();                       //顶部功能键设置
            InitFunKey2();                      //左侧功能键设置
            InitPluKey();                       //PLU热键设置
            InitCusPayHotKey();                 //其他付款热键设置
            InitSaleCls();                      //营业分类设置

            // Only the general, advanced and log pages follow the connection state. The
            // other-parameter, function-key, PLU, payment-hotkey and sale-class pages are not
            // touched here.
            if (_isConnServer)
            {
                tpGeneral.Enabled = true;
                tpHigh.Enabled = true;
                tpLog.Enabled = true;
            }
            else
            {
                tpGeneral.Enabled = false;
                tpHigh.Enabled = false;
                tpLog.Enabled = false;
            }
            // Expanding the tree shows every node, so each settings category can be selected
            // directly.
            tvMain.ExpandAll();
        }
        #region 参数设置
        /// <summary>
        /// Each known node name clears the tab control and adds back only the page or pages for
        /// that category. "tvSale" shows four pages at once; every other case shows one page. A
        /// node name not listed leaves the current pages unchanged. Clearing Controls only detaches
        /// the pages, and the same page objects are added again on a later selection.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Name)
            {
                case "tvSale":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpGeneral);
                    tcnMain.Controls.Add(tpHigh);
                    tcnMain.Controls.Add(tpLog);
                    tcnMain.Controls.Add(tpOther);
                    // Selecting index 0 makes the first page just added the visible one.
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvGeneral":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpGeneral);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvHigh":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpHigh);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvLog":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpLog);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvOther":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpOther);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvFuncKey":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpFuncKey);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvFuncKey2":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(this.tpFuncKey2);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvPluKey":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpPluKey);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvCusPayHotKey":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpCusPayHotKey);
                    tcnMain.SelectedIndex = 0;
                    break;
                case "tvSaleCls":
                    tcnMain.Controls.Clear();
                    tcnMain.Controls.Add(tpSaleCls);
                    tcnMain.SelectedIndex = 0;
                    break;
            }
            // Focus goes back to the tree so the user can keep moving between categories with the
            // keyboard.
            tvMain.Focus();
        }
        /// <summary>
        /// 初始化通用参数
        /// </summary>
        /// <returns></returns>
        public bool InitGeneralParm()
        {
            //称重商品去抹零方式: 0未执行 1元 2角 3半斤 4分
            _strValue = GetParmValue(cbb_pos_dct_max.Tag, "0");
            // The stored text maps to a combo index, and the mapping must mirror SaveGeneralParm.
            // For example, "0.5" gives index 3 and "0.05" gives index 4. Any other text, including
            // the default "0", gives index 0.
            switch (_strValue)
            {
                case "1.0":
                    cbb_pos_dct_max.SelectedIndex = 1; break;
                case "0.1":
                    cbb_pos_dct_max.SelectedIndex = 2; break;
                case "0.5":
                    cbb_pos_dct_max.SelectedIndex = 3; break;
                case "0.05":
                    cbb_pos_dct_max.SelectedIndex = 4; break;
                default: cbb_pos_dct_max.SelectedIndex = 0; break;
            }
            //抹零限制
            if (cbb_pos_dct_max.SelectedIndex != 0)
            {
                // This flag is read only when a rounding mode is set. With index 0 the checkbox
                // keeps its designer state, yet SaveGeneralParm still writes whatever it shows.
                chk_pos_dct_realPay.Checked = GetParmValue(chk_pos_dct_realPay.Tag, "0") == "1";
            }
            //允许0元商品销售
            chk_pos_prc_zero_sale.Checked = GetParmValue(chk_pos_prc_zero_sale.Tag, "1") == "1";
            //销售无库存允许不登记门店商品
            chk_nocash_noopen.Checked = GetParmValue(chk_nocash_noopen.Tag, "0") == "1";
            //允许负价格商品销售
            chk_pos_neg_prc_alert.Checked = GetParmValue(chk_pos_neg_prc_alert.Tag, "0") == "1";
            //允许库存为0商品销售
            chk_pos_non_stock_alert.Checked = GetParmValue(chk_pos_non_stock_alert.Tag, "0") == "1";
            //销售库存为0商品
            chk_pos_non_stock_sale.Checked = GetParmValue(chk_pos_non_stock_sale.Tag, "1") == "1";
            //支持助记符
            chk_pos_zjm.Checked = GetParmValue(chk_pos_zjm.Tag, "0") == "1";

            // Fuzzy mnemonic search depends on mnemonic support. When support is off, the fuzzy
            // box is forced unchecked and disabled, so a later save writes "0" for it.
            if (chk_pos_zjm.Checked)
            {
                chk_pos_zjm_like.Enabled = true;   //助记符模糊查询
                chk_pos_zjm_like.Checked = GetParmValue(chk_pos_zjm_like.Tag, "0") == "1";
            }
            else
            {
                chk_pos_zjm_like.Checked = false;
                chk_pos_zjm_like.Enabled = false;
            }
            //商品控销数量是否受限
            chk_pos_zhl_limit.Checked = GetParmValue(chk_pos_zhl_limit.Tag, "1") == "1";
            //SKU小票是否保留商品明细
            chk_pos_gsh_detail.Checked = GetParmValue(chk_pos_gsh_detail.Tag, "0") == "1";
            //退货小票是否打印回单号
            chk_pos_ret_num.Checked = GetParmValue(chk_pos_ret_num.Tag, "0") == "1";
            //价签是否打印规格尺寸
            chk_pos_check_gwj.Checked = GetParmValue(chk_pos_check_gwj.Tag, "0") == "1";
            //生成规格尺寸前缀号
            chk_pos_getnum_gwj.Checked = GetParmValue(chk_pos_getnum_gwj.Tag, "0") == "1";
            //禁止苹果系统调整系统时间
            chk_pos_notmod_acctime.Checked = GetParmValue(chk_pos_notmod_acctime.Tag, "0") == "1";
            //扫码支付自动调用键盘
            chk_pos_sm_keyinput.Checked = GetParmValue(chk_pos_sm_keyinput.Tag, "0") == "1";
            //商品控销
            chk_sales_ctrl.Checked = GetParmValue(chk_sales_ctrl.Tag, "0") == "1";
            // Companion flag to the sales-control checkbox above. It is read with the same "0"
            // default.
            chk_sales_more.Checked = GetParmValue(chk_sales_more.Tag, "0") == "1";
            //销售员带出负责人
            chk_rec_saleman.Checked = GetParmValue(chk_rec_saleman.Tag, "0") == "1";
            //销售不重排序
            chk_last_saleman.Checked = GetParmValue(chk_last_saleman.Tag, "0") == "1";
            //商品信息显示价格
            chk_item_displayprice.Checked = GetParmValue(chk_item_displayprice.Tag, "0") == "1";
            //商品信息查询按名称排序
            cbb_item_sort.Text = GetParmValue(cbb_item_sort.Tag, GetParmValue("pos__item_sortbyname", "0") == "1" ? "名称" : "货号");
            //商品信息是否显示单位
            chk_item_displayunit.Checked = GetParmValue(chk_item_displayunit.Tag, "0") == "1";
            //商品信息暂不显示产地
            chk_item_nodispcf.Checked = GetParmValue(chk_item_nodispcf.Tag, "0") == "1";
            //允许修改商品数量
            chk_pos_PrintAmt.Checked = GetParmValue(chk_pos_PrintAmt.Tag, "0") == "1";
            //进销存V4->收银->快捷按钮
            chk_button_showQuick.Checked = GetParmValue(chk_button_showQuick.Tag, "0") == "1";
            //进销存V4->收银->商品累计控制
            chk_itemRalvibex_groupItem.Checked = GetParmValue(chk_itemRalvibex_groupItem.Tag, "0") == "1";
            //售后单PC自动关联会员
            chk_ws_relate_vipInfo.Checked = GetParmValue(chk_ws_relate_vipInfo.Tag, "0") == "1";
            //只允许查询可销售商品
            chk_only_show_plukey.Checked = GetParmValue(chk_only_show_plukey.Tag, "0") == "1";
            //充值后立即打印充值单
            chk_auto_print_after_recharge.Checked = GetParmValue(chk_auto_print_after_recharge.Tag, "0") == "1";
            //单币种零头不下放到结算
            chk_pos_enter_rmb.Checked = GetParmValue(chk_pos_enter_rmb.Tag, "1") == "1";

            // Always returns true; no value read here can make it fail.
            return true;
        }
        /// <summary>
        /// 保存通用参数
        /// </summary>
        /// <returns></returns>
        public bool SaveGeneralParm()
        {
            #region  参数定义

            //称重商品去抹零方式:0未执行 1元 2角 3半斤 4分
            switch (cbb_pos_dct_max.SelectedIndex)
            {
                // Inverse of the mapping in InitGeneralParm. For example, index 3 is stored as
                // "0.5", and index 0 or -1 falls to the default "0". This value is written a few
                // lines further down, after the realPay flag.
                case 1: _strValue = "1.0"; break;
                case 2: _strValue = "0.1"; break;
                case 3: _strValue = "0.5"; break;
                case 4: _strValue = "0.05"; break;
                default: _strValue = "0"; break;
            }
            //抹零限制
            SaveValueForBranch(chk_pos_dct_realPay.Tag, chk_pos_dct_realPay.Checked ? "1" : "0");
            //按键操作控制
            SaveValueForBranch(cbb_pos_dct_max.Tag, _strValue);
            //销售无库存允许不登记门店商品
            SaveValueForBranch(chk_nocash_noopen.Tag, chk_nocash_noopen.Checked ? "1" : "0");
            //00允许0元商品销售
            SaveValueForBranch(chk_pos_prc_zero_sale.Tag, chk_pos_prc_zero_sale.Checked ? "1" : "0");
            //允许负价格商品销售
            SaveValueForBranch(chk_pos_neg_prc_alert.Tag, chk_pos_neg_prc_alert.Checked ? "1" : "0");
            //允许库存为0商品销售
            SaveValueForBranch(chk_pos_non_stock_alert.Tag, chk_pos_non_stock_alert.Checked ? "1" : "0");
            //销售库存为0商品
            SaveValueForBranch(chk_pos_non_stock_sale.Tag, chk_pos_non_stock_sale.Checked ? "1" : "0");
            //支持助记符
            SaveValueForBranch(chk_pos_zjm.Tag, chk_pos_zjm.Checked ? "1" : "0");
            //助记符支持模糊查询
            SaveValueForBranch(chk_pos_zjm_like.Tag, chk_pos_zjm_like.Checked ? "1" : "0");
            //商品控销数量是否受限
            SaveValueForBranch(chk_pos_zhl_limit.Tag, chk_pos_zhl_limit.Checked ? "1" : "0");
            //融生小票是否保留商品明细
            SaveValueForBranch(chk_pos_gsh_detail.Tag, chk_pos_gsh_detail.Checked ? "1" : "0");
            //融生小票是否打印回单号 
            SaveValueForBranch(chk_pos_ret_num.Tag, chk_pos_ret_num.Checked ? "1" : "0");
            //价签是打印规格尺寸
            SaveValueForBranch(chk_pos_check_gwj.Tag, chk_pos_check_gwj.Checked ? "1" : "0");
            //生成规格尺寸前缀号
            SaveValueForBranch(chk_pos_getnum_gwj.Tag, chk_pos_getnum_gwj.Checked ? "1" : "0");
            //不禁止苹果系统调整系统时间
            SaveValueForBranch(chk_pos_notmod_acctime.Tag, chk_pos_notmod_acctime.Checked ? "1" : "0");
            //扫码支付自动调用键盘
            SaveValueForBranch(chk_pos_sm_keyinput.Tag, chk_pos_sm_keyinput.Checked ? "1" : "0");
            //商品控销
            SaveValueForBranch(chk_sales_ctrl.Tag, chk_sales_ctrl.Checked ? "1" : "0");
            // Saves the companion flag to sales control alongside it, matching the pairing used
            // when loading.
            SaveValueForBranch(chk_sales_more.Tag, chk_sales_more.Checked ? "1" : "0");
            //销售员带出负责人
            SaveValueForBranch(chk_rec_saleman.Tag, chk_rec_saleman.Checked ? "1" : "0");
            //商品信息显示价格
            SaveValueForBranch(chk_item_displayprice.Tag, chk_item_displayprice.Checked ? "1" : "0");
            //商品信息查询按名称排序
            SaveValueForBranch(cbb_item_sort.Tag, cbb_item_sort.Text);
            //商品信息是否显示单位
            SaveValueForBranch(chk_item_displayunit.Tag, chk_item_displayunit.Checked ? "1" : "0");
            //销售不重排序
            SaveValueForBranch(chk_last_saleman.Tag, chk_last_saleman.Checked ? "1" : "0");
            //商品信息暂不显示产地
            SaveValueForBranch(chk_item_nodispcf.Tag, chk_item_nodispcf.Checked ? "1" : "0");
            //允许修改商品数量
            SaveValueForBranch(chk_pos_PrintAmt.Tag, chk_pos_PrintAmt.Checked ? "1" : "0");
            //进销存V4->收银->快捷按钮
            SaveValueForBranch(chk_button_showQuick.Tag, chk_button_showQuick.Checked ? "1" : "0");
            //商品累计控制
            SaveValueForBranch(chk_itemRalvibex_groupItem.Tag, chk_itemRalvibex_groupItem.Checked ? "1" : "0");
            //售后单PC自动关联会员
            SaveValueForBranch(chk_ws_relate_vipInfo.Tag, chk_ws_relate_vipInfo.Checked ? "1" : "0");
            //只允许查询可销售商品
            SaveValueForBranch(chk_only_show_plukey.Tag, chk_only_show_plukey.Checked ? "1" : "0");
            //充值后立即打印充值单
            SaveValueForBranch(chk_auto_print_after_recharge.Tag, chk_auto_print_after_recharge.Checked ? "1" : "0");
            //单币种零头不下放到结算
            SaveValueForBranch(chk_pos_enter_rmb.Tag, chk_pos_enter_rmb.Checked ? "1" : "0");

            #endregion
            // Always returns true; each value is passed on without any check of the result.
            return true;
        }
        /// <summary>
        /// 初始化高级参数设置
        /// </summary>
        /// <returns></returns>
        public bool InitHighParm()
        {
            //01无会员商品,以零售价折扣出售
            chk_pos_vip_dct_item.Checked = GetParmValue(chk_pos_vip_dct_item.Tag, "0") == "1";
            //02会员价商品以正常折扣出售（关闭时不允许带出零售促销价，不导出会员价）
            chk_pos_prc_item.Checked = GetParmValue(chk_pos_prc_item.Tag, "0") == "1";
            //03指定折扣商品与组合商品与成套商品不允许折扣
            chk_pos_zb_dct_spcitem.Checked = GetParmValue(chk_pos_zb_dct_spcitem.Tag, "1") == "1";
            //04捆绑商品与品项商品与买赠商品不允许折扣
            chk_pos_db_dct_spcitem.Checked = GetParmValue(chk_pos_db_dct_spcitem.Tag, "1") == "1";
            //05以会员价成交的商品,整单按会员方式折扣
            chk_pos_vip_dct.Checked = GetParmValue(chk_pos_vip_dct.Tag, "0") == "1";
            //06指店折扣商品不允许整单折扣
            chk_pos_zd_dct_not_prc.Checked = GetParmValue(chk_pos_zd_dct_not_prc.Tag, "0") == "1";
            //07厂家园区商品价格权限
            chk_pos_cx_ma_source.Checked = GetParmValue(chk_pos_cx_ma_source.Tag, "0") == "1";
            //08厂家区商品独立于其
            chk_pos_cx_ma_sepcitem.Checked = GetParmValue(chk_pos_cx_ma_sepcitem.Tag, "1") == "1";
            //09单笔交易最大金
            nud_pos_deal_max_amt.Value = SIString.TryDec(GetParmValue(nud_pos_deal_max_amt.Tag, "99999"));
            //自动下载
            chkAutoDownload.Checked = GetParmValue(chkAutoDownload.Tag, "0") == "1";
            // SIString.TryDec turns the stored text into a decimal. Assigning a number outside the
            // control's Minimum–Maximum range makes NumericUpDown.Value throw
            // ArgumentOutOfRangeException.
            nudAutoDownload.Value = SIString.TryDec(GetParmValue(nudAutoDownload.Tag, "0"));
            //自动上传
            chkAutoTransfer.Checked = GetParmValue(chkAutoTransfer.Tag, "1") == "1";
            // The upload interval defaults to "1", unlike the download interval, which defaults to
            // "0".
            nudAutoTransfer.Value = SIString.TryDec(GetParmValue(nudAutoTransfer.Tag, "1"));
            //限制商品最少出售价格为折扣前
            chk_pos_js_nsnz.Checked = GetParmValue(chk_pos_js_nsnz.Tag, "0") == "1";
            //二代证启用调用输入信息
            if (GetHqDicValue("vip_si_read_card", "0") == "1")
            {
                // When the head-office dictionary flag vip_si_read_card is "1", both ID-card input
                // options are forced on and locked. SaveHighParm then always writes "1" for them.
                chk_pos_key_input.Checked = true;
                chk_pos_key_input.Enabled = false;
                chk_pos_key_input_sav.Checked = true;
                chk_pos_key_input_sav.Enabled = false;
            }
            else
            {
                // Otherwise both boxes are editable and take their stored branch values.
                chk_pos_key_input.Enabled = true;
                chk_pos_key_input.Checked = GetParmValue(chk_pos_key_input.Tag, "0") == "1";
                chk_pos_key_input_sav.Enabled = true;
                chk_pos_key_input_sav.Checked = GetParmValue(chk_pos_key_input_sav.Tag, "0") == "1";
            }
            //启用顾客模糊匹配
            chk_vip_islike.Checked = GetParmValue(chk_vip_islike.Tag, "0") == "1";
            //启动会员必填
            chk_vip_must.Checked = GetParmValue(chk_vip_must.Tag, "0") == "1";
            // Companion to the mandatory-member flag, read with the same "0" default.
            chk_vip_must_fisrt.Checked = GetParmValue(chk_vip_must_fisrt.Tag, "0") == "1";
            //可参与会员优惠券促销
            chk_clue_gift_change.Checked = GetParmValue(chk_clue_gift_change.Tag, "0") == "1";
            //允许显示可用储值款
            chk_isShow_save_amt.Checked = GetParmValue(chk_isShow_save_amt.Tag, "0") == "1";
            //销售小票杂尾列示会员卡本次余额
            chk_isTotVip.Checked = GetParmValue(chk_isTotVip.Tag, "0") == "1";
            //会员默认储值金额
            chk_vip_recharge.Checked = GetParmValue(chk_vip_recharge.Tag, "0") == "1";
            //交班必须清点零用金
            chk_pos_ri_open_must.Checked = GetParmValue(chk_pos_ri_open_must.Tag, "0") == "1";
            //快捷方式确认交班金额
            chk_pos_ri_open_select.Checked = GetParmValue(chk_pos_ri_open_select.Tag, "1") == "1";
            //退货控制
            chk_ret_control.Checked = GetParmValue(chk_ret_control.Tag, "0") == "1";
            //允许跨店退货
            chk_ret_more.Checked = GetParmValue(chk_ret_more.Tag, "0") == "1";
            //退货退款方式控制
            chk_ret_payway.Checked = GetParmValue(chk_ret_payway.Tag, "0") == "1";
            //允许显示会员卡面值
            chk_isReturnVipSaleFace.Checked = GetParmValue(chk_isReturnVipSaleFace.Tag, "0") == "1";
            //允许修改直接访问密码
            chk_isCheck_original_password.Checked = GetParmValue(chk_isCheck_original_password.Tag, "0") == "1";
            // Always returns true.
            return true;
        }
        /// <summary>
        /// 保存高级参数设置
        /// </summary>
        /// <returns></returns>
        public bool SaveHighParm()
        {
            //01无会员商品,以零售价折扣出售
            SaveValueForBranch(chk_pos_vip_dct_item.Tag, chk_pos_vip_dct_item.Checked ? "1" : "0");
            //02会员价商品以正常折扣出售（关闭时不允许带出零售促销价，不导出会员价）
            SaveValueForBranch(chk_pos_prc_item.Tag, chk_pos_prc_item.Checked ? "1" : "0");
            //03指定折扣商品与组合商品与成套商品不允许折扣
            SaveValueForBranch(chk_pos_zb_dct_spcitem.Tag, chk_pos_zb_dct_spcitem.Checked ? "1" : "0");
            //04捆绑商品与品项商品与买赠商品不允许折扣
            SaveValueForBranch(chk_pos_db_dct_spcitem.Tag, chk_pos_db_dct_spcitem.Checked ? "1" : "0");
            //05以会员价成交的商品,整单按会员方式折扣
            SaveValueForBranch(chk_pos_vip_dct.Tag, chk_pos_vip_dct.Checked ? "1" : "0");
            //06指店折扣商品不允许整单折扣
            SaveValueForBranch(chk_pos_zd_dct_not_prc.Tag, chk_pos_zd_dct_not_prc.Checked ? "1" : "0");
            //07厂家园区商品价格权限
            SaveValueForBranch(chk_pos_cx_ma_source.Tag, chk_pos_cx_ma_source.Checked ? "1" : "0");
            //08厂家区商品独立于其
            SaveValueForBranch(chk_pos_cx_ma_sepcitem.Tag, chk_pos_cx_ma_sepcitem.Checked ? "1" : "0");
            //09单笔交易最大金
            SaveValueForBranch(nud_pos_deal_max_amt.Tag, nud_pos_deal_max_amt.Value);
            //自动下载
            SaveValueForBranch(chkAutoDownload.Tag, chkAutoDownload.Checked ? "1" : "0");
            // The numeric value is passed as the NumericUpDown's decimal Value, not converted to a
            // "1"/"0" string like the checkboxes.
            SaveValueForBranch(nudAutoDownload.Tag, nudAutoDownload.Value);
            //自动上传
            SaveValueForBranch(chkAutoTransfer.Tag, chkAutoTransfer.Checked ? "1" : "0");
            // The upload interval is saved as a decimal, in the same way as the download interval
            // above.
            SaveValueForBranch(nudAutoTransfer.Tag, nudAutoTransfer.Value);
            //限制商品最少出售价格为折扣前
            SaveValueForBranch(chk_pos_js_nsnz.Tag, chk_pos_js_nsnz.Checked ? "1" : "0");  
            //二代证启用调用输入信息
            SaveValueForBranch(chk_pos_key_input.Tag, chk_pos_key_input.Checked ? "1" : "0");  
            //启用顾客模糊匹配
            SaveValueForBranch(chk_vip_islike.Tag, chk_vip_islike.Checked ? "1" : "0");  
            //读取信息后存为会员（无会员也提取信息）
            SaveValueForBranch(chk_pos_key_input_sav.Tag, chk_pos_key_input_sav.Checked ? "1" : "0");  
            //启动会员必填
            SaveValueForBranch(chk_vip_must.Tag, chk_vip_must.Checked ? "1" : "0");
            // Saves the companion to the mandatory-member flag, matching how InitHighParm loads
            // it.
            SaveValueForBranch(chk_vip_must_fisrt.Tag, chk_vip_must_fisrt.Checked ? "1" : "0");
            //可参与会员优惠券促销
            SaveValueForBranch(chk_clue_gift_change.Tag, chk_clue_gift_change.Checked ? "1" : "0");  
            //允许显示储值款余额
            SaveValueForBranch(chk_isShow_save_amt.Tag, chk_isShow_save_amt.Checked ? "1" : "0");  
            //销售小票杂尾列示会员卡本次余额
            SaveValueForBranch(chk_isTotVip.Tag, chk_isTotVip.Checked ? "1" : "0");  
            //会员默认储值金额
            SaveValueForBranch(chk_vip_recharge.Tag, chk_vip_recharge.Checked ? "1" : "0");  
            //交班必须清点零用金
            SaveValueForBranch(chk_pos_ri_open_must.Tag, chk_pos_ri_open_must.Checked ? "1" : "0");
            //快捷方式确认交班金额
            SaveValueForBranch(chk_pos_ri_open_select.Tag, chk_pos_ri_open_select.Checked ? "1" : "0");  
            //退货控
            SaveValueForBranch(chk_ret_control.Tag, chk_ret_control.Checked ? "1" : "0");  
            // Saves the cross-store return flag next to the return-control flag it is loaded with.
            SaveValueForBranch(chk_ret_more.Tag, chk_ret_more.Checked ? "1" : "0");  
            //允许显示会员卡面值
            SaveValueForBranch(chk_isReturnVipSaleFace.Tag, chk_isReturnVipSaleFace.Checked ? "1" : "0");
            //退货退款方式控制
            SaveValueForBranch(chk_ret_payway.Tag, chk_ret_payway.Checked ? "1" : "0");
            // Saves the original-password check option. It has no comment label of its own, but it
            // is loaded at the end of InitHighParm.
            SaveValueForBranch(chk_isCheck_original_password.Tag, chk_isCheck_original_password.Checked ? "1" : "0");  
            

            // Always returns true.
            return true;
        }
        /// <summary>
        /// 设置销售参数
        /// </summary>
        /// <returns></returns>
        public bool InitLogParm()
        {
            //无记录
            _strValue = GetParmValue(cbb_pos_day_record.Tag, "0");
            // Stored "1" and "2" select indexes 1 and 2; anything else selects 0. SaveLogParm
            // writes SelectedIndex itself, so the index and the stored value are the same number.
            switch (_strValue)
            {
                case "1":
                    cbb_pos_day_record.SelectedIndex = 1; break;
                case "2":
                    cbb_pos_day_record.SelectedIndex = 2; break;
                default: cbb_pos_day_record.SelectedIndex = 0; break;
            }
            //通讯日志
            chk_pos_local_log.Checked = GetParmValue(chk_pos_local_log.Tag, "0") == "1";
            //流程日志
            chk_pos_local_flow_log.Checked = GetParmValue(chk_pos_local_flow_log.Tag, "0") == "1";
            //打印日志
            chk_pos_local_print_log.Checked = GetParmValue(chk_pos_local_print_log.Tag, "0") == "1";
            //充值卡充值日志
            chk_isVipCardRechargeLog.Checked = GetParmValue(chk_isVipCardRechargeLog.Tag, "0") == "1";
            //商品记录日志
            chk_pos_items_log.Checked = GetParmValue(chk_pos_items_log.Tag, "0") == "1";
            // Always returns true.
            return true;
        }
        /// <summary>
        /// 保存节点日志参数
        /// </summary>
        public bool SaveLogParm()
        {
            #region 软件参数

            //按日保存
            SaveValueForBranch(cbb_pos_day_record.Tag, cbb_pos_day_record.SelectedIndex);

            //保存通讯日志
            SaveValueForBranch(chk_pos_local_log.Tag, (chk_pos_local_log.Checked ? "1" : "0"));
            //流程日志
            SaveValueForBranch(chk_pos_local_flow_log.Tag, chk_pos_local_flow_log.Checked ? "1" : "0");
            //打印日志
            SaveValueForBranch(chk_pos_local_print_log.Tag, chk_pos_local_print_log.Checked ? "1" : "0");
            //充值卡充值日志
            SaveValueForBranch(chk_isVipCardRechargeLog.Tag, chk_isVipCardRechargeLog.Checked ? "1" : "0");
            //商品记录日志
            SaveValueForBranch(chk_pos_items_log.Tag, chk_pos_items_log.Checked ? "1" : "0");

            #endregion
            // Always returns true.
            return true;
        }
        /// <summary>
        /// Looks the key up in GParam.HqSysParm after converting it to upper case. For example,
        /// "vip_si_read_card" is looked up as "VIP_SI_READ_CARD". Any exception, such as a missing
        /// key or a null key failing in ToUpper inside the try, returns def instead.
        /// </summary>
        private static string GetHqDicValue(string key, string def)
        {
            string ret = "";
            try
            {
                // Keys are matched in upper case, so callers may pass lower-case names.
                ret = GParam.HqSysParm[key.ToUpper()];
                return ret;
            }
            catch
            {
                // The bare catch turns every failure into the default value, so a lookup error
                // never reaches the caller.
                return def;
            }
        }
        /// <summary>
        /// 其他参数
        /// </summary>
        /// <returns></returns>
        public bool InitOtherParm()
        {
            //累加相同商品
            chkSaleNumAdd.Checked = (this.GetParmValue("sum_item", "0") == "1");
            //扫码删除商品
            chkDelItemByPlu.Checked = this.GetParmValue("pos_del_item_type", "0") == "1";
            //结算付款成功后自动开钱箱
            chkOpenDrawerAftPay.Checked = (this.GetParmValue("open_drawer", "1") == "1");
            //杂付自动带出付款金额
            chkCusPlayShowAmt.Checked = GetParmValue("money_descri", "0") == "1";
            //银台禁止大退
            chkBanExitWithHungBill.Checked = (this.GetParmValue("pos_gd_exit", "0") == "1");
            //最大挂单数
            _strValue = GetParmValue("gd_maxnumber", "20");
            // The maximum number of held bills defaults to "20". The integer from TryInt must fit
            // the control's range, or the Value setter throws.
            nudMaxHungBills.Value = SIString.TryInt(_strValue);
            // Study mode is read through GetPosParamValue, not GetParmValue like the surrounding
            // options, so it comes from a different parameter source.
            chkEnableStudyMode.Checked = (GetPosParamValue("study", "0") == "1");

            //-------------------PC与端参数------------------------
            //无操作自动锁机
            nudScreenSaveTime.Value = SIString.TryInt(this.GetParmValue("screensave", "0"));
            //结算付款成功后打印小票
            chkPrintFreshAftPay.Checked = this.GetParmValue("print_fresh", "1") == "1";
            //凌虚公仔信息显示
            chkShowFreshItem.Checked = GetParmValue("show_fresh", "0") == "1"; ;
            //待机时间
            nudScreenWaitTime.Value = SIString.TryInt(this.GetParmValue("screenwait", "0"));
            //显示商品名称
            chkDisplayItemName.Checked = this.GetParmValue("show_item_all", "1") == "1";
            //显示商品单价
            nudScreenForItemPrice.Value = SIString.TryInt(this.GetParmValue("show_item_price", "2"));
            //显示商品数量
            nudScreenForItemQty.Value = SIString.TryInt(this.GetParmValue("show_item_qty", "2"));
            //显示商品小计
            int iAmt = SIString.TryInt(this.GetParmValue("show_item_amt", "2"));
            // The line-total digits are capped at 2. For example, a stored "5" is shown as 2,
            // while values below 2 pass through unchanged, since only the upper bound is clamped.
            if (iAmt > 2)
                iAmt = 2;
            // The capped value is the one shown, so a stored value above 2 is never displayed as
            // it is.
            nudScreenForItemAmt.Value = iAmt;
            //不自动换行
            chkPosNoAddWeight.Checked = this.GetParmValue("pos_no_add_weight", "1") == "1";
            //EAN-13校验规则
            chkEAN13Check.Checked = this.GetParmValue("check_ean13", "0") == "1";
            //分价格转公斤
            chkQtyToKg.Checked = GetParmValue("pos_qty_to_kg", "0") == "1";

            #region 最热商品退货设置

            //最热商品查看日期
            this.dtpBeginDate.DateValue = SIString.TryDateTime(this.GetParmValue("pos_top_begindate", DateTime.Today.ToString()), DateTime.Today);
            // Both dates default to today's date as text. If the stored text does not parse,
            // TryDateTime falls back to DateTime.Today.
            this.dtpEndDate.DateValue = SIString.TryDateTime(this.GetParmValue("pos_top_enddate", DateTime.Today.ToString()), DateTime.Today);
            // The number of top-selling items defaults to 30.
            this.nudTopNum.Value = SIString.TryInt(this.GetParmValue("pos_top_num", "30"));

            #endregion
            //随机商品数模式
            this.chkRdmNum.Checked = this.GetParmValue("random_num", "0") == "1";
            //负数自动保留两位小数
            this.chkAddZero.Checked = this.GetParmValue("add_zero", "0") == "1";
            //电子秤修改数量选项
            this.chkPosScalqtyModify.Checked = this.GetParmValue("pos_scalqty_modify", "1") == "1";
            //数量带出上一笔商品助记符
            chkDefaultZjm.Checked = GetParmValue("default_zjm", "0") == "1";
            //显示商品位置
            this.cxbItemPosCheck.Checked = GetParmValue(cxbItemPosCheck.Tag, "0") == "1";
            // The X, Y and font-size fields are editable only when item-position display is
            // checked. Their values are still loaded below in either case.
            if (cxbItemPosCheck.Checked)
            {
                nudX.Enabled = true;
                nudY.Enabled = true;
                nudFontSize.Enabled = true;
            }
            else
            {
                nudX.Enabled = false;
                nudY.Enabled = false;
                nudFontSize.Enabled = false;
            }
            // The position and font size default to 5, 4 and 10 when no value is stored.
            this.nudX.Value = SIString.TryInt(this.GetParmValue("item-x", "5"));
            this.nudY.Value = SIString.TryInt(this.GetParmValue("item-y", "4"));
            this.nudFontSize.Value = SIString.TryInt(this.GetParmValue("item-font-size", "10"));

            //无会员折后价自动补零头
            chkRemainAmtEmpty.Checked = GetParmValue(chkRemainAmtEmpty.Tag, "0") == "1";
            // Defaults to 10, and, like the other numeric fields, must fall within the control's
            // range.
            nud_wdd_num.Value = SIString.TryInt(GetParmValue(nud_wdd_num.Tag, "10"));
            // The combo box text defaults to "全部门店" when nothing is stored.
            cbb_wdd_num.Text = GetParmValue(cbb_wdd_num.Tag, "全部门店");
            // The rounding-type combo box is enabled only when weight rounding is on. This is set
            // once at load, from the checkbox's stored state.
            chkWeighRounding.Checked = GetParmValue(chkWeighRounding.Tag, "0") == "1";
            cbbWeighRoundingType.Enabled = chkWeighRounding.Checked;
            // The rounding type text defaults to "未指定" when nothing is stored.
            cbbWeighRoundingType.Text = GetParmValue(cbbWeighRoundingType.Tag, "未指定");

            // Always returns true.
            return true;
        }
        #endregion
    }
}
