/*
 * Borderless form filled by a padded panel; CloseForm lets subclasses change how closing happens.
 */
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.FormBase
{
    public partial class FrmList : FrmBase
    {
        public FrmList()
        {
            InitializeComponent();
        }

        protected virtual void CloseForm()
        {
            Close();
        }
    }
}
