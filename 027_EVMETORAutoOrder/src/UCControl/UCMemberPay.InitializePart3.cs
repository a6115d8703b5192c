namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCMemberPay : System.Windows.Forms.UserControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMemberPay));
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish14, 5, 7);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish16, 5, 8);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish18, 5, 9);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish20, 5, 10);
            this.tlpDishTicketItems.Controls.Add(this.btnTicketDish22, 5, 11);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit3, 1, 2);
            this.tlpDishTicketItems.Controls.Add(this.pnlSplit1, 1, 1);
            this.tlpDishTicketItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDishTicketItems.Location = new System.Drawing.Point(0, 0);
            this.tlpDishTicketItems.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDishTicketItems.Name = "tlpDishTicketItems";
            this.tlpDishTicketItems.RowCount = 14;
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDishTicketItems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpDishTicketItems.Size = new System.Drawing.Size(616, 1106);
            this.tlpDishTicketItems.TabIndex = 0;

            // 
            // pnlSplitBottom
            // 
            this.pnlSplitBottom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlSplitBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.pnlSplitBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpDishTicketItems.SetColumnSpan(this.pnlSplitBottom, 6);
            this.pnlSplitBottom.Location = new System.Drawing.Point(5, 1010);
            this.pnlSplitBottom.Margin = new System.Windows.Forms.Padding(5, 3, 5, 10);
            this.pnlSplitBottom.Name = "pnlSplitBottom";
            this.pnlSplitBottom.Size = new System.Drawing.Size(606, 1);
            this.pnlSplitBottom.TabIndex = 15;

            // 
            // pnlDishTicketYH
            // 
            this.tlpDishTicketItems.SetColumnSpan(this.pnlDishTicketYH, 6);
            this.pnlDishTicketYH.Controls.Add(this.lblYHResult);
            this.pnlDishTicketYH.Controls.Add(this.btnTicketDishTurnPage);
            this.pnlDishTicketYH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDishTicketYH.Location = new System.Drawing.Point(3, 1024);
            this.pnlDishTicketYH.Name = "pnlDishTicketYH";
            this.pnlDishTicketYH.Size = new System.Drawing.Size(610, 79);
            this.pnlDishTicketYH.TabIndex = 16;

            // 
            // lblYHResult
            // 
            this.lblYHResult.AutoSize = true;
            this.lblYHResult.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.lblYHResult.Location = new System.Drawing.Point(20, 26);
            this.lblYHResult.Name = "lblYHResult";
            this.lblYHResult.Size = new System.Drawing.Size(0, 30);
            this.lblYHResult.TabIndex = 0;

            // 
            // btnTicketDishTurnPage
            // 
            this.btnTicketDishTurnPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnTicketDishTurnPage.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDishTurnPage.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.btnTicketDishTurnPage.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(60)))));
            this.btnTicketDishTurnPage.CoExist = false;
            this.btnTicketDishTurnPage.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDishTurnPage.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDishTurnPage.FocusChanged = true;
            this.btnTicketDishTurnPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDishTurnPage.ImageRenbenor = null;
            this.btnTicketDishTurnPage.ImageOpen = null;
            this.btnTicketDishTurnPage.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDishTurnPage.ImageTextSpacing = 0;
            this.btnTicketDishTurnPage.IsBorderShow = false;
            this.btnTicketDishTurnPage.IsBorderSplit = false;
            this.btnTicketDishTurnPage.IsDirection = false;
            this.btnTicketDishTurnPage.IsDrawBorder = false;
            this.btnTicketDishTurnPage.IsGrass = false;
            this.btnTicketDishTurnPage.IsLocked = false;
            this.btnTicketDishTurnPage.IsPDTable = false;
            this.btnTicketDishTurnPage.IsShowNum = false;
            this.btnTicketDishTurnPage.IsShowPrint = false;
            this.btnTicketDishTurnPage.IsShowStr = false;
            this.btnTicketDishTurnPage.IsSumTable = false;
            this.btnTicketDishTurnPage.Location = new System.Drawing.Point(413, 4);
            this.btnTicketDishTurnPage.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
            this.btnTicketDishTurnPage.MyFont = new System.Drawing.Font("微软雅黑", 12.5F, System.Drawing.FontStyle.Bold);
            this.btnTicketDishTurnPage.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDishTurnPage.MyText = "<         >";
            this.btnTicketDishTurnPage.MyUpTextMenu = false;
            this.btnTicketDishTurnPage.MyUpTextPos = true;
            this.btnTicketDishTurnPage.Name = "btnTicketDishTurnPage";
            this.btnTicketDishTurnPage.NumValue = null;
            this.btnTicketDishTurnPage.PDTableText = null;
            this.btnTicketDishTurnPage.Radius = 6;
            this.btnTicketDishTurnPage.Selected = false;
            this.btnTicketDishTurnPage.Size = new System.Drawing.Size(190, 75);
            this.btnTicketDishTurnPage.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDishTurnPage.StrValue = null;
            this.btnTicketDishTurnPage.TabIndex = 14;
            this.btnTicketDishTurnPage.TableText = null;
            this.btnTicketDishTurnPage.TabStop = false;
            this.btnTicketDishTurnPage.Tag1 = null;
            this.btnTicketDishTurnPage.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnTicketDishTurnPage.Visible = false;
            this.btnTicketDishTurnPage.Click += new System.EventHandler(this.btnTicketDishTurnPage_Click);

            // 
            // pnlSplit4
            // 
            this.pnlSplit4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit4.BackgroundImage")));
            this.pnlSplit4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit4.Location = new System.Drawing.Point(408, 135);
            this.pnlSplit4.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit4.Name = "pnlSplit4";
            this.pnlSplit4.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit4.TabIndex = 17;
            this.pnlSplit4.Visible = false;

            // 
            // btnTicketType1
            // 
            this.btnTicketType1.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketType1.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_left;
            this.btnTicketType1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketType1.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketType1.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketType1.CoExist = false;
            this.btnTicketType1.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketType1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketType1.DownFont = new System.Drawing.Font("微软雅黑", 14F);
            this.btnTicketType1.FocusChanged = true;
            this.btnTicketType1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketType1.ImageRenbenor = null;
            this.btnTicketType1.ImageOpen = null;
            this.btnTicketType1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketType1.ImageTextSpacing = 0;
            this.btnTicketType1.IsBorderShow = false;
            this.btnTicketType1.IsBorderSplit = false;
            this.btnTicketType1.IsDirection = false;
            this.btnTicketType1.IsDrawBorder = false;
            this.btnTicketType1.IsGrass = false;
            this.btnTicketType1.IsLocked = false;
            this.btnTicketType1.IsPDTable = false;
            this.btnTicketType1.IsShowNum = false;
            this.btnTicketType1.IsShowPrint = false;
            this.btnTicketType1.IsShowStr = false;
            this.btnTicketType1.IsSumTable = false;
            this.btnTicketType1.Location = new System.Drawing.Point(8, 50);
            this.btnTicketType1.Margin = new System.Windows.Forms.Padding(8, 10, 0, 0);
            this.btnTicketType1.MyFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.btnTicketType1.MyForeColor = System.Drawing.Color.White;
            this.btnTicketType1.MyText = "折让券";
            this.btnTicketType1.MyUpTextMenu = false;
            this.btnTicketType1.MyUpTextPos = true;
            this.btnTicketType1.Name = "btnTicketType1";
            this.btnTicketType1.NumValue = null;
            this.btnTicketType1.PDTableText = null;
            this.btnTicketType1.Radius = 6;
            this.btnTicketType1.Selected = false;
            this.btnTicketType1.Size = new System.Drawing.Size(92, 75);
            this.btnTicketType1.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketType1.StrValue = null;
            this.btnTicketType1.TabIndex = 14;
            this.btnTicketType1.TableText = null;
            this.btnTicketType1.TabStop = false;
            this.btnTicketType1.Tag1 = null;
            this.btnTicketType1.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnTicketType1.Visible = false;

            // 
            // btnTicketDish1
            // 
            this.btnTicketDish1.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish1.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish1.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish1.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish1.CoExist = false;
            this.btnTicketDish1.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish1.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish1.FocusChanged = true;
            this.btnTicketDish1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish1.ImageRenbenor = null;
            this.btnTicketDish1.ImageOpen = null;
            this.btnTicketDish1.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish1.ImageTextSpacing = 0;
            this.btnTicketDish1.IsBorderShow = false;
            this.btnTicketDish1.IsBorderSplit = false;
            this.btnTicketDish1.IsDirection = false;
            this.btnTicketDish1.IsDrawBorder = false;
            this.btnTicketDish1.IsGrass = false;
            this.btnTicketDish1.IsLocked = false;
            this.btnTicketDish1.IsOpenUpFont = true;
            this.btnTicketDish1.IsPDTable = false;
            this.btnTicketDish1.IsShowNum = false;
            this.btnTicketDish1.IsShowPrint = false;
            this.btnTicketDish1.IsShowStr = false;
            this.btnTicketDish1.IsSumTable = false;
            this.btnTicketDish1.Location = new System.Drawing.Point(108, 50);
            this.btnTicketDish1.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish1.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish1.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish1.MyText = "红烧茄子红烧茄子子红红";
            this.btnTicketDish1.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish1.MyUpText = "优惠10元";
            this.btnTicketDish1.MyUpTextMenu = false;
            this.btnTicketDish1.MyUpTextPos = false;
            this.btnTicketDish1.MyUpTextPosAlignment = "1";
            this.btnTicketDish1.Name = "btnTicketDish1";
            this.btnTicketDish1.NumValue = null;
            this.btnTicketDish1.PDTableText = null;
            this.btnTicketDish1.Radius = 6;
            this.btnTicketDish1.Selected = false;
            this.btnTicketDish1.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish1.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish1.StrValue = null;
            this.btnTicketDish1.TabIndex = 14;
            this.btnTicketDish1.TableText = null;
            this.btnTicketDish1.TabStop = false;
            this.btnTicketDish1.Tag1 = null;
            this.btnTicketDish1.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish1.Visible = false;

            // 
            // pnlSplit2
            // 
            this.pnlSplit2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit2.BackgroundImage")));
            this.pnlSplit2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit2.Location = new System.Drawing.Point(408, 50);
            this.pnlSplit2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit2.Name = "pnlSplit2";
            this.pnlSplit2.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit2.TabIndex = 17;
            this.pnlSplit2.Visible = false;

            // 
            // pnlSplit6
            // 
            this.pnlSplit6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit6.BackgroundImage")));
            this.pnlSplit6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit6.Location = new System.Drawing.Point(408, 220);
            this.pnlSplit6.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit6.Name = "pnlSplit6";
            this.pnlSplit6.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit6.TabIndex = 17;
            this.pnlSplit6.Visible = false;

            // 
            // pnlSplit8
            // 
            this.pnlSplit8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit8.BackgroundImage")));
            this.pnlSplit8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit8.Location = new System.Drawing.Point(408, 305);
            this.pnlSplit8.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit8.Name = "pnlSplit8";
            this.pnlSplit8.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit8.TabIndex = 17;
            this.pnlSplit8.Visible = false;

            // 
            // pnlSplit10
            // 
            this.pnlSplit10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit10.BackgroundImage")));
            this.pnlSplit10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit10.Location = new System.Drawing.Point(408, 390);
            this.pnlSplit10.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit10.Name = "pnlSplit10";
            this.pnlSplit10.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit10.TabIndex = 17;
            this.pnlSplit10.Visible = false;

            // 
            // pnlSplit12
            // 
            this.pnlSplit12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit12.BackgroundImage")));
            this.pnlSplit12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit12.Location = new System.Drawing.Point(408, 475);
            this.pnlSplit12.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit12.Name = "pnlSplit12";
            this.pnlSplit12.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit12.TabIndex = 17;
            this.pnlSplit12.Visible = false;

            // 
            // pnlSplit14
            // 
            this.pnlSplit14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit14.BackgroundImage")));
            this.pnlSplit14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit14.Location = new System.Drawing.Point(408, 560);
            this.pnlSplit14.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit14.Name = "pnlSplit14";
            this.pnlSplit14.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit14.TabIndex = 17;
            this.pnlSplit14.Visible = false;

            // 
            // pnlSplit16
            // 
            this.pnlSplit16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit16.BackgroundImage")));
            this.pnlSplit16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit16.Location = new System.Drawing.Point(408, 645);
            this.pnlSplit16.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit16.Name = "pnlSplit16";
            this.pnlSplit16.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit16.TabIndex = 17;
            this.pnlSplit16.Visible = false;

            // 
            // pnlSplit18
            // 
            this.pnlSplit18.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit18.BackgroundImage")));
            this.pnlSplit18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit18.Location = new System.Drawing.Point(408, 730);
            this.pnlSplit18.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit18.Name = "pnlSplit18";
            this.pnlSplit18.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit18.TabIndex = 17;
            this.pnlSplit18.Visible = false;

            // 
            // pnlSplit20
            // 
            this.pnlSplit20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit20.BackgroundImage")));
            this.pnlSplit20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit20.Location = new System.Drawing.Point(408, 815);
            this.pnlSplit20.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit20.Name = "pnlSplit20";
            this.pnlSplit20.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit20.TabIndex = 17;
            this.pnlSplit20.Visible = false;

            // 
            // pnlSplit22
            // 
            this.pnlSplit22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit22.BackgroundImage")));
            this.pnlSplit22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit22.Location = new System.Drawing.Point(408, 900);
            this.pnlSplit22.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit22.Name = "pnlSplit22";
            this.pnlSplit22.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit22.TabIndex = 17;
            this.pnlSplit22.Visible = false;

            // 
            // pnlSplit5
            // 
            this.pnlSplit5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit5.BackgroundImage")));
            this.pnlSplit5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit5.Location = new System.Drawing.Point(100, 220);
            this.pnlSplit5.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit5.Name = "pnlSplit5";
            this.pnlSplit5.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit5.TabIndex = 18;
            this.pnlSplit5.Visible = false;

            // 
            // pnlSplit7
            // 
            this.pnlSplit7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit7.BackgroundImage")));
            this.pnlSplit7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit7.Location = new System.Drawing.Point(100, 305);
            this.pnlSplit7.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit7.Name = "pnlSplit7";
            this.pnlSplit7.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit7.TabIndex = 18;
            this.pnlSplit7.Visible = false;

            // 
            // pnlSplit11
            // 
            this.pnlSplit11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit11.BackgroundImage")));
            this.pnlSplit11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit11.Location = new System.Drawing.Point(100, 475);
            this.pnlSplit11.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit11.Name = "pnlSplit11";
            this.pnlSplit11.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit11.TabIndex = 18;
            this.pnlSplit11.Visible = false;

            // 
            // pnlSplit9
            // 
            this.pnlSplit9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit9.BackgroundImage")));
            this.pnlSplit9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit9.Location = new System.Drawing.Point(100, 390);
            this.pnlSplit9.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit9.Name = "pnlSplit9";
            this.pnlSplit9.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit9.TabIndex = 18;
            this.pnlSplit9.Visible = false;

            // 
            // pnlSplit15
            // 
            this.pnlSplit15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit15.BackgroundImage")));
            this.pnlSplit15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit15.Location = new System.Drawing.Point(100, 645);
            this.pnlSplit15.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit15.Name = "pnlSplit15";
            this.pnlSplit15.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit15.TabIndex = 18;
            this.pnlSplit15.Visible = false;

            // 
            // pnlSplit13
            // 
            this.pnlSplit13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit13.BackgroundImage")));
            this.pnlSplit13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit13.Location = new System.Drawing.Point(100, 560);
            this.pnlSplit13.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit13.Name = "pnlSplit13";
            this.pnlSplit13.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit13.TabIndex = 18;
            this.pnlSplit13.Visible = false;

            // 
            // pnlSplit17
            // 
            this.pnlSplit17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit17.BackgroundImage")));
            this.pnlSplit17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit17.Location = new System.Drawing.Point(100, 730);
            this.pnlSplit17.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit17.Name = "pnlSplit17";
            this.pnlSplit17.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit17.TabIndex = 18;
            this.pnlSplit17.Visible = false;

            // 
            // pnlSplit19
            // 
            this.pnlSplit19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit19.BackgroundImage")));
            this.pnlSplit19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit19.Location = new System.Drawing.Point(100, 815);
            this.pnlSplit19.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit19.Name = "pnlSplit19";
            this.pnlSplit19.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit19.TabIndex = 18;
            this.pnlSplit19.Visible = false;

            // 
            // pnlSplit21
            // 
            this.pnlSplit21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplit21.BackgroundImage")));
            this.pnlSplit21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplit21.Location = new System.Drawing.Point(100, 900);
            this.pnlSplit21.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlSplit21.Name = "pnlSplit21";
            this.pnlSplit21.Size = new System.Drawing.Size(8, 75);
            this.pnlSplit21.TabIndex = 18;
            this.pnlSplit21.Visible = false;

            // 
            // btnTicketDish3
            // 
            this.btnTicketDish3.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish3.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish3.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish3.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish3.CoExist = false;
            this.btnTicketDish3.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish3.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish3.FocusChanged = true;
            this.btnTicketDish3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish3.ImageRenbenor = null;
            this.btnTicketDish3.ImageOpen = null;
            this.btnTicketDish3.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish3.ImageTextSpacing = 0;
            this.btnTicketDish3.IsBorderShow = false;
            this.btnTicketDish3.IsBorderSplit = false;
            this.btnTicketDish3.IsDirection = false;
            this.btnTicketDish3.IsDrawBorder = false;
            this.btnTicketDish3.IsGrass = false;
            this.btnTicketDish3.IsLocked = false;
            this.btnTicketDish3.IsOpenUpFont = true;
            this.btnTicketDish3.IsPDTable = false;
            this.btnTicketDish3.IsShowNum = false;
            this.btnTicketDish3.IsShowPrint = false;
            this.btnTicketDish3.IsShowStr = false;
            this.btnTicketDish3.IsSumTable = false;
            this.btnTicketDish3.Location = new System.Drawing.Point(108, 135);
            this.btnTicketDish3.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish3.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish3.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish3.MyText = "红烧茄子";
            this.btnTicketDish3.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish3.MyUpText = "优惠10元";
            this.btnTicketDish3.MyUpTextMenu = false;
            this.btnTicketDish3.MyUpTextPos = false;
            this.btnTicketDish3.MyUpTextPosAlignment = "1";
            this.btnTicketDish3.Name = "btnTicketDish3";
            this.btnTicketDish3.NumValue = null;
            this.btnTicketDish3.PDTableText = null;
            this.btnTicketDish3.Radius = 6;
            this.btnTicketDish3.Selected = false;
            this.btnTicketDish3.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish3.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish3.StrValue = null;
            this.btnTicketDish3.TabIndex = 14;
            this.btnTicketDish3.TableText = null;
            this.btnTicketDish3.TabStop = false;
            this.btnTicketDish3.Tag1 = null;
            this.btnTicketDish3.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish3.Visible = false;

            // 
            // btnTicketDish5
            // 
            this.btnTicketDish5.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish5.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish5.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish5.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish5.CoExist = false;
            this.btnTicketDish5.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish5.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish5.FocusChanged = true;
            this.btnTicketDish5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish5.ImageRenbenor = null;
            this.btnTicketDish5.ImageOpen = null;
            this.btnTicketDish5.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish5.ImageTextSpacing = 0;
            this.btnTicketDish5.IsBorderShow = false;
            this.btnTicketDish5.IsBorderSplit = false;
            this.btnTicketDish5.IsDirection = false;
            this.btnTicketDish5.IsDrawBorder = false;
            this.btnTicketDish5.IsGrass = false;
            this.btnTicketDish5.IsLocked = false;
            this.btnTicketDish5.IsOpenUpFont = true;
            this.btnTicketDish5.IsPDTable = false;
            this.btnTicketDish5.IsShowNum = false;
            this.btnTicketDish5.IsShowPrint = false;
            this.btnTicketDish5.IsShowStr = false;
            this.btnTicketDish5.IsSumTable = false;
            this.btnTicketDish5.Location = new System.Drawing.Point(108, 220);
            this.btnTicketDish5.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish5.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish5.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish5.MyText = "红烧茄子";
            this.btnTicketDish5.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish5.MyUpText = "优惠10元";
            this.btnTicketDish5.MyUpTextMenu = false;
            this.btnTicketDish5.MyUpTextPos = false;
            this.btnTicketDish5.MyUpTextPosAlignment = "1";
            this.btnTicketDish5.Name = "btnTicketDish5";
            this.btnTicketDish5.NumValue = null;
            this.btnTicketDish5.PDTableText = null;
            this.btnTicketDish5.Radius = 6;
            this.btnTicketDish5.Selected = false;
            this.btnTicketDish5.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish5.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish5.StrValue = null;
            this.btnTicketDish5.TabIndex = 14;
            this.btnTicketDish5.TableText = null;
            this.btnTicketDish5.TabStop = false;
            this.btnTicketDish5.Tag1 = null;
            this.btnTicketDish5.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish5.Visible = false;

            // 
            // btnTicketDish7
            // 
            this.btnTicketDish7.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish7.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish7.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish7.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish7.CoExist = false;
            this.btnTicketDish7.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish7.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish7.FocusChanged = true;
            this.btnTicketDish7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish7.ImageRenbenor = null;
            this.btnTicketDish7.ImageOpen = null;
            this.btnTicketDish7.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish7.ImageTextSpacing = 0;
            this.btnTicketDish7.IsBorderShow = false;
            this.btnTicketDish7.IsBorderSplit = false;
            this.btnTicketDish7.IsDirection = false;
            this.btnTicketDish7.IsDrawBorder = false;
            this.btnTicketDish7.IsGrass = false;
            this.btnTicketDish7.IsLocked = false;
            this.btnTicketDish7.IsOpenUpFont = true;
            this.btnTicketDish7.IsPDTable = false;
            this.btnTicketDish7.IsShowNum = false;
            this.btnTicketDish7.IsShowPrint = false;
            this.btnTicketDish7.IsShowStr = false;
            this.btnTicketDish7.IsSumTable = false;
            this.btnTicketDish7.Location = new System.Drawing.Point(108, 305);
            this.btnTicketDish7.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish7.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish7.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish7.MyText = "红烧茄子";
            this.btnTicketDish7.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish7.MyUpText = "优惠10元";
            this.btnTicketDish7.MyUpTextMenu = false;
            this.btnTicketDish7.MyUpTextPos = false;
            this.btnTicketDish7.MyUpTextPosAlignment = "1";
            this.btnTicketDish7.Name = "btnTicketDish7";
            this.btnTicketDish7.NumValue = null;
            this.btnTicketDish7.PDTableText = null;
            this.btnTicketDish7.Radius = 6;
            this.btnTicketDish7.Selected = false;
            this.btnTicketDish7.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish7.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish7.StrValue = null;
            this.btnTicketDish7.TabIndex = 14;
            this.btnTicketDish7.TableText = null;
            this.btnTicketDish7.TabStop = false;
            this.btnTicketDish7.Tag1 = null;
            this.btnTicketDish7.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish7.Visible = false;

            // 
            // btnTicketDish9
            // 
            this.btnTicketDish9.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish9.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish9.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish9.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish9.CoExist = false;
            this.btnTicketDish9.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish9.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish9.FocusChanged = true;
            this.btnTicketDish9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish9.ImageRenbenor = null;
            this.btnTicketDish9.ImageOpen = null;
            this.btnTicketDish9.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish9.ImageTextSpacing = 0;
            this.btnTicketDish9.IsBorderShow = false;
            this.btnTicketDish9.IsBorderSplit = false;
            this.btnTicketDish9.IsDirection = false;
            this.btnTicketDish9.IsDrawBorder = false;
            this.btnTicketDish9.IsGrass = false;
            this.btnTicketDish9.IsLocked = false;
            this.btnTicketDish9.IsOpenUpFont = true;
            this.btnTicketDish9.IsPDTable = false;
            this.btnTicketDish9.IsShowNum = false;
            this.btnTicketDish9.IsShowPrint = false;
            this.btnTicketDish9.IsShowStr = false;
            this.btnTicketDish9.IsSumTable = false;
            this.btnTicketDish9.Location = new System.Drawing.Point(108, 390);
            this.btnTicketDish9.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish9.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish9.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish9.MyText = "红烧茄子";
            this.btnTicketDish9.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish9.MyUpText = "优惠10元";
            this.btnTicketDish9.MyUpTextMenu = false;
            this.btnTicketDish9.MyUpTextPos = false;
            this.btnTicketDish9.MyUpTextPosAlignment = "1";
            this.btnTicketDish9.Name = "btnTicketDish9";
            this.btnTicketDish9.NumValue = null;
            this.btnTicketDish9.PDTableText = null;
            this.btnTicketDish9.Radius = 6;
            this.btnTicketDish9.Selected = false;
            this.btnTicketDish9.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish9.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish9.StrValue = null;
            this.btnTicketDish9.TabIndex = 14;
            this.btnTicketDish9.TableText = null;
            this.btnTicketDish9.TabStop = false;
            this.btnTicketDish9.Tag1 = null;
            this.btnTicketDish9.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish9.Visible = false;

            // 
            // btnTicketDish11
            // 
            this.btnTicketDish11.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish11.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish11.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish11.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish11.CoExist = false;
            this.btnTicketDish11.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish11.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish11.FocusChanged = true;
            this.btnTicketDish11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish11.ImageRenbenor = null;
            this.btnTicketDish11.ImageOpen = null;
            this.btnTicketDish11.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish11.ImageTextSpacing = 0;
            this.btnTicketDish11.IsBorderShow = false;
            this.btnTicketDish11.IsBorderSplit = false;
            this.btnTicketDish11.IsDirection = false;
            this.btnTicketDish11.IsDrawBorder = false;
            this.btnTicketDish11.IsGrass = false;
            this.btnTicketDish11.IsLocked = false;
            this.btnTicketDish11.IsOpenUpFont = true;
            this.btnTicketDish11.IsPDTable = false;
            this.btnTicketDish11.IsShowNum = false;
            this.btnTicketDish11.IsShowPrint = false;
            this.btnTicketDish11.IsShowStr = false;
            this.btnTicketDish11.IsSumTable = false;
            this.btnTicketDish11.Location = new System.Drawing.Point(108, 475);
            this.btnTicketDish11.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish11.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish11.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish11.MyText = "红烧茄子";
            this.btnTicketDish11.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish11.MyUpText = "优惠10元";
            this.btnTicketDish11.MyUpTextMenu = false;
            this.btnTicketDish11.MyUpTextPos = false;
            this.btnTicketDish11.MyUpTextPosAlignment = "1";
            this.btnTicketDish11.Name = "btnTicketDish11";
            this.btnTicketDish11.NumValue = null;
            this.btnTicketDish11.PDTableText = null;
            this.btnTicketDish11.Radius = 6;
            this.btnTicketDish11.Selected = false;
            this.btnTicketDish11.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish11.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish11.StrValue = null;
            this.btnTicketDish11.TabIndex = 14;
            this.btnTicketDish11.TableText = null;
            this.btnTicketDish11.TabStop = false;
            this.btnTicketDish11.Tag1 = null;
            this.btnTicketDish11.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish11.Visible = false;

            // 
            // btnTicketDish13
            // 
            this.btnTicketDish13.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish13.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish13.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish13.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish13.CoExist = false;
            this.btnTicketDish13.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish13.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish13.FocusChanged = true;
            this.btnTicketDish13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish13.ImageRenbenor = null;
            this.btnTicketDish13.ImageOpen = null;
            this.btnTicketDish13.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish13.ImageTextSpacing = 0;
            this.btnTicketDish13.IsBorderShow = false;
            this.btnTicketDish13.IsBorderSplit = false;
            this.btnTicketDish13.IsDirection = false;
            this.btnTicketDish13.IsDrawBorder = false;
            this.btnTicketDish13.IsGrass = false;
            this.btnTicketDish13.IsLocked = false;
            this.btnTicketDish13.IsOpenUpFont = true;
            this.btnTicketDish13.IsPDTable = false;
            this.btnTicketDish13.IsShowNum = false;
            this.btnTicketDish13.IsShowPrint = false;
            this.btnTicketDish13.IsShowStr = false;
            this.btnTicketDish13.IsSumTable = false;
            this.btnTicketDish13.Location = new System.Drawing.Point(108, 560);
            this.btnTicketDish13.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish13.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish13.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish13.MyText = "红烧茄子";
            this.btnTicketDish13.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish13.MyUpText = "优惠10元";
            this.btnTicketDish13.MyUpTextMenu = false;
            this.btnTicketDish13.MyUpTextPos = false;
            this.btnTicketDish13.MyUpTextPosAlignment = "1";
            this.btnTicketDish13.Name = "btnTicketDish13";
            this.btnTicketDish13.NumValue = null;
            this.btnTicketDish13.PDTableText = null;
            this.btnTicketDish13.Radius = 6;
            this.btnTicketDish13.Selected = false;
            this.btnTicketDish13.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish13.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish13.StrValue = null;
            this.btnTicketDish13.TabIndex = 14;
            this.btnTicketDish13.TableText = null;
            this.btnTicketDish13.TabStop = false;
            this.btnTicketDish13.Tag1 = null;
            this.btnTicketDish13.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish13.Visible = false;

            // 
            // btnTicketDish15
            // 
            this.btnTicketDish15.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish15.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish15.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish15.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish15.CoExist = false;
            this.btnTicketDish15.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish15.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish15.FocusChanged = true;
            this.btnTicketDish15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish15.ImageRenbenor = null;
            this.btnTicketDish15.ImageOpen = null;
            this.btnTicketDish15.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish15.ImageTextSpacing = 0;
            this.btnTicketDish15.IsBorderShow = false;
            this.btnTicketDish15.IsBorderSplit = false;
            this.btnTicketDish15.IsDirection = false;
            this.btnTicketDish15.IsDrawBorder = false;
            this.btnTicketDish15.IsGrass = false;
            this.btnTicketDish15.IsLocked = false;
            this.btnTicketDish15.IsOpenUpFont = true;
            this.btnTicketDish15.IsPDTable = false;
            this.btnTicketDish15.IsShowNum = false;
            this.btnTicketDish15.IsShowPrint = false;
            this.btnTicketDish15.IsShowStr = false;
            this.btnTicketDish15.IsSumTable = false;
            this.btnTicketDish15.Location = new System.Drawing.Point(108, 645);
            this.btnTicketDish15.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish15.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish15.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish15.MyText = "红烧茄子";
            this.btnTicketDish15.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish15.MyUpText = "优惠10元";
            this.btnTicketDish15.MyUpTextMenu = false;
            this.btnTicketDish15.MyUpTextPos = false;
            this.btnTicketDish15.MyUpTextPosAlignment = "1";
            this.btnTicketDish15.Name = "btnTicketDish15";
            this.btnTicketDish15.NumValue = null;
            this.btnTicketDish15.PDTableText = null;
            this.btnTicketDish15.Radius = 6;
            this.btnTicketDish15.Selected = false;
            this.btnTicketDish15.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish15.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish15.StrValue = null;
            this.btnTicketDish15.TabIndex = 14;
            this.btnTicketDish15.TableText = null;
            this.btnTicketDish15.TabStop = false;
            this.btnTicketDish15.Tag1 = null;
            this.btnTicketDish15.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish15.Visible = false;

            // 
            // btnTicketDish17
            // 
            this.btnTicketDish17.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish17.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish17.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish17.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish17.CoExist = false;
            this.btnTicketDish17.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish17.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish17.FocusChanged = true;
            this.btnTicketDish17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish17.ImageRenbenor = null;
            this.btnTicketDish17.ImageOpen = null;
            this.btnTicketDish17.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish17.ImageTextSpacing = 0;
            this.btnTicketDish17.IsBorderShow = false;
            this.btnTicketDish17.IsBorderSplit = false;
            this.btnTicketDish17.IsDirection = false;
            this.btnTicketDish17.IsDrawBorder = false;
            this.btnTicketDish17.IsGrass = false;
            this.btnTicketDish17.IsLocked = false;
            this.btnTicketDish17.IsOpenUpFont = true;
            this.btnTicketDish17.IsPDTable = false;
            this.btnTicketDish17.IsShowNum = false;
            this.btnTicketDish17.IsShowPrint = false;
            this.btnTicketDish17.IsShowStr = false;
            this.btnTicketDish17.IsSumTable = false;
            this.btnTicketDish17.Location = new System.Drawing.Point(108, 730);
            this.btnTicketDish17.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish17.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish17.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish17.MyText = "红烧茄子";
            this.btnTicketDish17.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish17.MyUpText = "优惠10元";
            this.btnTicketDish17.MyUpTextMenu = false;
            this.btnTicketDish17.MyUpTextPos = false;
            this.btnTicketDish17.MyUpTextPosAlignment = "1";
            this.btnTicketDish17.Name = "btnTicketDish17";
            this.btnTicketDish17.NumValue = null;
            this.btnTicketDish17.PDTableText = null;
            this.btnTicketDish17.Radius = 6;
            this.btnTicketDish17.Selected = false;
            this.btnTicketDish17.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish17.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish17.StrValue = null;
            this.btnTicketDish17.TabIndex = 14;
            this.btnTicketDish17.TableText = null;
            this.btnTicketDish17.TabStop = false;
            this.btnTicketDish17.Tag1 = null;
            this.btnTicketDish17.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish17.Visible = false;

            // 
            // btnTicketDish19
            // 
            this.btnTicketDish19.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish19.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish19.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish19.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish19.CoExist = false;
            this.btnTicketDish19.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish19.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish19.FocusChanged = true;
            this.btnTicketDish19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish19.ImageRenbenor = null;
            this.btnTicketDish19.ImageOpen = null;
            this.btnTicketDish19.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish19.ImageTextSpacing = 0;
            this.btnTicketDish19.IsBorderShow = false;
            this.btnTicketDish19.IsBorderSplit = false;
            this.btnTicketDish19.IsDirection = false;
            this.btnTicketDish19.IsDrawBorder = false;
            this.btnTicketDish19.IsGrass = false;
            this.btnTicketDish19.IsLocked = false;
            this.btnTicketDish19.IsOpenUpFont = true;
            this.btnTicketDish19.IsPDTable = false;
            this.btnTicketDish19.IsShowNum = false;
            this.btnTicketDish19.IsShowPrint = false;
            this.btnTicketDish19.IsShowStr = false;
            this.btnTicketDish19.IsSumTable = false;
            this.btnTicketDish19.Location = new System.Drawing.Point(108, 815);
            this.btnTicketDish19.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish19.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish19.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish19.MyText = "红烧茄子";
            this.btnTicketDish19.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish19.MyUpText = "优惠10元";
            this.btnTicketDish19.MyUpTextMenu = false;
            this.btnTicketDish19.MyUpTextPos = false;
            this.btnTicketDish19.MyUpTextPosAlignment = "1";
            this.btnTicketDish19.Name = "btnTicketDish19";
            this.btnTicketDish19.NumValue = null;
            this.btnTicketDish19.PDTableText = null;
            this.btnTicketDish19.Radius = 6;
            this.btnTicketDish19.Selected = false;
            this.btnTicketDish19.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish19.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish19.StrValue = null;
            this.btnTicketDish19.TabIndex = 14;
            this.btnTicketDish19.TableText = null;
            this.btnTicketDish19.TabStop = false;
            this.btnTicketDish19.Tag1 = null;
            this.btnTicketDish19.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish19.Visible = false;

            // 
            // btnTicketDish21
            // 
            this.btnTicketDish21.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketDish21.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_right;
            this.btnTicketDish21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketDish21.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketDish21.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketDish21.CoExist = false;
            this.btnTicketDish21.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.Font;
            this.btnTicketDish21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTicketDish21.DownFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish21.FocusChanged = true;
            this.btnTicketDish21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnTicketDish21.ImageRenbenor = null;
            this.btnTicketDish21.ImageOpen = null;
            this.btnTicketDish21.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTicketDish21.ImageTextSpacing = 0;
            this.btnTicketDish21.IsBorderShow = false;
            this.btnTicketDish21.IsBorderSplit = false;
            this.btnTicketDish21.IsDirection = false;
            this.btnTicketDish21.IsDrawBorder = false;
            this.btnTicketDish21.IsGrass = false;
            this.btnTicketDish21.IsLocked = false;
            this.btnTicketDish21.IsOpenUpFont = true;
            this.btnTicketDish21.IsPDTable = false;
            this.btnTicketDish21.IsShowNum = false;
            this.btnTicketDish21.IsShowPrint = false;
            this.btnTicketDish21.IsShowStr = false;
            this.btnTicketDish21.IsSumTable = false;
            this.btnTicketDish21.Location = new System.Drawing.Point(108, 900);
            this.btnTicketDish21.Margin = new System.Windows.Forms.Padding(0, 10, 8, 0);
            this.btnTicketDish21.MyFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnTicketDish21.MyForeColor = System.Drawing.Color.White;
            this.btnTicketDish21.MyText = "红烧茄子";
            this.btnTicketDish21.MyUpForeColor = System.Drawing.Color.White;
            this.btnTicketDish21.MyUpText = "优惠10元";
            this.btnTicketDish21.MyUpTextMenu = false;
            this.btnTicketDish21.MyUpTextPos = false;
            this.btnTicketDish21.MyUpTextPosAlignment = "1";
            this.btnTicketDish21.Name = "btnTicketDish21";
            this.btnTicketDish21.NumValue = null;
            this.btnTicketDish21.PDTableText = null;
            this.btnTicketDish21.Radius = 6;
            this.btnTicketDish21.Selected = false;
            this.btnTicketDish21.Size = new System.Drawing.Size(192, 75);
            this.btnTicketDish21.SplitColor = System.Drawing.Color.Empty;
            this.btnTicketDish21.StrValue = null;
            this.btnTicketDish21.TabIndex = 14;
            this.btnTicketDish21.TableText = null;
            this.btnTicketDish21.TabStop = false;
            this.btnTicketDish21.Tag1 = null;
            this.btnTicketDish21.UpFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTicketDish21.Visible = false;

            // 
            // btnTicketType3
            // 
            this.btnTicketType3.BackColor = System.Drawing.Color.Transparent;
            this.btnTicketType3.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_left;
            this.btnTicketType3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTicketType3.BaseColor = System.Drawing.Color.Empty;
            this.btnTicketType3.BeginColor = System.Drawing.Color.Empty;
            this.btnTicketType3.CoExist = false;
        }

        #endregion
    }
}
