using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Composite.BaseBlock;

namespace Microsoft.WinControls.Composite.DataBlock
{
    /// <summary>
    /// 树形区块：数据及其子项（配置的 ChildMember）列为带复选框的节点，选中的节点数据即筛选条件
    /// </summary>
    public class TreeBlock : BlockBase
    {
        private TreeView tree;

        public override void CreateContent(BlockConfig _cfg, object _data)
        {
            tree = new TreeView();
            tree.Dock = DockStyle.Fill;
            tree.CheckBoxes = true;
            tree.BorderStyle = BorderStyle.None;
            tree.BackColor = _cfg.Body.BackColor;
            tree.ForeColor = _cfg.Body.ForeColor;
            tree.Font = this.bd.Font;
            tree.AfterCheck += new TreeViewEventHandler(tree_afterCheck);
            AddNodes(tree.Nodes, _data, _cfg);
            tree.ExpandAll();
            this.bd.Controls.Add(tree);
            SetContentHeight(tree.GetNodeCount(true) * tree.ItemHeight);
        }

        public override BlockFilterData GetFilter()
        {
            if (tree == null) return null;
            List<object> checkedList = new List<object>();
            AddChecked(tree.Nodes, checkedList);
            if (checkedList.Count == 0) return null;
            BlockFilterData filter = new BlockFilterData();
            filter.Config = this.BlockStyle as BlockConfig;
            filter.CheckedList = checkedList;
            return filter;
        }

        private void AddNodes(TreeNodeCollection _nodes, object _data, BlockConfig _cfg)
        {
            if (_data == null) return;
            foreach (object item in Entity.ConvertObjectToList<object>(_data))
            {
                TreeNode node = _nodes.Add(Entity.GetValue<string>(item, _cfg.DisplayMember));
                node.Tag = item;
                if (!string.IsNullOrEmpty(_cfg.ChildMember))
                {
                    AddNodes(node.Nodes, Entity.GetProperty(item, _cfg.ChildMember), _cfg);
                }
            }
        }

        private void AddChecked(TreeNodeCollection _nodes, List<object> _checkedList)
        {
            foreach (TreeNode node in _nodes)
            {
                if (node.Checked) _checkedList.Add(node.Tag);
                AddChecked(node.Nodes, _checkedList);
            }
        }

        private void tree_afterCheck(object sender, TreeViewEventArgs e)
        {
            OnSelectChanged(e.Node.Tag, e);
        }
    }
}
