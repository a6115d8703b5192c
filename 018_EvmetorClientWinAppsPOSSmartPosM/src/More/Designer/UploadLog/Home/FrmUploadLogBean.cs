namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.UploadLog.Home
{
    /// <summary>
    /// 描述： 首页业务实体类文件
    /// </summary>
    public class FrmUploadLogBean : Evmetor.Client.WinApps.POS.SysBase.Base.FrmBaseBean
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmUploadLogBean()
        {
        }
    }
}
