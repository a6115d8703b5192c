/*
 * Opens the transfer window modally with the connection string, database path, transfer type,
 * branch, store and POS id from a TransferModel. After the window closes and is disposed, it pumps
 * pending messages, clears AppInfo.IsAllDownload and returns true; exceptions propagate to the
 * caller.
 */
using System;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS.Transfer
{
    public class TransferManage
    {
        private TransferModel _model;

        public TransferManage(TransferModel model)
        {
            _model = model;
        }

        public bool DoEvent()
        {
            try
            {
                using (FrmTransfer frmTransfer = new FrmTransfer(_model.ItemConnectStr, _model.ItemDbPath, _model.Type, _model.BranchNo, _model.StoreNo, _model.PosId))
                {
                    frmTransfer.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            System.Windows.Forms.Application.DoEvents();
            AppInfo.IsAllDownload = false;
            return true;
        }
    }
}
