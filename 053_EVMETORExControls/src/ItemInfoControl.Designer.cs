using System.ComponentModel;
using System.Windows.Forms;
using EVMETOR.Win.Controls;
namespace EVMETOR.ExControls
{
    partial class ItemInfoControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
        private LabelEx lblDiscountPrice;
        private LabelEx lblItemPrice;
        private LabelEx lblItemCode;
        private LabelEx lblItemName;
        private Label labelEx2;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDiscountPrice = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblItemPrice = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblItemCode = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblItemName = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDiscountPrice
            // 
            this.lblDiscountPrice.AutoSize = true;
            this.lblDiscountPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscountPrice.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDiscountPrice.ForeColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 208 ) ) ) ), ( (int)( ( (byte)( 57 ) ) ) ), ( (int)( ( (byte)( 57 ) ) ) ));
            this.lblDiscountPrice.Location = new System.Drawing.Point(149, 68);
            this.lblDiscountPrice.Name = "lblDiscountPrice";
            this.lblDiscountPrice.Size = new System.Drawing.Size(136, 21);
            this.lblDiscountPrice.TabIndex = 13;
            this.lblDiscountPrice.Text = "会员价:￥9999.00";
            this.lblDiscountPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDiscountPrice.UserProperty = "";
            // 
            // lblItemPrice
            // 
            this.lblItemPrice.AutoSize = true;
            this.lblItemPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblItemPrice.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblItemPrice.ForeColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 52 ) ) ) ), ( (int)( ( (byte)( 52 ) ) ) ), ( (int)( ( (byte)( 52 ) ) ) ));
            this.lblItemPrice.Location = new System.Drawing.Point(18, 68);
            this.lblItemPrice.Name = "lblItemPrice";
            this.lblItemPrice.Size = new System.Drawing.Size(125, 21);
            this.lblItemPrice.TabIndex = 12;
            this.lblItemPrice.Text = "单价:￥9999.00 ";
            this.lblItemPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblItemPrice.UserProperty = "";
            // 
            // lblItemCode
            // 
            this.lblItemCode.AutoSize = true;
            this.lblItemCode.BackColor = System.Drawing.Color.Transparent;
            this.lblItemCode.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblItemCode.ForeColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 163 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ));
            this.lblItemCode.Location = new System.Drawing.Point(66, 32);
            this.lblItemCode.Name = "lblItemCode";
            this.lblItemCode.Size = new System.Drawing.Size(145, 20);
            this.lblItemCode.TabIndex = 11;
            this.lblItemCode.Text = "20154235786987128";
            this.lblItemCode.UserProperty = "";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.BackColor = System.Drawing.Color.Transparent;
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblItemName.Location = new System.Drawing.Point(21, 5);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(278, 27);
            this.lblItemName.TabIndex = 10;
            this.lblItemName.Text = "可口可乐无糖型限量版500ML";
            this.lblItemName.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelEx2.ForeColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 163 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ));
            this.labelEx2.Location = new System.Drawing.Point(19, 33);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(51, 20);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "编码：";
            // 
            // ItemInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.lblDiscountPrice);
            this.Controls.Add(this.lblItemPrice);
            this.Controls.Add(this.lblItemCode);
            this.Controls.Add(this.lblItemName);
            this.Name = "ItemInfoControl";
            this.Size = new System.Drawing.Size(417, 97);
            this.Load += new System.EventHandler(this.ItemInfoControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
