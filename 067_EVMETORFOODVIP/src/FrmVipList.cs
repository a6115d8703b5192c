using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using EVMETOR.FOOD.Base;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;

namespace EVMETOR.FOOD.VIP
{
	/// <summary>
	/// 会员查询: the cards matching the member entry (FrmInputVip), on line B's till VipBll (054);
	/// 029 POS/Vip/FrmVipList is line A's twin on line A's till.
	/// </summary>
	public partial class FrmVipList : FrmChild
	{
		private DataGridViewRow _selectRow;
		private DataTable _dtTmp;
		private bool _IsInputVip = false;
		private VipBll _bll = new VipBll();
		private string _strInput;

		public System.Collections.Generic.List<DataColumnParm> GetColums()
		{
			return new List<DataColumnParm>{
				new DataColumnParm("card_id","卡ID",100),
				new DataColumnParm("card_no","卡号",80,!GVip.IsVipNoInvisible),
				new DataColumnParm("vip_name","名称",100),
				new DataColumnParm("type_name","类型",100),
				new DataColumnParm("vip_tel","电话",100),
				new DataColumnParm("mobile","手机",100)};
		}

		public DataGridViewRow SelectRow
		{
			get { return _selectRow; }
		}

		public DataTable dtTmp
		{
			get { return _dtTmp; }
		}

		public FrmVipList(string strInput)
		{
			InitializeComponent();
			this._strInput = strInput;
			this.dgList.ListColumn = GetColums();
			this.dgList.SetDataGridViewColumns();
			// The query runs before IsInputVip can be set, so filtering waits until Load.
			this._dtTmp = _bll.GetVipListByOther(_strInput);
		}

		public bool IsInputVip
		{
			get { return _IsInputVip; }
			set { _IsInputVip = value; }
		}

		protected override void btnOK_Click(object sender, EventArgs e)
		{
			// CurrentRow may be null. A null SelectRow means nothing was chosen.
			this._selectRow = this.dgList.CurrentRow;
			Close();
		}

		private void dgList_DoubleClick(object sender, EventArgs e)
		{
			if (this.dgList.CurrentRow != null)
			{
				this._selectRow = this.dgList.CurrentRow;
				Close();
			}
		}

		private void dgList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				btnOK_Click(null, null);
			}
		}

		private void FrmVipList_Load(object sender, EventArgs e)
		{
			if (IsInputVip && _dtTmp != null && _dtTmp.Rows.Count > 0)
			{
				// Walk backwards so that RemoveAt does not shift rows still to be visited. With
				// statuses 0, 1, 0 only the first and last rows stay, and a null status becomes ""
				// and is removed.
				for (int i = _dtTmp.Rows.Count - 1; i >= 0; i--)
				{
					string cardStatus = _dtTmp.Rows[i]["card_status"].ToString();
					if (cardStatus != "0")
					{
						_dtTmp.Rows.RemoveAt(i);
					}
				}
				dtTmp.AcceptChanges();
			}

			dgList.DataSource = dtTmp;
		}
	}
}
