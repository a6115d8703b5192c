/*
 * Builds a fixed 479x395 panel of nine 116x116 function tiles on the same three-column, three-row
 * grid, each with a FuncID, a name and an icon. Four arrows sit between the tiles in the top two
 * rows. Their images load from this control's resource file.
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
    public class UCFlowForVip : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Container that every FlowArrow is built with, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UCFunctionICO fic6201;
        private UCFunctionICO fic6208;
        private UCFunctionICO fic6210;
        private UCFunctionICO fic6301;
        private UCFunctionICO func6403;
        private UCFunctionICO func6305;
        private FlowArrow flowArrow1;
        private UCFunctionICO ucFunctionICO1;
        private UCFunctionICO ucFunctionICO2;
        private UCFunctionICO ucFunctionICO3;
        private FlowArrow flowArrow2;
        private FlowArrow flowArrow3;
        private FlowArrow flowArrow4;

        public UCFlowForVip()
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlowForVip));
            this.ucFunctionICO3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.ucFunctionICO1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.flowArrow1 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.func6403 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.func6305 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic6301 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic6210 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic6208 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.fic6201 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.UCFunctionICO();
            this.flowArrow2 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow3 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);
            this.flowArrow4 = new EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).BeginInit();
            this.SuspendLayout();
            // 
            // ucFunctionICO3
            // 
            this.ucFunctionICO3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO3.FuncID = "6302";
            this.ucFunctionICO3.FuncName = "积分奖励";
            this.ucFunctionICO3.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_JfAdd;
            this.ucFunctionICO3.Location = new System.Drawing.Point(359, 144);
            this.ucFunctionICO3.Name = "ucFunctionICO3";
            this.ucFunctionICO3.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO3.TabIndex = 17;
            // 
            // ucFunctionICO2
            // 
            this.ucFunctionICO2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO2.FuncID = "6502";
            this.ucFunctionICO2.FuncName = "会员消费查询";
            this.ucFunctionICO2.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_SaleRpt;
            this.ucFunctionICO2.Location = new System.Drawing.Point(359, 281);
            this.ucFunctionICO2.Name = "ucFunctionICO2";
            this.ucFunctionICO2.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO2.TabIndex = 16;
            // 
            // ucFunctionICO1
            // 
            this.ucFunctionICO1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ucFunctionICO1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucFunctionICO1.FuncID = "6303";
            this.ucFunctionICO1.FuncName = "积分转储值";
            this.ucFunctionICO1.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_JfToSav;
            this.ucFunctionICO1.Location = new System.Drawing.Point(10, 144);
            this.ucFunctionICO1.Name = "ucFunctionICO1";
            this.ucFunctionICO1.Size = new System.Drawing.Size(116, 116);
            this.ucFunctionICO1.TabIndex = 15;
            // 
            // flowArrow1
            // 
            this.flowArrow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow1.BackgroundImage")));
            this.flowArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow1.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow1.Location = new System.Drawing.Point(126, 37);
            this.flowArrow1.Name = "flowArrow1";
            this.flowArrow1.Size = new System.Drawing.Size(60, 60);
            this.flowArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow1.TabIndex = 12;
            this.flowArrow1.TabStop = false;
            // 
            // func6403
            // 
            this.func6403.BackColor = System.Drawing.Color.WhiteSmoke;
            this.func6403.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func6403.FuncID = "6403";
            this.func6403.FuncName = "项目充值";
            this.func6403.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_SaveProjectAdd;
            this.func6403.Location = new System.Drawing.Point(185, 281);
            this.func6403.Name = "func6403";
            this.func6403.Size = new System.Drawing.Size(116, 116);
            this.func6403.TabIndex = 11;
            // 
            // func6305
            // 
            this.func6305.BackColor = System.Drawing.Color.WhiteSmoke;
            this.func6305.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.func6305.FuncID = "6305";
            this.func6305.FuncName = "充值";
            this.func6305.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_SaveAmtAdd;
            this.func6305.Location = new System.Drawing.Point(359, 3);
            this.func6305.Name = "func6305";
            this.func6305.Size = new System.Drawing.Size(116, 116);
            this.func6305.TabIndex = 10;
            // 
            // fic6301
            // 
            this.fic6301.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fic6301.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic6301.FuncID = "6301";
            this.fic6301.FuncName = "积分兑换";
            this.fic6301.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_GiftRalvibex;
            this.fic6301.Location = new System.Drawing.Point(185, 144);
            this.fic6301.Name = "fic6301";
            this.fic6301.Size = new System.Drawing.Size(116, 116);
            this.fic6301.TabIndex = 4;
            // 
            // fic6210
            // 
            this.fic6210.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fic6210.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic6210.FuncID = "6210";
            this.fic6210.FuncName = "会员礼品";
            this.fic6210.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_GiftInfo;
            this.fic6210.Location = new System.Drawing.Point(10, 281);
            this.fic6210.Name = "fic6210";
            this.fic6210.Size = new System.Drawing.Size(116, 116);
            this.fic6210.TabIndex = 3;
            // 
            // fic6208
            // 
            this.fic6208.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fic6208.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic6208.FuncID = "6208";
            this.fic6208.FuncName = "换卡";
            this.fic6208.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_ChangeCard;
            this.fic6208.Location = new System.Drawing.Point(185, 3);
            this.fic6208.Name = "fic6208";
            this.fic6208.Size = new System.Drawing.Size(116, 116);
            this.fic6208.TabIndex = 1;
            // 
            // fic6201
            // 
            this.fic6201.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fic6201.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.fic6201.FuncID = "6201";
            this.fic6201.FuncName = "会员信息";
            this.fic6201.ImageICO = global::EVMETOR.Renbenor.Client.FormBase.ImageModel.Vip_BaseInfo;
            this.fic6201.Location = new System.Drawing.Point(10, 3);
            this.fic6201.Name = "fic6201";
            this.fic6201.Size = new System.Drawing.Size(116, 116);
            this.fic6201.TabIndex = 0;
            // 
            // flowArrow2
            // 
            this.flowArrow2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow2.BackgroundImage")));
            this.flowArrow2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow2.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow2.Location = new System.Drawing.Point(301, 37);
            this.flowArrow2.Name = "flowArrow2";
            this.flowArrow2.Size = new System.Drawing.Size(60, 60);
            this.flowArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow2.TabIndex = 18;
            this.flowArrow2.TabStop = false;
            // 
            // flowArrow3
            // 
            this.flowArrow3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow3.BackgroundImage")));
            this.flowArrow3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow3.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow3.Location = new System.Drawing.Point(126, 176);
            this.flowArrow3.Name = "flowArrow3";
            this.flowArrow3.Size = new System.Drawing.Size(60, 60);
            this.flowArrow3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow3.TabIndex = 19;
            this.flowArrow3.TabStop = false;
            // 
            // flowArrow4
            // 
            this.flowArrow4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowArrow4.BackgroundImage")));
            this.flowArrow4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowArrow4.Direction = EVMETOR.Renbenor.Client.UControl.FlowDiagram.FlowArrow.ArrowDirection.Right;
            this.flowArrow4.Location = new System.Drawing.Point(301, 176);
            this.flowArrow4.Name = "flowArrow4";
            this.flowArrow4.Size = new System.Drawing.Size(60, 60);
            this.flowArrow4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.flowArrow4.TabIndex = 20;
            this.flowArrow4.TabStop = false;
            // 
            // UCFlowForVip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowArrow4);
            this.Controls.Add(this.flowArrow3);
            this.Controls.Add(this.flowArrow2);
            this.Controls.Add(this.ucFunctionICO3);
            this.Controls.Add(this.ucFunctionICO2);
            this.Controls.Add(this.ucFunctionICO1);
            this.Controls.Add(this.flowArrow1);
            this.Controls.Add(this.func6403);
            this.Controls.Add(this.func6305);
            this.Controls.Add(this.fic6301);
            this.Controls.Add(this.fic6210);
            this.Controls.Add(this.fic6208);
            this.Controls.Add(this.fic6201);
            this.Name = "UCFlowForVip";
            this.Size = new System.Drawing.Size(479, 395);
           
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowArrow4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
