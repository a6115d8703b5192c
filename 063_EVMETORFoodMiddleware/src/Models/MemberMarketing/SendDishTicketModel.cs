/*
 * Data for sending a dish ticket: flow id, name, operator, member, type, ticket number and count,
 * message, tag, use_env, branches and several begin and end pairs.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class SendDishTicketModel
    {
        public Int32 int_flowid { get; set; }
        public string dishfavname { get; set; }
        public string Operid { get; set; }
        public string Memberno { get; set; }
        public string ch_type { get; set; }
        public string ticketNo { get; set; }
        /// <summary>
        /// Besides int_flowid this is the only numeric field, so unset it reads 0; every date and
        /// time, such as BeginDate_m or BeginTime, is kept as an unparsed string.
        /// </summary>
        public int ticketNum { get; set; }
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string BeginDate_m { get; set; }
        public string EndDate_m { get; set; }
        public string Begin_m { get; set; }
        public string End_m { get; set; }
        public string TicektName { get; set; }
        public string Msg { get; set; }
        public string TagNo { get; set; }
        public string format { get; set; }
        public string BeginDay_m { get; set; }
        public string EndDay_m { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public string use_env { get; set; }
        public string UseBranchNo { get; set; }
        public string UseBranchNames { get; set; }
        public string TicketDescription { get; set; }
        public string week { get; set; }
    }
}
