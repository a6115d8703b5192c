/*
 * Response model that pairs a message string with its signature.
 */
namespace GALMEVIA.Models
{
   public class BaseResponse
    {
        public string Message { get; set; }

        public string Signature { get; set; }
    }
}
