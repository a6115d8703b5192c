/*
 * Gives a property a modal design-time editor that sets it to the full path of one .exe chosen in
 * an open-file dialog. GetEditStyle tells the host to offer the modal editor, and EditValue then
 * shows the dialog and returns either the new path or the unchanged value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.TypeEditor
{
    /// <summary>
    /// 应用程序选择编辑器
    /// </summary>
    public class AppSelectEditor : UITypeEditor
    {
        /// <summary>
        /// 获取编辑样式
        /// </summary>
        /// <returns>编辑样式</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
         /// <summary>
        /// EditValue
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="provider">provider</param>
        /// <param name="value"> value</param>
        /// <returns>选中的程序路径</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without an IWindowsFormsEditorService, no dialog is shown and the incoming value is
            // returned unchanged.
            IWindowsFormsEditorService iewfes = provider.GetService( typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            
            if (iewfes != null)
            {
                // The using block disposes the dialog on either return path.
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "可执行程序 (*.exe)|*.exe";
                    ofd.Multiselect = false;                
                    // Cancelling the dialog returns the incoming value, which keeps the old path.
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // FileName is the full path of the single file chosen, since Multiselect
                        // is off.
                        return ofd.FileName;
                    }
                    else
                    {
                        return value;
                    }
                }
            }

            return value ;
        }

    }
}
