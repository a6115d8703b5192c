/*
 * Keeps an ordered list of MenuIcon objects in CollectionBase's inner List, which every member
 * here reads or changes. Add appends, Remove takes out a matching entry, and the indexer casts
 * each stored element back to MenuIcon.
 */
#region Using directives

using System.Collections;
#endregion

namespace Microsoft.WinControls.Default.MenuBars
{
    /// <summary>
    /// <p>management of the MenuIconCollection</p>
	/// </summary>
	public class MenuIconCollection : System.Collections.CollectionBase
    {
        #region Member Variables

        private ArrayList m_items = null;

        #endregion

        #region Constructor

        public MenuIconCollection()
            : base()
        {
            this.m_items = new ArrayList();
        }

        #endregion

        #region Property

        /// <summary>
        /// get the count of the item
        /// </summary>
        public int Count
        {
            get
            {
                return this.List.Count;
            }
        }

        /// <summary>
        /// Get one item
        /// </summary>
        public MenuIcon this[int _index]
        {
            get
            {
                // An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException.
                return ((MenuIcon)this.List[_index]);
            }
            set
            {
                this.List[_index] = value;
            }
        }

        #endregion // << end of Property >>

        #region << Method >>

        public void Add(MenuIcon _item)
        {
            // Going through List runs CollectionBase's validation hooks, which reject null;
            // duplicates are allowed and simply appended.
            this.List.Add(_item);
        }

        public void Remove(MenuIcon _item)
        {
            // Only the first entry that compares equal is removed, and an item not in the list
            // raises ArgumentException.
            this.List.Remove(_item);
        }

        #endregion << end of Method >>
	}
}
