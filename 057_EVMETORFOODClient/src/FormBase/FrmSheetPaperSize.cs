/*
 * Lets the user pick, add, edit and delete paper sizes stored for one sheet type, and hands the
 * chosen size back through public fields. The constructor first makes sure an "A4" row exists,
 * then loads every size into the list box as "name[widthcm X heightcm]" strings and preselects the
 * row marked "1". Choosing a row in the list fills the edit boxes through GetPaperInfo, which cuts
 * the text before "[" and looks it up in the cached table. Save and delete go through the business
 * layer and then reload the list. Callers read IsSelected, PaperName, PaperWidth and PaperHeight
 * after the form closes.
 */
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.FormBase
{
    public partial class FrmSheetPaperSize : FrmBase
    {
        private SYSSystemBll _systemBll = new SYSSystemBll();
        /// <summary>
        /// Cached result of the last GetPaperSizeList call; GetPaperInfo looks names up here, so it
        /// must be reloaded after every add, edit or delete.
        /// </summary>
        private DataTable _dt;

        /// <summary>
        /// True only between "create new format" and the next save, list change or delete; it
        /// decides whether Save adds a row or modifies one.
        /// </summary>
        private bool IsNew = false;

        private string _sheetID = string.Empty;
        /// <summary>
        /// Output flags and values for the caller; IsSelected is true only when the Select path
        /// finished with a non-empty list item.
        /// </summary>
        public bool IsSelected = false;

        public string NameIncludeInfo = string.Empty;
        public string PaperName = string.Empty;
        /// <summary>
        /// Also holds the currently shown row's values, because selecting a list row writes them
        /// here through GetPaperInfo.
        /// </summary>
        public double PaperWidth = 0;
        public double PaperHeight = 0;

        public FrmSheetPaperSize(SheetTransNo TransNO)
        {
            InitializeComponent();
            _sheetID = TransNO.ToString();
            // Seeding A4 before InitData means the list normally has at least one row to show and
            // preselect.
            AddA4PaperSize();
            InitData();
        }

        /// <summary>
        /// 增加A4纸张数据
        /// </summary>
        protected void AddA4PaperSize()
        {
            // Checked by name per sheet, so A4 is inserted once and later openings reuse the
            // stored row.
            if (!_systemBll.isExistsPaperSize(_sheetID, "A4"))
            {
                t_sys_sheet_paper_size model = new t_sys_sheet_paper_size();
                model.frm_id = _sheetID;
                model.paper_name = "A4";
                model.paper_width = 21;
                model.paper_height = 29.7M;
                model.oper_date = DateTime.Now;
                model.oper_id = GOper.OperId;
                model.paper_top = 0;
                model.paper_bottom = 0;
                model.paper_left = 0;
                model.paper_right = 0;
                // Marks A4 as the row InitData preselects until RecordSelectedPaperSize records
                // another choice.
                model.memo = "1"; //默认选择
                //增加
                _systemBll.AddPaperSize(model);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected virtual void InitData()
        {
            _dt = _systemBll.GetPaperSizeList(_sheetID);

            if (_dt != null && _dt.Rows.Count > 0)
            {
                //绑定数据到列表
                lstPaperSize.Items.Clear();
                // Starts at -1 so the first increment makes it 0, matching the list position of
                // the row just added.
                int Index = -1;
                foreach (DataRow dr in _dt.Rows)
                {
                    Index += 1;
                    // Builds the display text; for example width 21 and height 29.7 give "A4[21cm
                    // X 29.7cm]". The name part before "[" is what GetPaperInfo and delete parse
                    // back.
                    string info = dr["paper_name"].ToString() + "[" + dr["paper_width"].ToString() + "cm X " + dr["paper_height"].ToString() + "cm]";
                    lstPaperSize.Items.Add(info);
                    string memo = dr["memo"].ToString();

                    //设置选择行
                    if (!string.IsNullOrEmpty(memo) && memo.Trim() == "1")
                    {
                        // Selecting raises SelectedIndexChanged, which fills the edit boxes; with
                        // the list box's default single selection, a later row marked "1" replaces
                        // an earlier one.
                        lstPaperSize.SetSelected(Index, true);
                    }
                }
            }
            else
            {
                //设置控件禁用状态
                setDisOperStatus();
            }
        }

        #region 按钮事件

        //退出
        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            IsSelected = false;
            this.Close();
        }
        //选择
        private void btnSelect_click(object sender, EventArgs e)
        {
            // For a list box, Text is the selected item's display string, or empty when nothing is
            // selected.
            NameIncludeInfo = lstPaperSize.Text;
            if (string.IsNullOrEmpty(NameIncludeInfo))
            {
                MessageBox.Show("请选择纸张大小！", AppInfo.AppName);
                return;
            }

            IsSelected = true;
            NameIncludeInfo = NameIncludeInfo.Trim();
            // Fills PaperName, PaperWidth and PaperHeight from the cached table before the name is
            // recorded and the form closes.
            GetPaperInfo(NameIncludeInfo);
            //记录选择，以便下次选择
            _systemBll.RecordSelectedPaperSize(_sheetID, PaperName);

            this.Close();
        }

        //创建新纸张格式
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //设置控件状态
            this.txtPaperName.Enabled = true;
            this.txtPaperWidth.Enabled = true;
            this.txtPaperHeight.Enabled = true;
            this.btnDelete.Enabled = false;
            this.btnSave.Enabled = true;

            //设置控件初值
            this.txtPaperName.Text = "";
            this.txtPaperWidth.Text = "";
            this.txtPaperHeight.Text = "";

            // Switches btnSave_Click to the add path, which checks for a duplicate name first.
            IsNew = true;//新增标志

            //设置焦点
            this.txtPaperName.Focus();
        }

        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Needed because F2 calls this handler directly, bypassing the disabled button, for
            // example while A4 is shown.
            if (!btnSave.Enabled)
                return;

            if (!CheckBeforeSave()) return;

            t_sys_sheet_paper_size model = new t_sys_sheet_paper_size();
            model.frm_id = _sheetID;
            model.paper_name = this.txtPaperName.Text.Trim();
            // CheckBeforeSave has already confirmed both texts parse as decimal; here they are
            // parsed again for the model.
            model.paper_width = decimal.Parse(this.txtPaperWidth.Text.Trim());
            model.paper_height = decimal.Parse(this.txtPaperHeight.Text.Trim());
            model.oper_date = DateTime.Now;
            model.oper_id = GOper.OperId;
            model.paper_top = 0;
            model.paper_bottom = 0;
            model.paper_left = 0;
            model.paper_right = 0;
            // Saved rows carry an empty memo, so a saved row is not preselected on reload.
            model.memo = "";

            bool b = false;
            if (IsNew)
            {
                // Duplicate names are refused for new rows because rows are found by name when
                // selecting, editing and deleting.
                if (_systemBll.isExistsPaperSize(_sheetID, model.paper_name))
                {
                    MessageBox.Show("保存失败：纸张名称“" + model.paper_name + "”已存在!", AppInfo.AppName);
                    return;
                }
                //增加
                b = _systemBll.AddPaperSize(model);
            }
            else
            {
                // PaperName still holds the name of the row selected before editing, so the row is
                // found by its old name even if the user renamed it.
                b = _systemBll.ModifyPaperSize(model, PaperName);
            }

            if (!b)
            {
                MessageBox.Show("保存失败！", AppInfo.AppName);
                return;
            }

            MessageBox.Show("保存成功！", AppInfo.AppName);
            IsNew = false;
            // Reload refreshes both the list and the _dt cache that GetPaperInfo reads.
            InitData();
        }

        /// <summary>
        /// 检查输入项
        /// </summary>
        /// <returns></returns>
        private bool CheckBeforeSave()
        {
            decimal _width, _height;
            string _name = this.txtPaperName.Text.Trim();
            if (string.IsNullOrEmpty(_name))
            {
                MessageBox.Show("请重新输入纸张名称!", AppInfo.AppName);
                this.txtPaperName.Focus();
                return false;
            }

            // A4 is reserved: it is seeded by the form, locked in the editor and cannot be
            // deleted.
            if (_name == "A4")
            {
                MessageBox.Show("纸张名称不能与系统预置纸张A4名称相同，请重新输入!", AppInfo.AppName);
                this.txtPaperName.Focus();
                return false;
            }

            // Brackets are banned because the list text is split at the first "[" to recover the
            // name.
            if (_name.IndexOf("[") >= 0 || _name.IndexOf("]") >= 0)
            {
                MessageBox.Show("纸张名称中不能包含“[”或“]”字符，请重新输入!", AppInfo.AppName);
                this.txtPaperName.Focus();
                return false;
            }


            // Width and height must parse as decimal; for example "21.5" passes and "abc" stops
            // here with focus on the box.
            if (!decimal.TryParse(this.txtPaperWidth.Text.Trim(), out _width))
            {
                MessageBox.Show("纸张宽度不合法，请重新输入!", AppInfo.AppName);
                this.txtPaperWidth.Focus();
                return false;
            }

            if (!decimal.TryParse(this.txtPaperHeight.Text.Trim(), out _height))
            {
                MessageBox.Show("纸张高度不合法，请重新输入!", AppInfo.AppName);
                this.txtPaperHeight.Focus();
                return false;
            }

            // Together with the checks below, each size must lie in the range above 0 and at most
            // 99; for example "0" and "120" are rejected while "99" passes.
            if (_width <= 0)
            {
                MessageBox.Show("纸张宽度不能小于或等于零，请重新输入!", AppInfo.AppName);
                this.txtPaperWidth.Focus();
                return false;
            }


            if (_height <= 0)
            {
                MessageBox.Show("纸张高度不能小于或等于零，请重新输入!", AppInfo.AppName);
                this.txtPaperHeight.Focus();
                return false;
            }

            if (_width > 99)
            {
                MessageBox.Show("纸张宽度不能大于或等于99，请重新输入!", AppInfo.AppName);
                this.txtPaperWidth.Focus();
                return false;
            }


            if (_height > 99)
            {
                MessageBox.Show("纸张高度不能大于或等于99，请重新输入!", AppInfo.AppName);
                this.txtPaperHeight.Focus();
                return false;
            }

            return true;
        }

        //删除
        private void btnDelete_Click(object sender, EventArgs e)
        {
            //获取选中的数据
            string Name = lstPaperSize.Text;

            //取消新增模式
            IsNew = false;

            if (!string.IsNullOrEmpty(Name))
            {
                try
                {
                    // Cuts the display text at "["; for example "Receipt[8cm X 20cm]" gives
                    // "Receipt". Text without "[" makes Substring throw, which the catch below
                    // reports.
                    Name = Name.Substring(0, Name.IndexOf("["));

                    // A4 stays in the list, so the Select path always has the seeded size to fall
                    // back on.
                    if (Name == "A4")
                    {
                        MessageBox.Show("默认纸张，不允许删除！", AppInfo.AppName);
                        return;
                    }

                    //删除
                    if (!_systemBll.DeletePaperSize(_sheetID, Name))
                    {
                        MessageBox.Show("删除纸张失败！", AppInfo.AppName);
                        return;
                    }
                    MessageBox.Show("删除成功！", AppInfo.AppName);
                    InitData();
                }
                catch (Exception EX)
                {
                    MessageBox.Show("删除纸张失败:！" + EX.Message, AppInfo.AppName);
                }
            }
            else
            {
                MessageBox.Show("请选中需要删除的纸张格式！", AppInfo.AppName);
            }
        }

        /// <summary>
        /// 双击选择
        /// </summary>
        private void lstPaperSize_dlClick(object sender, MouseEventArgs e)
        {
            // Double-click runs the same path as the Select button, including the empty-selection
            // message.
            btnSelect_click(sender, null);
        }

        /// <summary>
        /// Selecting all text on focus or click lets typed input replace the old value.
        /// </summary>
        private void txtObjectEnter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void txtMouseClick(object sender, MouseEventArgs e)
        {
            txtObjectEnter(sender, null);
        }

        /// <summary>
        /// 改变焦点
        /// </summary>
        private void lstPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            //获取选中的数据
            string Name = lstPaperSize.Text;

            //取消新增模式
            IsNew = false;

            // Empty text means no selection, so the editor is cleared and save and delete are
            // turned off.
            if (!string.IsNullOrEmpty(Name))
            {
                GetPaperInfo(Name);

                txtPaperName.Text = PaperName;
                // Format "#0.00" shows two decimals, so 29.7 becomes "29.70" and 21 becomes
                // "21.00".
                txtPaperWidth.Text = PaperWidth.ToString("#0.00");
                txtPaperHeight.Text = PaperHeight.ToString("#0.00");

                // A4 is shown read-only: the text boxes, delete and save are all disabled for it.
                if (this.txtPaperName.Text == "A4")
                {
                    this.txtPaperName.Enabled = false;
                    this.txtPaperWidth.Enabled = false;
                    this.txtPaperHeight.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                else
                {
                    this.txtPaperName.Enabled = true;
                    this.txtPaperWidth.Enabled = true;
                    this.txtPaperHeight.Enabled = true;
                    this.btnDelete.Enabled = true;
                    this.btnSave.Enabled = true;
                }
            }
            else
            {
                //设置控件禁用状态
                setDisOperStatus();
            }
        }

        /// <summary>
        /// 设置控件禁用状态
        /// </summary>
        protected void setDisOperStatus()
        {
            //设置控件初值
            this.txtPaperName.Text = "";
            // The boxes show "0" rather than empty; the text boxes' enabled state is left as it
            // was.
            this.txtPaperWidth.Text = "0";
            this.txtPaperHeight.Text = "0";

            //设置控件状态
            this.btnSave.Enabled = false;
            this.btnDelete.Enabled = false;
        }

        /// <summary>
        /// 将选中的“纸张名称[宽高]”格式字符串，解析成名称宽高字符串
        /// </summary>
        /// <param name="Name"></param>
        protected void GetPaperInfo(string Name)
        {
            try
            {
                // Recovers the bare name from "name[...]" text before looking it up in the cached
                // table.
                Name = Name.Substring(0, Name.IndexOf("["));
                // Single quotes are doubled for the DataTable filter syntax; for example a name
                // O'Neil becomes the filter value 'O''Neil'.
                DataRow[] rows = _dt.Select("paper_name ='" + Name.Replace("'", "''") + "'");
                // When no row matches, the output fields keep their previous values.
                if (rows.Length > 0)
                {
                    PaperName = rows[0]["paper_name"].ToString();
                    PaperWidth = double.Parse(rows[0]["paper_width"].ToString());
                    PaperHeight = double.Parse(rows[0]["paper_height"].ToString());
                }
            }
            catch (Exception)
            {
                // Any parse or lookup failure resets the outputs to an empty name and zero size.
                PaperName = "";
                PaperWidth = 0;
                PaperHeight = 0;
            }
        }

        #endregion

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Cancel path: leaves IsSelected false and closes; Esc and the form's CancelButton
            // also come here.
            IsSelected = false;
            this.Close();
        }

        /// <summary>
        /// 快捷键处理
        /// </summary>
        private void FrmPaperSize_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the focused control does.
            if (e.KeyData == Keys.Escape)
            {
                btnExit_Click(null, null);
                return;
            }

            // A bare S key, with no modifier, triggers Select unless one of the text boxes has
            // focus.
            if (e.KeyData == Keys.S && !txtPaperName.Focused && !txtPaperWidth.Focused && !txtPaperHeight.Focused)
            {
                // Passed null as sender and args; the Select handler does not read either.
                btnSelect_click(null, null);
                return;
            }

            if (e.KeyData == Keys.F2)
            {
                // Save runs its own enabled check, so F2 does nothing while saving is turned off.
                btnSave_Click(null, null);
                return;
            }

        }
    }
}
