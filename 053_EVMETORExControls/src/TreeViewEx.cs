/*
 * Builds a WinForms tree from a DataTable under one reusable root node, using a code column and a
 * name column. There are three fills: a flat list of rows under the root, a hierarchy inferred
 * from code length in steps of a fixed width, and a hierarchy read from a parent-code column. The
 * root must exist before any fill, set by newRoot or the Root setter. Each fill detaches the root
 * and rebuilds its children through NewTreeNode, which stores each code in the node's Tag. Except
 * after an empty flat fill, it then reattaches the root with only the root expanded.
 * ChangToSimpleModel can afterwards lift the root's children to the top level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// 可关连datatable的Treeview
    /// </summary>
    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// Read only by ChangToSimpleModel. When false, each lifted node's Tag is overwritten with
        /// an empty string; when true, the code stored by NewTreeNode is kept.
        /// </summary>
        public bool SimpleRootNodeTagVaild;

        /// <summary>
        /// Shared by all fills, which assign _root.Text without a null check. It stays null until
        /// newRoot or the Root setter provides a node, and a fill called before that fails with an
        /// exception.
        /// </summary>
        private TreeNode _root;

        /// <summary>
        /// 展示节点
        /// </summary>
        public TreeNode Root
        {
            get { return _root; } 
            set { _root = value; }
        }

        /// <summary>
        /// Read by NewTreeNode as each node is created, so changing it later does not relabel nodes
        /// already in the tree.
        /// </summary>
        private bool _DispalyNo = true;

        /// <summary>
        /// 设置是否展示节点编号
        /// </summary>
        public bool DispalyNo
        {
            get { return _DispalyNo; }
            set { _DispalyNo = value; }
        }

        /// <summary>
        /// Stored by the fills. SetNodeMultiLevel(string, TreeNode) reads the table and the column
        /// names, so it works only after the parent-column fill has set them.
        /// </summary>
        private DataTable _dt;


        private string _columNo = string.Empty;
        private string _columName = string.Empty;
        private string _ColumParent = string.Empty;

        private System.ComponentModel.IContainer components;

        ImageList _imglist = new ImageList();

        /// <summary>
        /// Images are added in this order so that index 0 is the root icon, 1 an ordinary node and
        /// 2 a selected node; these are the indices every method below assigns.
        /// </summary>
        public TreeViewEx()
        {
            _imglist.Images.Add(EVMETOR.ExControls.Properties.Resources.control_tree_root);
            _imglist.Images.Add(EVMETOR.ExControls.Properties.Resources.control_tree_node);
            _imglist.Images.Add(EVMETOR.ExControls.Properties.Resources.control_tree_select);
            this.ImageList = _imglist;
        }

        /// <summary>
        /// 新建一个虚拟节点,以便即使在不确定是否为简单模式下也能直接使用
        /// </summary>
        public void newRoot()
        {
            // Repeated calls keep the existing root, with its text and children untouched.
            if (_root == null)
            {
                _root = new TreeNode("根节点");
                _root.Tag = "";
                _root.ImageIndex = 0;
                _root.SelectedImageIndex = 0;
                this.Nodes.Add(_root);
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="dt"></param>
        public void TreeNodeFill(DataTable dt,string rootName, string ColumNo, string ColumName)
        {
            this.Nodes.Remove(_root);

            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
          
            _root.Nodes.Clear();
            // With an empty table the root is not added back, so the control is left without it
            // until another fill succeeds.
            if (_dt.Rows.Count > 0)
            {
                string No, Name;
                foreach (DataRow row in _dt.Rows)
                {
                    No = row[_columNo].ToString().Trim();
                    Name = row[_columName].ToString().Trim();

                    TreeNode node = NewTreeNode(No, Name);
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 2;
                    this._root.Nodes.Add(node);
                }

                this.Nodes.Add(_root);
                this.CollapseAll();
                _root.Expand();
                this.EndUpdate();
            }       
        }

        /// <summary>
        /// 按照每1个美分进制形成多级树（注意：很显然不支持分类出现跨级别的现象）
        /// </summary>
        /// <param name="dt">分类表</param>
        /// <param name="rootName">树名称</param>
        /// <param name="ColumNo">分类编号</param>
        /// <param name="ColumName">分类名称</param>
        /// <param name="ClsLen">分类进制</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName,int ClsLen)
        {
            this.Nodes.Remove(_root);

            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
            _root.Nodes.Clear();

            //以下处理，单进制按照资料结构中的级数，进行TreeNode生成
            NodeContent root = new NodeContent();
            // This wrapper for the root has an empty code of length 0 and no parent. Every placed
            // code is therefore deeper than it, and the upward search in SetNodeMultiLevel stops
            // here.
            root.CurNode = _root;

            if (_dt.Rows.Count > 0)
            {
                string No, Name;
                foreach (DataRow row in _dt.Rows)
                {
                    No = row[_columNo].ToString().Trim();
                    Name = row[_columName].ToString().Trim();
                    NodeContent CurrNC = new NodeContent();
                    CurrNC.ColumNo = No;
                    CurrNC.ColumName = Name;
                    // Only codes whose length is a positive multiple of ClsLen are placed; other
                    // rows are skipped. A ClsLen of 0 throws DivideByZeroException as soon as a
                    // non-empty code is met. Rows must come in code order, because each row is
                    // placed relative to the one placed just before it.
                    if (No.Length > 0 && No.Length % ClsLen == 0)
                    {
                        SetNodeMultiLevel(root, CurrNC);
                        // The placed row becomes the reference for the next one; skipped rows
                        // leave the reference unchanged.
                        root = CurrNC;
                    }
                }
            }

            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// Links a tree node to its code, its name and its parent's wrapper, so the length-based
        /// fill can walk back up the chain of ancestors.
        /// </summary>
        public class NodeContent
        {
            public TreeNode CurNode;
            public string ColumNo = string.Empty;
            public string ColumName = string.Empty;
            public NodeContent ParentNC;
        }

        /// <summary>
        /// Placement goes by code length only, not by prefix. Example with ClsLen 2 and rows 01,
        /// 0101, 0102, 02: 01 is longer than the root's empty code, so it goes under the root. 0101
        /// is longer than 01, so it goes under 01. 0102 equals 0101 in length, so it joins 0101's
        /// parent, 01. 02 is shorter than 0102, so the search moves up to 01, finds equal length
        /// and adds 02 to 01's parent, the root.
        /// </summary>
        public void SetNodeMultiLevel(NodeContent PreNC, NodeContent CurNC)
        {
            if (CurNC.ColumNo.Length > PreNC.ColumNo.Length)//上前了
            {
                TreeNode CurrentNode = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                CurrentNode.ImageIndex = 1;
                CurrentNode.SelectedImageIndex = 2;
                CurNC.CurNode = CurrentNode;
                CurNC.ParentNC = PreNC;
                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);//加入上级
            }
            else if (CurNC.ColumNo.Length == PreNC.ColumNo.Length)//如果和上级级别一样，则认为是平级关系
            {
                TreeNode CurrentNode = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                CurrentNode.ImageIndex = 1;
                CurrentNode.SelectedImageIndex = 2;
                CurNC.CurNode = CurrentNode;
                CurNC.ParentNC = PreNC.ParentNC;
                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);//加入上级
            }
            else//如果级次变小，会逐级向上寻找
            {
                // The climb ends at the root wrapper at the latest, since its length of 0 is
                // shorter than any placed code.
                SetNodeMultiLevel(PreNC.ParentNC, CurNC);
            }
        }

        /// <summary>
        /// 递归填充数据
        /// </summary>
        /// <param name="dt"></param>

        public void TreeNodeFill(DataTable dt,string rootName, string ColumNo, string ColumName, string ColumParent)
        {
            this.Nodes.Remove(_root);

            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _ColumParent = ColumParent;

            _root.Text = rootName;
            // Takes the fourth column of the first row as the root's Tag, so the table needs at
            // least one row and four columns or this line throws.
            _root.Tag = dt.Rows[0].ItemArray[3];
            _root.Nodes.Clear();

            NodeContent root = new NodeContent();
            root.CurNode = _root;

            // Starts the recursive build from the empty parent code, which matches rows whose
            // parent value is blank or "0".
            SetNodeMultiLevel(string.Empty, _root);

            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// 对有父子关系的数据进行nodes多层填充
        /// </summary>
        /// <param name="ClsNo"></param>
        /// <param name="node"></param>

        public void SetNodeMultiLevel(string ClsNo, TreeNode node)
        {
            string No;
            string Name;
            string PNo;
            object ColumPNo;//父级
            // Each call scans every row for children of ClsNo and recurses into each child it
            // finds, so every node added costs one full scan of the table. A row that is its own
            // ancestor makes the recursion never end. Example: with rows A (parent empty) and B
            // (parent A), the call for the empty code adds A, the call for A adds B, and the call
            // for B finds nothing.
            foreach (DataRow row in _dt.Rows)
            {
               No= row[_columNo].ToString().Trim();
               Name=row[_columName].ToString().Trim();

                ColumPNo=row[_ColumParent];
                // DBNull converts to an empty string, so a null parent is treated like an empty or
                // "0" parent and the row becomes top-level.
                if (string.IsNullOrEmpty(ColumPNo.ToString()) || ColumPNo.ToString() == "0")
                {
                    PNo = string.Empty;
                }
                else
                {
                    PNo = ColumPNo.ToString().Trim();
                }
                // Matching uses trimmed, case-sensitive string equality between the parent value
                // and the current code.
                if (PNo == ClsNo || PNo=="0")
                {
                    TreeNode childnode = NewTreeNode(No, Name);
                    childnode.ImageIndex = 1;
                    childnode.SelectedImageIndex = 2;
                    node.Nodes.Add(childnode);
                    SetNodeMultiLevel(No, childnode);
                }
            }     
        }

        /// <summary>
        /// 新增一个节点，处理是否现实编号
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        TreeNode NewTreeNode(string itemNo,string itemName)
        {
            TreeNode node;
            // The Tag always holds the code, whatever DispalyNo says. With DispalyNo true, code 01
            // and name Bread give the label [01]Bread.
            if (_DispalyNo)
            {
                node =new TreeNode("[" + itemNo + "]" + itemName);
            }
            else
            {
                node = new TreeNode(itemName);
            }
            node.Tag = itemNo;
            return node;
        }

        /// <summary>
        /// 把根节点的子节点从根列表中复制到可视树列表中
        /// </summary>
        public void ChangToSimpleModel()
        {
            // Expects the root to exist. Afterwards the root is detached and empty, and each
            // former child sits at the top level.
            this.Nodes.Remove(_root);
            // The children are taken out of _root.Nodes before being added to the visible list.
            TreeNode[] children = new TreeNode[_root.Nodes.Count];
            _root.Nodes.CopyTo(children, 0);
            // A TreeNode can belong to only one collection, so adding a child still owned by the
            // root would throw. Copying the children and then clearing the root frees each node
            // first.
            _root.Nodes.Clear();
            foreach (TreeNode node in children)
            {
                if (!SimpleRootNodeTagVaild)
                    node.Tag = "";
                this.Nodes.Add(node);
            }
            // When one top-level node is left, it takes the root icon at index 0; when there are
            // several, each keeps the ordinary icons.
            if (this.Nodes.Count == 1)
            {
                Nodes[0].ImageIndex = 0;
                Nodes[0].SelectedImageIndex = 0;
            }
            this.ExpandAll();
            this.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
            if (disposing)
            {
                // The image list is created in this control's field initializer and belongs to it,
                // so it is disposed together with the control.
                _imglist.Dispose();
            }
        }

        #region 自动生成代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
                
        #endregion
    }
}
