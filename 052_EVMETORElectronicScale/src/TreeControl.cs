using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// Fills the category / brand / supplier tree of the item picker: one root node (Tag empty:
    /// all items) and a node per row, Tag = the row's code. With a parent column a row hangs under
    /// the node of its parent code; rows whose parent is empty or not in the table hang under the
    /// root. DispalyNo shows the code before the name.
    /// </summary>
    public static class TreeControl
    {
        public static bool DispalyNo { get; set; }

        public static void NewRoot(TreeView tree)
        {
            tree.HideSelection = false;
            tree.FullRowSelect = true;
        }

        public static void TreeNodeFill(TreeView tree, DataTable dt, string rootText, string noField, string nameField)
        {
            TreeNodeFill(tree, dt, rootText, noField, nameField, null);
        }

        public static void TreeNodeFill(TreeView tree, DataTable dt, string rootText, string noField, string nameField, string parentField)
        {
            tree.BeginUpdate();
            TreeNode root = new TreeNode(rootText) { Tag = string.Empty };
            tree.Nodes.Add(root);
            Dictionary<string, TreeNode> byNo = new Dictionary<string, TreeNode>();
            foreach (DataRow dr in dt.Rows)
            {
                string no = SIString.TryStr(dr[noField]);
                string name = SIString.TryStr(dr[nameField]);
                byNo[no] = new TreeNode(DispalyNo ? "[" + no + "]" + name : name) { Tag = no };
            }
            foreach (DataRow dr in dt.Rows)
            {
                string no = SIString.TryStr(dr[noField]);
                string parent = parentField == null ? string.Empty : SIString.TryStr(dr[parentField]);
                TreeNode parentNode;
                if (parent.Length == 0 || parent == no || !byNo.TryGetValue(parent, out parentNode))
                {
                    parentNode = root;
                }
                parentNode.Nodes.Add(byNo[no]);
            }
            root.Expand();
            tree.EndUpdate();
        }
    }
}
