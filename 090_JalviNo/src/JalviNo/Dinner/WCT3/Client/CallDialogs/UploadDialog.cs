/*
 * Builds a WinForms dialog that reads store data through IUploadDataService, posts it to a remote
 * service in JSON batches, and then asks the service to apply it. btnUpload_Click resets the
 * shared state and runs one of three routines, picked by ClientContext.Current.HelperMode being
 * "1", "2" or "3". Each routine loads its lists, checks some of their sizes against appSettings
 * limits, and creates a new Guid as the upload id. It then sends every list through UploadData to
 * a matching "...Temp?id=" endpoint and makes its final UploadAllData call with the same id only
 * if the shared uploadFailed flag is still false. While onupload is true, button1_Click and
 * btn_close_Click ask for confirmation before they close the form.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace JalviNo.Dinner.WCT3.Client.CallDialogs
{
    public class UploadDialog : Form
    {
        private ProgressBar progressBar1;
        private ListBox listBox1;
        private Label labWarm;
        private Panel panel1;
        private Label label4;
        private Button btnUpload;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        /// <summary>
        /// Starts hidden in InitializeComponent, and BtnNext_Click hides it again; no code in this
        /// class makes it visible.
        /// </summary>
        public Button btnNext;
        private System.ComponentModel.IContainer components = null;

        public UploadDialog()
        {
            InitializeComponent();
            // Keeps the dialog above other windows while an upload blocks the UI thread.
            this.TopMost = true;
         
            // The warning label stays hidden until btnUpload_Click shows it at the start of an
            // upload.
            labWarm.Visible = false;
        }

        /// <summary>
        /// True from the start of btnUpload_Click until the finally block of the routine it ran,
        /// including early returns from failed limit checks; the close handlers read it to decide
        /// whether to ask first.
        /// </summary>
        private bool onupload = false;

        /// <summary>
        /// Shared by every UploadData call of one upload: btnUpload_Click clears it, UploadData
        /// only ever sets it, and each routine reads it once after all batches to decide whether to
        /// make the final apply call.
        /// </summary>
        private bool uploadFailed = false;



        private void UploadDialog_Load(object sender, EventArgs e)
        {
            // The button caption is built from the current OperatingMode followed by ".0".
            btnUpload.Text = string.Format("上传到{0}.0", ClientContext.Current.OperatingMode);
        }

        /// <summary>
        /// Splits list into batches of uploadSize with Skip/Take and posts each as a JSON array to
        /// url. uploadCount is a running total that callers pass in and get back, so one counter
        /// spans many lists and drives the progress bar. Example: 1200 rows with uploadSize 500
        /// gives offsets 0, 500 and 1000 (1500 &gt; 1200 ends the loop), so the batches hold 500,
        /// 500 and 200 rows, and a starting total of 0 comes back as 1200. An empty list still
        /// passes the check once (0 &lt;= 0), so one empty array is posted.
        /// </summary>
        public int UploadData<T>(string url, int uploadSize, int uploadCount, List<T> list)
        {
            var databgj = 0;
            while (databgj * uploadSize <= list.Count)
            {
                List<T> send = list.Skip(databgj * uploadSize).Take(uploadSize).ToList();
                databgj++;

                // Both branches add the batch's real size, because Take never returns more than
                // uploadSize rows.
                if (send.Count < uploadSize)
                {
                    uploadCount = uploadCount + send.Count;
                }
                else
                {
                    uploadCount = uploadCount + uploadSize;
                }
                // The batch is sent as one JSON array string; on failure the same string is
                // written to the log together with the URL.
                string str = JsonConvert.SerializeObject(send);
                try
                {
                    {
                        // A result whose State is false means the service refused this batch. The
                        // flag is set and the message goes to the on-screen list, but the loop
                        // goes on to the next batch.
                        var result = Utils.Post<APIResult>(url, str, true);
                        if (!result.State)
                        {
                            ClientLogger.Error(string.Format("url:{0}||data:{1}", url, str), null);
                            uploadFailed = true;
                            AddListLog(string.Format("上传数据失败,原因：{0}", result.Msg));
                        }
                        else
                        {
                            // The reply's Data is read as the number of rows the service stored
                            // for this batch. A mismatch is logged and marks the upload as failed.
                            if (send.Count != Convert.ToInt32(result.Data))
                            {
                                AddListLog(string.Format("上传数据失败，本次上传条数{0}，线上接收到数据条数{1}", send.Count, result.Data));
                                uploadFailed = true;
                            }
                        }

                    }

                }
                catch (Exception ex)
                {
                    // Any exception is caught for this batch alone. That includes a failed request
                    // or a Data value that Convert.ToInt32 cannot read. It only sets the flag, so
                    // the remaining batches are still sent.
                    ClientLogger.Error(string.Format("url:{0}||data:{1}", url, str), ex);
                    uploadFailed = true;
                }

                // The bar moves after every batch, success or not, so it shows rows attempted
                // rather than rows accepted.
                progressBar1.Value = uploadCount;
            }
            return uploadCount;
        }

        /// <summary>
        /// Same logic as btn_close_Click: during an upload the user must answer Yes before the form
        /// closes, and otherwise it closes at once.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (onupload)
            {
                var result = MessageBox.Show("数据上传中！现在关闭窗体会导致上传失败！是否关闭窗体？", "是否关闭窗体？", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each entry is prefixed with the local time as HH:mm:ss, e.g. "14:05:09:开始上传".
        /// </summary>
        private void AddListLog(string log)
        {
            this.listBox1.Items.Add(string.Format("{0}:{1}", DateTime.Now.ToString("HH:mm:ss"), log));
        }

        /// <summary>
        /// Runs the upload synchronously on the UI thread, so the button stays disabled for the
        /// whole run and is enabled again only after the chosen routine returns.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            onupload = true;
            // The log list is cleared first, so only this run's entries are shown.
            listBox1.Items.Clear();
            AddListLog("开始上传");
            labWarm.Visible = true;
            btnUpload.Enabled = false;
            // The flag must be reset before a routine runs, since UploadData can only set it;
            // otherwise a failure from an earlier run would block this run's final apply call.
            uploadFailed = false;
            // The three checks compare the same string, so at most one routine runs per click.
            if (ClientContext.Current.HelperMode == "1")
            {
                Upload1();
            }
            if (ClientContext.Current.HelperMode == "2")
            {
                Upload();
            }

            if (ClientContext.Current.HelperMode == "3")
            {
                Upload2();
            }
            btnUpload.Enabled = true;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            if (onupload)
            {
                var result = MessageBox.Show("数据上传中！现在关闭窗体会导致上传失败！是否关闭窗体？", "是否关闭窗体？", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }


        /// <summary>
        /// Posts json as a text/plain UTF-8 body with signing headers and blocks on .Result for the
        /// reply. The signature is the MD5 of appkey + appsecret + timestamp, hex-encoded and
        /// lower-cased; for example, bytes AB 01 become "AB-01" from BitConverter and then "ab01".
        /// The same timestamp string goes into both the header and the hash, so the two must come
        /// from this one value. Only a 200 reply is deserialized into T; any other status returns
        /// null.
        /// </summary>
        public static T Post<T>(string apiurl, string json) where T : class
        {
            // The three-minute timeout applies to this one request, because the client is disposed
            // by the using block below.
            var httpclient = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };

            HttpContent content = new StringContent(json);

            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string shopUniqueId = ClientContext.Current.KZNo;
            string appsecret = "<APP_SECRET>";
            string appkey = "<APP_KEY>";
            System.Security.Cryptography.MD5 MD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Encoding.Default is the machine's default code page, so the hashed bytes depend on
            // that setting when the inputs are non-ASCII.
            byte[] res = MD5.ComputeHash(System.Text.Encoding.Default.GetBytes(appkey + appsecret + timestamp));
            String secretSign = System.BitConverter.ToString(res).Replace("-", "").ToLower();

            content.Headers.ContentType = new MediaTypeHeaderValue("text/plain");
            content.Headers.ContentType.CharSet = "utf-8";
            content.Headers.Add("shopUniqueId", shopUniqueId);
            content.Headers.Add("timestamp", timestamp);
            content.Headers.Add("resource", "A1");
            content.Headers.Add("appkey", appkey);

            content.Headers.Add("secretSign", secretSign);
            // The using blocks dispose both the client and the response once the body has been
            // read.
            using (httpclient)
            using (var httpclientres = httpclient.PostAsync(apiurl, content).Result)
            {
                if (httpclientres.StatusCode == HttpStatusCode.OK)
                {
                    var strcontent = httpclientres.Content.ReadAsStringAsync().Result;
                    T result = null;
                    result = JsonConvert.DeserializeObject<T>(strcontent);

                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// The HelperMode "2" routine sends twelve item, table, branch and promotion lists, 500
        /// rows per batch. It stops with a message, before any request is sent, if a configured
        /// size limit is exceeded.
        /// </summary>
        public void Upload()
        {
            try
            {
                IUploadDataService svc = ClientServiceContainer.Instance.GetService<IUploadDataService>();
                var iteminfos = svc.GetItemInfo();
                AddListLog(string.Format("加载到{0}条，菜品数据", iteminfos.Count));
                var itemspprs = svc.GetItemSpecialPrice();
                AddListLog(string.Format("加载到{0}条，菜品特价数据", itemspprs.Count));
                //组合套餐全部特殊处理，先Get出来，再处理掉。

                var itemsuit = svc.GetItemSuit();

                AddListLog(string.Format("加载到{0}条，菜品套餐数据", itemsuit.Count));
                // Each suit row is matched to an item whose item_no equals its suitno; that item
                // gets suitno copied and int_suititem set to 0. The suit row is then appended to
                // iteminfos, so suits count toward the item limit below and are uploaded with the
                // items.
                itemsuit.ForEach(p =>
                {
                    var item = iteminfos.Where(q => q.item_no == p.suitno).FirstOrDefault();
                    if (item != null)
                    {
                        item.suitno = p.suitno;
                        item.int_suititem = 0;
                    }
                    iteminfos.Add(p);
                });


                // The setting is read as a string and converted with Convert.ToInt32, so a
                // non-numeric value throws and ends in the catch block below.
                var limit = ObjectExtension.ToStr(ConfigurationManager.AppSettings["itemlimit"], "2000");

                // The test is strictly greater, so exactly the limit (e.g. 2000 rows) still
                // passes. Returning here happens before the upload id exists, so nothing has been
                // sent.
                if (iteminfos.Count > Convert.ToInt32(limit))
                {
                    MessageBox.Show(string.Format("您上传的菜品数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(limit)));
                    return;
                }

                // Operation methods are checked against their own limit before their count is
                // logged.
                var itemoperations = svc.GetItemOperationMethod();
                var itemmethodlimit = ObjectExtension.ToStr(ConfigurationManager.AppSettings["zflimit"], "5000");
                if (itemoperations.Count > Convert.ToInt32(itemmethodlimit))
                {
                    MessageBox.Show(string.Format("您上传的做法数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(itemmethodlimit)));
                    return;
                }
                AddListLog(string.Format("加载到{0}条，菜品做法数据", itemoperations.Count));


                // The branch is a single object; it is later sent as a one-element list.
                var branchInfo = svc.GetBranchInfo();
                AddListLog(string.Format("获取到门店信息-{0}({1})", branchInfo.branch_name, branchInfo.branch_no));
                var itemtypes = svc.GetItemType();
                AddListLog(string.Format("加载到{0}条，菜品类型数据", itemtypes.Count));
                var tabletypes = svc.GetTableType();
                AddListLog(string.Format("加载到{0}条，桌台类型数据", tabletypes.Count));
                var tableInfos = svc.GetTableInfo();
                AddListLog(string.Format("加载到{0}条，桌台数据", tableInfos.Count));
                var promotes = svc.GetPromotion();
                AddListLog(string.Format("加载到{0}条，满减活动数据", promotes.Count));
                var promotetypes = svc.GetPromotionOmType();
                AddListLog(string.Format("加载到{0}条，满减活动例外类型数据", promotetypes.Count));
                // Promotion detail rows are loaded here without a log line or a size limit.
                var pps = svc.GetPromotionPro();
                var itempms = svc.GetItemPromotionMaster();


                AddListLog(string.Format("加载到{0}条，菜品买赠、换购数据", itempms.Count));
                // One limit is applied separately to the master list and to the detail list, so
                // each may reach it on its own.
                var mzhg = ObjectExtension.ToStr(ConfigurationManager.AppSettings["mzhglimit"], "1000");
                if (itempms.Count > Convert.ToInt32(mzhg))
                {
                    MessageBox.Show(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhg)));
                    return;
                }
                var itempds = svc.GetItemPromotionDetail();
                if (itempds.Count > Convert.ToInt32(mzhg))
                {
                    MessageBox.Show(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhg)));
                    return;
                }
                // The same Guid goes into every Temp URL and the final UploadAllData call, which
                // is how the service groups this run's batches.
                var uploadid = System.Guid.NewGuid();

                AddListLog(string.Format("生成上传任务编号{0}", uploadid));
                var uploadNum = 500;
                int count = 0;
                var apiurl = KZClientMiddleWare.JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/";
                // The sum counts the same twelve lists posted below, with 1 for the single branch
                // row. It becomes the progress bar's Maximum; e.g. 1200 items, 300 methods and 10
                // in every other list give 1200 + 300 + 9×10 + 1 = 1591.
                var recordcount = iteminfos.Count + itemoperations.Count + itemtypes.Count + tabletypes.Count + tableInfos.Count + 1 + promotes.Count + pps.Count + itempms.Count + itempds.Count + itemspprs.Count+ promotetypes.Count;

                AddListLog(string.Format("生成数据总数{0}", recordcount));
                ClientLogger.Info(string.Format("Guid:{0}||菜品数:{1}||做法数:{2}||菜品类型数:{3}||桌台类型数:{4}||卓台数:{5}||满减满折数:{6}||满减满折详情数:{7}||促销数:{8}||促销详情数:{9}||特价数:{10}||满减例外类型数：{11}",
                    uploadid, iteminfos.Count, itemoperations.Count, itemtypes.Count, tabletypes.Count, tableInfos.Count, promotes.Count, pps.Count, itempms.Count, itempds.Count, itemspprs.Count, promotetypes.Count));
                // The value is reset to 0 before the new Maximum is set.
                progressBar1.Value = 0;

                progressBar1.Maximum = recordcount;
                AddListLog(string.Format("开始上传数据"));

                // The lists are sent one after another in this order, and each call takes the
                // previous running total and returns the new one.
                count = UploadData<ItemInfo>(apiurl + "UploadItemInfoTemp?" + "id=" + uploadid, uploadNum, count, iteminfos);
                count = UploadData<ItemType>(apiurl + "UploadItemTypeTemp?" + "id=" + uploadid, uploadNum, count, itemtypes);
                count = UploadData<ItemOperationMethod>(apiurl + "UploadItemOperationMethodTemp?" + "id=" + uploadid, uploadNum, count, itemoperations);
                count = UploadData<TableType>(apiurl + "UploadTableTypeTemp?" + "id=" + uploadid, uploadNum, count, tabletypes);
                count = UploadData<TableInfo>(apiurl + "UploadTableInfoTemp?" + "id=" + uploadid, uploadNum, count, tableInfos);
                count = UploadData<BranchInfo>(apiurl + "UploadbranchInfoTemp?" + "id=" + uploadid, uploadNum, count, new List<BranchInfo> { branchInfo });
                count = UploadData<Promotion>(apiurl + "UploadPromotionTemp?" + "id=" + uploadid, uploadNum, count, promotes);
                count = UploadData<PromotionOmType>(apiurl + "UploadPromotionOmTypeTemp?" + "id=" + uploadid, uploadNum, count, promotetypes);
                count = UploadData<PromotionPro>(apiurl + "UploadPromotionProTemp?" + "id=" + uploadid, uploadNum, count, pps);
                count = UploadData<ItemPromotionMaster>(apiurl + "UploadItemPromotionMasterTemp?" + "id=" + uploadid, uploadNum, count, itempms);
                count = UploadData<ItemPromotionDetail>(apiurl + "UploadItemPromotionDetailTemp?" + "id=" + uploadid, uploadNum, count, itempds);
                count = UploadData<ItemSpecialPrice>(apiurl + "UploadItemSpecialPriceTemp?" + "id=" + uploadid, uploadNum, count, itemspprs);

                AddListLog(string.Format("数据上传完成"));
                // Sets the bar to the final running total.
                progressBar1.Value = count;

                // This must come after every Temp batch, since it names the same uploadid. If any
                // batch failed above, nothing is applied.
                if (uploadFailed)
                {
                    MessageBox.Show("部分数据上传失败，本次上传未生效，请重新上传");
                    return;
                }
                // The apply call has an empty body and carries the upload id, ShopId and
                // RealBranchNo in its query string.
                var response = Utils.Post<APIResult>(apiurl + string.Format("UploadAllData?id={0}&shopid={1}&branchno={2}", uploadid, ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo), "", true);
                // A null reply counts as failure and shows an empty reason.
                if (response == null || !response.State)
                {
                    MessageBox.Show(string.Format("上传数据失败,原因：{0}", response == null ? "" : response.Msg));
                    return;
                }
                // The upload time is recorded only after the service accepts the apply call.
                UpLoadDataMgr.lastUploadTime = DateTime.Now;
                MessageBox.Show("上传完成，成功上传" + count + "条数据");
                // The cache clear and UploadWran run only on a successful upload, after the
                // success message is closed.
                APIUtil.Instance.ClearBranchDKCache();
                APIUtil.Instance.UploadWran();
            }
            catch (Exception ex)
            {
                // An exception anywhere before the apply call means UploadAllData is never called
                // for this upload id.
                MessageBox.Show(ex.Message);
                ClientLogger.Error("上传数据错误", ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the close handlers stop
                // asking.
                onupload = false;
            }
        }


        /// <summary>
        /// The HelperMode "1" routine sends only the three WxSim product lists, with no size
        /// limits, in batches of 200, then applies them with UploadAllData1.
        /// </summary>
        public void Upload1()
        {
            try
            {
                IUploadDataService svc = ClientServiceContainer.Instance.GetService<IUploadDataService>();
                var spus = svc.GetWxSimProductSpu();
                AddListLog(string.Format("加载到{0}条，积分商品数据", spus.Count));
                var attrs = svc.GetWxSimProductAttr();
                AddListLog(string.Format("加载到{0}条，积分商品属性数据", attrs.Count));
                var categorys = svc.GetWxSimProductCategory();
                AddListLog(string.Format("加载到{0}条，积分商品类别数据", categorys.Count));

                var uploadid = System.Guid.NewGuid();

                AddListLog(string.Format("生成上传任务编号{0}", uploadid));

                var uploadNum = 200;
                int count = 0;

                var apiurl = KZClientMiddleWare.JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/";

                // The Maximum counts just the three product lists; there is no branch row in this
                // routine.
                var recordcount = spus.Count + attrs.Count + categorys.Count;

                AddListLog(string.Format("生成数据总数{0}", recordcount));


                progressBar1.Value = 0;

                progressBar1.Maximum = recordcount;

                AddListLog(string.Format("开始上传积分商城数据"));

                count = UploadData<WxSimProductSpuModel>(apiurl + "UploadWxSimProductSpuTemp?" + "id=" + uploadid, uploadNum, count, spus);
                count = UploadData<WxSimProductAttrModel>(apiurl + "UploadWxSimProductAttrTemp?" + "id=" + uploadid, uploadNum, count, attrs);
                count = UploadData<WxSimProductCategoryModel>(apiurl + "UploadWxSimProductCategoryTemp?" + "id=" + uploadid, uploadNum, count, categorys);

                AddListLog(string.Format("积分商城数据上传完成"));
                progressBar1.Value = count;

                // As in Upload, any failed batch stops the run before the apply call.
                if (uploadFailed)
                {
                    MessageBox.Show("部分数据上传失败，本次上传未生效，请重新上传");
                    return;
                }
                // Unlike Upload, this apply call sends no branchno, and a success here does not
                // update lastUploadTime or clear the branch cache.
                var response = Utils.Post<APIResult>(apiurl + string.Format("UploadAllData1?id={0}&shopid={1}", uploadid, ClientContext.Current.ShopId), "", true);
                if (response == null || !response.State)
                {
                    MessageBox.Show(string.Format("上传数据失败,原因：{0}", response == null ? "" : response.Msg));
                    return;
                }

                MessageBox.Show("上传完成，成功上传" + count + "条数据");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ClientLogger.Error("上传数据错误", ex);
            }
            finally
            {
                onupload = false;
            }
        }

        /// <summary>
        /// The HelperMode "3" routine sends everything Upload sends plus the three WxSim product
        /// lists, fifteen lists in all, in batches of 200, then applies them with UploadAllData2.
        /// </summary>
        public void Upload2()
        {
            try
            {
                IUploadDataService svc = ClientServiceContainer.Instance.GetService<IUploadDataService>();
                var iteminfos = svc.GetItemInfo();
                AddListLog(string.Format("加载到{0}条，菜品数据", iteminfos.Count));
                var itemspprs = svc.GetItemSpecialPrice();
                AddListLog(string.Format("加载到{0}条，菜品特价数据", itemspprs.Count));
                //组合套餐全部特殊处理，先Get出来，再处理掉。

                var itemsuit = svc.GetItemSuit();

                AddListLog(string.Format("加载到{0}条，菜品套餐数据", itemsuit.Count));
                // Same suit merge as in Upload: the matched item gets suitno and int_suititem 0,
                // and every suit row is appended to iteminfos.
                itemsuit.ForEach(p =>
                {
                    var item = iteminfos.Where(q => q.item_no == p.suitno).FirstOrDefault();
                    if (item != null)
                    {
                        item.suitno = p.suitno;
                        item.int_suititem = 0;
                    }
                    iteminfos.Add(p);
                });


                var limit = ObjectExtension.ToStr(ConfigurationManager.AppSettings["itemlimit"], "2000");

                // When Isplazav5 is true the allowed item count is doubled; with the 2000 setting,
                // up to 4000 rows pass.
                if (iteminfos.Count > Convert.ToInt32(limit) * (ClientContext.Current.Isplazav5 ? 2 : 1))
                {
                    MessageBox.Show(string.Format("您上传的菜品数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(limit)));
                    return;
                }

                var itemoperations = svc.GetItemOperationMethod();
                var itemmethodlimit = ObjectExtension.ToStr(ConfigurationManager.AppSettings["zflimit"], "5000");
                if (itemoperations.Count > Convert.ToInt32(itemmethodlimit))
                {
                    MessageBox.Show(string.Format("您上传的做法数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(itemmethodlimit)));
                    return;
                }
                AddListLog(string.Format("加载到{0}条，菜品做法数据", itemoperations.Count));


                var branchInfo = svc.GetBranchInfo();
                // When Isplazav5 is true, the uploaded branch row gets branch_no "0000". This
                // happens before it is logged, so the log shows "0000" too.
                if (ClientContext.Current.Isplazav5)
                {
                    branchInfo.branch_no = "0000";
                }
                AddListLog(string.Format("获取到门店信息-{0}({1})", branchInfo.branch_name, branchInfo.branch_no));
                var itemtypes = svc.GetItemType();
                AddListLog(string.Format("加载到{0}条，菜品类型数据", itemtypes.Count));
                var tabletypes = svc.GetTableType();
                AddListLog(string.Format("加载到{0}条，桌台类型数据", tabletypes.Count));
                var tableInfos = svc.GetTableInfo();
                AddListLog(string.Format("加载到{0}条，桌台数据", tableInfos.Count));
                var promotes = svc.GetPromotion();
                AddListLog(string.Format("加载到{0}条，满减活动数据", promotes.Count));
                var promotetypes = svc.GetPromotionOmType();
                AddListLog(string.Format("加载到{0}条，满减活动例外类型数据", promotetypes.Count));
                var pps = svc.GetPromotionPro();
                var itempms = svc.GetItemPromotionMaster();


                AddListLog(string.Format("加载到{0}条，菜品买赠、换购数据", itempms.Count));
                var mzhg = ObjectExtension.ToStr(ConfigurationManager.AppSettings["mzhglimit"], "1000");
                if (itempms.Count > Convert.ToInt32(mzhg))
                {
                    MessageBox.Show(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhg)));
                    return;
                }
                var itempds = svc.GetItemPromotionDetail();
                if (itempds.Count > Convert.ToInt32(mzhg))
                {
                    MessageBox.Show(string.Format("您上传的菜品买赠、换购数据数据已超过{0}，数据过多可能导致微餐厅无法使用，请精简数据后在上传", Convert.ToInt32(mzhg)));
                    return;
                }
                // The product lists are loaded only after all limit checks have passed, and have
                // no limits of their own.
                var spus = svc.GetWxSimProductSpu();
                AddListLog(string.Format("加载到{0}条，积分商品数据", spus.Count));
                var attrs = svc.GetWxSimProductAttr();
                AddListLog(string.Format("加载到{0}条，积分商品属性数据", attrs.Count));
                var categorys = svc.GetWxSimProductCategory();
                AddListLog(string.Format("加载到{0}条，积分商品类别数据", categorys.Count));

                var uploadid = System.Guid.NewGuid();

                AddListLog(string.Format("生成上传任务编号{0}", uploadid));

                var uploadNum = 200;
                int count = 0;

                var apiurl = KZClientMiddleWare.JalviNoEnv.Wct_Url.TrimEnd('/') + "/api/uploaddata/";

                // Fifteen terms: the twelve lists of Upload (with 1 for the branch row) plus the
                // three product lists.
                var recordcount = iteminfos.Count + itemoperations.Count + itemtypes.Count + tabletypes.Count + tableInfos.Count + 1 + promotes.Count + pps.Count + itempms.Count + itempds.Count + itemspprs.Count + promotetypes.Count + spus.Count + attrs.Count + categorys.Count;

                AddListLog(string.Format("生成数据总数{0}", recordcount));
                // The log entry has the same twelve counts as in Upload; the product counts go
                // only to the on-screen list.
                ClientLogger.Info(string.Format("Guid:{0}||菜品数:{1}||做法数:{2}||菜品类型数:{3}||桌台类型数:{4}||卓台数:{5}||满减满折数:{6}||满减满折详情数:{7}||促销数:{8}||促销详情数:{9}||特价数:{10}||满减例外类型数：{11}",
                    uploadid, iteminfos.Count, itemoperations.Count, itemtypes.Count, tabletypes.Count, tableInfos.Count, promotes.Count, pps.Count, itempms.Count, itempds.Count, itemspprs.Count, promotetypes.Count));
                progressBar1.Value = 0;

                progressBar1.Maximum = recordcount;
                AddListLog(string.Format("开始上传数据"));

                count = UploadData<ItemInfo>(apiurl + "UploadItemInfoTemp?" + "id=" + uploadid, uploadNum, count, iteminfos);
                count = UploadData<ItemType>(apiurl + "UploadItemTypeTemp?" + "id=" + uploadid, uploadNum, count, itemtypes);
                count = UploadData<ItemOperationMethod>(apiurl + "UploadItemOperationMethodTemp?" + "id=" + uploadid, uploadNum, count, itemoperations);
                count = UploadData<TableType>(apiurl + "UploadTableTypeTemp?" + "id=" + uploadid, uploadNum, count, tabletypes);
                count = UploadData<TableInfo>(apiurl + "UploadTableInfoTemp?" + "id=" + uploadid, uploadNum, count, tableInfos);
                count = UploadData<BranchInfo>(apiurl + "UploadbranchInfoTemp?" + "id=" + uploadid, uploadNum, count, new List<BranchInfo> { branchInfo });
                count = UploadData<Promotion>(apiurl + "UploadPromotionTemp?" + "id=" + uploadid, uploadNum, count, promotes);
                count = UploadData<PromotionOmType>(apiurl + "UploadPromotionOmTypeTemp?" + "id=" + uploadid, uploadNum, count, promotetypes);
                count = UploadData<PromotionPro>(apiurl + "UploadPromotionProTemp?" + "id=" + uploadid, uploadNum, count, pps);
                count = UploadData<ItemPromotionMaster>(apiurl + "UploadItemPromotionMasterTemp?" + "id=" + uploadid, uploadNum, count, itempms);
                count = UploadData<ItemPromotionDetail>(apiurl + "UploadItemPromotionDetailTemp?" + "id=" + uploadid, uploadNum, count, itempds);
                count = UploadData<ItemSpecialPrice>(apiurl + "UploadItemSpecialPriceTemp?" + "id=" + uploadid, uploadNum, count, itemspprs);
                // The product lists follow the item lists under the same upload id and running
                // total.
                count = UploadData<WxSimProductSpuModel>(apiurl + "UploadWxSimProductSpuTemp?" + "id=" + uploadid, uploadNum, count, spus);
                count = UploadData<WxSimProductAttrModel>(apiurl + "UploadWxSimProductAttrTemp?" + "id=" + uploadid, uploadNum, count, attrs);
                count = UploadData<WxSimProductCategoryModel>(apiurl + "UploadWxSimProductCategoryTemp?" + "id=" + uploadid, uploadNum, count, categorys);
                AddListLog(string.Format("数据上传完成"));
                progressBar1.Value = count;

                if (uploadFailed)
                {
                    MessageBox.Show("部分数据上传失败，本次上传未生效，请重新上传");
                    return;
                }
                // The apply call carries ShopId and RealBranchNo, not the "0000" put into the
                // branch row above.
                var response = Utils.Post<APIResult>(apiurl + string.Format("UploadAllData2?id={0}&shopid={1}&branchno={2}", uploadid, ClientContext.Current.ShopId, ClientContext.Current.RealBranchNo), "", true);
                if (response == null || !response.State)
                {
                    MessageBox.Show(string.Format("上传数据失败,原因：{0}", response == null ? "" : response.Msg));
                    return;
                }
                // As in Upload, the time is recorded and the caches are cleared only after the
                // apply call succeeds.
                UpLoadDataMgr.lastUploadTime = DateTime.Now;
                MessageBox.Show("上传完成，成功上传" + count + "条数据");
                APIUtil.Instance.ClearBranchDKCache();
                APIUtil.Instance.UploadWran();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ClientLogger.Error("上传数据错误", ex);
            }
            finally
            {
                onupload = false;
            }
        }

        /// <summary>
        /// Asks Bootup._branchForm to open a BuildQrCode form, then hides this button.
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            Bootup._branchForm.OpenFrm<BuildQrCode>();
            btnNext.Visible = false;
        }

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls between SuspendLayout and ResumeLayout. It wires only
        /// btnUpload, btnNext and the Load event; button1_Click and btn_close_Click are not
        /// attached here. With ControlBox false and FormBorderStyle None, the form shows no title
        /// bar and no close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            this.listBox1 = new ListBox();
            this.labWarm = new Label();
            this.panel1 = new Panel();
            this.panel4 = new Panel();
            this.label4 = new Label();
            this.btnUpload = new Button();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel5 = new Panel();
            this.btnNext = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = Color.FromArgb(31, 201, 140);
            this.progressBar1.Location = new Point(32, 63);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(770, 23);
            this.progressBar1.TabIndex = 6;
            // 
            // listBox1
            // 
            this.listBox1.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 21;
            this.listBox1.Location = new Point(32, 129);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(770, 403);
            this.listBox1.TabIndex = 8;
            // 
            // labWarm
            // 
            this.labWarm.AutoSize = true;
            this.labWarm.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labWarm.ForeColor = Color.Red;
            this.labWarm.Location = new Point(518, 98);
            this.labWarm.Name = "labWarm";
            this.labWarm.Size = new Size(284, 17);
            this.labWarm.TabIndex = 9;
            this.labWarm.Text = "门店数据上传中，请不要关闭当前窗口或退出程序！";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(849, 40);
            this.panel1.TabIndex = 12;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.FromArgb(255, 130, 7);
            this.panel4.Location = new Point(12, 12);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(5, 13);
            this.panel4.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("微软雅黑", 13F, FontStyle.Bold);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(19, 6);
            this.label4.Name = "label4";
            this.label4.Size = new Size(84, 25);
            this.label4.TabIndex = 0;
            this.label4.Text = "数据上传";
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = Color.FromArgb(255, 130, 7);
            this.btnUpload.FlatStyle = FlatStyle.Flat;
            this.btnUpload.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnUpload.ForeColor = Color.White;
            this.btnUpload.Location = new Point(643, 14);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new Size(159, 35);
            this.btnUpload.TabIndex = 13;
            this.btnUpload.Text = "上传到微餐厅";
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btnUpload);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 571);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(10, 0, 10, 0);
            this.panel2.Size = new Size(849, 61);
            this.panel2.TabIndex = 15;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.LightGray;
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(10, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(829, 1);
            this.panel3.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.LightGray;
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Location = new Point(0, 40);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(849, 1);
            this.panel5.TabIndex = 16;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = Color.FromArgb(255, 130, 7);
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = Color.White;
            this.btnNext.Location = new Point(544, 14);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(73, 35);
            this.btnNext.TabIndex = 14;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Visible = false;
            this.btnNext.Click += new EventHandler(this.BtnNext_Click);
            // 
            // UploadDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(849, 632);
            this.ControlBox = false;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labWarm);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "UploadDialog";
            this.Text = "门店数据上传";
            this.Load += new EventHandler(this.UploadDialog_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
