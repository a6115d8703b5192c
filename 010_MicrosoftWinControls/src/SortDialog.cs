/*
 * Lets the user choose which configured fields make up a sort order, in what sequence and with
 * which descending flags, and returns the result as two comma-separated strings. ConfigList must
 * be set before the form loads, because Load builds a DataTable from it once, binds its
 * DefaultView to the grid and replaces the grid's columns with a fixed five-column layout.
 * Double-clicking a row adds it to or removes it from the order and renumbers the chosen rows
 * 1..n. Clicking the third column toggles descending for a chosen row. OK turns the chosen rows
 * into the strings and sets DialogResult.OK. When FormType is not sort, the descending column is
 * hidden and ASC and DESC are stripped from the returned strings.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Collections.Generic;

using Microsoft.Common;


namespace Microsoft.WinControls
{

    /// <summary>
    /// 排序/筛选字段选择窗体
    /// </summary>
    public partial class SortDialog : System.Windows.Forms.Form
    {
        #region Instance Variables (5)

        /// <summary>
        /// Initializes a new instance of the <see cref="SortDialog"/> class.
        /// </summary>
        public SortDialog()
        {
            InitializeComponent();

        }

        #region 成员变量

        /// <summary>
        /// 配置列表
        /// </summary>
        private List<SortData> m_configList = null;

        /// <summary>
        /// 前台排序字符串
        /// </summary>
        private string m_frontSortString = "";

        /// <summary>
        /// 后台排序字符串
        /// </summary>
        private string m_backSortString = "";

        /// <summary>
        /// 列显示字段
        /// </summary>
        private string m_fieldsText = "Order,Field,Desc";

        /// <summary>
        /// 窗体类型
        /// </summary>
        private string m_formType = "sort";



        /// <summary>
        /// 选择的数据视图
        /// </summary>
        private DataView m_sortView = null;

        #endregion


        #endregion Instance Variables

        #region Public Properties (6)

        #region 公共属性

        /// <summary>
        /// 配置列表(有两个列)
        ///     FiledName:字段列表名
        ///     FiledCaption:字段标题名
        /// </summary>
        public List<SortData> ConfigList
        {
            get
            {
                return this.m_configList;
            }
            set
            {
                // Read only when the form first loads, so a list assigned later is not shown.
                // Every item needs a non-null FieldName, because CreateSortTable splits it.
                this.m_configList = value;
            }
        }

        /// <summary>
        /// 前台排序字符串
        /// </summary>
        public string FrontSortString
        {
            get
            {
                // The comparison ignores case and surrounding spaces; any other FormType value
                // counts as filter mode.
                if (this.m_formType.ToLower().Trim() == "sort")
                {
                    return this.m_frontSortString;
                }
                else
                {
                    // Filter mode removes the direction words but keeps their spaces, so "Name
                    // DESC,Id ASC" becomes "Name ,Id ".
                    return this.m_frontSortString
                    .Replace("DESC", "").Replace("ASC", "");
                }
            }
        }

        /// <summary>
        /// 后台排序字符串
        /// </summary>
        public string BackSortString
        {
            get
            {
                if (this.m_formType.ToLower().Trim() == "sort")
                {
                    return this.m_backSortString;
                }
                else
                {
                    // Applies the same stripping as FrontSortString, here to the full field names.
                    return this.m_backSortString
                    .Replace("DESC", "").Replace("ASC", "");
                }
            }
        }

        /// <summary>
        /// 筛选 提示文字
        /// </summary>
        public string PromptText
        {
            get
            {
                return this.lblPrompt.Text;
            }
            set
            {
                this.lblPrompt.Text = value;
            }
        }

        /// <summary>
        /// 筛选 清空按钮文字
        /// </summary>
        public string ClearButtonText
        {
            get
            {
                return this.btnClear.Text;
            }
            set
            {
                this.btnClear.Text = value;
            }
        }

        /// <summary>
        /// 筛选 确定按钮文字
        /// </summary>
        public string ConfirmButtonText
        {
            get
            {
                return this.btnConfirm.Text;
            }
            set
            {
                this.btnConfirm.Text = value;
            }
        }


        /// <summary>
        /// 筛选 取消按钮文字
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return this.btnCancel.Text;
            }
            set
            {
                this.btnCancel.Text = value;
            }
        }

        /// <summary>
        /// 列表显示字段
        /// </summary>
        public string FieldsText
        {
            get
            {
                return this.m_fieldsText;
            }
            set
            {
                // Holds comma-separated headers for the order, caption and descending columns.
                // CreateStyle reads the first three entries, so fewer than three throws
                // IndexOutOfRangeException at load.
                this.m_fieldsText = value;
            }
        }


        /// <summary>
        /// 筛选 确定按钮图片
        /// </summary>
        public Image ConfrimImage
        {
            get
            {
                return this.btnConfirm.Image;
            }
            set
            {
                this.btnConfirm.Image = value;
            }
        }


        /// <summary>
        /// 筛选 取消按钮图片
        /// </summary>
        public Image CancelImage
        {
            get
            {
                return this.btnCancel.Image;
            }
            set
            {
                this.btnCancel.Image = value;
            }
        }

        /// <summary>
        /// 筛选 清空按钮图片
        /// </summary>
        public Image ClearImage
        {
            get
            {
                return this.btnClear.Image;
            }
            set
            {
                this.btnClear.Image = value;
            }
        }

        /// <summary>
        /// 窗体类型，sort表示排序，filter表示筛选
        /// </summary>
        public string FormType
        {
            get
            {
                return this.m_formType;
            }
            set
            {
                // Read at load to choose the grid layout and on every read of the sort strings.
                // CreateStyle treats only the exact lowercase value sort as sort mode.
                this.m_formType = value;
            }
        }

        #endregion
        #endregion Public Properties

        #region Message Handler (6)

        #region 事件消息处理

        /// <summary>
        /// 当窗体加载时初始化数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SortDialog_Load(object sender, EventArgs e)
        {
            // Init does its work only on the first load, so showing the same instance again keeps
            // the earlier choices.
            this.Init();
        }



        /// <summary>
        /// 单击列表时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgList_Click(object sender, EventArgs e)
        {
            // A single click acts only on the descending column; double-click is what changes
            // which fields are chosen.
            this.ResetCheckStatus();
        }
        /// <summary>
        /// 双击列表中的某行时，将该记录的状态置后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgList_DoubleClick(object sender, EventArgs e)
        {
            this.ResetSelectStatus();
        }
        /// <summary>
        /// 单击清空按钮时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears every choice but leaves the dialog open.
            this.CancelStatus();
        }
        /// <summary>
        /// 单击确认按钮时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.SaveStatus();
        }
        /// <summary>
        /// 单击取消按钮时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The sort strings keep whatever the last OK or Clear left in them.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion


        #endregion Message Handler

        #region Instance Methods (13)



        #region 内部方法

        /// <summary>
        /// m_sortView also serves as the built-once flag. AllowNew is off so the bound view offers
        /// no blank new row.
        /// </summary>
        private void Init()
        {
            if (this.m_sortView == null)
            {
                this.m_sortView = this.CreateSortTable().DefaultView;
                this.m_sortView.AllowNew = false;
                this.dgList.DataSource = this.m_sortView;
                // Called after binding, so Columns.Clear removes the columns the grid generated
                // from the bound table.
                this.CreateStyle();
            }
        }

        //======================
        // 目        的：
        //      创建数据表
        //======================
        private DataTable CreateSortTable()
        {
            // FieldIndex holds a row's position in the sort starting at 1 and stays DBNull while
            // the field is not chosen; IsDesc defaults to false.
            DataTable rsTable = new DataTable("SelectTable");

            DataColumn dc1 = new DataColumn("FieldIndex", typeof(int));
            rsTable.Columns.Add(dc1);

            dc1 = new DataColumn("FieldName", typeof(string));
            rsTable.Columns.Add(dc1);

            dc1 = new DataColumn("ShortFieldName", typeof(string));
            rsTable.Columns.Add(dc1);

            dc1 = new DataColumn("FieldCaption", typeof(string));
            rsTable.Columns.Add(dc1);

            dc1 = new DataColumn("IsDesc", typeof(bool));
            dc1.DefaultValue = false;
            rsTable.Columns.Add(dc1);



            DataRow tmpRow;
            // The foreach throws NullReferenceException if ConfigList was never set.
            foreach (SortData tmpSort in this.m_configList)
            {
                tmpRow = rsTable.NewRow();
                tmpRow["FieldName"] = tmpSort.FieldName;
                tmpRow["FieldCaption"] = tmpSort.FieldCaption;
                // ShortFieldName is the last dot-separated part: Orders.CustomerName gives
                // CustomerName, and a name without a dot is kept whole.
                tmpRow["ShortFieldName"] = tmpSort.FieldName.Split('.')[tmpSort.FieldName.Split('.').Length - 1];
                rsTable.Rows.Add(tmpRow);

            }

            return rsTable;
        }

        private void CreateStyle()
        {
            this.dgList.AllowUserToAddRows = false;
            this.dgList.Columns.Clear();

            // Other methods rely on the column order built here: index 2 is the descending check
            // box that the click handlers test for.
            string[] tmpColNames = this.m_fieldsText.Split(',');

            DataGridViewColumn dc1 = new DataGridViewTextBoxColumn();
            dc1.HeaderText = tmpColNames[0];
            if (this.m_formType == "sort")
            {
                // This is an exact, case-sensitive check. Any other value gives the filter layout,
                // with a 60-pixel order column and a hidden descending column.
                dc1.Width = 40;
            }
            else
            {
                dc1.Width = 60;
            }
            dc1.ValueType = typeof(int);
            dc1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dc1.DataPropertyName = "FieldIndex";
            dc1.ReadOnly = true;
            this.dgList.Columns.Add(dc1);

            dc1 = new DataGridViewTextBoxColumn();
            dc1.HeaderText = tmpColNames[1];
            dc1.ValueType = typeof(string);
            dc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dc1.DataPropertyName = "FieldCaption";
            dc1.ReadOnly = true;
            this.dgList.Columns.Add(dc1);

            dc1 = new DataGridViewCheckBoxColumn();
            if (this.m_formType == "sort")
            {
                dc1.Visible = true;
            }
            else
            {
                dc1.Visible = false;
            }
            dc1.HeaderText = tmpColNames[2];
            dc1.Width = 40;
            dc1.ValueType = typeof(bool);
            dc1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dc1.DataPropertyName = "IsDesc";
            this.dgList.Columns.Add(dc1);

            // The two hidden columns keep both field names bound in the grid without showing them.
            dc1 = new DataGridViewTextBoxColumn();
            dc1.HeaderText = "ShortFieldName";
            dc1.ValueType = typeof(string);
            dc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dc1.DataPropertyName = "ShortFieldName";
            dc1.ReadOnly = true;
            dc1.Visible = false;
            this.dgList.Columns.Add(dc1);

            dc1 = new DataGridViewTextBoxColumn();
            dc1.HeaderText = "FieldName";
            dc1.ValueType = typeof(string);
            dc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dc1.DataPropertyName = "FieldName";
            dc1.ReadOnly = true;
            dc1.Visible = false;
            this.dgList.Columns.Add(dc1);
        }

        //======================
        // 目        的：
        //      清空所选择的字段
        //======================
        private void CancelStatus()
        {
            // Resets every row in the view, and EndEdit commits each row's change.
            for (int i = 0; i < this.m_sortView.Count; i++)
            {
                this.m_sortView[i]["FieldIndex"] = DBNull.Value;
                this.m_sortView[i]["IsDesc"] = false;
                this.m_sortView[i].EndEdit();
            }
            this.m_frontSortString = "";
            this.m_backSortString = "";

            // Repaints so the cleared order numbers and check boxes show at once.
            this.Refresh();
        }


        //======================
        // 目        的：
        //      保存所选择的字段
        //======================
        private void SaveStatus()
        {
            this.m_frontSortString = "";
            this.m_backSortString = "";
            // The FieldIndex>0 filter skips DBNull rows and orders the chosen ones by FieldIndex,
            // so the strings follow the user's sequence.
            DataRow[] selectRows = this.m_sortView.Table.Select("FieldIndex>0", "FieldIndex");
            for (int i = 0; i < selectRows.Length; i++)
            {
                string lsType = "ASC";
                if ((bool)selectRows[i]["IsDesc"])
                {
                    lsType = "DESC";

                }

                if (this.m_frontSortString == "")
                {
                    // With Customer.Name chosen at 1 and marked descending and Id chosen at 2, the
                    // front string is "Name DESC,Id ASC" and the back string is "Customer.Name
                    // DESC,Id ASC".
                    this.m_frontSortString = selectRows[i]["ShortFieldName"] + " " + lsType;
                    this.m_backSortString = selectRows[i]["FieldName"] + " " + lsType;
                }
                else
                {
                    this.m_frontSortString += "," + selectRows[i]["ShortFieldName"] + " " + lsType;
                    this.m_backSortString += "," + selectRows[i]["FieldName"] + " " + lsType;
                }
            }

            // Set even when nothing is chosen, in which case both strings are empty.
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// 重置记录的选择状态
        /// </summary>
        private void ResetSelectStatus()
        {
            // With no current cell, for example in an empty list, there is nothing to toggle.
            if (this.dgList.CurrentCell == null)
                return;

            // The grid row index is used directly on the view. This works because the grid is
            // bound to m_sortView and none of its columns can be sorted, so both share one row
            // order.
            int selectIndex = this.dgList.CurrentCell.RowIndex;

            // Double-clicks on the descending column are left to the click handler.
            if (this.dgList.CurrentCell.ColumnIndex != 2)
            {
                if (this.m_sortView[selectIndex]["FieldIndex"] != DBNull.Value)
                {
                    this.m_sortView[selectIndex]["FieldIndex"] = DBNull.Value;
                    this.m_sortView[selectIndex]["IsDesc"] = false;
                }
                else
                {
                    // A newly chosen field goes to the end: with three fields already chosen it
                    // gets 4.
                    this.m_sortView[selectIndex]["FieldIndex"] = this.m_sortView.Table.Select("FieldIndex > 0").Length + 1;
                }

                // Changes are accepted both before and after renumbering, so the table holds no
                // pending edits when the handler returns.
                this.m_sortView.Table.AcceptChanges();
                DataRow[] selectRows = this.m_sortView.Table.Select("FieldIndex>0", "FieldIndex");
                for (int i = 0; i < selectRows.Length; i++)
                {
                    // Closes gaps in the order. With A=1, B=2 and C=3, removing B leaves A=1 and
                    // C=3, which this loop turns into A=1 and C=2.
                    selectRows[i]["FieldIndex"] = i + 1;
                }
            }

            this.m_sortView.Table.AcceptChanges();

        }
        /// <summary>
        /// 重置记录的降序勾选状态
        /// </summary>
        private void ResetCheckStatus()
        {
            if (this.dgList.CurrentCell == null)
                return;

            int selectIndex = this.dgList.CurrentCell.RowIndex;
            // Only the descending column reacts; clicks on other columns do nothing.
            if (this.dgList.CurrentCell.ColumnIndex == 2)
            {
                if (this.m_sortView[selectIndex]["FieldIndex"] != DBNull.Value)
                {
                    // For a chosen field, this toggles descending in the bound row and makes the
                    // cell editable.
                    this.m_sortView[selectIndex]["IsDesc"] =
                        !(bool)this.m_sortView[selectIndex]["IsDesc"];

                    this.dgList.CurrentCell.ReadOnly = false;
                }
                else
                {
                    // A field that is not chosen cannot be marked descending, so the cell is
                    // forced to false and made read-only.
                    this.dgList.CurrentCell.Value = false;
                    this.dgList.CurrentCell.ReadOnly = true;

                }
            }

        }

        #endregion

        #endregion Instance Methods

    }
}
