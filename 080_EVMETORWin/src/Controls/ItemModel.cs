/*
 * Plain data holder for one group item, filled from JSON by UC_GroupItems.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace EVMETOR.Win.Controls
{
    public class ItemModel
    {
        public string no { get; set; }
        public string name { get; set; }

        public string state { get; set; }
    }
}
