namespace EVMETOR.FOOD.VIP
{
	partial class FrmVipList
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgList = new EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx();
			this.plMain.SuspendLayout();
			this.plBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
			this.SuspendLayout();
			// 
			// lbTitle
			// 
			this.lbTitle.Size = new System.Drawing.Size(438, 35);
			this.lbTitle.Text = "会员查询";
			// 
			// plMain
			// 
			this.plMain.Controls.Add(this.dgList);
			this.plMain.Size = new System.Drawing.Size(438, 199);
			// 
			// btnEsc
			// 
			this.btnEsc.Location = new System.Drawing.Point(351, 15);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(270, 15);
			// 
			// plBottom
			// 
			this.plBottom.Location = new System.Drawing.Point(0, 234);
			this.plBottom.Size = new System.Drawing.Size(438, 50);
			// 
			// dgList
			// 
			this.dgList.AllowUserToAddRows = false;
			this.dgList.AllowUserToDeleteRows = false;
			this.dgList.AllowUserToResizeRows = false;
			alternatingStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgList.AlternatingRowsDefaultCellStyle = alternatingStyle;
			this.dgList.BackgroundColor = System.Drawing.Color.White;
			this.dgList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			headerStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
			headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgList.ColumnHeadersDefaultCellStyle = headerStyle;
			this.dgList.ColumnHeadersHeight = 20;
			this.dgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgList.DataSource = null;
			this.dgList.EnableHeadersVisualStyles = false;
			this.dgList.FooterVisible = false;
			this.dgList.IsDataLoading = false;
			this.dgList.ListColumn = null;
			this.dgList.Location = new System.Drawing.Point(0, 0);
			this.dgList.Name = "dgList";
			this.dgList.ReadOnly = true;
			this.dgList.RowHeadersVisible = false;
			this.dgList.RowNoVisible = true;
			this.dgList.RowTemplate.Height = 23;
			this.dgList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgList.Size = new System.Drawing.Size(438, 199);
			this.dgList.SortName = null;
			this.dgList.TabIndex = 4;
			this.dgList.DoubleClick += new System.EventHandler(this.dgList_DoubleClick);
			this.dgList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgList_KeyDown);
			// 
			// FrmVipList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(438, 284);
			this.Name = "FrmVipList";
			this.Text = "FrmVipList";
			this.Load += new System.EventHandler(this.FrmVipList_Load);
			this.plMain.ResumeLayout(false);
			this.plBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
			this.ResumeLayout(false);
		}

		private EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx dgList;
	}
}
