using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls.DataGrid
{
    /// <summary>
    /// The forms name this control here; it is EVMETOR.ExControls.DataGridViewEx, joined by inheritance.
    /// </summary>
    public class DataGridViewEx : EVMETOR.ExControls.DataGridViewEx
    {
        public DataGridViewEx()
        {
        }

        public DataGridViewEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
