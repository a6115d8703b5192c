/*
 * Shows one member coupon's usage rules as read-only text. CouponInfo must be set before the form
 * loads. OnLoad calls InitFace, which creates a CouponItemListPanel, docks it into ccItemList, and
 * then calls InitData. InitData turns each coupon field into label text, falling back to the
 * designer's placeholder texts where a value is absent, and passes the item list to the panel.
 * SetEnabled then shows or hides the item list area according to the coupon's type and apply rule.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon
{
    using Microsoft.WinControls;
    using Microsoft.WinControls.Base;
    using Microsoft.WinControls.Default;
    using Microsoft.WinControls.Default.KeyBoard;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SysBase;
    using Evmetor.Client.WinApps.POS.SysBase.Com;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmUsageRule : FlatMaskBase
    {
        public FrmMain mainForm;
        public FrmMemberCouponProcessor processor;
        private Label label1;
        private Panel bannerWork;
        /// <summary>
        /// Backing field for CouponInfo; InitData reads through both the property and this field,
        /// so they always hold the same object.
        /// </summary>
        private MemberCoupon _couponInfo;
        /// <summary>
        /// Stays null until InitFace runs during OnLoad.
        /// </summary>
        public CouponItemListPanel couponItemListPanel;
        private bool m_isBinded;
        private bool m_isRefundMode;
        private Color m_cellDefaultForeColor = Color.FromArgb(0x47, 0x47, 0x47);
        private Panel ccBaseInfo;
        private Label labelCouponNo;
        private Label labelCouponNoValue;
        public Panel ccItemList;
        private Label lblMinimumCharge;
        private Label txtMinimumCharge;
        private Label lblEveryoneLimitGet;
        private Label txtEveryoneLimitGet;
        private Label lblSuperpositionUse;
        private Label txtSuperpositionUse;
        private Label lblIsTotdayUse;
        private Label txtIsTotdayUse;
        private Label lblUseIllustrate;
        private Label txtUseIllustrate;
        private Label lblApplyToBranch;
        private Label txtApplyToBranch;
        private Label lblApplyToItem;
        private Label txtApplyToItem;
        private Label lblCouponName;
        private Label txtCouponName;
        private Label lblCouponType;
        private Label txtCouponType;
        private Label lblValidDate;
        private Label txtValidDate;
        private Label lblUsableType;
        private Label txtUsableType;
        private Label lblCouponValue;
        private Label txtCouponValue;

        public FrmUsageRule()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult to Cancel closes the form when it is shown modally.
        /// </summary>
        private void frm_keyUp(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            if (keyCode == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The item list is hidden when the coupon has no item restriction or is a dish coupon,
        /// because a dish coupon names its item in txtApplyToItem instead. CouponInfo is read
        /// without a null check.
        /// </summary>
        public void SetEnabled()
        {
            if ((this.CouponInfo.ApplyCommodity == ECouponApplyType.None) || (this.CouponInfo.CouponType == ECouponType.Dish))
            {
                this.ccItemList.Visible = false;
            }
            else
            {
                this.ccItemList.Visible = true;
            }
            GC.Collect();
        }

        /// <summary>
        /// The icon argument is not used; only the keyboard gets the default style.
        /// </summary>
        public void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard)
        {
            SysUIAssistor.SetDefaultKeyboardStyle(_keyBoard as KeyBoardDefault, true);
        }

        private bool keyBoard_keyPress(KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            bool flag = false;
            if (_keyCode == "enter")
            {
                string name = _keyboard.LinkControl.Name;
            }
            return flag;
        }

        private void InitData()
        {
            if (this.CouponInfo != null)
            {
                string str2;
                // A negative MiniConsume means no minimum; zero or more is formatted, e.g. 50
                // gives "消费满50元有效".
                if (this.CouponInfo.MiniConsume < 0M)
                {
                    this.txtMinimumCharge.Text = "不限";
                }
                else
                {
                    this.txtMinimumCharge.Text = string.Format("消费满{0}元有效", this.CouponInfo.MiniConsume.ToString());
                }
                this.labelCouponNoValue.Text = this.CouponInfo.CouponNo;
                // Same convention for the per-person limit: a negative value means unlimited, e.g.
                // 2 gives "每人限领2份".
                if (this.CouponInfo.LimitCollar < 0)
                {
                    this.txtEveryoneLimitGet.Text = "不限";
                }
                else
                {
                    this.txtEveryoneLimitGet.Text = string.Format("每人限领{0}份", this.CouponInfo.LimitCollar.ToString());
                }
                if (this._couponInfo.CouponType == ECouponType.Dish)
                {
                    // A dish coupon takes its item name and face value from the first ItemList
                    // entry. A SpecId of 0 means no spec, so the name appears alone; otherwise the
                    // spec is appended in parentheses. A price of 12.5 shows as "12.50元". With an
                    // empty list, txtCouponValue keeps the designer text "0元".
                    if ((this._couponInfo.ItemList != null) && (this._couponInfo.ItemList.Count > 0))
                    {
                        this.txtApplyToItem.Text = (this._couponInfo.ItemList[0].SpecId == 0L) ? this._couponInfo.ItemList[0].ItemName : (this._couponInfo.ItemList[0].ItemName + "(" + this._couponInfo.ItemList[0].SpecName + ")");
                        this.txtCouponValue.Text = this._couponInfo.ItemList[0].OrignalPrice.ToString(".00") + "元";
                    }
                    else
                    {
                        this.txtApplyToItem.Text = "特定商品可用";
                    }
                }
                else
                {
                    ECouponApplyType applyCommodity = this.CouponInfo.ApplyCommodity;
                    // Apply-type values other than the three named cases fall back to the same
                    // text as None.
                    switch (applyCommodity)
                    {
                        case ECouponApplyType.None:
                            this.txtApplyToItem.Text = "不限商品";
                            break;

                        case ECouponApplyType.CanUse:
                            this.txtApplyToItem.Text = "部分商品可用";
                            break;

                        case ECouponApplyType.CanNotUse:
                            this.txtApplyToItem.Text = "部分商品不可用";
                            break;

                        default:
                            this.txtApplyToItem.Text = "不限商品";
                            break;
                    }
                    decimal? nullable = this._couponInfo.Value;
                    // A null Value is shown as zero.
                    this.txtCouponValue.Text = ((nullable.HasValue ? nullable.GetValueOrDefault() : 0M)).ToString(".00") + "元";
                }
                // Any UsableType other than None is shown with its week, start and end view
                // strings.
                if (this.CouponInfo.UsableType == ECouponUsableType.None)
                {
                    this.txtUsableType.Text = "不限时段";
                }
                else
                {
                    this.txtUsableType.Text = string.Format("指定时段（每周{0}, {1}至{2}）", this.CouponInfo.WeekView, this.CouponInfo.BeginTimeView, this.CouponInfo.EndTimeView);
                }
                // A list holding a single branch with id 0 stands for all stores; any other list
                // shows BranchNames.
                if ((this.CouponInfo.BranchList.Count == 1) && (this.CouponInfo.BranchList[0].BranchId == 0L))
                {
                    this.txtApplyToBranch.Text = "全部门店";
                }
                else
                {
                    this.txtApplyToBranch.Text = this.CouponInfo.BranchNames;
                }
                this.txtCouponName.Text = this.CouponInfo.CouponName;
                this.txtCouponType.Text = (this.CouponInfo.CouponType == ECouponType.Dish) ? "菜品券" : "代金券";
                // For every validity type except LimitTime, the fixed begin and end dates are
                // shown, and a missing date is replaced by today.
                if (this.CouponInfo.ValidityType != ECouponValidType.LimitTime)
                {
                    // The fifth slot is never filled; string.Concat treats a null element as
                    // empty.
                    string[] textArray2 = new string[5];
                    textArray2[0] = "有效期:";
                    DateTime? validBeginDate = this.CouponInfo.ValidBeginDate;
                    textArray2[1] = ((validBeginDate.HasValue ? validBeginDate.GetValueOrDefault() : DateTime.Now)).ToString("yyyy-MM-dd");
                    textArray2[2] = " 至 ";
                    validBeginDate = this.CouponInfo.ValidEndDate;
                    textArray2[3] = ((validBeginDate.HasValue ? validBeginDate.GetValueOrDefault() : DateTime.Now)).ToString("yyyy-MM-dd");
                    str2 = string.Concat(textArray2);
                }
                else
                {
                    // For LimitTime, the range runs from CreateTime to CreateTime plus ValidDay
                    // days. For example, ValidDay 30 ends 30 days after creation, and a null
                    // ValidDay makes both ends the creation date.
                    str2 = "有效期:" + this.CouponInfo.CreateTime.ToString("yyyy-MM-dd") + " 至 " + this.CouponInfo.CreateTime.AddDays((double) (this.CouponInfo.ValidDay.HasValue ? this.CouponInfo.ValidDay.Value : 0)).ToString("yyyy-MM-dd");
                }
                this.txtValidDate.Text = str2;
                this.txtSuperpositionUse.Text = this.CouponInfo.IsDoubleUse ? "是" : "否";
                this.txtIsTotdayUse.Text = this.CouponInfo.IsTotdayUse ? "是" : "否";
                this.txtUseIllustrate.Text = (this.CouponInfo.UseText != null) ? this.CouponInfo.UseText : "无";
                // The panel is filled only when items exist, so an empty or null list leaves it
                // blank.
                if ((this.CouponInfo.ItemList != null) && (this.CouponInfo.ItemList.Count > 0))
                {
                    this.couponItemListPanel.ShowData(this.CouponInfo.ItemList);
                }
            }
            this.SetEnabled();
        }

        /// <summary>
        /// The panel must be created and added before InitData runs, because InitData calls
        /// ShowData on it.
        /// </summary>
        private void InitFace()
        {
            CouponItemListPanel listPanel = this.couponItemListPanel = new CouponItemListPanel(this) {
                Dock = DockStyle.Fill,
                BackColor = Color.White
            };
            this.ccItemList.Controls.Add((Control) listPanel);
            this.InitData();
            this.SetEnabled();
        }

        /// <summary>
        /// Because base.OnActivated is not called, the Activated event is not raised for this form.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }

        /// <summary>
        /// base.OnLoad raises Load before InitFace runs, so Load handlers still see the designer's
        /// placeholder texts.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }

        /// <summary>
        /// Setting this does not refresh the labels; the values are read only once, during OnLoad.
        /// </summary>
        public MemberCoupon CouponInfo
        {
            get
            {
                return this._couponInfo;
            }
            set
            {
                this._couponInfo = value;
            }
        }

        /// <summary>
        /// Read-only here; only m_isRefundMode supplies its value.
        /// </summary>
        public bool IsRefundMode
        {
            get
            {
                return this.m_isRefundMode;
            }
        }
    }
}
