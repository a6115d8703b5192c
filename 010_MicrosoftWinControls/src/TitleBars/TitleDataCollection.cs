/*
 * Keeps an ordered list of TabHeaderData objects, named TitleData here through a using alias, in
 * CollectionBase's inner List. Add, Remove, Count and the indexer all work on that one list, and
 * the indexer casts each element back to TitleData.
 */
#region Using directives

using System.Windows.Forms;
using System.Collections;
using TitleData = Microsoft.WinControls.Default.TabHeader.TabHeaderData;
#endregion

namespace Microsoft.WinControls.Default.TitleBars
{
    /// <summary>
    /// <p>management of the TitleData</p>
	/// </summary>
	public class TitleDataCollection : System.Collections.CollectionBase
    {
        #region Member Variables

        private ArrayList m_items = null;

        #endregion

        #region Constructor

        public TitleDataCollection()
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
        public TitleData this[int _index]
        {
            get
            {
                // An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException.
                return ((TitleData)this.List[_index]);
            }
            set
            {
                this.List[_index] = value;
            }
        }

        #endregion // << end of Property >>

        #region << Method >>

        public void Add(TitleData _item)
        {
            // Passing through List applies CollectionBase's checks, so null is rejected while the
            // same item may be added more than once.
            this.List.Add(_item);
        }

        public void Remove(TitleData _item)
        {
            // Removes just the first equal entry; asking to remove an item that is not present
            // throws ArgumentException.
            this.List.Remove(_item);
        }

        #endregion << end of Method >>
	}
}
