/*
 * Drives the member main form. Select first checks the local connection, then builds a MemberQuery
 * from the argument or the search box and calls the proxy's SelectById. A result with no error
 * goes through ShowData into the Bean and the detail view; any other result or an exception is
 * reported to the user. Recharge sends a stored-value record to MemberService and lets the user
 * retry while it fails. Whatever the outcome, it then saves the record locally and starts an
 * upload. The constructor must run first, because every method uses Face, Bean or Proxy.
 */
using System;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, MemberProxy>
    {
        public FrmMainProcessor(FrmMain _face)
        {
            this.Face = _face;
            this.Bean = new FrmMainBean();
            this.Proxy = new MemberProxy();
        }

        public void Select(string _memberNo)
        {
            // Nothing is queried when the local connection test fails; the user only sees a
            // no-network prompt.
            if (!SysTool.TestLocalConnection())
            {
                SysUIAssistor.ShowPrompt("无网络，请检查网线是否插好。");
                return;
            }

            SaveViewState();
            if (!ValidateParameters())
            {
                return;
            }

            MemberQuery _memberQuery = GetParameters(_memberNo);
            // The busy message shown here is hidden on both the success path and the catch path,
            // so it never stays on screen.
            SysUIAssistor.ShowMessage(Face);
            SQLResult<MemberData> result = null;
            try
            {
                result = Proxy.SelectById(_memberQuery);
                SysUIAssistor.HideMessage(Face);
                // Success means an empty ErrMessage; only then is result.Data displayed.
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    ShowData(result.Data);
                }
                else
                {
                    // On an error, search text longer than 50 characters (for example 51) is
                    // cleared, while shorter text is kept for editing.
                    if (Face.txtSearch.Text.Length > 50)
                    {
                        Face.txtSearch.Text = "";
                    }
                    SysUIAssistor.ShowPrompt("会员查询提示", result.ErrMessage);
                }
            }
            catch (Exception e)
            {
                // An exception gets the same search-box cleanup, and it is shown in a dialog and
                // logged at Debug level.
                if (Face.txtSearch.Text.Length > 50)
                {
                    Face.txtSearch.Text = "";
                }
                SysUIAssistor.HideMessage(Face);
                MessageBox.Show("FrmMainProcessor:" + e.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SmartLog.GLog.Instance.WriteLog(string.Format("FrmMainProcessor:[{0}]", e.Message), SmartLog.GLogEnum.Debug);
            }

            // After an exception result is still null, so LoadViewState runs only when a result
            // came back with a null ErrMessage.
            if (result != null && result.ErrMessage == null)
            {
                LoadViewState();
            }
            
        }

        public void ShowData(MemberData _memberData)
        {
            Bean.MemberData = _memberData;
            // When the search text is over 50 characters, _memberData.MemberCode is read, so
            // _memberData must not be null then.
            Face.detail.ShowData(_memberData);
            if (Face.txtSearch.Text.Length > 50)
            {
                Face.txtSearch.Text = _memberData.MemberCode;
            }
        }

        /// <summary>
        /// 保存视图状态
        /// </summary>
        public void SaveViewState()
        {

        }

        /// <summary>
        /// 加载视图状态
        /// </summary>
        public void LoadViewState()
        {

        }

        public MemberQuery GetParameters(string _memberNo)
        {
            // The same string goes into both MemberCode and Phone. A non-empty argument wins, and
            // a null or empty one falls back to txtSearch.Text, which may itself be empty.
            MemberQuery _memberQuery = new MemberQuery();
            if (!string.IsNullOrEmpty(_memberNo))
            {
                _memberQuery.MemberCode = _memberNo;
                _memberQuery.Phone = _memberNo;
            }
            else
            {
                _memberQuery.MemberCode = Face.txtSearch.Text;
                _memberQuery.Phone = Face.txtSearch.Text;
            }
            return _memberQuery;
        }

        public bool ValidateParameters()
        {
            string errMsg = null;

            if (errMsg != null)
            {
                MessageBox.Show(errMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        #region 充值
        /// <summary>
        /// 充值
        /// </summary>
        public SQLResult<StoredValueData> Recharge(StoredValueData _storedValueData, string tip="充值")
        {
            SQLResult<StoredValueData> result = new SQLResult<StoredValueData>();

            // The record is marked pending before the first attempt, so a first-try success keeps
            // PendingUpload and an unchanged State.
            _storedValueData.UploadState = UploadState.PendingUpload;

            MemberService _service = new MemberService();
            SQLResult<bool> _boolRet = _service.Recharge(_storedValueData);

            // The error text is copied to both the result and the record, so the row saved below
            // carries the last error.
            result.ErrMessage = _storedValueData.ErrorMsg = _boolRet.ErrMessage;
            if (!string.IsNullOrEmpty(_boolRet.ErrMessage))
            {
                _storedValueData.UploadState = UploadState.UploadingFailed;
                _storedValueData.State = StoredValueState.Enabled; //预留
                
                DialogResult _dialogResult = SysUIAssistor.ShowConfirm(tip + "异常：" + _boolRet.ErrMessage, "是否重试？");
                // The loop repeats while the user confirms. For example, if the first attempt
                // fails and the retry succeeds, State becomes Disabled, UploadState goes back to
                // PendingUpload and the loop exits. If the user declines, UploadingFailed and the
                // last error remain.
                while (_dialogResult == DialogResult.OK)
                {
                    _boolRet = _service.Recharge(_storedValueData);
                    result.ErrMessage = _storedValueData.ErrorMsg = _boolRet.ErrMessage;
                    if (!string.IsNullOrEmpty(_boolRet.ErrMessage))
                    {
                        _storedValueData.State = StoredValueState.Enabled; //预留
                        _dialogResult = SysUIAssistor.ShowConfirm(tip + "异常：" + _boolRet.ErrMessage, "是否重试？");
                    }
                    else
                    {
                        _storedValueData.State = StoredValueState.Disabled;
                        _storedValueData.UploadState = UploadState.PendingUpload;
                        break;
                    }
                }
            }

            StoredValueDao _storedValueDao = new StoredValueDao();
            // The insert runs on every path, including a declined retry, so failed recharges are
            // stored locally too.
            _storedValueDao.Insert(_storedValueData);

            DataExchangeProxy _proxy = new DataExchangeProxy();
            _proxy.UploadData(true);

            // result.Data is the same object that was passed in and changed above.
            result.Data = _storedValueData;

            return result;
        }
        #endregion
    }
}
