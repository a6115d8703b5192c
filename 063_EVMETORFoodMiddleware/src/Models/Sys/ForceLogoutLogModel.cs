/*
 * Carries one forced-logout log entry as flat serializable fields: a numeric flow id, branch and
 * operator identifiers and names, a type, a description, and dates and a flag held as strings.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    [Serializable]
    public class ForceLogoutLogModel
    {
        public int IntFlowId { get; set; }
        public string BranchNo { get; set; }
        public string OperId { get; set; }
        public string OperName { get; set; }
        public string LogoutOperId { get; set; }
        public string LogoutOperName { get; set; }
        public string OnlineType { get; set; }
        public string Description { get; set; }
        public string WebOperdate { get; set; }
        public string BranchLogoutDate { get; set; }
        public string BranchLogoutFlag { get; set; }
    }
}
