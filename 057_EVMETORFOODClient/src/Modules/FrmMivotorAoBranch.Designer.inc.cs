/*
 * Lays out the query form, adding start and end date pickers to the inherited condition panel.
 */
using EVMETOR.FOOD.Client.UControls;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
	partial class FrmMivotorAoBranch
	{
		private void InitializeComponent()
		{
			this.ucdtStart = new UCDateTime();
			this.ucdtEnd = new UCDateTime();
			this.pnlCondition.SuspendLayout();
			this.pnlQuerry.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCondition
			// 
			this.pnlCondition.Controls.Add(this.ucdtStart);
			this.pnlCondition.Controls.Add(this.ucdtEnd);
			this.pnlCondition.Size = new System.Drawing.Size(1019, 80);
			this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
			this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
			// 
			// pnlQuerry
			// 
			this.pnlQuerry.Size = new System.Drawing.Size(1019, 452);
			this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
			// 
			// lblListTitle
			// 
			this.lblListTitle.Location = new System.Drawing.Point(1, 26);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(397, 37);
			// 
			// ucdtStart
			// 
			this.ucdtStart.CtlWidth = 100;
			this.ucdtStart.CustomFormat = "yyyy-MM-dd";
			this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
			this.ucdtStart.EndDate = false;
			this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ucdtStart.IsEnable = true;
			this.ucdtStart.Location = new System.Drawing.Point(20, 37);
			this.ucdtStart.Name = "ucdtStart";
			this.ucdtStart.Size = new System.Drawing.Size(170, 21);
			this.ucdtStart.TabIndex = 134;
            this.ucdtStart.Title = "开始日期:";
			// 
			// ucdtEnd
			// 
			this.ucdtEnd.CtlWidth = 100;
			this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
			this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 2, 23, 59, 59, 0);
			this.ucdtEnd.EndDate = true;
			this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ucdtEnd.IsEnable = true;
			this.ucdtEnd.Location = new System.Drawing.Point(206, 38);
			this.ucdtEnd.Name = "ucdtEnd";
			this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
			this.ucdtEnd.TabIndex = 135;
            this.ucdtEnd.Title = "结束时间:";
			// 
			// FrmMivotorAoBranch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1021, 537);
			this.Name = "FrmMivotorAoBranch";
			this.Text = "FrmMivotorAoBranch";
			this.pnlCondition.ResumeLayout(false);
			this.pnlQuerry.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
