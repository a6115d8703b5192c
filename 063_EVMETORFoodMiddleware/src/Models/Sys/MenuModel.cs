/*
 * Builds a menu hierarchy from a flat list of MenuModel rows linked by ParentId, then turns it
 * into nested anonymous objects for a permission-grant tree. GetRecursionTree takes the rows whose
 * ParentId is 0 as roots and has SetChildren fill each row's Children from the same flat list,
 * recursing downward. MakePermissionGrantTreeData calls it, then splits each node's children by
 * Type into button entries (isbtn) and sub-menu entries (children) for up to six levels, tagging
 * each with an isLog depth number. The input rows are changed in place, because their Children
 * lists are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Food.Middleware.Models.Sys {
    /// <summary>
    /// Serializable menu row: Id and ParentId link rows into a tree, Order and GroupName set
    /// sibling order, and Type decides where a row lands in the grant tree.
    /// </summary>
    [Serializable]
    public class MenuModel {
        /// <summary>
        /// Copied unchanged into the Flag field of every node and button object that
        /// MakePermissionGrantTreeData emits; nothing in this class sets it.
        /// </summary>
        public bool Flag { get; set; }



        public virtual Int32 Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Url { get; set; }
        /// <summary>
        /// A value of 0 marks a root for GetRecursionTree; any other value must equal some
        /// reachable row's Id or the row is left out of the tree. The recursion ends only if no
        /// reachable row has Id 0, since such a row would list the roots, its own ancestors, as its
        /// children.
        /// </summary>
        public virtual Int32 ParentId { get; set; }
        public virtual string IconCls { get; set; }
        /// <summary>
        /// Type as MakePermissionGrantTreeData reads it: 2 becomes a button (isbtn) at every level,
        /// 0 and 1 become sub-menu entries, and 9 is a sub-menu entry directly under a root but a
        /// button at every deeper level. Roots are kept whatever their Type, but a non-root row
        /// with any other value is dropped along with everything beneath it.
        /// </summary>
        public virtual Int32 Type { get; set; }
        /// <summary>
        /// Sorts siblings: roots by Order alone, children by GroupName first with Order breaking
        /// ties (see SetChildren), and second-level grant entries by Order again.
        /// </summary>
        public virtual decimal Order { get; set; }
        public virtual string SystemType { get; set; }
        /// <summary>
        /// Primary sort key for the children SetChildren attaches; the default string comparer
        /// sorts a null GroupName before any text.
        /// </summary>
        public virtual string GroupName { get; set; }
        /// <summary>
        /// Null until SetChildren assigns it; after GetRecursionTree every row reachable from a
        /// root holds a list here, empty for leaves, so MakePermissionGrantTreeData can query it
        /// without null checks.
        /// </summary>
        public IList<MenuModel> Children { get; set; }

        public virtual string RedFlag { get; set; }
        public bool User_New_Menu { get; set; }

        /// <summary>
        /// Returns the roots (ParentId 0) sorted by Order, each with its whole subtree attached
        /// through Children. The returned objects are the input rows themselves; rows not reachable
        /// from a root keep whatever Children they had and are absent from the result. An empty
        /// list gives an empty result, and a null list makes the LINQ Where throw
        /// ArgumentNullException.
        /// </summary>
        public static IList<MenuModel> GetRecursionTree(IList<MenuModel> menus) {
            // OrderBy is stable, so roots with equal Order keep the order they had in menus;
            // ToList gives the List that is both looped over and returned.
            List<MenuModel> temp = (from m in menus where m.ParentId == 0 select m).OrderBy(x => x.Order).ToList();
            // Each root is expanded depth-first, and every SetChildren call rescans the whole flat
            // list, so the cost is roughly the list length times the number of rows reached.
            foreach (MenuModel item in temp) {
                SetChildren(menus, item);
            }
            return temp;
        }

        /// <summary>
        /// Builds the grant-tree payload: a sequence with one anonymous object per root, holding
        /// string id and pId, name, iconCls, Flag, type, SystemType, isLog 0, an isbtn array and a
        /// children array. At every level isbtn and children are arrays, empty rather than null
        /// when nothing matches. Nesting stops at six menu levels: rows of Type 0 or 1 below the
        /// sixth level are not emitted, though the sixth level still lists its buttons.
        /// </summary>
        public static object MakePermissionGrantTreeData(IList<MenuModel> menus) {
            // GetRecursionTree attaches Children to the rows in menus, so this call changes the
            // caller's objects as a side effect.
            IList<MenuModel> menuThree = GetRecursionTree(menus);
            menuThree = ((IEnumerable<MenuModel>)menuThree).OrderBy(d => d.Order).ToList();
            // The outer query is deferred: nothing below runs until the caller enumerates the
            // result, and it runs again on each enumeration, rereading the rows' current Children.
            // Within each node, ll and show are also lazy, so each Count() check filters Children
            // once and the following from filters it again. Inner levels are turned into arrays
            // with ToArray when their parent object is built.
            IEnumerable<object> myData = from m1 in menuThree
                                         let ll = from b in m1.Children where b.Type == 2 && b.ParentId == m1.Id select b
                                         let show = from x in m1.Children where (x.Type == 0 || x.Type == 1 || x.Type == 9) && x.ParentId == m1.Id select x
                                         select new {
                                             // Root entry, isLog 0. Its isbtn takes only children
                                             // of Type 2, each tagged isLog 1 with string id and
                                             // pId; its children take Type 0, 1 and 9, so a Type 9
                                             // row directly under a root counts as a sub-menu
                                             // here. Example: root Id 1 with children Id 3 (Type
                                             // 2) and Id 6 (Type 9) yields isbtn [id "3"] and
                                             // children [id "6"].
                                             id = m1.Id.ToString(),
                                             name = m1.Name,
                                             pId = m1.ParentId.ToString(),
                                             iconCls = m1.IconCls,
                                             Flag = m1.Flag,
                                             type = m1.Type,
                                             SystemType = m1.SystemType,
                                             isLog = 0,
                                             isbtn = (ll.Count() > 0) ? (from btn in ll
                                                                         select new {
                                                                             // Button objects have no SystemType and no children,
                                                                             // so buttons are leaves of the grant tree and any
                                                                             // rows under a button row are not emitted.
                                                                             id = btn.Id.ToString(),
                                                                             name = btn.Name,
                                                                             pId = btn.ParentId.ToString(),
                                                                             iconCls = btn.IconCls,
                                                                             Flag = btn.Flag,
                                                                             type = btn.Type,
                                                                             isLog = 1
                                                                         }).ToArray() : new object[] { },
                                             children = (show.Count() > 0) ? (from m2 in show
                                                                              let ll1 = from b in m2.Children where (b.Type == 2 || b.Type == 9) && b.ParentId == m2.Id select b
                                                                              let show1 = from x in m2.Children where (x.Type == 0 || x.Type == 1) && x.ParentId == m2.Id select x
                                                                              select new {
                                                                                  // Second-level entry, isLog 1. Only this level also
                                                                                  // carries order (the row's Order) and state, which
                                                                                  // is "closed" when the entry has Type 0 or 1
                                                                                  // children and "open" otherwise. Its buttons take
                                                                                  // Type 2 or 9 and are tagged isLog 2. The finished
                                                                                  // second-level array is re-sorted by order, so the
                                                                                  // GroupName grouping from SetChildren only breaks
                                                                                  // Order ties here. Example: node Id 2 with children
                                                                                  // Id 4 (Type 9) and Id 5 (Type 0) yields isbtn [id
                                                                                  // "4"], children [id "5"] and state "closed".
                                                                                  id = m2.Id.ToString(),
                                                                                  name = m2.Name,
                                                                                  pId = m2.ParentId.ToString(),
                                                                                  iconCls = m2.IconCls,
                                                                                  Flag = m2.Flag,
                                                                                  type = m2.Type,
                                                                                  SystemType = m2.SystemType,
                                                                                  isLog = 1,
                                                                                  order = m2.Order,
                                                                                  isbtn = (ll1.Count() > 0) ? (from btn in ll1
                                                                                                               select new {
                                                                                                                   // id and pId stay strings through the second level's
                                                                                                                   // buttons; from the third level on, pId is emitted
                                                                                                                   // as the raw number.
                                                                                                                   id = btn.Id.ToString(),
                                                                                                                   name = btn.Name,
                                                                                                                   pId = btn.ParentId.ToString(),
                                                                                                                   iconCls = btn.IconCls,
                                                                                                                   Flag = btn.Flag,
                                                                                                                   type = btn.Type,
                                                                                                                   isLog = 2
                                                                                                               }).ToArray() : new object[] { },
                                                                                  children = (show1.Count() > 0) ? (from m3 in show1
                                                                                                                    let ll2 = from b in m3.Children where (b.Type == 2 || b.Type == 9) && b.ParentId == m3.Id select b
                                                                                                                    let show2 = from x in m3.Children where (x.Type == 0 || x.Type == 1) && x.ParentId == m3.Id select x
                                                                                                                    select new {
                                                                                                                        // Third-level entry, isLog 2: id is still a string
                                                                                                                        // but pId is the numeric ParentId. Buttons (Type 2
                                                                                                                        // or 9) get isLog 3 and children (Type 0 or 1)
                                                                                                                        // continue to the fourth level. There are no order
                                                                                                                        // or state fields, and this array keeps the
                                                                                                                        // GroupName-then-Order sequence from SetChildren.
                                                                                                                        id = m3.Id.ToString(),
                                                                                                                        name = m3.Name,
                                                                                                                        pId = m3.ParentId,
                                                                                                                        iconCls = m3.IconCls,
                                                                                                                        Flag = m3.Flag,
                                                                                                                        type = m3.Type,
                                                                                                                        SystemType = m3.SystemType,
                                                                                                                        isLog = 2,
                                                                                                                        isbtn = (ll2.Count() > 0) ? (from btn in ll2
                                                                                                                                                     select new {
                                                                                                                                                         // Buttons keep a string id at every level, even
                                                                                                                                                         // where the menu entries beside them switch to
                                                                                                                                                         // numeric ids.
                                                                                                                                                         id = btn.Id.ToString(),
                                                                                                                                                         name = btn.Name,
                                                                                                                                                         pId = btn.ParentId,
                                                                                                                                                         iconCls = btn.IconCls,
                                                                                                                                                         Flag = btn.Flag,
                                                                                                                                                         type = btn.Type,
                                                                                                                                                         isLog = 3
                                                                                                                                                     }).ToArray() : new object[] { },
                                                                                                                        children = (show2.Count() > 0) ? (from m4 in show2
                                                                                                                                                          let ll3 = from b in m4.Children
                                                                                                                                                                    where (b.Type == 2 || b.Type == 9) &&
                                                                                                                                                                          b.ParentId == m4.Id
                                                                                                                                                                    select b
                                                                                                                                                          let show3 = from x in m4.Children
                                                                                                                                                                      where (x.Type == 0 || x.Type == 1) &&
                                                                                                                                                                            x.ParentId == m4.Id
                                                                                                                                                                      select x
                                                                                                                                                          select new {
                                                                                                                                                              // Fourth-level entry, isLog 3, with buttons at isLog
                                                                                                                                                              // 4. From here down both id and pId are numbers, so
                                                                                                                                                              // a consumer comparing ids across depths sees both
                                                                                                                                                              // text and numeric values.
                                                                                                                                                              id = m4.Id,
                                                                                                                                                              name = m4.Name,
                                                                                                                                                              pId = m4.ParentId,
                                                                                                                                                              iconCls = m4.IconCls,
                                                                                                                                                              Flag = m4.Flag,
                                                                                                                                                              type = m4.Type,
                                                                                                                                                              SystemType = m4.SystemType,
                                                                                                                                                              isLog = 3,
                                                                                                                                                              isbtn = (ll3.Count() > 0) ? (from btn in ll3
                                                                                                                                                                                           select new {
                                                                                                                                                                                               // As at the levels above, the button's isLog is one
                                                                                                                                                                                               // higher than the isLog of the entry that holds it.
                                                                                                                                                                                               id = btn.Id.ToString(),
                                                                                                                                                                                               name = btn.Name,
                                                                                                                                                                                               pId = btn.ParentId,
                                                                                                                                                                                               iconCls = btn.IconCls,
                                                                                                                                                                                               Flag = btn.Flag,
                                                                                                                                                                                               type = btn.Type,
                                                                                                                                                                                               isLog = 4
                                                                                                                                                                                           }).ToArray() : new object[] { },
                                                                                                                                                              children = (show3.Count() > 0) ? (from m5 in show3
                                                                                                                                                                                                let ll4 = from b in m5.Children
                                                                                                                                                                                                          where (b.Type == 2 || b.Type == 9) &&
                                                                                                                                                                                                                b.ParentId == m5.Id
                                                                                                                                                                                                          select b
                                                                                                                                                                                                let show4 = from x in m5.Children
                                                                                                                                                                                                            where (x.Type == 0 || x.Type == 1) &&
                                                                                                                                                                                                                  x.ParentId == m5.Id
                                                                                                                                                                                                            select x
                                                                                                                                                                                                select new {
                                                                                                                                                                                                    // Fifth-level entry, isLog 4, with buttons at isLog
                                                                                                                                                                                                    // 5; its children are the last menu level emitted.
                                                                                                                                                                                                    id = m5.Id,
                                                                                                                                                                                                    name = m5.Name,
                                                                                                                                                                                                    pId = m5.ParentId,
                                                                                                                                                                                                    iconCls = m5.IconCls,
                                                                                                                                                                                                    Flag = m5.Flag,
                                                                                                                                                                                                    type = m5.Type,
                                                                                                                                                                                                    SystemType = m5.SystemType,
                                                                                                                                                                                                    isLog = 4,
                                                                                                                                                                                                    isbtn = (ll4.Count() > 0) ? (from btn in ll4
                                                                                                                                                                                                                                 select new {
                                                                                                                                                                                                                                     id = btn.Id.ToString(),
                                                                                                                                                                                                                                     name = btn.Name,
                                                                                                                                                                                                                                     pId = btn.ParentId,
                                                                                                                                                                                                                                     iconCls = btn.IconCls,
                                                                                                                                                                                                                                     Flag = btn.Flag,
                                                                                                                                                                                                                                     type = btn.Type,
                                                                                                                                                                                                                                     isLog = 5
                                                                                                                                                                                                                                 }).ToArray() : new object[] { },
                                                                                                                                                                                                    children = (show4.Count() > 0)
                                                                                                                                                                                                                ? (from m6 in show4
                                                                                                                                                                                                                   let ll5 = from b in m6.Children
                                                                                                                                                                                                                             where (b.Type == 2 || b.Type == 9) &&
                                                                                                                                                                                                                                   b.ParentId == m6.Id
                                                                                                                                                                                                                             select b
                                                                                                                                                                                                                   select new {
                                                                                                                                                                                                                       // Sixth and deepest entry, isLog 5. It has isbtn but
                                                                                                                                                                                                                       // no children field, so any Type 0 or 1 rows below
                                                                                                                                                                                                                       // it are dropped; ll5 keeps Type 2 and 9, as at the
                                                                                                                                                                                                                       // levels above.
                                                                                                                                                                                                                       id = m6.Id,
                                                                                                                                                                                                                       name = m6.Name,
                                                                                                                                                                                                                       pId = m6.ParentId,
                                                                                                                                                                                                                       iconCls = m6.IconCls,
                                                                                                                                                                                                                       Flag = m6.Flag,
                                                                                                                                                                                                                       type = m6.Type,
                                                                                                                                                                                                                       SystemType = m6.SystemType,
                                                                                                                                                                                                                       isLog = 5,
                                                                                                                                                                                                                       isbtn =
                                                                                                                                                                                                                           (ll5.Count() > 0)
                                                                                                                                                                                                                               ? (from btn in ll5
                                                                                                                                                                                                                                  select new {
                                                                                                                                                                                                                                      // Unlike every other level, these buttons share
                                                                                                                                                                                                                                      // their parent's isLog value of 5 instead of going
                                                                                                                                                                                                                                      // one higher.
                                                                                                                                                                                                                                      id = btn.Id.ToString(),
                                                                                                                                                                                                                                      name = btn.Name,
                                                                                                                                                                                                                                      pId = btn.ParentId,
                                                                                                                                                                                                                                      iconCls = btn.IconCls,
                                                                                                                                                                                                                                      Flag = btn.Flag,
                                                                                                                                                                                                                                      type = btn.Type,
                                                                                                                                                                                                                                      isLog = 5
                                                                                                                                                                                                                                  }).ToArray()
                                                                                                                                                                                                                               : new object[] { }
                                                                                                                                                                                                                   }).ToArray()
                                                                                                                                                                                                                : new object[] { }
                                                                                                                                                                                                }).ToArray()
                                                                                                                                                                                     : new object[] { }
                                                                                                                                                          }).ToArray()
                                                                                                                                               : new object[] { }
                                                                                                                    }).ToArray()
                                                                                                         : new object[] { },
                                                                                  state = (show1.Count() > 0) ? "closed" : "open"
                                                                              }).OrderBy(x => x.order).ToArray()
                                                                   : new object[] { }
                                         };
            // Returned as object, so callers get the deferred sequence; an empty menus list gives
            // an empty sequence. Example: rows {Id 1, ParentId 0}, {Id 2, ParentId 1, Type 1} and
            // {Id 5, ParentId 2, Type 0} give one root "1" whose children hold "2" (state
            // "closed"), whose children hold "5" with pId 2 as a number.
            return myData;
        }

        /// <summary>
        /// Depth-first: assigns item's direct children, then recurses into each, so the recursion
        /// depth equals the tree depth. It stops at rows that have no children; the ParentId rule
        /// above keeps it from looping.
        /// </summary>
        private static void SetChildren(IList<MenuModel> menus, MenuModel item) {
            // The second OrderBy replaces the first as the primary key, but because OrderBy is
            // stable the Order sequence survives among equal GroupNames. Example: (GroupName "B",
            // Order 1), ("A", 2), ("A", 1) become ("A", 1), ("A", 2), ("B", 1). A row listed twice
            // in menus appears twice here, and rows that share an Id each get the same children.
            item.Children = (from m in menus where m.ParentId == item.Id select m).OrderBy(x => x.Order).OrderBy(x => x.GroupName).ToList();
            // Each child is the same object held in menus, so its Children is set in place; a
            // child of two rows that share an Id has its list assigned twice with the same
            // content.
            foreach (MenuModel chl in item.Children) {
                SetChildren(menus, chl);
            }
        }
    }
}
