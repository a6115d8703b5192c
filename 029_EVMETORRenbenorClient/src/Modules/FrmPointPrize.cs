/*
 * Awards extra points to a member card and prints a receipt for the award. A card ID arrives by
 * typing (the search button, Enter, or leaving the box) or from the IC reader (F1 or the read
 * button). Each of these paths ends in GetVipCardInfo, which fills the read-only fields. The award
 * handler checks the card, saves the added points through AddScore, then keeps the awarded amount
 * and remark in temPointValue and tmpRemark before clearing the inputs. The print handler uses
 * those two fields together with the displayed card data, so a receipt always shows the last
 * successful award made in this form.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmPointPrize : FrmPopup
    {
        /// <summary>
        /// 会员信息BLL类
        /// </summary>
        private readonly RMVipInfoBll _vipinfoBll = new RMVipInfoBll();
        /// <summary>
        /// 系统参数
        /// </summary>
        private Dictionary<string, string> _dicSys = new Dictionary<string, string>();
        /// <summary>
        /// 操作的积分
        /// </summary>
        private decimal temPointValue = 0;
        /// <summary>
        /// 备注
        /// </summary>
        private string tmpRemark = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmPointPrize()
        {
            InitializeComponent();
            // Both keys default to empty strings; the dictionary is later passed to ReplaceFix
            // whenever a typed card ID is converted before a lookup.
            _dicSys = GCommonBll.GetSysParm("000", new string[] {
                "pos_vipcard_header",
                "pos_vipcard_footer"
                }, new string[] { "", "" });
            //读IC卡
            btnGetIC.Enabled = GReader.VipCardType == 1;
            // Fixed at "0", so btnPrint_Click, which adds the branch line only when this value is
            // "1", leaves it off the receipt.
            _dicSys.Add("savbill_printbranch", "0");

            GPrinter.Init(false);
        }
        /// <summary>
        /// 根据卡ID得到会员信息
        /// </summary>
        private void GetVipCardInfo()
        {
            // The award handler converts the ID the same way, so the lookup and the award resolve
            // the same card.
            string str = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
            DataTable tmpDataSet = _vipinfoBll.GetCardVipInfo(str);
            // When no row is found, only the message is shown; the fields keep whatever the
            // previous card put there.
            if (tmpDataSet.Rows.Count == 0)
            {
                MsgBox.Show("该会员卡不存在!");
            }
            else
            {
                // Only cards whose ralvibex_flag is "1" collect points; other cards are rejected and
                // the input is cleared before any field is filled.
                if (tmpDataSet.Rows[0]["ralvibex_flag"].ToString() != "1")
                {
                    MsgBox.Show("该卡类型不积分!");
                    txtCardId.Text = "";
                    return;
                }
                txtCard.Text = tmpDataSet.Rows[0]["card_id"].ToString().Trim();
                txtCardFlow.Text = tmpDataSet.Rows[0]["card_no"].ToString().Trim();
                txtCardName.Text = tmpDataSet.Rows[0]["vip_name"].ToString().Trim();
                // The label takes its text from the card's VIPCREDENTIALS column, so the caption
                // beside txtSocialId changes from card to card.
                lblCredential.Text = tmpDataSet.Rows[0]["VIPCREDENTIALS"].ToString() + ":";
                txtSocialId.Text = tmpDataSet.Rows[0]["social_id"].ToString().Trim();
                txttel.Text = tmpDataSet.Rows[0]["mobile"].ToString().Trim();
                //计算卡可用积分
                txtRalvibexNum.Text = (SIString.TryDec(tmpDataSet.Rows[0]["ralvibex_num"].ToString()) - SIString.TryDec(tmpDataSet.Rows[0]["dec_num"].ToString())).ToString(GVar.AmountFormat);
                // The balance column is passed through Decrypt before it is parsed as a decimal.
                txtResidualAmt.Text = SIString.TryDec(_vipinfoBll.Decrypt(tmpDataSet.Rows[0]["residual_amt"].ToString())).ToString(GVar.AmountFormat);
                txtCardStatus.Text = GPubClass.GetCardStatusByFlag(tmpDataSet.Rows[0]["card_status"].ToString().Trim());
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
            else
            {
                MsgBox.Show("请输入卡号!");
            }

        }

        /// <summary>
        /// Pressing Enter and then leaving the box runs the lookup twice, once from each event.
        /// </summary>
        private void txtCardNo_Leave(object sender, EventArgs e)
        {
            if (txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtCardId.Text.Trim() != "")
            {
                GetVipCardInfo();
            }
        }

        private void btnPointPrize_Click(object sender, EventArgs e)
        {
            try
            {
                // MenuModel is filled in FrmPointPrize_Load when the caller did not set it.
                if (!MenuModel.GrantEdit)
                {
                    MsgBox.Show("您没有编辑的权限！");
                    return;
                }
                if (txtCardId.Text.Trim() == "")
                {
                    MsgBox.Show("请输入会员ID!");
                    return;
                }
                if (txtPointValue.Text.Trim() == "")
                {
                    MsgBox.Show("请输入本次奖励积分!");
                    return;
                }
                string str = _vipinfoBll.ReplaceFix(txtCardId.Text.Trim(), _dicSys);
                object ent = _vipinfoBll.GetEntity(str);
                var model = ent as t_rm_vip_info;
                if (model == null)
                {
                    MsgBox.Show("该会员卡不存在!");
                    return;
                }
                //判断卡状态是否正常
                if (SIString.TryInt(model.card_status) != 0)
                {
                    MsgBox.Show("该会员卡状态不正常,不能进行积分奖励!");
                    return;
                }

                //检查会员卡是否有效
                if (model.vip_start_date > DateTime.Now || model.vip_end_date < SIString.TryDateTime(DateTime.Now.ToShortDateString()))
                {
                    MsgBox.Show("该会员卡已过期!");
                    return;
                }
                //检查会员卡储值是否有效
                if (model.sav_start_date > DateTime.Now.Date || model.sav_end_date < DateTime.Now.Date)
                {
                    MsgBox.Show("会员卡储值已过期！");
                    return;
                }
                //检查积分是否过期
                if (model.vip_start_date > DateTime.Now.Date || model.vip_end_date < DateTime.Now.Date)
                {
                    MsgBox.Show("会员卡积分已过期！");
                    return;
                }
                //判断用次是否小于零
                if (model.use_num <= 0 && model.use_num != null)
                {
                    MsgBox.Show("会员卡限用次数小于或等于零，不允许进行积分奖励操作!");
                    return;
                }
                //赋值
                model.card_id = str;
                model.branch_no = GVar.BranchNo;
                model.oper_id = GOper.OperId;
                model.memo = txtRemark.Text.Trim();
                // decimal.Parse throws on text it cannot read, and the outer catch reports it.
                // Both point totals are raised before the cap check, but a rejected award only
                // changes this local model. For example, 99999990 plus 20 gives 100000010, which
                // is over the cap, so nothing is saved.
                model.ralvibex_num += decimal.Parse(txtPointValue.Text);
                model.now_ralvibex_num += decimal.Parse(txtPointValue.Text);
                if (model.ralvibex_num > 99999999.99M)
                {
                    MsgBox.Show("会员积分总和超过积分最大限度99999999.99!");
                    return;
                }
                string message = "";
                // Any result above zero counts as success; the returned message is not shown.
                bool flag = _vipinfoBll.AddScore(model, decimal.Parse(txtPointValue.Text), out message) > 0;
                if (flag)
                {
                    MsgBox.Show("积分奖励成功!");
                    //积分赋值给其它变量
                    temPointValue = SIString.TryDec(txtPointValue.Text.Trim());
                    tmpRemark = txtRemark.Text;
                    txtPointValue.Text = string.Empty;
                    txtRemark.Text = string.Empty;

                    //刷新会员信息
                    GetVipCardInfo();
                }
                else
                {
                    MsgBox.Show("积分奖励失败!");
                }
            }
            catch (Exception exception)
            {
                MsgBox.Show("操作异常！\n" + exception.Message);
            }




        }



        private void FrmPointPrize_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData matches only a bare F1, with no modifier keys. KeyPreview is on, so the form
            // sees the key even while a child control has focus.
            if (e.KeyData == Keys.F1)
            {
                txtCardId.Focus();
                txtCardId.SelectAll();
                // The reader's result replaces any typed ID; an empty result leaves the fields
                // unchanged.
                txtCardId.Text = GReader.GetCardID();
                if (txtCardId.Text != string.Empty)
                {
                    this.GetVipCardInfo();
                }
            }
        }

        private void btnGetIC_Click(object sender, EventArgs e)
        {
            // Sends a made-up F1 key event with a null sender, so the button and the key share one
            // path.
            FrmPointPrize_KeyDown(null, new KeyEventArgs(Keys.F1));
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // An empty printer name and "NONE" are both treated as no printer set.
            if (string.IsNullOrEmpty(GPrinter.PrinterName)||  GPrinter.PrinterName=="NONE")
            {
                MsgBox.Show("未设置打印机参数!");
                return;
            }
            // Nothing is printed until a card has been loaded into txtCard.
            if (string.IsNullOrEmpty(txtCard.Text.Trim()))
            {
                return;
            }

            List<PrintString> list = new List<PrintString>();
            list.Add(new PrintString("======积分奖励小票======="));
            if (_dicSys["savbill_printbranch"].Equals("1"))
            {
                list.Add(new PrintString("分店名称: " + GVar.BranchName + "[" + GVar.BranchNo + "]"));
            }
            list.Add(new PrintString("会员卡ID: " + txtCard.Text.Trim()));
            list.Add(new PrintString("会员卡号: " + txtCardFlow.Text.Trim()));
            list.Add(new PrintString("会员姓名: " + txtCardName.Text.Trim()));
            list.Add(new PrintString("身份证号: " + txtSocialId.Text.Trim()));
            list.Add(new PrintString("联系电话: " + txttel.Text.Trim()));
            list.Add(new PrintString("卡 状 态: " + txtCardStatus.Text.Trim()));
            list.Add(new PrintString("卡 积 分: " + txtRalvibexNum.Text.Trim()));
            list.Add(new PrintString("卡 余 额: " + txtResidualAmt.Text.Trim()));
            // Stays 0 until an award succeeds in this form, and after that shows only the most
            // recent award.
            list.Add((new PrintString("奖励积分: " + temPointValue.ToString(GVar.AmountFormat))));
            list.Add((new PrintString("奖励时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))));
            list.Add(new PrintString("备    注: " + tmpRemark));
            // Four blank lines are added after the text before it is sent to the printer.
            for (int i = 0; i < 4; i++)
            {
                list.Add(new PrintString("    "));
            }
            GPrinter.PrintStrings(list);
        }

        private void FrmPointPrize_Load(object sender, EventArgs e)
        {
            // The menu entry is looked up by the form's Name when the caller did not supply one.
            if (MenuModel == null)
            {
                MenuModel = GPubClass.GetFuncMode(this.Name);
            }
            // If no entry is found, the print button stays enabled.
            if (MenuModel != null)
            {
                if (!MenuModel.GrantPrint)
                {
                    btnPrint.Enabled = false;
                }
            }
        }
    }
}
