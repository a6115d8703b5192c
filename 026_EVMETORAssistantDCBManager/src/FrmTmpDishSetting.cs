namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// 临时菜类别及厨打设置 (stand-in: see FrmSettingStandIn)
    /// </summary>
    public class FrmTmpDishSetting : FrmSettingStandIn
    {
        public FrmTmpDishSetting()
            : base("临时菜类别及厨打设置")
        {
        }
    }
}
