using System;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// This is a simple command class that can be used to enable a dialog
    /// to show an opaque layer over it's UI when it goes into a busy state.  To use
    /// use this control, you need to do the following:
    /// (1). create an instance of this class and add it to a list of command objects owned
    ///      by the dialog.
    /// (2). Call ShowOpaqueLayer on your dialog when you want to show the opaque layer, and
    ///      then call HideOpaqueLayer when you want it to go away.
    /// </summary>

    internal class OpaqueCommand
    {
        #region Control methods

        #region Variables

        /// <summary>
        /// Created on the first ShowOpaqueLayer call and then reused, so the layer is added to the
        /// owning control only once, even if the method runs many times.
        /// </summary>
        private MyOpaqueLayer m_OpaqueLayer;

        #endregion

        /// <summary>
        /// When the owning form decides it needs to show the opaque layer, it calls this method.
        /// The opaque layer is always docked to fill the owning form, but you need to specify an
        /// alpha value when you call this function.
        /// </summary>
        public void ShowOpaqueLayer(Control control, int alpha, bool isShowLoadingImage)
        {
            // Any failure while creating or showing the layer is swallowed, so the caller gets no
            // signal that the overlay did not appear.
            try
            {
                //
                // You need to create the opaque layer child control here.  If we get
                // this method called, and we don't have a valid opaque layer object, then it's
                // time to create it.  If you wanted to use other, more specialized .NET UI components,
                // you could create them here.
                //

                if (m_OpaqueLayer == null)
                {
                    // The alpha and loading-image choice only take effect when the layer is
                    // created; later calls with different values keep the settings from the first
                    // call.
                    m_OpaqueLayer = new MyOpaqueLayer(alpha, isShowLoadingImage);

                    //
                    // Add the opaque layer to the owning form's child controls
                    //

                    //
                    // Make the control occupy the entire client area, and make sure it is foremost in the z order
                    //

                    control.Controls.Add(m_OpaqueLayer);
                    // Fill docking plus BringToFront lets the layer cover every sibling control,
                    // so clicks land on the layer and not on the busy UI underneath.
                    m_OpaqueLayer.Dock = DockStyle.Fill;
                    m_OpaqueLayer.BringToFront();
                }

                //
                // Enable and show the child control
                //

                m_OpaqueLayer.Enabled = true;
                // The layer is made visible again on every call, including when it already existed
                // but was hidden by HideOpaqueLayer.
                m_OpaqueLayer.Visible = true;
            }
            catch
            {
                //... handle errors for the host application to take care of ...
            }
        }

        /// <summary>
        /// This method basically just hides the opaque layer child control.  We could actually
        /// remove it from teh owning form's child controls here as well, but it isn't really
        /// necessary.
        /// </summary>

        public void HideOpaqueLayer()
        {
            try
            {
                // Calling this before ShowOpaqueLayer does nothing, because no layer exists yet.
                if (m_OpaqueLayer != null)
                {
                    // The layer stays in the owner's Controls collection; it is only hidden and
                    // disabled so the next show can reuse it.
                    m_OpaqueLayer.Visible = false;
                    m_OpaqueLayer.Enabled = false;

                    //... could remove from the child controls here, but no need ...
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
                //... handle errors for the host application to take care of ...
            }
        }

        #endregion
    }
}
