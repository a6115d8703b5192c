/*
 * Builds a fixed diagram of eight 116-pixel tiles, each given an ID, a display name and an icon,
 * joined by six arrow picture boxes. Four of the tiles hold their own label and icon child
 * controls, while the other four hold none. Everything is created once, when the constructor calls
 * InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControls.FlowDiagram
{
    /// <summary>
    /// Every tile and arrow sits at an absolute pixel position, so moving a tile means moving the
    /// arrows that touch it by hand.
    /// </summary>
    public class UCFlowForDcm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Stays null until InitializeComponent runs, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow flowArrow4;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow flowArrow3;
        /// <summary>
        /// Tiles sit on columns x=10, 185 and 359 and rows y=3, 144 and 281. Arrows fill the gaps
        /// between them: flowArrow1 at x=305 lies between the tile ending at 301 and the one
        /// starting at 359.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO func9103;
        /// <summary>
        /// Placed at y=84 inside its tile, so it overlaps the lower part of the 80-pixel icon,
        /// which spans 18 to 98.
        /// </summary>
        private EVMETOR.Win.Controls.LabelEx lblName;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO func9105;
        private EVMETOR.Win.Controls.LabelEx lblName9105;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO9105;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO func9106;
        private EVMETOR.Win.Controls.LabelEx lblName9106;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO9106;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO func9104;
        private EVMETOR.Win.Controls.LabelEx lblName9104;
        private EVMETOR.Renbenor.ExControls.PictureBoxEx picICO9104;
        /// <summary>
        /// These four tiles use WhiteSmoke, matching the control's background, while the func tiles
        /// are transparent.
        /// </summary>
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO ucFunctionICO1;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO ucFunctionICO2;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO ucFunctionICO3;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO ucFunctionICO4;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow flowArrow1;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow flowArrow2;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow flowArrow5;
        private EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow flowArrow6;

        public UCFlowForDcm()
        {
            // Every field stays null until this call returns.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the arrows, labels and picture boxes built with it; the tiles are
            // released as child controls by base.Dispose.
            if (disposing && (components != null)) components.Dispose();
            // Runs on both paths, so the base class cleans up even when disposing is false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and initialization stay suspended until every property is set, so the diagram is
        /// laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlowForDcm));
            this.flowArrow4 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.func9103 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.lblName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.picICO = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.func9105 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.lblName9105 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.picICO9105 = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.func9106 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.lblName9106 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.picICO9106 = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.func9104 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.lblName9104 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.picICO9104 = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
            this.ucFunctionICO1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO4 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.flowArrow1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow5 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow6 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).BeginInit();
            this.func9103.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).BeginInit();
            this.func9105.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICO9105)).BeginInit();
            this.func9106.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICO9106)).BeginInit();
            this.func9104.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picICO9104)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow6)).BeginInit();
            this.SuspendLayout();
            // 
            // flowArrow4
            // 
            this.flowArrow4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow4.BackgroundImage")));
            this.flowArrow4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow4.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Left;
            this.flowArrow4.Location = new System.Drawing.Point(305, 179);
            this.flowArrow4.Name = "flowArrow4";
            this.flowArrow4.Size = new System.Drawing.Size(60, 60);
            this.flowArrow4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow4.TabIndex = 28;
            this.flowArrow4.TabStop = false;
            // 
            // flowArrow3
            // 
            this.flowArrow3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow3.BackgroundImage")));
            this.flowArrow3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow3.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow3.Location = new System.Drawing.Point(119, 179);
            this.flowArrow3.Name = "flowArrow3";
            this.flowArrow3.Size = new System.Drawing.Size(60, 60);
            this.flowArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow3.TabIndex = 27;
            this.flowArrow3.TabStop = false;
            // 
            // func9103
            // 
            this.func9103.BackColor = System.Drawing.Color.Transparent;
            this.func9103.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9103.Controls.Add(this.lblName);
            this.func9103.Controls.Add(this.picICO);
            this.func9103.FuncID = "9103";
            this.func9103.FuncName = "店间直调申请单";
            this.func9103.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_SheetAP;
            this.func9103.Location = new System.Drawing.Point(185, 3);
            this.func9103.Name = "func9103";
            this.func9103.Size = new System.Drawing.Size(116, 116);
            this.func9103.TabIndex = 26;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(0, 84);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(116, 14);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "店间直调申请单";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.UserProperty = "";
            // 
            // picICO
            // 
            this.picICO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picICO.Location = new System.Drawing.Point(18, 18);
            this.picICO.Name = "picICO";
            this.picICO.Size = new System.Drawing.Size(80, 80);
            this.picICO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picICO.TabIndex = 0;
            this.picICO.TabStop = false;
            // 
            // func9105
            // 
            this.func9105.BackColor = System.Drawing.Color.Transparent;
            this.func9105.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9105.Controls.Add(this.lblName9105);
            this.func9105.Controls.Add(this.picICO9105);
            this.func9105.FuncID = "9105";
            this.func9105.FuncName = "直调出库单";
            this.func9105.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_SheetDO;
            this.func9105.Location = new System.Drawing.Point(10, 144);
            this.func9105.Name = "func9105";
            this.func9105.Size = new System.Drawing.Size(116, 116);
            this.func9105.TabIndex = 25;
            // 
            // lblName9105
            // 
            this.lblName9105.BackColor = System.Drawing.Color.Transparent;
            this.lblName9105.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName9105.Location = new System.Drawing.Point(0, 84);
            this.lblName9105.Name = "lblName9105";
            this.lblName9105.Size = new System.Drawing.Size(116, 14);
            this.lblName9105.TabIndex = 1;
            this.lblName9105.Text = "直调出库单";
            this.lblName9105.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName9105.UserProperty = "";
            // 
            // picICO9105
            // 
            this.picICO9105.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picICO9105.Location = new System.Drawing.Point(18, 18);
            this.picICO9105.Name = "picICO9105";
            this.picICO9105.Size = new System.Drawing.Size(80, 80);
            this.picICO9105.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picICO9105.TabIndex = 0;
            this.picICO9105.TabStop = false;
            // 
            // func9106
            // 
            this.func9106.BackColor = System.Drawing.Color.Transparent;
            this.func9106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9106.Controls.Add(this.lblName9106);
            this.func9106.Controls.Add(this.picICO9106);
            this.func9106.FuncID = "9106";
            this.func9106.FuncName = "直调收货单 ";
            this.func9106.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_SheetDI;
            this.func9106.Location = new System.Drawing.Point(359, 144);
            this.func9106.Name = "func9106";
            this.func9106.Size = new System.Drawing.Size(116, 116);
            this.func9106.TabIndex = 24;
            // 
            // lblName9106
            // 
            this.lblName9106.BackColor = System.Drawing.Color.Transparent;
            this.lblName9106.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName9106.Location = new System.Drawing.Point(0, 84);
            this.lblName9106.Name = "lblName9106";
            this.lblName9106.Size = new System.Drawing.Size(116, 14);
            this.lblName9106.TabIndex = 1;
            this.lblName9106.Text = "直调收货单 ";
            this.lblName9106.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName9106.UserProperty = "";
            // 
            // picICO9106
            // 
            this.picICO9106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picICO9106.Location = new System.Drawing.Point(18, 18);
            this.picICO9106.Name = "picICO9106";
            this.picICO9106.Size = new System.Drawing.Size(80, 80);
            this.picICO9106.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picICO9106.TabIndex = 0;
            this.picICO9106.TabStop = false;
            // 
            // func9104
            // 
            this.func9104.BackColor = System.Drawing.Color.Transparent;
            this.func9104.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9104.Controls.Add(this.lblName9104);
            this.func9104.Controls.Add(this.picICO9104);
            this.func9104.FuncID = "9104";
            this.func9104.FuncName = "分店要货申请单";
            this.func9104.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_SheetDy;
            this.func9104.Location = new System.Drawing.Point(10, 3);
            this.func9104.Name = "func9104";
            this.func9104.Size = new System.Drawing.Size(116, 116);
            this.func9104.TabIndex = 23;
            // 
            // lblName9104
            // 
            this.lblName9104.BackColor = System.Drawing.Color.Transparent;
            this.lblName9104.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName9104.Location = new System.Drawing.Point(0, 84);
            this.lblName9104.Name = "lblName9104";
            this.lblName9104.Size = new System.Drawing.Size(116, 14);
            this.lblName9104.TabIndex = 1;
            this.lblName9104.Text = "分店要货申请单";
            this.lblName9104.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName9104.UserProperty = "";
            // 
            // picICO9104
            // 
            this.picICO9104.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picICO9104.Location = new System.Drawing.Point(18, 18);
            this.picICO9104.Name = "picICO9104";
            this.picICO9104.Size = new System.Drawing.Size(80, 80);
            this.picICO9104.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picICO9104.TabIndex = 0;
            this.picICO9104.TabStop = false;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.FuncID = "9999";
            this.ucFunctionICO1.FuncName = "总部审批";
            this.ucFunctionICO1.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_ApproveBranch;
            this.ucFunctionICO1.Location = new System.Drawing.Point(359, 3);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 29;
            // 
            // ucFunctionICO2
            // 
            this.ucFunctionICO2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO2.FuncID = "7109";
            this.ucFunctionICO2.FuncName = "库存查询";
            this.ucFunctionICO2.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_StockRpt;
            this.ucFunctionICO2.Location = new System.Drawing.Point(185, 144);
            this.ucFunctionICO2.Name = "ucFunctionICO2";
            this.ucFunctionICO2.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO2.TabIndex = 30;
            // 
            // ucFunctionICO3
            // 
            this.ucFunctionICO3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO3.FuncID = "9108";
            this.ucFunctionICO3.FuncName = "分店补货跟踪";
            this.ucFunctionICO3.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_BranchAddRpt;
            this.ucFunctionICO3.Location = new System.Drawing.Point(185, 281);
            this.ucFunctionICO3.Name = "ucFunctionICO3";
            this.ucFunctionICO3.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO3.TabIndex = 31;
            // 
            // ucFunctionICO4
            // 
            this.ucFunctionICO4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO4.FuncID = "9109";
            this.ucFunctionICO4.FuncName = "直调查询";
            this.ucFunctionICO4.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Dcm_DRpt;
            this.ucFunctionICO4.Location = new System.Drawing.Point(359, 281);
            this.ucFunctionICO4.Name = "ucFunctionICO4";
            this.ucFunctionICO4.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO4.TabIndex = 32;
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = global::EVMETOR.Renbenor.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(305, 31);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(60, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 33;
            this.flowArrow1.TabStop = false;
            // 
            // flowArrow2
            // 
            this.flowArrow2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow2.BackgroundImage")));
            this.flowArrow2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow2.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Down;
            this.flowArrow2.Location = new System.Drawing.Point(386, 111);
            this.flowArrow2.Name = "flowArrow2";
            this.flowArrow2.Size = new System.Drawing.Size(60, 60);
            this.flowArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow2.TabIndex = 34;
            this.flowArrow2.TabStop = false;
            // 
            // flowArrow5
            // 
            this.flowArrow5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow5.BackgroundImage")));
            this.flowArrow5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow5.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Down;
            this.flowArrow5.Location = new System.Drawing.Point(386, 248);
            this.flowArrow5.Name = "flowArrow5";
            this.flowArrow5.Size = new System.Drawing.Size(60, 60);
            this.flowArrow5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow5.TabIndex = 35;
            this.flowArrow5.TabStop = false;
            // 
            // flowArrow6
            // 
            this.flowArrow6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow6.BackgroundImage")));
            this.flowArrow6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow6.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Up;
            this.flowArrow6.Location = new System.Drawing.Point(212, 250);
            this.flowArrow6.Name = "flowArrow6";
            this.flowArrow6.Size = new System.Drawing.Size(60, 60);
            this.flowArrow6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow6.TabIndex = 36;
            this.flowArrow6.TabStop = false;
            // 
            // UCFlowForDcm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowArrow6);
            this.Controls.Add(this.flowArrow5);
            this.Controls.Add(this.flowArrow2);
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.ucFunctionICO4);
            this.Controls.Add(this.ucFunctionICO3);
            this.Controls.Add(this.ucFunctionICO2);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.flowArrow4);
            this.Controls.Add(this.flowArrow3);
            this.Controls.Add(this.func9103);
            this.Controls.Add(this.func9105);
            this.Controls.Add(this.func9106);
            this.Controls.Add(this.func9104);
            this.Name = "UCFlowForDcm";
            this.Size = new System.Drawing.Size(464, 395);
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).EndInit();
            this.func9103.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICO)).EndInit();
            this.func9105.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICO9105)).EndInit();
            this.func9106.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICO9106)).EndInit();
            this.func9104.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picICO9104)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
