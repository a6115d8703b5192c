namespace JalviNo.Dinner.KB.ClientService.Services
{
    /// <summary>
    /// Base of the Koubei socket services.
    /// </summary>
    public class BaseService
    {
    }
}
