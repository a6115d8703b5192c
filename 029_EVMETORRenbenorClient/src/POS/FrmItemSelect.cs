/*
 * Lets the user pick weighing-scale items from a class tree and hands back their item numbers. On
 * load, the item classes are built into a tree, and selecting a node fills the grid with that
 * class's items. Pressing OK collects the item number of every selected row into ItemNoList, while
 * double-clicking a cell returns only the current row's item. Cancel empties the list. Each of
 * these paths then closes the form, so callers read ItemNoList after it closes.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls.DataGrid;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmItemSelect : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// The same business object supplies both the class list at load time and the item rows for
        /// each selected class.
        /// </summary>
        ItemBll bll = new ItemBll();
        /// <summary>
        /// Holds results only after OK or double-click has run; after cancel it is empty, and the
        /// getter hands out the form's own list instance.
        /// </summary>
        public List<string> ItemNoList
        {
            get { return _itemNoList; }
        }
        private List<string> _itemNoList = new List<string>();

        public FrmItemSelect()
        {
            InitializeComponent();
            // Columns are defined here, before any DataSource is assigned in AfterSelect, so the
            // grid's column layout exists when rows arrive.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
        }

        /// <summary>
        /// 窗体载入加载事件
        /// 初始化商品树形结构
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void FrmItemSelect_Load(object sender, EventArgs e)
        {
            List<t_bd_item_cls> listCls = new List<t_bd_item_cls>();
            listCls = bll.GetItemClsInfo();
            if (listCls.Count == 0)
            {
                MsgBox.Show("无电子称商品资料！请检查后台系统并重新传输！");
                Close();
            }

            // These counters hold the index of the latest first-level and second-level node, so a
            // deeper class is attached under the most recently added parent; this relies on the
            // list placing each parent before its children.
            int iClsOfFirst = -1;
            int iClsOfSecond = -1;
            foreach (t_bd_item_cls ent in listCls)
            {
                // Code length decides depth: 2 characters is top level, 4 is second level,
                // anything else third level. For "01", "0101", "010101", the last goes under
                // Nodes[0].Nodes[0].
                if (ent.item_clsno.Length == 2)
                {
                    iClsOfFirst++;
                    // A new top-level class restarts second-level numbering, since its children
                    // are indexed from 0 inside its own Nodes collection.
                    iClsOfSecond = -1;
                    TreeNode trn = new TreeNode("[" + ent.item_clsno.Trim() + "] " + ent.item_clsname.ToString());
                    // The Tag keeps the class code so AfterSelect can query items by it.
                    trn.Tag = ent.item_clsno.ToString();
                    tVwCls.Nodes.Add(trn);
                }
                else if (ent.item_clsno.Length == 4)
                {
                    iClsOfSecond++;
                    TreeNode trn = new TreeNode("[" + ent.item_clsno.Trim() + "] " + ent.item_clsname.ToString());
                    trn.Tag = ent.item_clsno.ToString();
                    tVwCls.Nodes[iClsOfFirst].Nodes.Add(trn);
                }
                else
                {
                    TreeNode trn = new TreeNode("[" + ent.item_clsno.Trim() + "] " + ent.item_clsname.ToString());
                    trn.Tag = ent.item_clsno.ToString();
                    tVwCls.Nodes[iClsOfFirst].Nodes[iClsOfSecond].Nodes.Add(trn);
                }
            }

            tVwCls.ExpandAll();

            tVwCls.EndUpdate();
        }

        /// <summary>
        /// 取得上级商品类别pClsparent下所有下级类别
        /// </summary>
        /// <returns></returns>
        private List<t_bd_item_cls> GetClsOfCls(List<t_bd_item_cls> listCls, string clsParent)
        {
            List<t_bd_item_cls> listClsOfCls = new List<t_bd_item_cls>();
            // Linear scan keeping entries whose cls_parent equals clsParent exactly; no match
            // yields an empty list.
            foreach (t_bd_item_cls ent in listCls)
            {
                if (ent.cls_parent == clsParent)
                {
                    listClsOfCls.Add(ent);
                }
            }
            return listClsOfCls;
        }

        /// <summary>
        /// 选择商品查询画面的列
        /// </summary>
        public List<DataColumnParm> GetSelectItemColums()
        {
            // The first argument of each column is the data field name; "item_no" is the name the
            // OK and double-click handlers look up.
            return new List<DataColumnParm>() 
            {
                new DataColumnParm("item_no", "货号",150),
                new DataColumnParm("item_name", "品名",150),
                new DataColumnParm("item_subno","自编码"),
                new DataColumnParm("item_rem","助记码"),
                new DataColumnParm("item_brand","品牌编码",80),
                new DataColumnParm("item_clsno", "类别编码",80),
                new DataColumnParm("unit_no","单位",60),
                new DataColumnParm("item_size","规格",60),
                new DataColumnParm("sale_price","零售价",60,AlignmentMethod.Right),
                new DataColumnParm("vip_price","会员价",60,AlignmentMethod.Right)
               
            };

        }

        /// <summary>
        /// TreeView AfterSelect事件,据选择的商品类别，查询对应明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tVwCls_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Tag.ToString()))
            {
                // Each selection replaces the grid's rows with the items for the trimmed class
                // code.
                dgvItem.DataSource = bll.GetItemSalerData(e.Node.Tag.ToString().Trim());
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCan_Click(object sender, EventArgs e)
        {
            _itemNoList.Clear();
            Close();
        }

        /// <summary>
        /// 确定按钮触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared first so pressing OK again does not append to an earlier result.
            _itemNoList.Clear();
            foreach (DataGridViewRow row in dgvItem.SelectedRows)
            {
                int index = dgvItem.Columns["item_no"].Index;
                string itemNo = SIString.TryStr(dgvItem[index, row.Index].Value);
                // Rows with an empty item number are skipped rather than returned.
                if (!string.IsNullOrEmpty(itemNo))
                {
                    _itemNoList.Add(itemNo);
                }
            }
            Close();
        }

        private void dgvItem_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvItem.CurrentRow == null)
                return;

            _itemNoList.Clear();
            // Double-click discards any earlier result and returns only the current row's item
            // number.
            _itemNoList.Add(SIString.TryStr(dgvItem.CurrentRow.Cells["item_no"].Value));
            Close();
        }
    }
}
