/*
 * Import shapes for marketing: a member row keyed by handtel, memberno and cardno, and a ticket
 * import pairing a tag number with one ticket detail.
 */
namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class MarketingTagImportModel
    {
        public string handtel { get; set; }
        public string memberno { get; set; }
        public string cardno { get; set; }
    }

    public class ImportTicketModel
    {

        public string markingTagNo { get; set; }

        /// <summary>
        /// A public field, not a property, created with each instance so it is never null on a new
        /// object; despite its name it holds one detail, not a list.
        /// </summary>
        public ImportTicketDetailModel ListTicket = new ImportTicketDetailModel();
    }

    public class ImportTicketDetailModel
    {
        public string markingTagNo { get; set; }

        public string memberno { get; set; }

        public string vch_ticketName { get; set; }

        public string num_ticket { get; set; }

        public string UseBranchNo { get; set; }

        public string use_env { get; set; }

        /// <summary>
        /// The two amounts are nullable decimals; every other detail value, counts and dates
        /// included, stays a string.
        /// </summary>
        public decimal? num_amt { get; set; }

        public decimal? num_ticket_amt { get; set; }

        public string date_begin { get; set; }

        public string date_end { get; set; }

        public string time_begin { get; set; }

        public string time_end { get; set; }

        public string week { get; set; }

        public string vch_message { get; set; }

        public string ticketType { get; set; }

        public string ch_ticketNO { get; set; }

        public string format { get; set; }

        public string behindDay { get; set; }

        public string beforeDay { get; set; }
    }
}
