using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 备份行的操作：操作名（删除、覆盖、下载）与该行的备份
    /// </summary>
    public class RowOperationModel
    {
        public string Operationtype { get; set; }

        public BackupSysParmsData Data { get; set; }
    }
}
