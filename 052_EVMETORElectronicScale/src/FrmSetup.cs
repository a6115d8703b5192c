/*
 * A setup dialog that records which server, branch and POS machine the program uses, persisting
 * them to Application.xml beside the executable. The connect button trims and tests the typed
 * address, then InitDbConnect loads every branch and every POS row from the server into cbbBranch
 * and _posData. Selecting a branch filters _posData into cbbPOS, and the optional filter panel
 * refines that list by key, bind state and sort order. OK only saves when the address still equals
 * _strConn, the last address that connected, and both a branch and a POS are chosen. At startup
 * InitStartData reads the saved file back into GParam.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.ElectronicScale.UI;
using System.Xml;
using System.IO;
using System.Text;

namespace EVMETOR.ElectronicScale
{
    public partial class FrmSetup : Form
    {
        #region 变量

        /// <summary>
        /// Last server address that connected successfully, with its trailing slash. Being static,
        /// it is shared by every FrmSetup opened in the same process.
        /// </summary>
        private static string _strConn = string.Empty;

        /// <summary>
        /// Full POS list for all branches from the last successful connect; null after a failed
        /// one, which makes branch changes revert instead of rebinding.
        /// </summary>
        private DataTable _posData;

        public bool IsSave;
        public bool _isReset;
        private string _defaultHttp = string.Empty;

        /// <summary>
        /// Branch whose POS list is currently bound to cbbPOS; empty means none yet, which also
        /// suppresses the "no POS in branch" message for the first binding.
        /// </summary>
        private string _curBranch = string.Empty;

        #endregion 变量

        #region 构造方法

        public FrmSetup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// With isReset, the saved ServerUrl is loaded into the address box so the user can
        /// reconnect to it; a missing node or unreadable file leaves the box empty.
        /// </summary>
        public FrmSetup(bool isReset)
        {
            InitializeComponent();
           _isReset = isReset;

           if (isReset && File.Exists(Application.StartupPath + "\\Application.xml"))
           {
               try
               {
                   var xmlDoc = new XmlDocument();
                   xmlDoc.XmlResolver = null;
                   xmlDoc.Load(Application.StartupPath + "\\Application.xml");
                   var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                   var node = xmlDoc.SelectSingleNode("applicationConfig/ServerUrl", nsmgr);
                   _defaultHttp = node != null ? node.InnerText : string.Empty;
               }
               catch (Exception)
               {
                   _defaultHttp = string.Empty;
               }
               txtServerUrl.Text = _defaultHttp;
           }
        }

        #endregion 构造方法

        #region 方法

        /// <summary>初始化</summary>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            txtServerUrl.PlaceholderText = "请输入网址";
        }

        /// <summary>窗体激活事件
        /// </summary>
        private void FrmInitData_Activated(object sender, EventArgs e)
        {
            txtServerUrl.ImeMode = ImeMode.Close;
            txtServerUrl.Focus();
        }

        #region 公共方法

        /// <summary>获取连接地址
        /// </summary>
        public static string GetServerUrl()
        {
            return GetApplicationXmlInfo("applicationConfig/ServerUrl");
        }

        /// <summary>获取机构编码
        /// </summary>
        public static string GetBranchNo()
        {
            return GetApplicationXmlInfo("applicationConfig/BranchNo");
        }

        /// <summary>获取电子秤编码
        /// </summary>
        public string GetPosId()
        {
            return GetApplicationXmlInfo("applicationConfig/PosId");
        }

        /// <summary>根据key获取app配置
        /// </summary>
        public static string GetApplicationXmlInfo(string node)
        {
            // Reads the file afresh on every call, so GetServerUrl, GetBranchNo and GetPosId each
            // load it once. A missing file, missing node or any load error all give "", so callers
            // cannot tell them apart.
            if (!File.Exists(Application.StartupPath + "\\Application.xml"))
            {
                return "";
            }
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Application.StartupPath + "\\Application.xml");
                var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                var strValue = xmlDoc.SelectSingleNode(node, nsmgr);
                if (strValue != null)
                {
                    return strValue.InnerText;
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        /// <summary>保存POS模块的基础数据
        /// </summary>
        private void SaveInitData()
        {
            // Rewrites the whole file; its root and child names match the paths read by
            // GetApplicationXmlInfo, so the three values saved here are the ones InitStartData
            // reads back.
            var file = Application.StartupPath + "\\Application.xml";
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            var writerCfg = new XmlTextWriter(file, Encoding.Default) { Formatting = Formatting.Indented, Indentation = 4 };

            writerCfg.WriteStartDocument();
            writerCfg.WriteStartElement("applicationConfig");

            writerCfg.WriteStartElement("ServerUrl");
            writerCfg.WriteValue(txtServerUrl.Text.ToString().Trim());
            writerCfg.WriteEndElement();

            writerCfg.WriteStartElement("BranchNo");
            // SelectedValue is written as is; btnOk_Click has already rejected an empty branch or
            // POS before calling this.
            writerCfg.WriteValue(cbbBranch.SelectedValue);
            writerCfg.WriteEndElement();

            writerCfg.WriteStartElement("PosId");
            writerCfg.WriteValue(cbbPOS.SelectedValue);
            writerCfg.WriteEndElement();

            writerCfg.WriteEndElement();
            writerCfg.WriteEndDocument();
            writerCfg.Flush();
            writerCfg.Close();
        }

        /// <summary>初始化数据库连接
        /// </summary>
        private bool InitDbConnect(bool isRefresh)
        {
            // The typed address is published before the server is contacted, even if the
            // connection then fails.
            GParam.ServerUrl = txtServerUrl.Text.Trim();
            try
            {
                bool success = GParam.ServerBll.TestConnection();
                // On a plain failed test only the two lists are unbound; _posData and the enabled
                // states stay as they were.
                if (!success)
                {
                    MessageBox.Show("无法连接到服务器", GParam.AppTitle);
                    cbbBranch.DataSource = null;
                    cbbPOS.DataSource = null;
                    return false;
                }

                if (isRefresh)
                {
                    // Indexes are captured before the lists are rebound, with -1 treated as 0, so
                    // they can be restored when reconnecting to the same address.
                    var branchSelectedIndex = cbbBranch.SelectedIndex == -1 ? 0 : cbbBranch.SelectedIndex;
                    var posSelectedIndex = cbbPOS.SelectedIndex == -1 ? 0 : cbbPOS.SelectedIndex;

                    _posData = GParam.ServerBll.GetPosList();
                    cbbPOS.Enabled = true;
                    cbbPOS.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Cleared so the branch selected after rebinding is not taken for the current
                    // one and cbbPOS is rebuilt from the new _posData.
                    _curBranch = string.Empty;
                    cbbBranch.DisplayMember = "branch_name";
                    cbbBranch.ValueMember = "branch_no";
                    DataTable dt = GParam.ServerBll.GetBranchList();
                    dt = DataTableTools.OrderBy(dt, "branch_no asc");
                    cbbBranch.DataSource = dt;
                    cbbBranch.Enabled = true;
                    cbbBranch.DropDownStyle = ComboBoxStyle.DropDownList;


                    // Earlier positions are kept only when the address equals the last one that
                    // connected; a new address starts from the first branch and POS.
                    if (_strConn == txtServerUrl.Text.Trim())
                    {
                        if (cbbBranch.Items.Count > 0)
                            cbbBranch.SelectedIndex = branchSelectedIndex;
                        if (cbbPOS.Items.Count > 0)
                            cbbPOS.SelectedIndex = posSelectedIndex;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception leaves both lists empty and disabled and drops _posData, so later
                // branch changes do nothing until a connect succeeds.
                _posData = null;
                cbbPOS.Enabled = false;
                cbbPOS.DropDownStyle = ComboBoxStyle.DropDownList;
                _curBranch = string.Empty;
                cbbBranch.DisplayMember = "branch_name";
                cbbBranch.ValueMember = "branch_no";
                cbbBranch.DataSource = null;
                cbbBranch.Enabled = false;
                cbbBranch.DropDownStyle = ComboBoxStyle.DropDownList;

                MessageBox.Show("连接失败!无法连接服务器：\n" + ex.Message, GParam.AppTitle);
                return false;
            }
        }

        /// <summary>机构改变后，POS机显示对应机构下的POS机
        /// </summary>
        private void cbbBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when the branch list is rebound, since the binding moves the selection.
            if (cbbBranch.SelectedItem == null)
            {
                return;
            }
            var branchNo = SIString.TryStr((cbbBranch.SelectedItem as DataRowView)["branch_no"]).Trim();
            // Returning here also ends the reentrant call caused by resetting SelectedValue to
            // _curBranch below.
            if (_curBranch == branchNo)
            {
                return;
            }
            if (_posData == null)
            {
                if (!string.IsNullOrEmpty(_curBranch))
                {
                    cbbBranch.SelectedValue = _curBranch;
                }
                return;
            }
            var dataView = _posData.DefaultView;
            // The filter is set on _posData's shared DefaultView and stays on it; ToTable below
            // copies only the matching rows into a new table.
            dataView.RowFilter = " branch_no  = '" + branchNo + "'";
            // A branch without POS rows is refused and the previous branch reselected, unless no
            // branch was bound before, in which case the empty list is bound.
            if (dataView.Count == 0 && _curBranch != string.Empty)
            {
                MessageBox.Show("分店[" + branchNo + "]下还未存在登记POS机号！\r\n请到[" + GParam.AppTitle + " -> 零售管理 -> 登记POS机]登记该分店下的POS机！\r\n获取最新信息需要点击连接按钮。", GParam.AppTitle);
                if (!string.IsNullOrEmpty(_curBranch))
                {
                    cbbBranch.SelectedValue = _curBranch;
                }
                return;
            }
            cbbPOS.DisplayMember = "pos_desc";
            cbbPOS.ValueMember = "pos_id";
            cbbPOS.DataSource = dataView.ToTable();
            cbbPOS.Enabled = true;
            cbbPOS.DropDownStyle = ComboBoxStyle.DropDownList;

            _curBranch = branchNo;

            // With the filter panel open, this call closes it and rebinds the branch's full list,
            // so an old filter never applies to a new branch.
            if (plFilter.Visible)
            {
                lklPosFilter_LinkClicked(null, null);
            }
        }

        #endregion 方法

        #region 选择电子秤、机构及初始化数据库操作

        /// <summary>连接数据库事件
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            string strUrl = txtServerUrl.Text.Trim();
            if (string.IsNullOrEmpty(strUrl))
            {
                MessageBox.Show("输入服务器地址为空！\r\n请到[" + GParam.AppTitle + "-> 系统管理 -> 前台安装]获取该地址！", GParam.AppTitle);
                return;
            }
            int lastSplitIndex = -1;
            int connSplitIndex = -1;
            int lastSplitIndex2 = -1;

            lastSplitIndex = strUrl.LastIndexOf(':');
            if (lastSplitIndex > -1)
            {
                connSplitIndex = strUrl.IndexOf('/', lastSplitIndex);
                if (connSplitIndex > -1)
                {
                     lastSplitIndex2 = strUrl.IndexOf('/', connSplitIndex+1);
                }
            }
            if (lastSplitIndex2 > -1)
            {
                strUrl = strUrl.Substring(0, lastSplitIndex2 + 1);
                txtServerUrl.Text = strUrl;
            }

            // The connect call runs on the UI thread; the button is disabled meanwhile and
            // re-enabled whatever the outcome.
            btnTest.Enabled = false;
            if (InitDbConnect(true))
            {
                MessageBox.Show("连接成功！");
                btnOk.Enabled = true;
                if (!strUrl.EndsWith("/"))
                {
                    strUrl += "/";
                    txtServerUrl.Text = strUrl;
                }
                _strConn = txtServerUrl.Text.Trim();
            }
            btnTest.Enabled = true;
        }

        /// <summary>确定修改
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtServerUrl.Text))
                {
                    MessageBox.Show("输入服务器地址为空！\r\n请到[" + GParam.AppTitle + "-> 系统管理 -> 前台安装]获取该地址！", GParam.AppTitle);
                    return;
                }
                // Prevents saving a branch and POS loaded from one server under a different,
                // untested address.
                if (txtServerUrl.Text.Trim() != _strConn)
                {
                    MessageBox.Show("服务器地址已更改，请先点击连接按钮！", GParam.AppTitle);
                    return;
                }
                //保存配置文件
                GParam.ServerUrl = txtServerUrl.Text.Trim();
                string branchNo = SIString.TryStr(cbbBranch.SelectedValue).Trim();
                string posId = SIString.TryStr(cbbPOS.SelectedValue).Trim();

                if (string.IsNullOrEmpty(branchNo))
                {
                    MessageBox.Show("POS机的隶属分店不能为空，请先连接后选择当前分店！\r\n注：获取最新信息需要点击连接按钮。", GParam.AppTitle);
                    return;
                }

                if (string.IsNullOrEmpty(posId))
                {
                    MessageBox.Show("POS机不能为空，请先连接后选择当前POS机！\r\n请到[" + GParam.AppTitle + " -> 零售管理 -> 登记POS机]登记该POS机！", GParam.AppTitle);
                    return;
                }

                SaveInitData();
                
                // Setting DialogResult closes the form when it was shown modally.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败，错误信息: \r\n" + ex.Message, GParam.AppTitle);
            }
        }

        /// <summary>取消修改
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void lklPosFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // btnOk and btnCancel are anchored to the bottom, so growing the form by 50 pixels
            // moves them down and uncovers plFilter, which sits where they were; closing reverses
            // this.
            if (!plFilter.Visible)
            {
                lklPosFilter.Text = "重置";
                Height = Height + 50;
                plMain.Height = plMain.Height + 50;
            }
            else
            {
                lklPosFilter.Text = "筛选";
                Height = Height - 50;
                plMain.Height = plMain.Height - 50;
            }

            txtKey.Text = "POS编码";
            // Visibility is toggled before the resets below, so FilterPosList calls raised by
            // their change events already see the new state.
            plFilter.Visible = !plFilter.Visible;
            cbbBind.SelectedIndex = 0;
            ckbAsc.Checked = ckbDesc.Checked = false;

            // Closing the panel rebinds the branch's full list, sorted by pos_id descending.
            if (!plFilter.Visible)
            {
                FilterPosList();
            }
        }

        private void ckbAsc_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbAsc.Checked)
            {
                // The two sort boxes act as a pair: checking one unchecks the other, whose own
                // handler then filters again.
                ckbDesc.Checked = false;
            }
            FilterPosList();
        }

        private void ckbDesc_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbDesc.Checked)
            {
                ckbAsc.Checked = false;
            }
            FilterPosList();
        }

        private void txtKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires before the pressed character is added, so the text is read once
            // this keystroke has been applied.
            BeginInvoke(new MethodInvoker(() =>
            {
                // An empty key does not refilter, so clearing the box leaves the last filtered
                // list in place.
                string strKey = txtKey.Text.Trim();
                if (string.IsNullOrEmpty(strKey))
                {
                    return;
                }
                FilterPosList();
            }));
        }

        private void txtKey_Enter(object sender, EventArgs e)
        {
            // Tag holds the placeholder text shown in the box; it is cleared on entry and restored
            // on leaving when nothing was typed.
            if (txtKey.Text.Trim() == txtKey.Tag.ToString())
            {
                txtKey.Text = "";
            }
        }

        private void txtKey_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtKey.Text))
            {
                txtKey.Text = txtKey.Tag.ToString();
            }
        }

        private void cbbBind_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterPosList();
        }

        //过滤出pos机
        private void FilterPosList()
        {
            // Without a selected branch there is nothing to filter, and the list stays as it is.
            object sItem = cbbBranch.SelectedItem;
            if (sItem == null)
            {
                return;
            }
            string branch = SIString.TryStr((sItem as DataRowView)["branch_no"]).Trim();
            DataTable dt = _posData;
            if (plFilter.Visible)
            {
                // With the panel open and no POS data, cbbPOS keeps its current list.
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    return;
                }

                // The placeholder counts as no key. Example: branch "01", key "12", bind index 2
                // and ascending give the filter " branch_no  = '01' and pos_id like '%12%' and
                // pos_mac <> ''" ordered by " pos_id asc".
                string key = txtKey.Text.Trim().Equals(txtKey.Tag.ToString()) ? "" : txtKey.Text.Trim();
                bool asc = ckbAsc.Checked;
                bool desc = ckbDesc.Checked;
                int bindState = cbbBind.SelectedIndex;
                var strWhere = " branch_no  = '" + branch + "'";
                var orderWhere = string.Empty;
                if (!string.IsNullOrWhiteSpace(key))
                {
                    // Single quotes in the key are doubled so the text stays inside the string
                    // literal of the row filter.
                    strWhere += string.Format(" and pos_id like '%{0}%'", key.Replace("'", "''"));
                }
                // Index 0 of cbbBind means no bind condition; 1 keeps rows with an empty pos_mac,
                // 2 keeps rows with a non-empty one.
                if (bindState > 0)
                {
                    if (bindState == 1)
                        strWhere += " and pos_mac = ''";
                    else
                        strWhere += " and pos_mac <> ''";
                }
                if (asc)
                {
                    orderWhere = " pos_id asc";
                }
                else if (desc)
                {
                    orderWhere = " pos_id desc";
                }
                dt = DataTableTools.WhereThenOrderBy(dt, strWhere.ToString(), orderWhere.ToString());
            }
            else
            {
                dt = DataTableTools.WhereThenOrderBy(dt, " branch_no  = '" + branch + "'", "pos_id desc");
            }
            cbbPOS.DisplayMember = "pos_desc";
            cbbPOS.ValueMember = "pos_id";
            cbbPOS.DataSource = dt;
            cbbPOS.Enabled = true;
            cbbPOS.DropDownStyle = ComboBoxStyle.DropDownList;
            // The first row of the result is selected so a POS is always chosen when any row
            // matches.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                cbbPOS.SelectedValue = SIString.TryStr(dt.Rows[0]["pos_id"]);
            }
            _curBranch = branch;
        }
        #endregion

        /// <summary>
        /// 启动时读取 Application.xml 中的数据
        /// </summary>
        public bool InitStartData()
        {
            // Returns false, meaning setup is still needed, when the file is missing or any of the
            // address, branch or POS values is empty.
            var strPath = System.IO.Path.Combine(Application.StartupPath, "Application.xml");
            //检测是否需要初始化数据
            if (!File.Exists(strPath))
            {
                return false;
            }
            string url = GetServerUrl();
            string branchNo = GetBranchNo();
            string posId = GetPosId();
            if (string.IsNullOrEmpty(url)
                || string.IsNullOrEmpty(branchNo)
                || string.IsNullOrEmpty(posId))
            {
                return false;
            }
            GParam.ServerUrl = url;
            GParam.BranchNo = branchNo;
            GParam.PosId = posId;
            GParam.POS_ID = posId;

            //获取stockNo
            try
            {
                // A failed store lookup is ignored: StockNo keeps its previous value and the
                // method still returns true.
                var stockNo = GParam.ServerBll.GetStore(posId);
                GParam.StockNo = stockNo;
            }
            catch (Exception)
            {
            }
            return true;
        }
    }
}
