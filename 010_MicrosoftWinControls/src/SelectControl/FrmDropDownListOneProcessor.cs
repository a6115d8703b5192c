/*
 * Pairs a FrmDropDownListOne with a FrmDropDownListOneBean. The constructor stores the given form
 * and creates a fresh bean, and either one can later be replaced through its setter without a null
 * check.
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    public class FrmDropDownListOneProcessor
    {
        private FrmDropDownListOne m_frmDropDownListOne;
        private FrmDropDownListOneBean m_frmDropDownListOneBean;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="_face">_face</param>
        public FrmDropDownListOneProcessor(FrmDropDownListOne _face)
        {
            this.Face = _face;
            // Each processor gets its own new bean, so two processors share one only if a setter
            // assigns it.
            Bean = new FrmDropDownListOneBean();
        }

        /// <summary>
        /// _face
        /// </summary>
        public FrmDropDownListOne Face
        {
            get { return m_frmDropDownListOne; }
            set { m_frmDropDownListOne = value; }
        }

        /// <summary>
        /// Bean
        /// </summary>
        public FrmDropDownListOneBean Bean
        {
            get { return m_frmDropDownListOneBean; }
            set { m_frmDropDownListOneBean = value; }
        }
    }
}
