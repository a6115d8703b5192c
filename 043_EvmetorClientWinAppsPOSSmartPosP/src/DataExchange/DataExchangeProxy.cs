/*
 * Connects the POS client's local store to the server. Static members forward delete, save,
 * incremental-save and timestamp calls for downloaded tables to a fresh DownDataDao, and turn an
 * offline order into a service-mode Bill. UploadData registers named upload and verify jobs on a
 * TimingTaskProxy, then either runs them at once or starts them. DownLoadImg reads the tenant's
 * items and caches each item picture twice under the application folder through SaveImgToLocal.
 * UploadLogs sends the recent client log. The class has no fields, so no state carries over
 * between calls.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange
{
    /// <summary>
    /// 数据下传、上传
    /// </summary>
    public class DataExchangeProxy
    {
        #region 下传
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static SQLResult<bool> DeleteData(string tablename)
        {
            // Each static forwarder builds a new DownDataDao per call and passes the table name on
            // exactly as given.
            return new DownDataDao().DeleteData(tablename);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static SQLResult<DataTable> SaveData(JArray jarr, string tablename)
        {
            return new DownDataDao().SaveData(jarr, tablename);
        }

        /// <summary>
        /// 增量更新数据
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static SQLResult<bool> SaveIncrementalData(JArray jarr, string tablename)
        {
            return new DownDataDao().SaveIncrementalData(jarr, tablename);
        }
        #endregion

        #region 新增离线订单下传

        /// <summary>
        /// Hands the offline order to a new UploadDataService, whose TransToOrder builds the Bill
        /// that is returned.
        /// </summary>
        public static Evmetor.Client.WinApps.POS.ServiceMode.Order.Bill TranformOrder(Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline.OfflineOrderData data)
        {
            return new UploadDataService().TransToOrder(data);
        }

        #endregion
        #region 数据上传
        /// <summary>
        /// 启动定时上传任务
        /// </summary>
        public void UploadData(bool _isNow = false)
        {
            // Any exception while building or starting the jobs is swallowed, which can leave only
            // some jobs registered and gives the caller no signal.
            try
            {
                // Most jobs run every 5 minutes, or every 1 second with _isNow. UploadDesk (3
                // minutes) and UploadSpecOperLog (10 seconds) keep their own fixed periods in both
                // cases.
                TimeSpan intervalTimeSpan = new TimeSpan(0, 5, 0);
                if (_isNow)
                {
                    intervalTimeSpan = new TimeSpan(0, 0, 1);
                }
                // This one UploadDataService instance is captured by all the order, promotion,
                // flow, desk and shift lambdas, so those jobs share it.
                var _service = new UploadDataService();
                SpecialOperLogService specialOperLogService = new SpecialOperLogService();

                TimingTaskProxy timingTaskProxy = new TimingTaskProxy();
                timingTaskProxy.Add("UploadOrder", () =>
                {
                    // Passes an empty bill number, whereas UploadOrderByBillNo passes the number
                    // it is given.
                    _service.UploadOrder("");
                }, intervalTimeSpan);
                timingTaskProxy.Add("VerifyOrder", () =>
                {
                    _service.VerifyOrder();
                }, intervalTimeSpan);
                timingTaskProxy.Add("UploadPromotion", () =>
                {
                    _service.UpLoadPromotion();
                }, intervalTimeSpan);
                timingTaskProxy.Add("VerifyFlow", () =>
                {
                    _service.VerifyFlow();
                }, intervalTimeSpan);
                timingTaskProxy.Add("UploadSavingFlow", () =>
                {
                    _service.UploadSavingFlow();
                }, intervalTimeSpan);
                timingTaskProxy.Add("UploadReturnItemLog", () =>
                {
                    _service.UploadReturnItemLog();
                }, intervalTimeSpan);
                timingTaskProxy.Add("UploadDesk", () =>
                {
                    _service.UploadDesk();
                }, new TimeSpan(0, 3, 0));
                timingTaskProxy.Add("UploadTransferShift", () =>
                {
                    _service.UploadTransferShift();
                }, intervalTimeSpan);
                timingTaskProxy.Add("VerifyTransferShift", () =>
                {
                    _service.VerifyTransferShift();
                }, intervalTimeSpan);
                timingTaskProxy.Add("UploadSpecOperLog", () =>
                {
                    specialOperLogService.UploadData();
                }, new TimeSpan(0, 0, 10));

                // With _isNow the registered jobs go through Run, otherwise Start is called on
                // them.
                if (_isNow)
                {
                    timingTaskProxy.Run();
                }
                else
                {
                    timingTaskProxy.Start();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 上传指定的单据，并返回单据最新状态
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<JObject> UploadOrderByBillNo(string _billNo)
        {
            // Uploads one named bill on demand and returns the service's JObject result,
            // separately from the scheduled jobs.
            return new UploadDataService().UploadOrder(_billNo);
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        public void DownLoadImg()
        {
            // Two folders are ensured first: Uploads for the full-size pictures and
            // Uploads\ResizeM for the resized copies.
            string uploadpath = Application.StartupPath + "\\Uploads";
            string uploadpath_r = Application.StartupPath + "\\Uploads\\ResizeM";
            if (!Directory.Exists(uploadpath))
            {
                Directory.CreateDirectory(uploadpath);
            }
            if (!Directory.Exists(uploadpath_r))
            {
                Directory.CreateDirectory(uploadpath_r);
            }

            string fileName = "";
            string netImage = "";
            //加载菜品图片
            ItemProxy itemProdvider = new ItemProxy();
            ItemQuery query = new ItemQuery();
            // Items are filtered by the logged-in operator's tenant.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            var _queryResult = itemProdvider.Select(query);
            // If the item query reports an error message, the method returns before any file is
            // written.
            if (!string.IsNullOrEmpty(_queryResult.ErrMessage))
            {
                return;
            }
            string hostName = SysConfig.WebApiHost;
            // Drops the last character of the host, expected to be a trailing '/', so that an item
            // whose picture name is only the bare host is skipped.
            hostName = hostName.Substring(0, hostName.Length - 1);

            foreach (var item in _queryResult.Data)
            {
                // Items with no picture name are skipped, and so is a name equal to the trimmed
                // host.
                if (!string.IsNullOrEmpty(item.PictureData.FileName))
                {
                    if (!item.PictureData.FileName.Equals(hostName))
                    {
                        try
                        {
                            // uploadpath_r is reused here for the picture URL; the ResizeM
                            // directory path is no longer needed after it was created.
                            uploadpath_r = item.PictureData.FileName;
                            fileName = uploadpath_r.Substring(uploadpath_r.LastIndexOf('/') + 1);
                            // The full-size picture is assumed to sit at the same URL without the
                            // "/Resize/" segment. Both copies are stored under the URL's last path
                            // segment, so two pictures with the same name share one file.
                            netImage = uploadpath_r.Replace("/Resize/", "/");
                            string rPath = "\\Uploads\\ResizeM\\" + fileName;
                            string path = "\\Uploads\\" + fileName;
                            // Files that already exist are never downloaded again, so a changed
                            // picture keeps its old local copy.
                            if (!File.Exists(Application.StartupPath + path))
                            {
                                // The returned Bitmap is only disposed, and using also accepts the
                                // null that a failed download returns.
                                using (SaveImgToLocal(Application.StartupPath, netImage, path)) { }
                            }
                            if (!File.Exists(Application.StartupPath + rPath))
                            {
                                using (SaveImgToLocal(Application.StartupPath, uploadpath_r, rPath)) { }
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        public void UploadLogs()
        {
            JObject requestData = new JObject();
            // SetApiRequst prepares requestData, which is then sent with the log upload to
            // SysConfig.API_CommitClientLogs.
            RequestService.SetApiRequst(requestData);
            // Sends the log entries of the last 24 hours up to now.
            GLog.Instance.UploadLogs(DateTime.Now.AddDays(-1), DateTime.Now, SysConfig.API_CommitClientLogs, requestData);
        }

        #endregion


        /// <summary>
        /// 获取本地表中最后一笔时间戳
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static long GetMaxTimestamp(string tablename)
        {
            // Returns the newest timestamp held in the given local table, as reported by
            // DownDataDao.
            return new DownDataDao().GetMaxTimestamp(tablename);
        }


        public static SQLResult<bool> DeleteDataById(string tablename, long[] Ids)
        {
            return new DownDataDao().DeleteDataById(tablename, Ids);
        }

        public static SQLResult<bool> DeleteDataByArray(JArray jarr, string tablename)
        {
            // The DAO takes the table name first, the reverse of this method's parameter order.
            return new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange.DownDataDao().DeleteDataByArray(tablename, jarr);
        }


        #region 本方法内用到的一些小方法
        /// <summary>
        /// 保存下载的图片
        /// </summary>
        /// <param name="LocalAppPath"></param>
        /// <param name="imgPath"></param>
        /// <param name="LocalImgPath"></param>
        /// <returns></returns>
        private Bitmap SaveImgToLocal(string LocalAppPath, string imgPath, string LocalImgPath)
        {
            // _bitmap stays null unless the fetched stream decodes as an image, so callers may get
            // null back.
            Bitmap _bitmap = null;

            Stream _netImage = null;
            try
            {
                _netImage = SysHttpHelper.GetImgStream(imgPath);
                // The image is saved while the stream is still open, before finally closes it.
                _bitmap = new Bitmap(_netImage);
                _bitmap.Save(LocalAppPath + LocalImgPath);
            }
            catch (Exception)
            {
            }
            finally
            {
                // The stream is closed whether the fetch, the decode or the save failed.
                if (_netImage != null)
                {
                    _netImage.Close();
                }
            }
            // If decoding succeeded but Save threw, the Bitmap is still returned even though no
            // file was written, and the caller disposes it.
            return _bitmap;
        }
        #endregion
    }
}
