/*
 * A labelled combo box that lists Hashtable entries sorted by key and tracks the chosen key in Id.
 * Entries come from SetHashTableData or, at run time, from a lookup chosen by CombFlag when the
 * control loads. Picking an item sets Id. Setting Id writes the matching display text into the
 * combo, using the TextType format also used for the list items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.UControls
{
    // The list kinds are 033's CombListFlag: 058's lacks the tables the control loads itself.
    using CombListFlag = EVMETOR.Renbenor.Model.CombListFlag;

    /// <summary>
    /// 这个公共控件主要实现哈希表的显示，允许直接设置哈希表。
    /// </summary>
    public partial class UCCombList : UserControl
    {
        /// <summary>
        /// Key of the current entry. Setting it through Id only changes the combo's text, not its
        /// SelectedIndex.
        /// </summary>
        private string id;
        private Hashtable hashTableData = null;
        private int textType = 0;
        private CombListFlag _combFlag;

        public UCCombList()
        {
            InitializeComponent();
        }

        #region Public

        /// <summary>
        /// 获取或设置标题
        /// </summary>
        [Category("星禾")]
        public string Title
        {
            get { return lbTitle.Text; }
            set { lbTitle.Text = value; }
        }

        /// <summary>
        /// 获取或设置Combobox里内容（可能不需要）
        /// </summary>
        [Category("星禾")]
        public string Value
        {
            get { return cbbList.Text; }
            set { cbbList.Text = value; }
        }

        /// <summary>
        /// 获取或设置当前选择的Combobox的Id
        /// </summary>
        [Category("星禾")]
        public string Id
        {
            get { return id; }
            set
            {
                id = value;
                SetValueById();
            }
        }

        /// <summary>
        /// 获取或设置Combo组件的编辑方式
        /// </summary>
        [Category("星禾")]
        public ComboBoxStyle Style
        {
            get { return cbbList.DropDownStyle; }
            set { cbbList.DropDownStyle = value; }
        }

        /// <summary>
        /// 获取或设置Combobox的宽度
        /// </summary>
        [Category("星禾")]
        public int CtlWidth
        {
            get { return cbbList.Width; }
            set { cbbList.Width = value; }
        }

        /// <summary>
        /// 获取或设置Hashtable的Id和值
        /// </summary>
        [Category("星禾")]
        public Hashtable HashTableData
        {
            get { return hashTableData; }
            // The setter only stores the table. SetHashTableData is what rebuilds the items, while
            // SetValueById reads from the stored table.
            set { hashTableData = value; }
        }

        /// <summary>
        /// 获取或设置ComboBox对象
        /// </summary>
        [Category("星禾")]
        public ComboBox ComboBoxObject
        {
            get { return cbbList; }
            // Assigning a new ComboBox only replaces the field. The original control stays in
            // Controls and keeps the SelectedIndexChanged handler.
            set { cbbList = value; }
        }

        /// <summary>
        /// 获取或设置文本框经营显示方式0-编码+名称 1-只显示名称
        /// </summary>
        [Category("星禾")]
        public int TextType
        {
            get { return textType; }
            // Used while items are built and when Id is set; changing it later does not reformat
            // items already added.
            set { textType = value; }
        }

        /// <summary>
        /// 获取或设置combobox是否可用
        /// </summary>
        [Category("星禾")]
        public bool isEnable
        {
            get { return cbbList.Enabled; }
            set { cbbList.Enabled = value; }
        }

        /// <summary>
        /// 获取或设置组合框关联的表
        /// </summary>
        [Category("星禾")]
        public CombListFlag CombFlag
        {
            get { return _combFlag; }
            set { _combFlag = value; }
        }

        /// <summary>
        /// 设置哈希表
        /// </summary>
        public void SetHashTableData(Hashtable hashData)
        {
            // A null table or an empty one leaves the existing items as they were, because only a
            // non-empty table clears the list.
            this.hashTableData = hashData;
            if (hashTableData == null)
            {
                return;
            }
            if (hashTableData.Count > 0)
            {
                cbbList.Items.Clear();
                // Keys are sorted and must be strings for the foreach cast. For example, keys "02"
                // and "01" with text type 0 give the items "[01]name" and then "[02]name".
                ArrayList attrList = new ArrayList(hashData.Keys);
                attrList.Sort();
                ListItem item;
                foreach (string attrKey in attrList)
                {
                    if (this.textType == 0)
                    {
                        item = new ListItem(attrKey, "[" + attrKey + "]" + hashTableData[attrKey].ToString());
                    }
                    else
                    {
                        item = new ListItem(attrKey, hashTableData[attrKey].ToString());
                    }
                    cbbList.Items.Add(item);
                }
            }
        }


        private void cbbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = cbbList.Text;
            ListItem itemSelect = (ListItem)cbbList.SelectedItem;
            if (cbbList.SelectedItem != null)
            {
                // The Id setter calls SetValueById, which rewrites the combo text from the stored
                // table in the same format.
                this.Id = itemSelect.ID;
            }
        }

        /// <summary>
        /// 根据Id赋值
        /// </summary>
        private void SetValueById()
        {
            if (hashTableData == null)
            {
                return;
            }
            // Linear search over the keys. An Id missing from the table, or a null table, leaves
            // the text unchanged.
            foreach (string objKey in hashTableData.Keys)
            {
                if (objKey == this.Id)
                {
                    if (this.textType == 0)
                    {
                        this.Value = "[" + objKey + "]" + hashTableData[objKey].ToString();
                    }
                    else
                    {
                        this.Value = hashTableData[objKey].ToString();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 加载数据，与组合框能关联的列表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCCombList_Load(object sender, EventArgs e)
        {
            // Nothing is loaded in the designer or when CombFlag is None, so no database call
            // happens at design time.
            if (this.DesignMode || this._combFlag == CombListFlag.None)
            {
                return;
            }
            Hashtable table = new Hashtable();
            ListParams para = new ListParams();
            switch (this._combFlag)
            {
                // The branch lookup is filtered to the current branch, so it yields at most that
                // one branch.
                case CombListFlag.StockInfo:     //分店信息表
                    para.Clear();
                    para.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                    table = GCommonBll.GetHashTable("t_bd_branch_info", "branch_no", "branch_name", para);
                    break;
                case CombListFlag.Operator:      //操作员信息
                case CombListFlag.OperList:
                case CombListFlag.Handle:
                case CombListFlag.SalerMan:
                case CombListFlag.InputMan:
                case CombListFlag.DirectClass:
                    table = GCommonBll.GetOperManHashTable();
                    break;
                case CombListFlag.SaleMan:      //营业员表
                    para.Clear();
                    para.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
                    table = GCommonBll.GetHashTable("t_rm_saleman", "sale_id", "sale_name", para);
                    break;
                case CombListFlag.StockInfoInside:
                case CombListFlag.StockInfoOut:
                case CombListFlag.StockOffice:
                case CombListFlag.DirectMark:
                    table = GCommonBll.GetStockHashTable();
                    break;
                case CombListFlag.RmsClass:
                    table = GCommonBll.GetStockHashTable();
                    break;
            }
            // A flag not handled by the switch leaves the table empty, which SetHashTableData
            // ignores, so items set earlier remain.
            SetHashTableData(table);
        }
        #endregion
    }
}
