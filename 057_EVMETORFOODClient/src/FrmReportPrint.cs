/*
 * Displays and prints a local RDLC report described by a ReportParameterEntity, building a generic
 * table subreport on the fly from the model's column list. On load, a configured template suffix
 * is read from system settings, the embedded CommRdlc template is rewritten with one field, body
 * cell, header cell, width and sum cell per printable column, and the result is saved under Rdlc
 * beside the executable. For templates whose name contains "frmsheet", a per-operator copy with
 * the model's paper size is also written. The main definition comes from that copy or from
 * embedded resources, and the temporary files are then deleted. Data reaches the subreport through
 * the SubreportProcessing event, and printing and export are blocked in demo mode.
 */
using System;
using ReportParameterEntity = EVMETOR.Renbenor.Client.ReportParameterEntity;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Reporting.WinForms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client
{
    public partial class FrmReportPrint : FormBase.FrmBase
    {
        /// <summary>
        /// 打印纸张大小通过修改rdlc文件 设置pageheight和pagewidth解决
        /// </summary>
        private OpaqueCommand cmd = new OpaqueCommand();
        /// <summary>
        /// Report model supplied by the caller; every later step reads its template name, column
        /// list, parameters, paper size and data from here.
        /// </summary>
        private ReportParameterEntity _printModel;
        /// <summary>
        /// Operator ID plus a millisecond timestamp, set by CreatesubRdlc; it stays empty until
        /// then, so the Load handler must build the subreport path only after CreatesubRdlc has
        /// run.
        /// </summary>
        private string _prefixReportFileName = string.Empty;
        /// <summary>
        /// Template suffix read from system settings by ReSetFixName; it stays empty when no
        /// setting row exists, in which case resource and file names use the bare template name.
        /// </summary>
        private string rdlcLastFixName = "";
        /// <summary>
        /// The report model must be non-null, because its ReportName is read at once for the window
        /// title.
        /// </summary>
        public FrmReportPrint(ReportParameterEntity report)
        {
            InitializeComponent();
            _printModel = report;
            this.Text = report.ReportName;
            // The viewer's own print button is turned off in the designer, so in demo mode both
            // export and print are closed off, the latter by btnPrint_Click.
            RvPrint.ShowExportButton =!LockInfo.IsDemo;
        }

        #region Load
        /// <summary>
        /// Order matters here: the suffix is read first, then the subreport file is generated and
        /// loaded, then the main definition, then parameters and the data handler, and only then
        /// are the temporary files removed.
        /// </summary>
        protected void FrmReportPrint_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before anything else, since rdlcLastFixName is part of every file and
                // resource name built below.
                ReSetFixName();
                // As written CreatesubRdlc returns true whenever it finishes, so this branch is
                // skipped only when it throws.
                if (CreatesubRdlc())
                {
                    // Reset clears any definition loaded earlier so the subreport and main report
                    // below start from a blank local report.
                    RvPrint.Reset();
                    RvPrint.ProcessingMode = ProcessingMode.Local;
                    // This path must match the one CreatesubRdlc saved to character for character,
                    // including the timestamp prefix and suffix.
                    StreamReader reader = new StreamReader(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc" + ".rdlc");
                    // The generated definition is registered under the name "CommRdlc", which is
                    // the name by which the main template has to reference it.
                    RvPrint.LocalReport.LoadSubreportDefinition("CommRdlc", reader);
                    reader.Close();
                    // For frmsheet templates this writes the per-operator page-size copy that is
                    // opened just below, so it has to come before that read.
                    LoadPageSize();
                    StreamReader reader1 = null;

                    // Same case-insensitive "frmsheet" test as in LoadPageSize, so the file is
                    // only looked for when LoadPageSize could have written it.
                    if (_printModel.TemplateName.ToLower().IndexOf("frmsheet") >= 0)
                    {
                        try
                        {
                            // Unlike the subreport file, this name has no timestamp, only the
                            // operator ID. If opening it fails, the exception is swallowed and
                            // reader1 stays null, which sends the code to the embedded-resource
                            // path.
                            reader1 = new StreamReader(Application.StartupPath + "/Rdlc/" + GOper.OperId + _printModel.TemplateName + rdlcLastFixName + ".rdlc");
                    
                        }
                        catch (Exception)
                        {   }
                    }
                    RvPrint.LocalReport.EnableHyperlinks = true;
                    RvPrint.LocalReport.EnableExternalImages = true;
                    if (reader1 != null)
                    {
                        RvPrint.LocalReport.LoadReportDefinition(reader1);
                        reader1.Close();
                    }
                    else
                    {
                        // Lookup order is the suffixed resource first, then the bare template
                        // name; only when both are missing does the form report the error and
                        // close.
                        object _obj = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName + rdlcLastFixName);
                        if (_obj == null)
                        {
                            _obj = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName);
                            if (_obj == null)
                            {
                                MessageBox.Show("加载的打印模板[" + _printModel.TemplateName + "]不存在！", AppInfo.AppName);
                                // The form is closed and Load returns, but the finally block still
                                // runs and removes the generated subreport file.
                                this.Close();
                                return;
                            }
                        }
                        // The resource is treated as a byte array; a resource of another type
                        // would fail this cast.
                        System.IO.MemoryStream stream = new System.IO.MemoryStream((byte[])_obj);
                        RvPrint.LocalReport.LoadReportDefinition(stream);
                        stream.Close();
                    }
                    // Attached before Refresh so the subreport already has its data source when
                    // the report is first processed.
                    RvPrint.LocalReport.SubreportProcessing += SubreportProcessingEventHandler;
                    ReportParameter[] pp = _printModel.ReportParams;
                    // The parameter array from the model must match the parameters the loaded
                    // template declares, or SetParameters throws.
                    RvPrint.LocalReport.SetParameters(pp);
                    RvPrint.LocalReport.Refresh();
                    // The display name becomes the default file name when exporting. Dashes and
                    // slashes are stripped from the culture's short date.
                    RvPrint.LocalReport.DisplayName = _printModel.ReportName + "_" + DateTime.Now.ToShortDateString().Replace("-", "").Replace("/", "");
                    RvPrint.SetDisplayMode(DisplayMode.PrintLayout);

                    // Both definitions are already held by the viewer, so the files on disk are no
                    // longer needed. File.Delete does not throw for a missing file, which covers
                    // non-frmsheet templates where the per-operator copy was never written.
                    File.Delete(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc" + ".rdlc");
                    File.Delete(Application.StartupPath + "/Rdlc/" + GOper.OperId + _printModel.TemplateName + rdlcLastFixName + ".rdlc");
                    // FullPage zoom shows the whole page in print layout.
                    RvPrint.ZoomMode = ZoomMode.FullPage;
                    RvPrint.ZoomPercent = 100;
                }
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller of Load only after the finally block has tried to
                // remove the subreport file.
                throw ex;
            }
            finally
            {
                try
                {
                    // Covers the paths where the delete above was never reached: an early return
                    // or an exception. An error from this delete is swallowed so it cannot hide
                    // the original exception.
                    File.Delete(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc" + ".rdlc");
                }
                catch (Exception)
                { }
            }
        }
        
        /// <summary>
        /// Looks up the POS ID registered for this computer name, fetches that POS's system
        /// variables for the "000" group, and takes the trimmed value of the rdlc_last_fix_name
        /// row. When no row matches, rdlcLastFixName keeps its current value.
        /// </summary>
        private void ReSetFixName()
        {
            SYSSystemBll bll = new SYSSystemBll();
            string posId = bll.GetMachinePosId(SysEnvironment.ComputerName);
            DataTable dt = bll.GetSystemData("000", posId);
            // The filter is a DataTable.Select expression over sys_var_id; only the first matching
            // row is used.
            DataRow[] drs = dt.Select(" sys_var_id = '" + SIString.TryStr("rdlc_last_fix_name") + "'");
            if (drs.Length > 0)
            {
                rdlcLastFixName = SIString.TryStr(drs[0]["sys_var_value"]).Trim();
            }

        }

        /// <summary>
        /// Rebuilds the embedded CommRdlc template for the current column list. Five collections
        /// are emptied: the field list, body row cells, header row cells, table columns and sum row
        /// cells. They are then refilled in step, starting with a row-number column, so the Nth
        /// body, header, width and sum entries always describe the same table column. Each
        /// printable data column also gets a dataset Field. The result is saved to a timestamped
        /// file under Rdlc, and the method returns true.
        /// </summary>
        private bool CreatesubRdlc()
        {
           
            // The template is parsed from the embedded resource, so each call starts from the same
            // unmodified XML.
            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.IO.MemoryStream stream = new System.IO.MemoryStream(Properties.Resources.CommRdlc);
            xmlDoc.Load(stream);
            stream.Close();

            //1修改subrpttableheader中列名和格式
            System.Xml.XmlNode node = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(11).ChildNodes.Item(0).ChildNodes.Item(0);
            // All node lookups in this method use fixed child positions, so they depend on the
            // exact element order inside the CommRdlc resource. Adding, removing or reordering
            // elements there, or adding comments or whitespace nodes before them, would point
            // these paths at the wrong nodes.
            node.RemoveAll();

            System.Xml.XmlNode bodynode = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(4).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0);
            // Cleared body cells are replaced first by the row-number cell, which shows
            // =RowNumber(Nothing) and is centered.
            bodynode.RemoveAll();
            //添加序号列
            CreatecolNode(bodynode, xmlDoc, "colRow", GlobalFormatType.String);

            //添加中文列头
            System.Xml.XmlNode headnode = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(6).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0);
            // The header for the row-number column is the literal text 行号, held in a textbox named
            // "headheadrow".
            headnode.RemoveAll();
            //添加头列
            CreateheadNode(headnode, xmlDoc, "headrow", "行号");

            //添加列宽
            System.Xml.XmlNode widenode = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(7);
            // The row-number column gets a fixed 1.25cm width; data column widths are appended
            // after it in the loop.
            widenode.RemoveAll();
            //添加列宽
            CreatewideNode(widenode, xmlDoc, "1.25cm");

            //添加合计行
            System.Xml.XmlNode sumnode = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(9).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(0);
            // The first sum-row cell shows "合计:" under the row-number column and is named
            // "sum合计0", so it cannot clash with the data columns' sum cell names.
            sumnode.RemoveAll();
            //添加合计列
            CreatesumcolNode(sumnode, xmlDoc, "合计", "0", GlobalFormatType.String);

            #region 判断是否存在合计，如果存在，则添加最后一列合计
            // The scan stops at the first column marked IsSum; entries that are not DataColumnParm
            // are ignored.
            bool isSumExists = false;
            foreach (object _obj in _printModel.ListColumn)
            {
                DataColumnParm _parm = _obj as DataColumnParm;
                if (_parm != null && _parm.IsSum)
                {
                    isSumExists = true;
                    break;
                }
            }
            System.Xml.XmlNode lastsumcolnode = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(13).ChildNodes.Item(1).ChildNodes.Item(0).ChildNodes.Item(9).ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item(1).ChildNodes.Item(0);
            // The fixed-position node in the sum row gets "false" when at least one column sums
            // and "true" when none does.
            if (isSumExists)
            {
                lastsumcolnode.InnerText = "false";
            }
            else
            {
                lastsumcolnode.InnerText = "true";
            }
            #endregion 

            // Counts printed data columns from 0 and is appended to each sum cell name, so blank
            // sum cells stay unique. For example, non-summed columns at positions 0 and 2 become
            // "sum0" and "sum2", and a summed column qty at position 1 becomes "sumqty1".
            int dataFieldNum = 0;
            //设置报表列
            foreach (object _obj in _printModel.ListColumn)
            {
                DataColumnParm _parm = _obj as DataColumnParm;
                // Columns with a null or empty name are skipped entirely and do not advance
                // dataFieldNum.
                if (_parm != null && !string.IsNullOrEmpty(_parm.ColumnName))
                {
                    //自动判断价格、成本权限
                    if (!GOper.OperId.Trim().Equals("1001"))
                    {
                        // Every operator except ID "1001" is checked against one character of
                        // GOper.PriceRight: 零售价 and 会员价 use position 0, 总成本价 position 1, 零售毛利
                        // position 2, 配送价 position 3 and 会员积分价 position 4. Any character other
                        // than "1" hides the column. PriceRight must be long enough for the
                        // position read, or Substring throws.
                        switch (_parm.PriceGrant)
                        {
                            case PriceGrantType.零售价:
                                if (!GOper.PriceRight.Substring(0, 1).Equals("1"))
                                {
                                    // This clears IsPrint on the shared DataColumnParm object in
                                    // the model's list, so the change persists after this form.
                                    // The code here only ever turns printing off, never back on.
                                    _parm.IsPrint = false;
                                }
                                break;
                            case PriceGrantType.会员价:
                                if (!GOper.PriceRight.Substring(0, 1).Equals("1"))
                                {
                                    _parm.IsPrint = false;
                                }
                                break;
                            case PriceGrantType.总成本价:
                                if (!GOper.PriceRight.Substring(1, 1).Equals("1"))
                                {
                                    _parm.IsPrint = false;
                                }
                                break;
                            case PriceGrantType.零售毛利:
                                if (!GOper.PriceRight.Substring(2, 1).Equals("1"))
                                {
                                    _parm.IsPrint = false;
                                }
                                break;
                            case PriceGrantType.配送价:
                                if (!GOper.PriceRight.Substring(3, 1).Equals("1"))
                                {
                                    _parm.IsPrint = false;
                                }
                                break;
                            case PriceGrantType.会员积分价:
                                if (!GOper.PriceRight.Substring(4, 1).Equals("1"))
                                {
                                    _parm.IsPrint = false;
                                }
                                break;
                        }
                    }

                    // Only printable columns produce any XML, so hidden columns leave no field,
                    // cell, header, width or sum entry.
                    if (_parm.IsPrint)
                    {
                        // The dataset field goes into the field list node, not the table; its name
                        // and data field are both the column name.
                        CreateDBFNode(node, xmlDoc, _parm.ColumnName, _parm.GlobalFormat);

                        //判断控件，是checkbox还是复选框，是复选框要做特征处理，调用专门创建checkbox的函数

                        if (_parm.ColumnCtl == ColumnControl.CheckEdt)
                        {
                            // Checkbox columns render as an image cell that switches between two
                            // bitmaps instead of a text cell.
                            CreatecolNodeForCheckbox(bodynode, xmlDoc, _parm.ColumnName, _parm.GlobalFormat);
                        }
                        else if (_parm.ColumnCtl == ColumnControl.ComBbox)
                        {
                            // The lookup table used to translate stored codes into display names
                            // is fetched through GPubClass, keyed by the column name.
                            CreatecolNodeForCombBox(bodynode, xmlDoc, _parm.ColumnName, _parm.GlobalFormat, GPubClass.GetComboTableData(GPubClass.GetTabelName(_parm.ColumnName), _parm.ColumnName));
                        }
                        else
                        {
                            CreatecolNode(bodynode, xmlDoc, _parm.ColumnName, _parm.GlobalFormat);
                        }
                        // The header shows HeadText as given, so it may be plain text or an
                        // expression.
                        CreateheadNode(headnode, xmlDoc, _parm.ColumnName, _parm.HeadText);
                        // The width is divided by 37.8, rounded to two decimals and cut to at most
                        // four characters before "cm" is added. For example, 100 gives 2.6455,
                        // then "2.65cm"; 400 gives 10.582, then 10.58, cut to "10.5cm"; 378 gives
                        // exactly "10cm".
                        string strwidth = Math.Round((_parm.Width / 37.8), 2).ToString();
                        CreatewideNode(widenode, xmlDoc, (strwidth.Length >= 4 ? strwidth.Substring(0, 4) : strwidth) + "cm");
                        // Every printed column gets a sum-row cell so the sum row keeps one cell
                        // per table column. Non-summed columns get an empty-named cell that shows
                        // nothing.
                        if (_parm.IsSum)
                        {
                            CreatesumcolNode(sumnode, xmlDoc, _parm.ColumnName, dataFieldNum.ToString(), _parm.GlobalFormat);
                        }
                        else
                        {
                            CreatesumcolNode(sumnode, xmlDoc, string.Empty, dataFieldNum.ToString(), _parm.GlobalFormat);
                        }
                        dataFieldNum++;
                    }
                }
            }
            // The millisecond timestamp keeps repeated or overlapping prints by the same operator
            // from writing to the same subreport file.
            _prefixReportFileName = GOper.OperId + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // The folder is created when missing, because XmlDocument.Save would fail on a path
            // whose directory does not exist.
            if (!System.IO.Directory.Exists(Application.StartupPath + "/Rdlc/"))
            {
                System.IO.Directory.CreateDirectory(Application.StartupPath + "/Rdlc/");
            }
            // Saved under the name the Load handler reads back and later deletes.
            xmlDoc.Save(Application.StartupPath + "/Rdlc/" + _prefixReportFileName + _printModel.TemplateName + rdlcLastFixName + "CommRdlc" + ".rdlc");

            return true;
        }
        #endregion
        #region LoadPageSize
        /// <summary>
        /// Copies the suffixed (or else the base) template, with PageHeight and PageWidth set from the report model,
        /// into a per-operator file for frmsheet templates. Other templates return at once, and the
        /// return value is always true.
        /// </summary>
        protected bool LoadPageSize()
        {
            // An exception from the template-name test is swallowed, and the method then goes on
            // to the page-size copy.
            try
        	{	        		
                if (_printModel.TemplateName.ToLower().IndexOf("frmsheet") < 0)
                {
                    return true;
                }
        	}
        	catch (System.Exception)
        	{}
            // Paper width and height from the model are written out in centimetres.
            double _pagewidth = _printModel.PaperWidth;
            double _pageheight = _printModel.PaperHeight;
            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // The suffixed resource is tried first and the base template is used when it is
            // missing, as in the Load handler.
            object _obj = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName + rdlcLastFixName);
            // Same resource fallback as in the Load handler, so the page-size copy is based on the
            // same definition that would otherwise be loaded.
            if (_obj == null)
            {
                _obj = Properties.Resources.ResourceManager.GetObject(_printModel.TemplateName);
            }
            // When neither resource exists, nothing is written, and Load later reports the missing
            // template itself.
            if (_obj == null)
            {
                return true;
            }
            System.IO.MemoryStream stream = new System.IO.MemoryStream((byte[])_obj);
            xmlDoc.Load(stream);
            stream.Close();

            System.Xml.XmlNodeList nodelist = xmlDoc.ChildNodes;
            // Only direct children of the top-level element named "report" (any case) are changed,
            // and only the first such element is handled.
            foreach (System.Xml.XmlNode _node in nodelist)
            {
                if (_node.Name.ToLower() == "report")
                {
                    System.Xml.XmlNodeList _sonlist = _node.ChildNodes;
                    foreach (System.Xml.XmlNode _snode in _sonlist)
                    {
                        if (_snode.Name.ToLower() == "pageheight")
                        {
                            // Formatted with "#0.00" before "cm" is added, e.g. 29.7 gives
                            // "29.70cm" and 21 gives "21.00cm".
                            _snode.InnerText = _pageheight.ToString("#0.00") + "cm";
                        }
                        else if (_snode.Name.ToLower() == "pagewidth")
                        {
                            _snode.InnerText = _pagewidth.ToString("#0.00") + "cm";
                        }
                    }
                    break;
                }
            }
            if (!System.IO.Directory.Exists(Application.StartupPath + "/Rdlc/"))
            {
                System.IO.Directory.CreateDirectory(Application.StartupPath + "/Rdlc/");
            }
            // This name, operator ID plus template name plus suffix, must match the one the Load
            // handler opens and deletes.
            xmlDoc.Save(Application.StartupPath + "/Rdlc/" + GOper.OperId + _printModel.TemplateName + rdlcLastFixName + ".rdlc");

            return true;
        }
        #endregion
        #region 生成每一列
        //生成每个dbf的字段
        protected void CreateDBFNode(System.Xml.XmlNode parentNode, System.Xml.XmlDocument xmlDoc, string colName, GlobalFormatType colType)
        {
            // Appends a dataset Field whose Name and DataField both equal the column name, plus a
            // designer TypeName chosen from the format type.
            XmlAttribute newAttribute = null;
            // New elements take the document element's namespace URI so they land in the same RDL
            // namespace as the template; otherwise the report processor would not recognise them.
            System.Xml.XmlNode dfnode = parentNode.AppendChild(xmlDoc.CreateElement("Field", xmlDoc.DocumentElement.NamespaceURI));
            newAttribute = xmlDoc.CreateAttribute("Name");
            newAttribute.Value = colName;
            dfnode.Attributes.Append(newAttribute);
            System.Xml.XmlNode dffields = xmlDoc.CreateElement("DataField", xmlDoc.DocumentElement.NamespaceURI);
            dffields.InnerText = colName;
            dfnode.AppendChild(dffields);
            // TypeName belongs to the report designer namespace under the rd prefix, not the RDL
            // namespace.
            System.Xml.XmlNode nodetype = xmlDoc.CreateElement("rd", "TypeName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");

            // Amoumt, Price, Number, Percent and Rate get "System.Int32", Date and Datetime get
            // "System.DateTime", and every other format gets "System.String".
            if (colType == GlobalFormatType.Amoumt || colType == GlobalFormatType.Price || colType == GlobalFormatType.Number || colType == GlobalFormatType.Percent || colType == GlobalFormatType.Rate)
            {
                nodetype.InnerText = "System.Int32";
            }
            else if (colType == GlobalFormatType.Date || colType == GlobalFormatType.Datetime)
            {
                nodetype.InnerText = "System.DateTime";
            }
            else
            {
                nodetype.InnerText = "System.String";
            }
            dfnode.AppendChild(nodetype);
        }

        //创建列宽
        protected void CreatewideNode(System.Xml.XmlNode parentnode, System.Xml.XmlDocument xmlDoc, string colwidth)
        {
            // Appends one TableColumn with the given width text; its order among siblings decides
            // which table column it sizes.
            System.Xml.XmlNode newnode = parentnode.AppendChild(xmlDoc.CreateElement("TableColumn", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode wide1node = xmlDoc.CreateElement("Width", xmlDoc.DocumentElement.NamespaceURI);
            wide1node.InnerText = colwidth;
            newnode.AppendChild(wide1node);
        }

        //创建一个列，响应的列不现实
        protected void CreatehidNode(System.Xml.XmlNode parentnode, System.Xml.XmlDocument xmlDoc)
        {
            // Appends a Visibility element whose Hidden child is "true" under the given node.
            System.Xml.XmlNode newnode = parentnode.AppendChild(xmlDoc.CreateElement("Visibility", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode wide1node = xmlDoc.CreateElement("Hidden", xmlDoc.DocumentElement.NamespaceURI);
            wide1node.InnerText = "true";
            newnode.AppendChild(wide1node);
        }

        //创建复杂列头，列头可以是任何表达式
        protected void CreateheadNode(System.Xml.XmlNode parentnode, System.Xml.XmlDocument xmlDoc, string colname, string colvalue)
        {
            XmlAttribute newAttribute = null;
            // Builds a header TableCell holding one Textbox named "head" plus the column name,
            // styled bold (700), centered, aligned to the bottom, with 2pt padding and CanGrow
            // set.
            System.Xml.XmlNode newnode = parentnode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode repnode = newnode.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode txtnode = repnode.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            newAttribute = xmlDoc.CreateAttribute("Name");
            newAttribute.Value = "head" + colname;
            txtnode.Attributes.Append(newAttribute);

            System.Xml.XmlNode defnamenode = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            defnamenode.InnerText = "head" + colname;
            txtnode.AppendChild(defnamenode);

            //添加style样式
            //背景色
            //边框设置，粗体
            //设置字体，黑体
            //水平垂直居中，靠下
            //设置内边距3
            System.Xml.XmlNode stylenode = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode BackgroundColornode = xmlDoc.CreateElement("BackgroundColor", xmlDoc.DocumentElement.NamespaceURI);
            BackgroundColornode.InnerText = "White";
            stylenode.AppendChild(BackgroundColornode);

            System.Xml.XmlNode borderStylenode = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode borderStyledefnode = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            borderStyledefnode.InnerText = "Solid";
            borderStylenode.AppendChild(borderStyledefnode);
            stylenode.AppendChild(borderStylenode);

            System.Xml.XmlNode fontFamilynode = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            fontFamilynode.InnerText = "宋体";
            stylenode.AppendChild(fontFamilynode);

            System.Xml.XmlNode fontWeightnode = xmlDoc.CreateElement("FontWeight", xmlDoc.DocumentElement.NamespaceURI);
            fontWeightnode.InnerText = "700";
            stylenode.AppendChild(fontWeightnode);

            System.Xml.XmlNode textAlignnode = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            textAlignnode.InnerText = "Center";
            stylenode.AppendChild(textAlignnode);

            System.Xml.XmlNode verticalAlignnode = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            verticalAlignnode.InnerText = "Bottom";
            stylenode.AppendChild(verticalAlignnode);

            System.Xml.XmlNode paddingleftnode = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            paddingleftnode.InnerText = "2pt";
            stylenode.AppendChild(paddingleftnode);

            System.Xml.XmlNode paddingrightnode = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            paddingrightnode.InnerText = "2pt";
            stylenode.AppendChild(paddingrightnode);

            System.Xml.XmlNode paddingtopnode = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            paddingtopnode.InnerText = "2pt";
            stylenode.AppendChild(paddingtopnode);

            System.Xml.XmlNode paddingbottomnode = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            paddingbottomnode.InnerText = "2pt";
            stylenode.AppendChild(paddingbottomnode);
            txtnode.AppendChild(stylenode);

            System.Xml.XmlNode cangrownode = xmlDoc.CreateElement("CanGrow", xmlDoc.DocumentElement.NamespaceURI);
            cangrownode.InnerText = "true";
            txtnode.AppendChild(cangrownode);

            System.Xml.XmlNode valuenode = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            valuenode.InnerText = colvalue;
            txtnode.AppendChild(valuenode);

        }

        //创建列
        protected void CreatecolNode(System.Xml.XmlNode parentNode, System.Xml.XmlDocument xmlDoc, string colName, GlobalFormatType colType)
        {
            XmlAttribute newAttribute = null;
            // Builds a body TableCell with a Textbox named after the column. The colRow column is
            // centered and shows the row number; any other column shows its field value.
            System.Xml.XmlNode newnode = parentNode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode repnode = newnode.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode txtnode = repnode.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            newAttribute = xmlDoc.CreateAttribute("Name");
            newAttribute.Value = colName;
            txtnode.Attributes.Append(newAttribute);

            System.Xml.XmlNode defnamenode = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            defnamenode.InnerText = colName;
            txtnode.AppendChild(defnamenode);

            //添加style样式
            System.Xml.XmlNode stylenode = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            System.Xml.XmlNode borderStylenode = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode borderStyledefnode = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            borderStyledefnode.InnerText = "Solid";
            borderStylenode.AppendChild(borderStyledefnode);
            stylenode.AppendChild(borderStylenode);

            System.Xml.XmlNode fontFamilynode = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            fontFamilynode.InnerText = "宋体";
            stylenode.AppendChild(fontFamilynode);

            // colRow is the row-number column added first by CreatesubRdlc; only it gets this
            // early center alignment.
            if (colName.Trim() == "colRow")
            {
                System.Xml.XmlNode textAlignnode = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                textAlignnode.InnerText = "Center";
                stylenode.AppendChild(textAlignnode);
            }
            System.Xml.XmlNode fortnode = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode textAlignnode2 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            // Date and Datetime center the value, numeric formats right-align it, and String and
            // unknown formats give an empty format.
            switch (colType)
            {
                case GlobalFormatType.Date:
                    fortnode.InnerText = GVar.DateFormat;
                    textAlignnode2.InnerText = "Center";
                    break;
                case GlobalFormatType.Datetime:
                    fortnode.InnerText = GVar.DateTimeFormat;
                    textAlignnode2.InnerText = "Center";
                    break;
                case GlobalFormatType.Amoumt:
                    fortnode.InnerText = GVar.AmountFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Percent:
                    fortnode.InnerText = "0.00%";
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Rate:
                    fortnode.InnerText = GVar.RateFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Price:
                    fortnode.InnerText = GVar.PriceFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Number:
                    fortnode.InnerText = GVar.NumberFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.String:
                    fortnode.InnerText = string.Empty;
                    textAlignnode2.InnerText = "Left";
                    break;
                default:
                    fortnode.InnerText = string.Empty;
                    textAlignnode2.InnerText = "General";
                    break;
            }

            // Format and its TextAlign are appended together, and only when the format text is
            // non-empty. So String columns, unknown formats and any empty GVar format get neither
            // node, and colRow never gets them.
            if (!string.IsNullOrEmpty(fortnode.InnerText) && colName.Trim() != "colRow")
            {
                stylenode.AppendChild(fortnode);
                stylenode.AppendChild(textAlignnode2);
            }
            System.Xml.XmlNode verticalAlignnode = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            verticalAlignnode.InnerText = "Middle";
            stylenode.AppendChild(verticalAlignnode);

            System.Xml.XmlNode paddingleftnode = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            paddingleftnode.InnerText = "2pt";
            stylenode.AppendChild(paddingleftnode);

            System.Xml.XmlNode paddingrightnode = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            paddingrightnode.InnerText = "2pt";
            stylenode.AppendChild(paddingrightnode);

            System.Xml.XmlNode paddingtopnode = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            paddingtopnode.InnerText = "2pt";
            stylenode.AppendChild(paddingtopnode);

            System.Xml.XmlNode paddingbottomnode = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            paddingbottomnode.InnerText = "2pt";
            stylenode.AppendChild(paddingbottomnode);
            txtnode.AppendChild(stylenode);
            System.Xml.XmlNode cangrownode = xmlDoc.CreateElement("CanShrink", xmlDoc.DocumentElement.NamespaceURI);
            cangrownode.InnerText = "true";
            txtnode.AppendChild(cangrownode);

            System.Xml.XmlNode valuenode = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            if (colName.Trim() != "colRow")
            {
                // item_stock is shown as text: a stored "0" prints 是 and "1" prints 否; other
                // values give Switch's empty result.
                if (colName.Trim() == "item_stock")
                {
                    valuenode.InnerText = "=Switch(Fields!item_stock.Value = \"0\",\"是\",Fields!item_stock.Value = \"1\",\"否\")";
                }
                else
                {
                    // Every other column prints its raw field value through an expression built
                    // from the column name, so the name must be a valid RDL field identifier.
                    valuenode.InnerText = "=Fields!" + colName + ".Value";
                }
                
               
            }
            else
            {
                // RowNumber(Nothing) numbers rows across the whole data region, starting at 1.
                valuenode.InnerText = "=RowNumber(Nothing)";
            }
            txtnode.AppendChild(valuenode);
        }

        /// <summary>  
        /// 生成checkbox列特殊处理
        /// </summary>  
        /// <param name="parentNode"></param>  
        /// <param name="xmlDoc"></param>  
        /// <param name="colName"></param>  
        /// <param name="colType"></param>
        protected void CreatecolNodeForCheckbox(System.Xml.XmlNode parentNode, System.Xml.XmlDocument xmlDoc, string colName, GlobalFormatType colType)
        {
            // Builds a body cell holding an external Image named after the column instead of a
            // Textbox; the picture is chosen per row from two bitmaps on disk.
            XmlAttribute newAttribute = null;
            System.Xml.XmlNode newnode = parentNode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode repnode = newnode.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));

            //创建image节点
            System.Xml.XmlNode txtnode = repnode.AppendChild(xmlDoc.CreateElement("Image", xmlDoc.DocumentElement.NamespaceURI));


                newAttribute = xmlDoc.CreateAttribute("Name");
                newAttribute.Value = colName;
                txtnode.Attributes.Append(newAttribute);
            

            System.Xml.XmlNode defnamebodynode = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");

                defnamebodynode.InnerText = colName;
            
            txtnode.AppendChild(defnamebodynode);

            System.Xml.XmlNode mailbodynode = xmlDoc.CreateElement("Source", xmlDoc.DocumentElement.NamespaceURI);
            // External source means Value must resolve to a URL or path, which is why the Load
            // handler enables external images.
            mailbodynode.InnerText = "External";
            txtnode.AppendChild(mailbodynode);
            //添加style样式
            System.Xml.XmlNode stylebodynode = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            System.Xml.XmlNode borderStylebodynode = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode borderStyledefbodynode = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            borderStyledefbodynode.InnerText = "Solid";
            borderStylebodynode.AppendChild(borderStyledefbodynode);
            stylebodynode.AppendChild(borderStylebodynode);

            System.Xml.XmlNode fontFamilybodynode = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            fontFamilybodynode.InnerText = "宋体";
            stylebodynode.AppendChild(fontFamilybodynode);

            if (colName.Trim() == "colRow")
            {
                System.Xml.XmlNode textAlignbodynode = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                textAlignbodynode.InnerText = "Center";
                stylebodynode.AppendChild(textAlignbodynode);
            }
            System.Xml.XmlNode fortbodynode = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode textAlignbodynode2 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            // The Format node here is never given text, so neither it nor the TextAlign node is
            // appended.
            if (fortbodynode.InnerText != string.Empty && colName.Trim() != "colRow")
            {
                stylebodynode.AppendChild(fortbodynode);
                stylebodynode.AppendChild(textAlignbodynode2);
            }
            System.Xml.XmlNode paddingleftbodynode = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            paddingleftbodynode.InnerText = "2pt";
            stylebodynode.AppendChild(paddingleftbodynode);

            System.Xml.XmlNode paddingtopbodynode = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            paddingtopbodynode.InnerText = "2pt";
            stylebodynode.AppendChild(paddingtopbodynode);

            System.Xml.XmlNode paddingbottombodynode = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            paddingbottombodynode.InnerText = "2pt";
            stylebodynode.AppendChild(paddingbottombodynode);
            txtnode.AppendChild(stylebodynode);

            //处理图片
            //新建checkbox对应的磁盘图片

            try
            {
                // Both bitmaps are rewritten from resources on each call; a failure is swallowed,
                // and the image cells then point at whatever files already exist.
                System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Rdlc\\");
                Properties.Resources.discheckbox.Save(Application.StartupPath + "\\Rdlc\\discheckbox.bmp");
                Properties.Resources.checkbox.Save(Application.StartupPath + "\\Rdlc\\checkbox.bmp");
            }
            catch
            {
            }

            System.Xml.XmlNode valuenode = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            valuenode.InnerText = "=IIf(Fields!" + colName + ".Value=\"1\",\"file:///" + Application.StartupPath + "\\Rdlc\\checkbox.bmp\",\"file:///" + Application.StartupPath +"\\Rdlc\\discheckbox.bmp\")";
            txtnode.AppendChild(valuenode);
        }


        /// <summary>  
        /// 生成combbox列特殊处理
        /// </summary>  
        /// <param name="parentNode"></param>  
        /// <param name="xmlDoc"></param>  
        /// <param name="colName"></param>  
        /// <param name="colType"></param>
        protected void CreatecolNodeForCombBox(System.Xml.XmlNode parentNode, System.Xml.XmlDocument xmlDoc, string colName, GlobalFormatType colType,DataTable combBoxData)
        {
            // Same layout and formatting rules as CreatecolNode, but the value translates stored
            // codes into names through a Switch expression built from the lookup table.
            XmlAttribute newAttribute = null;
            System.Xml.XmlNode newnode = parentNode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode repnode = newnode.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode txtnode = repnode.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            newAttribute = xmlDoc.CreateAttribute("Name");
            newAttribute.Value = colName;
            txtnode.Attributes.Append(newAttribute);

            System.Xml.XmlNode defnamenode = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            defnamenode.InnerText = colName;
            txtnode.AppendChild(defnamenode);

            //添加style样式
            System.Xml.XmlNode stylenode = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            System.Xml.XmlNode borderStylenode = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode borderStyledefnode = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            borderStyledefnode.InnerText = "Solid";
            borderStylenode.AppendChild(borderStyledefnode);
            stylenode.AppendChild(borderStylenode);

            System.Xml.XmlNode fontFamilynode = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            fontFamilynode.InnerText = "宋体";
            stylenode.AppendChild(fontFamilynode);

            if (colName.Trim() == "colRow")
            {
                System.Xml.XmlNode textAlignnode = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                textAlignnode.InnerText = "Center";
                stylenode.AppendChild(textAlignnode);
            }
            System.Xml.XmlNode fortnode = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode textAlignnode2 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
            switch (colType)
            {
                case GlobalFormatType.Date:
                    fortnode.InnerText = GVar.DateFormat;
                    textAlignnode2.InnerText = "Center";
                    break;
                case GlobalFormatType.Datetime:
                    fortnode.InnerText = GVar.DateTimeFormat;
                    textAlignnode2.InnerText = "Center";
                    break;
                case GlobalFormatType.Amoumt:
                    fortnode.InnerText = GVar.AmountFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Percent:
                    fortnode.InnerText = "0.00%";
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Rate:
                    fortnode.InnerText = GVar.RateFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Price:
                    fortnode.InnerText = GVar.PriceFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.Number:
                    fortnode.InnerText = GVar.NumberFormat;
                    textAlignnode2.InnerText = "Right";
                    break;
                case GlobalFormatType.String:
                    fortnode.InnerText = string.Empty;
                    textAlignnode2.InnerText = "Left";
                    break;
                default:
                    fortnode.InnerText = string.Empty;
                    textAlignnode2.InnerText = "General";
                    break;
            }

            if (!string.IsNullOrEmpty(fortnode.InnerText) && colName.Trim() != "colRow")
            {
                stylenode.AppendChild(fortnode);
                stylenode.AppendChild(textAlignnode2);
            }
            System.Xml.XmlNode verticalAlignnode = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            verticalAlignnode.InnerText = "Middle";
            stylenode.AppendChild(verticalAlignnode);

            System.Xml.XmlNode paddingleftnode = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            paddingleftnode.InnerText = "2pt";
            stylenode.AppendChild(paddingleftnode);

            System.Xml.XmlNode paddingrightnode = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            paddingrightnode.InnerText = "2pt";
            stylenode.AppendChild(paddingrightnode);

            System.Xml.XmlNode paddingtopnode = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            paddingtopnode.InnerText = "2pt";
            stylenode.AppendChild(paddingtopnode);

            System.Xml.XmlNode paddingbottomnode = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            paddingbottomnode.InnerText = "2pt";
            stylenode.AppendChild(paddingbottomnode);
            txtnode.AppendChild(stylenode);
            System.Xml.XmlNode cangrownode = xmlDoc.CreateElement("CanShrink", xmlDoc.DocumentElement.NamespaceURI);
            cangrownode.InnerText = "true";
            txtnode.AppendChild(cangrownode);

            System.Xml.XmlNode valuenode = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            if (colName.Trim() != "colRow")
            {
                // An empty lookup table gives an empty expression, in which case the cell falls
                // back to the raw field value.
                string theCombBoxExprissFieldsVal = getCombBoxField(colName,combBoxData);
                if (theCombBoxExprissFieldsVal.Trim() != "")
                {
                    valuenode.InnerText = theCombBoxExprissFieldsVal;
                }
                else
                {
                    valuenode.InnerText = "=Fields!" + colName + ".Value";
                }
               


            }
            else
            {
                valuenode.InnerText = "=RowNumber(Nothing)";
            }
            txtnode.AppendChild(valuenode);
        }

        //创建合计列
        protected void CreatesumcolNode(System.Xml.XmlNode parentnode, System.Xml.XmlDocument xmlDoc, string colname, string autono, GlobalFormatType colType)
        {
            // Builds a bold sum-row cell named "sum" plus the column name plus the position
            // number. "合计" becomes a centered "合计:" label, an empty name gives a blank cell, and
            // any other name sums that field.
            XmlAttribute newAttribute = null;
            System.Xml.XmlNode newnode = parentnode.AppendChild(xmlDoc.CreateElement("TableCell", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode repnode = newnode.AppendChild(xmlDoc.CreateElement("ReportItems", xmlDoc.DocumentElement.NamespaceURI));
            System.Xml.XmlNode txtnode = repnode.AppendChild(xmlDoc.CreateElement("Textbox", xmlDoc.DocumentElement.NamespaceURI));
            newAttribute = xmlDoc.CreateAttribute("Name");
            newAttribute.Value = "sum" + colname + autono;
            txtnode.Attributes.Append(newAttribute);

            System.Xml.XmlNode defnamenode = xmlDoc.CreateElement("rd", "DefaultName", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            defnamenode.InnerText = "sum" + colname + autono;
            txtnode.AppendChild(defnamenode);

            //添加style样式
            System.Xml.XmlNode stylenode = xmlDoc.CreateElement("Style", xmlDoc.DocumentElement.NamespaceURI);

            System.Xml.XmlNode borderStylenode = xmlDoc.CreateElement("BorderStyle", xmlDoc.DocumentElement.NamespaceURI);
            System.Xml.XmlNode borderStyledefnode = xmlDoc.CreateElement("Default", xmlDoc.DocumentElement.NamespaceURI);
            borderStyledefnode.InnerText = "Solid";
            borderStylenode.AppendChild(borderStyledefnode);
            stylenode.AppendChild(borderStylenode);

            System.Xml.XmlNode fontFamilynode = xmlDoc.CreateElement("FontFamily", xmlDoc.DocumentElement.NamespaceURI);
            fontFamilynode.InnerText = "宋体";
            stylenode.AppendChild(fontFamilynode);

            System.Xml.XmlNode fontWtnode = xmlDoc.CreateElement("FontWeight", xmlDoc.DocumentElement.NamespaceURI);
            fontWtnode.InnerText = "700";
            stylenode.AppendChild(fontWtnode);

            if (colname == "合计")
            {
                System.Xml.XmlNode textAlignnode = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                textAlignnode.InnerText = "Center";
                stylenode.AppendChild(textAlignnode);
            }

            // Format and alignment apply only to real summed columns; here String and unknown
            // formats give an empty format, so no format or alignment nodes are added.
            if (colname != "" && colname != "合计")
            {
                System.Xml.XmlNode fortnode = xmlDoc.CreateElement("Format", xmlDoc.DocumentElement.NamespaceURI);
                System.Xml.XmlNode textAlignnode2 = xmlDoc.CreateElement("TextAlign", xmlDoc.DocumentElement.NamespaceURI);
                switch (colType)
                {
                    case GlobalFormatType.Date:
                        fortnode.InnerText = GVar.DateFormat;
                        textAlignnode2.InnerText = "Center";
                        break;
                    case GlobalFormatType.Datetime:
                        fortnode.InnerText = GVar.DateTimeFormat;
                        textAlignnode2.InnerText = "Center";
                        break;
                    case GlobalFormatType.Amoumt:
                        fortnode.InnerText = GVar.AmountFormat;
                        textAlignnode2.InnerText = "Right";
                        break;
                    case GlobalFormatType.Percent:
                        fortnode.InnerText = "0.00%";
                        textAlignnode2.InnerText = "Right";
                        break;
                    case GlobalFormatType.Rate:
                        fortnode.InnerText = GVar.RateFormat;
                        textAlignnode2.InnerText = "Right";
                        break;
                    case GlobalFormatType.Price:
                        fortnode.InnerText = GVar.PriceFormat;
                        textAlignnode2.InnerText = "Right";
                        break;
                    case GlobalFormatType.Number:
                        fortnode.InnerText = GVar.NumberFormat;
                        textAlignnode2.InnerText = "Right";
                        break;
                    case GlobalFormatType.String:
                    default:
                        fortnode.InnerText = string.Empty;
                        textAlignnode2.InnerText = "Left";
                        break;
                }

                if (!string.IsNullOrEmpty(fortnode.InnerText))
                {
                    stylenode.AppendChild(fortnode);
                    stylenode.AppendChild(textAlignnode2);
                }
            }

            System.Xml.XmlNode verticalAlignnode = xmlDoc.CreateElement("VerticalAlign", xmlDoc.DocumentElement.NamespaceURI);
            verticalAlignnode.InnerText = "Middle";
            stylenode.AppendChild(verticalAlignnode);

            System.Xml.XmlNode paddingleftnode = xmlDoc.CreateElement("PaddingLeft", xmlDoc.DocumentElement.NamespaceURI);
            paddingleftnode.InnerText = "2pt";
            stylenode.AppendChild(paddingleftnode);

            System.Xml.XmlNode paddingrightnode = xmlDoc.CreateElement("PaddingRight", xmlDoc.DocumentElement.NamespaceURI);
            paddingrightnode.InnerText = "2pt";
            stylenode.AppendChild(paddingrightnode);

            System.Xml.XmlNode paddingtopnode = xmlDoc.CreateElement("PaddingTop", xmlDoc.DocumentElement.NamespaceURI);
            paddingtopnode.InnerText = "2pt";
            stylenode.AppendChild(paddingtopnode);

            System.Xml.XmlNode paddingbottomnode = xmlDoc.CreateElement("PaddingBottom", xmlDoc.DocumentElement.NamespaceURI);
            paddingbottomnode.InnerText = "2pt";
            stylenode.AppendChild(paddingbottomnode);
            txtnode.AppendChild(stylenode);
            System.Xml.XmlNode cangrownode = xmlDoc.CreateElement("CanGrow", xmlDoc.DocumentElement.NamespaceURI);
            cangrownode.InnerText = "true";
            txtnode.AppendChild(cangrownode);

            System.Xml.XmlNode valuenode = xmlDoc.CreateElement("Value", xmlDoc.DocumentElement.NamespaceURI);
            // With an empty column name, the Value element is appended with no text, so the cell
            // prints blank.
            if (colname != "")
            {
                if (colname != "合计")
                {
                    // Sums the named field over the subreport's dataset; the field must be numeric
                    // for the sum to work.
                    valuenode.InnerText = "=Sum(Fields!" + colname + ".Value)";
                }
                else
                {
                    valuenode.InnerText = colname + ":";
                }
            }

            txtnode.AppendChild(valuenode);
        }
        #endregion
        /// <summary>
        /// Runs for each subreport instance the viewer processes and supplies the model's data
        /// under the dataset name "ReportDB", which the generated subreport definition has to use.
        /// </summary>
        private void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e)
        {
            DataTable dt = _printModel.DataSource;
            object obj = _printModel.ObjData;
            // A DataTable takes precedence over ObjData; when both are null no data source is
            // added.
            if ((dt != null))
            {

                ReportDataSource source1 = new ReportDataSource("ReportDB", dt);
                e.DataSources.Add(source1);
            }
            else if (obj != null)
            {
                ReportDataSource source1 = new ReportDataSource("ReportDB", obj);
                e.DataSources.Add(source1);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Demo mode blocks printing here, matching the hidden export button set in the
            // constructor.
            if (LockInfo.IsDemo)
            {
                MessageBox.Show("演示版不能打印！", AppInfo.AppName);
                return;
            }
            // Opens the viewer's own print dialog, since the toolbar print button is turned off in
            // the designer.
            RvPrint.PrintDialog();
        }


        #region 根据combbox控件的类型-数据集生成对应之case语句(每一列的combbox中的数据是restore_revert  restore_revert中是col1,col2)
        /// <summary>
        /// 生成和combbox控件的列名有关的常见case语句，为 =Switch(Fields!col_name1.Value="数据集的col1",数据集的col2,...)类似语句
        /// </summary>
        /// <param name="colName">列名</param>
        /// <param name="combBoxData">combbox数据集（restore_revert）</param>
        /// <returns></returns>
        private string getCombBoxField(string colName, DataTable combBoxData)
        {
            // Builds a Switch expression with one condition/result pair per lookup row, e.g. rows
            // (A, Open) and (B, Closed) for column status give =Switch(Fields!status.Value =
            // "A","Open",Fields!status.Value = "B","Closed"). Returns an empty string when the
            // table has no rows.
            string fileds = "";
            if (combBoxData.Rows.Count > 0)
            {
                fileds =  "=Switch(";
               foreach (DataRow dr in combBoxData.Rows)
               {
                   // Each row must have a column named colName and one named colName plus "_name";
                   // values are inserted as quoted string literals.
                   fileds += "Fields!"+colName+".Value = \""+dr[colName]+"\",\""+dr[colName+"_name"]+"\""+",";
               }
               // Drops the trailing comma left by the last pair before the closing parenthesis is
               // added.
               fileds = fileds.Substring(0, fileds.Length - 1);
               fileds += ")";
            }
            return fileds;
        }

        #endregion

        private void RvPrint_RenderingBegin(object sender, CancelEventArgs e)
        {
            // Shows the overlay over this form while the viewer renders, passing 125 and true
            // through as given.
            cmd.ShowOpaqueLayer(this, 125, true);
        }

        private void RvPrint_RenderingComplete(object sender, Microsoft.Reporting.WinForms.RenderingCompleteEventArgs e)
        {
            // Removes the overlay once rendering finishes, pairing with the RenderingBegin
            // handler.
            cmd.HideOpaqueLayer();
        }

    }
}
