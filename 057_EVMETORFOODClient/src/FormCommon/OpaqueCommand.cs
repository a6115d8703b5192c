/*
 * Shows and hides a single semi-transparent overlay over a chosen container. The overlay is
 * created on the first ShowOpaqueLayer call, docked to fill that container and brought in front of
 * its other controls. Later show and hide calls only toggle its Visible and Enabled flags. Any
 * exception raised while showing or hiding is caught and not passed to the caller.
 */
using System;
using System.Windows.Forms;


namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 该辅助类用于控制透明层显示，可以拷贝直接使用
    /// </summary>

    class OpaqueCommand
    {
        /// <summary>
        /// Stays null until the first show; once created it is kept and reused, never removed or
        /// disposed here.
        /// </summary>
        private MyOpaqueLayer m_OpaqueLayer; //创建一个专门显示透明层的类对象

        /// <summary>
        /// 显示透明图层
        /// </summary>
        /// <param name="control">此参数就是透明层要覆盖区域的容器，若要覆盖整个窗体，就应该设置为this，若要覆盖局部区域，可以是pnlContent，根据需要设置</param>
        public void ShowOpaqueLayer(Control control, int alpha, bool isShowLoadingImage)
        {
            try
            {
                // Only the first call uses control, alpha and isShowLoadingImage; later calls
                // reuse the existing layer in its original container.
                if (m_OpaqueLayer == null)
                {
                    m_OpaqueLayer = new MyOpaqueLayer(alpha, isShowLoadingImage); //创建透明层
                    control.Controls.Add(m_OpaqueLayer); //添加到需要覆盖的容器
                    // Docking after adding sizes the layer to its parent, so it covers the whole
                    // container.
                    m_OpaqueLayer.Dock = DockStyle.Fill; //停靠窗体
                    m_OpaqueLayer.BringToFront(); //显示在最前面
                }
                m_OpaqueLayer.Enabled = true; 
                m_OpaqueLayer.Visible = true;
            }
            catch { }

        }

        /// <summary>
        /// 隐藏透明层
        /// </summary>
        public void HideOpaqueLayer()
        {
            try
            {
                if (m_OpaqueLayer != null)
                {
                    // Hiding leaves the layer in its container, so the next ShowOpaqueLayer only
                    // makes it visible again.
                    m_OpaqueLayer.Visible = false;
                    m_OpaqueLayer.Enabled = false;
                }
            }
            catch (Exception) { }
        }
    }



}
