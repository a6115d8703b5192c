namespace WebService.Model.Message.Response
{
    /// <summary>The print reply: Message holds what each print step reported; empty is success.</summary>
    public class PrintOrderResponseMessage : BaseResponse
    {
    }
}
