/*
 * Builds tree views from DataTable rows in several layouts: a flat list under a named node, two
 * levels grouped by column values, nesting by code length, and nesting by a parent-code column.
 * Every fill method except LoadDataTree works on the shared root node _root. These methods detach
 * it, clear its children, rebuild them, and reattach it. That makes newRoot (or the Root setter) a
 * required first step. The table and column names are kept in fields so the recursive parent-code
 * builder can read them. NewTreeNode creates the nodes for those methods, storing each code in Tag
 * and optionally adding it to the text. ChangToSimpleModel can then lift the root's children to
 * the top level.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Core;

namespace EVMETOR.Win.Controls
{
    /// <summary>
    /// treeview 的扩展方法
    /// </summary>
    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// 如果转换为单个模式的树，想让根节点的Tag属性有效的话，必须置为true
        /// </summary>
        public bool SimpleRootNodeTagVaild = false;

        /// <summary>
        /// Shared root node that every fill method except LoadDataTree detaches, clears, refills
        /// and reattaches. It stays null until newRoot runs or Root is set, and those methods use
        /// it without a null check.
        /// </summary>
        private TreeNode _root = null;

        /// <summary>
        /// Setting a new root here neither adds it to the control nor removes the old one. The next
        /// fill method removes and re-adds whatever _root then holds.
        /// </summary>
        public TreeNode Root
        {
            get { return _root; }
            set { this._root = value; }
        }

        /// <summary>
        /// When true, NewTreeNode prefixes each node's text with its code in brackets.
        /// LoadMultDataTree switches it off for the duration of its build.
        /// </summary>
        public bool DispalyNo
        {
            get { return _DispalyNo; }
            set { _DispalyNo = value; }
        }

        private bool _DispalyNo = true;

        /// <summary>
        /// The fill methods store the table and column names here so the recursive
        /// SetNodeMultiLevel(string, TreeNode) can read them without parameters. Each fill call
        /// overwrites the values left by the previous one.
        /// </summary>
        private DataTable _dt = null;
        private string _columNo = string.Empty;
        private string _columName = string.Empty;
        string _ColumParent = string.Empty;

        private ImageList _imglist = new ImageList();

        /// <summary>
        /// treeview填充数据源的工具类
        /// </summary>
        public TreeViewEx()
        {
            // The image order fixes the indexes used throughout: 0 for the root, 1 for an ordinary
            // node and 2 for a selected node. Inserting or reordering images here shifts the
            // meaning of every ImageIndex assignment below.
            _imglist.Images.Add(Images.TreeRootNode);
            _imglist.Images.Add(Images.TreeNode);
            _imglist.Images.Add(Images.TreeNodeSelected);
            this.ImageList = _imglist;
        }

        public void newRoot()
        {
            // Calling this more than once has no extra effect, because the root is created and
            // added only while _root is null. Its empty Tag is what makes ComparaNodeLen stop
            // climbing at the root.
            if (_root == null)
            {
                _root = new TreeNode("根节点");
                _root.Tag = "";
                _root.ImageIndex = 0;
                _root.SelectedImageIndex = 0;
                Nodes.Add(_root);
            }
        }

        /// <summary>
        /// 根据数据及指定列，填充树状数据
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="rootName">根节点名称</param>
        /// <param name="ColumNo">树根节点value对应的列名</param>
        /// <param name="ColumName">树根节点显示文本对应的列名</param>
        public void LoadDataTree(DataTable dt, string rootName, string ColumNo, string ColumName)
        {
            // TreeNodeCollection.Find matches a node's Name key, not its Text, and the true
            // argument searches every level.
            TreeNode[] trNodes = Nodes.Find(rootName, true);//根据根节点名称查找TreeView控件中的对应节点

            //如果TreeView控件中不存在该节点或存在两个及以上的节点或数据不符合2列及以上要求，则退出此方法
            if (trNodes.Length != 1 || dt.Columns.Count < 2)
            {
                return;
            }

            TreeNode rootNode = trNodes[0];
            rootNode.Nodes.Clear();//清空根节点下除自身以外的所有对象，方便下次调用此方法赋值
            // Rows become a flat list under the found node, one child per row in table order.
            // Duplicate rows give duplicate children, and because these nodes are built directly,
            // DispalyNo has no effect here.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var row = dt.Rows[i];
                // The ColumNo column supplies the tag and the ColumName column the display text.
                TreeNode newNode = new TreeNode(row[ColumName].ToString());
                newNode.Tag = row[ColumNo].ToString();
                newNode.ImageIndex = 1;
                newNode.SelectedImageIndex = 2;

                rootNode.Nodes.Add(newNode);
            }
            this.ExpandAll();
            this.EndUpdate();
        }

        public void LoadMultDataTree(DataTable dt, string rootName, string firstNode, string nextNode)
        {
            // The children are rebuilt on a detached root, which is added back once the build is
            // done. Remove does nothing if _root is not currently in Nodes.
            this.Nodes.Remove(_root);
            _dt = dt;
            _root.Text = rootName;
            _root.Nodes.Clear();
            //2015年01月07日 新增
            //这里是对下转增表中电力系统节点的处理
            bool isdisplayno = false;

            // DispalyNo is switched off so NewTreeNode gives plain text, since here the code and
            // the text are the same value. isdisplayno records whether it must be switched back at
            // the end.
            if (_DispalyNo)
            {
                _DispalyNo = false;
                isdisplayno = true;
            }
            //2015年01月07日 新增

            if (_dt.Rows.Count > 0)
            {
                // Builds two levels. Each distinct trimmed firstNode value becomes a root child,
                // in order of first appearance. Under it goes each distinct nextNode value among
                // rows with that firstNode value. For rows (A,x), (B,y), (A,z), (A,x) the result
                // is A holding x and z, then B holding y.
                string columNo = string.Empty;
                //存储单位代码
                ArrayList _tagNo = new ArrayList();
                foreach (DataRow drow in _dt.Rows)
                {
                    columNo = drow[firstNode].ToString().Trim();
                    if (!_tagNo.Contains(columNo))
                    {
                        TreeNode node = NewTreeNode(columNo, columNo);
                        //--node特效
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 2;
                        _root.Nodes.Add(node);
                        _tagNo.Add(columNo); // 单位隶属关系
                        //另外一个单位的隶属关系
                        var frowss = dt.Select(firstNode + "= '" + columNo.Replace("'", "''") + "'");
                        //判定是否合格
                        if (frowss.Count() != 0)
                        {
                            // A fresh _tagMan per first-level node lets the same nextNode value
                            // appear under several parents, but only once under each.
                            ArrayList _tagMan = new ArrayList();
                            string columMan = string.Empty;
                            //循环这些节点查找他们的下一级分支
                            foreach (DataRow frow in frowss)
                            {
                                columMan = frow[nextNode].ToString().Trim();
                                if (!_tagMan.Contains(columMan))
                                {
                                    TreeNode ManNode = NewTreeNode(columMan, columMan);
                                    //--node特效
                                    ManNode.ImageIndex = 1;
                                    ManNode.SelectedImageIndex = 2;
                                    node.Nodes.Add(ManNode);
                                    _tagMan.Add(columMan);//附属下级
                                }
                            }
                        }
                    }
                }
                // With zero rows this block is skipped, so _root is not added back and the control
                // is left without it.
                this.Nodes.Add(_root);
                this.CollapseAll();
                _root.Expand();
                this.EndUpdate();
            }
            //2015年01月07日 新增
            //这里是对下转增表中电力系统节点的处理
            if (isdisplayno)
            {
                // isdisplayno is set only when _DispalyNo started out true, and _DispalyNo is
                // false at this point, so negating it restores true. A caller that had it false
                // keeps false.
                _DispalyNo = !_DispalyNo;
            }
            //2015年01月07日 新增
        }

        /// <summary>
        /// 根据数据源及列的指定，填充树的数据
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="rootName">根节点名称</param>
        /// <param name="ColumNo">数据源节点value对应的列明</param>
        /// <param name="ColumName">数据源节点显示文本对应的列名</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _root.Text = rootName;
            _root.Nodes.Clear();
            // Every row becomes one direct child of the root in table order, with no nesting and
            // no duplicate check. As in LoadMultDataTree, an empty table leaves the root detached.
            if (_dt.Rows.Count > 0)
            {
                string columNo = string.Empty;
                string columName = string.Empty;
                foreach (DataRow drow in _dt.Rows)
                {
                    columNo = drow[_columNo].ToString().Trim();
                    columName = drow[_columName].ToString().Trim();
                    TreeNode node = NewTreeNode(columNo, columName);
                    //--node特效
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 2;

                    _root.Nodes.Add(node);
                }

                this.Nodes.Add(_root);
                this.CollapseAll();
                _root.Expand();
                this.EndUpdate();
            }
        }

        /// <summary>
        /// 根据数据源及列的指定，填充树的数据
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="rootName">根节点名称</param>
        /// <param name="ColumNo">数据源节点value对应的列明</param>
        /// <param name="ColumName">数据源节点显示文本对应的列名</param>
        /// <param name="ClsLen">行政分区节点的级别</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName, int ClsLen)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _root.Text = rootName;
            _root.Nodes.Clear();

            // PreNC tracks the last placed row. Starting it at the root with an empty code lets
            // the first kept row, of any length, become a root child.
            NodeContent PreNC = new NodeContent();
            PreNC.CurNode = _root;

            if (_dt.Rows.Count > 0)
            {
                string columNo = string.Empty;
                string columName = string.Empty;
                foreach (DataRow drow in _dt.Rows)
                {
                    columNo = drow[_columNo].ToString().Trim();
                    columName = drow[_columName].ToString().Trim();

                    NodeContent CurNC = new NodeContent();
                    CurNC.ColumNo = columNo;
                    CurNC.ColumName = columName;
                    // Only rows with a non-empty code whose length is a whole multiple of ClsLen
                    // are placed. With ClsLen 2, "1101" is kept and "110" is skipped. Rows must come
                    // in tree order, each child after its parent, because placement depends only on
                    // the previously placed row.
                    if (columNo.Length > 0 && columNo.Length % ClsLen == 0) //24,24,12,8,每级级别长度
                    {
                        // Reached only after the length check passes. A ClsLen of 0 makes that
                        // check throw DivideByZeroException before any row is placed.
                        SetNodeMultiLevel(PreNC, CurNC);
                        PreNC = CurNC;
                    }
                }
            }

            // Unlike the previous overload, this one re-adds the root even when the table is
            // empty.
            this.Nodes.Add(_root);
            _root.Expand();
            this.EndUpdate();
        }

        public void TreeNodeFillForDataTable(DataTable dt, string rootName, string ColumNo, string ColumName, string NextNodeName)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _root.Text = rootName;

            _root.Nodes.Clear();

            NodeContent PreNC = new NodeContent();
            PreNC.CurNode = _root;
            string columNo = string.Empty;
            string columName = string.Empty;
            TreeNode tnNew = null;
            string _xcheck = string.Empty;
            // Each row is placed by comparing its code length with the previously placed node
            // tnNew. A change in the NextNodeName value starts a fresh top-level branch, and
            // _xcheck holds that value for the last placed row.
            foreach (DataRow drow in dt.Rows)
            {
                columNo = EVMETOR.Core.Extensions.TryStr(drow[_columNo]);
                columName = EVMETOR.Core.Extensions.TryStr(drow[_columName]);
                string xcheck = EVMETOR.Core.Extensions.TryStr(drow[NextNodeName]);

                // A row with an empty code goes straight under the root and clears tnNew. The next
                // coded row therefore starts a new top-level node instead of nesting under an
                // earlier one.
                if (columNo == string.Empty)
                {
                    TreeNode tnNew1 = NewTreeNode(columNo, columName);

                    _root.Nodes.Add(tnNew1);
                    tnNew = null;
                    xcheck = string.Empty;
                }
                else
                {

                    //第一个节点
                    if (tnNew == null)
                    {
                        TreeNode tnNew1 = NewTreeNode(columNo, columName);
                        _root.Nodes.Add(tnNew1);
                        tnNew = tnNew1;
                        _xcheck = xcheck;
                        continue;
                    }

                    //校验不一致的可能是重构或分类分级
                    if (xcheck != _xcheck)
                    {
                        TreeNode tnNew1 = NewTreeNode(columNo, columName);
                        _root.Nodes.Add(tnNew1);
                        tnNew = tnNew1;
                        _xcheck = xcheck;
                        continue;
                    }

                    //新节点的对比
                    TreeNode NodeNew = ComparaNodeLen(columNo, tnNew);


                    // null comes back when the climb reaches a node with an empty tag, such as the
                    // root, or passes the top. The row then becomes a top-level node.
                    if (NodeNew == null)
                    {
                        //不是跟类别级别层次
                        TreeNode tnNew1 = NewTreeNode(columNo, columName);
                        _root.Nodes.Add(tnNew1);
                        tnNew = tnNew1;
                        _xcheck = xcheck;
                    }
                    else
                    {
                        TreeNode tnNew1 = NewTreeNode(columNo, columName);
                        NodeNew.Nodes.Add(tnNew1);
                        tnNew = tnNew1;
                        _xcheck = xcheck;
                    }
                }
            }

            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();
            this.EndUpdate();
        }


        /// <summary>
        /// 计算节点间的关系
        /// </summary>
        private TreeNode ComparaNodeLen(string ClsNo, TreeNode node)
        {
            // Walks up from the previously placed node, comparing tag lengths with the new code.
            // An equal length returns the node's parent, making the new node a sibling. A longer
            // tag climbs one level. A shorter tag returns the node itself as the parent. Only
            // lengths are compared, not prefixes, so "0199" after "0101" still lands beside it.
            if (node == null)
            {
                return null;
            }
            // The root's Tag is empty from newRoot, so a climb that reaches it stops here with
            // null.
            if (node.Tag.TryStr() == string.Empty)
            {
                return null;
            }
            if (node.Tag.TryStr().Length == ClsNo.Length)
            {
                return node.Parent;
            }
            else if (node.Tag.TryStr().Length > ClsNo.Length)
            {
                return ComparaNodeLen(ClsNo, node.Parent);
            }
            else if (node.Tag.TryStr().Length < ClsNo.Length)
            {
                return node;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据数据源及列的指定，填充树的数据
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="rootName">根节点名称</param>
        /// <param name="ColumNo">数据源节点value对应的列明</param>
        /// <param name="ColumName">数据源节点显示文本对应的列名</param>
        /// <param name="ColumParent">数据源节点上级value对应的列名</param>
        public void TreeNodeFill(DataTable dt, string rootName, string ColumNo, string ColumName, string ColumParent)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _ColumParent = ColumParent;
            _root.Text = rootName;
            _root.Nodes.Clear();


            NodeContent PreNC = new NodeContent();
            PreNC.CurNode = _root;
            // Starting from an empty parent code makes rows whose parent column is null or blank
            // the top level. Each added node then recurses to collect its own children.
            SetNodeMultiLevel(string.Empty, _root);
            this.Nodes.Add(_root);
            _root.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// 根据数据源及列的指定，填充树的数据
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="rootName">根节点名称</param>
        /// <param name="ColumNo">数据源节点value对应的列明</param>
        /// <param name="ColumName">数据源节点显示文本对应的列名</param>
        /// <param name="ColumParent">数据源节点上级value对应的列名</param>
        public void TreeNodeFillForCls(DataTable dt, string rootName, string ColumNo, string ColumName, string ColumParent)
        {
            this.Nodes.Remove(_root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _ColumParent = ColumParent;
            _root.Text = rootName;
            _root.Nodes.Clear();
            // The column name goes into the filter without brackets, so it must be a plain
            // identifier for the expression to parse. Rows with a null or empty parent become the
            // first level.
            DataRow[] fRow = _dt.Select(_ColumParent + " is null or " + _ColumParent.Trim() + " = ''");

            string columNo = string.Empty;
            string columName = string.Empty;
            foreach (DataRow frow in fRow)
            {
                columNo = frow[_columNo].ToString().Trim();
                columName = frow[_columName].ToString().Trim();

                TreeNode node = NewTreeNode(columNo, columName);
                //--node特效
                node.ImageIndex = 1;
                node.SelectedImageIndex = 2;
                _root.Nodes.Add(node);

                string columN = string.Empty;
                string columNa = string.Empty;
                // Only direct children of each first-level row are added, giving exactly two
                // levels; rows deeper in the hierarchy do not appear. The code is quote-escaped as
                // in LoadMultDataTree.
                DataRow[] nextRow = _dt.Select("(" + _ColumParent + " is not null and " + _ColumParent.Trim() + " <> '') and " + _ColumParent.Trim() + " = '" + columNo.Replace("'", "''") + "'");
                foreach (DataRow drow in nextRow)
                {
                    columN = drow[_columNo].ToString().Trim();
                    columNa = drow[_columName].ToString().Trim();
                    TreeNode Childnode = NewTreeNode(columN, columNa);
                    //--node特效
                    Childnode.ImageIndex = 1;
                    Childnode.SelectedImageIndex = 2;
                    node.Nodes.Add(Childnode);
                }
            }
            this.Nodes.Add(_root);
            _root.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// 根据当前节点的信息递归的创建行政分区树的多级层次
        /// </summary>
        /// <param name="PreNC">父级</param>
        /// <param name="CurNC">节点</param>
        public void SetNodeMultiLevel(NodeContent PreNC, NodeContent CurNC)
        {
            // Placement depends on code length only. A code longer than the previous one makes a
            // child of the previous node, an equal length makes a sibling sharing its parent, and
            // a shorter one retries against the previous node's parent. Trace with ClsLen 2: "11"
            // goes under the root, "1101" under "11", and "1102" beside "1101". Then "12" climbs
            // from "1102" to "11" and becomes its sibling under the root.
            if (CurNC.ColumNo.Length > PreNC.ColumNo.Length)
            {
                TreeNode tn = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                //--node特效
                tn.ImageIndex = 1;
                tn.SelectedImageIndex = 2;
                CurNC.CurNode = tn;
                CurNC.ParentNC = PreNC;
                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else if (CurNC.ColumNo.Length == PreNC.ColumNo.Length)
            {
                TreeNode tn = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                //--node特效
                tn.ImageIndex = 1;
                tn.SelectedImageIndex = 2;
                CurNC.CurNode = tn;
                CurNC.ParentNC = PreNC.ParentNC;
                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else
            {
                // The climb ends at the root NodeContent at the latest. Its code is empty and
                // every code placed here is non-empty, so the root always counts as shorter.
                SetNodeMultiLevel(PreNC.ParentNC, CurNC);
            }
        }

        /// <summary>
        /// 根据上级编码递归的创建树的多级层次
        /// </summary>
        /// <param name="ClsNo">上级编码</param>
        /// <param name="node">上级节点</param>
        public void SetNodeMultiLevel(string ClsNo, TreeNode node)
        {
            // Each call scans the whole table for rows whose trimmed parent code equals ClsNo and
            // recurses into every match, so children keep table order and n rows cost about n full
            // scans. Parent links must not loop back to an ancestor, or the recursion does not
            // end.
            if (_dt != null)
            {
                if (_dt.Rows.Count > 0)
                {
                    string columNo = string.Empty;
                    string columName = string.Empty;
                    object value;
                    string PreNodeNo = string.Empty;
                    foreach (DataRow drow in _dt.Rows)
                    {
                        columNo = drow[_columNo].ToString().Trim();
                        columName = drow[_columName].ToString().Trim();

                        value = drow[_ColumParent];
                        // A DBNull parent converts to an empty string, so null and blank parents
                        // both count as top level when ClsNo is empty.
                        if (string.IsNullOrEmpty(value.ToString()))
                        {
                            PreNodeNo = string.Empty;
                        }
                        else
                        {
                            PreNodeNo = value.ToString().Trim();
                        }
                        if (PreNodeNo == ClsNo)
                        {
                            TreeNode tn = NewTreeNode(columNo, columName);
                            //--node特效
                            tn.ImageIndex = 1;
                            tn.SelectedImageIndex = 2;
                            node.Nodes.Add(tn);
                            SetNodeMultiLevel(columNo, tn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 生成树节点,如需显示编码则同时显示文本及编码模式
        /// </summary>
        /// <param name="itemNo">编码</param>
        /// <param name="itemName">文本</param>
        /// <returns></returns>
        private TreeNode NewTreeNode(string itemNo, string itemName)
        {
            TreeNode tn;
            // Example: code "01" with text "Sales" gives "[01]Sales" when DispalyNo is true,
            // otherwise "Sales". The code always goes into Tag, where ComparaNodeLen and callers
            // read it back.
            if (this.DispalyNo)
            {
                tn = new TreeNode("[" + itemNo + "]" + itemName);
            }
            else
            {
                tn = new TreeNode(itemName);
            }
            tn.Tag = itemNo;
            return tn;
        }

        /// <summary>
        /// 将一个树中的分支节点变为一个独立的树型结构
        /// </summary>
        public void ChangToSimpleModel()
        {
            // Lifts the root's children to the top level of the control and leaves _root detached
            // and empty.
            this.Nodes.Remove(_root);
            // The children are taken out of _root.Nodes before being added to the visible list.
            TreeNode[] children = new TreeNode[_root.Nodes.Count];
            // Copying to an array lets the loop add nodes without iterating the collection that is
            // changing. Clearing _root before adding matters because a node still held by one
            // collection cannot be added to another.
            _root.Nodes.CopyTo(children, 0);
            _root.Nodes.Clear();
            foreach (TreeNode tn in children)
            {
                // Unless SimpleRootNodeTagVaild is true, the promoted nodes lose their codes as
                // their tags are emptied. Deeper nodes keep theirs.
                if (!this.SimpleRootNodeTagVaild)
                {
                    tn.Tag = string.Empty;
                }
                Nodes.Add(tn);
            }
            // A single promoted node takes the root image so it still looks like the tree's root.
            // With several, each keeps the ordinary images.
            if (Nodes.Count == 1)
            {
                this.Nodes[0].ImageIndex = 0;
                this.Nodes[0].SelectedImageIndex = 0;
            }
            this.ExpandAll();
            this.EndUpdate();
        }



        #region 成员内部结构
        /// <summary>
        /// 树节点通常以上下级关系存在，这里为树节点上下级之间关系的维系
        /// </summary>
        public class NodeContent
        {
            /// <summary>
            /// 节点对应的TreeNode树节点对象
            /// </summary>
            public TreeNode CurNode = null;
            /// <summary>
            /// 父树节点对象
            /// </summary>
            public NodeContent ParentNC = null;
            /// <summary>
            /// 编码model模式时为行政编码，否则为树的编码
            /// </summary>
            public string ColumNo = string.Empty;
            /// <summary>
            /// 为树的文本
            /// </summary>
            public string ColumName = string.Empty;
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is set only by InitializeComponent, so it may be null here. The image
            // list is disposed after the base control, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                _imglist.Dispose();
            }
        }
        private IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
