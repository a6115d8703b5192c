/*
 * Edits the service's setup settings and writes them to the XML file at AppSetting.ConfigFile, and
 * to the chosen SQL Server database when member conversion is set. On load, the product list is
 * filled from AppSetting.DicProducts, then GetSetting copies the saved values into the controls,
 * and only after that is the product selection handler attached. Saving runs CheckInput first,
 * which also opens a test connection. It then writes each setting through AppSetting.SaveSetting
 * and patches the ServiceAddress element directly. Last, it adds or removes the three Togo member
 * parameters in a table chosen from the product name. The member type combo box is filled by
 * LoadMemberTypeData, from a table picked by database name, product name and head office or branch
 * mode.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVMETOR.Core.Utils;
using Castle.Windsor;
using Castle.Windsor.Installer;
using EVMETOR.Core.Data;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;

namespace EVMETOR.DeliveryService
{
    public partial class InitSetting : Form
    {
        /// <summary>
        /// Holds the DbName value read by GetSetting. The product selection handler declares its
        /// own local with the same name, so it never changes this field.
        /// </summary>
        string dbName = string.Empty;

        #region 保险板相关变量声明
        /// <summary>
        /// These three values come from the config file in GetSetting and are written back
        /// unchanged in btnSave_Click. No control on this form edits them, so saving keeps whatever
        /// the file already held.
        /// </summary>
        string bdSource = "";
        string bdSecret = "";
        string bdBindBranchUrl = "";
        #endregion
        public InitSetting()
        {
            // The position is set after InitializeComponent because the designer sets
            // CenterParent. Setting it later makes CenterScreen the value that applies.
            InitializeComponent();

            // 设置开始位置在桌面居中
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Finds the selected product's database name by walking AppSetting.DicProducts in order
        /// and counting up to SelectedIndex. This only works because InitSetting_Load adds the
        /// combo items in the same order.
        /// </summary>
        private void combSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = -1;
            int select_index = combSelect.SelectedIndex;
            // The product name is stored on AppSetting at once, because btnSave_Click and
            // LoadMemberTypeData read AppSetting.ProductName, not the combo box.
            AppSetting.ProductName = combSelect.Text;
            foreach (var item in AppSetting.DicProducts)
            {
                i++;
                if (select_index == i)
                {
                    // Each product entry's Value array holds the display name at index 0 (added to
                    // the combo in InitSetting_Load) and the database name at index 1. For
                    // example, choosing the third item puts the third entry's Value[1] into
                    // txtDBName.
                    string dbName = item.Value[1];
                    // One database name is shortened to another before it is shown, so that exact
                    // value is never written into txtDBName.
                    if (dbName == "issrestv6.5")
                    {
                        dbName = "issrestv6";
                    }
                    txtDBName.Text = dbName;
                    break;
                }
            }

            // Three cases set the mode radio buttons. Products of the first kind can only run as a
            // branch, so head office is disabled. Products in the long list can only run as head
            // office. All others enable both buttons and default to head office.
            if (combSelect.Text.ToLower().Contains("美食广场"))
            {
                rdbMul.Enabled = false;
                rdbMul.Checked = false;
                rdbSingle.Checked = true;
            }
            else if (combSelect.Text.ToLower().Contains("eShop小牛6") || combSelect.Text.ToLower().Contains("考拉") || combSelect.Text.ToLower().Contains("eshop") || combSelect.Text.ToLower().Contains("小象称重") || combSelect.Text.ToLower().Contains("秤心管家") || combSelect.Text.ToLower().Contains("商云") || combSelect.Text.ToLower().Contains("烘焙") || combSelect.Text.ToLower().Contains("商慧") || combSelect.Text.ToLower().Contains("商锐") || combSelect.Text.ToLower().Contains("e店通"))
            {
                rdbSingle.Enabled = false;
                rdbSingle.Checked = false;
                rdbMul.Checked = true;
            }
            else
            {
                rdbSingle.Enabled = true;
                rdbMul.Enabled = true;
                rdbMul.Checked = true;
                rdbSingle.Checked = false;
            }
        }

        /// <summary>
        /// chkMT is hidden, so the user can only tick the other two platforms. A saved "MT" in
        /// Connect can still check it through GetSetting.
        /// </summary>
        private void InitSetting_Load(object sender, EventArgs e)
        {
            chkMT.Visible = false;
            foreach (var item in AppSetting.DicProducts)
            {
                var items = item.Value;
                combSelect.Items.Add(items[0]);
            }
            // GetSetting runs before the handler below is attached. Its assignment to
            // combSelect.Text therefore does not run combSelect_SelectedIndexChanged, which would
            // overwrite the saved DbName with the product default.
            GetSetting();
            combSelect.SelectedIndexChanged += new EventHandler(combSelect_SelectedIndexChanged);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Steps run in a fixed order: a product/database mismatch check, full input validation
        /// with a live connection test, a warning for port 8080, config file writes, the
        /// ServiceAddress XML patch, and finally the database member parameters.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // If the product name contains this text and the database name contains "branch",
            // saving stops before any validation or write.
            if (AppSetting.ProductName.Contains("商云") && txtDBName.Text.Contains("branch"))
            {
                MessageBox.Show("您好，您选择的是总部请填写总部数据库名称！！");
                return;
            }
            if (!CheckInput())
            {
                return;
            }

            //提示禁用端口
            if (txtIpPort.Text.Equals("8080"))
            {
                MessageBoxButtons messButton1 = MessageBoxButtons.OKCancel;

                if (MessageBox.Show("此端口比较敏感会导致互联网禁用次端口而收不到数据，是否继续？", "提示", messButton1) != DialogResult.OK)
                    return;
            }

            // Builds the Connect value from the checked platforms, each followed by a comma. The
            // trailing comma is then trimmed. For example, ELM and CD checked gives "ELM,CD," and
            // then "ELM,CD". GetSetting later reads this back with case-insensitive Contains
            // checks.
            string mt = string.Empty;
            if (chkMT.Checked)
                mt += "MT,";
            if (chkELM.Checked)
                mt += "ELM,";
            if (chkCD.Checked)
                mt += "CD,";

            mt = mt.TrimEnd(",".ToArray());

            // 保存配置文件
            AppSetting.SaveSetting("DbServer", txtDBserver.Text.Trim());
            AppSetting.SaveSetting("DbName", txtDBName.Text.Trim());
            // DbType is "1" for head office (rdbMul) and "0" for branch. GetSetting treats any
            // value other than "0" as head office.
            AppSetting.SaveSetting("DbType", this.rdbMul.Checked ? "1" : "0");
            AppSetting.SaveSetting("DbUser", this.txtUser.Text.Trim());
            AppSetting.SaveSetting("DbPwd", this.txtPwd.Text.Trim());
            AppSetting.SaveSetting("Connect", mt);
            AppSetting.SaveSetting("Product", combSelect.Text);

            // 会员转化
            if (this.cbMember.Checked)
            {
                AppSetting.SaveSetting("Member", cbMember.Checked ? "Y" : "N");
                AppSetting.SaveSetting("MemberType", this.cmbMemberType.SelectedValue == null ? "" : this.cmbMemberType.SelectedValue.ToString());
                AppSetting.SaveSetting("MemberYear", this.txtMemberYear.Text.ToString());
            }
            else
            {
                AppSetting.SaveSetting("Member", cbMember.Checked ? "Y" : "N");
                AppSetting.SaveSetting("MemberType", this.cmbMemberType.SelectedValue == null ? "" : this.cmbMemberType.SelectedValue.ToString());
                AppSetting.SaveSetting("MemberYear", this.txtMemberYear.Text.ToString());
            }
            // 设置进程名
            AppSetting.SaveSetting("TakeawayHostServerName", "EVMETOR_TakeawayHost_" + txtDBName.Text.Trim());
            AppSetting.SaveSetting("Version", "4.0.0.1");

            #region 保险板保存
            AppSetting.SaveSetting("BD_Source", bdSource);
            AppSetting.SaveSetting("BD_Secret", bdSecret);
            AppSetting.SaveSetting("BD_BindBranchUrl", bdBindBranchUrl);
            #endregion

            // The file is loaded again here, after the SaveSetting calls above, so that adding the
            // ip and port attributes keeps the values those calls wrote. If ServiceAddress is
            // missing it is created under the root. SetAttributeValue adds or replaces each
            // attribute.
            XDocument xDoc = XDocument.Load(AppSetting.ConfigFile);

            //服务器ip和端口port
            XElement x1 = xDoc.Root.Element("ServiceAddress");
            if (x1 == null)
            {
                x1 = new XElement("ServiceAddress");
                xDoc.Root.Add(x1);
            }
            x1.SetAttributeValue("ip", this.txtIp.Text.Trim());
            x1.SetAttributeValue("port", this.txtIpPort.Text.Trim());

            xDoc.Save(AppSetting.ConfigFile);

            // 增加连接数据库会员
            var helper = new MsSqlHelper(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O",
                                        this.txtDBserver.Text.Trim(), this.txtDBName.Text.Trim(),
                                        this.txtUser.Text.Trim(), this.txtPwd.Text.Trim()));

            // When conversion is on, the three Togo_ rows are deleted and then inserted again in
            // one batch, so each key ends up with exactly one row. The values are passed as
            // parameters, not spliced into the SQL.
            if (this.cbMember.Checked)
            {
                string sql = string.Empty;
                DbParameter[] parameters = new DbParameter[]
                {
                    new SqlParameter("@memberFlag", cbMember.Checked ? "Y" : "N"),
                    new SqlParameter("@memberType", this.cmbMemberType.SelectedValue == null ? "" : this.cmbMemberType.SelectedValue.ToString()),
                    new SqlParameter("@memberLimit", this.txtMemberYear.Text.ToString())
                };

                // Products matching this list keep their parameters in t_sys_system. All other
                // products use selrofen_sys_parameter, with different column names.
                if (AppSetting.ProductName.ToLower().Contains("eShop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重") || AppSetting.ProductName.ToLower().Contains("秤心管家") || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐") || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10"))
                {
                    sql += "delete t_sys_system where sys_var_id in('Togo_Change_Member');";
                    sql += "delete t_sys_system where sys_var_id in('Togo_Member_Type');";
                    sql += "delete t_sys_system where sys_var_id in('Togo_Member_Limit');";
                    sql += "insert into t_sys_system(sys_var_id,sys_var_value,sys_var_name)values('Togo_Change_Member',@memberFlag,'外卖会员设置');";
                    sql += "insert into t_sys_system(sys_var_id,sys_var_value,sys_var_name)values('Togo_Member_Type',@memberType,'外卖会员设置');";
                    sql += "insert into t_sys_system(sys_var_id,sys_var_value,sys_var_name)values('Togo_Member_Limit',@memberLimit,'外卖会员设置');";
                }
                else
                {
                    sql += "delete selrofen_sys_parameter where vch_parameter in('Togo_Change_Member','Togo_Member_Type','Togo_Member_Limit');";
                    sql += "insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)values('Togo_Change_Member',@memberFlag,'外卖会员设置');";
                    sql += "insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)values('Togo_Member_Type',@memberType,'外卖会员设置');";
                    sql += "insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)values('Togo_Member_Limit',@memberLimit,'外卖会员设置');";
                }
                helper.ExecuteNonQuery(sql, CommandType.Text, parameters);
            }
            else
            {
                // When conversion is off, the matching rows are counted first. The delete batch
                // runs only if the count is above zero, so a database without these rows is only
                // read.
                string sql01 = string.Empty;
                string sql02 = string.Empty;
                if (AppSetting.ProductName.ToLower().Contains("eShop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重") || AppSetting.ProductName.ToLower().Contains("秤心管家") || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐") || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10"))
                {
                    sql01 += "select count(1) from t_sys_system where sys_var_id in('Togo_Change_Member','Togo_Member_Type','Togo_Member_Limit');";
                    sql02 += "delete t_sys_system where sys_var_id in('Togo_Change_Member');";
                    sql02 += "delete t_sys_system where sys_var_id in('Togo_Member_Type');";
                    sql02 += "delete t_sys_system where sys_var_id in('Togo_Member_Limit');";
                }
                else
                {
                    sql01 += "select count(1) from selrofen_sys_parameter where vch_parameter in('Togo_Change_Member','Togo_Member_Type','Togo_Member_Limit');";
                    sql02 += "delete selrofen_sys_parameter where vch_parameter in('Togo_Change_Member','Togo_Member_Type','Togo_Member_Limit');";
                }
                object deletecount = helper.ExecuteQueryAsSingle(sql01.ToString(), CommandType.Text, null);

                if (deletecount != null && Convert.ToInt32(deletecount) > 0)
                {
                    helper.ExecuteQueryAsSingle(sql02.ToString(), CommandType.Text, null);
                }
            }
            MessageBox.Show("保存成功！");
            // Setting DialogResult to Yes before closing tells a caller using ShowDialog that the
            // settings were saved. The cancel button's designer DialogResult is No.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        /// <returns></returns>
        public bool CheckInput()
        {
            if (string.IsNullOrEmpty(txtIp.Text.Trim()))
            {
                MessageBox.Show("请输入本机ip！");
                txtIp.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtIpPort.Text))
            {
                MessageBox.Show("请输入服务端口!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtIpPort.Focus();
                return false;
            }
            int v = 0;
            // The port must parse as an int, so text such as "80a" is rejected and the text is
            // selected for retyping.
            if (!int.TryParse(txtIpPort.Text.Trim(), out v))
            {
                MessageBox.Show("服务端口只能输入数字!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtIpPort.Focus();
                txtIpPort.SelectAll();
                return false;
            }

            string dbname = txtDBName.Text.Trim();
            if (dbname == string.Empty)
            {
                MessageBox.Show("请输入连接数据库名称！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDBName.Focus();
                return false;
            }
            string server = txtDBserver.Text.Trim();
            if (server == string.Empty)
            {
                MessageBox.Show("请输入连接数据库地址！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDBserver.Focus();
                return false;
            }
            string user = txtUser.Text.Trim();
            if (user == string.Empty)
            {
                MessageBox.Show("请输入数据库登陆用户！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUser.Focus();
                return false;
            }
            // At least one platform must be ticked. The focus goes to the database address box,
            // not to a check box.
            if (!chkCD.Checked && !chkELM.Checked && !chkMT.Checked)
            {
                MessageBox.Show("请至少勾选一个对接平台！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDBserver.Focus();
                return false;
            }
            // The member year is optional. When given, it must parse as an int and be at most two
            // characters long. For example, "5" and "10" pass, but "100" fails the length check.
            if (!string.IsNullOrEmpty(txtMemberYear.Text.Trim()))
            {
                int yearCard = 0;
                if (!int.TryParse(this.txtMemberYear.Text.Trim(), out yearCard))
                {
                    MessageBox.Show("会员年限必须为数字！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMemberYear.Focus();
                    return false;
                }
                if (this.txtMemberYear.Text.Trim().Length > 2)
                {
                    MessageBox.Show("会员年限必须为两位数字！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMemberYear.Focus();
                    return false;
                }
            }
            string pwd = txtPwd.Text.Trim();
            string sqlconnection = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O",
                                        server, dbname, user, pwd);
            try
            {
                new MsSqlHelper(sqlconnection).ExecuteQueryAsSingle("select 12", CommandType.Text, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reuses the full validation, so this button shows its success message only after the test
        /// query has run.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (this.CheckInput())
            {
                MessageBox.Show("连接成功！");
            }
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        private void GetSetting()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(AppSetting.ConfigFile);

            XmlNode xn = doc.SelectSingleNode("/Configuration/DbServer");
            if (xn != null)
            {
                txtDBserver.Text = xn.InnerText;
            }

            xn = doc.SelectSingleNode("/Configuration/DbName");
            if (xn != null)
            {
                txtDBName.Text = xn.InnerText;
                dbName = xn.InnerText;
            }

            xn = doc.SelectSingleNode("/Configuration/Product");
            if (xn != null)
            {
                // combSelect is a DropDownList, so setting Text selects the item with that text if
                // one exists. The selection handler is not attached yet, so this does not fire it.
                combSelect.Text = xn.InnerText;
            }
            xn = doc.SelectSingleNode("/Configuration/DbUser");
            if (xn != null)
            {
                txtUser.Text = xn.InnerText;
            }

            xn = doc.SelectSingleNode("/Configuration/DbPwd");
            if (xn != null)
            {
                // Every "amp;" in the stored password text is removed before it is shown.
                txtPwd.Text = xn.InnerText.Replace("amp;", "");
            }

            xn = doc.SelectSingleNode("/Configuration/DbType");
            if (xn != null)
            {
                if (xn.InnerText == "0")
                {
                    rdbSingle.Checked = true;
                }
                else
                {
                    rdbMul.Checked = true;
                }
            }

            xn = doc.SelectSingleNode("/Configuration/Connect");
            if (xn != null)
            {
                // Each platform is matched by a case-insensitive substring of Connect. For
                // example, "ELM,CD" checks chkELM and chkCD and clears chkMT.
                if (xn.InnerText.ToLower().Contains("mt"))
                    chkMT.Checked = true;
                else
                    chkMT.Checked = false;
                if (xn.InnerText.ToLower().Contains("elm"))
                    chkELM.Checked = true;
                else
                    chkELM.Checked = false;
                if (xn.InnerText.ToLower().Contains("cd"))
                    chkCD.Checked = true;
                else
                    chkCD.Checked = false;
            }

            XmlNode xn1 = doc.SelectSingleNode("/Configuration/ServiceAddress");
            if (xn1 != null)
            {
                // An empty or missing ip or port attribute falls back to "localhost" and "8090".
                txtIp.Text = xn1.Attributes["ip"] == null || xn1.Attributes["ip"].Value.ToString() == "" ? "localhost" : xn1.Attributes["ip"].Value.ToString();
                txtIpPort.Text = xn1.Attributes["port"] == null || xn1.Attributes["port"].Value.ToString() == "" ? "8090" : xn1.Attributes["port"].Value.ToString();
            }

            // Repeats the product-based disabling from combSelect_SelectedIndexChanged, but only
            // disables a button. It does not change which one is checked, because DbType above has
            // already set that.
            xn = doc.SelectSingleNode("/Configuration/Product");
            if (xn != null)
            {
                if (xn.InnerText.ToLower().Contains("美食广场"))
                {
                    rdbMul.Enabled = false;
                }
                else if (AppSetting.ProductName.ToLower().Contains("eShop小牛6") || xn.InnerText.ToLower().Contains("考拉") || xn.InnerText.ToLower().Contains("eshop") || xn.InnerText.ToLower().Contains("小象称重") || xn.InnerText.ToLower().Contains("秤心管家") || xn.InnerText.ToLower().Contains("商云") || xn.InnerText.ToLower().Contains("烘焙") || xn.InnerText.ToLower().Contains("商慧") || xn.InnerText.ToLower().Contains("商锐") || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10"))
                {
                    rdbSingle.Enabled = false;
                }
                else
                    rdbMul.Enabled = true;
            }

            // 获取配置文件中的会员是否转化
            XmlNode xd = doc.SelectSingleNode("/Configuration/Member");
            // When Member is "Y", this method ticks the box and loads the member types itself,
            // using the database fields just read. SelectedValue is set only after
            // LoadMemberTypeData has bound the DataSource, so the saved type can match a loaded
            // row.
            if (xd != null)
            {
                if (xd.InnerText == "Y")
                {
                    this.cbMember.Checked = true;
                    XmlNode xh = doc.SelectSingleNode("/Configuration/MemberType");
                    string sqlconnection = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O",
                                        this.txtDBserver.Text.Trim(), this.txtDBName.Text.Trim(),
                                        this.txtUser.Text.Trim(), this.txtPwd.Text.Trim());
                    LoadMemberTypeData(sqlconnection, this.txtDBName.Text.Trim(), this.rdbMul.Checked ? 1 : 0);
                    this.cmbMemberType.SelectedValue = xh.InnerText;
                }
            }

            // MemberYear is shown whenever the node exists, even when Member is not "Y".
            XmlNode xdMemberYear = doc.SelectSingleNode("/Configuration/MemberYear");
            if (xdMemberYear != null)
            {
                this.txtMemberYear.Text = xdMemberYear.InnerText;
            }

            xn = doc.SelectSingleNode("/Configuration/BD_Source");
            if (xn != null)
            {
                bdSource = xn.InnerText;
            }
            xn = doc.SelectSingleNode("/Configuration/BD_Secret");
            if (xn != null)
            {
                bdSecret = xn.InnerText;
            }
            xn = doc.SelectSingleNode("/Configuration/BD_BindBranchUrl");
            if (xn != null)
            {
                bdBindBranchUrl = xn.InnerText;
            }
        }

        /// <summary>
        /// Ticking the box first runs CheckInput, including the connection test. If that fails, the
        /// box is unticked again and no types are loaded. Unticking unbinds the type list and
        /// clears the year, so a later save writes an empty MemberType and MemberYear.
        /// </summary>
        private void cbMember_Click(object sender, EventArgs e)
        {
            if (cbMember.Checked)
            {
                if (!CheckInput())
                {
                    this.cbMember.Checked = false;
                    return;
                }
                string sqlconnection = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O",
                                        this.txtDBserver.Text.Trim(), this.txtDBName.Text.Trim(),
                                        this.txtUser.Text.Trim(), this.txtPwd.Text.Trim());
                LoadMemberTypeData(sqlconnection, this.txtDBName.Text.Trim(), this.rdbMul.Checked ? 1 : 0);
            }
            else
            {
                this.cmbMemberType.DataSource = null;
                this.txtMemberYear.Text = "";
            }
        }

        /// <summary>
        /// 加载会员类型
        /// </summary>
        private void LoadMemberTypeData(string sqlconnection, string dbName, int type)
        {
            var helper = new MsSqlHelper(sqlconnection);
            string sql = string.Empty;

            if (dbName.ToLower().Contains("issplazav"))
            {
                sql = string.Format(@"select ch_member_typeno as ch_typeno,vch_member_typename as vch_typename From cyms_m_card_type");
            }
            else if (dbName.ToLower().Contains("isscyms"))
            {
                sql = string.Format(@"SELECT ch_typeno,vch_typename FROM [dbo].[t_hq_m_member_type]");
            }
            else if (AppSetting.ProductName.ToLower().Contains("eShop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("小象称重") || AppSetting.ProductName.ToLower().Contains("秤心管家") || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐") || AppSetting.ProductName.ToLower().Contains("e店通") || AppSetting.ProductName.ToLower().Contains("专卖10"))
            {
                sql = @"  select type_id as ch_typeno,type_name as vch_typename from [dbo].[t_rm_vip_type]";
            }
            else if (type == 1)
            {
                sql = string.Format(@"SELECT ch_typeno,vch_typename FROM [dbo].[t_hq_m_member_type]");
            }
            else
            {
                sql = string.Format(@"SELECT ch_typeno,vch_typename FROM [dbo].[t_m_member_type]");
            }
            DataTable da = helper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
            // DisplayMember and ValueMember are set before DataSource, so the combo box binds to
            // the named columns as soon as the table is attached.
            this.cmbMemberType.DisplayMember = "vch_typename";
            this.cmbMemberType.ValueMember = "ch_typeno";
            this.cmbMemberType.DataSource = da;
        }

        /// <summary>
        /// The designer wires this to chkCD's Click event. Its body is empty, so clicking only
        /// toggles the box.
        /// </summary>
        private void chkBD_Click(object sender, EventArgs e)
        {

        }

        private void lklBDPara_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }
    }
}
