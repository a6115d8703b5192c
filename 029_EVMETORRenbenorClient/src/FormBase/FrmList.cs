/*
 * List-window base that adds a full-size content panel on top of FrmBase. When the concrete form
 * carries a ModelBindAttribute, the field captions are set from that model before the form's Load
 * handlers run.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.UI;
using EVMETOR.Renbenor.Common.Report;

namespace EVMETOR.Renbenor.Client.FormBase
{
	public class FrmList : FrmBase
	{
		#region Windows Form Designer generated code

		protected BaseQueryModel _queryModel;

		public FrmList()
		{
			InitializeComponent();
		}

		protected virtual void CloseForm()
		{
			this.Close();
		}
		/// <summary>
		/// Captions are set before base.OnLoad raises Load, so Load handlers, including the
		/// inherited title logic, already see them.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			var bindAttribute = this.GetType().GetCustomAttribute<ModelBindAttribute>();
			if (bindAttribute != null)
			{
				this.DisplayBindingControlCaption(this, bindAttribute);
			}
			base.OnLoad(e);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Docked to fill the borderless form, with a 1-pixel padding. Derived list forms place
		/// their content inside it.
		/// </summary>
		protected System.Windows.Forms.Panel pnlContent;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlContent = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnlContent
			// 
			this.pnlContent.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Location = new System.Drawing.Point(0, 0);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Padding = new System.Windows.Forms.Padding(1);
			this.pnlContent.Size = new System.Drawing.Size(1016, 598);
			this.pnlContent.TabIndex = 3;
			// 
			// FrmList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 598);
			this.Controls.Add(this.pnlContent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmChild";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
