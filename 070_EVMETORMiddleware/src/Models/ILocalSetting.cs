namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// A settings section kept in the local configuration file under the element
    /// LocalSettingName (the class name of the setting).
    /// </summary>
    public interface ILocalSetting
    {
        string LocalSettingName { get; }
    }
}
