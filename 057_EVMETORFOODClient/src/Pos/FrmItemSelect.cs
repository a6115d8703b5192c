/*
 * Lets the user pick items for the electronic scale. On load, the item classes from ItemBll are
 * built into a tree, using the length of each class code to choose its level. Selecting a node
 * loads that class's items into the grid. OK or a double-click stores the chosen item numbers in
 * ItemNoList and closes the form, while cancel leaves the list empty. Callers read ItemNoList once
 * the form has closed.
 */
using EVMETOR.FOOD.Base;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 条码秤商品选择
    /// </summary>
    public partial class FrmItemSelect : FrmChild
    {
        #region 字段
        /// <summary>
        /// 数据库交互逻辑层
        /// </summary>
        ItemBll bll = new ItemBll();

        /// <summary>
        /// 商品号列表
        /// </summary>
        List<string> _itemNoList = new List<string>();
        #endregion

        #region 构造函数

        /// <summary>
        /// 条码秤商品选择
        /// </summary>
        public FrmItemSelect()
        {
            // InitializeComponent must run first so dgvItem exists; the column layout is then
            // replaced before any data is bound.
            InitializeComponent();
            this.dgvItem.ListColumn = this.GetSelectItemColums();
            this.dgvItem.SetDataGridViewColumns();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 选中的商品号列表
        /// </summary>
        public List<string> ItemNoList
        {
            // Returns the same list the button and double-click handlers fill, so it holds the
            // final choice only after the form closes.
            get { return this._itemNoList; }
        }

        #endregion

        #region 窗体事件

        private void FrmItemSelect_Load(object sender, EventArgs e)
        {
            List<t_bd_item_cls> itemClsList = new List<t_bd_item_cls>();
            itemClsList = this.bll.GetItemClsInfo();

            // With no classes the user is told and the form closes; the loop below then has
            // nothing to add.
            if (itemClsList.Count == 0)
            {
                MsgBox.Show("无电子称商品资料！请检查后台系统并重新传输！");
                this.Close();
            }

            // intItemCls0 indexes the latest top-level node and intItemCls1 the latest
            // second-level node under it; each new top-level code resets intItemCls1 to -1. The
            // input must list each parent before its children, e.g. "01", "0101", "010101" puts
            // the third under Nodes[0].Nodes[0]; a 4-character code arriving before any
            // 2-character one would index Nodes[-1] and throw.
            int intItemCls0 = -1;
            int intItemCls1 = -1;
            foreach (t_bd_item_cls obj in itemClsList)
            {
                if (obj.item_clsno.Length == 2)
                {
                    intItemCls0++;
                    intItemCls1 = -1;

                    TreeNode trNode = new TreeNode("[" + obj.item_clsno.Trim() + "] " + obj.item_clsname.ToString());
                    // The Tag carries the class code that tVwCls_AfterSelect uses to load that
                    // class's items.
                    trNode.Tag = obj.item_clsno.ToString();
                    this.tVwCls.Nodes.Add(trNode);
                }
                else if (obj.item_clsno.Length == 4)
                {
                    intItemCls1++;

                    TreeNode trNode = new TreeNode("[" + obj.item_clsno.Trim() + "] " + obj.item_clsname.ToString());
                    trNode.Tag = obj.item_clsno.ToString();
                    this.tVwCls.Nodes[intItemCls0].Nodes.Add(trNode);
                }
                else
                {
                    // Any code length other than 2 or 4 is placed at the third level, under the
                    // most recent second-level node.
                    TreeNode trNode = new TreeNode("[" + obj.item_clsno.Trim() + "] " + obj.item_clsname.ToString());
                    trNode.Tag = obj.item_clsno.ToString();
                    this.tVwCls.Nodes[intItemCls0].Nodes[intItemCls1].Nodes.Add(trNode);
                }
            }
            this.tVwCls.ExpandAll();
            this.tVwCls.EndUpdate();

            return;
        }

        #endregion

        #region 获得下一级分类

        /// <summary>
        /// 获得下一级分类
        /// </summary>
        /// <param name="listCls"></param>
        /// <param name="clsParent"></param>
        /// <returns></returns>
        private List<t_bd_item_cls> GetClsOfCls(List<t_bd_item_cls> listCls, string clsParent)
        {
            // Matches cls_parent exactly, keeps input order and returns an empty list when nothing
            // matches.
            List<t_bd_item_cls> listData = new List<t_bd_item_cls>();

            foreach (t_bd_item_cls c in listCls)
            {
                if (c.cls_parent == clsParent)
                {
                    listData.Add(c);
                }
            }

            return listData;
        }
        #endregion
        #region 设置DataGridView

        public List<object> GetSelectItemColums()
        {
            // The "item_no" column name is looked up by both the OK and double-click handlers, so
            // it must stay in this list.
            List<object> list = new List<object>()
            {
                new DataColumnParm("item_no", "货号", 150),
                new DataColumnParm("item_name", "品名", 150),
                new DataColumnParm("item_subno", "自编码"), 
                new DataColumnParm("item_rem", "助记码"),
                new DataColumnParm("item_brand", "品牌编码",80),
                new DataColumnParm("item_clsno", "类别编码",80),
                new DataColumnParm("unit_no", "单位",60),
                new DataColumnParm("item_size", "规格",60),
                new DataColumnParm("sale_price", "零售价",60,AlignmentMethod.Right),
                new DataColumnParm("vip_price", "会员价",60,AlignmentMethod.Right),
            };
            return list;
        }
        #endregion

        private void tVwCls_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node with an empty code leaves the grid showing the items it already had.
            if (!string.IsNullOrEmpty(e.Node.Tag.ToString()))
            {
                this.dgvItem.DtSource = bll.GetItemSalerData(e.Node.Tag.ToString().Trim());
                this.dgvItem.DataBind();
            }
        }

        private void btnCan_Click(object sender, EventArgs e)
        {
            // Clearing the list is how the caller tells that the user cancelled.
            this._itemNoList.Clear();
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _itemNoList.Clear();
            // One entry is added per selected row, in SelectedRows order, and rows whose item
            // number is blank are skipped.
            foreach (DataGridViewRow row in dgvItem.SelectedRows)
            {
                int intColNo = this.dgvItem.Columns["item_no"].Index;
                string strValue = SIString.TryStr(this.dgvItem[intColNo, row.Index].Value);
                if (!string.IsNullOrEmpty(strValue))
                {
                    _itemNoList.Add(strValue);
                }
            }
            this.Close();
        }

        private void dgvItem_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgvItem.CurrentRow == null) return;
            _itemNoList.Clear();
            // A double-click replaces any earlier selection with the current row's item number
            // alone.
            _itemNoList.Add(SIString.TryStr(this.dgvItem.CurrentRow.Cells["item_no"].Value));
            this.Close();
        }
    }
}
