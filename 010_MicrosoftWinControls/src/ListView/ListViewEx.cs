/*
 * A typed collection of ContentItemConfig built on CollectionBase, and a designer for a parent
 * control that drops Font from the designer's property list.
 */
namespace Microsoft.WinControls.Default.ListView
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Collections;
    using System.Windows.Forms.Design;


    public class ContentLabelCollection : CollectionBase
    {
        private ArrayList m_items = null;
        public ContentLabelCollection()
        {
            this.m_items = new System.Collections.ArrayList();

        }

        public int Count
        {
            get
            {
                return this.List.Count;
            }
 
        }

        public ContentItemConfig this[int _index]
        {
            get
            {
                return (ContentItemConfig)this.List[_index];
            }
            set
            {
                this.List[_index] = value;
            }
        }

        public void Add(ContentItemConfig _item)
        {
            this.List.Add(_item);
        }
        /// <summary>
        /// CollectionBase throws ArgumentException when the item is not in the list.
        /// </summary>
        public void Remove(ContentItemConfig _item)
        {
            this.List.Remove(_item);
        }

    }

    public class ListViewExDesigner : ParentControlDesigner
    { 
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Removed after the base filtering, so the base step cannot put it back.
            properties.Remove("Font");
        }
    }

}
