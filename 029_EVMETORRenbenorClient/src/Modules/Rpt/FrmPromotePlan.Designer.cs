namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmPromotePlan
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlNav1 = new EVMETOR.Renbenor.ExControls.TabControlNav();
            this.tabBase = new System.Windows.Forms.TabPage();
            this.plDate = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.chk4 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk7 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk1 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk6 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk2 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk5 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.chk3 = new EVMETOR.Renbenor.ExControls.CheckBoxEx(this.components);
            this.cmbItem = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cmbRange = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.cmbModel = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx18 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.labelEx17 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.labelEx13 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.labelEx14 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtEndDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtStopDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx12 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtVipType = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx11 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtStopName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx10 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.labelEx9 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtConfirmDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtStartDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtConfirmName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx6 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtOperDate = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtPlanName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx3 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtOperName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx2 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.txtPlanNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.tabDetail = new System.Windows.Forms.TabPage();
            this.tbPanel = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
            this.dgvMain = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.plDetail = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.dgvDetail = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
            this.labelEx15 = new EVMETOR.Renbenor.ExControls.LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tabControlNav1.SuspendLayout();
            this.tabBase.SuspendLayout();
            this.plDate.SuspendLayout();
            this.tabDetail.SuspendLayout();
            this.tbPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.plDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 462);
            this.pnlFooter.Size = new System.Drawing.Size(680, 49);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControlNav1);
            this.pnlMain.Location = new System.Drawing.Point(0, 35);
            this.pnlMain.Size = new System.Drawing.Size(680, 427);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(583, 14);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.labelEx15);
            this.pnlTitle.Size = new System.Drawing.Size(680, 35);
            // 
            // tabControlNav1
            // 
            this.tabControlNav1.Controls.Add(this.tabBase);
            this.tabControlNav1.Controls.Add(this.tabDetail);
            this.tabControlNav1.DisplayStyle = EVMETOR.Renbenor.ExControls.TabStyle.Chrome;
            // 
            // 
            // 
            this.tabControlNav1.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabControlNav1.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tabControlNav1.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tabControlNav1.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tabControlNav1.DisplayStyleProvider.CloserColorActive = System.Drawing.Color.White;
            this.tabControlNav1.DisplayStyleProvider.FocusTrack = false;
            this.tabControlNav1.DisplayStyleProvider.HotTrack = true;
            this.tabControlNav1.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabControlNav1.DisplayStyleProvider.Opacity = 1F;
            this.tabControlNav1.DisplayStyleProvider.Overlap = 16;
            this.tabControlNav1.DisplayStyleProvider.Padding = new System.Drawing.Point(7, 5);
            this.tabControlNav1.DisplayStyleProvider.Radius = 16;
            this.tabControlNav1.DisplayStyleProvider.ShowTabCloser = false;
            this.tabControlNav1.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tabControlNav1.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tabControlNav1.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tabControlNav1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlNav1.HotTrack = true;
            this.tabControlNav1.ItemSize = new System.Drawing.Size(80, 20);
            this.tabControlNav1.Location = new System.Drawing.Point(0, 0);
            this.tabControlNav1.Name = "tabControlNav1";
            this.tabControlNav1.SelectedIndex = 0;
            this.tabControlNav1.Size = new System.Drawing.Size(680, 427);
            this.tabControlNav1.TabIndex = 0;
            // 
            // tabBase
            // 
            this.tabBase.Controls.Add(this.plDate);
            this.tabBase.Controls.Add(this.cmbItem);
            this.tabBase.Controls.Add(this.cmbRange);
            this.tabBase.Controls.Add(this.cmbModel);
            this.tabBase.Controls.Add(this.labelEx18);
            this.tabBase.Controls.Add(this.labelEx17);
            this.tabBase.Controls.Add(this.labelEx13);
            this.tabBase.Controls.Add(this.labelEx14);
            this.tabBase.Controls.Add(this.txtEndDate);
            this.tabBase.Controls.Add(this.txtStopDate);
            this.tabBase.Controls.Add(this.labelEx12);
            this.tabBase.Controls.Add(this.txtVipType);
            this.tabBase.Controls.Add(this.labelEx11);
            this.tabBase.Controls.Add(this.txtStopName);
            this.tabBase.Controls.Add(this.labelEx10);
            this.tabBase.Controls.Add(this.labelEx9);
            this.tabBase.Controls.Add(this.txtConfirmDate);
            this.tabBase.Controls.Add(this.labelEx8);
            this.tabBase.Controls.Add(this.txtStartDate);
            this.tabBase.Controls.Add(this.labelEx7);
            this.tabBase.Controls.Add(this.txtConfirmName);
            this.tabBase.Controls.Add(this.labelEx6);
            this.tabBase.Controls.Add(this.txtMemo);
            this.tabBase.Controls.Add(this.labelEx5);
            this.tabBase.Controls.Add(this.txtOperDate);
            this.tabBase.Controls.Add(this.labelEx4);
            this.tabBase.Controls.Add(this.txtPlanName);
            this.tabBase.Controls.Add(this.labelEx3);
            this.tabBase.Controls.Add(this.txtOperName);
            this.tabBase.Controls.Add(this.labelEx2);
            this.tabBase.Controls.Add(this.txtPlanNo);
            this.tabBase.Controls.Add(this.labelEx1);
            this.tabBase.Location = new System.Drawing.Point(4, 25);
            this.tabBase.Name = "tabBase";
            this.tabBase.Padding = new System.Windows.Forms.Padding(3);
            this.tabBase.Size = new System.Drawing.Size(672, 398);
            this.tabBase.TabIndex = 0;
            this.tabBase.Text = "基本信息";
            this.tabBase.UseVisualStyleBackColor = true;
            // 
            // plDate
            // 
            this.plDate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plDate.BorderType = System.Windows.Forms.DockStyle.None;
            this.plDate.Controls.Add(this.chk4);
            this.plDate.Controls.Add(this.chk7);
            this.plDate.Controls.Add(this.chk1);
            this.plDate.Controls.Add(this.chk6);
            this.plDate.Controls.Add(this.chk2);
            this.plDate.Controls.Add(this.chk5);
            this.plDate.Controls.Add(this.chk3);
            this.plDate.Location = new System.Drawing.Point(70, 179);
            this.plDate.Name = "plDate";
            this.plDate.Size = new System.Drawing.Size(266, 32);
            this.plDate.TabIndex = 36;
            // 
            // chk4
            // 
            this.chk4.AutoSize = true;
            this.chk4.BackColor = System.Drawing.Color.Transparent;
            this.chk4.Enabled = false;
            this.chk4.Location = new System.Drawing.Point(118, 13);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(36, 16);
            this.chk4.TabIndex = 32;
            this.chk4.Tag = "4";
            this.chk4.Text = "四";
            this.chk4.UseVisualStyleBackColor = true;
            // 
            // chk7
            // 
            this.chk7.AllowDrop = true;
            this.chk7.AutoSize = true;
            this.chk7.BackColor = System.Drawing.Color.Transparent;
            this.chk7.Enabled = false;
            this.chk7.Location = new System.Drawing.Point(229, 13);
            this.chk7.Name = "chk7";
            this.chk7.Size = new System.Drawing.Size(36, 16);
            this.chk7.TabIndex = 35;
            this.chk7.Tag = "7";
            this.chk7.Text = "日";
            this.chk7.UseVisualStyleBackColor = true;
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.BackColor = System.Drawing.Color.Transparent;
            this.chk1.Enabled = false;
            this.chk1.Location = new System.Drawing.Point(7, 13);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(36, 16);
            this.chk1.TabIndex = 29;
            this.chk1.Tag = "1";
            this.chk1.Text = "一";
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // chk6
            // 
            this.chk6.AutoSize = true;
            this.chk6.BackColor = System.Drawing.Color.Transparent;
            this.chk6.Enabled = false;
            this.chk6.Location = new System.Drawing.Point(192, 13);
            this.chk6.Name = "chk6";
            this.chk6.Size = new System.Drawing.Size(36, 16);
            this.chk6.TabIndex = 34;
            this.chk6.Tag = "6";
            this.chk6.Text = "六";
            this.chk6.UseVisualStyleBackColor = true;
            // 
            // chk2
            // 
            this.chk2.AutoSize = true;
            this.chk2.BackColor = System.Drawing.Color.Transparent;
            this.chk2.Enabled = false;
            this.chk2.Location = new System.Drawing.Point(44, 13);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(36, 16);
            this.chk2.TabIndex = 30;
            this.chk2.Tag = "2";
            this.chk2.Text = "二";
            this.chk2.UseVisualStyleBackColor = true;
            // 
            // chk5
            // 
            this.chk5.AutoSize = true;
            this.chk5.BackColor = System.Drawing.Color.Transparent;
            this.chk5.Enabled = false;
            this.chk5.Location = new System.Drawing.Point(155, 13);
            this.chk5.Name = "chk5";
            this.chk5.Size = new System.Drawing.Size(36, 16);
            this.chk5.TabIndex = 33;
            this.chk5.Tag = "5";
            this.chk5.Text = "五";
            this.chk5.UseVisualStyleBackColor = true;
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.BackColor = System.Drawing.Color.Transparent;
            this.chk3.Enabled = false;
            this.chk3.Location = new System.Drawing.Point(81, 13);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(36, 16);
            this.chk3.TabIndex = 31;
            this.chk3.Tag = "3";
            this.chk3.Text = "三";
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // cmbItem
            // 
            this.cmbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem.Enabled = false;
            this.cmbItem.FormattingEnabled = true;
            this.cmbItem.Location = new System.Drawing.Point(76, 317);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(262, 20);
            this.cmbItem.TabIndex = 28;
            // 
            // cmbRange
            // 
            this.cmbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRange.Enabled = false;
            this.cmbRange.FormattingEnabled = true;
            this.cmbRange.Location = new System.Drawing.Point(226, 277);
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.Size = new System.Drawing.Size(112, 20);
            this.cmbRange.TabIndex = 27;
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.Enabled = false;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(76, 277);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(98, 20);
            this.cmbModel.TabIndex = 26;
            // 
            // labelEx18
            // 
            this.labelEx18.AutoSize = true;
            this.labelEx18.BackColor = System.Drawing.Color.Transparent;
            this.labelEx18.Location = new System.Drawing.Point(19, 320);
            this.labelEx18.Name = "labelEx18";
            this.labelEx18.Size = new System.Drawing.Size(41, 12);
            this.labelEx18.TabIndex = 2;
            this.labelEx18.Tag = "项目：";
            this.labelEx18.Text = "项目：";
            this.labelEx18.UserProperty = "";
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(187, 280);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(41, 12);
            this.labelEx17.TabIndex = 1;
            this.labelEx17.Tag = "范围：";
            this.labelEx17.Text = "范围：";
            this.labelEx17.UserProperty = "";
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.Location = new System.Drawing.Point(194, 150);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(17, 12);
            this.labelEx13.TabIndex = 25;
            this.labelEx13.Text = "至";
            this.labelEx13.UserProperty = "";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.Location = new System.Drawing.Point(19, 280);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(41, 12);
            this.labelEx14.TabIndex = 0;
            this.labelEx14.Tag = "模式：";
            this.labelEx14.Text = "模式：";
            this.labelEx14.UserProperty = "";
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(211, 147);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.ReadOnly = true;
            this.txtEndDate.Size = new System.Drawing.Size(127, 21);
            this.txtEndDate.TabIndex = 24;
            // 
            // txtStopDate
            // 
            this.txtStopDate.Location = new System.Drawing.Point(449, 233);
            this.txtStopDate.Name = "txtStopDate";
            this.txtStopDate.ReadOnly = true;
            this.txtStopDate.Size = new System.Drawing.Size(192, 21);
            this.txtStopDate.TabIndex = 23;
            // 
            // labelEx12
            // 
            this.labelEx12.AutoSize = true;
            this.labelEx12.BackColor = System.Drawing.Color.Transparent;
            this.labelEx12.Location = new System.Drawing.Point(388, 236);
            this.labelEx12.Name = "labelEx12";
            this.labelEx12.Size = new System.Drawing.Size(65, 12);
            this.labelEx12.TabIndex = 22;
            this.labelEx12.Text = "终止日期：";
            this.labelEx12.UserProperty = "";
            // 
            // txtVipType
            // 
            this.txtVipType.Location = new System.Drawing.Point(76, 233);
            this.txtVipType.Name = "txtVipType";
            this.txtVipType.ReadOnly = true;
            this.txtVipType.Size = new System.Drawing.Size(262, 21);
            this.txtVipType.TabIndex = 21;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(17, 236);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(65, 12);
            this.labelEx11.TabIndex = 20;
            this.labelEx11.Text = "会员等级：";
            this.labelEx11.UserProperty = "";
            // 
            // txtStopName
            // 
            this.txtStopName.Location = new System.Drawing.Point(449, 190);
            this.txtStopName.Name = "txtStopName";
            this.txtStopName.ReadOnly = true;
            this.txtStopName.Size = new System.Drawing.Size(192, 21);
            this.txtStopName.TabIndex = 19;
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.Location = new System.Drawing.Point(388, 193);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(53, 12);
            this.labelEx10.TabIndex = 18;
            this.labelEx10.Text = "终止人：";
            this.labelEx10.UserProperty = "";
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(17, 193);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(53, 12);
            this.labelEx9.TabIndex = 16;
            this.labelEx9.Text = "促销日：";
            this.labelEx9.UserProperty = "";
            // 
            // txtConfirmDate
            // 
            this.txtConfirmDate.Location = new System.Drawing.Point(449, 147);
            this.txtConfirmDate.Name = "txtConfirmDate";
            this.txtConfirmDate.ReadOnly = true;
            this.txtConfirmDate.Size = new System.Drawing.Size(192, 21);
            this.txtConfirmDate.TabIndex = 15;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(388, 150);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(65, 12);
            this.labelEx8.TabIndex = 14;
            this.labelEx8.Text = "审核日期：";
            this.labelEx8.UserProperty = "";
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(76, 147);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.ReadOnly = true;
            this.txtStartDate.Size = new System.Drawing.Size(111, 21);
            this.txtStartDate.TabIndex = 13;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(17, 150);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(65, 12);
            this.labelEx7.TabIndex = 12;
            this.labelEx7.Text = "促销日期：";
            this.labelEx7.UserProperty = "";
            // 
            // txtConfirmName
            // 
            this.txtConfirmName.Location = new System.Drawing.Point(449, 104);
            this.txtConfirmName.Name = "txtConfirmName";
            this.txtConfirmName.ReadOnly = true;
            this.txtConfirmName.Size = new System.Drawing.Size(192, 21);
            this.txtConfirmName.TabIndex = 11;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(388, 107);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(53, 12);
            this.labelEx6.TabIndex = 10;
            this.labelEx6.Text = "审核人：";
            this.labelEx6.UserProperty = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(76, 104);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ReadOnly = true;
            this.txtMemo.Size = new System.Drawing.Size(262, 21);
            this.txtMemo.TabIndex = 9;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(17, 107);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(65, 12);
            this.labelEx5.TabIndex = 8;
            this.labelEx5.Text = "方案摘要：";
            this.labelEx5.UserProperty = "";
            // 
            // txtOperDate
            // 
            this.txtOperDate.Location = new System.Drawing.Point(449, 61);
            this.txtOperDate.Name = "txtOperDate";
            this.txtOperDate.ReadOnly = true;
            this.txtOperDate.Size = new System.Drawing.Size(192, 21);
            this.txtOperDate.TabIndex = 7;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(388, 64);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(65, 12);
            this.labelEx4.TabIndex = 6;
            this.labelEx4.Text = "制单日期：";
            this.labelEx4.UserProperty = "";
            // 
            // txtPlanName
            // 
            this.txtPlanName.Location = new System.Drawing.Point(76, 61);
            this.txtPlanName.Name = "txtPlanName";
            this.txtPlanName.ReadOnly = true;
            this.txtPlanName.Size = new System.Drawing.Size(262, 21);
            this.txtPlanName.TabIndex = 5;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(17, 64);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(65, 12);
            this.labelEx3.TabIndex = 4;
            this.labelEx3.Text = "方案名称：";
            this.labelEx3.UserProperty = "";
            // 
            // txtOperName
            // 
            this.txtOperName.Location = new System.Drawing.Point(449, 18);
            this.txtOperName.Name = "txtOperName";
            this.txtOperName.ReadOnly = true;
            this.txtOperName.Size = new System.Drawing.Size(192, 21);
            this.txtOperName.TabIndex = 3;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(388, 21);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(53, 12);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "制单人：";
            this.labelEx2.UserProperty = "";
            // 
            // txtPlanNo
            // 
            this.txtPlanNo.Location = new System.Drawing.Point(76, 18);
            this.txtPlanNo.Name = "txtPlanNo";
            this.txtPlanNo.ReadOnly = true;
            this.txtPlanNo.Size = new System.Drawing.Size(262, 21);
            this.txtPlanNo.TabIndex = 1;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(17, 21);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(65, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "方案编号：";
            this.labelEx1.UserProperty = "";
            // 
            // tabDetail
            // 
            this.tabDetail.Controls.Add(this.tbPanel);
            this.tabDetail.Location = new System.Drawing.Point(4, 25);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tabDetail.Size = new System.Drawing.Size(543, 267);
            this.tabDetail.TabIndex = 2;
            this.tabDetail.Text = "促销明细";
            this.tabDetail.UseVisualStyleBackColor = true;
            // 
            // tbPanel
            // 
            this.tbPanel.ColumnCount = 1;
            this.tbPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPanel.Controls.Add(this.dgvMain, 0, 0);
            this.tbPanel.Controls.Add(this.plDetail, 0, 1);
            this.tbPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPanel.Location = new System.Drawing.Point(3, 3);
            this.tbPanel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.tbPanel.Name = "tbPanel";
            this.tbPanel.RowCount = 2;
            this.tbPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tbPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tbPanel.Size = new System.Drawing.Size(537, 261);
            this.tbPanel.TabIndex = 2;
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMain.BackgroundColor = System.Drawing.Color.White;
            this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.EnableHeadersVisualStyles = false;
            this.dgvMain.FooterVisible = false;
            this.dgvMain.IsDataLoading = false;
            this.dgvMain.ListColumn = null;
            this.dgvMain.Location = new System.Drawing.Point(3, 3);
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowNoVisible = true;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new System.Drawing.Size(531, 150);
            this.dgvMain.SortName = null;
            this.dgvMain.TabIndex = 0;
            this.dgvMain.Sorted += new System.EventHandler(this.dgvMain_Sorted);
            this.dgvMain.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellClick);
            this.dgvMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvMain_KeyUp);
            // 
            // plDetail
            // 
            this.plDetail.AllowDrop = true;
            this.plDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.plDetail.Controls.Add(this.dgvDetail);
            this.plDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plDetail.Location = new System.Drawing.Point(3, 159);
            this.plDetail.Name = "plDetail";
            this.plDetail.Size = new System.Drawing.Size(531, 99);
            this.plDetail.TabIndex = 2;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvDetail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.EnableHeadersVisualStyles = false;
            this.dgvDetail.FooterVisible = false;
            this.dgvDetail.IsDataLoading = false;
            this.dgvDetail.ListColumn = null;
            this.dgvDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowNoVisible = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.Size = new System.Drawing.Size(531, 99);
            this.dgvDetail.SortName = null;
            this.dgvDetail.TabIndex = 1;
            // 
            // labelEx15
            // 
            this.labelEx15.AutoSize = true;
            this.labelEx15.BackColor = System.Drawing.Color.Transparent;
            this.labelEx15.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx15.Location = new System.Drawing.Point(12, 9);
            this.labelEx15.Name = "labelEx15";
            this.labelEx15.Size = new System.Drawing.Size(97, 14);
            this.labelEx15.TabIndex = 0;
            this.labelEx15.Text = "促销方案信息";
            this.labelEx15.UserProperty = "";
            // 
            // FrmPromotePlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 511);
            this.Name = "FrmPromotePlan";
            this.Text = "FrmPromotePlan";
            this.Load += new System.EventHandler(this.FrmPromotePlan_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tabControlNav1.ResumeLayout(false);
            this.tabBase.ResumeLayout(false);
            this.tabBase.PerformLayout();
            this.plDate.ResumeLayout(false);
            this.plDate.PerformLayout();
            this.tabDetail.ResumeLayout(false);
            this.tbPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.plDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private EVMETOR.Renbenor.ExControls.TabControlNav tabControlNav1;
        private System.Windows.Forms.TabPage tabBase;
        private System.Windows.Forms.TabPage tabDetail;
        private ExControls.LabelEx labelEx8;
        private ExControls.TextBoxEx txtStartDate;
        private ExControls.LabelEx labelEx7;
        private ExControls.TextBoxEx txtConfirmName;
        private ExControls.LabelEx labelEx6;
        private ExControls.TextBoxEx txtMemo;
        private ExControls.LabelEx labelEx5;
        private ExControls.TextBoxEx txtOperDate;
        private ExControls.LabelEx labelEx4;
        private ExControls.TextBoxEx txtPlanName;
        private ExControls.LabelEx labelEx3;
        private ExControls.TextBoxEx txtOperName;
        private ExControls.LabelEx labelEx2;
        private ExControls.TextBoxEx txtPlanNo;
        private ExControls.LabelEx labelEx1;
        private ExControls.TextBoxEx txtConfirmDate;
        private ExControls.TextBoxEx txtStopDate;
        private ExControls.LabelEx labelEx12;
        private ExControls.TextBoxEx txtVipType;
        private ExControls.LabelEx labelEx11;
        private ExControls.TextBoxEx txtStopName;
        private ExControls.LabelEx labelEx10;
        private ExControls.LabelEx labelEx9;
        private ExControls.TextBoxEx txtEndDate;
        private ExControls.LabelEx labelEx13;
        private ExControls.LabelEx labelEx18;
        private ExControls.LabelEx labelEx17;
        private ExControls.LabelEx labelEx14;
        private ExControls.ComboBoxEx cmbItem;
        private ExControls.ComboBoxEx cmbRange;
        private ExControls.ComboBoxEx cmbModel;
        private ExControls.CheckBoxEx chk7;
        private ExControls.CheckBoxEx chk6;
        private ExControls.CheckBoxEx chk5;
        private ExControls.CheckBoxEx chk4;
        private ExControls.CheckBoxEx chk3;
        private ExControls.CheckBoxEx chk2;
        private ExControls.CheckBoxEx chk1;
        private ExControls.PanelEx plDate;
        private ExControls.DataGrid.DataGridViewEx dgvDetail;
        private ExControls.DataGrid.DataGridViewEx dgvMain;
        private ExControls.TableLayoutPanelEx tbPanel;
        private ExControls.PanelEx plDetail;
        private ExControls.LabelEx labelEx15;

    }
}
