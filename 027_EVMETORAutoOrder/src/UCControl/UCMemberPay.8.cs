using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Hardware;
using EVMETOR.Win;
using EVMETOR.Win.Controls;


namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCMemberPay : UserControl
    {
        #region 事件区..End

        #region 消费方式选择(无人机方式下)..End
        /// <summary>
        /// Wired to Load at the end of InitializeComponentPart5, so it runs once, after every
        /// control has been configured.
        /// </summary>
        private void UCMemberPay_Load(object sender, EventArgs e)
        {
            // IsChooseNP sets only the visibility of the label and the four selector buttons;
            // their Enabled and Selected state is left to the click handlers.
            if (this.IsChooseNP)
            {
                lblNP.Visible = true;
                btnMealTime.Visible = true;
                btnOrderWay.Visible = true;
                btnDiningType.Visible = true;
                btnTableNumber.Visible = true;
            }
            else
            {
                lblNP.Visible = false;
                btnMealTime.Visible = false;
                btnOrderWay.Visible = false;
                btnDiningType.Visible = false;
                btnTableNumber.Visible = false;
            }
        }
        private void btnMealTime_ClickEx(object sender, EventArgs e)
        {
            // The early return makes a second tap on an already selected button do nothing, so the
            // reset below runs only when the selection changes.
            if (btnMealTime.Selected == false)
                btnMealTime.Selected = true;
            else
                return;
            // Meal time, order way and dining type act as one radio group: selecting one clears
            // the other two.
            btnOrderWay.Selected = false;
            btnDiningType.Selected = false;

            // The cached MealTimeType decides whether dining type and table number are usable; any
            // value other than 1 or 2 leaves both as they were.
            switch (EVMETORCache.RestInfo.MealTimeType)
            {
                case 1://正餐选项
                    btnDiningType.Enabled = false;
                    btnTableNumber.Enabled = false;
                    btnDiningType.Selected = false;
                    btnTableNumber.Selected = false;
                    break;
                // Value 2 enables both and preselects dining type, leaving table number for the
                // guest to pick.
                case 2://正餐选项
                    btnDiningType.Enabled = true;
                    btnTableNumber.Enabled = true;
                    btnDiningType.Selected = true;
                    btnTableNumber.Selected = false;
                    break;
                default:
                    break;
            }
        }
        private void btnOrderWay_ClickEx(object sender, EventArgs e)
        {
            if (btnOrderWay.Selected == false)
                btnOrderWay.Selected = true;
            else
                return;
            btnMealTime.Selected = false;
            btnDiningType.Selected = false;

            // Order way always disables and clears dining type and table number, whatever
            // MealTimeType holds.
            btnDiningType.Enabled = false;
            btnTableNumber.Enabled = false;
            btnDiningType.Selected = false;
            btnTableNumber.Selected = false;

        }
        private void btnDiningType_ClickEx(object sender, EventArgs e)
        {
            if (btnDiningType.Selected == false)
                btnDiningType.Selected = true;
            else
                return;
            btnMealTime.Selected = false;
            btnOrderWay.Selected = false;

            // Uses the same MealTimeType rules as the meal time handler.
            switch (EVMETORCache.RestInfo.MealTimeType)
            {
                case 1://正餐选项
                    btnDiningType.Enabled = false;
                    btnTableNumber.Enabled = false;
                    btnDiningType.Selected = false;
                    btnTableNumber.Selected = false;
                    break;
                case 2://正餐选项
                    btnDiningType.Enabled = true;
                    btnTableNumber.Enabled = true;
                    btnDiningType.Selected = true;
                    btnTableNumber.Selected = false;
                    break;
                default:
                    break;
            }


        }
        private void btnTableNumber_ClickEx(object sender, EventArgs e)
        {

        }
        #endregion

        #region 菜品券..Begin
        public void btnTicketDishTurnPage_ClickEx(object sender, EventArgs e)
        {

        }
        public void btnTicketDishClick_ClickEx(object sender, EventArgs e)
        {

        }
        #endregion

        #region 电子券..Begin
        public void btnTicketClick_ClickEx(object sender, EventArgs e)
        {

        }
        #endregion

        #region 右边操作区..Begin
        private void ucNumberBoard1_ClickEx(object sender, EventArgs e)
        {

        }

        private void btnNumberReset_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #region "优惠方式" 单选区..Begin

        /// <summary>
        ///银行积分支付
        /// </summary>
        private void btnBankIntegratedPay_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 优惠方式
        /// </summary>
        private void btnDircount_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #region "支付方式" 单选区..Begin

        /// <summary>
        /// 现金支付
        /// </summary>
        private void btnCash_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 银行卡..End
        /// </summary> 
        private void btnBankCardPay_ClickEx(object sender, EventArgs e)
        {

        }
        private void ucBankCardPay_ClickSubwayCard(object sender, EventArgs eventArgs)
        {

        }

        /// <summary>
        /// 手机银行支付
        /// </summary>
        private void btnPhonePay_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 支付宝付款
        /// </summary>
        private void btnAlipay_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 微信付款
        /// </summary>
        private void btnWxPay_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #region "消费由谁出" 单选区..Begin

        /// <summary>
        /// 我请客 
        /// </summary>
        private void btnMyInvitation_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 单位出
        /// </summary>
        private void btnCompanyPay_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #endregion

        #region 方法区..Begin
      
        #endregion

        #region 变量区..Begin

        #endregion

        #region 组件初始化
        /// <summary>
        /// Coupon buttons start hidden and are stacked 85 px apart: 75 px height plus a 10 px top
        /// margin, so a row at y 815 is followed by one at 900. The EndInit and ResumeLayout calls
        /// at the end apply the deferred layout, so property settings must come before them.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMemberPay));
            this.btnTicketType20.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketType20.ImageRenbenor = null;
            this.btnTicketType20.ImageOpen = null;
            this.btnTicketType20.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketType20.ImageTextSpacing = 0;
            this.btnTicketType20.IsBorderShow = false;
            this.btnTicketType20.IsBorderSplit = false;
            this.btnTicketType20.IsDirection = false;
            this.btnTicketType20.IsDrawBorder = false;
            this.btnTicketType20.IsGrass = false;
            this.btnTicketType20.IsLocked = false;
            this.btnTicketType20.IsPDTable = false;
            this.btnTicketType20.IsShowNum = false;
            this.btnTicketType20.IsShowPrint = false;
            this.btnTicketType20.IsShowStr = false;
            this.btnTicketType20.IsSumTable = false;
            this.btnTicketType20.Location = new System.Drawing.Point(316, 815);
            this.btnTicketType20.Margin = new System.Windows.Forms.Padding(8, 10, 0, 0);
            this.btnTicketType20.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicketType20.MyForeColor = System.Drawing.Color.White;
            this.btnTicketType20.MyText = "折让券";
            this.btnTicketType20.MyUpTextMenu = false;
            this.btnTicketType20.MyUpTextPos = true;
            this.btnTicketType20.Name = "btnTicketType20";
            this.btnTicketType20.NumValue = null;
            this.btnTicketType20.PDTableText = null;
            this.btnTicketType20.Radius = 6;
            this.btnTicketType20.Selected = false;
            this.btnTicketType20.Size = new System.Drawing.Size(92, 75);
            this.btnTicketType20.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketType20.StrValue = null;
            this.btnTicketType20.TabIndex = 14;
            this.btnTicketType20.TableText = null;
            this.btnTicketType20.TabStop = false;
            this.btnTicketType20.Tag1 = null;
            this.btnTicketType20.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnTicketType20.Visible = false;
            // 
            // btnTicketType22
            // 
            this.btnTicketType22.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketType22.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_left;
            this.btnTicketType22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketType22.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketType22.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketType22.CoExist = false;
            this.btnTicketType22.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketType22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketType22.DownFont = new System.Drawing.Font("微软雅黑", 14F);
            this.btnTicketType22.FocusChanged = true;
            this.btnTicketType22.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketType22.ImageRenbenor = null;
            this.btnTicketType22.ImageOpen = null;
            this.btnTicketType22.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketType22.ImageTextSpacing = 0;
            this.btnTicketType22.IsBorderShow = false;
            this.btnTicketType22.IsBorderSplit = false;
            this.btnTicketType22.IsDirection = false;
            this.btnTicketType22.IsDrawBorder = false;
            this.btnTicketType22.IsGrass = false;
            this.btnTicketType22.IsLocked = false;
            this.btnTicketType22.IsPDTable = false;
            this.btnTicketType22.IsShowNum = false;
            this.btnTicketType22.IsShowPrint = false;
            this.btnTicketType22.IsShowStr = false;
            this.btnTicketType22.IsSumTable = false;
            this.btnTicketType22.Location = new System.Drawing.Point(316, 900);
            this.btnTicketType22.Margin = new System.Windows.Forms.Padding(8, 10, 0, 0);
            this.btnTicketType22.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicketType22.MyForeColor = System.Drawing.Color.White;
            this.btnTicketType22.MyText = "折让券";
            this.btnTicketType22.MyUpTextMenu = false;
            this.btnTicketType22.MyUpTextPos = true;
            this.btnTicketType22.Name = "btnTicketType22";
            this.btnTicketType22.NumValue = null;
            this.btnTicketType22.PDTableText = null;
            this.btnTicketType22.Radius = 6;
            this.btnTicketType22.Selected = false;
            this.btnTicketType22.Size = new System.Drawing.Size(92, 75);
            this.btnTicketType22.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketType22.StrValue = null;
            this.btnTicketType22.TabIndex = 14;
            this.btnTicketType22.TableText = null;
            this.btnTicketType22.TabStop = false;
            this.btnTicketType22.Tag1 = null;
            this.btnTicketType22.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnTicketType22.Visible = false;
            // 
            // btnTicketDish2
            // 
            this.btnTicketDish2.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish2.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish2.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish2.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish2.CoExist = false;
            this.btnTicketDish2.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish2.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish2.FocusChanged = true;
            this.btnTicketDish2.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish2.ImageRenbenor = null;
            this.btnTicketDish2.ImageOpen = null;
            this.btnTicketDish2.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish2.ImageTextSpacing = 0;
            this.btnTicketDish2.IsBorderShow = false;
            this.btnTicketDish2.IsBorderSplit = false;
            this.btnTicketDish2.IsDirection = false;
            this.btnTicketDish2.IsDrawBorder = false;
            this.btnTicketDish2.IsGrass = false;
            this.btnTicketDish2.IsLocked = false;
            this.btnTicketDish2.IsOpenUpFont = true;
            this.btnTicketDish2.IsPDTable = false;
            this.btnTicketDish2.IsShowNum = false;
            this.btnTicketDish2.IsShowPrint = false;
            this.btnTicketDish2.IsShowStr = false;
            this.btnTicketDish2.IsSumTable = false;
            this.btnTicketDish2.Location = new System.Drawing.Point(416, 50);
            this.btnTicketDish2.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish2.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish2.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish2.MyText = "红烧茄子";
            this.btnTicketDish2.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish2.MyUpText = "优惠10元";
            this.btnTicketDish2.MyUpTextMenu = false;
            this.btnTicketDish2.MyUpTextPos = false;
            this.btnTicketDish2.MyUpTextPosAlignment = "1";
            this.btnTicketDish2.Name = "btnTicketDish2";
            this.btnTicketDish2.NumValue = null;
            this.btnTicketDish2.PDTableText = null;
            this.btnTicketDish2.Radius = 6;
            this.btnTicketDish2.Selected = false;
            this.btnTicketDish2.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish2.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish2.StrValue = null;
            this.btnTicketDish2.TabIndex = 14;
            this.btnTicketDish2.TableText = null;
            this.btnTicketDish2.TabStop = false;
            this.btnTicketDish2.Tag1 = null;
            this.btnTicketDish2.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish2.Visible = false;
            // 
            // btnTicketDish4
            // 
            this.btnTicketDish4.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish4.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish4.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish4.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish4.CoExist = false;
            this.btnTicketDish4.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish4.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish4.FocusChanged = true;
            this.btnTicketDish4.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish4.ImageRenbenor = null;
            this.btnTicketDish4.ImageOpen = null;
            this.btnTicketDish4.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish4.ImageTextSpacing = 0;
            this.btnTicketDish4.IsBorderShow = false;
            this.btnTicketDish4.IsBorderSplit = false;
            this.btnTicketDish4.IsDirection = false;
            this.btnTicketDish4.IsDrawBorder = false;
            this.btnTicketDish4.IsGrass = false;
            this.btnTicketDish4.IsLocked = false;
            this.btnTicketDish4.IsOpenUpFont = true;
            this.btnTicketDish4.IsPDTable = false;
            this.btnTicketDish4.IsShowNum = false;
            this.btnTicketDish4.IsShowPrint = false;
            this.btnTicketDish4.IsShowStr = false;
            this.btnTicketDish4.IsSumTable = false;
            this.btnTicketDish4.Location = new System.Drawing.Point(416, 135);
            this.btnTicketDish4.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish4.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish4.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish4.MyText = "红烧茄子";
            this.btnTicketDish4.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish4.MyUpText = "优惠10元";
            this.btnTicketDish4.MyUpTextMenu = false;
            this.btnTicketDish4.MyUpTextPos = false;
            this.btnTicketDish4.MyUpTextPosAlignment = "1";
            this.btnTicketDish4.Name = "btnTicketDish4";
            this.btnTicketDish4.NumValue = null;
            this.btnTicketDish4.PDTableText = null;
            this.btnTicketDish4.Radius = 6;
            this.btnTicketDish4.Selected = false;
            this.btnTicketDish4.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish4.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish4.StrValue = null;
            this.btnTicketDish4.TabIndex = 14;
            this.btnTicketDish4.TableText = null;
            this.btnTicketDish4.TabStop = false;
            this.btnTicketDish4.Tag1 = null;
            this.btnTicketDish4.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish4.Visible = false;
            // 
            // btnTicketDish6
            // 
            this.btnTicketDish6.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish6.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish6.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish6.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish6.CoExist = false;
            this.btnTicketDish6.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish6.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish6.FocusChanged = true;
            this.btnTicketDish6.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish6.ImageRenbenor = null;
            this.btnTicketDish6.ImageOpen = null;
            this.btnTicketDish6.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish6.ImageTextSpacing = 0;
            this.btnTicketDish6.IsBorderShow = false;
            this.btnTicketDish6.IsBorderSplit = false;
            this.btnTicketDish6.IsDirection = false;
            this.btnTicketDish6.IsDrawBorder = false;
            this.btnTicketDish6.IsGrass = false;
            this.btnTicketDish6.IsLocked = false;
            this.btnTicketDish6.IsOpenUpFont = true;
            this.btnTicketDish6.IsPDTable = false;
            this.btnTicketDish6.IsShowNum = false;
            this.btnTicketDish6.IsShowPrint = false;
            this.btnTicketDish6.IsShowStr = false;
            this.btnTicketDish6.IsSumTable = false;
            this.btnTicketDish6.Location = new System.Drawing.Point(416, 220);
            this.btnTicketDish6.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish6.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish6.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish6.MyText = "红烧茄子";
            this.btnTicketDish6.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish6.MyUpText = "优惠10元";
            this.btnTicketDish6.MyUpTextMenu = false;
            this.btnTicketDish6.MyUpTextPos = false;
            this.btnTicketDish6.MyUpTextPosAlignment = "1";
            this.btnTicketDish6.Name = "btnTicketDish6";
            this.btnTicketDish6.NumValue = null;
            this.btnTicketDish6.PDTableText = null;
            this.btnTicketDish6.Radius = 6;
            this.btnTicketDish6.Selected = false;
            this.btnTicketDish6.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish6.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish6.StrValue = null;
            this.btnTicketDish6.TabIndex = 14;
            this.btnTicketDish6.TableText = null;
            this.btnTicketDish6.TabStop = false;
            this.btnTicketDish6.Tag1 = null;
            this.btnTicketDish6.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish6.Visible = false;
            // 
            // btnTicketDish8
            // 
            this.btnTicketDish8.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish8.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish8.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish8.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish8.CoExist = false;
            this.btnTicketDish8.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish8.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish8.FocusChanged = true;
            this.btnTicketDish8.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish8.ImageRenbenor = null;
            this.btnTicketDish8.ImageOpen = null;
            this.btnTicketDish8.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish8.ImageTextSpacing = 0;
            this.btnTicketDish8.IsBorderShow = false;
            this.btnTicketDish8.IsBorderSplit = false;
            this.btnTicketDish8.IsDirection = false;
            this.btnTicketDish8.IsDrawBorder = false;
            this.btnTicketDish8.IsGrass = false;
            this.btnTicketDish8.IsLocked = false;
            this.btnTicketDish8.IsOpenUpFont = true;
            this.btnTicketDish8.IsPDTable = false;
            this.btnTicketDish8.IsShowNum = false;
            this.btnTicketDish8.IsShowPrint = false;
            this.btnTicketDish8.IsShowStr = false;
            this.btnTicketDish8.IsSumTable = false;
            this.btnTicketDish8.Location = new System.Drawing.Point(416, 305);
            this.btnTicketDish8.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish8.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish8.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish8.MyText = "红烧茄子";
            this.btnTicketDish8.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish8.MyUpText = "优惠10元";
            this.btnTicketDish8.MyUpTextMenu = false;
            this.btnTicketDish8.MyUpTextPos = false;
            this.btnTicketDish8.MyUpTextPosAlignment = "1";
            this.btnTicketDish8.Name = "btnTicketDish8";
            this.btnTicketDish8.NumValue = null;
            this.btnTicketDish8.PDTableText = null;
            this.btnTicketDish8.Radius = 6;
            this.btnTicketDish8.Selected = false;
            this.btnTicketDish8.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish8.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish8.StrValue = null;
            this.btnTicketDish8.TabIndex = 14;
            this.btnTicketDish8.TableText = null;
            this.btnTicketDish8.TabStop = false;
            this.btnTicketDish8.Tag1 = null;
            this.btnTicketDish8.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish8.Visible = false;
            // 
            // btnTicketDish10
            // 
            this.btnTicketDish10.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish10.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish10.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish10.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish10.CoExist = false;
            this.btnTicketDish10.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish10.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish10.FocusChanged = true;
            this.btnTicketDish10.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish10.ImageRenbenor = null;
            this.btnTicketDish10.ImageOpen = null;
            this.btnTicketDish10.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish10.ImageTextSpacing = 0;
            this.btnTicketDish10.IsBorderShow = false;
            this.btnTicketDish10.IsBorderSplit = false;
            this.btnTicketDish10.IsDirection = false;
            this.btnTicketDish10.IsDrawBorder = false;
            this.btnTicketDish10.IsGrass = false;
            this.btnTicketDish10.IsLocked = false;
            this.btnTicketDish10.IsOpenUpFont = true;
            this.btnTicketDish10.IsPDTable = false;
            this.btnTicketDish10.IsShowNum = false;
            this.btnTicketDish10.IsShowPrint = false;
            this.btnTicketDish10.IsShowStr = false;
            this.btnTicketDish10.IsSumTable = false;
            this.btnTicketDish10.Location = new System.Drawing.Point(416, 390);
            this.btnTicketDish10.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish10.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish10.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish10.MyText = "红烧茄子";
            this.btnTicketDish10.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish10.MyUpText = "优惠10元";
            this.btnTicketDish10.MyUpTextMenu = false;
            this.btnTicketDish10.MyUpTextPos = false;
            this.btnTicketDish10.MyUpTextPosAlignment = "1";
            this.btnTicketDish10.Name = "btnTicketDish10";
            this.btnTicketDish10.NumValue = null;
            this.btnTicketDish10.PDTableText = null;
            this.btnTicketDish10.Radius = 6;
            this.btnTicketDish10.Selected = false;
            this.btnTicketDish10.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish10.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish10.StrValue = null;
            this.btnTicketDish10.TabIndex = 14;
            this.btnTicketDish10.TableText = null;
            this.btnTicketDish10.TabStop = false;
            this.btnTicketDish10.Tag1 = null;
            this.btnTicketDish10.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish10.Visible = false;
            // 
            // btnTicketDish12
            // 
            this.btnTicketDish12.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish12.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish12.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish12.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish12.CoExist = false;
            this.btnTicketDish12.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish12.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish12.FocusChanged = true;
            this.btnTicketDish12.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish12.ImageRenbenor = null;
            this.btnTicketDish12.ImageOpen = null;
            this.btnTicketDish12.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish12.ImageTextSpacing = 0;
            this.btnTicketDish12.IsBorderShow = false;
            this.btnTicketDish12.IsBorderSplit = false;
            this.btnTicketDish12.IsDirection = false;
            this.btnTicketDish12.IsDrawBorder = false;
            this.btnTicketDish12.IsGrass = false;
            this.btnTicketDish12.IsLocked = false;
            this.btnTicketDish12.IsOpenUpFont = true;
            this.btnTicketDish12.IsPDTable = false;
            this.btnTicketDish12.IsShowNum = false;
            this.btnTicketDish12.IsShowPrint = false;
            this.btnTicketDish12.IsShowStr = false;
            this.btnTicketDish12.IsSumTable = false;
            this.btnTicketDish12.Location = new System.Drawing.Point(416, 475);
            this.btnTicketDish12.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish12.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish12.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish12.MyText = "红烧茄子";
            this.btnTicketDish12.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish12.MyUpText = "优惠10元";
            this.btnTicketDish12.MyUpTextMenu = false;
            this.btnTicketDish12.MyUpTextPos = false;
            this.btnTicketDish12.MyUpTextPosAlignment = "1";
            this.btnTicketDish12.Name = "btnTicketDish12";
            this.btnTicketDish12.NumValue = null;
            this.btnTicketDish12.PDTableText = null;
            this.btnTicketDish12.Radius = 6;
            this.btnTicketDish12.Selected = false;
            this.btnTicketDish12.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish12.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish12.StrValue = null;
            this.btnTicketDish12.TabIndex = 14;
            this.btnTicketDish12.TableText = null;
            this.btnTicketDish12.TabStop = false;
            this.btnTicketDish12.Tag1 = null;
            this.btnTicketDish12.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish12.Visible = false;
            // 
            // btnTicketDish14
            // 
            this.btnTicketDish14.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish14.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish14.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish14.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish14.CoExist = false;
            this.btnTicketDish14.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish14.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish14.FocusChanged = true;
            this.btnTicketDish14.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish14.ImageRenbenor = null;
            this.btnTicketDish14.ImageOpen = null;
            this.btnTicketDish14.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish14.ImageTextSpacing = 0;
            this.btnTicketDish14.IsBorderShow = false;
            this.btnTicketDish14.IsBorderSplit = false;
            this.btnTicketDish14.IsDirection = false;
            this.btnTicketDish14.IsDrawBorder = false;
            this.btnTicketDish14.IsGrass = false;
            this.btnTicketDish14.IsLocked = false;
            this.btnTicketDish14.IsOpenUpFont = true;
            this.btnTicketDish14.IsPDTable = false;
            this.btnTicketDish14.IsShowNum = false;
            this.btnTicketDish14.IsShowPrint = false;
            this.btnTicketDish14.IsShowStr = false;
            this.btnTicketDish14.IsSumTable = false;
            this.btnTicketDish14.Location = new System.Drawing.Point(416, 560);
            this.btnTicketDish14.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish14.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish14.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish14.MyText = "红烧茄子";
            this.btnTicketDish14.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish14.MyUpText = "优惠10元";
            this.btnTicketDish14.MyUpTextMenu = false;
            this.btnTicketDish14.MyUpTextPos = false;
            this.btnTicketDish14.MyUpTextPosAlignment = "1";
            this.btnTicketDish14.Name = "btnTicketDish14";
            this.btnTicketDish14.NumValue = null;
            this.btnTicketDish14.PDTableText = null;
            this.btnTicketDish14.Radius = 6;
            this.btnTicketDish14.Selected = false;
            this.btnTicketDish14.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish14.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish14.StrValue = null;
            this.btnTicketDish14.TabIndex = 14;
            this.btnTicketDish14.TableText = null;
            this.btnTicketDish14.TabStop = false;
            this.btnTicketDish14.Tag1 = null;
            this.btnTicketDish14.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish14.Visible = false;
            // 
            // btnTicketDish16
            // 
            this.btnTicketDish16.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish16.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish16.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish16.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish16.CoExist = false;
            this.btnTicketDish16.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish16.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish16.FocusChanged = true;
            this.btnTicketDish16.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish16.ImageRenbenor = null;
            this.btnTicketDish16.ImageOpen = null;
            this.btnTicketDish16.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish16.ImageTextSpacing = 0;
            this.btnTicketDish16.IsBorderShow = false;
            this.btnTicketDish16.IsBorderSplit = false;
            this.btnTicketDish16.IsDirection = false;
            this.btnTicketDish16.IsDrawBorder = false;
            this.btnTicketDish16.IsGrass = false;
            this.btnTicketDish16.IsLocked = false;
            this.btnTicketDish16.IsOpenUpFont = true;
            this.btnTicketDish16.IsPDTable = false;
            this.btnTicketDish16.IsShowNum = false;
            this.btnTicketDish16.IsShowPrint = false;
            this.btnTicketDish16.IsShowStr = false;
            this.btnTicketDish16.IsSumTable = false;
            this.btnTicketDish16.Location = new System.Drawing.Point(416, 645);
            this.btnTicketDish16.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish16.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish16.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish16.MyText = "红烧茄子";
            this.btnTicketDish16.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish16.MyUpText = "优惠10元";
            this.btnTicketDish16.MyUpTextMenu = false;
            this.btnTicketDish16.MyUpTextPos = false;
            this.btnTicketDish16.MyUpTextPosAlignment = "1";
            this.btnTicketDish16.Name = "btnTicketDish16";
            this.btnTicketDish16.NumValue = null;
            this.btnTicketDish16.PDTableText = null;
            this.btnTicketDish16.Radius = 6;
            this.btnTicketDish16.Selected = false;
            this.btnTicketDish16.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish16.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish16.StrValue = null;
            this.btnTicketDish16.TabIndex = 14;
            this.btnTicketDish16.TableText = null;
            this.btnTicketDish16.TabStop = false;
            this.btnTicketDish16.Tag1 = null;
            this.btnTicketDish16.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish16.Visible = false;
            // 
            // btnTicketDish18
            // 
            this.btnTicketDish18.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish18.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish18.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish18.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish18.CoExist = false;
            this.btnTicketDish18.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish18.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish18.FocusChanged = true;
            this.btnTicketDish18.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish18.ImageRenbenor = null;
            this.btnTicketDish18.ImageOpen = null;
            this.btnTicketDish18.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish18.ImageTextSpacing = 0;
            this.btnTicketDish18.IsBorderShow = false;
            this.btnTicketDish18.IsBorderSplit = false;
            this.btnTicketDish18.IsDirection = false;
            this.btnTicketDish18.IsDrawBorder = false;
            this.btnTicketDish18.IsGrass = false;
            this.btnTicketDish18.IsLocked = false;
            this.btnTicketDish18.IsOpenUpFont = true;
            this.btnTicketDish18.IsPDTable = false;
            this.btnTicketDish18.IsShowNum = false;
            this.btnTicketDish18.IsShowPrint = false;
            this.btnTicketDish18.IsShowStr = false;
            this.btnTicketDish18.IsSumTable = false;
            this.btnTicketDish18.Location = new System.Drawing.Point(416, 730);
            this.btnTicketDish18.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish18.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish18.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish18.MyText = "红烧茄子";
            this.btnTicketDish18.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish18.MyUpText = "优惠10元";
            this.btnTicketDish18.MyUpTextMenu = false;
            this.btnTicketDish18.MyUpTextPos = false;
            this.btnTicketDish18.MyUpTextPosAlignment = "1";
            this.btnTicketDish18.Name = "btnTicketDish18";
            this.btnTicketDish18.NumValue = null;
            this.btnTicketDish18.PDTableText = null;
            this.btnTicketDish18.Radius = 6;
            this.btnTicketDish18.Selected = false;
            this.btnTicketDish18.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish18.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish18.StrValue = null;
            this.btnTicketDish18.TabIndex = 14;
            this.btnTicketDish18.TableText = null;
            this.btnTicketDish18.TabStop = false;
            this.btnTicketDish18.Tag1 = null;
            this.btnTicketDish18.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish18.Visible = false;
            // 
            // btnTicketDish20
            // 
            this.btnTicketDish20.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish20.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish20.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish20.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish20.CoExist = false;
            this.btnTicketDish20.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish20.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish20.FocusChanged = true;
            this.btnTicketDish20.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish20.ImageRenbenor = null;
            this.btnTicketDish20.ImageOpen = null;
            this.btnTicketDish20.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish20.ImageTextSpacing = 0;
            this.btnTicketDish20.IsBorderShow = false;
            this.btnTicketDish20.IsBorderSplit = false;
            this.btnTicketDish20.IsDirection = false;
            this.btnTicketDish20.IsDrawBorder = false;
            this.btnTicketDish20.IsGrass = false;
            this.btnTicketDish20.IsLocked = false;
            this.btnTicketDish20.IsOpenUpFont = true;
            this.btnTicketDish20.IsPDTable = false;
            this.btnTicketDish20.IsShowNum = false;
            this.btnTicketDish20.IsShowPrint = false;
            this.btnTicketDish20.IsShowStr = false;
            this.btnTicketDish20.IsSumTable = false;
            this.btnTicketDish20.Location = new System.Drawing.Point(416, 815);
            this.btnTicketDish20.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish20.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish20.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish20.MyText = "红烧茄子";
            this.btnTicketDish20.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish20.MyUpText = "优惠10元";
            this.btnTicketDish20.MyUpTextMenu = false;
            this.btnTicketDish20.MyUpTextPos = false;
            this.btnTicketDish20.MyUpTextPosAlignment = "1";
            this.btnTicketDish20.Name = "btnTicketDish20";
            this.btnTicketDish20.NumValue = null;
            this.btnTicketDish20.PDTableText = null;
            this.btnTicketDish20.Radius = 6;
            this.btnTicketDish20.Selected = false;
            this.btnTicketDish20.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish20.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish20.StrValue = null;
            this.btnTicketDish20.TabIndex = 14;
            this.btnTicketDish20.TableText = null;
            this.btnTicketDish20.TabStop = false;
            this.btnTicketDish20.Tag1 = null;
            this.btnTicketDish20.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish20.Visible = false;
            // 
            // btnTicketDish22
            // 
            this.btnTicketDish22.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish22.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish22.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish22.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish22.CoExist = false;
            this.btnTicketDish22.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Image;
            this.btnTicketDish22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish22.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish22.FocusChanged = true;
            this.btnTicketDish22.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnTicketDish22.ImageRenbenor = null;
            this.btnTicketDish22.ImageOpen = null;
            this.btnTicketDish22.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish22.ImageTextSpacing = 0;
            this.btnTicketDish22.IsBorderShow = false;
            this.btnTicketDish22.IsBorderSplit = false;
            this.btnTicketDish22.IsDirection = false;
            this.btnTicketDish22.IsDrawBorder = false;
            this.btnTicketDish22.IsGrass = false;
            this.btnTicketDish22.IsLocked = false;
            this.btnTicketDish22.IsOpenUpFont = true;
            this.btnTicketDish22.IsPDTable = false;
            this.btnTicketDish22.IsShowNum = false;
            this.btnTicketDish22.IsShowPrint = false;
            this.btnTicketDish22.IsShowStr = false;
            this.btnTicketDish22.IsSumTable = false;
            this.btnTicketDish22.Location = new System.Drawing.Point(416, 900);
            this.btnTicketDish22.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish22.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish22.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish22.MyText = "红烧茄子红烧茄子红烧茄";
            this.btnTicketDish22.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish22.MyUpText = "优惠10元";
            this.btnTicketDish22.MyUpTextMenu = false;
            this.btnTicketDish22.MyUpTextPos = false;
            this.btnTicketDish22.MyUpTextPosAlignment = "1";
            this.btnTicketDish22.Name = "btnTicketDish22";
            this.btnTicketDish22.NumValue = null;
            this.btnTicketDish22.PDTableText = null;
            this.btnTicketDish22.Radius = 6;
            this.btnTicketDish22.Selected = false;
            this.btnTicketDish22.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish22.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish22.StrValue = null;
            this.btnTicketDish22.TabIndex = 14;
            this.btnTicketDish22.TableText = null;
            this.btnTicketDish22.TabStop = false;
            this.btnTicketDish22.Tag1 = null;
            this.btnTicketDish22.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish22.Visible = false;
            // 
            // pnlSplit3
            // 
            this.pnlSplit3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit3.BackgroundImage")));
            this.pnlSplit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit3.Location = new System.Drawing.Point(100, 135);
            this.pnlSplit3.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit3.Name = "pnlSplit3";
            this.pnlSplit3.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit3.TabIndex = 18;
            this.pnlSplit3.Visible = false;
            // 
            // pnlSplit1
            // 
            this.pnlSplit1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit1.BackgroundImage")));
            this.pnlSplit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit1.Location = new System.Drawing.Point(100, 50);
            this.pnlSplit1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit1.Name = "pnlSplit1";
            this.pnlSplit1.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit1.TabIndex = 18;
            this.pnlSplit1.Visible = false;
            // 
            // UCMemberPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCMemberPay";
            this.Size = new System.Drawing.Size(1074, 1496);
            this.Load += new System.EventHandler(this.UCMemberPay_Load);
            this.pnlDishTicketTitle.ResumeLayout(false);
            this.pnlDishTicketTitle.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tlpElecItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket1)).EndInit();
            this.pnlElecTicketTitle.ResumeLayout(false);
            this.pnlElecTicketTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicket22)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlDescription.PerformLayout();
            this.pnlCheckout.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.pnlDue.ResumeLayout(false);
            this.pnlDue.PerformLayout();
            this.pnlYH.ResumeLayout(false);
            this.pnlYH.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pnlCost.ResumeLayout(false);
            this.pnlCost.PerformLayout();
            this.pnlPaid.ResumeLayout(false);
            this.pnlPaid.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.tlpList.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tlpDishTicketItems.ResumeLayout(false);
            this.pnlDishTicketYH.ResumeLayout(false);
            this.pnlDishTicketYH.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDishTurnPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketType22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTicketDish22)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
