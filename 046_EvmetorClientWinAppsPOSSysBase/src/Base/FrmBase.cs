/*
 * Base window for the POS client. The constructor runs designer setup, turns on key preview, makes
 * sure a component container exists so the shared tooltip is released with the form, and swaps the
 * title and icon for baked or group editions. ChangeSkin reskins child controls only when the
 * global skin name differs from the one last applied. Derived forms override ReloadData and
 * GetCloseTip, whose base versions do nothing or return null.
 */
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Skin;
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.SysBase.Base
{
    /// <summary>
    /// 程序窗口的基类，提供基础方法
    /// </summary>
    public partial class FrmBase : Form, INotifyChangeSkin
    {  
        /// <summary>
        /// 当前皮肤
        /// </summary>
        private string currentSkinName;

        /// <summary>
        /// 默认实例
        /// </summary>
        public FrmBase()
        {

            InitializeComponent();

            this.KeyPreview = true;

            if (components == null)
            {
                // The designer code creates no container here, so without this the tooltip would
                // not be disposed by Dispose.
                components = new System.ComponentModel.Container();
            }
            m_mainToolTip = new ToolTip(components);

            // Baked is checked first, so it wins if both flags are set; otherwise the designer
            // title stays.
            if (SysEnvironment.IsBaked)
            {
                this.Text = "美食家烘焙";
                this.Icon = Properties.Resources.bakedIco;
            }
            else if (SysEnvironment.IsClique)
            {
                this.Text = "美食家集团版";
                this.Icon = Properties.Resources.CliqueIcon;
            }           
        }    

        ToolTip m_mainToolTip;

        /// <summary>
        /// 主窗体tooptip
        /// </summary>
        public ToolTip MainToolTip
        {
            get
            {
                return m_mainToolTip;
            }
            set
            {
                m_mainToolTip = value;
            }
        }


        /// <summary>
        /// 刷新数据
        /// </summary>
        public virtual void ReloadData()
        {
        }

        /// <summary>
        /// 退出窗口时，窗口给出的退出提示
        /// </summary>
        /// <returns>退出提示信息</returns>
        public virtual string GetCloseTip()
        {
            return null;
        }


        /// <summary>
        /// 换肤
        /// </summary>
        public void ChangeSkin()
        {
            // currentSkinName starts null, so the first call applies the skin unless SkinName is
            // also null.
            if (currentSkinName != GobalSkinParamContext.CurrentSkinObject.SkinName)
            {
                NotifyChangeSkinExtend.ChangeChildSkin(this);
                currentSkinName = GobalSkinParamContext.CurrentSkinObject.SkinName;
            }
        }
        
    }
}
