/*
 * Three plain strings: a title, its status text and an exception reason.
 */
namespace EVMETOR.Middleware.Models
{
    public class ItemViewModel
    {
        public string Title { get; set; }
        public string Status { get; set; }
        public string ExceptionReason { get; set; }
    }
}
