/*
 * Keeps two kinds of links: local branches to online restaurant numbers, and online foods to local
 * dishes. The form also reports and controls a Windows service. On load, CheckCurrentStatus reads
 * an XML config file and ini values into AppSetting and shows the setup and service state, then
 * QueryBranchRelation fills dgvBranch. Entering the dish tab fills cmbBranch with only the
 * branches that have an online number. Its SelectedValue (elm_branchno) is then the key for
 * querying, saving and removing food links. The start, stop and uninstall buttons work only once
 * AppSetting.ConnectionString is set, which CheckCurrentStatus does when the settings check
 * passes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ConfigAction.BLL;
using EVMETOR.DeliveryService;
using EVMETOR.DeliveryService.Services;
using EVMETOR.DeliveryService.Models.ELMModel;
using Newtonsoft.Json;
using System.Text;
using System.Data.SqlClient;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Web;
using System.ServiceProcess;
using EVMETOR.ConfigAction.MT_Form;
using EVMETOR.Core.Web;

namespace EVMETOR.ConfigAction.ELM_Form
{
    public partial class ELM_BaseInfoBinding : Form
    {
        /// <summary>
        /// Assigned only inside CheckCurrentStatus, after the AppSetting values are written; it
        /// stays null when the settings are incomplete or the connection step throws.
        /// </summary>
        private DeliveryService.DeliveryService _dserivce;
        /// <summary>
        /// Data access for branch links, dish links and local dishes, shared by both tabs.
        /// </summary>
        BindingDataService _service = new BindingDataService();
        /// <summary>
        /// Used here only to fetch the online food list for the restaurant chosen in cmbBranch.
        /// </summary>
        ElemServices _elemServices = new ElemServices();
        /// <summary>
        /// Used by btnStart_Click to find the IWebService implementation to install when the
        /// service is not registered.
        /// </summary>
        AppDomainTypeFinder _typeFinder = new AppDomainTypeFinder();
        ElmOrderService _elmService = new ElmOrderService();
        public ELM_BaseInfoBinding()
        {
            InitializeComponent();
            // With automatic columns off, only the designer columns appear, bound through
            // DataPropertyName; extra DataTable columns such as spec or ordermode would otherwise
            // add visible columns.
            dgvFood.AutoGenerateColumns = false;
            dgvBranch.AutoGenerateColumns = false;
            tcMain.SelectedIndexChanged += new EventHandler(tcMain_SelectedIndexChanged);
            dgvFood.CellClick += new DataGridViewCellEventHandler(dgvFood_CellClick);
            dgvFood.RowPrePaint += dgvFood_RowPrePaint;
            dgvBranch.CellClick += new DataGridViewCellEventHandler(dgvBranch_CellClick);
        }

        /// <summary>
        /// Colours a food row red when its local and online sides disagree, and black when they
        /// agree. A row disagrees when the local dish name differs from the online name, or the
        /// online spec differs from the local spec. For example, online "Rice" with spec "" matched
        /// to local "Rice" with spec "" is black. A row with no local dish has an empty
        /// colDishName, so it is red.
        /// </summary>
        private void dgvFood_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Stops here when the event reports a row index outside the current Rows collection,
            // before any row is indexed.
            if (e.RowIndex >= dgvFood.Rows.Count)
                return;

            DataGridViewRow item = dgvFood.Rows[e.RowIndex];
            if (item.Cells["colDishName"].Value.TryStr() != item.Cells["name"].Value.TryStr() || item.Cells["colOnlineSpec"].Value.TryStr() != item.Cells["dishspec"].Value.TryStr())
            {
                item.DefaultCellStyle.ForeColor = Color.Red;
            }
            else
            {
                item.DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Rebuilds the branch combo every time the dish tab is selected. It reads the links again
        /// through _service rather than from dgvBranch, so unsaved edits in the branch grid do not
        /// appear.
        /// </summary>
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tpDishBinding)
            {
                DataTable dt = _service.GetELMBranchRelation();
                // Clone copies only the schema, so temp starts empty and receives just the rows
                // with an online number.
                DataTable temp = dt.Clone();
                temp.Clear();
                foreach (DataRow item in dt.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(item["elm_branchno"].ToString()))
                    {
                        // Puts the branch number before the display name so branches with the same
                        // name can be told apart. For example, branch 001 named Main becomes
                        // "[001]Main".
                        item["vch_company"] = "[" + item["ch_branchno"] + "]" + item["vch_company"];
                        temp.ImportRow(item);
                    }
                }
                // Only rows with a non-blank elm_branchno were imported, so every SelectedValue in
                // the combo is an online restaurant number.
                cmbBranch.DataSource = temp;
            }
        }
        private void btnRefreshBranch_Click(object sender, EventArgs e)
        {
            QueryBranchRelation();
        }
        /// <summary>
        /// Replaces the grid's DataSource with a new table, discarding any unsaved edits in
        /// dgvBranch. It runs on load, on refresh and after a successful save.
        /// </summary>
        public void QueryBranchRelation()
        {
            DataTable dt;
            dt = _service.GetELMBranchRelation();
            dgvBranch.DataSource = dt;
        }
        void ELM_BaseInfoBinding_Load(object sender, EventArgs e)
        {
            // Runs before the grid is filled. If CheckCurrentStatus throws because no config file
            // can be found, QueryBranchRelation is not reached.
            CheckCurrentStatus();
            QueryBranchRelation();
        }
        private void btnSaveBranch_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so the bound DataTable holds the latest typed value
            // before it is checked and saved.
            dgvBranch.EndEdit();
            var dt = dgvBranch.DataSource as DataTable;
            try
            {
                // Collects the non-blank online numbers seen so far. The first repeat stops the
                // save before anything is written. For example, two rows both set to "123" show
                // the message and save nothing. The comparison is exact, so " 123" and "123" count
                // as different.
                ArrayList preRelate = new ArrayList();
                foreach (DataRow item in dt.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(item["elm_branchno"].ToString()))
                    {
                        if (preRelate.Contains(item["elm_branchno"].ToString()))
                        {
                            MessageBox.Show("设置了重复的餐厅ID：" + item["elm_branchno"].ToString() + "，请修改！");
                            return;
                        }
                        preRelate.Add(item["elm_branchno"].ToString());
                    }
                }
                var res = _service.SaveELMBranchRelation(dt);
                if (res)
                {
                    MessageBox.Show("保存成功！");
                    // Reloads the grid from storage after a successful save, which also clears the
                    // RowState changes of the saved table.
                    btnRefreshBranch.PerformClick();
                }
                else
                {
                    MessageBox.Show("保存失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Deletes the stored link for the current row's local branch number. It then blanks
        /// elm_branchno and ordermode in the bound row so the grid matches without a reload.
        /// </summary>
        private void btnRemoveBranch_Click(object sender, EventArgs e)
        {
            dgvBranch.EndEdit();
            if (dgvBranch.CurrentRow == null)
                return;
            var dr = dgvBranch.CurrentRow.DataBoundItem as DataRowView;
            _service.RemoveELMBranchRelation(dr["ch_branchno"].ToString());
            dr["elm_branchno"] = "";
            dr["ordermode"] = "";
            MessageBox.Show("移除成功！");
            dgvBranch.Refresh();
        }
        /// <summary>
        /// Fetches the online foods of the restaurant chosen in cmbBranch. A returned message equal
        /// to "ok", in any letter case, means success and replaces the grid source. Any other
        /// message is shown and the grid keeps its previous rows.
        /// </summary>
        private void btnQueryOnlineFood_Click(object sender, EventArgs e)
        {
            var obj = cmbBranch.SelectedValue;
            if (obj == null || obj.ToString() == "")
            {
                MessageBox.Show("请先选择查询的门店或餐厅！");
                return;
            }
            string showmsg;
            var dt = _elemServices.QueryOnlineFood(obj.ToString(), out showmsg);
            if (showmsg.ToLower().Equals("ok"))
            {
                dgvFood.DataSource = dt;
                dgvFood.Refresh();
            }
            else
            {
                MessageBox.Show(showmsg);
            }
        }

        /// <summary>
        /// Handles clicks in the authorization button column of dgvBranch. Clicks on header cells,
        /// where the row or column index is -1, are ignored. Authorization needs two things: a
        /// non-empty online number in the row, and a link for that branch that
        /// CheckELMBranchRelation finds already saved.
        /// </summary>
        void dgvBranch_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            DataGridViewColumn column = this.dgvBranch.Columns[e.ColumnIndex];
            if (column.Name != "btnBranchAuthorization" && column.Name != "btnSetPushUrl")
                return;
            DataGridViewRow dr = dgvBranch.CurrentRow;
            string elm_branchno = dr.Cells["elm_branchno"].Value.ToString();//饿了么线上门店编号
            string ch_branchno = dr.Cells["ch_branchno"].Value.ToString();//线下门店编号
            if (string.IsNullOrEmpty(elm_branchno))
            {
                MessageBox.Show("饿了么线上餐厅编号不能为空");
                return;
            }
            var ch_branchNo = dr.Cells["ch_branchno"].Value.ToString();
            var res = _service.CheckELMBranchRelation(ch_branchNo);

            if (!res)
            {
                MessageBox.Show("饿了么线上餐厅和线下门店没有确定绑定关系，请先保存！");
                return;
            }
            if (column.Name == "btnBranchAuthorization")
            {
                //开始授权
                //打开“饿了么鉴权url”
                string elmAuthorizeUrl = CommonFunction.GetIniFileValue("ELM_2.0", "ElemAuthorizeUrl", "");
                string Client_Key = CommonFunction.GetIniFileValue("ELM_2.0", "Client_Key", "");//应用的ID
                string RedirecAuthorizeUrl = CommonFunction.GetIniFileValue("ELM_2.0", "RedirecAuthorizeUrl", "");
                // The redirect address is URL-encoded as UTF-8 because it is passed as a query
                // value inside another URL.
                RedirecAuthorizeUrl = HttpUtility.UrlEncode(RedirecAuthorizeUrl, Encoding.UTF8);
                // Builds an authorization-code request from the three ini values. With base B, key
                // K and redirect R, the result is
                // "B?client_id=K&response_type=code&redirect_uri=<encoded R>&scope=all&state=1".
                // Process.Start hands this URL to the system's default handler.
                string url = String.Format("{0}?client_id={1}&response_type={2}&redirect_uri={3}&scope={4}&state=1",
                    elmAuthorizeUrl, Client_Key, "code", RedirecAuthorizeUrl, "all");
                //请求“饿了么鉴权接口”
                Process.Start(url);

            }
        }

        /// <summary>
        /// A click in the SelectDish column opens FrmDishSelect as a modal dialog. Only a
        /// DialogResult of Yes copies the chosen dish into the current food row. The dish number,
        /// spec and name are copied trimmed into the dishno, dishspec and colDishName cells, which
        /// are bound to tp_id, tp_spec and tp_dishname. The change stays in the grid's DataTable
        /// until btnSaveFood is pressed.
        /// </summary>
        private void dgvFood_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            DataGridViewColumn column = this.dgvFood.Columns[e.ColumnIndex];
            if (column.Name != "SelectDish")
                return;
            FrmDishSelect frmcode = new FrmDishSelect();
            frmcode.ShowDialog();

            if (frmcode.DialogResult != DialogResult.Yes)
                return;

            //绑定餐厅里对应的菜品
            var row = frmcode.CurrentRow.Row;
            DataGridViewRow dr = dgvFood.CurrentRow;
            dr.Cells["dishno"].Value = row["ch_dishno"].ToString().Trim();
            dr.Cells["dishspec"].Value = row["vch_spec"] == null ? "" : row["vch_spec"].ToString().Trim();
            dr.Cells["colDishName"].Value = row["vch_dishname"].ToString().Trim();
            dgvFood.Refresh();
        }

        /// <summary>
        /// Saves every row of the food grid's DataTable as links for the online restaurant
        /// currently chosen in cmbBranch. An unbound or empty grid shows a message and saves
        /// nothing.
        /// </summary>
        private void btnSaveFood_Click(object sender, EventArgs e)
        {
            DataTable relations = dgvFood.DataSource as DataTable;
            if (relations == null || relations.Rows.Count == 0)
            {
                MessageBox.Show("无数据源！");
                return;
            }
            var location_id = cmbBranch.SelectedValue;
            var res = _service.SaveELMDishRelation(relations, location_id.ToString());
            if (res)
            {
                MessageBox.Show("保存成功！");
            }
        }


        /// <summary>
        /// Blanks the local side of the current food row first, then deletes the stored link keyed
        /// by the online food id and the restaurant number chosen in cmbBranch.
        /// </summary>
        private void btnRemoveFood_Click(object sender, EventArgs e)
        {
            if (dgvFood.CurrentRow == null)
                return;

            DataGridViewRow dr = dgvFood.CurrentRow;
            if (dr == null)
            {
                return;
            }
            dr.Cells["dishno"].Value = "";
            dr.Cells["dishspec"].Value = "";
            dr.Cells["colDishName"].Value = "";
            var location_id = cmbBranch.SelectedValue;
            _service.RemoveELMDishRelation(dr.Cells["id"].Value.ToString(), location_id.ToString());
            MessageBox.Show("移除成功！");
            dgvFood.Refresh();
        }


        /// <summary>
        /// Opens the list of already bound dishes as a modal dialog; this form does nothing with
        /// its result.
        /// </summary>
        private void btnQueryBinding_Click(object sender, EventArgs e)
        {
            FrmShowBindingDish frm = new FrmShowBindingDish();
            frm.ShowDialog();


        }

        /// <summary>
        /// Escape closes the form from whichever control has focus. Returning true marks the key as
        /// handled so it is not passed on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys keyIndex = keyData;
            if (keyIndex == Keys.Escape)

            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Opens order-mode selection for the current branch's online number, which must be set.
        /// When the dialog returns Yes, the branch grid is reloaded to show the new mode. The
        /// designer hides this button.
        /// </summary>
        private void btnOrderMode_Click(object sender, EventArgs e)
        {
            if (dgvBranch.CurrentRow == null)
                return;
            var dr = dgvBranch.CurrentRow.DataBoundItem as DataRowView;
            if (dr["elm_branchno"] == null || dr["elm_branchno"].ToString() == "")
            {
                MessageBox.Show("请先设置门店:" + dr["ch_branchno"].ToString() + "的对应餐厅绑定！");
                return;
            }
            FrmOrderModeSelect frm = new FrmOrderModeSelect(dr["elm_branchno"].ToString());
            frm.ShowDialog();
            if (frm.DialogResult != System.Windows.Forms.DialogResult.Yes)
                return;
            //刷新
            btnRefreshBranch.PerformClick();
        }

        /// <summary>
        /// Opens the order detail form for the current branch's online number, which must be set.
        /// The designer hides this button.
        /// </summary>
        private void btnGetOrder_Click(object sender, EventArgs e)
        {
            if (dgvBranch.CurrentRow == null)
                return;
            var dr = dgvBranch.CurrentRow.DataBoundItem as DataRowView;
            if (dr["elm_branchno"] == null || dr["elm_branchno"].ToString() == "")
            {
                MessageBox.Show("请先设置门店:" + dr["ch_branchno"].ToString() + "的对应餐厅绑定！");
                return;
            }
            FrmGetOrderDetail frm = new FrmGetOrderDetail(dr["elm_branchno"].ToString());
            frm.ShowDialog();
        }

        /// <summary>
        /// Fills the local side of each online food row from the first local dish with the same
        /// name and the same spec. The local name is trimmed but the online name is not. So local
        /// "Tea " with spec "Large" matches online "Tea" with spec "Large", while online "Tea "
        /// matches nothing. Rows without a match keep their current values. Results stay in memory
        /// until saved.
        /// </summary>
        private void btnAutoDish_Click(object sender, EventArgs e)
        {
            //自动判定线上和线下菜品
            DataTable relations = dgvFood.DataSource as DataTable;
            if (relations == null || relations.Rows.Count == 0)
                return;
            // The local dish list is loaded once, before the loop, and searched for every online
            // row.
            DataTable dishes = _service.GetLocalDishes(0, "", "", "");

            foreach (DataRow item in relations.Rows)
            {
                var row = dishes.Rows.OfType<DataRow>().ToList().Find((x) =>
                {
                    return (x["vch_dishname"].ToString().Trim() == item["name"].ToString()
                        && x["vch_spec"].ToString() == (item["spec"] == null ? "" : item["spec"].ToString()));
                });
                if (row != null)
                {
                    item["tp_id"] = row["ch_dishno"].ToString();
                    item["tp_spec"] = row["vch_spec"].ToString();
                    item["tp_dishname"] = row["vch_dishname"].ToString();
                }
            }
            dgvFood.Refresh();
        }

        /// <summary>
        /// The designer hides this button. Each branch row with an online number counts as one
        /// success or one failure.
        /// </summary>
        private void btnOnePress_Click(object sender, EventArgs e)
        {
            //一键设置餐厅开起接单模式
            var dt = dgvBranch.DataSource as DataTable;
            int error = 0;
            int success = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["elm_branchno"] == null || dr["elm_branchno"].ToString() == "")
                    continue;
                var response = JsonConvert.DeserializeObject<ELMResponseModel>("", new Newtonsoft.Json.JsonSerializerSettings
                {
                    DateTimeZoneHandling = DateTimeZoneHandling.Utc
                });
                if (response.code != "200")
                {
                    error++;
                    continue;
                }
                success++;
                _service.ChangeELMOrderMode(dr["elm_branchno"].ToString(), 1);
            }
            // Chooses the message from the two counts. Successes with failures report both counts.
            // Successes alone report only the success count. Zero successes with failures report
            // the failures. When no row has an online number, both counts stay 0 and no message is
            // shown.
            if (success > 0)
            {
                if (error > 0)
                    MessageBox.Show("共计" + success + "个门店设置成功!\r\n存在" + error + "个门店设置失败，请检查线上餐厅编号是否正确，手动单个设置!");
                else
                    MessageBox.Show("共计" + success + "个门店设置成功!" + "\r\n");
            }
            else
            {
                if (error > 0)
                    MessageBox.Show("存在" + error + "个门店设置失败，请检查线上餐厅编号是否正确，手动单个设置!");
            }

        }

        /// <summary>
        /// Copies local dish choices from links already stored for any restaurant. An online food
        /// takes the first stored link whose online name and spec equal its own exactly. Unmatched
        /// rows are left as they are, and nothing is saved until btnSaveFood is pressed.
        /// </summary>
        private void btnOtherBranch_Click(object sender, EventArgs e)
        {
            //查询已经绑定的门店的菜品的匹配结果
            DataTable relations = _service.GetELMDishRelation("");

            DataTable current = dgvFood.DataSource as DataTable;
            foreach (DataRow item in current.Rows)
            {
                var row = relations.Rows.OfType<DataRow>().ToList().Find((x) =>
                {
                    return (x["elm_dishname"].ToString() == item["name"].ToString()
                        && x["elm_spec"].ToString() == (item["spec"] == null ? "" : item["spec"].ToString()));
                });
                if (row != null)
                {
                    item["tp_id"] = row["dishno"].ToString();
                    item["tp_spec"] = row["dishspec"].ToString();
                    item["tp_dishname"] = row["vch_dishname"].ToString();
                }
            }
            dgvFood.Refresh();
        }

        /// <summary>
        /// The designer hides this button. It first requires the current branch row to have an
        /// online number.
        /// </summary>
        private void btnBranchOpen_Click(object sender, EventArgs e)
        {
            if (dgvBranch.CurrentRow == null)
                return;
            var dr = dgvBranch.CurrentRow.DataBoundItem as DataRowView;
            if (dr["elm_branchno"] == null || dr["elm_branchno"].ToString() == "")
            {
                MessageBox.Show("请先设置门店:" + dr["ch_branchno"].ToString() + "的对应餐厅绑定！");
                return;
            }
            string url = "";
            var response = JsonConvert.DeserializeObject<ELMResponseModel>(url, new Newtonsoft.Json.JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            });
            if (response.message.ToLower() != "ok")
            {
                MessageBox.Show("设置营业状态失败:" + response.message);
                return;
            }
            MessageBox.Show("设置商家营业成功!");
        }

        /// <summary>
        /// The designer hides this button. It first requires the current branch row to have an
        /// online number.
        /// </summary>
        private void btnBranchClose_Click(object sender, EventArgs e)
        {
            if (dgvBranch.CurrentRow == null)
                return;
            var dr = dgvBranch.CurrentRow.DataBoundItem as DataRowView;
            if (dr["elm_branchno"] == null || dr["elm_branchno"].ToString() == "")
            {
                MessageBox.Show("请先设置门店:" + dr["ch_branchno"].ToString() + "的对应餐厅绑定！");
                return;
            }
            string url = "";
            var response = JsonConvert.DeserializeObject<ELMResponseModel>(url, new Newtonsoft.Json.JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc
            });
            if (response.message.ToLower() != "ok")
            {
                MessageBox.Show("设置营业状态失败:" + response.message);
                return;
            }
            MessageBox.Show("设置商家休息成功!");
        }


        /// <summary>
        /// Reads EVMETOR.TakeawayHost.xml and the ini settings, tests the database settings, and
        /// shows whether the local setup and the takeaway service are ready. Runs on form load and
        /// again after the local settings form returns Yes.
        /// </summary>
        public void CheckCurrentStatus()
        {
            // The config file is looked up in the application base folder, not the current working
            // directory.
            string config_file_path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "EVMETOR.TakeawayHost.xml");
            // A missing config file is restored from renbenor.xml in the application folder. If neither
            // file exists the method throws and nothing below runs.
            if (!File.Exists(config_file_path))
            {
                if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\renbenor.xml"))
                {
                    File.Copy(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\renbenor.xml", config_file_path);
                }
                else
                {
                    throw new FileNotFoundException("配置文件:" + config_file_path + " 不存在！");
                }
            }


            //初始化化产品对应的底层编号信息
            if (AppSetting.DicProducts == null || AppSetting.DicProducts.Count == 0)
            {
                //美食家星食客V3(isscyms3)
                AppSetting.DicProducts.Add("星食客3", new string[] { "美食家星食客V3", "isscyms3", "V3_160905" });
                //美食家食通天V6.5(issrestv6.5)
                AppSetting.DicProducts.Add("食通天V6.5", new string[] { "美食家食通天V6.5", "issrestv6.5", "V6_150301" });
                //美食家快(issfoodv6)
                AppSetting.DicProducts.Add("快餐王V6", new string[] { "美食家快餐王V6", "issfoodv6", "V6_150105" });
                AppSetting.DicProducts.Add("快饮V6.5", new string[] { "美食家快饮V6.5", "isskyv6", "V6_150105" });
                AppSetting.DicProducts.Add("美食广场", new string[] { "美食广场V5", "issplazav5", "V6_150105" });

                AppSetting.DicProducts.Add("奥凯食迎客v13", new string[] { "奥凯食迎客v13", "okcyv13", "V13 20170306" });
                AppSetting.DicProducts.Add("奥凯巨客v13", new string[] { "奥凯巨客v13", "okjkv13", "20170315" });
            }

            // AppSetting.ConfigFile is set whether or not the settings later turn out complete.
            AppSetting.ConfigFile = config_file_path;
            string DbServer = string.Empty;
            string DbName = string.Empty;
            string DbUser = string.Empty;
            string DbPass = string.Empty;
            string DbType = string.Empty;
            // Defaults used when the XML has no TakeawayHostServerName node or no usable port
            // attribute.
            string webServiceName = "EVMETOR_Takeaway_Service";
            int port = 8080;
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources that the document refers
            // to.
            doc.XmlResolver = null;
            //加载Xml文件
            doc.Load(config_file_path);

            // Each setting keeps its empty default when its node is absent, which then decides the
            // "not configured" check below.
            XmlNode root = doc.SelectSingleNode("/Configuration/DbServer");
            if (root != null)
            {
                DbServer = root.InnerText;
            }
            root = doc.SelectSingleNode("/Configuration/DbName");
            if (root != null)
            {
                DbName = root.InnerText;
            }
            root = doc.SelectSingleNode("/Configuration/DbUser");
            if (root != null)
            {
                DbUser = root.InnerText;
            }
            root = doc.SelectSingleNode("/Configuration/DbPwd");
            if (root != null)
            {
                DbPass = root.InnerText;
            }
            root = doc.SelectSingleNode("/Configuration/DbType");
            if (root != null)
            {
                DbType = root.InnerText;
            }
            root = doc.SelectSingleNode("/Configuration/TakeawayHostServerName");
            if (root != null)
            {
                webServiceName = root.InnerText;
            }

            root = doc.SelectSingleNode("/Configuration/ServiceAddress");
            if (root != null && !string.IsNullOrEmpty(root.Attributes["port"].Value.ToString()))
            {
                port = Convert.ToInt32(root.Attributes["port"].Value);
            }

            XmlNode node = doc.SelectSingleNode("/Configuration/ServiceAddress");
            // ipAttr is null when either the ServiceAddress node or its ip attribute is missing;
            // both cases count as not configured.
            XmlAttribute ipAttr = node == null ? null : node.Attributes["ip"];

            string iniFilePath = System.Windows.Forms.Application.StartupPath + "\\ThridPara.ini";
            // DeveloperId and SignKey are read through CommonFunction.GetIniFileValue. ePoiId is
            // read from ThridPara.ini in the startup folder.
            string perDevId = CommonFunction.GetIniFileValue("MT", "DeveloperId", "");
            string signKey = CommonFunction.GetIniFileValue("MT", "SignKey", "");
            string perepoi_id = IniFileHelper.GetLocalSysParam("MT", "ePoiId", string.Empty, iniFilePath);

            // Four values must be non-empty for the setup to count: server, database name, ip and
            // developer id. An empty DbUser, DbPass or SignKey does not block it.
            if (string.IsNullOrEmpty(DbServer) || string.IsNullOrEmpty(DbName) || ipAttr == null || string.IsNullOrEmpty(ipAttr.Value) || string.IsNullOrEmpty(perDevId))
            {
                lbSetting.Text = "本地尚未进行配置";
            }
            else
            {
                //测试数据库链接
                string sqlconn = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;MultipleActiveResultSets=True;Application Name = {1}_O2O",
                            DbServer, DbName, DbUser, DbPass);
                try
                {
                    //判断连接是否正确
                    MsSqlHelper sqlHelper = new MsSqlHelper(sqlconn);
                    // AppSetting is written only if constructing MsSqlHelper did not throw. If the
                    // DeliveryService constructor then throws, these values are already stored
                    // even though the label shows an error.
                    AppSetting.ConnectionString = sqlconn;
                    AppSetting.DbName = DbName;
                    AppSetting.DbPass = DbPass;
                    AppSetting.DbServer = DbServer;
                    AppSetting.DbUser = DbUser;
                    AppSetting.DbType = DbType;
                    AppSetting.WebServiceName = webServiceName;
                    AppSetting.DeveloperId = perDevId;
                    AppSetting.SignKey = signKey;
                    AppSetting.ServerPort = port;
                    AppSetting.ePoiId = perepoi_id;
                    _dserivce = new DeliveryService.DeliveryService();

                    lbSetting.Text = "本地已配置";
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    lbSetting.Text = "本地配置错误";
                }
            }

            #region 系统所有服务检查
            // Looks up the service under AppSetting.WebServiceName. That name is updated only in
            // the success branch above, so after a failed check the earlier value, if any, is
            // used.
            var s = ServiceController.GetServices().Where(x => x.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault(); ;
            if (s == null)
            {
                lbService.Text = "服务未注册";
            }
            else if (s.Status == ServiceControllerStatus.Running)
            {
                lbService.Text = "服务已启动";
            }
            else if (s.Status == ServiceControllerStatus.Stopped)
            {
                lbService.Text = "服务已停止";
            }
            else
            {
                lbService.Text = "服务状态异常：" + s.Status;
            }
            #endregion

        }

        /// <summary>
        /// Opens the local settings form. On Yes, the label is set first and then
        /// CheckCurrentStatus recomputes it, so a failing check overwrites "configured".
        /// </summary>
        private void btlocalSet_Click(object sender, EventArgs e)
        {
            InitSetting frmSetting = new InitSetting();
            frmSetting.ShowDialog();
            if (frmSetting.DialogResult == DialogResult.Yes)
            {
                lbSetting.Text = "本地已配置";
                CheckCurrentStatus();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // A null connection string means no settings check has succeeded yet, so the service
            // buttons refuse to act.
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            // Types are ordered by name and the first is taken, so the same implementation is
            // chosen when several exist.
            Type type = _typeFinder.FindClassesOfType<IWebService>(true).OrderBy(x => x.Name).FirstOrDefault();
            if (type == null)
            {
                throw new StartupException("程序集中找不到服务定义!");
            }
            IWebService service = Activator.CreateInstance(type) as IWebService;
            var s = ServiceController.GetServices().Where(x => x.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            if (s == null)
            {
                // When the service is not registered, it is installed through FrmMain, looked up
                // again by name and started. Start returns without waiting for the service to
                // reach Running.
                var result = new FrmMain().InstallService(service);
                if (result)
                {
                    s = ServiceController.GetServices().Where(x => x.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
                    s.Start();
                    MessageBox.Show(string.Format("服务:{0}启动成功！", s.DisplayName));
                    lbService.Text = "服务已启动";
                }
                else
                {
                    MessageBox.Show(string.Format("服务创建失败，请手动双击SISS.TakeawayHost.exe进行创建运行服务！"));
                }
            }
            else
            {
                // States other than Stopped and Running, such as a pending state, fall through
                // with no action and no message.
                if (s.Status == ServiceControllerStatus.Stopped)
                {
                    s.Start();
                    MessageBox.Show(string.Format("服务:{0}启动成功！", s.DisplayName));
                    lbService.Text = "服务已启动";
                }
                else if (s.Status == ServiceControllerStatus.Running)
                {
                    MessageBox.Show(string.Format("服务:{0}正在运行中！", s.DisplayName));
                    lbService.Text = "服务已启动";
                }
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            var s = ServiceController.GetServices().Where(x => x.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            if (s == null)
            {
                MessageBox.Show(string.Format("服务:" + AppSetting.WebServiceName + "不存在，请先注册启动服务！"));
                return;
            }
            else
            {
                if (s.Status == ServiceControllerStatus.Stopped)
                {
                    lbService.Text = "服务已停止";
                    MessageBox.Show(string.Format("服务:{0}已经停止！", s.DisplayName));
                }
                else if (s.Status == ServiceControllerStatus.Running)
                {
                    // Stop is not waited on here, so the label can read stopped while the service
                    // is still stopping.
                    s.Stop();
                    MessageBox.Show(string.Format("服务:{0}停止成功！", s.DisplayName));
                    lbService.Text = "服务已停止";
                }
            }
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            if (AppSetting.ConnectionString == null)
            {
                MessageBox.Show("尚未进行本地配置，无法操作！");
                return;
            }
            var s = ServiceController.GetServices().Where(x => x.ServiceName.Equals(AppSetting.WebServiceName)).SingleOrDefault();
            if (s == null)
            {
                MessageBox.Show(string.Format("服务" + AppSetting.WebServiceName + "不存在，请先注册启动服务！"));
                return;
            }
            else
            {
                // A running service is stopped and waited on until it is Stopped before sc.exe
                // deletes it.
                if (s.Status == ServiceControllerStatus.Running)
                {
                    s.Stop();
                    s.WaitForStatus(ServiceControllerStatus.Stopped);
                    lbService.Text = "服务已停止";
                }
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = @"C:\Windows\System32\sc.exe";
                    // Double quotes are removed from the name, and the name is wrapped in quotes,
                    // so it reaches sc.exe as one argument. For example, a name My"Svc becomes
                    // delete "MySvc".
                    p.StartInfo.Arguments = "delete \"" + AppSetting.WebServiceName.Replace("\"", "") + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardError = true;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();
                    p.Close();
                }
                lbService.Text = "服务未安装";
            }
        }

        /// <summary>
        /// Passes the branch grid's own DataTable, so unsaved edits in dgvBranch are visible to
        /// FrmUploadUrl.
        /// </summary>
        private void btnsetElemPushUrl_Click(object sender, EventArgs e)
        {
            var dt = dgvBranch.DataSource as DataTable;
            FrmUploadUrl frm = new FrmUploadUrl(dt);
            frm.ShowDialog();
        }
    }


}
