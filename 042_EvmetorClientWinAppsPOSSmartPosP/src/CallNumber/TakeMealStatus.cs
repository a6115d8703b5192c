/*
 * Meal pickup flags numbered 0 to 3; WaitTakeMeal is 0 and the default.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CallNumber
{
    /// <summary>
    /// 取餐标志
    /// </summary>
    public enum TakeMealStatus
    {
        WaitTakeMeal,
        MealsTaken,
        Alreadytakemeal = 2,
        Notmealtaken = 3,
    }
}
