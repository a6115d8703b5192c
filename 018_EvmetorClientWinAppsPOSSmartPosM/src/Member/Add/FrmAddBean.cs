using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add
{
    /// <summary>
    /// 新增/编辑会员的数据：载入的会员原始数据
    /// </summary>
    public class FrmAddBean : FrmBaseBean
    {
        public FrmAddBean()
            : base()
        {
        }

        /// <summary>
        /// 载入的会员（编辑时）
        /// </summary>
        public MemberData SourceData { get; set; }
    }
}
