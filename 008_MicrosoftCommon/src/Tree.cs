/*
 * Turns flat rows, either DataRows from a DataView or objects in a List, into parent-child trees
 * of TreeNodeEx and reads them back out as ordered tables, lists, id strings and dotted paths. Two
 * private builders do the linking. A first pass maps each non-blank trimmed id to a node, and a
 * second pass attaches each node to its parent's Nodes list and collects the top nodes whose
 * parent matches a given root value. Public methods then walk these nodes depth-first in
 * pre-order, with a parent before its children and siblings in input order, importing rows into a
 * cloned table or gathering ids, while ancestor lookups climb parent ids with DataTable.Select
 * filters. Some methods write into the caller's table, adding a level or GroupIndex column and
 * setting its values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
namespace Microsoft.Common
{
    /// <summary>
    /// 树型结构数据处理
    /// </summary>
    public class Tree
    {
        #region 结点相关操作

        /// <summary>
        /// 取得某结点下所有后代表记录(DataTable)
        /// </summary>
        /// <param name="_primaryValue">结点主键值</param>
        /// <param name="_dataView">结点数表(DataView)</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父类列名</param>
        /// <param name="_isIncludeSelf">是否包括当前记录</param>
        /// <returns></returns>
        public static DataTable GetChildTable(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, bool _isIncludeSelf)
        {
            // Delegates with depth 0 and no level column, so rows come back in tree order without
            // any level numbers.
            return Tree.GetChildTable(_primaryValue, _dataView, _primaryColName, _parentColName, 0, null, _isIncludeSelf);
        }

        /// <summary>
        /// 取得某结点下所有后代表记录(DataTable)
        /// 可指定按代数排序
        /// 当如果存在名为deepColName列，则动态排序
        /// 否则按物理顺序排序
        /// </summary>
        /// <param name="_primaryValue">结点主键值</param>
        /// <param name="_dataView">结点数表(DataView)</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父类列名</param>
        /// <param name="_levelColName">代数列列名</param>
        /// <param name="_isIncludeSelf">是否包括当前记录</param>
        /// <returns></returns>
        public static DataTable GetChildTable(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, string _levelColName, bool _isIncludeSelf)
        {
            // The level column is added to the caller's underlying table, not to a copy, and stays
            // there after the call; the private overload then writes each visited row's level into
            // it.
            if (_levelColName != null && !_dataView.Table.Columns.Contains(_levelColName))
            {
                DataColumn dc = new DataColumn(_levelColName, typeof(int));
                _dataView.Table.Columns.Add(dc);
            }
            return Tree.GetChildTable(_primaryValue, _dataView, _primaryColName, _parentColName, 0, _levelColName, _isIncludeSelf);
         }

        /// <summary>
        /// 取得某结点下的所有后代ID列表
        /// </summary>
        /// <param name="_primaryValue">结点主键值</param>
        /// <param name="_dataView">结点数表(DataView)</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父类列名</param>
        /// <returns></returns>
        public static string GetChildIds(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, bool _isIncludeSelf)
        {
            // _primaryValue must not be null because ToString is called on it. The result looks
            // like "'3','7','9'" for descendants with ids 3, 7 and 9 in tree order, or an empty
            // string when there are none; the quotes are added whatever the column type.
            DataTable dt = Tree.GetChildTable(_primaryValue.ToString(), _dataView, _primaryColName, _parentColName,_isIncludeSelf);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
                sb.Append(",'" + dr[_primaryColName].ToString() + "'");
            string _ids = sb.ToString();
            if (_ids != "")
                _ids = _ids.Substring(1);
            return _ids;
        }

        /// <summary>
        /// 取得某结点下的所有祖先表记录
        /// </summary>
        /// <param name="_primaryValue">结点主键值</param>
        /// <param name="_dataView">结点数表(DataView)</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父类列名</param>
        /// <param name="_isIncludeSelf">是否包括本身</param>
        /// <returns></returns>
        public static DataTable GetPathTable(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, bool _isIncludeSelf)
        {
            // Starts the recursion with no result table, which makes the private overload clone
            // the view's table schema.
            return GetPathTable(_primaryValue, _dataView, _primaryColName, _parentColName, _isIncludeSelf, null);
        }

        /// <summary>
        /// 取得某结点下的所有祖先表记录
        /// </summary>
        /// <param name="_primaryValue">结点主键值</param>
        /// <param name="_dataView">结点数表(DataView)</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父类列名</param>
        /// <returns></returns>
        public static string GetPathIds(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, bool _isIncludeSelf)
        {
            // Ancestors come out root first. For a root A with child B and grandchild C,
            // GetPathIds(C, ..., true) gives "'A','B','C'", and with false it gives "'A','B'".
            DataTable dt = Tree.GetPathTable(_primaryValue.ToString(), _dataView, _primaryColName, _parentColName, _isIncludeSelf);
            string _ids = "";
            foreach (DataRow dr in dt.Rows)
                _ids += ",'" + dr[_primaryColName].ToString() + "'";
            if (_ids != "")
                _ids = _ids.Substring(1);
            return _ids;
        }

        #endregion

        #region 树型相关操作

        /// <summary>
        /// 把一个DataView转换成一个树型结构列表，父节点包含了所有子节点的数据对象
        /// </summary>
        /// <param name="_dataView">数据视图</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_topValue">顶层值</param>
        /// <returns></returns>
        public static List<TreeNodeEx> GetChildNodeTree(DataView _dataView, string _primaryColName, string _parentColName, object _topValue)
        {
            // Only the top nodes are returned; every other reachable row hangs below them through
            // Nodes. A node is at the top when its parent id equals _topValue (compared trimmed
            // and case-insensitively), or when both its parent id and _topValue count as empty
            // under Table.IsEmpty.
            List<TreeNodeEx> _rs = new List<TreeNodeEx>();
            ConvertDataViewToNodeHashWithCascadeChildNodeList(_dataView, _primaryColName, _parentColName, _topValue, _rs);
            return _rs;
        }

        /// <summary>
        ///  把一个DataView转换成一个已经排好顺序的父子级列表树型结构,顶层开始
        /// </summary>
        /// <param name="_dataView">数据视图</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_topValue">顶层Id</param>
        /// <returns></returns>
        public static List<TreeNodeEx> GetChildNodeList(DataView _dataView, string _primaryColName, string _parentColName, object _topValue)
        {
            // Flattens each top subtree in pre-order; passing null as the level column means no
            // row is modified.
            List<TreeNodeEx> _treeList = GetChildNodeTree(_dataView, _primaryColName, _parentColName, _topValue);
            List<TreeNodeEx> _rs = new List<TreeNodeEx>();
            foreach (TreeNodeEx node in _treeList)
                GetSortNodeList(_rs, node, null, 0);
            return _rs;
        }

        /// <summary>
        /// 取得某个结点下的所有子项列表(不支持分页)
        /// </summary>
        /// <param name="_node"></param>
        /// <param name="_isIncludeSelf">是否包括本身</param>
        /// <returns></returns>
        public static List<TreeNodeEx> GetChildNoesList(TreeNodeEx _node, bool _isIncludeSelf)
        {
            // Works on a node tree that is already built, so it needs no table; the descendants
            // are listed in pre-order after the node itself when _isIncludeSelf is true.
            List<TreeNodeEx> _rs = new List<TreeNodeEx>();
            if (_isIncludeSelf)
                _rs.Add(_node);
            foreach (TreeNodeEx node in _node.Nodes)
                AddChildNoesList(node, _rs);
            return _rs;
        }

        /// <summary>
        /// 取得某树型节点下所有ID的串
        /// </summary>
        /// <param name="_node"></param>
        /// <param name="_isIncludeSelf"></param>
        /// <returns></returns>
        public static string GetIdsByNode(TreeNodeEx _node, string _primaryColName, bool _isIncludeSelf, bool _isNumericColumn)
        {
            // Each node's Tag must be a DataRow that has _primaryColName. For example, nodes with
            // ids 1, 2 and 5 give "1,2,5" when _isNumericColumn is true and "'1','2','5'"
            // otherwise.
            List<TreeNodeEx> _rs = GetChildNoesList(_node, _isIncludeSelf);
            string _ids = "";
            foreach (TreeNodeEx node in _rs)
            {
                DataRow dr = node.Tag as DataRow;
                if (_isNumericColumn)
                    _ids += "," + dr[_primaryColName].ToString();
                else
                    _ids += ",'" + dr[_primaryColName].ToString() + "'";
            }
            if (_ids != "")
                _ids = _ids.Substring(1);
            return _ids;
        }

        /// <summary>
        /// 生成排序码列，此列之中的数据将按此排序码进行排序
        /// 如果需要生成某节点下的排序码，则仅此数据集传入此节点即可
        /// 也可以先过滤出此节点下的数据集并排好序再传入此方法
        /// function使用派生类No函数,对表中一列或多列计算
        /// </summary>
        /// <param name="_dtNodes">需要处理的数据表数据(UpdateTableEx) 将添加一GroupIndex列用于排序</param>
        /// <param name="_byColumnName">需要生成排序码的列</param>
        /// <param name="_codeLength">码长,默认32</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        public static void CreateGroupId(DataTable _dtNodes, string _byColumnName, int _codeLength, string _primaryColName, string _parentColName)
        {
            // Columns.Add throws if a GroupIndex column already exists, so this can run only once
            // per table.
            DataColumn dc = new DataColumn("GroupIndex", typeof(string));
            _dtNodes.Columns.Add(dc);
            foreach (DataRow dr in _dtNodes.Rows)
            {
                // The path starts from the row's own value, passed with _codeLength to
                // Tool.ConvertToCode.
                string _groupIdPath = Tool.ConvertToCode(dr[_byColumnName].ToString(), _codeLength);
                // The parent is found by a quoted Select filter on the primary column, and each
                // step up puts that ancestor's code in front. The finished string therefore reads
                // from root to row, e.g. code(R)+code(C)+code(X) for root R, child C and row X.
                // The climb ends only when a parent id matches no row, so parent links must not
                // form a cycle.
                DataRow[] drSubs = _dtNodes.Select(_primaryColName + "='" + dr[_parentColName].ToString() + "'");
                while (drSubs.Length != 0)
                {
                    _groupIdPath = Tool.ConvertToCode(drSubs[0][_byColumnName].ToString(), _codeLength) + _groupIdPath;
                    drSubs = _dtNodes.Select(_primaryColName + "='" + drSubs[0][_parentColName].ToString() + "'");
                }
                dr["GroupIndex"] = _groupIdPath;
            }
        }

        /// <summary>
        /// 根据GroupId获取所有匹配的行(DataRow)
        /// </summary>
        /// <param name="_dtNodes">需要处理的数据表数据(UpdateTableEx) 将添加一GroupIndex列用于排序</param>
        /// <param name="_byColumnName">需要生成排序码的列</param>
        /// <param name="_codeLength">码长,默认32</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_filter">过滤条件</param>
        /// <returns></returns>
        public static DataRow GetRowWidthGroupId(DataTable _dtNodes, string _byColumnName, int _codeLength, string _primaryColName, string _parentColName, string _filter)
        {
            // GroupIndex is built first so that _filter may refer to it. The first matching row is
            // returned; with no match, indexing [0] throws IndexOutOfRangeException, and a second
            // call on the same table throws when the column is added again.
            CreateGroupId(_dtNodes, _byColumnName, _codeLength, _primaryColName, _parentColName);
            return (_dtNodes.Select(_filter))[0];
        }

        /// <summary>
        /// 将DataView按树型规则排序
        /// </summary>
        /// <param name="_dataView">数据视图</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_topNodeTag">顶层节点标志</param>
        /// <returns></returns>
        public static DataTable SortTreeTable(DataView _dataView, string _primaryColName, string _parentColName, object _topNodeTag)
        {
            List<TreeNodeEx> _dtList = GetChildNodeTree(_dataView, _primaryColName, _parentColName, _topNodeTag);
            // Clone copies only the schema, so the result holds just the rows reachable from the
            // top nodes, in pre-order; rows whose chain never reaches a top node are left out.
            DataTable _rs = _dataView.Table.Clone();
            foreach (TreeNodeEx _node in _dtList)
                AddNodes(_node, _rs);
            return _rs;
        }

        /// <summary>
        /// 将数据列表按树型规则排序
        /// </summary>
        /// <typeparam name="T">数据对象</typeparam>
        /// <param name="_list">需要排序的数据对象集合</param>
        /// <param name="_primaryName">主键属性名</param>
        /// <param name="_parentName">父节点属性名</param>
        /// <param name="_rootValue">顶层节点父节点属性名</param>
        /// <returns></returns>
        public static List<T> SortTreeList<T>(List<T> _list, string _primaryName, string _parentName, string _rootValue) where T : class
        {
            // Gives the same tree order as SortTreeTable, but for objects: ids are read with
            // Entity.GetProperty under the given names, and the list holds the same object
            // references that were passed in.
            List<TreeNodeEx> _treeRs = new List<TreeNodeEx>();
            ConvertListToNodeHashWithCascadeChildNodeList<T>(_list, _primaryName, _parentName, _rootValue, _treeRs);
            List<T> _rs = new List<T>();
            foreach (TreeNodeEx node in _treeRs)
                GetSortNodeList<T>(_rs, node);
            return _rs;
        }

        /// <summary>
        /// 填充树型路径
        /// </summary>
        /// <typeparam name="T">数据实体</typeparam>
        /// <param name="_list">实体列表</param>
        /// <param name="_parentName">实体列表父节点的属性名</param>
        /// <param name="_pathTextName">实体列表父节点路径属性名</param>
        /// <param name="_pathIdName">实体列表父节点路径属性id的属性名</param>
        /// <param name="_referenceList">用于做匹配的数据集合</param>
        /// <param name="_rootValue">顶层父结点值</param>
        public static void FillTreePath<T>(List<T> _list, string _parentName, string _pathTextName, string _pathIdName, List<TreeRowData> _referenceList,string _rootValue)
        where T : class
        {
            List<TreeNodeEx> _treeRs = new List<TreeNodeEx>();
            // The reference rows are linked through their Id and ParentId properties; only the
            // returned id-to-node table is used here, not the top-node list.
            Hashtable _pHash = ConvertListToNodeHashWithCascadeChildNodeList<TreeRowData>(_referenceList, "Id", "ParentId", _rootValue, _treeRs);
            foreach (T item in _list)
            {
                object pid = Entity.GetProperty(item, _parentName);
                if (pid != null)
                {
                    string pid_s = pid.ToString();
                    // Items whose parent is null, or whose parent id is not in the reference list,
                    // are left unchanged.
                    if (_pHash.ContainsKey(pid_s))
                    {
                        StringBuilder _textStr = null;
                        StringBuilder _idStr = null;
                        if (!string.IsNullOrEmpty(_pathTextName))
                            _textStr = new StringBuilder();
                        if (!string.IsNullOrEmpty(_pathIdName))
                            _idStr = new StringBuilder();
                        // Climbs from the parent node to its root, inserting at the front each
                        // time so the string ends up root first. For example, with reference rows
                        // Root (Id 1) and its child Dept (Id 4), an item whose parent is 4 gets
                        // the text "Root.Dept" and the ids "1.4"; the item itself is not part of
                        // its path.
                        for (TreeNodeEx node = _pHash[pid_s] as TreeNodeEx; node != null; node = node.Parent)
                        {
                            TreeRowData obj = node.Tag as TreeRowData;
                            if (!string.IsNullOrEmpty(_pathTextName))
                                _textStr.Insert(0, "." + obj.Text);
                            if (!string.IsNullOrEmpty(_pathIdName))
                                _idStr.Insert(0, "." + obj.Id);
                        }
                        if (!string.IsNullOrEmpty(_pathTextName))
                        {
                            string t = _textStr.ToString();
                            // Substring(1) removes the leading dot left by the first insert.
                            if (!string.IsNullOrEmpty(t))
                                t = t.Substring(1);
                            Entity.SetProperty(item, _pathTextName, t);
                        }
                        if (!string.IsNullOrEmpty(_pathIdName))
                        {
                            string t = _idStr.ToString();
                            if (!string.IsNullOrEmpty(t))
                                t = t.Substring(1);
                            Entity.SetProperty(item, _pathIdName, t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 合并树型行列表
        /// </summary>
        /// <param name="_srcList"></param>
        /// <param name="_attachmentList"></param>
        public static List<TreeRowData> MergeTreeRowList(List<TreeRowData> _srcList, List<TreeRowData> _attachmentList)
        {
            // If either list is null the other is returned as it is, so two nulls give null.
            // Otherwise the attachment items are appended to _srcList itself, which is changed in
            // place and returned.
            if (_srcList == null || _attachmentList == null)
            {
                if (_srcList != null)
                    return _srcList;
                return _attachmentList;
            }
            foreach (TreeRowData item in _attachmentList)
                _srcList.Add(item);
            return _srcList;
        }

        /// <summary>
        /// 取得结点在树结构中的深度
        /// </summary>
        /// <param name="_node"></param>
        /// <returns></returns>
        public static int GetNodeDeep(TreeNodeEx _node)
        {
            // Counts parent links up to the root, so a top node has depth 0 and its children have
            // depth 1.
            int _deep = 0;
            TreeNodeEx node = _node.Parent;
            while (node != null)
            {
                _deep++;
                node = node.Parent;
            }
            return _deep;
        }

        #endregion 

        #region 内部方法

        /// <summary>
        /// 取得父结点树
        /// </summary>
        /// <param name="_primaryValue"></param>
        /// <param name="_dataView"></param>
        /// <param name="_primaryColName"></param>
        /// <param name="_parentColName"></param>
        /// <param name="_isIncludeSelf"></param>
        /// <param name="_dt"></param>
        /// <returns></returns>
        private static DataTable GetPathTable(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, bool _isIncludeSelf, DataTable _dt)
        {
            //创建一个临时表,用于返回
            if (_dt == null)
                _dt = _dataView.Table.Clone();
            // String and Guid keys are matched after trimming, as quoted text; other key types are
            // matched unquoted, e.g. Id=5. For those other types, a null or DBNull value marks the
            // root and ends the climb.
            string _filter = "";
            if (_dataView.Table.Columns[_primaryColName].DataType.Name == "String" ||
                _dataView.Table.Columns[_primaryColName].DataType.Name == "Guid")
            {
                // For text keys, a null value searches for rows whose trimmed id is null. A DBNull
                // parent is not null here: its ToString is empty, so the filter asks for a blank
                // id, and the recursion stops when no row has one.
                if (_primaryValue == null)
                    _filter = string.Format("trim({0}) is null", _primaryColName);
                else
                    _filter = string.Format("trim({0})='{1}'", _primaryColName, _primaryValue.ToString());
            }
            else if (_primaryValue == null || Convert.IsDBNull(_primaryValue))
                return _dt;
            else
                _filter = string.Format("{0}={1}", _primaryColName, _primaryValue.ToString());

            // Recursing into the parent before importing this row puts ancestors first. The
            // recursive call always passes true, so only the starting row depends on
            // _isIncludeSelf, and only the first matching row is followed.
            DataRow[] rs = _dataView.Table.Select(_filter);
            //递归向上
            if (rs.Length != 0)
                GetPathTable(rs[0][_parentColName], _dataView, _primaryColName, _parentColName, true, _dt);
            //添加自己的字段
            if (rs.Length != 0 && _isIncludeSelf)
                _dt.ImportRow(rs[0]);
            return _dt;
        }

        /// <summary>
        /// Builds the whole node tree, then walks the view in its own order and flattens,
        /// depth-first, each row whose parent equals the start value, which yields the start node's
        /// descendants. With a level column, the start row gets _deep and each descendant gets
        /// _deep plus its distance from the start, e.g. 0, then 1 for children and 2 for
        /// grandchildren. These values are written into the caller's rows before ImportRow copies
        /// them.
        /// </summary>
        private static DataTable GetChildTable(object _primaryValue, DataView _dataView, string _primaryColName, string _parentColName, int _deep, string _deepColName, bool _isIncludeSelf)
        {
            //subParent为null值
            string _pValue = _primaryValue == null ? "" : _primaryValue.ToString().Trim();
            DataTable _dt = _dataView.Table.Clone();

            //建立父子节点树
            Hashtable _rsHash = ConvertDataViewToNodeHashWithCascadeChildNodeList(_dataView, _primaryColName, _parentColName, null, null);
            // A null start value becomes an empty string, which is never a key in the hash. In
            // that case no start row is imported, and the top rows come only from the condition
            // below.
            TreeNodeEx node = _rsHash[_pValue] as TreeNodeEx;
            //插入顶层记录
            if (node != null && _isIncludeSelf)
            {
                DataRow dr = node.Tag as DataRow;
                if (!string.IsNullOrEmpty(_deepColName))
                    dr[_deepColName] = _deep;
                _dt.ImportRow(dr);
            }
            //建立正确排序后的数据列表
            List<TreeNodeEx> _nodeList = new List<TreeNodeEx>();
            for (int i = 0; i < _dataView.Count; i++)
            {
                string _pValueI = _dataView[i].Row[_primaryColName].ToString().Trim();
                TreeNodeEx nodeI = _rsHash[_pValueI] as TreeNodeEx;
                // A row whose id is blank has no hash entry, so a standalone node is made for it.
                if (nodeI == null)
                {
                    nodeI = new TreeNodeEx();
                    nodeI.Tag = _dataView[i].Row;
                    nodeI.Nodes = new List<TreeNodeEx>();
                }
                DataRow dr = nodeI.Tag as DataRow;
                string n = dr[_primaryColName].ToString().Trim();
                string n1 = dr[_parentColName].ToString().Trim();             
                // && binds tighter than ||, so a row qualifies either when its id and parent both
                // count as empty under Table.IsEmpty, or when its trimmed parent equals the start
                // value exactly. With a null start value, rows whose parent is an empty string
                // also pass the second test.
                if (Table.IsEmpty(n) && Table.IsEmpty(n1) || n1.Equals(_pValue))
                    GetSortNodeList(_nodeList, nodeI, _deepColName, _deep + 1);
            }
            foreach (TreeNodeEx item in _nodeList)
                _dt.ImportRow(item.Tag as DataRow);
            System.GC.Collect();
            return _dt;
        }

        /// <summary>
        /// 把一个DataView转换成一个包含哈希表的哈希表
        /// 类型为Hashtable[primaryKey(string类型),Node(NodeEx类型)]
        /// </summary>
        /// <param name="_dataView">数据视图</param>
        /// <param name="_primaryColName">主键列名</param>
        /// <param name="_parentColName">父节点列名</param>
        /// <param name="_primaryValue">为顶层节点的值(null)</param>
        /// <param name="_rs">giv 返回值,当_primaryValue为null时,填充相应的顶层节点</param>
        /// <returns>Hash表里的table 为转换过的TreeNodeEx哈希表</returns>
        private static Hashtable ConvertDataViewToNodeHashWithCascadeChildNodeList(DataView _dataView, string _primaryColName, string _parentColName, object _primaryValue, List<TreeNodeEx> _rs)
        {
            // The first pass must finish before any linking, because a child may appear in the
            // view before its parent. Rows with a blank id get a node but no key, and a duplicate
            // non-blank id makes Hashtable.Add throw ArgumentException.
            Hashtable _rsHash = new Hashtable();

            for (int i = 0; i < _dataView.Count; i++)
            {
                DataRow dr = _dataView[i].Row;
                TreeNodeEx node = new TreeNodeEx();
                node.Tag = dr;
                node.Nodes = new List<TreeNodeEx>();

                string k = dr[_primaryColName].ToString().Trim();
                if (!string.IsNullOrEmpty(k))
                    _rsHash.Add(k, node);
            }
            for (int i = 0; i < _dataView.Count; i++)
            {
                DataRowView drv = _dataView[i];
                string pId = drv[_primaryColName].ToString().Trim();
                string parentId = drv[_parentColName].ToString().Trim();

                //给节点树赋值
                if (!string.IsNullOrEmpty(parentId) && _rsHash[parentId] != null)
                {
                    // Linking uses the hash's exact, case-sensitive key match. Children are
                    // appended in view order, and that becomes the sibling order in every later
                    // walk.
                    TreeNodeEx pNode = (TreeNodeEx)_rsHash[parentId];
                    TreeNodeEx eNode = (TreeNodeEx)_rsHash[pId];
                    eNode.Parent = pNode;
                    pNode.Nodes.Add(eNode);
                }

                //获取顶层根据_primaryValue过滤节点
                if (_rs != null)
                {
                    // Unlike linking, the root test ignores case, e.g. a parent id "ROOT" matches
                    // _primaryValue "root".
                    string _rootV = _primaryValue == null ? "" : _primaryValue.ToString().Trim();
                    bool _rootIsEmpty = Table.IsEmpty(parentId) && Table.IsEmpty(_rootV);
                    if (parentId.ToLower() == _rootV.ToLower()|_rootIsEmpty)
                        _rs.Add((TreeNodeEx)_rsHash[pId]);
                }
            }

            return _rsHash;
        }

        private static Hashtable ConvertListToNodeHashWithCascadeChildNodeList<T>(List<T> _list, string _primaryColName, string _parentColName, object _primaryValue, List<TreeNodeEx> _rs)
        where T : class
        {
            // Mirrors the DataView builder but reads the id and parent id of each object through
            // Entity.GetProperty; a null parent or id value is treated as an empty string.
            Hashtable _rsHash = new Hashtable();
            //设置内部节点数据
            for (int i = 0; i < _list.Count; i++)
            {
                T item = _list[i];
                TreeNodeEx node = new TreeNodeEx();
                node.Tag = item;
                node.Nodes = new List<TreeNodeEx>();

                object _primaryValueObj = Entity.GetProperty(item, _primaryColName);
                if (_primaryValueObj != null && !string.IsNullOrEmpty(_primaryValueObj.ToString()))
                    _rsHash.Add(_primaryValueObj.ToString().Trim(), node);
            }
            //建立节点树
            for (int i = 0; i < _list.Count; i++)
            {
                T item = _list[i];
                object _parentIdObj = Entity.GetProperty(item, _parentColName);
                string parentId = _parentIdObj == null ? "" : _parentIdObj.ToString().Trim();
                _parentIdObj = Entity.GetProperty(item, _primaryColName);
                string pId = _parentIdObj == null ? "" : _parentIdObj.ToString().Trim();

                //给节点树赋值
                if (!string.IsNullOrEmpty(parentId) && _rsHash[parentId] != null)
                {
                    TreeNodeEx pNode = (TreeNodeEx)_rsHash[parentId];
                    TreeNodeEx eNode = (TreeNodeEx)_rsHash[pId];
                    eNode.Parent = pNode;
                    pNode.Nodes.Add(eNode);
                }

                //获取顶层根据_primaryValue过滤节点
                if (_rs != null)
                {
                    string _rootV = _primaryValue == null ? "" : _primaryValue.ToString().Trim();
                    bool _rootIsEmpty = Table.IsEmpty(parentId) && Table.IsEmpty(_rootV);
                    if (parentId.ToLower() == _rootV.ToLower()|_rootIsEmpty)
                        _rs.Add((TreeNodeEx)_rsHash[pId]);
                }
            }
            return _rsHash;
        }

        /// <summary>
        /// Imports the node's row and then its children recursively, which gives pre-order; each
        /// Tag must be a DataRow.
        /// </summary>
        private static void AddNodes(TreeNodeEx _node, DataTable _dtResult)
        {
            _dtResult.ImportRow(_node.Tag as DataRow);
            if (_node.Nodes.Count == 0)
                return;
            foreach (TreeNodeEx e in _node.Nodes)
                AddNodes(e, _dtResult);
        }

        /// <summary>
        /// Collects nodes in pre-order for GetChildNoesList, adding each node before its
        /// descendants.
        /// </summary>
        public static void AddChildNoesList(TreeNodeEx _node, List<TreeNodeEx> _nodesList)
        {
            _nodesList.Add(_node);
            foreach (TreeNodeEx node in _node.Nodes)
                AddChildNoesList(node, _nodesList);
        }

        /// <summary>
        /// Flattens in pre-order. When a level column is named, the node's own row is stamped with
        /// _deep and its children receive _deep + 1; without a column name, the depth is passed on
        /// unchanged and no row is touched.
        /// </summary>
        private static void GetSortNodeList(List<TreeNodeEx> _list, TreeNodeEx _node, string _deepColName,int _deep)
        {
            _list.Add(_node);
            if (!string.IsNullOrEmpty(_deepColName))
            {
                (_node.Tag as DataRow)[_deepColName] = _deep;
                _deep++;
            }
            foreach (TreeNodeEx node1 in _node.Nodes)
                GetSortNodeList(_list, node1, _deepColName, _deep);           
        }

        /// <summary>
        /// Object version that collects each node's Tag cast to T; a Tag of another type is added
        /// as null.
        /// </summary>
        private static void GetSortNodeList<T>(List<T> _list, TreeNodeEx _node)
        where T : class
        {
            _list.Add(_node.Tag as T);
            foreach (TreeNodeEx node1 in _node.Nodes)
                GetSortNodeList<T>(_list, node1);
        }
        #endregion
    }
}
