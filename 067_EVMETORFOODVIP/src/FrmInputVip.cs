/*
 * Resolves a member from a typed number, an IC card read (F1 or the 读IC button) or a scanned code
 * (btnScanCode), and exposes the validated record through RetVipInfo. All three inputs end in
 * FrmInputVip_KeyDown. F1 reads the card, then either finishes on a single match or hands off to
 * the Return branch. The Return branch searches, lets the user pick when several rows match, and
 * validates with CheckVipValid before closing. The caller reads RetVipInfo after the form closes.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using Newtonsoft.Json;

namespace EVMETOR.FOOD.VIP
{
	public partial class FrmInputVip : FrmChild
	{
		private VipBll _vipBll = new VipBll();
		/// <summary>
		/// Set only by a lookup, and reset to null whenever CheckVipValid fails, so a non-null
		/// value after closing is a validated member.
		/// </summary>
		private t_rm_vip_info _retVipInfo;

		public t_rm_vip_info RetVipInfo
		{
			get { return _retVipInfo; }
		}

		public FrmInputVip()
		{
			InitializeComponent();
		}

		private void FrmInputVip_Load(object sender, EventArgs e)
		{
			txtCardId.UseSystemPasswordChar = GVip.IsVipNoInvisible;
			NKey.ControlFocus = txtCardId;
			txtCardId.Focus();
			btnGetIC.Enabled = GVip.VipCardType == 1; //目前IC读卡器只支持IC类型的会员卡
			// Starts the 500 ms tick that empties the field while GVip.IsVipKeyInput is set.
			this.timer1.Start();
		}

		private void FrmInputVip_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F1)
			{
				// Cleared before reading, so a failed read leaves the field empty rather than
				// showing the previous number.
				txtCardId.Text = string.Empty;

				if (GVip.VipCardType == (int)ECardType.IC_Card)
				{
					string strCardID = GFunc.GetCardID().Trim();
					txtCardId.Text = strCardID;

					if (strCardID == string.Empty)
					{
						MsgBox.Show("请输入会员卡！");
						return;
					}

					GConn.CheckDbConnect();

					DataTable dtRet = new DataTable();
					// Range "1" or "2" limits the search to the current branch (AppInfo.BranchNo);
					// any other value searches all members.
					if (GVip.JMVipUsedRange == "1" || GVip.JMVipUsedRange == "2")
					{
						dtRet = _vipBll.GetVipInfoListInBranch(strCardID, GVip.IsVipSelLike, AppInfo.BranchNo, GVip.JMVipUsedRange);
					}
					else
					{
						dtRet = _vipBll.GetVipInfoList(strCardID, GVip.IsVipSelLike);
					}

					if (dtRet.Rows.Count > 0)
					{
						if (dtRet.Rows.Count == 1)
						{
							strCardID = SIString.TryStr(dtRet.Rows[0]["card_id"]);
							_retVipInfo = _vipBll.GetVipInfo(strCardID);
							string strMsgInfo = string.Empty;
							if (!_vipBll.CheckVipValid(_retVipInfo, ref strMsgInfo))
							{
								_retVipInfo = null;
								MsgBox.Show(strMsgInfo);
								txtCardId.SelectAll();
								return;
							}
							this.Close();
							return;
						}
						else
						{
							// Several matches: re-enter as Return, which reads the card id just
							// placed in txtCardId and opens the picker list.
							FrmInputVip_KeyDown(sender, new KeyEventArgs(Keys.Return));
							return;
						}
					}
					else
					{
						MsgBox.Show("未输入有效会员卡号,请重新输入！");
						txtCardId.Focus();
						txtCardId.SelectAll();
						return;
					}
				}
				else
				{
					MsgBox.Show("会员卡类型必须为IC卡才可使用读卡器！");
					txtCardId.SelectAll();
					return;
				}
			}
			else if (e.KeyData == Keys.Return)
			{
				// Also reached from btnScanCode_Click and from the F1 branch, both of which fill
				// txtCardId first.
				GConn.CheckDbConnect();

				string strCardID = txtCardId.Text.Trim();
				if (strCardID == string.Empty)
				{
					MsgBox.Show("请输入会员卡！");
					return;
				}

				// The typed value passes through GFunc.ReplaceFix before searching; the F1 branch
				// skips this step.
				strCardID = GFunc.ReplaceFix(strCardID);

				DataTable dtRet = new DataTable();

				if (GVip.JMVipUsedRange == "1" || GVip.JMVipUsedRange == "2")
				{
					dtRet = _vipBll.GetVipInfoListInBranch(strCardID, GVip.IsVipSelLike, AppInfo.BranchNo, GVip.JMVipUsedRange);
				}
				else
				{
					dtRet = _vipBll.GetVipInfoList(strCardID, GVip.IsVipSelLike);
				}

				if (dtRet.Rows.Count > 1)
				{
					using (FrmVipList frmVipList = new FrmVipList(strCardID))
					{
						frmVipList.IsInputVip = true;
						frmVipList.ShowDialog();
						// Closing the picker without a selection leaves the form open and
						// RetVipInfo unchanged.
						if (frmVipList.SelectRow == null)
							return;
						strCardID = SIString.TryStr(frmVipList.SelectRow.Cells["card_id"].Value);
					}
					// The picked row is reloaded and validated exactly like a single match.
					_retVipInfo = _vipBll.GetVipInfo(strCardID);
					string strMsgInfo = string.Empty;
					if (!_vipBll.CheckVipValid(_retVipInfo, ref strMsgInfo))
					{
						_retVipInfo = null;
						MsgBox.Show(strMsgInfo);
						txtCardId.SelectAll();
						return;
					}
					this.Close();
					return;
				}
				else if(dtRet.Rows.Count == 1)
				{
					strCardID = SIString.TryStr(dtRet.Rows[0]["card_id"]);
					_retVipInfo = _vipBll.GetVipInfo(strCardID);

					string strMsgInfo = string.Empty;
					if (!_vipBll.CheckVipValid(_retVipInfo, ref strMsgInfo))
					{
						_retVipInfo = null;
						MsgBox.Show(strMsgInfo);
						txtCardId.SelectAll();
						return;
					}
					this.Close();
					return;
				}
				else
				{
					txtCardId.Text = string.Empty;
					MsgBox.Show("未输入有效会员卡号,请重新输入！");
					txtCardId.SelectAll();
					return;
				}
			}
			else if (e.KeyData == Keys.Escape)
			{
				// Closes without setting _retVipInfo.
				this.Close();
			}
		}

		private void txtCardId_KeyPress(object sender, KeyPressEventArgs e)
	    {
	    }

		private void btnGetIC_Click(object sender, EventArgs e)
		{
			// Reuses the F1 branch; the null sender is only passed on to the Return branch, which
			// ignores it.
			FrmInputVip_KeyDown(null,new KeyEventArgs(Keys.F1));
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Anything still in the field when a tick fires is lost.
			if (GVip.IsVipKeyInput) {
				txtCardId.Text="";
			}
		}

		private void btnScanCode_Click(object sender, EventArgs e)
		{
			using (FrmScanCode frmScanCode = new FrmScanCode())
			{
				frmScanCode.ShowDialog();
				// An empty CodeNo means the scan dialog closed without a successful lookup;
				// otherwise the member number is submitted as if Enter was pressed.
				if (!string.IsNullOrEmpty(frmScanCode.CodeNo)) {
					txtCardId.Text = frmScanCode.CodeNo;
					FrmInputVip_KeyDown(null, new KeyEventArgs(Keys.Return));
				}
			}
		}
	}
}
