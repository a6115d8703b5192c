/*
 * Shows a report in a ReportViewer print preview. On load it builds a table subreport from the
 * embedded CommRdlc template, adding one column per printable entry in the entity's column list,
 * saves it as a temporary file under the Rdlc folder and loads it as the "CommRdlc" subreport. The
 * main report is a per-operator copy with the paper size written in for "frmsheet" templates, and
 * otherwise an embedded resource, trying the machine's configured suffix first. The Create*Node
 * helpers fill the field, detail, header, width and total lists in the same order, so column i of
 * each list lines up. The SubreportProcessing handler supplies the subreport's data from the
 * entity, and the temporary files are deleted once the report is loaded.
 */
using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.FormBase;
using System.Xml;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;


namespace EVMETOR.Renbenor.Client
{
    public partial class FrmReportPrint : FrmBase
    {
        /// <summary>
        /// Overlay shown by RvPrint_RenderingBegin and hidden by RvPrint_RenderingComplete, so it
        /// covers the form for the length of each render.
        /// </summary>
        private OpaqueCommand cmd = new OpaqueCommand();

        /// <summary>
        /// Supplies everything this form prints: template name, report parameters, column list,
        /// paper size and the data handed to the subreport. CreatesubRdlc writes IsPrint = false
        /// onto its column objects when the operator lacks a price right, so that change stays on
        /// the entity after the form closes.
        /// </summary>
        private ReportParameterEntity _printModel;
        /// <summary>
        /// Operator id plus a millisecond timestamp, set near the end of CreatesubRdlc. It keeps
        /// each load's temporary CommRdlc file name distinct. It is empty until CreatesubRdlc has
        /// run, so Load must call CreatesubRdlc before it builds the subreport path.
        /// </summary>
        private string _prefixReportFileName = string.Empty;
        /// <summary>
        /// Template suffix read by ReSetFixName and appended to the template name in every resource
        /// lookup and file path. With the default empty value the plain template names are used.
        /// </summary>
        private string rdlcLastFixName = "";

        /// <summary>
        /// Takes the entity that drives the whole form; nothing is loaded into the viewer until the
        /// Load event runs.
        /// </summary>
        public FrmReportPrint(ReportParameterEntity report)
        {
            // Must run before the lines below, because it creates RvPrint and the other controls
            // they touch.
            InitializeComponent();
            _printModel = report;

            // 设置标题
            this.Text = report.ReportName;
            // Hides the viewer's export button in the demo edition; the designer already hides its
            // built-in print button, so btnPrint_Click, with its own demo check, is the only way
            // to print.
            this.RvPrint.ShowExportButton = !LockInfo.IsDemo;
        }

