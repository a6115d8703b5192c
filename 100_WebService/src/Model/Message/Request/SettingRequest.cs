namespace WebService.Model.Message.Request
{
    /// <summary>A request for a setting of the master till, named by its RequestGuid.</summary>
    public class SettingRequest : BaseRequest
    {
    }
}
