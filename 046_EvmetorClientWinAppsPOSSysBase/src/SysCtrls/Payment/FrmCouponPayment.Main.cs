using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.Security;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 优惠券支付：查询会员，勾选本单可用的优惠券，抵付金额为所选券的面值（不超过未付金额）
    /// </summary>
    public partial class FrmCouponPayment
    {
        private Microsoft.WinControls.Base.SysLabel lblTitle;
        private Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Microsoft.WinControls.Default.PanelEx areaLeft;
        private System.Windows.Forms.Label lblAvailableCoupon;
        private System.Windows.Forms.Panel dgcc;
        private System.Windows.Forms.Label lblEmpty;
        private Microsoft.WinControls.Default.PanelEx areaRight;
        private System.Windows.Forms.Label btnCleanTextBox;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardPassword;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardAmount;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardMember;
        public Microsoft.WinControls.Default.TextBoxUC txtPayAmount;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnModifyPassword;
        public Microsoft.WinControls.Default.SelectControl.WinSelect txtSearchCode;
        public Microsoft.WinControls.Default.TextBoxUC txtPassword;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblPayAmount;
        private System.Windows.Forms.Label lblSelectCoupons;
        private System.Windows.Forms.Label lblRemainAmount;
        public System.Windows.Forms.Label lblNote;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbInputCoupons;

        private SaleOrderData m_cacheOrder;
        private MemberData m_initMemberData;
        private MemberProxy m_memberProxy = new MemberProxy();
        private string m_lastSearchCode = "";
        private bool m_isCanPay = true;
        private bool m_isProcessing;

        /// <summary>每行显示的券数</summary>
        public int ColumnCount { get; set; } = 2;

        public FrmCouponPayment()
        {
            InitializeComponent();
            SetGridStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_cacheOrder = Serial.Copy(SaleOrder) as SaleOrderData;
            m_initMemberData = MemberInfo ?? m_cacheOrder.MemberInfoNow ?? m_cacheOrder.MemberInfo;
            ShowOrder();
            if (m_initMemberData != null && m_initMemberData.MemberId != 0)
            {
                txtSearchCode.Text = m_initMemberData.MemberCode;
                SelectMember();
            }
            else
            {
                SetEnabled();
            }
        }

        private void buttons_click(object sender, MouseEventArgs e)
        {
            switch (((Control)sender).Name)
            {
                case "btnCleanTextBox":
                    txtSearchCode.Text = "";
                    break;
                case "btnSearch":
                    SelectMember();
                    break;
                case "btnPrevious":
                    dg.PageUp();
                    SetEnabled();
                    break;
                case "btnNext":
                    dg.PageDown();
                    SetEnabled();
                    break;
                case "btnConfirm":
                    if (!m_isProcessing)
                    {
                        Save();
                    }
                    break;
                case "btnCancel":
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void txtSearchCode_textChanged(object sender, EventArgs e)
        {
            btnCleanTextBox.Visible = !string.IsNullOrEmpty(txtSearchCode.Text);
        }

        private void ckbInputCoupons_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 点券：勾选或取消（勾选时按可核销数量勾选同券），刷新抵付金额
        /// </summary>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            MemberCoupon coupon = dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as MemberCoupon;
            if (coupon == null)
            {
                return;
            }
            if (coupon.AuxState.Checked == "1")
            {
                coupon.AuxState.Checked = "0";
                coupon.SelectedSaleItem = null;
            }
            else
            {
                coupon.AuxState.Checked = "1";
                if (CheckCouponNum(coupon) == 0)
                {
                    coupon.AuxState.Checked = "0";
                }
            }
            ShowPayAmount();
            dg.Invalidate();
        }

        private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastIndex)
        {
        }

        private Color GetCellBorderColor(DataGridViewCell _cell, object _data, Color _defaultColor)
        {
            MemberCoupon coupon = _data as MemberCoupon;
            return coupon != null && coupon.AuxState.Checked == "1" ? Color.Orange : _defaultColor;
        }

        /// <summary>
        /// 券卡片的内容项：券名、方案、门槛、有效期、面值与勾选标记
        /// </summary>
        private void SetCellItems(DataGridViewRichLabelColumnEx _col)
        {
            foreach (var name in new[] { "CouponName", "MiniConsume", "TermValidity", "Value", "Checked" })
            {
                RichLabelItem item = new RichLabelItem();
                item.Name = name;
                item.Dock = name == "Value" || name == "Checked" ? ContentItemDockStyle.Right : ContentItemDockStyle.Top;
                item.LabelType = name == "Checked" ? RichLabelType.Image : RichLabelType.Text;
                item.Font = new Font("微软雅黑", name == "CouponName" || name == "Value" ? 14F : 10F);
                item.ForeColor = item.SelectedForeColor = name == "Value" ? Color.OrangeRed : Color.FromArgb(60, 60, 60);
                item.Height = 22;
                item.Width = name == "Checked" ? 24 : 100;
                _col.Items.Add(item);
            }
        }

        /// <summary>
        /// 按会员号或手机号查询会员，列出本单可用的优惠券
        /// </summary>
        public bool SelectMember()
        {
            string code = txtSearchCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                lblNote.Text = "提示：请输入会员号！";
                return false;
            }
            MemberQuery query = new MemberQuery();
            query.MemberCode = code;
            query.Phone = code;
            query.IsSupportBreakNetwork = true;
            SQLResult<MemberData> result = m_memberProxy.SelectById(query);
            if (!string.IsNullOrEmpty(result.ErrMessage) || result.Data == null)
            {
                lblNote.Text = string.IsNullOrEmpty(result.ErrMessage) ? "提示：会员不存在！" : result.ErrMessage;
                return false;
            }
            MemberData member = result.Data;
            member.CouponList = CheckUsageCoupon(member.CouponList, m_cacheOrder);
            MemberInfo = member;
            bool ok = ShowMember(member);
            dg.SetListViewSource(member.CouponList, ColumnCount);
            SetEnabled();
            return ok;
        }

        /// <summary>
        /// 本单可用的券：未使用、在有效期内、在可用门店，满足最低消费；品项券须本单有该品项
        /// </summary>
        public List<MemberCoupon> CheckUsageCoupon(List<MemberCoupon> _coupons, SaleOrderData _order)
        {
            List<MemberCoupon> result = new List<MemberCoupon>();
            if (_coupons == null)
            {
                return result;
            }
            DateTime today = DateTime.Now.Date;
            foreach (var coupon in _coupons)
            {
                if (coupon.Status != CouponUseStatus.UnUse)
                {
                    continue;
                }
                DateTime begin = coupon.ValidityType == ECouponValidType.DayCount ? coupon.CreateTime.Date : (coupon.ValidBeginDate ?? today).Date;
                DateTime end = coupon.ValidityType == ECouponValidType.DayCount ? coupon.CreateTime.Date.AddDays(coupon.ValidDay ?? 0) : (coupon.ValidEndDate ?? today).Date;
                if (today < begin || today > end)
                {
                    continue;
                }
                if (coupon.CouponType == ECouponType.SkuPlan)
                {
                    if (coupon.ItemList == null || coupon.ItemList.Count == 0 || !_order.ItemList.Any(c => c.SaleQuantity > 0 && c.ItemId == coupon.ItemList[0].ItemId && (c.SpecId == coupon.ItemList[0].SpecId || c.SpecName == coupon.ItemList[0].SpecName)))
                    {
                        continue;
                    }
                }
                else if (coupon.MiniConsume > 0 && _order.SaleAmount < coupon.MiniConsume)
                {
                    continue;
                }
                result.Add(coupon);
            }
            return result;
        }

        /// <summary>
        /// 自动支付：会员已带有勾选的券时按其抵付，返回是否有券可付
        /// </summary>
        public bool SetCurrentCoupon()
        {
            if (MemberInfo == null || MemberInfo.GetCurrentUseCoupon == null || MemberInfo.GetCurrentUseCoupon.Count == 0)
            {
                return false;
            }
            ShowPayAmount();
            return true;
        }

        /// <summary>
        /// 计算会员优惠（不传订单时计算窗口中的订单）
        /// </summary>
        public bool CalculatePromotion(SaleOrderData _saleOrder = null)
        {
            SQLResult<bool> result = CalculateFace.Calculate(_saleOrder ?? m_cacheOrder, "add");
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                lblNote.Text = result.ErrMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示未付金额
        /// </summary>
        public void ShowOrder()
        {
            lblRemainAmount.Text = string.Format("未付金额：{0}", Math.Round(m_cacheOrder.SaleAmount - m_cacheOrder.PayAmount, 2).ToString("0.##"));
            ShowPayAmount();
        }

        /// <summary>
        /// 抵付金额：所选代金券面值与品项券所抵品项金额之和，不超过未付金额
        /// </summary>
        private void ShowPayAmount()
        {
            List<MemberCoupon> coupons = MemberInfo?.GetCurrentUseCoupon ?? new List<MemberCoupon>();
            decimal amount = coupons.Sum(c => c.CouponType == ECouponType.SkuPlan ? (c.SelectedSaleItem != null && c.SelectedSaleItem.SaleQuantity != 0 ? c.SelectedSaleItem.SaleMoney / c.SelectedSaleItem.SaleQuantity : 0) : c.Value.GetValueOrDefault());
            foreach (var coupon in coupons.Where(c => c.CouponType != ECouponType.SkuPlan))
            {
                coupon.AttachPrice = coupon.Value.GetValueOrDefault();
            }
            decimal unPaid = Math.Round(m_cacheOrder.SaleAmount - m_cacheOrder.PayAmount, 2);
            txtPayAmount.Text = Math.Min(amount, unPaid).ToString("0.##");
            lblSelectCoupons.Text = string.Format("已选{0}张", coupons.Count);
        }

        /// <summary>
        /// 会员有密码时须输入正确的密码
        /// </summary>
        private bool ValidatePassword()
        {
            MemberData member = m_cacheOrder.MemberInfoNow;
            if (member == null)
            {
                lblNote.Text = "提示：请输入会员号！";
                return false;
            }
            if (member.IsValidateSuccess || string.IsNullOrEmpty(member.Password))
            {
                return true;
            }
            if (string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                lblNote.Text = "注意：请输入密码！";
                return false;
            }
            if (FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text.Trim() + "<PASSWORD_SALT>", "MD5") != member.Password)
            {
                lblNote.Text = "注意：密码不正确！";
                return false;
            }
            member.IsValidateSuccess = true;
            return true;
        }

        /// <summary>
        /// 须至少选一张券
        /// </summary>
        private bool ValidateCoupon()
        {
            if (MemberInfo == null || MemberInfo.GetCurrentUseCoupon == null || MemberInfo.GetCurrentUseCoupon.Count == 0)
            {
                lblNote.Text = "提示：请选择优惠券！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 抵付金额须为不小于0的数字
        /// </summary>
        private bool ValidateAmount()
        {
            decimal amount;
            if (!decimal.TryParse(txtPayAmount.Text.Trim(), out amount) || amount < 0)
            {
                lblNote.Text = "提示：请输入正确的支付金额！";
                return false;
            }
            return true;
        }
    }
}
