/*
 * One member row shown under a marketing tag: member and card numbers, name, type, birthday, id,
 * phones and address, all strings.
 */
namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class MarketingTagVipModel
    {
        public string MarkingTagNo { get; set; }

        public string Memberno { get; set; }

        public string Cardno { get; set; }

        public string Member { get; set; }

        public string MemberType { get; set; }

        public string Birthday { get; set; }

        public string Id { get; set; }

        public string Handtel { get; set; }

        public string Tel { get; set; }

        public string Address { get; set; }
    }
}
