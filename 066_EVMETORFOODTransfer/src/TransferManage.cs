/*
 * Runs FrmTransfer once as a modal dialog, built from the six fields of the TransferModel given at
 * construction. ShowDialog blocks until the form closes, and leaving the using block disposes it.
 * The method then processes pending window messages, clears AppInfo.IsAllDownload and returns
 * true. If an exception escapes, those steps are skipped.
 */
using System;
using System.Timers;
using System.Windows.Forms;

using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Transfer
{
    /// <summary>
    /// 上传下载管理
    /// </summary>
    public class TransferManage
    {
        /// <summary>
        /// 上传下载参数
        /// </summary>
        private TransferModel _model;

        /// <summary>
        /// 上传下载管理
        /// </summary>
        /// <param name="model"></param>
        public TransferManage(TransferModel model)
        {
            _model = model;
        }

        public bool DoEvent()
        {
            try
            {
                using (FrmTransfer fTrans = new FrmTransfer(_model.ItemConnectStr, _model.SaleConnectStr, _model.Type, _model.BranchNo, _model.StoreNo, _model.PosId))
                {
                    fTrans.ShowDialog();
                }

            }
            catch(Exception ex)
            {
                throw ex;
            }

             Application.DoEvents();
             AppInfo.IsAllDownload = false;
             return true;
            
        }
    }
}
