/*
 * Shows a fixed 479x395 panel of nine 116x116 function tiles, in three columns (x 10, 185, 359)
 * and three rows (y 3, 144, 281), with seven 60x60 arrow images placed in the gaps between tiles.
 * Each tile carries a FuncID, a name and an icon. Nothing changes after construction.
 */
using FlowArrow = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow;
using System.Windows.Forms;
using System.Drawing;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.UControl.FlowDiagram
{
    public class UCFlowForStm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Owns every FlowArrow, since each is built with this container, so disposing it releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UCFunctionICO fic7105;
        private UCFunctionICO fic7106;
        private UCFunctionICO fic7107;
        private UCFunctionICO func9104;
        private UCFunctionICO func9105;
        private UCFunctionICO func9106;
        private UCFunctionICO func9103;
        private UCFunctionICO ucFunctionICO1;
        private UCFunctionICO ucFunctionICO2;
        private FlowArrow flowArrow1;
        private FlowArrow flowArrow2;
        private FlowArrow flowArrow3;
        private FlowArrow flowArrow4;
        private FlowArrow flowArrow5;
        private FlowArrow flowArrow7;
        private FlowArrow flowArrow6;

        public UCFlowForStm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout wrap all property setup, so each arrow and the
        /// layout settle once after every value is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucFunctionICO2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.func9103 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.func9105 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.func9106 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.func9104 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic7107 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic7106 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic7105 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.flowArrow1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow4 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow5 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow7 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow6 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow6)).BeginInit();
            this.SuspendLayout();
            // 
            // ucFunctionICO2
            // 
            this.ucFunctionICO2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO2.FuncID = "2102";
            this.ucFunctionICO2.FuncName = "采购收货单";
            this.ucFunctionICO2.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Pur_SheetPI;
            this.ucFunctionICO2.Location = new System.Drawing.Point(185, 281);
            this.ucFunctionICO2.Name = "ucFunctionICO2";
            this.ucFunctionICO2.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO2.TabIndex = 24;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.FuncID = "7110";
            this.ucFunctionICO1.FuncName = "库存异常告警";
            this.ucFunctionICO1.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_ExcepStockRpt;
            this.ucFunctionICO1.Location = new System.Drawing.Point(10, 281);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 23;
            // 
            // func9103
            // 
            this.func9103.BackColor = System.Drawing.Color.Transparent;
            this.func9103.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9103.FuncID = "7108";
            this.func9103.FuncName = "盘点报表";
            this.func9103.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_PDRpt;
            this.func9103.Location = new System.Drawing.Point(359, 3);
            this.func9103.Name = "func9103";
            this.func9103.Size = new System.Drawing.Size(116, 116);
            this.func9103.TabIndex = 17;
            // 
            // func9105
            // 
            this.func9105.BackColor = System.Drawing.Color.Transparent;
            this.func9105.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9105.FuncID = "7206";
            this.func9105.FuncName = "其它分店库存";
            this.func9105.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_OtherStockRpt;
            this.func9105.Location = new System.Drawing.Point(359, 281);
            this.func9105.Name = "func9105";
            this.func9105.Size = new System.Drawing.Size(116, 116);
            this.func9105.TabIndex = 13;
            // 
            // func9106
            // 
            this.func9106.BackColor = System.Drawing.Color.Transparent;
            this.func9106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9106.FuncID = "7109";
            this.func9106.FuncName = "库存查询";
            this.func9106.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_StockRpt;
            this.func9106.Location = new System.Drawing.Point(185, 144);
            this.func9106.Name = "func9106";
            this.func9106.Size = new System.Drawing.Size(116, 116);
            this.func9106.TabIndex = 12;
            // 
            // func9104
            // 
            this.func9104.BackColor = System.Drawing.Color.Transparent;
            this.func9104.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func9104.FuncID = "7101";
            this.func9104.FuncName = "库存调整单";
            this.func9104.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_SheetOO;
            this.func9104.Location = new System.Drawing.Point(10, 144);
            this.func9104.Name = "func9104";
            this.func9104.Size = new System.Drawing.Size(116, 116);
            this.func9104.TabIndex = 10;
            // 
            // fic7107
            // 
            this.fic7107.BackColor = System.Drawing.Color.Transparent;
            this.fic7107.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic7107.FuncID = "7107";
            this.fic7107.FuncName = "盘点差异处理";
            this.fic7107.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_SheetPD;
            this.fic7107.Location = new System.Drawing.Point(359, 144);
            this.fic7107.Name = "fic7107";
            this.fic7107.Size = new System.Drawing.Size(116, 116);
            this.fic7107.TabIndex = 3;
            // 
            // fic7106
            // 
            this.fic7106.BackColor = System.Drawing.Color.Transparent;
            this.fic7106.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic7106.FuncID = "7106";
            this.fic7106.FuncName = "盘点录入";
            this.fic7106.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_SheetCR;
            this.fic7106.Location = new System.Drawing.Point(185, 3);
            this.fic7106.Name = "fic7106";
            this.fic7106.Size = new System.Drawing.Size(116, 116);
            this.fic7106.TabIndex = 1;
            // 
            // fic7105
            // 
            this.fic7105.BackColor = System.Drawing.Color.Transparent;
            this.fic7105.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic7105.FuncID = "7105";
            this.fic7105.FuncName = "盘点";
            this.fic7105.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Stm_PDInit;
            this.fic7105.Location = new System.Drawing.Point(10, 3);
            this.fic7105.Name = "fic7105";
            this.fic7105.Size = new System.Drawing.Size(116, 116);
            this.fic7105.TabIndex = 0;
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(119, 36);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(60, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 28;
            this.flowArrow1.TabStop = false;
            // 
            // flowArrow2
            // 
            this.flowArrow2.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow2.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow2.Location = new System.Drawing.Point(300, 36);
            this.flowArrow2.Name = "flowArrow2";
            this.flowArrow2.Size = new System.Drawing.Size(60, 60);
            this.flowArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow2.TabIndex = 29;
            this.flowArrow2.TabStop = false;
            // 
            // flowArrow3
            // 
            this.flowArrow3.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_right;
            this.flowArrow3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow3.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow3.Location = new System.Drawing.Point(119, 181);
            this.flowArrow3.Name = "flowArrow3";
            this.flowArrow3.Size = new System.Drawing.Size(60, 60);
            this.flowArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow3.TabIndex = 30;
            this.flowArrow3.TabStop = false;
            // 
            // flowArrow4
            // 
            this.flowArrow4.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_left;
            this.flowArrow4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow4.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow4.Location = new System.Drawing.Point(300, 181);
            this.flowArrow4.Name = "flowArrow4";
            this.flowArrow4.Size = new System.Drawing.Size(60, 60);
            this.flowArrow4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow4.TabIndex = 31;
            this.flowArrow4.TabStop = false;
            // 
            // flowArrow5
            // 
            this.flowArrow5.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_down;
            this.flowArrow5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow5.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow5.Location = new System.Drawing.Point(213, 112);
            this.flowArrow5.Name = "flowArrow5";
            this.flowArrow5.Size = new System.Drawing.Size(60, 60);
            this.flowArrow5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow5.TabIndex = 32;
            this.flowArrow5.TabStop = false;
            // 
            // flowArrow7
            // 
            this.flowArrow7.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_down;
            this.flowArrow7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow7.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow7.Location = new System.Drawing.Point(385, 112);
            this.flowArrow7.Name = "flowArrow7";
            this.flowArrow7.Size = new System.Drawing.Size(60, 60);
            this.flowArrow7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow7.TabIndex = 33;
            this.flowArrow7.TabStop = false;
            // 
            // flowArrow6
            // 
            this.flowArrow6.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.flow_arrow_up;
            this.flowArrow6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow6.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow6.Location = new System.Drawing.Point(213, 250);
            this.flowArrow6.Name = "flowArrow6";
            this.flowArrow6.Size = new System.Drawing.Size(60, 60);
            this.flowArrow6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow6.TabIndex = 34;
            this.flowArrow6.TabStop = false;
            // 
            // UCFlowForStm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowArrow6);
            this.Controls.Add(this.flowArrow7);
            this.Controls.Add(this.flowArrow5);
            this.Controls.Add(this.flowArrow4);
            this.Controls.Add(this.flowArrow3);
            this.Controls.Add(this.flowArrow2);
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.ucFunctionICO2);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.func9103);
            this.Controls.Add(this.func9105);
            this.Controls.Add(this.func9106);
            this.Controls.Add(this.func9104);
            this.Controls.Add(this.fic7107);
            this.Controls.Add(this.fic7106);
            this.Controls.Add(this.fic7105);
            this.Name = "UCFlowForStm";
            this.Size = new System.Drawing.Size(479, 395);
           
           ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
