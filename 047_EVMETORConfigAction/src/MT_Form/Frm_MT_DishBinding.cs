/*
 * Binds each online SKU of a branch's dishes to a local dish. Loading fills the branch list. The
 * query fetches the branch's online dishes and flattens their SKUs into one list of
 * MT_DishSpecModel. It then overlays the saved bindings and binds that list to the grid. The user
 * fills the local columns by picking a dish, matching by name and spec, or copying matches from
 * stored bindings, and the save button stores the list. The query must run first, since it sets
 * _CurrentRestrantId and _BranchNo, which save and mapping send.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.DeliveryService.Models;

namespace EVMETOR.ConfigAction.MT_Form
{
    public partial class Frm_MT_DishBinding : Form
    {
        /// <summary>
        /// _service supplies branch relations, stored bindings and local dishes, and saves
        /// bindings; _mtService fetches the online dish list and sends mapping requests.
        /// </summary>
        private EVMETOR.ConfigAction.BLL.BindingDataService _service = new BLL.BindingDataService();
        private EVMETOR.DeliveryService.DeliveryService _mtService = new DeliveryService.DeliveryService();

        /// <summary>
        /// 门店信息
        /// </summary>
        public DataTable _dtBranch = new DataTable();


        /// <summary>
        /// 当前选中的门店
        /// </summary>
        public string _CurrentRestrantId = string.Empty;

        /// <summary>
        /// Local branch number from the last query. Mapping sends it together with
        /// _CurrentRestrantId, and both keep their values until the query runs again.
        /// </summary>
        public string _BranchNo = string.Empty;
        
        public Frm_MT_DishBinding()
        {
            InitializeComponent();

            Load += Frm_MT_DishBinding_Load;
            // Columns are declared in the designer with DataPropertyName set, so turning off auto
            // generation keeps other model properties from adding columns.
            this.dgvFood.AutoGenerateColumns = false;
            this.dgvFood.CellClick += dgvFood_CellClick;
            this.dgvFood.RowPrePaint += dgvFood_RowPrePaint;
        }

        /// <summary>
        /// Only rows with a non-blank branch number reach the combo, and each shows as
        /// "[branchno]name"; for example, branch 001 named X shows "[001]X". The prefix is written
        /// into the _dtBranch row before the import, so _dtBranch holds the prefixed names as well.
        /// </summary>
        private void Frm_MT_DishBinding_Load(object sender, EventArgs e)
        {
            _dtBranch = _service.GetBranchRelation();

            // Clone copies the schema only, so dt starts empty and ImportRow copies each kept
            // row's values.
            DataTable dt = _dtBranch.Clone();
            dt.Clear();
            foreach (DataRow row in _dtBranch.Rows)
            {
                if (!string.IsNullOrWhiteSpace(row["branchno"].ToString()))
                {
                    row["vch_company"] = "[" + row["branchno"] + "]" + row["vch_company"];
                    dt.ImportRow(row);
                }
            }
            this.cmbBranch.DataSource = dt;
        }
        /// <summary>
        /// 菜品特殊显示
        /// </summary>
        private void dgvFood_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Ignores paint calls for row indexes past the current row collection.
            if (e.RowIndex >= dgvFood.Rows.Count)
            {
                return;
            }

     

            DataGridViewRow row = dgvFood.Rows[e.RowIndex];

            // A row turns red when the online name or spec differs from the bound local name or
            // spec. Unbound rows have empty local values, so any SKU with a name shows red until
            // it is bound.
            if (row.Cells["dishSkuName"].Value.TryStr() != row.Cells["dishname"].Value.TryStr() 
                || row.Cells["spec"].Value.TryStr() != row.Cells["dishspec"].Value.TryStr())
            {
                row.DefaultCellStyle.ForeColor = Color.Red;
            }
            else
            {
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Resolves the selected branch's online id, fetches and flattens its dishes, applies saved
        /// bindings for this branch, then binds the result to the grid.
        /// </summary>
        private void btnQueryOnlineFood_Click(object sender, EventArgs e)
        {
            if (cmbBranch.SelectedValue == null || cmbBranch.SelectedValue.ToString() == "")
            {
                MessageBox.Show("请先选择查询的门店或餐厅！");
                return;
            }

            //获取线上门店编号
            var rows = _dtBranch.Rows.OfType<DataRow>().ToList().Find(x => x["branchno"].ToString() == cmbBranch.SelectedValue);
            if (rows == null)
            {
                MessageBox.Show("所选门店数据异常，请退出或者重新选择！");
                return;
            }

            // online_branchno of the matched relation row is the restaurant id sent to the online
            // service and later used by save and mapping.
            string restaurant = rows["online_branchno"].ToString();
            _CurrentRestrantId = restaurant;
            _BranchNo = cmbBranch.SelectedValue.ToString();


            // Creates HidePara.ini with QueryFood set to 1 when the file is absent.
            if (!File.Exists(Application.StartupPath + @"\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "QueryFood", "1", Application.StartupPath + @"\\HidePara.ini");
            }
            else
            {
                IniFileHelper.GetLocalSysParam("para", "QueryFood", "1", Application.StartupPath + @"\\HidePara.ini");
            }
            List<MT_DishSpecModel> returnList = new List<MT_DishSpecModel>();
            //查询线上食物
            try
            {
                // Any failure in the request, in parsing, or from an empty dish list only shows a
                // message. Execution then carries on, and saved bindings are applied to whatever
                // returnList holds.
                string str = _mtService.GetDishesByEPoiId(restaurant, cmbBranch.SelectedValue.ToString());

                //反序列化对象
                MT_DishResponseModel dishModel =
                    Newtonsoft.Json.JsonConvert.DeserializeObject<MT_DishResponseModel>(str, new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Local
                    });

                if (dishModel == null)
                {
                    throw new Exception("json字符串MT_DishResponseModel菜品分类解析失败");
                }
                else if (dishModel.data == null || dishModel.data.Count == 0)
                {
                    throw new Exception("未解析出菜品数据!");
                }
                else
                {
                    // Each SKU takes its parent dish's eDishCode and dishId. A null spec becomes
                    // "", so it compares equal to the empty spec strings read from tables.
                    foreach (var item in dishModel.data)
                    {
                        if (item.waiMaiDishSkuBases != null && item.waiMaiDishSkuBases.Count != 0)
                        {
                            item.waiMaiDishSkuBases.ForEach(x =>
                            {
                                x.eDishCode = item.eDishCode;
                                x.online_dishid = item.dishId;
                                if (x.spec == null)
                                {
                                    x.spec = "";
                                }
                            });
                            returnList.AddRange(item.waiMaiDishSkuBases);

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);


            }

            //获取已绑定的菜品
            DataTable dt = _service.GetDishRelation(cmbBranch.SelectedValue.ToString());

            // A saved binding matches on online code plus spec, and the first matching SKU
            // receives the local number, spec and name. For example, a row with code A1 and spec
            // "" fills the SKU of dish A1 whose spec is "".
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    MT_DishSpecModel model = returnList.Find(x => (x.eDishCode == null ? "" : x.eDishCode.ToString()) == row["online_dishEcode"].ToString()
                    && (x.spec == null ? "" : x.spec) == row["online_spec"].ToString()
                    );


                    if (model != null)
                    {
                        model.dishno = row["dishno"].ToString();
                        model.dishspec = row["dishspec"].ToString();
                        model.dishname = row["vch_dishname"].ToString();
                    }


                }
            }
            // The grid is bound to this List itself, so the click handlers edit these same objects
            // and Refresh redraws them.
            this.dgvFood.DataSource = returnList;
            this.dgvFood.Refresh();


        }

        /// <summary>
        /// Header and row-header clicks carry index -1 and are ignored. A click in the SelectDish
        /// column opens FrmDishSelect. The chosen dish's number, spec and name are copied, trimmed,
        /// into the row's model only when the dialog closes with DialogResult.Yes.
        /// </summary>
        private void dgvFood_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }

            DataGridViewColumn col = dgvFood.Columns[e.ColumnIndex];

            if (col.Name == "SelectDish")
            {

                var datalistSrc = dgvFood.DataSource as List<MT_DishSpecModel>;
                if (datalistSrc == null || datalistSrc.Count == 0)
                {
                    MessageBox.Show("无数据源！");
                    return;
                }

                // Like save and both auto-match buttons, this refuses while any SKU has an empty
                // eDishCode; such SKUs must go through the mapping button first.
                var modellist = datalistSrc.FindAll(x => string.IsNullOrEmpty(x.eDishCode));
                if (modellist.Count > 0)
                {
                    MessageBox.Show("存在部分线上菜品未进行映射，请先映射后在进行绑定！");
                    return;
                }
                FrmDishSelect selectForm = new FrmDishSelect();
                selectForm.ShowDialog();
                if (selectForm.DialogResult != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                DataRow row = selectForm.CurrentRow.Row;

                MT_DishSpecModel model = dgvFood.Rows[e.RowIndex].DataBoundItem as MT_DishSpecModel;
                model.dishno = row["ch_dishno"].ToString().Trim();
                model.dishspec = row["vch_spec"] == null ? "" : row["vch_spec"].ToString().Trim();
                model.dishname = row["vch_dishname"].ToString().Trim();


                dgvFood.Refresh();
                return;
            }
          
        }

        /// <summary>
        /// 保存绑定的食物
        /// </summary>
        private void btnSaveFood_Click(object sender, EventArgs e)
        {
            // Saves the whole grid list, bound rows and unbound rows alike, under
            // _CurrentRestrantId; a message appears only on success.
            var datalistSrc = dgvFood.DataSource as List<MT_DishSpecModel>;
            if (datalistSrc == null|| datalistSrc.Count==0)
            {
                MessageBox.Show("无数据源！");
                return;
            }

            var modellist = datalistSrc.FindAll(x => string.IsNullOrEmpty(x.eDishCode));
            if (modellist.Count>0)
            {
                MessageBox.Show("存在部分线上菜品未进行映射，请先映射后在进行绑定！");
                return;
            }

            bool b = _service.SaveDishRelation(datalistSrc,_CurrentRestrantId);
            if (b)
            {
                MessageBox.Show("保存成功！");
            }

        }

        /// <summary>
        /// 移除已绑定的食物
        /// </summary>
        private void btnRemoveFood_Click(object sender, EventArgs e)
        {
            // Clears only the in-memory binding of the current row; the change is stored on the
            // next save.
            if (dgvFood.CurrentRow == null)
            {
                return;
            }
            MT_DishSpecModel model = dgvFood.CurrentRow.DataBoundItem as MT_DishSpecModel;
            if (model == null)
            {
                return;
            }

            model.dishname = "";
            model.dishno = "";
            model.dishspec = "";
            dgvFood.Refresh();
        }

        /// <summary>
        /// 查询已绑定的食物
        /// </summary>
        private void btnQueryBinding_Click(object sender, EventArgs e)
        {
            Frm_MT_ShowBindingDish selectFrom = new Frm_MT_ShowBindingDish();
            selectFrom.ShowDialog();

        }

        /// <summary>
        /// Escape closes the form; every other key goes to the default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            switch (keyData)
            {
                case Keys.Escape:
                    this.Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Binds each SKU to the first local dish whose trimmed name equals the SKU name and whose
        /// spec equals the SKU spec, with "" standing in for null. SKUs without a match keep their
        /// current values.
        /// </summary>
        private void btnAutoDish_Click(object sender, EventArgs e)
        {
            var datalistSrc = dgvFood.DataSource as List<MT_DishSpecModel>;
            if (datalistSrc == null || datalistSrc.Count == 0)
            {
                return;
            }

            var modellist = datalistSrc.FindAll(x => string.IsNullOrEmpty(x.eDishCode));
            if (modellist.Count > 0)
            {
                MessageBox.Show("存在部分线上菜品未进行映射，请先映射后在进行绑定！");
                return;
            }

            DataTable dtDishes = _service.GetLocalDishes(0,"","");
            foreach (MT_DishSpecModel item in datalistSrc)
            {
                DataRow row = dtDishes.Rows.OfType<DataRow>().ToList().Find(x => x["vch_dishname"].ToString().Trim() == item.dishSkuName
                    && x["vch_spec"].ToString() == (item.spec == null ? "" : item.spec)
                    );

                if (row!=null)
                {
                    item.dishno = row["ch_dishno"].ToString();
                    item.dishspec = row["vch_spec"].ToString();
                    item.dishname = row["vch_dishname"].ToString();
                }
            }
            dgvFood.Refresh();
        }

        /// <summary>
        /// Fetches stored bindings with an empty branch argument. Each SKU then takes values from
        /// the first row whose online code and spec match its own, and unmatched SKUs stay as they
        /// are.
        /// </summary>
        private void btnOtherBranch_Click(object sender, EventArgs e)
        {
            DataTable dtDishes = _service.GetDishRelation("");

            var datalistSrc = dgvFood.DataSource as List<MT_DishSpecModel>;
            if (datalistSrc == null)
            {
                return;
            }

            var modellist = datalistSrc.FindAll(x => string.IsNullOrEmpty(x.eDishCode));
            if (modellist.Count > 0)
            {
                MessageBox.Show("存在部分线上菜品未进行映射，请先映射后在进行绑定！");
                return;
            }
            foreach (MT_DishSpecModel item in datalistSrc)
            {
                DataRow row = dtDishes.Rows.OfType<DataRow>().ToList().Find(x => x["online_dishEcode"].ToString() == item.eDishCode
                    && x["online_spec"].ToString() == (item.spec == null ? "" : item.spec)
                    );

                if (row != null)
                {
                    item.dishno = row["dishno"].ToString();
                    item.dishspec = row["dishspec"].ToString();
                    item.dishname = row["vch_dishname"].ToString();
                }
            }
            dgvFood.Refresh();
        }

        /// <summary>
        /// Sends every SKU lacking an eDishCode to the online mapping call in batches. It stops at
        /// the first batch whose response data is not "ok", ignoring case. On success it re-runs
        /// the query so the new codes appear.
        /// </summary>
        private void btnDishBinding_Click(object sender, EventArgs e)
        {
            var datalistSrc = dgvFood.DataSource as List<MT_DishSpecModel>;
            if (datalistSrc == null || datalistSrc.Count == 0)
            {
                return;
            }

            var modellist = datalistSrc.FindAll(x => string.IsNullOrEmpty(x.eDishCode));
            if (modellist.Count == 0)
            {
                MessageBox.Show("没有菜品需要映射！");
                return;
            }

            //分批映射，因为映射时线上限定次数
            int batchSize = 15;//每批映射次数
            int batchCount = 0;//总需要映射次数
            // Ceiling division into batches of batchSize: 31 unmapped rows give 3 batches (15, 15, 1),
            // and 30 give exactly 2.
            if (modellist.Count % batchSize > 0)
            {
                batchCount = modellist.Count / batchSize + 1;
            }
            else
            {
                batchCount = modellist.Count / batchSize;
            }

            string _strResult = string.Empty;
            for (int k = 1; k <= batchCount; k++)
            {
                // Batch k skips (k-1)*15 items and takes up to 15; with 31 items, batch 3 skips 30
                // and takes 1.
                List<MT_DishSpecModel> tempModellist = modellist.Skip((k - 1) * batchSize).Take(batchSize).ToList();
                _strResult = _mtService.DishMapping(tempModellist, _CurrentRestrantId, _BranchNo);
                CommonResponseModel batchModel = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonResponseModel>(_strResult);
                if (batchModel == null || batchModel.data == null || batchModel.data.ToLower() != "ok")
                {
                    break;
                }

            }

            // After a break this is the failing batch's response; after a full loop it is the last
            // batch's response. Success is judged on this response alone.
            CommonResponseModel responseModel = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonResponseModel>(_strResult, new Newtonsoft.Json.JsonSerializerSettings()
            {
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Local
            });

            if (responseModel != null && responseModel.data != null && responseModel.data.ToLower() == "ok")
            {
                MessageBox.Show("设置完成！");
                //菜品映射完成后刷新页面数据
                btnQueryOnlineFood.PerformClick();
                return;
            }
            else
            {

                MessageBox.Show("设置失败，请联系示例公司！");
                return;
            }        
    }
    }
}
