/*
 * Contract for a read-only BindingName, a read-write Value and Caption, and a DataBinding method
 * that takes any model object.
 */
using System.Windows.Forms;

namespace EVMETOR.Win
{
   public interface IBindingControl
    {
        string BindingName { get; }
        object Value { get; set; }
        string Caption { get; set; }

        void DataBinding(object model);
    }
}
