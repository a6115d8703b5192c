/*
 * Lets an operator query shift sales reports for the time range in the header control, view them
 * in one of three report panels, and hand over the shift. InitFace places the header, tab header,
 * three report controls and bottom bar into the panels made by InitializeComponent, and routes the
 * search and handover buttons to buttons_click, which dispatches on the button Name. The system
 * parameter "TransferShiftTime_" plus the user id links the steps: handover writes it, search
 * checks the requested end time against it, and ReloadData uses it as the next start time.
 * m_transferShiftData holds the last fetched report and is shared by showing, uploading, local
 * saving and printing. The cash amounts entered at handover are kept in fields and read later by
 * GetReports and SaveToLocal.
 */
using Microsoft.Common;
using Microsoft.Win32;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Bottom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift
{
    public class FrmMain : FrmBaseChild
    {
        /// <summary>
        /// Server proxy used for the report query and the cash amount upload; m_dao below writes
        /// the handover record to the local database.
        /// </summary>
        TransferShiftProxy _transferShiftProxy = new TransferShiftProxy();
        TransferShiftDao m_dao = new TransferShiftDao();
        private FrmMainProcessor processor;
        public HeaderUC header = null;
        public BottomUC bottom = null;
        public ReportHeader reportHeader = null;
        public ItemReport itemReport = null;
        public CategoryReport categoryReport = null;
        public TransferReport transferReport = null;
        /// <summary>
        /// Last report fetched by ShowReports or GetReportPrint, and the data that handover and
        /// reprint print; ReloadData sets it back to null.
        /// </summary>
        private TransferShiftData m_transferShiftData = null;
        /// <summary>
        /// SysAmountPaid is taken from the fetched cash sale amount; OperAmountPaid and its memo
        /// come from the handover dialog. ReloadData does not reset them, so a later reprint upload
        /// reuses the last entered values.
        /// </summary>
        private decimal SysAmountPaid;
        private decimal OperAmountPaid;
        private string OperAmountPaidMemo;
        /// <summary>
        /// Read once when the form is built. A missing config chain falls back to "1", so
        /// selection-based printing is on unless the setting holds some other value.
        /// </summary>
        private bool m_isTransferSelectPrint = (EasyConfig.EasyConfigCy.Instance?.Config?.environmentConfig?.IsTransferSelectPrint ?? "1") == "1";

        private IContainer components = null;
        private Panel bannerTop;
        private Panel bannerReportHeader;
        private Panel bannerBottom;
        private Panel bannerReportBody;

        public FrmMain()
        {
            InitializeComponent();
            // The processor gets this form, so it is created only after InitializeComponent has
            // run.
            this.processor = new FrmMainProcessor(this);
        }

        public bool IsInited
        {
            get;
            set;
        }

        /// <summary>
        /// Forwards to the processor, so it is only valid after the constructor has run.
        /// </summary>
        public FrmMainBean Bean
        {
            get
            {
                return this.processor.Bean;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Builds the child controls synchronously, then runs the processor's SelectInit
            // through UIAssistor.AsyncCall, named by string.
            InitFace();
            UIAssistor.AsyncCall(processor, "SelectInit");

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }


        /// <summary>
        /// sender.ToString() is the key that picks the panel. All three panels are hidden first, so
        /// at most one is visible, and an unknown key leaves all of them hidden.
        /// </summary>
        private void reportHeader_changed(object sender, EventArgs e)
        {
            categoryReport.Visible = false;
            itemReport.Visible = false;
            transferReport.Visible = false;
            switch (sender.ToString())
            {
                case "report-transfer":
                    {
                        transferReport.Visible = true;
                        transferReport.BringToFront();
                        break;
                    }
                case "report-item":
                    {
                        itemReport.Visible = true;
                        itemReport.BringToFront();
                        break;
                    }
                case "report-category":
                    {
                        categoryReport.Visible = true;
                        categoryReport.BringToFront();
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// The header's search button and the bottom bar both raise this handler, and it dispatches
        /// on the Name of the control that sent it. Early returns skip the SetEnabled call at the
        /// end.
        /// </summary>
        private void buttons_click(object sender, EventArgs e)
        {
            var name = (sender as Control).Name;
            switch (name)
            {
                case "btnSearch":
                    {
                        // Operators without the CashierReport grant, and whose user code is not
                        // "1001", must pass the authority dialog before they can search.
                        if (!SysEnvironment.LoginData.OperatorData.GrantOption.CashierReport&&SysEnvironment.LoginData.OperatorData.UserCode != "1001")
                        {
                            FrmGaveAuthority model = new FrmGaveAuthority(PosOperatorGrant.CashierReport, 0);
                            
                            if (SysUIAssistor.ShowMaskFlatDialog(model,false,null,true) != DialogResult.OK)
                            {
                                return;
                            }
                        }

                        // An empty default means no handover has been stored yet for this user.
                        var time = SystemParmProxy.GetValue("TransferShiftTime_" + SysEnvironment.LoginData.OperatorData.UserId, "");
                        // Equal start and end times are rejected as well as reversed ones.
                        if (header.FromDate >= header.ToDate)
                        {
                            SysUIAssistor.ShowPrompt("查询输入认证", "起始时间不能大于或等于结束时间！");
                            return;
                        }

                        // For CheckMoney operators (other than code "1001"), a search is blocked
                        // when no handover time is stored, or when the end time is later than it.
                        // Example: stored 18:00, end 19:00 is blocked, while end 17:30 goes
                        // through. Other operators are never blocked here.
                        if (!string.IsNullOrEmpty(time))
                        {
                            DateTime ltime = DateTime.Parse(time);
                            //大于交班时间不能查询
                            if (header.ToDate > ltime)
                            {
                                if (SysEnvironment.LoginData.OperatorData.GrantOption.CheckMoney && SysEnvironment.LoginData.OperatorData.UserCode != "1001")
                                {
                                    SysUIAssistor.ShowPrompt("交班提示", "请先交班！");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (SysEnvironment.LoginData.OperatorData.GrantOption.CheckMoney && SysEnvironment.LoginData.OperatorData.UserCode != "1001")
                            {
                                SysUIAssistor.ShowPrompt("交班提示", "请先交班！");
                                return;
                            }
                        }

                        ShowReports();
                        break;
                    }
                case "btnHandover":
                    {
                        // Only CheckMoney operators (other than code "1001") enter the counted
                        // cash. Cancelling returns before anything is fetched, uploaded, saved or
                        // printed.
                        if (SysEnvironment.LoginData.OperatorData.GrantOption.CheckMoney && SysEnvironment.LoginData.OperatorData.UserCode != "1001")
                        {
                            FrmAmountPaid frm = new FrmAmountPaid();

                            if (SysUIAssistor.ShowMaskFlatDialog(frm) == DialogResult.OK)
                            {
                                OperAmountPaid = frm.OperAmountPaid;
                                OperAmountPaidMemo = frm.Memo;
                            }
                            else
                            {
                                return;
                            }
                        }

                        // Refetches with isUpload true, so the amount upload happens even if the
                        // save and print block below is skipped.
                        GetReportPrint();
                        // The local save and the print run only when both the handover list and
                        // the category sale list came back non-null.
                        if (m_transferShiftData?.HandoverDataList != null && m_transferShiftData?.CategorySaleDataList != null)
                        {
                            try
                            {
                                //--不论是否发生异常保存本地数据
                                SaveToLocal(m_transferShiftData);

                                // SaveToLocal catches its own exceptions and reports them in a
                                // result that is ignored here, so a failed local save does not
                                // stop printing.
                                PrintTemplate printTemplate = new PrintTemplate();
                                // The three bottom-bar checks choose which sections are printed.
                                var result = printTemplate.PrintTransferShift(m_transferShiftData, bottom.HandoverPrintCheck, bottom.CateSalePrintCheck, false, bottom.CategoryPrintCheck, 1);
                                // Only an error containing this particular printer-setting text is
                                // shown to the user. Any other ErrMessage is not displayed.
                                if (!string.IsNullOrEmpty(result.ErrMessage) && result.ErrMessage.Contains("小票打印设置未开启"))
                                {
                                    SysUIAssistor.ShowPromptWithOffset(result.ErrMessage, "");
                                }

                            }
                            catch
                            {
                                // A thrown print error returns before the handover time is stored,
                                // so handover stays enabled, though the local record has already
                                // been written.
                                SysUIAssistor.ShowPrompt("打印交班单失败", "请检查小票打印机的设置！");
                                return;
                            }
                        }

                        // Stores the earlier of the end time and now. Example: end 23:59 and
                        // handover at 20:15 stores 20:15, which becomes the next start time in
                        // ReloadData.
                        SystemParmProxy.SetValue("TransferShiftTime_" + SysEnvironment.LoginData.OperatorData.UserId, (header.ToDate < DateTime.Now ? header.ToDate : DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"));
                        SysUIAssistor.ShowPromptWithOffset("交班成功！");
                        // Handover stays disabled until ReloadData turns it back on, and reprint
                        // becomes available.
                        bottom.btnHandover.Enabled = false;
                        bottom.btnRePrint.Visible = true;
                        break;
                    }
                case "btnRePrint":
                    {
                        // This also goes through GetReports(true), so for CheckMoney operators a
                        // reprint uploads the amounts again, using the values kept from the last
                        // handover.
                        GetReportPrint();
                        try
                        {
                            PrintTemplate printTemplate = new PrintTemplate();
                            var result = printTemplate.PrintTransferShift(m_transferShiftData, bottom.HandoverPrintCheck, bottom.CateSalePrintCheck, false, bottom.CategoryPrintCheck,1);
                            if (!string.IsNullOrEmpty(result.ErrMessage) && result.ErrMessage.Contains("小票打印设置未开启"))
                            {
                                SysUIAssistor.ShowPromptWithOffset(result.ErrMessage, "");
                            }
                        }
                        catch
                        {
                            SysUIAssistor.ShowPrompt("打印交班单失败", "请检查小票打印机的设置！");
                            return;
                        }

                        // Shown after any non-throwing print, including one that only showed the
                        // printer-setting message.
                        SysUIAssistor.ShowPromptWithOffset("重印交班小票成功！");
                        break;
                    }
            }
            SetEnabled();

        }

        /// <summary>
        /// Resets the screen for a new shift. It re-enables handover, hides reprint, sets the end
        /// time to now, and clears all three reports with empty data.
        /// </summary>
        public override void ReloadData()
        {
            bottom.btnHandover.Enabled = true;
            bottom.btnRePrint.Visible = false;
            header.dtpTo.Value = DateTime.Now;

            if (SysEnvironment.LoginData.OperatorData.GrantOption.CheckMoney && SysEnvironment.LoginData.OperatorData.UserCode != "1001")
            {
                // CheckMoney operators start from their stored handover time. If none is stored,
                // the default is midnight today.
                header.dtpFrom.Value = Convert.ToDateTime(SystemParmProxy.GetValue("TransferShiftTime_" + SysEnvironment.LoginData.OperatorData.UserId, DateTime.Now.ToString("yyyy-MM-dd 00:00:00")));
            }
            // Runs after both dates are set, so the header sees the new range.
            header.InitFace();

            TransferShiftData printData = new TransferShiftData();
            printData.BusinessData = new BusinessReportData();
            printData.CategorySaleDataList = new List<CategorySaleData>();
            printData.ItemCategoryList = new List<CategorySaleData>();

            transferReport.ShowData(printData);
            itemReport.ShowData(printData.CategorySaleDataList);
            categoryReport.ShowData(printData.ItemCategoryList);

            m_transferShiftData = null;

        }




        /// <summary>
        /// Only transferReport starts visible; the other two report panels start hidden until
        /// reportHeader_changed shows them.
        /// </summary>
        private void InitFace()
        {
            header = new HeaderUC(this);
            header.Dock = DockStyle.Fill;
            header.ButtonSearchClick = new EventHandler(buttons_click);
            this.bannerTop.Controls.Add(header);

            reportHeader = new ReportHeader(this);
            reportHeader.Dock = DockStyle.Fill;
            reportHeader.BackColor = Color.White;
            reportHeader.AfterItemChanged = new EventHandler(reportHeader_changed);
            this.bannerReportHeader.Controls.Add(reportHeader);

            transferReport = new TransferReport(this);
            transferReport.Dock = DockStyle.Fill;
            transferReport.BackColor = Color.White;
            this.bannerReportBody.Controls.Add(transferReport);

            itemReport = new ItemReport(this);
            itemReport.Dock = DockStyle.Fill;
            itemReport.Visible = false;
            itemReport.BackColor = Color.White;
            this.bannerReportBody.Controls.Add(itemReport);

            categoryReport = new CategoryReport(this);
            categoryReport.Dock = DockStyle.Fill;
            categoryReport.Visible = false;
            categoryReport.BackColor = Color.White;
            this.bannerReportBody.Controls.Add(categoryReport);


            bottom = new BottomUC();
            bottom.Dock = DockStyle.Fill;
            bottom.BackColor = Color.White;
            bottom.ButtonHandoverClick = new EventHandler(buttons_click);
            this.bannerBottom.Controls.Add(bottom);

            // Processes pending window messages so the controls just added are laid out before the
            // report header initialises.
            Application.DoEvents();
            reportHeader.InitFace();
        }

        /// <summary>
        /// Shows the reports of the header's time range. The names cross over: itemReport shows
        /// CategorySaleDataList and categoryReport shows ItemCategoryList.
        /// </summary>
        public void ShowReports()
        {
            // Fetches without uploading, so searching never sends cash amounts.
            m_transferShiftData = GetReports();
            transferReport.ShowData(m_transferShiftData);
            itemReport.ShowData(m_transferShiftData.CategorySaleDataList);
            categoryReport.ShowData(m_transferShiftData.ItemCategoryList);
        }

        /// <summary>
        /// Builds the query from the login data and the header range, fetches through the proxy,
        /// and stamps the range onto the result. It uploads amounts only when isUpload is true,
        /// then filters, sorts and totals both lists.
        /// </summary>
        private TransferShiftData GetReports(bool isUpload = false)
        {
            TransferShiftQuery query = new TransferShiftQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                BranchId = SysEnvironment.LoginData.OperatorData.BranchId,
                OperId = SysEnvironment.LoginData.OperatorData.UserId,
                OperCode = SysEnvironment.LoginData.OperatorData.UserCode,
                BeginOperDate = header.FromDate,
                EndOperDate = header.ToDate
            };

            //获取数据
            TransferShiftData printData = _transferShiftProxy.Select(query);
            printData.BeginTime = header.FromDate;
            printData.EndTime = header.ToDate;
            
            // Uploads only for CheckMoney operators (other than code "1001"). The system figure is
            // the fetched cash sale real amount, sent together with the operator's entered amount
            // and the first and last operation times.
            if (isUpload && SysEnvironment.LoginData.OperatorData.GrantOption.CheckMoney && SysEnvironment.LoginData.OperatorData.UserCode != "1001")
            {
                SysAmountPaid = printData.BusinessData.CasSaleRealAmount;
                _transferShiftProxy.UploadAmountPaid(SysAmountPaid, OperAmountPaid, printData.OperFirstTime.ToString(), printData.OperEndTime.ToString(), OperAmountPaidMemo);
            }

            #region//--过滤和排序
            if (printData.CategorySaleDataList != null && printData.CategorySaleDataList.Count > 0)
            {
                // Rows with both amount and count equal to zero are dropped. If none remain, no
                // total row is added.
                printData.CategorySaleDataList.RemoveAll(s => s.PayAmt == 0 && s.PayCount == 0);
                if (printData.CategorySaleDataList.Count > 0)
                {
                    // Sorts by count, then by amount, both descending, and appends a total row
                    // with ids -2. Example: (3,10), (3,20), (5,5) becomes (5,5), (3,20), (3,10),
                    // followed by the total (11,35).
                    printData.CategorySaleDataList = printData.CategorySaleDataList.OrderByDescending(y => y.PayCount).ThenByDescending(y => y.PayAmt).ToList();
                    CategorySaleData cateData = new CategorySaleData()
                    {
                        CategoryId = -2,
                        CategoryName = "合计",
                        TypeId = -2,
                        TypeName = "合计",
                        PayAmt = 0,
                        PayCount = 0,
                    };
                    cateData.PayAmt = printData.CategorySaleDataList.Sum(s => s.PayAmt);
                    cateData.PayCount = printData.CategorySaleDataList.Sum(s => s.PayCount);
                    printData.CategorySaleDataList.Add(cateData);
                }
            }

            // Same filter, sort and total rule as the category sale list above.
            if (printData.ItemCategoryList != null && printData.ItemCategoryList.Count > 0)
            {
                printData.ItemCategoryList.RemoveAll(s => s.PayAmt == 0 && s.PayCount == 0);
                if (printData.ItemCategoryList.Count > 0)
                {
                    printData.ItemCategoryList = printData.ItemCategoryList.OrderByDescending(y => y.PayCount).ThenByDescending(y => y.PayAmt).ToList();
                    CategorySaleData cateData = new CategorySaleData()
                    {
                        CategoryId = -2,
                        CategoryName = "合计",
                        TypeId = -2,
                        TypeName = "合计",
                        PayAmt = 0,
                        PayCount = 0,
                    };
                    cateData.PayAmt = printData.ItemCategoryList.Sum(s => s.PayAmt);
                    cateData.PayCount = printData.ItemCategoryList.Sum(s => s.PayCount);
                    printData.ItemCategoryList.Add(cateData);
                }
            }
            #endregion

            return printData;
        }

        /// <summary>
        /// 交班前获取报表数据，以便打印
        /// </summary>
        private void GetReportPrint()
        {
            m_transferShiftData = GetReports(true);
            if(m_isTransferSelectPrint && m_transferShiftData != null)
            {
                if (itemReport.dg.DataSource != null && m_transferShiftData.CategorySaleDataList != null)
                {
                    List<CategorySaleData> CategorySaleDataList = itemReport.dg.DataSource as List<CategorySaleData>;
                    if (CategorySaleDataList.Count == m_transferShiftData.CategorySaleDataList.Count)
                    {
                        m_transferShiftData.CategorySaleDataList = CategorySaleDataList;
                        // Default print items are saved only when the grid list was actually taken
                        // over.
                        itemReport.SaveDefaultPrintItems();
                    }
                }
                if (categoryReport.dg.DataSource != null && m_transferShiftData.ItemCategoryList != null)
                {
                    List<CategorySaleData> ItemCategoryList = categoryReport.dg.DataSource as List<CategorySaleData>;
                    if (ItemCategoryList.Count == m_transferShiftData.ItemCategoryList.Count)
                    {
                        m_transferShiftData.ItemCategoryList = ItemCategoryList;
                        categoryReport.SaveDefaultPrintItems();
                    }
                }
            }
        }

        #region //--交接班数据保存到本地数据库
        /// <summary>
        /// Stamps the header with tenant, branch, operator, time, version and a new GUID, and
        /// copies the tenant, branch and GUID onto each handover row and category sale row so they
        /// link to the header. ItemCategoryList rows are not stamped. Exceptions are logged and
        /// returned in ErrMessage rather than thrown.
        /// </summary>
        private SQLResult<TransferShiftData> SaveToLocal(TransferShiftData data)
        {
            SQLResult<TransferShiftData> ret = new SQLResult<TransferShiftData>();
            try
            {
                //-- 赋值
                data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                data.OperId = SysEnvironment.LoginData.OperatorData.UserId;
                data.OperDate = DateTime.Now;
                data.Version = SysEnvironment.SysVersionsNo;
                data.GUID = Guid.NewGuid().ToString();
                data.OperAmountPaid = OperAmountPaid;
                // A null memo is stored as an empty string.
                data.OperAmountPaidMemo = OperAmountPaidMemo == null ? "" : OperAmountPaidMemo;

                if (data.HandoverDataList != null)
                {
                    foreach (HandoverData handOverData in data.HandoverDataList)
                    {
                        handOverData.TenantId = data.TenantId;
                        handOverData.BranchId = data.BranchId;
                        handOverData.GUID = data.GUID;
                    }
                }
                if (data.CategorySaleDataList != null)
                {
                    foreach (CategorySaleData cateSaleData in data.CategorySaleDataList)
                    {
                        cateSaleData.TenantId = data.TenantId;
                        cateSaleData.BranchId = data.BranchId;
                        cateSaleData.GUID = data.GUID;
                    }
                }
                m_dao.Insert(data);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("保存交班数据到本地异常:{0}", ex.Message), GLogEnum.Log_POSException);
                ret.ErrMessage = ex.Message;
            }

            return ret;
        }

        #endregion
        /// <summary>
        /// Called at the end of buttons_click; its body is empty.
        /// </summary>
        public void SetEnabled()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base class handles the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WinForms docks controls in reverse order of addition. So bannerTop (115 high) goes
        /// first, then the report header (59), then the bottom bar (70), and the body added first
        /// fills what is left: 570 - 244 = 326.
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new Panel();
            this.bannerReportHeader = new Panel();
            this.bannerBottom = new Panel();
            this.bannerReportBody = new Panel();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = Color.Transparent;
            this.bannerTop.Dock = DockStyle.Top;
            this.bannerTop.Location = new Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new Size(881, 115);
            this.bannerTop.TabIndex = 0;
            // 
            // bannerReportHeader
            // 
            this.bannerReportHeader.Dock = DockStyle.Top;
            this.bannerReportHeader.Location = new Point(0, 115);
            this.bannerReportHeader.Name = "bannerReportHeader";
            this.bannerReportHeader.Size = new Size(881, 59);
            this.bannerReportHeader.TabIndex = 1;
            // 
            // bannerBottom
            // 
            this.bannerBottom.Dock = DockStyle.Bottom;
            this.bannerBottom.Location = new Point(0, 500);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new Size(881, 70);
            this.bannerBottom.TabIndex = 2;
            // 
            // bannerReportBody
            // 
            this.bannerReportBody.BackColor = Color.White;
            this.bannerReportBody.Dock = DockStyle.Fill;
            this.bannerReportBody.Location = new Point(0, 174);
            this.bannerReportBody.Name = "bannerReportBody";
            this.bannerReportBody.Padding = new Padding(5);
            this.bannerReportBody.Size = new Size(881, 326);
            this.bannerReportBody.TabIndex = 3;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(881, 570);
            this.Controls.Add(this.bannerReportBody);
            this.Controls.Add(this.bannerBottom);
            this.Controls.Add(this.bannerReportHeader);
            this.Controls.Add(this.bannerTop);
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.Text = "点菜";
            this.ResumeLayout(false);
        }

    }
}