        /// <summary>
        /// The order of steps matters: the suffix must be known before any file name is built, the
        /// subreport file must exist before it is read, and LoadPageSize must write the
        /// per-operator copy before the "frmsheet" branch tries to open it.
        /// </summary>
        protected void FrmReportPrint_Load(object sender, EventArgs e)
        {
            // The finally block removes the temporary subreport file even when loading fails or
            // returns early.
            try
            {
                // 读取报表模板后缀名
                ReSetFixName();

                // CreatesubRdlc either returns true or throws, so this block runs whenever the
                // subreport file was saved.
                if (CreatesubRdlc())
                {
                    // 重置打印控件
                    this.RvPrint.Reset();
                    // Reset clears any definition already held by the viewer; local mode is needed
                    // for LoadReportDefinition and LoadSubreportDefinition to take effect.
                    this.RvPrint.ProcessingMode = ProcessingMode.Local;

                    // 加载CommRdlc子报表
                    StreamReader commReader = new StreamReader(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc.rdlc");
                    // The name "CommRdlc" must match the subreport name the main template refers
                    // to; the reader is closed right after, because the definition has already
                    // been read from it.
                    this.RvPrint.LocalReport.LoadSubreportDefinition("CommRdlc", commReader);
                    commReader.Close();

                    // 加载页面大小
                    LoadPageSize();

                    //加载自定格式
                    StreamReader streamReader2 = null;
                    // Only "frmsheet" templates use the per-operator copy that LoadPageSize wrote,
                    // matching its own early return for other templates.
                    if (_printModel.TemplateName.ToLower().IndexOf("frmsheet") >= 0)
                    {
                        // If the copy was not written, for example because LoadPageSize found no
                        // template, the open throws; the empty catch leaves streamReader2 null so
                        // the embedded resource path below is used instead.
                        try
                        {
                            streamReader2 = new StreamReader(Application.StartupPath + "/Rdlc/" + GOper.OperId + _printModel.TemplateName + rdlcLastFixName + ".rdlc");
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // 加载打印报表
                    this.RvPrint.LocalReport.EnableHyperlinks = true;
                    // These match the designer settings. External images must stay enabled,
                    // because checkbox cells point at bitmap files on disk.
                    this.RvPrint.LocalReport.EnableExternalImages = true;
                    // A loaded per-operator copy takes priority over the embedded resources.
                    if (streamReader2 != null)
                    {
                        // This copy holds the entity's PaperWidth and PaperHeight written by
                        // LoadPageSize.
                        this.RvPrint.LocalReport.LoadReportDefinition(streamReader2);
                        streamReader2.Close();
                    }
                    else
                    {
                        // 加载打印报表
                        object resourceObject = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName + rdlcLastFixName);
                        // The suffixed resource is tried first, then the plain template name; for
                        // example, with suffix "B" and template "FrmSheetX" the lookups are
                        // "FrmSheetXB" and then "FrmSheetX".
                        if (resourceObject == null)
                        {
                            resourceObject = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName);
                            if (resourceObject == null)
                            {
                                MessageBox.Show("加载的打印模板[" + _printModel.TemplateName + "]不存在！", AppInfo.AppName);
                                // If neither resource exists, the form closes before any
                                // parameters are set; the finally below deletes the temporary
                                // subreport file.
                                this.Close();
                                return;
                            }
                        }

                        // The resource must be stored as a byte array; any other type makes this
                        // cast throw.
                        MemoryStream memoryStream = new MemoryStream((byte[])resourceObject);
                        this.RvPrint.LocalReport.LoadReportDefinition(memoryStream);
                        memoryStream.Close();
                    }
                    // The handler runs whenever the viewer renders the subreport and hands it the
                    // entity's data.
                    this.RvPrint.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(SubreportProcessingEventHandler);

                    // 设置参数
                    ReportParameter[] reportParams = this._printModel.ReportParams;
                    // The parameter names must match parameters declared in the loaded main
                    // definition.
                    this.RvPrint.LocalReport.SetParameters(reportParams);
                    this.RvPrint.LocalReport.Refresh();

                    // 设置打印文档名称
                    this.RvPrint.LocalReport.DisplayName = this._printModel.ReportName + "_" + DateTime.Now.ToShortDateString().Replace("-", "").Replace("/", "");
                    this.RvPrint.SetDisplayMode(DisplayMode.PrintLayout);

                    // 删除临时报表文件
                    File.Delete(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc.rdlc");
                    // Removes the per-operator copy from LoadPageSize; for other templates no such
                    // file was written in this load, and File.Delete raises no error for a missing
                    // file.
                    File.Delete(Application.StartupPath + "/Rdlc/" + GOper.OperId + _printModel.TemplateName + rdlcLastFixName + ".rdlc");

                    // 设置缩放
                    this.RvPrint.ZoomMode = ZoomMode.Percent;
                    this.RvPrint.ZoomPercent = 100;
                }


            }
            catch (Exception emp)
            {
                // Any failure in the steps above goes to the caller after the finally below has
                // run.
                throw emp;
            }
            finally
            {
                try
                {
                    // Errors here are ignored so that cleanup never hides the outcome of the load.
                    File.Delete(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc.rdlc");
                }
                catch (Exception)
                { }
            }

        }

        /// <summary>
        /// Reads the system data of group "000" for this machine's POS id and takes the value of
        /// the "rdlc_last_fix_name" variable as the template suffix. When no row matches,
        /// rdlcLastFixName keeps its previous value, empty on a new form.
        /// </summary>
        private void ReSetFixName()
        {
            SYSSystemBll bllSystem = new SYSSystemBll();
            string posId = bllSystem.GetMachinePosId(SysEnvironment.ComputerName);
            DataTable dt = bllSystem.GetSystemData("000", posId);
            // DataTable.Select filter on the variable id; the match is taken from the first row
            // returned.
            DataRow[] dr = dt.Select(" sys_var_id = '" + SIString.TryStr("rdlc_last_fix_name") + "'");
            if (dr.Length > 0)
            {
                // 重置报表模板后缀名
                rdlcLastFixName = SIString.TryStr(dr[0]["sys_var_value"]).Trim();
            }
        }

        /// <summary>
        /// 初始化赋值
        /// </summary>
        private bool CreatesubRdlc()
        {
            // 第1步：创建子报表
            XmlDocument xmlDoc = new XmlDocument();
            // Starts from a fresh copy of the embedded CommRdlc template on every load, so columns
            // from an earlier print never carry over.
            MemoryStream memoryStream = new MemoryStream(Properties.Resources.CommRdlc);
            xmlDoc.Load(memoryStream);
            memoryStream.Close();

            // 参数1：Parameters
            XmlNode xmlParams = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(11).ChildNodes.Item(0).ChildNodes.Item(0);
            // RemoveAll drops both children and attributes of the node.
            xmlParams.RemoveAll();

            // 参数2：报表细节行列数
            XmlNode tableGrid = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0)
                .ChildNodes.Item(4).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0);
            tableGrid.RemoveAll();
            CreatecolNode(tableGrid, xmlDoc, "colRow",GlobalFormatType.Normal);

            // 参数3：表头单元格
            XmlNode altTableCell = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0)
                .ChildNodes.Item(6).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0);
            altTableCell.RemoveAll();
            CreateheadNode(altTableCell, xmlDoc, "headrow", "行号");

            // 参数4：列宽度(TableColumn)
            XmlNode altTableColWidth = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(7);
            altTableColWidth.RemoveAll();
            CreatewideNode(altTableColWidth, xmlDoc, "1.25cm");

