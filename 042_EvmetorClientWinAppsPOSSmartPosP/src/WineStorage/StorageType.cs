namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WineStorage
{
    /// <summary>
    /// Starts at 1, so 0 matches neither storing nor taking.
    /// </summary>
    public enum StorageType
    {
        /// <summary>
        /// 存酒
        /// </summary>
        Save = 1,
        /// <summary>
        /// 取酒
        /// </summary>
        Take = 2,
        StorageType_Store = 3,
        StorageType_Taken = 4,
    }
}
