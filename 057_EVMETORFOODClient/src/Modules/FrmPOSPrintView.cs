/*
 * Previews and reprints the sales receipt for one sheet number. On load the form initialises the
 * printer layer, builds a preview, and reads this machine's system parameters into _sysData.
 * PrintSaleFlowInfos loads the sale and payment rows and formats them into PrintString lines,
 * which it appends to the shared listPrtStr. The query button shows those lines in the list box.
 * The print button opens the configured printer and sends the same lines to whichever scale or
 * printer type the "pos_pc_scalestype" parameter selects.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_pos_printer_out = EVMETOR.Hardware.Printer.t_pos_printer_out;
using WinPrinter = EVMETOR.Hardware.Printer.WinPrinter;
using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
using ZKYT_CountryChinese_Encoding = EVMETOR.Hardware.Balance.ZKYT_CountryChinese_Encoding;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// Popup form whose title panel holds the sheet-number box and the query, print and exit
    /// buttons, and whose main panel holds the preview list.
    /// </summary>
    public class FrmPOSPrintView : FrmPopup
    {
        private IContainer components;
        private ButtonEx btnFind;
        private LabelEx labelEx1;
        private TextBoxEx txtSheetNo;
        private ButtonEx btnPrint;
        private ButtonEx buttonEx3;
        private ListBox listBox1;

        /// <summary>
        /// Reports data access shared by the receipt query, the printer lookup and the branch and
        /// VIP lookups.
        /// </summary>
        private RptQueryBll _printBll = new RptQueryBll();
        private string mSheetNo = "";
        /// <summary>
        /// Setting this only changes mSheetNo; both the preview and the print read txtSheetNo.Text,
        /// so the property alone does not change which sheet is queried.
        /// </summary>
        public string sheetNo
        {
            set
            {
                mSheetNo = value;
            }
            get { return mSheetNo; }
        }

        /// <summary>
        /// Shared output buffer: PrintSaleFlowInfos appends to it and returns it, so each caller
        /// clears it before building a receipt.
        /// </summary>
        private List<PrintString> listPrtStr = new System.Collections.Generic.List<PrintString>();
        /// <summary>
        /// Draws listWinPrtStr in pictureBox1_Paint.
        /// </summary>
        private WinPrinter _winPrinter = new WinPrinter();
        /// <summary>
        /// System variable rows for this machine's POS, filled at the end of Load; GetParmValue
        /// filters it, so printing needs Load to have completed.
        /// </summary>
        private DataTable _sysData;
        /// <summary>
        /// Preview lines converted for WinPrinter, rebuilt by each query and read by
        /// pictureBox1_Paint.
        /// </summary>
        private List<t_pos_printer_out> listWinPrtStr;

        public FrmPOSPrintView(string sheetNo)
        {
            InitializeComponent();
            this.Text = "小票预览";
            // The number is stored in the field and also copied into the text box that the query
            // actually reads.
            mSheetNo = sheetNo;
            this.pnlTitle.Visible = true;
            this.txtSheetNo.Text = sheetNo;
            // The preview and the parameter load wait for Load, so the printer initialisation in
            // that handler can close the form first.
            this.Load += new EventHandler(FrmPOSPrintView_Load);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the popup: the footer panel is hidden at zero height, and the exit button
        /// carries DialogResult.Cancel, so clicking it closes the form when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnFind = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 406);
            this.pnlFooter.Size = new System.Drawing.Size(492, 0);
            this.pnlFooter.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.listBox1);
            this.pnlMain.Size = new System.Drawing.Size(492, 357);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(249, -12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.buttonEx3);
            this.pnlTitle.Controls.Add(this.btnPrint);
            this.pnlTitle.Controls.Add(this.txtSheetNo);
            this.pnlTitle.Controls.Add(this.labelEx1);
            this.pnlTitle.Controls.Add(this.btnFind);
            this.pnlTitle.Size = new System.Drawing.Size(492, 49);
            // 
            // btnFind
            // 
            this.btnFind.ForeColor = System.Drawing.Color.Transparent;
            this.btnFind.Location = new System.Drawing.Point(242, 13);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "查询(&Q)";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(22, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(29, 12);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "单号";
            this.labelEx1.UserProperty = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Location = new System.Drawing.Point(59, 14);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(175, 21);
            this.txtSheetNo.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(325, 13);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(408, 13);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(75, 23);
            this.buttonEx3.TabIndex = 4;
            this.buttonEx3.Text = "退出(&X)";
            this.buttonEx3.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(492, 352);
            this.listBox1.TabIndex = 1;
            // 
            // FrmPOSPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 406);
            this.Name = "FrmPOSPrintView";
            this.Text = "FrmPOSPrintView";
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Two initialisation steps must both succeed, or the form closes before any query or
        /// parameter load. After that it builds the preview and loads the system parameters used by
        /// printing.
        /// </summary>
        private void FrmPOSPrintView_Load(object sender, EventArgs e)
        {
            if (!GPrinter.Init(true))
            {
                this.Close();
                return;
            }

            if (!GInit.InitPrintParm())
            {                
                this.Close();
                return;
            }


            // Null sender and args are fine because btnFind_Click ignores both.
            btnFind_Click(null, null);
        
            // Parameters are looked up by the POS id assigned to this computer name together with
            // GVar.StockNo.
            SYSSystemBll sysBll = new SYSSystemBll();
            string posId = sysBll.GetMachinePosId(SysEnvironment.ComputerName);
            _sysData = sysBll.GetSystemData(GVar.StockNo, posId);
        }

        /// <summary>
        /// Looks up a system variable by the key "dic_varId", or by varId alone when dic is empty.
        /// For example, ("device", "PrinterName") searches for "device_PrinterName", and ("",
        /// "pos_pc_scalestype") searches for "pos_pc_scalestype". A blank varId, or a key with no
        /// row, returns defalutVal. A row that exists but has an empty value returns "" rather than
        /// the default.
        /// </summary>
        protected virtual string GetParmValue(string dic, object objVarId, string defalutVal)
        {
            string varId = SIString.TryStr(objVarId).Trim();
            if (SIString.TryStr(varId).Trim() == string.Empty)
            {
                return defalutVal;
            }
            if (dic != string.Empty)
            {
                varId = dic + "_" + varId;
            }
            // Single quotes are doubled so that the key cannot break the DataTable.Select filter
            // expression.
            DataRow[] rows = _sysData.Select(" sys_var_id = '" + SIString.TryStr(varId).Replace("'", "''") + "'");            
            if (rows.Length > 0)
            {
                // Only the first matching row is used, and its value is trimmed.
                return SIString.TryStr(rows[0]["sys_var_value"]).Trim();
            }
            return defalutVal;
        }

        /// <summary>
        /// Builds the preview. It uses a fresh PosPrint marked as a Windows printer, so the text is
        /// laid out without opening a device.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            PosPrint posPrint = new PosPrint();
            posPrint.IsWindowPrinter = true;
            listPrtStr.Clear();
            this.listBox1.Items.Clear();
            // On success the field ends up holding the same list it was cleared to. When the sheet
            // has no sale or payment rows, PrintSaleFlowInfos returns a new empty list and the
            // field is replaced by it.
            listPrtStr = PrintSaleFlowInfos(posPrint, this.txtSheetNo.Text.Trim());
            // Holds the same lines as the list box, with each line's big-font flag kept for the
            // Windows drawing path.
            listWinPrtStr = new List<t_pos_printer_out>();
            foreach (PrintString str in listPrtStr)
            {
                this.listBox1.Items.Add(str.PrtSrt);
                t_pos_printer_out strPrt = new t_pos_printer_out();
                strPrt.BigFont = str.IsBigSize;
                strPrt.Text = str.PrtSrt;
                listWinPrtStr.Add(strPrt);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Clearing is needed because PrintSaleFlowInfos appends to listPrtStr; without it the
            // printed receipt would follow the previous preview's lines.
            listPrtStr.Clear();
            PrintDataContent();
        }

        /// <summary>
        /// Chooses and opens the receipt printer from system parameters and rebuilds the receipt
        /// for that printer. It then sends the lines through the path for the configured scale
        /// type, waits one second, and cuts or closes the device. The GDevice values it sets are
        /// global and persist after the form closes.
        /// </summary>
        private void PrintDataContent()
        {
            //初始化小票机。
            string printerName = GetParmValue("device", "PrinterName", "NONE");
            string printerPort = GetParmValue("device", "PrinterPort", "NONE");
            // When select_win_print is "1", the printer name comes from win_printer instead of
            // PrinterName. The port is always PrinterPort.
            bool isSelectWinPrint = GetParmValue("device", "select_win_print", "0") == "1";
            if (isSelectWinPrint)
            {
                printerName = GetParmValue("device", "win_printer", "NONE");
            }

            // Null when no printer row matches the name; the printer_hz copy below is then
            // skipped.
            GDevice.PrintPortInfo = GetPosPrinter(printerName);
            GDevice.PrinterName = printerName;
            GDevice.PrinterPort = printerPort;
            GDevice.PosPrinter = new PosPrint();

            //选择串口打印
            GDevice.PosPrinter.IsWindowPrinter = isSelectWinPrint;

            GDevice.HZPrinter = GPrinter.HZPrinter;
            if (GDevice.PrintPortInfo != null)
            {
                GDevice.PrintPortInfo.printer_hz = GDevice.HZPrinter;
            }

            if (GDevice.PosPrinter == null)
            {
                return;
            }
            // The receipt is rebuilt with the opened printer rather than reusing the preview,
            // because the PosPrint passed in affects how PrintPaper formats the lines.
            GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);

            //打印文本。
            List<PrintString> prtList = PrintSaleFlowInfos(GDevice.PosPrinter, this.txtSheetNo.Text.Trim());
            if (GLog.IsLogBillPrint)
            {
                GLog.WritePrintInfo(prtList);
            }

            // int.Parse throws FormatException if the stored value is not numeric, including an
            // existing row whose value is blank.
            int scalesType = int.Parse(GetParmValue("", "pos_pc_scalestype", "99"));
            GParam.DefaultScalesType = (PCScalesTypeEnum)scalesType;
            // The CAS, DLS, LiPing, HongDa and HuaKang cases, and any value without its own case,
            // go through PosPrinter.PrintOut. Every other case talks to its own device class
            // instead.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.CAS:
                case PCScalesTypeEnum.DLS:
                case PCScalesTypeEnum.LiPing:
                case PCScalesTypeEnum.HongDa:
                case PCScalesTypeEnum.HuaKang:
                    GDevice.PosPrinter.PrintOut(prtList);
                    break;
                // Each line is sent with a newline and a font size picked by IsBigSize. A single
                // call then sends FootEmptyLine blank lines, and the print is started in one of
                // two ways depending on pos_pc_isFreshWay.
                case PCScalesTypeEnum.TLD:
                    foreach (PrintString prt in prtList)
                    {
                        string strLine = prt.PrtSrt + "\n";
                        TLDISMART.PrintText_stdcall(new StringBuilder(strLine), prt.IsBigSize ? 36 : 24);                        
                    }
                    //强行清除热敏打印信息
                    string emptyStr = "";
                    for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                    {
                        emptyStr += "  \n";                        
                    }
                    TLDISMART.PrintText_stdcall(new StringBuilder(emptyStr), 24);
                    if (GetParmValue("pos", "pc_isFreshWay", "0") == "1") //生鲜打印
                    {
                        TLDISMART.BeginPrint_stdcall(0);
                        //走纸
                        TLDISMART.BeginPrint_stdcall(8);
                    }
                    else
                    {
                        TLDISMART.BeginPrint_stdcall();
                    }
                    break;
                case PCScalesTypeEnum.DIGI:
                    foreach (PrintString prt in prtList)
                    {
                        string strLine = prt.PrtSrt + "\n";
                        DIGI5800.PrintText(strLine, prt.IsBigSize ? 12 : 8);
                    }
                    break;
                // The lines are written to a label template file, whose path comes back through
                // tplFile. The device is only messaged if that write returns true, and its reply
                // in backStr_DibalCS1100N is not read.
                case PCScalesTypeEnum.DIBAL:
                    //配料机
                    //1.保存标签模板并记录文件路径 
                    string tplFile = "";
                    string backStr_DibalCS1100N = "";
                    if(GLog.WritePrintBillInfo(prtList, ref tplFile))
                    {
                        string cmdLabeler;
                        //2.将路径通知称
                        cmdLabeler = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", tplFile);
                        DIBALCS1100N.SendMessage(cmdLabeler, ref backStr_DibalCS1100N);
                    }
                    break;
                // Nothing is printed unless the Bizer printer is already initialised. The
                // pre-print buffer is cleared so earlier content is not mixed in, then the lines
                // are queued and the print starts.
                case PCScalesTypeEnum.BIZER:
                    if (BizerXC100Printer.IsInit)
                    {
                        BizerXC100Printer.ClearPrePrintBuffer();
                        foreach (PrintString prt in prtList)
                        {
                            BizerXC100Printer.PrePrintText(prt.PrtSrt, 41);
                        }
                        BizerXC100Printer.BeginPrint();
                    }
                    break;
                // Runs only when ZKYT is initialised and the encoding pack initialises on
                // DefaultScaleComPort. Lines are printed only if the port then opens.
                case PCScalesTypeEnum.PCS100:
                    if (ZKYT.IsInit)
                    {
                        bool ret = ZKYT_CountryChinese_Encoding.Init_CountryChinesePack(GParam.DefaultScaleComPort);
                        if (ret)
                        {                            
                            const string send_datas = "8001";
                            ZKYT.PostCommand(send_datas);

                            ret = ZKYT_CountryChinese_Encoding.OpenCommport();
                            if (ret)
                            {
                                foreach (PrintString prt in prtList)
                                {
                                    // Spaces, line feeds and carriage returns are each replaced
                                    // with '?' before the text is sent.
                                    string printStr = prt.PrtSrt.Replace(" ", "?");
                                    printStr = printStr.Replace("\n", "?");
                                    printStr = printStr.Replace("\r", "?");
                                    ZKYT_CountryChinese_Encoding.PrintText(printStr, 24);
                                }
                                ZKYT_CountryChinese_Encoding.Zkyt_Feed();
                            }
                            // The port is closed inside the pack-initialised branch whether or not
                            // it opened.
                            ZKYT_CountryChinese_Encoding.CloseCommport();
                        }                        
                    }
                    break;
                // Each line is padded so that its byte count under Encoding.Default becomes 32.
                // For "ABC" (3 chars, 3 bytes) the width is 32 - 3 + 3 = 32, which adds 29 spaces.
                // For 7 chars taking 12 bytes the width is 32 - 12 + 7 = 27, which adds 20 spaces.
                // Lines already at 32 bytes or more are left unchanged.
                case PCScalesTypeEnum.PCS313:
                    if (ZKYT_ACS_S313.InitSComm(GParam.DefaultScaleComPort))
                    {
                        foreach (PrintString prt in prtList)
                        {
                            // This assignment changes the PrintString objects in listPrtStr
                            // itself, so the stored lines stay padded afterwards.
                            prt.PrtSrt = prt.PrtSrt.PadRight(Math.Max(0, 32 - Encoding.Default.GetByteCount(prt.PrtSrt) + prt.PrtSrt.Length), ' ');
                            ZKYT_ACS_S313.PrnCnEn(prt.PrtSrt);
                        }
                        ZKYT_ACS_S313.CloseSComm();
                    }
                    break;
                default:
                    GDevice.PosPrinter.PrintOut(prtList);                                        
                    break;
            }

            // Blocks the UI thread for one second between sending the text and the cut or close
            // step.
            System.Threading.Thread.Sleep(1000);
           
            // Only the five PrintOut cases and PCS99 are cut and closed through PosPrinter here.
            // The default branch does nothing, so any other type that printed through PosPrinter
            // is left open.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.CAS:
                case PCScalesTypeEnum.DLS:
                case PCScalesTypeEnum.LiPing:
                case PCScalesTypeEnum.HongDa:
                case PCScalesTypeEnum.HuaKang:
                case PCScalesTypeEnum.PCS99:
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                    break;
                case PCScalesTypeEnum.TLD:
                    TLDISMART.ClosePrinterEx_stdcall();
                    break;
                case PCScalesTypeEnum.DIGI:
                    DIGI5800.CutPaper();
                    DIGI5800.ClosePrinterEx();
                    break;
                case PCScalesTypeEnum.PCS100:
                    ZKYT_CountryChinese_Encoding.CloseCommport();
                    break;
                case PCScalesTypeEnum.PCS313:
                    ZKYT_ACS_S313.CloseSComm();
                    break;
                default:                    
                    break;
            }
        }

        /// <summary>
        /// Maps a printer row to the entity by column name. Each listed column must exist in the
        /// row, and parity falls back to 'n' through TryChar.
        /// </summary>
        public EVMETOR.Renbenor.Model.t_sys_pos_printer RowToEntity(DataRow row)
        {
            return new EVMETOR.Renbenor.Model.t_sys_pos_printer
            {
                dev_name = SIString.TryStr(row["dev_name"]).Trim(),
                dev_std = SIString.TryShort(row["dev_std"]),
                port_type = SIString.TryStr(row["port_type"]).Trim(),
                baudrate = SIString.TryInt(row["baudrate"]),
                printer_hz = SIString.TryStr(row["printer_hz"]).Trim(),
                parity = SIString.TryChar(row["parity"], 'n'),
                databit = SIString.TryShort(row["databit"]),
                stopbit = SIString.TryShort(row["stopbit"]),
                flag_dtr = SIString.TryShort(row["flag_dtr"]),
                flag_rts = SIString.TryShort(row["flag_rts"]),
                printer_type = SIString.TryShort(row["printer_type"]),
                printer_delay = SIString.TryInt(row["printer_delay"]),
                printer_init = SIString.TryStr(row["printer_init"]).Trim(),
                printer_big = SIString.TryStr(row["printer_big"]).Trim(),
                printer_cut = SIString.TryStr(row["printer_cut"]).Trim()
            };
        }

        /// <summary>
        /// Returns the first printer row for the name, or null when there is none.
        /// </summary>
        public EVMETOR.Renbenor.Model.t_sys_pos_printer GetPosPrinter(string prinerName)
        {
            EVMETOR.Renbenor.Model.t_sys_pos_printer rowPrinter = null;
            DataTable tbl = _printBll.GetPosPrinter(prinerName);
            if (tbl.Rows.Count > 0)
            {
                rowPrinter = RowToEntity(tbl.Rows[0]);
            }
            return rowPrinter;
        }

        /// <summary>
        /// Loads the sale and payment flows for AppInfo.BranchNo and the sheet, then fills a
        /// header, totals, payment summary and VIP details. PrintPaper renders these as sections
        /// appended in order to listPrtStr, which is returned. It returns a new empty list, leaving
        /// listPrtStr untouched, when either flow has no rows.
        /// </summary>
        private List<PrintString> PrintSaleFlowInfos(PosPrint posPrint, string sheetNo)
        {
            PrintPaper printPaper = new PrintPaper(posPrint);

            DataTable listSaleFlow = _printBll.GetSaleflowList(AppInfo.BranchNo, sheetNo);
            DataTable listPayFlow = _printBll.GetPayflowList(AppInfo.BranchNo, sheetNo);

            var listPrint_t_rm_saleflowprint = new List<t_rm_saleflowprint>();
            foreach (DataRow row in listSaleFlow.Rows)
            {
                var col = t_rm_saleflowprint.DataRowToIEntityForSale(row);
                listPrint_t_rm_saleflowprint.Add(col);
            }

            var listPrint_t_rm_payflowprint = new List<t_rm_payflowprint>();
            foreach (DataRow row in listPayFlow.Rows)
            {
                var col = t_rm_payflowprint.DataRowToIEntityForSale(row);
                listPrint_t_rm_payflowprint.Add(col);
            }

            // Branch data is fetched before the empty check, so it is queried even for a sheet
            // with no rows.
            t_sys_printer_head printHead = new t_sys_printer_head();
            DataTable dtBranch = _printBll.GetBranchInfo(AppInfo.BranchNo);
            string branchno = "";
            string branchname = "";
            string storename = "";
            if (dtBranch != null && dtBranch.Rows.Count > 0)
            {
                branchno = AppInfo.BranchNo;
                branchname = SIString.TryStr(dtBranch.Rows[0]["branch_name"]);
                storename = SIString.TryStr(dtBranch.Rows[0]["branch_name"]);
                // For trade_type "5" the header branch number becomes the first three characters
                // of AppInfo.BranchNo, and the branch name comes from GSale.BranchNo. The store
                // name keeps the local branch's name.
                if (SIString.TryStr(dtBranch.Rows[0]["trade_type"]) == "5")
                {
                    branchno = AppInfo.BranchNo.Substring(0, 3);
                    DataTable storeInfo = _printBll.GetBranchInfo(GSale.BranchNo);
                    if (storeInfo != null && storeInfo.Rows.Count > 0)
                    {
                        branchname = SIString.TryStr(storeInfo.Rows[0]["branch_name"]);
                    }
                }
            }


            // Every later step reads element [0] of both lists, so it depends on this check having
            // passed.
            if (listPrint_t_rm_saleflowprint == null || listPrint_t_rm_saleflowprint.Count <= 0 || listPrint_t_rm_payflowprint == null || listPrint_t_rm_payflowprint.Count <= 0)
            {
                return new List<PrintString>();
            }

            printHead.branch_no = branchno;
            printHead.branch_name = branchname;
            printHead.store_no = AppInfo.BranchNo;
            printHead.store_name = storename;
            printHead.cashier_no = GOper.OperId;
            printHead.cashier_name = GOper.OperId;
            printHead.sale_man = listPrint_t_rm_saleflowprint[0].sale_man;
            printHead.sale_name = _printBll.GetSaleManName(listPrint_t_rm_saleflowprint[0].sale_man, AppInfo.BranchNo);
            printHead.flow_no = listPrint_t_rm_saleflowprint[0].flow_no;
            printHead.oper_date = listPrint_t_rm_saleflowprint[0].oper_date;
            // The reprint flag text is chosen by whether the printer is set to HZPrinter "1".
            if (GPrinter.HZPrinter != "1")
            {
                printHead.HeadFlagStr = "Reprint";
            }
            else
            {
                printHead.HeadFlagStr = "重打印";
            }

            // pay_name is copied from pay_way for rows up to and including the first one whose
            // sell_way is "D". That row becomes printPayFlow, which stays null if there is none,
            // and rows after it keep their pay_name.
            t_rm_payflowprint printPayFlow = null;
            foreach (var col in listPrint_t_rm_payflowprint)
            {
                col.pay_name = col.pay_way;
                if (col.sell_way == "D")
                {
                    printPayFlow = col;
                    break;
                }
            }

            decimal totalQty = 0;
            decimal totalDisAmt = 0;
            decimal totalSourceAmt = 0;

            //求打印销售实际的的总数量，优惠金额，原价合计
            foreach (var col in listPrint_t_rm_saleflowprint)
            {
                // For multi-unit rows the quantity is converted to packs: sale_qnty 24 with
                // unit_spec 12 counts as 2, and its original amount is source_price × 2. A
                // unit_spec of 0 throws DivideByZeroException.
                totalQty += col.is_muchunit ? col.sale_qnty / col.unit_spec : col.sale_qnty;
                totalDisAmt += col.pref_amt;
                totalSourceAmt += (col.source_price * (col.is_muchunit ? col.sale_qnty / col.unit_spec : col.sale_qnty));
            }

            t_sys_printer_pay printPay = new t_sys_printer_pay();
            // pos_sale_way is 0 when the first sale row's sell_way is "A", and 1 otherwise.
            printPay.pos_sale_way = (listPrint_t_rm_saleflowprint[0].sell_way == "A" ? 0 : 1);

            // If any payment row carries the marked memo, the total and discount amounts print as
            // 0. Otherwise the total is the first payment row's sale_amount.
            printPay.total_amt = (listPrint_t_rm_payflowprint.Exists(m => m.memo.Trim() == "外送退单")) ? 0 : listPrint_t_rm_payflowprint[0].sale_amount;
            printPay.total_qty = totalQty;
            printPay.dis_amt = (listPrint_t_rm_payflowprint.Exists(m => m.memo.Trim() == "外送退单")) ? 0 : totalDisAmt;
            printPay.source_amt = totalSourceAmt;

            printPay.PayRemark = listPrint_t_rm_payflowprint[0].pay_remark;
            // A card number on the first sale row turns on the VIP block; vip_address is filled
            // with the reprint marker text.
            if (listPrint_t_rm_saleflowprint[0].card_no.Trim() != "")
            {
                printPay.vip_sale = true;
                printPay.vip_card_no = listPrint_t_rm_saleflowprint[0].card_no;
                printPay.vip_address = "重打印";
            }

            //设置标志避免在打印销售小票时重复插入打印附属信息。
            EVMETOR.FOOD.Device.PrintInfo.IsPrtSalesMore = false;
            // The flag becomes true only when GParam.IsSalesMore is set and at least one sale row
            // has a different sale_man from the first.
            if (GParam.IsSalesMore && listPrint_t_rm_saleflowprint.Count > 0)
            {
                string saleMan = listPrint_t_rm_saleflowprint[0].sale_man;
                foreach (t_rm_saleflowprint saleFlow in listPrint_t_rm_saleflowprint)
                {
                    if (saleMan != SIString.TryStr(saleFlow.sale_man))
                    {
                        EVMETOR.FOOD.Device.PrintInfo.IsPrtSalesMore = true;
                        break;
                    }
                }
            }

            var listTendVipDetail = new List<t_rm_tend_vip_detail>();
            // The card's project details are loaded only when the first payment row has a card
            // number and IsPrint_savcount is on.
            if (listPrint_t_rm_payflowprint[0].card_no != "" && EVMETOR.FOOD.Device.PrintInfo.IsPrint_savcount)
            {
                var dt = _printBll.GetVipProjectDetail(listPrint_t_rm_payflowprint[0].card_no);
                if (dt.Rows.Count > 0 && dt != null)
                {
                    t_rm_tend_vip_detail item;
                    foreach (DataRow dr in dt.Rows)
                    {
                        item = new t_rm_tend_vip_detail();
                        item.card_id = SIString.TryStr(dr["card_id"]);
                        item.card_no = SIString.TryStr(dr["card_no"]);
                        item.item_no = SIString.TryStr(dr["item_no"]);
                        item.limit_qty = SIString.TryDec(dr["limit_qty"]);
                        item.real_qty = SIString.TryDec(dr["real_qty"]);
                        item.limit_amt = SIString.TryDec(dr["limit_amt"]);
                        item.Sale_ID = SIString.TryStr(dr["item_name"]);//SaleID临时用来存放item_name,需要时拿出来用
                        // With the detail flag on, an item is added once for each sale row whose
                        // item_no matches, and it is labelled with the sale row's item name. With
                        // the flag off, each item is added once, labelled with item_name taken
                        // from Sale_ID.
                        if (EVMETOR.FOOD.Device.PrintInfo.IsPrint_savcount_detail)
                        {
                            foreach (var row in listPrint_t_rm_saleflowprint)
                            {
                                if (item.item_no.Trim() == row.item_no.Trim())
                                {
                                    item.item_no = row.item_name.Trim();//配置里面显示商品名
                                    listTendVipDetail.Add(item);
                                }
                            }
                        }
                        else
                        {
                            item.item_no = item.Sale_ID;
                            listTendVipDetail.Add(item);          //配置里面不显示商品明细
                        }
                    }
                }
            }

            //按打印机支持进行打印。
            bool setBigFont = true;

            // Big fonts are used only when HZPrinter is "1".
            setBigFont = GPrinter.HZPrinter == "1";
            // The section order here is the order on paper: head blank lines, header, detail
            // title, detail lines, then payment info.
            GFunc.AddListPrt(listPrtStr, printPaper.PrintHeadEmptyLine());
            GFunc.AddListPrt(listPrtStr, printPaper.PrintHeader(true, printHead, setBigFont, ((int)GParam.DefaultScalesType)));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintDetailTitle(setBigFont));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintDetail(listPrint_t_rm_saleflowprint, setBigFont));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintPayInfo(listPrint_t_rm_payflowprint, printPayFlow, printPay, listTendVipDetail, setBigFont));

            //微信配送地址打印
            if (!string.IsNullOrEmpty(listPrint_t_rm_payflowprint[0].pay_remark))
            {
                // The delivery block is looked up by the first payment row's pay_remark. It is
                // printed only when a matching row exists, preceded by a dash line
                // PrintInfo.PrtLen characters wide.
                WddBll wddBll = new WddBll();
                DataTable dt = wddBll.GetWdd(AppInfo.BranchNo, listPrint_t_rm_payflowprint[0].pay_remark);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string cusName = SIString.TryStr(dt.Rows[0]["orderman"]);
                    string tel = SIString.TryStr(dt.Rows[0]["ordertel"]);
                    string address = SIString.TryStr(dt.Rows[0]["address"]);
                    string memo = SIString.TryStr(dt.Rows[0]["memo"]);
                    listPrtStr.Add(new PrintString("".PadLeft(PrintInfo.PrtLen, '-')));
                    GFunc.AddListPrt(listPrtStr, printPaper.PrintWxCusAddr(listPrint_t_rm_payflowprint[0].pay_remark, cusName, tel, address, memo, setBigFont));
                }
            }


            // Footer and trailing blank lines close the receipt; the same list object that callers
            // cleared is returned.
            GFunc.AddListPrt(listPrtStr, printPaper.PrintFooter(setBigFont));
            GFunc.AddListPrt(listPrtStr, printPaper.PrintFooterEmptyLine());
            return listPrtStr;
        }

        /// <summary>
        /// Draws the converted preview lines from the top-left corner, and does nothing until a
        /// query has built listWinPrtStr.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (listWinPrtStr != null)
            {
                _winPrinter.PrintOrShowContent(e.Graphics, 0, 0, listWinPrtStr);
            }
        }

       
    }
}