            // 参数5：总计列(TableColumn)
            XmlNode sumTableCell = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0)
                .ChildNodes.Item(9).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0);
            sumTableCell.RemoveAll();
            CreatesumcolNode(sumTableCell, xmlDoc, "合计", "0", GlobalFormatType.Normal);

            // True when at least one column, printed or not, is marked IsSum; it decides whether
            // the total row is shown.
            bool foundSum = false;
            foreach (object p in this._printModel.ListColumn)
            {
                DataColumnParm parm = p as DataColumnParm;
                if (parm != null && parm.IsSum)
                {
                    foundSum = true;
                    break;
                }
            }
            // A node inside the total row whose text the code treats as a hidden flag: "false"
            // shows the row and "true" hides it.
            XmlNode grpHeader = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0)
                .ChildNodes.Item(9).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(0);
            // 小计、合计的显示或隐藏，True是隐藏，False是显示
            if (foundSum)
            {
                grpHeader.InnerText = "false";
            }
            else
            {
                grpHeader.InnerText = "true";
            }

            // Counts printed columns only. It is passed to CreatesumcolNode so total cell names
            // stay distinct: the first printed non-sum column gets "sum0", and a third printed
            // column "qty" marked IsSum gets "sumqty2".
            int row = 0;
            foreach (object p in this._printModel.ListColumn)
            {
                DataColumnParm parm = p as DataColumnParm;
                // Entries that are not DataColumnParm or have no column name add nothing to any
                // list.
                if (parm != null && !string.IsNullOrEmpty(parm.ColumnName))
                {
                    // 判断权限
                    if (!GOper.OperId.Trim().Equals("1001"))
                    {
                        // Operator "1001" skips these checks. For everyone else, each
                        // price-sensitive kind is tied to one character of PriceRight: both Amount
                        // kinds use the first, Price the second, Discount the third and DiscAmount
                        // the fourth. Anything other than "1" there stops the column from
                        // printing. PriceRight must be long enough for the position checked, or
                        // Substring throws.
                        switch (parm.PriceGrant)
                        {
                            case PriceGrantType.Amount1:
                                if (!GOper.PriceRight.Substring(0, 1).Equals("1")) parm.IsPrint = false;
                                break;
                            case PriceGrantType.Amount2:
                                if (!GOper.PriceRight.Substring(0, 1).Equals("1")) parm.IsPrint = false;
                                break;
                            case PriceGrantType.Price:
                                if (!GOper.PriceRight.Substring(1, 1).Equals("1")) parm.IsPrint = false;
                                break;
                            case PriceGrantType.Discount:
                                if (!GOper.PriceRight.Substring(2, 1).Equals("1")) parm.IsPrint = false;
                                break;
                            case PriceGrantType.DiscAmount:
                                if (!GOper.PriceRight.Substring(3, 1).Equals("1")) parm.IsPrint = false;
                                break;
                        }

                    }
                    // For each printed column, one entry is appended to each of the five lists in
                    // the same order, so field, detail cell, header, width and total stay aligned
                    // column by column.
                    if (parm.IsPrint)
                    {
                        CreateDBFNode(xmlParams, xmlDoc, parm.ColumnName, parm.GlobalFormat);
                        // BOOLType columns become checkbox images, ICombo columns show lookup
                        // names through a Switch expression, and all others use a plain text cell.
                        if (parm.ColumnType == ColumnType.BOOLType)
                        {
                            CreatecolNodeForCheckbox(tableGrid, xmlDoc, parm.ColumnName, parm.GlobalFormat);
                        }
                        else if (parm.ColumnType == ColumnType.ICombo)
                        {
                            // The lookup table is fetched per combo column, using the column name
                            // to find its source table.
                            CreatecolNodeForCombBox(tableGrid, xmlDoc, parm.ColumnName, parm.GlobalFormat,
                                                    Common.GPubClass.GetComboTableData(Common.GPubClass.GetTabelName(parm.ColumnName), parm.ColumnName));
                        }
                        else
                        {
                            CreatecolNode(tableGrid, xmlDoc, parm.ColumnName, parm.GlobalFormat);
                        }
                        CreateheadNode(altTableCell, xmlDoc, parm.ColumnName, parm.HeadText);

                        // The width is divided by 37.8 and rounded to two places, and the text is
                        // cut to four characters. A width of 100 gives 2.645…, rounded to 2.65,
                        // written as "2.65cm". A width of 400 gives 10.58, cut to "10.5cm".
                        double dcolwidth = Math.Round(parm.Width / 37.8, 2);
                        string strcolwidth = dcolwidth.ToString();
                        CreatewideNode(altTableColWidth, xmlDoc, (strcolwidth.Length >= 4 ? strcolwidth.Substring(0, 4) : strcolwidth) + "cm");

                        //单列列显示设置判断
                        if (parm.IsSum)
                        {
                            // Sum columns get a Sum expression cell; others get a blank cell, so
                            // the total row keeps one cell per column.
                            CreatesumcolNode(sumTableCell, xmlDoc, parm.ColumnName, row.ToString(), parm.GlobalFormat);
                        }
                        else
                        {
                            CreatesumcolNode(sumTableCell, xmlDoc, string.Empty, row.ToString(), parm.GlobalFormat);
                        }
                        row++;
                    }
                }
            }

            // Set only after the XML is built; Load and its finally block use this same prefix to
            // read and delete the file.
            _prefixReportFileName = GOper.OperId + DateTime.Now.ToString("yyyyMMddHHmmssfff");

            // The Rdlc folder is created on first use under the application's start-up folder.
            if (!Directory.Exists(Application.StartupPath + "/Rdlc/"))
            {
                Directory.CreateDirectory(Application.StartupPath + "/Rdlc/");
            }
            xmlDoc.Save(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc.rdlc");
            // Saved as prefix + template + suffix + "CommRdlc.rdlc", the exact path Load opens
            // next.
            return true;
        }

        /// <summary>
        /// Writes the entity's paper size into a copy of the main template and saves it per
        /// operator, for Load to read. Templates without "frmsheet" in their name return at once
        /// and write nothing. The return value is always true, and Load ignores it.
        /// </summary>
        protected bool LoadPageSize()
        {
            try
            {
                if (_printModel.TemplateName.ToLower().IndexOf("frmsheet") < 0)
                    return true;
            }
            catch (Exception)
            {

            }

            //获取纸张的高度和宽度
            double paperWidth = _printModel.PaperWidth;
            double paperHeight = _printModel.PaperHeight;

            //打开模版读取模版
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs referenced
            // by the template.
            xmlDoc.XmlResolver = null;
            // A file in the CustRdlc folder overrides the embedded template; otherwise the
            // suffixed resource is tried, then the plain one.
            if (File.Exists(Application.StartupPath + "/CustRdlc/" + _printModel.TemplateName + rdlcLastFixName + ".rdlc"))
            {
                xmlDoc.Load(Application.StartupPath + "/CustRdlc/" + _printModel.TemplateName + rdlcLastFixName + ".rdlc");
            }
            else
            {
                object resourceObject = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName + rdlcLastFixName);
                if (resourceObject == null)
                {
                    resourceObject = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName);
                }
                if (resourceObject == null)
                {
                    // With no template anywhere, nothing is saved; Load's open then fails and it
                    // falls back to resources, which also fail and show the missing-template
                    // message.
                    return true;
                }
                MemoryStream memoryStream = new MemoryStream((byte[])resourceObject);
                xmlDoc.Load(memoryStream);
                memoryStream.Close();
            }

            // Set only when PageHeight is found; if it is not found directly under Report, the
            // second pass below looks for it under a Page element.
            bool foundhline = false;
            XmlNodeList nodelist;
            nodelist = xmlDoc.ChildNodes;
            // First pass: PageHeight and PageWidth placed directly under the Report element.
            foreach (XmlNode xn in nodelist)
            {
                if (xn.Name.ToLower() == "report")
                {
                    XmlNodeList nodeCatalog;
                    nodeCatalog = xn.ChildNodes;
                    foreach (XmlNode xnp in nodeCatalog)
                    {
                        if (xnp.Name.ToLower() == "pageheight")
                        {
                            foundhline = true;
                            // "#0.00" always gives two decimals, so 21 becomes "21.00cm" and 29.7
                            // becomes "29.70cm".
                            xnp.InnerText = paperHeight.ToString("#0.00") + "cm";
                        }
                        else if (xnp.Name.ToLower() == "pagewidth")
                        {
                            xnp.InnerText = paperWidth.ToString("#0.00") + "cm";
                        }
                    }
                    // Only the first Report element is examined.
                    break;
                }
            }

            // Second pass: page size nested in a Page child of Report; only the first Page element
            // is updated.
            if (!foundhline)
            {
                nodelist = xmlDoc.ChildNodes;
                foreach (XmlNode xn in nodelist)
                {
                    if (xn.Name.ToLower() == "report")
                    {
                        XmlNodeList nodeCatalog;
                        nodeCatalog = xn.ChildNodes;
                        foreach (XmlNode xnp in nodeCatalog)
                        {
                            if (xnp.Name.ToLower() == "page")
                            {
                                XmlNodeList innerNodeCatalog = xnp.ChildNodes;
                                foreach (XmlNode xni in innerNodeCatalog)
                                {
                                    if (xni.Name.ToLower() == "pageheight")
                                    {
                                        xni.InnerText = paperHeight.ToString("#0.00") + "cm";
                                    }
                                    else if (xni.Name.ToLower() == "pagewidth")
                                    {
                                        xni.InnerText = paperWidth.ToString("#0.00") + "cm";
                                    }
                                }
                                foundhline = true;
                                break;
                            }
                        }

                        if (foundhline)
                            break;
                    }
                }
            }


            if (!Directory.Exists(Application.StartupPath + "/Rdlc/"))
            {
                Directory.CreateDirectory(Application.StartupPath + "/Rdlc/");
            }
            // The name has no timestamp, so each operator reuses one file per template; Load
            // deletes it after loading.
            xmlDoc.Save(Application.StartupPath + "/Rdlc/" + GOper.OperId + _printModel.TemplateName + rdlcLastFixName + ".rdlc");

            // Reached whenever the early checks did not return, including when neither page-size
            // layout was found and the copy is saved unchanged.
            return true;
        }

        /// <summary>
        /// 生成DataField
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="xmlDoc"></param>
        /// <param name="row"></param>
        protected void CreateDBFNode(XmlNode parentNode, XmlDocument xmlDoc, string colName, GlobalFormatType colType)
        {
            // Appends a Field whose name and DataField are both the column name, so detail
            // expressions like Fields!name.Value and the data column must share that exact name.
            XmlAttribute xa = null;
            // Elements are created in the root's namespace so they belong to the same schema as
            // the template; a namespace-less element would not.
            XmlNode node = parentNode.AppendChild(xmlDoc.CreateElement("Field", xmlDoc.DocumentElement.NamespaceURI));
            xa = xmlDoc.CreateAttribute("Name");
            xa.Value = colName;
            node.Attributes.Append(xa);

            XmlNode xmlFieldRow = xmlDoc.CreateElement("DataField", xmlDoc.DocumentElement.NamespaceURI);
            xmlFieldRow.InnerText = colName;
            node.AppendChild(xmlFieldRow);

            // Declares the designer type in the report-designer namespace under the "rd" prefix.
            XmlNode xmlDataRow = xmlDoc.CreateElement("rd", "TypeName",
                "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            // All numeric kinds are declared "System.Int32", date kinds "System.DateTime", and
            // every other kind "System.String".
            if (colType == GlobalFormatType.Amount || colType == GlobalFormatType.Price
                || colType == GlobalFormatType.Number || colType == GlobalFormatType.Percent || colType == GlobalFormatType.Rate)
            {
                xmlDataRow.InnerText = "System.Int32";
            }
            else if (colType == GlobalFormatType.Date || colType == GlobalFormatType.DateTime)
            {
                xmlDataRow.InnerText = "System.DateTime";
            }
            else
            {
                xmlDataRow.InnerText = "System.String";
            }
            node.AppendChild(xmlDataRow);
        }

        /// <summary>
        /// 创建宽度节点
        /// </summary>
        /// <param name="parentnode"></param>
        /// <param name="xmlDoc"></param>
        protected void CreatewideNode(XmlNode parentnode, XmlDocument xmlDoc, string colwidth)
        {
            // One TableColumn per call; calls must follow the same order as the header and detail
            // cells for widths to match their columns.
            XmlNode xmltablecol = parentnode.AppendChild(xmlDoc.CreateElement("TableColumn", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode xmldcol1 = xmlDoc.CreateElement("Width", xmlDoc.DocumentElement.NamespaceURI);
            xmldcol1.InnerText = colwidth;
            xmltablecol.AppendChild(xmldcol1);
        }

        /// <summary>
        /// 生成隐藏节点
        /// </summary>
        /// <param name="parentnode"></param>
        /// <param name="xmlDoc"></param>
        protected void CreatehidNode(XmlNode parentnode, XmlDocument xmlDoc)
        {
            XmlNode hidfield = parentnode.AppendChild(xmlDoc.CreateElement("Visibility", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode hid = xmlDoc.CreateElement("Hidden", xmlDoc.DocumentElement.NamespaceURI);
            hid.InnerText = "true";
            hidfield.AppendChild(hid);
        }

        /// <summary>
        /// 创建列标头
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="xmlDoc"></param>
        protected void CreateheadNode(XmlNode parentnode, XmlDocument xmlDoc, string colname, string colvalue)
        {
            XmlAttribute x1 = null;
            // Builds a bold (700), centred, bottom-aligned header textbox named "head" + column
            // name, so names stay distinct from the detail textbox that uses the bare column name.
            XmlNode nodecell = parentnode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemnodecell = nodecell.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemtextbox = itemnodecell.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            x1 = xmlDoc.CreateAttribute("Name");
            x1.Value = "head" + colname;
            itemtextbox.Attributes.Append(x1);

            XmlNode node1 = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            node1.InnerText = "head" + colname;
            itemtextbox.AppendChild(node1);

            XmlNode itemtextboxstyle = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            XmlNode node2 = xmlDoc.CreateElement("BackgroundColor", xmlDoc.DocumentElement.NamespaceURI);
            node2.InnerText = "White";
            itemtextboxstyle.AppendChild(node2);

            XmlNode node3 = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node31 = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            node31.InnerText = "Solid";
            node3.AppendChild(node31);
            itemtextboxstyle.AppendChild(node3);

            XmlNode node4 = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            node4.InnerText = "宋体";
            itemtextboxstyle.AppendChild(node4);

            XmlNode node7 = xmlDoc.CreateElement("FontWeight", xmlDoc.DocumentElement.NamespaceURI);
            node7.InnerText = "700";
            itemtextboxstyle.AppendChild(node7);

            XmlNode node5 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            node5.InnerText = "Center";
            itemtextboxstyle.AppendChild(node5);

            XmlNode node6 = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            node6.InnerText = "Bottom";
            itemtextboxstyle.AppendChild(node6);

            //定义左对齐缩进
            XmlNode node8 = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            node8.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node8);
            //定义右对齐缩进
            XmlNode node9 = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            node9.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node9);
            XmlNode node10 = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            node10.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node10);
            XmlNode node11 = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            node11.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node11);

            itemtextbox.AppendChild(itemtextboxstyle);
            // CanGrow lets long header text wrap onto more lines instead of being cut.
            XmlNode node12 = xmlDoc.CreateElement("CanGrow", xmlDoc.DocumentElement.NamespaceURI);
            node12.InnerText = "true";
            itemtextbox.AppendChild(node12);

            XmlNode node13 = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            // The header text is used as the literal value.
            node13.InnerText = colvalue;
            itemtextbox.AppendChild(node13);
        }

        /// <summary>
        /// 创建明细列
        /// </summary>
        /// <param name="parentnode"></param>
        /// <param name="xmlDoc"></param>
        /// <param name="colvalue"></param>
        protected void CreatecolNode(XmlNode parentNode, XmlDocument xmlDoc, string colName, GlobalFormatType colType)
        {
            // Builds one detail textbox named after the column. Its value is the row number for
            // "colRow", a fixed Switch for "item_stock", or the field value, with zeros optionally
            // blanked.
            XmlAttribute x1 = null;
            XmlNode nodecell = parentNode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemnodecell = nodecell.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemtextbox = itemnodecell.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            x1 = xmlDoc.CreateAttribute("Name");
            x1.Value = colName;
            itemtextbox.Attributes.Append(x1);

            XmlNode node1 = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            node1.InnerText = colName;
            itemtextbox.AppendChild(node1);

            XmlNode itemtextboxstyle = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            XmlNode node31 = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node311 = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            node311.InnerText = "Solid";
            node31.AppendChild(node311);
            itemtextboxstyle.AppendChild(node31);

            XmlNode node4 = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            node4.InnerText = "宋体";
            itemtextboxstyle.AppendChild(node4);

            // The row-number cell is centred here, and the Format block below is skipped for it.
            if (colName.Trim() == "colRow")
            {
                XmlNode node5 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                node5.InnerText = "Center";
                itemtextboxstyle.AppendChild(node5);
            }

            XmlNode node62 = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node52 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            // Picks a format string and alignment by kind. Normal and unknown kinds get an empty
            // format, so neither Format nor TextAlign is appended and the textbox keeps its
            // default alignment.
            switch (colType)
            {
                case GlobalFormatType.Date:
                    node62.InnerText = GVar.DateFormat;
                    node52.InnerText = "Center";
                    break;
                case GlobalFormatType.DateTime:
                    node62.InnerText = GVar.DateTimeFormat;
                    node52.InnerText = "Center";
                    break;
                case GlobalFormatType.Amount:
                    node62.InnerText = GVar.AmountFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Percent:
                    node62.InnerText = "0.00%";
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Rate:
                    node62.InnerText = GVar.RateFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Price:
                    node62.InnerText = GVar.PriceFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Number:
                    node62.InnerText = GVar.NumberFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Normal:
                    node62.InnerText = "";
                    node52.InnerText = "Left";
                    break;
                default:
                    node62.InnerText = "";
                    node52.InnerText = "General";
                    break;
            }
            // A global format that is an empty string also leaves the cell without Format and
            // alignment.
            if (node62.InnerText != "" && colName.Trim() != "colRow")
            {
                itemtextboxstyle.AppendChild(node62);
                itemtextboxstyle.AppendChild(node52);
            }

            XmlNode node61 = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            node61.InnerText = "Middle";
            itemtextboxstyle.AppendChild(node61);

            //定义左对齐缩进
            XmlNode node8 = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            node8.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node8);
            //定义右对齐缩进
            XmlNode node9 = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            node9.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node9);
            XmlNode node10 = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            node10.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node10);
            XmlNode node11 = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            node11.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node11);

            itemtextbox.AppendChild(itemtextboxstyle);
            // CanShrink lets the cell height shrink when its content is short.
            XmlNode node12 = xmlDoc.CreateElement("CanShrink", xmlDoc.DocumentElement.NamespaceURI);
            node12.InnerText = "true";
            itemtextbox.AppendChild(node12);
            XmlNode node2 = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            if (colName.Trim() != "colRow")
            {
                if (colName.Trim() == "item_stock")
                {
                    // Shows "是" for "0" and "否" for "1"; any other value matches no branch of the
                    // Switch.
                    node2.InnerText = "=Switch(Fields!item_stock.Value = \"0\",\"是\",Fields!item_stock.Value = \"1\",\"否\")";
                }
                else
                {
                    // 修饰值为 "0" 的字段

                    bool zeroNoPrint = GCommonBll.GetSysParm("zero_notprint").Equals("1");

                    if (zeroNoPrint)
                    {
                        if (colType == GlobalFormatType.Amount || colType == GlobalFormatType.Price || colType == GlobalFormatType.Number)
                        {
                            string fieldVal = "Fields!" + colName + ".Value";
                            // For column "qty" this yields
                            // =IIf(Fields!qty.Value=0,"",Fields!qty.Value).
                            node2.InnerText = string.Format("=IIf(" + fieldVal + "=0,\"{0}\"," + fieldVal + ")", "");
                        }
                        else
                        {
                            node2.InnerText = "=Fields!" + colName + ".Value";
                        }
                    }
                    else
                    {
                        node2.InnerText = "=Fields!" + colName + ".Value";
                    }
                }
            }
            else
            {
                // Numbers the detail rows 1, 2, 3… within the whole dataset.
                node2.InnerText = "=RowNumber(Nothing)";
            }
            itemtextbox.AppendChild(node2);
        }

        /// <summary>
        /// 创建明细列（Checkbox）
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="xmlDoc"></param>
        /// <param name="colvalue"></param>
        protected void CreatecolNodeForCheckbox(XmlNode parentNode, XmlDocument xmlDoc, string colName, GlobalFormatType colType)
        {
            // Builds an Image cell instead of a textbox. Its value chooses between two bitmap
            // files on disk, which is why the viewer must have external images enabled.
            XmlAttribute x1 = null;
            XmlNode nodecell = parentNode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemnodecell = nodecell.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemImage = itemnodecell.AppendChild(xmlDoc.CreateElement("Image", xmlDoc.DocumentElement.NamespaceURI));
            x1 = xmlDoc.CreateAttribute("Name");
            x1.Value = colName;
            itemImage.Attributes.Append(x1);

            XmlNode nodeDefaultName = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            nodeDefaultName.InnerText = colName;
            itemImage.AppendChild(nodeDefaultName);

            XmlNode nodeSource = xmlDoc.CreateElement("Source", xmlDoc.DocumentElement.NamespaceURI);
            // "External" makes the image value a file address rather than embedded data.
            nodeSource.InnerText = "External";
            itemImage.AppendChild(nodeSource);

            XmlNode itemtextboxstyle = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            XmlNode node31 = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node311 = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            node311.InnerText = "Solid";
            node31.AppendChild(node311);
            itemtextboxstyle.AppendChild(node31);

            XmlNode node4 = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            node4.InnerText = "宋体";
            itemtextboxstyle.AppendChild(node4);

            if (colName.Trim() == "colRow")
            {
                XmlNode node5 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                node5.InnerText = "Center";
                itemtextboxstyle.AppendChild(node5);
            }

            XmlNode node62 = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node52 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            if (node62.InnerText != "" && colName.Trim() != "colRow")
            {
                itemtextboxstyle.AppendChild(node62);
                itemtextboxstyle.AppendChild(node52);
            }

            XmlNode node8 = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            node8.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node8);
            XmlNode node10 = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            node10.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node10);
            XmlNode node11 = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            node11.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node11);

            itemImage.AppendChild(itemtextboxstyle);

            try
            {
                // 保存复选框图片
                System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Rdlc\\");
                Properties.Resources.discheckbox.Save(Application.StartupPath + "\\Rdlc\\discheckbox.bmp");
                Properties.Resources.checkbox.Save(Application.StartupPath + "\\Rdlc\\checkbox.bmp");
            }
            catch
            { }

            XmlNode node2 = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            node2.InnerText = "=IIf(Fields!" + colName + ".Value=\"1\",\"file:///" + Application.StartupPath + "\\Rdlc\\checkbox.bmp\",\"file:///" + Application.StartupPath + "\\Rdlc\\discheckbox.bmp\")";
            itemImage.AppendChild(node2);
        }

        /// <summary>
        /// 创建明细列（ComboBox）
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="xmlDoc"></param>
        /// <param name="colvalue"></param>
        protected void CreatecolNodeForCombBox(XmlNode parentNode, XmlDocument xmlDoc, string colName, GlobalFormatType colType, DataTable combBoxData)
        {
            // Same layout and formatting as CreatecolNode, but the value maps stored codes to
            // display names through the lookup table.
            XmlAttribute x1 = null;
            XmlNode nodecell = parentNode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemnodecell = nodecell.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemtextbox = itemnodecell.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            x1 = xmlDoc.CreateAttribute("Name");
            x1.Value = colName;
            itemtextbox.Attributes.Append(x1);

            XmlNode node1 = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            node1.InnerText = colName;
            itemtextbox.AppendChild(node1);

            XmlNode itemtextboxstyle = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            XmlNode node31 = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node311 = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            node311.InnerText = "Solid";
            node31.AppendChild(node311);
            itemtextboxstyle.AppendChild(node31);

            XmlNode node4 = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            node4.InnerText = "宋体";
            itemtextboxstyle.AppendChild(node4);

            if (colName.Trim() == "colRow")
            {
                XmlNode node5 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                node5.InnerText = "Center";
                itemtextboxstyle.AppendChild(node5);
            }

            XmlNode node62 = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode node52 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            switch (colType)
            {
                case GlobalFormatType.Date:
                    node62.InnerText = GVar.DateFormat;
                    node52.InnerText = "Center";
                    break;
                case GlobalFormatType.DateTime:
                    node62.InnerText = GVar.DateTimeFormat;
                    node52.InnerText = "Center";
                    break;
                case GlobalFormatType.Amount:
                    node62.InnerText = GVar.AmountFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Percent:
                    node62.InnerText = "0.00%";
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Rate:
                    node62.InnerText = GVar.RateFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Price:
                    node62.InnerText = GVar.PriceFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Number:
                    node62.InnerText = GVar.NumberFormat;
                    node52.InnerText = "Right";
                    break;
                case GlobalFormatType.Normal:
                    node62.InnerText = "";
                    node52.InnerText = "Left";
                    break;
                default:
                    node62.InnerText = "";
                    node52.InnerText = "General";
                    break;
            }
            if (node62.InnerText != "" && colName.Trim() != "colRow")
            {
                itemtextboxstyle.AppendChild(node62);
                itemtextboxstyle.AppendChild(node52);
            }

            XmlNode node61 = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            node61.InnerText = "Middle";
            itemtextboxstyle.AppendChild(node61);

            //定义左对齐缩进
            XmlNode node8 = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            node8.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node8);
            //定义右对齐缩进
            XmlNode node9 = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            node9.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node9);
            XmlNode node10 = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            node10.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node10);
            XmlNode node11 = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            node11.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node11);

            itemtextbox.AppendChild(itemtextboxstyle);
            XmlNode node12 = xmlDoc.CreateElement("CanShrink", xmlDoc.DocumentElement.NamespaceURI);
            node12.InnerText = "true";
            itemtextbox.AppendChild(node12);
            XmlNode node2 = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            if (colName.Trim() != "colRow")
            {
                // An empty lookup table gives an empty expression, and the cell then falls back to
                // the raw field value.
                string combBoxField = getCombBoxField(colName, combBoxData);
                if (combBoxField.Trim() != "")
                {
                    node2.InnerText = combBoxField;
                }
                else
                {
                    node2.InnerText = "=Fields!" + colName + ".Value";
                }
            }
            else
            {
                node2.InnerText = "=RowNumber(Nothing)";
            }
            itemtextbox.AppendChild(node2);
        }

        /// <summary>
        /// 创建统计列
        /// </summary>
        /// <param name="parentnode"></param>
        /// <param name="xmlDoc"></param>
        protected void CreatesumcolNode(XmlNode parentnode, XmlDocument xmlDoc, string colname, string autono, GlobalFormatType colType)
        {
            // Builds one total row cell named "sum" + column name + position. It shows the "合计:"
            // label, a Sum expression, or nothing when the column name is empty.
            XmlAttribute x1 = null;
            XmlNode node = parentnode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemnode = node.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            XmlNode itemtextbox = itemnode.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            x1 = xmlDoc.CreateAttribute("Name");
            x1.Value = "sum" + colname + autono;
            itemtextbox.Attributes.Append(x1);

            XmlNode node1 = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            node1.InnerText = "sum" + colname + autono;
            itemtextbox.AppendChild(node1);

            XmlNode itemtextboxstyle = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            XmlNode style1 = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            XmlNode style11 = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            style11.InnerText = "Solid";
            style1.AppendChild(style11);
            itemtextboxstyle.AppendChild(style1);

            XmlNode style2 = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            style2.InnerText = "宋体";
            itemtextboxstyle.AppendChild(style2);

            XmlNode style3 = xmlDoc.CreateElement("FontWeight", xmlDoc.DocumentElement.NamespaceURI);
            style3.InnerText = "700";
            itemtextboxstyle.AppendChild(style3);

            // Only the label cell is centred.
            if (colname == "合计")
            {
                XmlNode style4 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                style4.InnerText = "Center";
                itemtextboxstyle.AppendChild(style4);
            }

            // Blank cells and the label cell get no Format; for sum cells, Normal and unknown
            // kinds have an empty format, so only numeric and date kinds add Format and alignment.
            if (colname != "" && colname != "合计")
            {
                XmlNode style5 = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
                XmlNode style51 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                switch (colType)
                {
                    case GlobalFormatType.Date:
                        style5.InnerText = GVar.DateFormat;
                        style51.InnerText = "Center";
                        break;
                    case GlobalFormatType.DateTime:
                        style5.InnerText = GVar.DateTimeFormat;
                        style51.InnerText = "Center";
                        break;
                    case GlobalFormatType.Amount:
                        style5.InnerText = GVar.AmountFormat;
                        style51.InnerText = "Right";
                        break;
                    case GlobalFormatType.Percent:
                        style5.InnerText = "0.00%";
                        style51.InnerText = "Right";
                        break;
                    case GlobalFormatType.Rate:
                        style5.InnerText = GVar.RateFormat;
                        style51.InnerText = "Right";
                        break;
                    case GlobalFormatType.Price:
                        style5.InnerText = GVar.PriceFormat;
                        style51.InnerText = "Right";
                        break;
                    case GlobalFormatType.Number:
                        style5.InnerText = GVar.NumberFormat;
                        style51.InnerText = "Right";
                        break;
                    case GlobalFormatType.Normal:
                    default:
                        style5.InnerText = "";
                        style51.InnerText = "Left";
                        break;
                }
                if (style5.InnerText != "")
                {
                    itemtextboxstyle.AppendChild(style5);
                    itemtextboxstyle.AppendChild(style51);
                }
            }

            XmlNode style6 = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            style6.InnerText = "Middle";
            itemtextboxstyle.AppendChild(style6);

            //定义左对齐缩进
            XmlNode node8 = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            node8.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node8);
            //定义右对齐缩进
            XmlNode node9 = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            node9.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node9);
            XmlNode node10 = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            node10.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node10);
            XmlNode node11 = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            node11.InnerText = "2pt";
            itemtextboxstyle.AppendChild(node11);

            itemtextbox.AppendChild(itemtextboxstyle);
            XmlNode style7 = xmlDoc.CreateElement("CanGrow", xmlDoc.DocumentElement.NamespaceURI);
            style7.InnerText = "true";
            itemtextbox.AppendChild(style7);

            // With an empty column name the Value element stays empty, giving a blank cell under
            // non-sum columns.
            XmlNode style8 = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            if (colname != "")
            {
                if (colname != "合计")
                {
                    // 修饰值为 "0" 的字段
                    bool zeroNoPrint = GCommonBll.GetSysParm("zero_notprint").Equals("1");

                    if (zeroNoPrint)
                    {
                        string fieldVal = "Sum(Fields!" + colname + ".Value)";
                        // When zero_notprint is "1", a total of zero prints as empty text; for
                        // column "amt" this yields
                        // =IIf(Sum(Fields!amt.Value)=0,"",Sum(Fields!amt.Value)).
                        style8.InnerText = string.Format("=IIf(" + fieldVal + "=0,\"{0}\"," + fieldVal + ")", string.Empty);
                    }
                    else
                    {
                        style8.InnerText = "=Sum(Fields!" + colname + ".Value)";
                    }

                    
                }
                else
                {
                    // The label cell shows "合计:".
                    style8.InnerText = colname + ":";
                }
            }

            itemtextbox.AppendChild(style8);
        }


        /// <summary>
        /// 增加子报表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e)
        {
            // Gives the subreport its data under the dataset name "ReportDB", which must match the
            // dataset name used in the CommRdlc template. The DataTable wins when both are set;
            // when both are null, nothing is added.
            DataTable dataSource = this._printModel.DataSource;
            object objData = this._printModel.ObjData;

            if (dataSource != null)
            {
                ReportDataSource reportDataSource = new ReportDataSource("ReportDB", dataSource);
                e.DataSources.Add(reportDataSource);
            }
            else if (objData != null)
            {
                ReportDataSource reportDataSource = new ReportDataSource("ReportDB", objData);
                e.DataSources.Add(reportDataSource);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // The same button is the form's CancelButton, so Esc also closes the form this way.
            this.Close();
        }

        /// <summary>
        /// 打印click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Demo installs are refused here, because this button is the only print path once the
            // viewer's own print button is hidden.
            if (LockInfo.IsDemo)
            {
                MessageBox.Show("演示版不能打印！", AppInfo.AppName);
                return;
            }

            // 打印报表
            this.RvPrint.PrintDialog();
        }

        /// <summary>
        /// 获得报表的表达式
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="combBoxData"></param>
        /// <returns></returns>
        private string getCombBoxField(string colName, DataTable combBoxData)
        {
            // Builds one Switch pair per lookup row from the columns named colName and colName +
            // "_name". For rows (A, Alpha) and (B, Beta) on column "pay" it returns
            // =Switch(Fields!pay.Value = "A","Alpha",Fields!pay.Value = "B","Beta").
            string expression = "";
            if (combBoxData.Rows.Count > 0)
            {
                expression = "=Switch(";
                foreach (DataRow dr in combBoxData.Rows)
                {
                    expression += "Fields!" + colName + ".Value = \"" + dr[colName] + "\",\"" + dr[colName + "_name"] + "\",";
                }
                // Drops the trailing comma left by the last pair before closing the parenthesis.
                expression = expression.Substring(0, expression.Length - 1);
                expression += ")";
            }

            // Returns an empty string for a table with no rows; CreatecolNodeForCombBox treats
            // that as "use the raw field".
            return expression;
        }


        private void RvPrint_RenderingBegin(object sender, CancelEventArgs e)
        {
            // Fires at the start of each render, including page changes and zoom changes, so the
            // overlay appears every time the viewer redraws.
            cmd.ShowOpaqueLayer(this, 125, true);
        }

        private void RvPrint_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Pairs with RenderingBegin; the overlay is hidden once rendering ends.
            cmd.HideOpaqueLayer();
        }
    }
}
