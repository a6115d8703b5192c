/*
 * Builds a tree view from a DataTable under a single root node, in several layouts: a flat list,
 * levels taken from code length, levels taken from a parent-code column, and groups split by a
 * second column. Every fill method needs _root to exist already, set through newRoot or Root. Each
 * fill detaches the root, clears its children, stores the table and column names in fields,
 * rebuilds the nodes through NewTreeNode, then reattaches and expands the root. Each node's Tag
 * holds its code, and image indexes 0, 1 and 2 follow the order of images added in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using EVMETOR.Renbenor.ExControls.Properties;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.ExControls
{
    public class TreeViewEx : TreeView
    {
      #region 变量、成员
        /// <summary>
        /// 给简单的节点 赋ID，默认为空
        /// </summary>
        public bool SimpleRootNodeTagVaild = false;

        private System.Windows.Forms.TreeNode _root = null;

        public System.Windows.Forms.TreeNode Root
        {
            get { return _root; }
            set { _root = value; }
        }


        /// <summary>
        /// When true, NewTreeNode prefixes each node's text with its code in brackets.
        /// </summary>
        public bool DispalyNo
        {
            get { return _DispalyNo; }
            set { _DispalyNo = value; }
        }

        private bool _DispalyNo = true;

        /// <summary>
        /// Kept after a fill because the recursive parent-column build rescans it at every level.
        /// </summary>
        private System.Data.DataTable _dt;

        private string _columNo = string.Empty;
        private string _columName = string.Empty;
        private string _ColumParent = string.Empty;

        private ImageList _imglist = new ImageList();

	#endregion

        /// <summary>
        /// 初始化树
        /// </summary>
        public TreeViewEx()
        {
            // The order of these Adds fixes the indexes used below: 0 for the root, 1 for nodes,
            // and 2 for a selected node.
            _imglist.Images.Add(Resources.control_tree_root);
            _imglist.Images.Add(Resources.control_tree_node);
            _imglist.Images.Add(Resources.control_tree_select);
            this.ImageList = _imglist;
        }

        /// <summary>
        /// 如果根节点为空，新建个根节点，默认的根节点
        /// </summary>
        public void newRoot()
        {
            // A root is created only when none exists, so repeated calls keep the same node. Its
            // empty Tag is what stops ComparaNodeLen when it climbs up to the root.
            if (_root == null)
            {
                _root = new System.Windows.Forms.TreeNode("根节点");
                _root.Tag = "";
                _root.ImageIndex = 0;
                _root.SelectedImageIndex = 0;
                this.Nodes.Add(_root);
            }
        }



        /// <summary>
        /// 平铺显示 （默认显示两层,排序问题 问题关键在排序函数上，不太好排序）
        /// </summary>
        /// <param name="dt">显示的表</param>
        /// <param name="rootName">根节点名称</param>
        /// <param name="ColumNo">ID字段</param>
        /// <param name="ColumName">名称字段</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName)
        {
            // The root must already be set; it is detached while its children are rebuilt. It is
            // put back only when the table has rows, so an empty table leaves the view without the
            // root.
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;//根节点名称
            _root.Nodes.Clear();

            if (_dt.Rows.Count > 0)
            {
                foreach (DataRow dr in _dt.Rows)
                {
                    string itemNo = dr[_columNo].ToString().Trim();
                    string itemName = dr[_columName].ToString().Trim();

                    TreeNode node = NewTreeNode(itemNo, itemName);
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 2;

                    _root.Nodes.Add(node);
                }
                this.Nodes.Add(_root);

                this.CollapseAll();//收起
                _root.Expand();//展示根节点

                this.EndUpdate();
            }

        }

        /// <summary>
        /// 平铺显示 cls非顺序排列
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rootName"></param>
        /// <param name="ColumNo"></param>
        /// <param name="ColumName"></param>
        /// <param name="Clslen">每层码的长度</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName,int ClsLen)
        {

            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;//根节点名称
            _root.Nodes.Clear();

            // The root is the first previous entry and has an empty code, so the first placed row
            // always becomes a child of the root.
            NodeContent PreNC = new NodeContent() { CurNode = _root };

            if (_dt.Rows.Count > 0)
            {
                foreach (DataRow dr in _dt.Rows)
                {
                    string columNo = dr[_columNo].ToString().Trim();
                    string columName = dr[_columName].ToString().Trim();

                    // A row is placed only if its code length is a positive multiple of ClsLen,
                    // which must not be zero or the modulo throws; with ClsLen 2, a code of length
                    // 3 is skipped. Nesting is decided by length alone, measured against the
                    // previously placed row, so each parent row must come before its children.
                    NodeContent CurNC = new NodeContent() { ColumNo = columNo, ColumName = columName };

                    //只拿末级节点
                    if (columNo.Length > 0 && columNo.Length % ClsLen == 0)
                    {
                        SetNodeMultiLevel(PreNC, CurNC);

                        PreNC = CurNC;
                    }
                    
                }
            }

            this.Nodes.Add(_root);
            _root.Expand();//展示根节点

            this.EndUpdate();

        }

        /// <summary>
        /// 平铺显示 （写死，仅限于应用参照方式，不太合适）
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rootName"></param>
        /// <param name="ColumNo"></param>
        /// <param name="ColumName"></param>
        public void TreeNodeFillForDataTable(DataTable dt, string rootName, string ColumNo, string ColumName, string NextNodeName)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;//根节点名称
            _root.Nodes.Clear();

            NodeContent PreNC = new NodeContent() { CurNode = _root };

            //此相邻节点标记
            string itemno, ItemName, NextStr;
            TreeNode curNode = null, preNode = null;
            string preNextStr=string.Empty;

            foreach (DataRow dr in dt.Rows)
            {
                itemno = SIString.TryStr(dr[_columNo]);
                ItemName = SIString.TryStr(dr[_columName]);
                NextStr = SIString.TryStr(dr[NextNodeName]);

                // A row with no code is hung directly under the root and ends the current group,
                // so the next coded row starts a new top-level node.
                if (itemno == string.Empty)
                {
                    //左节点部分，独立分列
                    TreeNode newTreeNode = NewTreeNode(itemno, ItemName);
                    _root.Nodes.Add(newTreeNode);

                    curNode = null;
                    NextStr = string.Empty;
                }
                else if (curNode == null)
                {
                    TreeNode newTreeNode = NewTreeNode(itemno, ItemName);
                    _root.Nodes.Add(newTreeNode);

                    curNode = newTreeNode;
                    preNextStr = NextStr;

                }
                else if (NextStr != preNextStr)
                {
                    // A change in the NextNodeName value from the previous coded row also starts a
                    // new top-level node.
                    TreeNode newTreeNode = NewTreeNode(itemno, ItemName);
                    _root.Nodes.Add(newTreeNode);

                    curNode = newTreeNode;
                    preNextStr = NextStr;
                }
                else
                {
                    //子节点区分，只与最近的字段进行比较
                    TreeNode tn = ComparaNodeLen(itemno, curNode);
                    // tn is null when the climb reaches a node with no code, such as the root, and
                    // the row then becomes a top-level node. Otherwise tn is the parent chosen by
                    // code length.
                    if (tn == null)
                    {
                        TreeNode newTreeNode = NewTreeNode(itemno, ItemName);
                        _root.Nodes.Add(newTreeNode);

                        curNode = newTreeNode;
                        preNextStr = NextStr;
                    }
                    else
                    {
                        TreeNode newTreeNode = NewTreeNode(itemno, ItemName);
                        tn.Nodes.Add(newTreeNode);

                        curNode = newTreeNode;
                        preNextStr = NextStr;
                    }
                }

            }

            this.Nodes.Add(_root);
            _root.Expand();//展示根节点

            this.EndUpdate();
        }

        /// <summary>
        /// 比较长度
        /// </summary>
        /// <param name="ClsNo"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private TreeNode ComparaNodeLen(string ClsNo, TreeNode node)
        {
            // Walks up from the last placed node to find the parent for a code of ClsNo's length.
            // From node 010201, code 02 climbs past 010201 and 0102, which are longer, meets 01,
            // which has the same length, and returns the parent of 01. Code 0103 stops at 0102 and
            // returns 01. Code 01020101 returns 010201 itself.
            if (node == null)
                return null;
            if (SIString.TryStr(node.Tag) == string.Empty)
                return null;

            if (SIString.TryStr(node.Tag).Length == ClsNo.Length)
            {
                return node.Parent;
            }
            else if (SIString.TryStr(node.Tag).Length > ClsNo.Length)
            {
                return ComparaNodeLen(ClsNo, node.Parent);
            }
            else if (SIString.TryStr(node.Tag).Length < ClsNo.Length)
            {
                return node;
            }
            else
            {
                return null;
            }
        }

        

        /// <summary>
        /// 树 tag存的是ID
        /// </summary>
        /// <param name="dt">显示的表</param>
        /// <param name="rootName">根节点显示的名称</param>
        /// <param name="ColumNo">树节点显示ID的字段</param>
        /// <param name="ColumName">树节点显示名称的字段</param>
        /// <param name="ColumParent">数据表显示父级ID的字段</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName, string ColumParent)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _ColumParent = ColumParent;

            _root.Text = rootName;//根节点名称
            _root.Nodes.Clear();

            NodeContent PreNC = new NodeContent() { CurNode = _root };

            // The recursion starts at the root with an empty parent code, so rows with a blank
            // parent column become its top-level children.
            SetNodeMultiLevel(string.Empty, _root);

            this.Nodes.Add(_root);
            _root.Expand();//展示根节点

            this.EndUpdate();
        }


        /// <summary>
        /// Links a placed row to its tree node and to the entry it was placed under, so
        /// SetNodeMultiLevel can climb back toward the root.
        /// </summary>
        public class NodeContent
        {
            public TreeNode CurNode = null;
            public NodeContent ParentNC = null;
            public string ColumNo = string.Empty;
            public string ColumName = string.Empty;
        }


        /// <summary>
        /// 设置节点 基于
        /// </summary>
        /// <param name="PreNC">父级节点内容</param>
        /// <param name="CurNC">新增节点内容</param>
        public void SetNodeMultiLevel(NodeContent PreNC, NodeContent CurNC)
        {
            //如果新增节点比父级长
            if (CurNC.ColumNo.Length > PreNC.ColumNo.Length)
            {
                // A code longer than the previous row's makes the new row its child. For example,
                // with two-character levels and 0101 placed under 01, 0102 has equal length and
                // joins 01. 02 is shorter, so the call repeats with 01, finds equal length, and
                // joins the root.
                TreeNode curNode = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                curNode.ImageIndex = 1;
                curNode.SelectedImageIndex = 2;

                CurNC.CurNode = curNode;
                CurNC.ParentNC = PreNC;

                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
                //与父级同级，采用兄弟节点的父节点
            else if (CurNC.ColumNo.Length == PreNC.ColumNo.Length)
            {
                TreeNode curNode = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                curNode.ImageIndex = 1;
                curNode.SelectedImageIndex = 2;

                CurNC.CurNode = curNode;
                CurNC.ParentNC = PreNC.ParentNC;

                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else
            {
                // The climb ends at the root at the latest, because the root's code is empty and
                // any non-empty code is longer.
                SetNodeMultiLevel(PreNC.ParentNC, CurNC);
            }

        }


        /// <summary>
        /// 设置节点 stutus为零最近分支
        /// </summary>
        /// <param name="ClsNo">父级节点</param>
        /// <param name="node">循环入树节点</param>
        public void SetNodeMultiLevel(string ClsNo, TreeNode node)
        {
            // Each call scans every row of _dt for children of ClsNo, so the work grows with rows
            // times nodes. For example, a row A with a blank parent and a row B with parent A put
            // A under the root and B under A. Parent links must not form a loop, because a row
            // that is its own ancestor recurses without end.
            if (_dt != null && _dt.Rows.Count > 0)
            {
                string columNo, columName, columParent;
                foreach (DataRow dr in _dt.Rows)
                {
                    columNo = dr[_columNo].ToString().Trim();
                    columName = dr[_columName].ToString().Trim();

                    Object val = dr[_ColumParent];
                    // A DBNull parent gives an empty string here and is treated like a blank
                    // parent.
                    if (string.IsNullOrEmpty(val.ToString()))
                        columParent = string.Empty;
                    else
                        columParent = val.ToString().Trim();

                    if (columParent == ClsNo)
                    {
                        TreeNode node1 = NewTreeNode(columNo, columName);
                        node1.ImageIndex = 1;
                        node1.SelectedImageIndex = 2;
                        node.Nodes.Add(node1);

                        SetNodeMultiLevel(columNo, node1);
                    }
                }
            }
        }


        /// <summary>
        /// 判断要不要显示编号，先添加
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        private TreeNode NewTreeNode(string itemNo, string itemName)
        {
            TreeNode n = null;
            // With DispalyNo on, code 01 and name Sales give the text [01]Sales; the Tag holds the
            // code in both cases.
            if (_DispalyNo)
            {
                n = new TreeNode("[" + itemNo + "]" + itemName);
            }
            else
            {
                n = new TreeNode(itemName);
            }
            n.Tag = itemNo;

            return n;
        }

        /// <summary>
        /// 就只是把根节点的子节点显示出来
        /// </summary>
        public void ChangToSimpleModel()
        {
            // Lifts the root's children to the top level and leaves the root detached. Unless
            // SimpleRootNodeTagVaild is true, the lifted nodes lose their Tag code.
            this.Nodes.Remove(_root);

            // The children are taken out of _root.Nodes before being added to the visible list.
            TreeNode[] children = new TreeNode[_root.Nodes.Count];
            _root.Nodes.CopyTo(children, 0);
            _root.Nodes.Clear();
            foreach (TreeNode tn in children)
            {
                if (!SimpleRootNodeTagVaild)
                {
                    tn.Tag = string.Empty;
                }

                this.Nodes.Add(tn);
            }

            // When only one top-level node remains, it takes the root image.
            if (this.Nodes.Count == 1)
            {
                this.Nodes[0].ImageIndex = 0;
                this.Nodes[0].SelectedImageIndex = 0;
            }

            ExpandAll();
            this.EndUpdate();

        }

        #region 控件自动生成

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The image list is disposed after the base control, and only when disposing from
            // code.
            if (disposing)
            {
                _imglist.Dispose();
            }
        }

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
