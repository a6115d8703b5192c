namespace EVMETOR.AutoOrder.UCControl
{
    partial class UCMemberPay
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponentPart2()
        {
            //
            // btnTicket12
            //
            this.btnTicket12.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket12.MyUpText = "满200.00用";
            this.btnTicket12.MyUpTextMenu = false;
            this.btnTicket12.MyUpTextPos = false;
            this.btnTicket12.MyUpTextPosAlignment = "1";
            this.btnTicket12.Name = "btnTicket12";
            this.btnTicket12.NumValue = null;
            this.btnTicket12.PDTableText = null;
            this.btnTicket12.Radius = 6;
            this.btnTicket12.Selected = false;
            this.btnTicket12.Size = new System.Drawing.Size(187, 75);
            this.btnTicket12.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket12.StrValue = null;
            this.btnTicket12.TabIndex = 17;
            this.btnTicket12.TableText = null;
            this.btnTicket12.TabStop = false;
            this.btnTicket12.Tag1 = null;
            this.btnTicket12.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket12.Visible = false;
            // 
            // btnTicket17
            // 
            this.btnTicket17.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket17.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket17.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket17.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket17.CoExist = false;
            this.btnTicket17.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket17.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket17.FocusChanged = true;
            this.btnTicket17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket17.ImageRenbenor = null;
            this.btnTicket17.ImageOpen = null;
            this.btnTicket17.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket17.ImageTextSpacing = 0;
            this.btnTicket17.IsBorderShow = false;
            this.btnTicket17.IsBorderSplit = false;
            this.btnTicket17.IsDirection = false;
            this.btnTicket17.IsDrawBorder = false;
            this.btnTicket17.IsGrass = false;
            this.btnTicket17.IsLocked = false;
            this.btnTicket17.IsOpenUpFont = true;
            this.btnTicket17.IsPDTable = false;
            this.btnTicket17.IsShowNum = false;
            this.btnTicket17.IsShowPrint = false;
            this.btnTicket17.IsShowStr = false;
            this.btnTicket17.IsSumTable = false;
            this.btnTicket17.Location = new System.Drawing.Point(10, 730);
            this.btnTicket17.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket17.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket17.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket17.MyText = "11元";
            this.btnTicket17.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket17.MyUpText = "满200.00用";
            this.btnTicket17.MyUpTextMenu = false;
            this.btnTicket17.MyUpTextPos = false;
            this.btnTicket17.MyUpTextPosAlignment = "1";
            this.btnTicket17.Name = "btnTicket17";
            this.btnTicket17.NumValue = null;
            this.btnTicket17.PDTableText = null;
            this.btnTicket17.Radius = 6;
            this.btnTicket17.Selected = false;
            this.btnTicket17.Size = new System.Drawing.Size(186, 75);
            this.btnTicket17.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket17.StrValue = null;
            this.btnTicket17.TabIndex = 15;
            this.btnTicket17.TableText = null;
            this.btnTicket17.TabStop = false;
            this.btnTicket17.Tag1 = null;
            this.btnTicket17.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket17.Visible = false;
            // 
            // btnTicket18
            // 
            this.btnTicket18.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket18.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket18.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket18.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket18.CoExist = false;
            this.btnTicket18.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket18.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket18.FocusChanged = true;
            this.btnTicket18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket18.ImageRenbenor = null;
            this.btnTicket18.ImageOpen = null;
            this.btnTicket18.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket18.ImageTextSpacing = 0;
            this.btnTicket18.IsBorderShow = false;
            this.btnTicket18.IsBorderSplit = false;
            this.btnTicket18.IsDirection = false;
            this.btnTicket18.IsDrawBorder = false;
            this.btnTicket18.IsGrass = false;
            this.btnTicket18.IsLocked = false;
            this.btnTicket18.IsOpenUpFont = true;
            this.btnTicket18.IsPDTable = false;
            this.btnTicket18.IsShowNum = false;
            this.btnTicket18.IsShowPrint = false;
            this.btnTicket18.IsShowStr = false;
            this.btnTicket18.IsSumTable = false;
            this.btnTicket18.Location = new System.Drawing.Point(216, 730);
            this.btnTicket18.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket18.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket18.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket18.MyText = "11元";
            this.btnTicket18.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket18.MyUpText = "满200.00用";
            this.btnTicket18.MyUpTextMenu = false;
            this.btnTicket18.MyUpTextPos = false;
            this.btnTicket18.MyUpTextPosAlignment = "1";
            this.btnTicket18.Name = "btnTicket18";
            this.btnTicket18.NumValue = null;
            this.btnTicket18.PDTableText = null;
            this.btnTicket18.Radius = 6;
            this.btnTicket18.Selected = false;
            this.btnTicket18.Size = new System.Drawing.Size(187, 75);
            this.btnTicket18.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket18.StrValue = null;
            this.btnTicket18.TabIndex = 15;
            this.btnTicket18.TableText = null;
            this.btnTicket18.TabStop = false;
            this.btnTicket18.Tag1 = null;
            this.btnTicket18.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket18.Visible = false;
            // 
            // btnTicket13
            // 
            this.btnTicket13.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket13.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket13.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket13.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket13.CoExist = false;
            this.btnTicket13.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket13.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket13.FocusChanged = true;
            this.btnTicket13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket13.ImageRenbenor = null;
            this.btnTicket13.ImageOpen = null;
            this.btnTicket13.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket13.ImageTextSpacing = 0;
            this.btnTicket13.IsBorderShow = false;
            this.btnTicket13.IsBorderSplit = false;
            this.btnTicket13.IsDirection = false;
            this.btnTicket13.IsDrawBorder = false;
            this.btnTicket13.IsGrass = false;
            this.btnTicket13.IsLocked = false;
            this.btnTicket13.IsOpenUpFont = true;
            this.btnTicket13.IsPDTable = false;
            this.btnTicket13.IsShowNum = false;
            this.btnTicket13.IsShowPrint = false;
            this.btnTicket13.IsShowStr = false;
            this.btnTicket13.IsSumTable = false;
            this.btnTicket13.Location = new System.Drawing.Point(10, 560);
            this.btnTicket13.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket13.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket13.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket13.MyText = "13元";
            this.btnTicket13.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket13.MyUpText = "满200.00用";
            this.btnTicket13.MyUpTextMenu = false;
            this.btnTicket13.MyUpTextPos = false;
            this.btnTicket13.MyUpTextPosAlignment = "1";
            this.btnTicket13.Name = "btnTicket13";
            this.btnTicket13.NumValue = null;
            this.btnTicket13.PDTableText = null;
            this.btnTicket13.Radius = 6;
            this.btnTicket13.Selected = false;
            this.btnTicket13.Size = new System.Drawing.Size(186, 75);
            this.btnTicket13.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket13.StrValue = null;
            this.btnTicket13.TabIndex = 15;
            this.btnTicket13.TableText = null;
            this.btnTicket13.TabStop = false;
            this.btnTicket13.Tag1 = null;
            this.btnTicket13.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket13.Visible = false;
            // 
            // btnTicket14
            // 
            this.btnTicket14.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket14.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket14.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket14.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket14.CoExist = false;
            this.btnTicket14.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket14.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket14.FocusChanged = true;
            this.btnTicket14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket14.ImageRenbenor = null;
            this.btnTicket14.ImageOpen = null;
            this.btnTicket14.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket14.ImageTextSpacing = 0;
            this.btnTicket14.IsBorderShow = false;
            this.btnTicket14.IsBorderSplit = false;
            this.btnTicket14.IsDirection = false;
            this.btnTicket14.IsDrawBorder = false;
            this.btnTicket14.IsGrass = false;
            this.btnTicket14.IsLocked = false;
            this.btnTicket14.IsOpenUpFont = true;
            this.btnTicket14.IsPDTable = false;
            this.btnTicket14.IsShowNum = false;
            this.btnTicket14.IsShowPrint = false;
            this.btnTicket14.IsShowStr = false;
            this.btnTicket14.IsSumTable = false;
            this.btnTicket14.Location = new System.Drawing.Point(216, 560);
            this.btnTicket14.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket14.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket14.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket14.MyText = "11元";
            this.btnTicket14.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket14.MyUpText = "满200.00用";
            this.btnTicket14.MyUpTextMenu = false;
            this.btnTicket14.MyUpTextPos = false;
            this.btnTicket14.MyUpTextPosAlignment = "1";
            this.btnTicket14.Name = "btnTicket14";
            this.btnTicket14.NumValue = null;
            this.btnTicket14.PDTableText = null;
            this.btnTicket14.Radius = 6;
            this.btnTicket14.Selected = false;
            this.btnTicket14.Size = new System.Drawing.Size(187, 75);
            this.btnTicket14.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket14.StrValue = null;
            this.btnTicket14.TabIndex = 15;
            this.btnTicket14.TableText = null;
            this.btnTicket14.TabStop = false;
            this.btnTicket14.Tag1 = null;
            this.btnTicket14.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket14.Visible = false;
            // 
            // btnTicket15
            // 
            this.btnTicket15.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket15.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket15.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket15.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket15.CoExist = false;
            this.btnTicket15.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket15.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket15.FocusChanged = true;
            this.btnTicket15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket15.ImageRenbenor = null;
            this.btnTicket15.ImageOpen = null;
            this.btnTicket15.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket15.ImageTextSpacing = 0;
            this.btnTicket15.IsBorderShow = false;
            this.btnTicket15.IsBorderSplit = false;
            this.btnTicket15.IsDirection = false;
            this.btnTicket15.IsDrawBorder = false;
            this.btnTicket15.IsGrass = false;
            this.btnTicket15.IsLocked = false;
            this.btnTicket15.IsOpenUpFont = true;
            this.btnTicket15.IsPDTable = false;
            this.btnTicket15.IsShowNum = false;
            this.btnTicket15.IsShowPrint = false;
            this.btnTicket15.IsShowStr = false;
            this.btnTicket15.IsSumTable = false;
            this.btnTicket15.Location = new System.Drawing.Point(10, 645);
            this.btnTicket15.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket15.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket15.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket15.MyText = "11元";
            this.btnTicket15.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket15.MyUpText = "满200.00用";
            this.btnTicket15.MyUpTextMenu = false;
            this.btnTicket15.MyUpTextPos = false;
            this.btnTicket15.MyUpTextPosAlignment = "1";
            this.btnTicket15.Name = "btnTicket15";
            this.btnTicket15.NumValue = null;
            this.btnTicket15.PDTableText = null;
            this.btnTicket15.Radius = 6;
            this.btnTicket15.Selected = false;
            this.btnTicket15.Size = new System.Drawing.Size(186, 75);
            this.btnTicket15.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket15.StrValue = null;
            this.btnTicket15.TabIndex = 15;
            this.btnTicket15.TableText = null;
            this.btnTicket15.TabStop = false;
            this.btnTicket15.Tag1 = null;
            this.btnTicket15.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket15.Visible = false;
            // 
            // btnTicket16
            // 
            this.btnTicket16.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket16.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket16.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket16.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket16.CoExist = false;
            this.btnTicket16.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket16.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket16.FocusChanged = true;
            this.btnTicket16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket16.ImageRenbenor = null;
            this.btnTicket16.ImageOpen = null;
            this.btnTicket16.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket16.ImageTextSpacing = 0;
            this.btnTicket16.IsBorderShow = false;
            this.btnTicket16.IsBorderSplit = false;
            this.btnTicket16.IsDirection = false;
            this.btnTicket16.IsDrawBorder = false;
            this.btnTicket16.IsGrass = false;
            this.btnTicket16.IsLocked = false;
            this.btnTicket16.IsOpenUpFont = true;
            this.btnTicket16.IsPDTable = false;
            this.btnTicket16.IsShowNum = false;
            this.btnTicket16.IsShowPrint = false;
            this.btnTicket16.IsShowStr = false;
            this.btnTicket16.IsSumTable = false;
            this.btnTicket16.Location = new System.Drawing.Point(216, 645);
            this.btnTicket16.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket16.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket16.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket16.MyText = "14元";
            this.btnTicket16.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket16.MyUpText = "满200.00用";
            this.btnTicket16.MyUpTextMenu = false;
            this.btnTicket16.MyUpTextPos = false;
            this.btnTicket16.MyUpTextPosAlignment = "1";
            this.btnTicket16.Name = "btnTicket16";
            this.btnTicket16.NumValue = null;
            this.btnTicket16.PDTableText = null;
            this.btnTicket16.Radius = 6;
            this.btnTicket16.Selected = false;
            this.btnTicket16.Size = new System.Drawing.Size(187, 75);
            this.btnTicket16.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket16.StrValue = null;
            this.btnTicket16.TabIndex = 15;
            this.btnTicket16.TableText = null;
            this.btnTicket16.TabStop = false;
            this.btnTicket16.Tag1 = null;
            this.btnTicket16.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket16.Visible = false;
            // 
            // btnTicket19
            // 
            this.btnTicket19.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket19.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket19.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket19.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket19.CoExist = false;
            this.btnTicket19.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket19.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket19.FocusChanged = true;
            this.btnTicket19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket19.ImageRenbenor = null;
            this.btnTicket19.ImageOpen = null;
            this.btnTicket19.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket19.ImageTextSpacing = 0;
            this.btnTicket19.IsBorderShow = false;
            this.btnTicket19.IsBorderSplit = false;
            this.btnTicket19.IsDirection = false;
            this.btnTicket19.IsDrawBorder = false;
            this.btnTicket19.IsGrass = false;
            this.btnTicket19.IsLocked = false;
            this.btnTicket19.IsOpenUpFont = true;
            this.btnTicket19.IsPDTable = false;
            this.btnTicket19.IsShowNum = false;
            this.btnTicket19.IsShowPrint = false;
            this.btnTicket19.IsShowStr = false;
            this.btnTicket19.IsSumTable = false;
            this.btnTicket19.Location = new System.Drawing.Point(10, 815);
            this.btnTicket19.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket19.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket19.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket19.MyText = "11元";
            this.btnTicket19.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket19.MyUpText = "满200.00用";
            this.btnTicket19.MyUpTextMenu = false;
            this.btnTicket19.MyUpTextPos = false;
            this.btnTicket19.MyUpTextPosAlignment = "1";
            this.btnTicket19.Name = "btnTicket19";
            this.btnTicket19.NumValue = null;
            this.btnTicket19.PDTableText = null;
            this.btnTicket19.Radius = 6;
            this.btnTicket19.Selected = false;
            this.btnTicket19.Size = new System.Drawing.Size(186, 75);
            this.btnTicket19.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket19.StrValue = null;
            this.btnTicket19.TabIndex = 15;
            this.btnTicket19.TableText = null;
            this.btnTicket19.TabStop = false;
            this.btnTicket19.Tag1 = null;
            this.btnTicket19.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket19.Visible = false;
            // 
            // btnTicket20
            // 
            this.btnTicket20.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket20.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket20.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket20.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket20.CoExist = false;
            this.btnTicket20.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket20.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket20.FocusChanged = true;
            this.btnTicket20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket20.ImageRenbenor = null;
            this.btnTicket20.ImageOpen = null;
            this.btnTicket20.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket20.ImageTextSpacing = 0;
            this.btnTicket20.IsBorderShow = false;
            this.btnTicket20.IsBorderSplit = false;
            this.btnTicket20.IsDirection = false;
            this.btnTicket20.IsDrawBorder = false;
            this.btnTicket20.IsGrass = false;
            this.btnTicket20.IsLocked = false;
            this.btnTicket20.IsOpenUpFont = true;
            this.btnTicket20.IsPDTable = false;
            this.btnTicket20.IsShowNum = false;
            this.btnTicket20.IsShowPrint = false;
            this.btnTicket20.IsShowStr = false;
            this.btnTicket20.IsSumTable = false;
            this.btnTicket20.Location = new System.Drawing.Point(216, 815);
            this.btnTicket20.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket20.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket20.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket20.MyText = "11元";
            this.btnTicket20.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket20.MyUpText = "满200.00用";
            this.btnTicket20.MyUpTextMenu = false;
            this.btnTicket20.MyUpTextPos = false;
            this.btnTicket20.MyUpTextPosAlignment = "1";
            this.btnTicket20.Name = "btnTicket20";
            this.btnTicket20.NumValue = null;
            this.btnTicket20.PDTableText = null;
            this.btnTicket20.Radius = 6;
            this.btnTicket20.Selected = false;
            this.btnTicket20.Size = new System.Drawing.Size(187, 75);
            this.btnTicket20.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket20.StrValue = null;
            this.btnTicket20.TabIndex = 15;
            this.btnTicket20.TableText = null;
            this.btnTicket20.TabStop = false;
            this.btnTicket20.Tag1 = null;
            this.btnTicket20.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket20.Visible = false;
            // 
            // btnTicket21
            // 
            this.btnTicket21.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket21.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket21.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket21.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket21.CoExist = false;
            this.btnTicket21.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket21.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket21.FocusChanged = true;
            this.btnTicket21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket21.ImageRenbenor = null;
            this.btnTicket21.ImageOpen = null;
            this.btnTicket21.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket21.ImageTextSpacing = 0;
            this.btnTicket21.IsBorderShow = false;
            this.btnTicket21.IsBorderSplit = false;
            this.btnTicket21.IsDirection = false;
            this.btnTicket21.IsDrawBorder = false;
            this.btnTicket21.IsGrass = false;
            this.btnTicket21.IsLocked = false;
            this.btnTicket21.IsOpenUpFont = true;
            this.btnTicket21.IsPDTable = false;
            this.btnTicket21.IsShowNum = false;
            this.btnTicket21.IsShowPrint = false;
            this.btnTicket21.IsShowStr = false;
            this.btnTicket21.IsSumTable = false;
            this.btnTicket21.Location = new System.Drawing.Point(10, 900);
            this.btnTicket21.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket21.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket21.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket21.MyText = "11元";
            this.btnTicket21.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket21.MyUpText = "满200.00用";
            this.btnTicket21.MyUpTextMenu = false;
            this.btnTicket21.MyUpTextPos = false;
            this.btnTicket21.MyUpTextPosAlignment = "1";
            this.btnTicket21.Name = "btnTicket21";
            this.btnTicket21.NumValue = null;
            this.btnTicket21.PDTableText = null;
            this.btnTicket21.Radius = 6;
            this.btnTicket21.Selected = false;
            this.btnTicket21.Size = new System.Drawing.Size(186, 75);
            this.btnTicket21.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket21.StrValue = null;
            this.btnTicket21.TabIndex = 15;
            this.btnTicket21.TableText = null;
            this.btnTicket21.TabStop = false;
            this.btnTicket21.Tag1 = null;
            this.btnTicket21.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket21.Visible = false;
            // 
            // btnTicket22
            // 
            this.btnTicket22.BackColor = System.Drawing.Color.Transparent;
            this.btnTicket22.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
            this.btnTicket22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTicket22.BaseColor = System.Drawing.Color.Empty;
            this.btnTicket22.BeginColor = System.Drawing.Color.Empty;
            this.btnTicket22.CoExist = false;
            this.btnTicket22.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.ImageAndText;
            this.btnTicket22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicket22.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket22.FocusChanged = true;
            this.btnTicket22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicket22.ImageRenbenor = null;
            this.btnTicket22.ImageOpen = null;
            this.btnTicket22.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicket22.ImageTextSpacing = 0;
            this.btnTicket22.IsBorderShow = false;
            this.btnTicket22.IsBorderSplit = false;
            this.btnTicket22.IsDirection = false;
            this.btnTicket22.IsDrawBorder = false;
            this.btnTicket22.IsGrass = false;
            this.btnTicket22.IsLocked = false;
            this.btnTicket22.IsOpenUpFont = true;
            this.btnTicket22.IsPDTable = false;
            this.btnTicket22.IsShowNum = false;
            this.btnTicket22.IsShowPrint = false;
            this.btnTicket22.IsShowStr = false;
            this.btnTicket22.IsSumTable = false;
            this.btnTicket22.Location = new System.Drawing.Point(216, 900);
            this.btnTicket22.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnTicket22.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicket22.MyForeColor = System.Drawing.Color.Red;
            this.btnTicket22.MyText = "<         >";
            this.btnTicket22.MyUpForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(132)))), ((int)(((byte)(52)))));
            this.btnTicket22.MyUpTextMenu = false;
            this.btnTicket22.MyUpTextPos = false;
            this.btnTicket22.MyUpTextPosAlignment = "1";
            this.btnTicket22.Name = "btnTicket22";
            this.btnTicket22.NumValue = null;
            this.btnTicket22.PDTableText = null;
            this.btnTicket22.Radius = 6;
            this.btnTicket22.Selected = false;
            this.btnTicket22.Size = new System.Drawing.Size(187, 75);
            this.btnTicket22.SplitColor = System.Drawing.Color.Empty;
            this.btnTicket22.StrValue = null;
            this.btnTicket22.TabIndex = 15;
            this.btnTicket22.TableText = null;
            this.btnTicket22.TabStop = false;
            this.btnTicket22.Tag1 = null;
            this.btnTicket22.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicket22.Visible = false;
            // 
            // pnlDescription
            // 
            this.tlpElecItems.SetColumnSpan(this.pnlDescription, 2);
            this.pnlDescription.Controls.Add(this.txtDescription);
            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescription.Location = new System.Drawing.Point(3, 978);
            this.pnlDescription.Name = "pnlDescription";
            this.tlpElecItems.SetRowSpan(this.pnlDescription, 2);
            this.pnlDescription.Size = new System.Drawing.Size(407, 125);
            this.pnlDescription.TabIndex = 18;
            // 
            // txtDescription
            // 
            this.txtDescription.BorderColor = System.Drawing.Color.Transparent;
            this.txtDescription.ClearButtonClickWidth = 40;
            this.txtDescription.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtDescription.ClearButtonOffsetX = -12;
            this.txtDescription.ClearButtonOffsetY = -1;
            this.txtDescription.ClearButtonSize = 12;
            this.txtDescription.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txtDescription.DecimalPlaces = 0;
            this.txtDescription.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtDescription.ForeColor = System.Drawing.Color.Blue;
            this.txtDescription.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtDescription.IsAutoModifyEmptyToZero = true;
            this.txtDescription.IsInputOnlyInputChinese = false;
            this.txtDescription.IsOnlyInputNumeric = false;
            this.txtDescription.IsSelectTextWhenEnter = true;
            this.txtDescription.IsShowClearButton = false;
            this.txtDescription.IsShowZero = false;
            this.txtDescription.IsTrimTailZero = false;
            this.txtDescription.KeyBoardIcon = null;
            this.txtDescription.Location = new System.Drawing.Point(63, 7);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDescription.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtDescription.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Padding = new System.Windows.Forms.Padding(2, 47, 3, 47);
            this.txtDescription.Radius = 16;
            this.txtDescription.Size = new System.Drawing.Size(337, 110);
            this.txtDescription.TabIndex = 6;
            this.txtDescription.Tail = null;
            this.txtDescription.TailOffsetX = 0;
            this.txtDescription.TailOffsetY = 0;
            this.txtDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblDescription.ForeColor = System.Drawing.Color.Blue;
            this.lblDescription.Location = new System.Drawing.Point(7, 7);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(51, 20);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "说明：";
            this.lblDescription.Visible = false;
            // 
            // pnlCheckout
            // 
            this.pnlCheckout.Controls.Add(this.tableLayoutPanel5);
            this.pnlCheckout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCheckout.Location = new System.Drawing.Point(0, 1416);
            this.pnlCheckout.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCheckout.Name = "pnlCheckout";
            this.pnlCheckout.Size = new System.Drawing.Size(1074, 80);
            this.pnlCheckout.TabIndex = 5;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel5.Controls.Add(this.btnCheckout, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnExit, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1074, 80);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(164)))), ((int)(((byte)(44)))));
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 25F, System.Drawing.FontStyle.Bold);
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(751, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(323, 80);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pnlDue
            // 
            this.pnlDue.Controls.Add(this.lblDue);
            this.pnlDue.Controls.Add(this.label6);
            this.pnlDue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDue.Location = new System.Drawing.Point(0, 53);
            this.pnlDue.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDue.Name = "pnlDue";
            this.pnlDue.Size = new System.Drawing.Size(459, 54);
            this.pnlDue.TabIndex = 0;
            // 
            // lblDue
            // 
            this.lblDue.AutoSize = true;
            this.lblDue.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.lblDue.ForeColor = System.Drawing.Color.Teal;
            this.lblDue.Location = new System.Drawing.Point(152, 9);
            this.lblDue.Name = "lblDue";
            this.lblDue.Size = new System.Drawing.Size(83, 40);
            this.lblDue.TabIndex = 1;
            this.lblDue.Text = "0.00";
            this.lblDue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(31, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 40);
            this.label6.TabIndex = 2;
            this.label6.Text = "实收:";
            // 
            // lblYH
            // 
            this.lblYH.AutoSize = true;
            this.lblYH.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.lblYH.Location = new System.Drawing.Point(163, 7);
            this.lblYH.Name = "lblYH";
            this.lblYH.Size = new System.Drawing.Size(83, 40);
            this.lblYH.TabIndex = 0;
            this.lblYH.Text = "0.00";
            this.lblYH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlYH
            // 
            this.pnlYH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(164)))), ((int)(((byte)(44)))));
            this.pnlYH.Controls.Add(this.lblYH);
            this.pnlYH.Controls.Add(this.label2);
            this.pnlYH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlYH.Location = new System.Drawing.Point(459, 0);
            this.pnlYH.Margin = new System.Windows.Forms.Padding(0);
            this.pnlYH.Name = "pnlYH";
            this.pnlYH.Size = new System.Drawing.Size(459, 53);
            this.pnlYH.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(38, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 40);
            this.label2.TabIndex = 0;
            this.label2.Text = "优惠:";
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.lblCost.ForeColor = System.Drawing.Color.Teal;
            this.lblCost.Location = new System.Drawing.Point(152, 7);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(83, 40);
            this.lblCost.TabIndex = 0;
            this.lblCost.Text = "0.00";
            this.lblCost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(31, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "应收:";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(164)))), ((int)(((byte)(44)))));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.pnlCost, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlYH, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlDue, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.pnlPaid, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(918, 107);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // pnlCost
            // 
            this.pnlCost.Controls.Add(this.lblCost);
            this.pnlCost.Controls.Add(this.label1);
            this.pnlCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCost.Location = new System.Drawing.Point(0, 0);
            this.pnlCost.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCost.Name = "pnlCost";
            this.pnlCost.Size = new System.Drawing.Size(459, 53);
            this.pnlCost.TabIndex = 0;
            // 
            // pnlPaid
            // 
            this.pnlPaid.Controls.Add(this.lblPaid);
            this.pnlPaid.Controls.Add(this.label8);
            this.pnlPaid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPaid.Location = new System.Drawing.Point(459, 53);
            this.pnlPaid.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPaid.Name = "pnlPaid";
            this.pnlPaid.Size = new System.Drawing.Size(459, 54);
            this.pnlPaid.TabIndex = 1;
            // 
            // lblPaid
            // 
            this.lblPaid.AutoSize = true;
            this.lblPaid.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.lblPaid.ForeColor = System.Drawing.Color.Teal;
            this.lblPaid.Location = new System.Drawing.Point(163, 9);
            this.lblPaid.Name = "lblPaid";
            this.lblPaid.Size = new System.Drawing.Size(83, 40);
            this.lblPaid.TabIndex = 1;
            this.lblPaid.Text = "0.00";
            this.lblPaid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(38, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 40);
            this.label8.TabIndex = 2;
            this.label8.Text = "已收:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(209)))), ((int)(((byte)(121)))));
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Location = new System.Drawing.Point(73, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(918, 107);
            this.panel1.TabIndex = 0;
            // 
            // lblCardId
            // 
            this.lblCardId.AutoSize = true;
            this.lblCardId.Font = new System.Drawing.Font("微软雅黑", 20.25F);
            this.lblCardId.Location = new System.Drawing.Point(575, 20);
            this.lblCardId.Name = "lblCardId";
            this.lblCardId.Size = new System.Drawing.Size(51, 35);
            this.lblCardId.TabIndex = 1;
            this.lblCardId.Text = "ID:";
            // 
            // lblMemberName
            // 
            this.lblMemberName.AutoSize = true;
            this.lblMemberName.Font = new System.Drawing.Font("微软雅黑", 20.25F);
            this.lblMemberName.Location = new System.Drawing.Point(108, 20);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(103, 35);
            this.lblMemberName.TabIndex = 1;
            this.lblMemberName.Text = "会员名:";
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(153)))));
            this.pnlTop.Controls.Add(this.lblCardId);
            this.pnlTop.Controls.Add(this.lblMemberName);
            this.pnlTop.Controls.Add(this.panel1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1074, 200);
            this.pnlTop.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1074F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlMiddle, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlList, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlCheckout, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1074, 1496);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.pnlMiddle.Controls.Add(this.panel2);
            this.pnlMiddle.Controls.Add(this.label7);
            this.pnlMiddle.Controls.Add(this.label4);
            this.pnlMiddle.Controls.Add(this.lblPoint);
            this.pnlMiddle.Controls.Add(this.lblYE);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 200);
            this.pnlMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(1074, 80);
            this.pnlMiddle.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Location = new System.Drawing.Point(514, 22);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 45);
            this.panel2.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.Location = new System.Drawing.Point(639, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 21);
            this.label7.TabIndex = 0;
            this.label7.Text = "我的积分";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Location = new System.Drawing.Point(298, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "我的余额";
            // 
            // lblPoint
            // 
            this.lblPoint.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.lblPoint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblPoint.Location = new System.Drawing.Point(610, 9);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(131, 31);
            this.lblPoint.TabIndex = 0;
            this.lblPoint.Text = "0.00";
            this.lblPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblYE
            // 
            this.lblYE.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.lblYE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(190)))), ((int)(((byte)(87)))));
            this.lblYE.Location = new System.Drawing.Point(271, 9);
            this.lblYE.Name = "lblYE";
            this.lblYE.Size = new System.Drawing.Size(131, 31);
            this.lblYE.TabIndex = 0;
            this.lblYE.Text = "0.00";
            this.lblYE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlList.Controls.Add(this.tlpList);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(15, 295);
            this.pnlList.Margin = new System.Windows.Forms.Padding(15);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(1044, 1106);
            this.pnlList.TabIndex = 2;
            // 
            // tlpList
            // 
            this.tlpList.ColumnCount = 2;
            this.tlpList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 631F));
            this.tlpList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpList.Controls.Add(this.panel4, 0, 0);
            this.tlpList.Controls.Add(this.panel5, 1, 0);
            this.tlpList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpList.Location = new System.Drawing.Point(0, 0);
            this.tlpList.Margin = new System.Windows.Forms.Padding(15);
            this.tlpList.Name = "tlpList";
            this.tlpList.RowCount = 1;
            this.tlpList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpList.Size = new System.Drawing.Size(1044, 1106);
            this.tlpList.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.panel4.Controls.Add(this.tlpDishTicketItems);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(616, 1106);
            this.panel4.TabIndex = 0;
            // 
            // tlpDishTicketItems
            // 
            this.tlpDishTicketItems.ColumnCount = 6;
            this.tlpDishTicketItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpDishTicketItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpDishTicketItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpDishTicketItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpDishTicketItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpDishTicketItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpDishTicketItems.Controls.Add(this.pnlDishTicketTitle, 0, 0);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplitBottom, 0, 12);
            this.tlpDishTicketItems.Controls.Add(this.pnlDishTicketYH, 0, 13);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit4, 4, 2);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType1, 0, 1);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish1, 2, 1);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit2, 4, 1);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit6, 4, 3);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit8, 4, 4);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit10, 4, 5);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit12, 4, 6);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit14, 4, 7);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit16, 4, 8);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit18, 4, 9);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit20, 4, 10);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit22, 4, 11);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit5, 1, 3);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit7, 1, 4);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit11, 1, 6);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit9, 1, 5);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit15, 1, 8);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit13, 1, 7);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit17, 1, 9);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit19, 1, 10);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit21, 1, 11);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish3, 2, 2);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish5, 2, 3);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish7, 2, 4);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish9, 2, 5);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish11, 2, 6);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish13, 2, 7);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish15, 2, 8);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish17, 2, 9);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish19, 2, 10);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish21, 2, 11);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType3, 0, 2);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType5, 0, 3);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType7, 0, 4);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType9, 0, 5);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType11, 0, 6);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType13, 0, 7);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType15, 0, 8);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType17, 0, 9);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType19, 0, 10);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType21, 0, 11);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType2, 3, 1);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType4, 3, 2);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType6, 3, 3);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType8, 3, 4);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType10, 3, 5);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType12, 3, 6);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType14, 3, 7);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType16, 3, 8);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType18, 3, 9);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType20, 3, 10);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketType22, 3, 11);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish2, 5, 1);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish4, 5, 2);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish6, 5, 3);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish8, 5, 4);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish10, 5, 5);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish12, 5, 6);
        }
        #endregion
    }
}
