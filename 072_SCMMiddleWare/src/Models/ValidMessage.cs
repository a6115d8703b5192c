/*
 * Plain data holder pairing a product code and database location with an OpenId.
 */
namespace SCM.MiddleWare.Models
{
    public class ValidMessage
    {
        public string ProductCode { get; set; }

        public string DataSource { get; set; }

        public string DataBaseName { get; set; }

        public string OpenId { get; set; }
    }
}
