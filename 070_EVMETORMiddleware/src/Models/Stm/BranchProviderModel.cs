/*
 * Holds one provider record as seen from a branch: identifiers, contact details, an optional
 * record date, a memo and the branch name. All of them are plain settable properties with no logic
 * of their own.
 */
using System;

namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class BranchProviderModel : BaseViewModel
    {
        public virtual System.String ProviderNo { get; set; }
        public virtual System.String BranchNo { get; set; }
        public virtual System.String ShortName { get; set; }
        public virtual System.String ProviderName { get; set; }
        public virtual System.String LinkMan { get; set; }
        public virtual System.String Tel { get; set; }
        public virtual System.String Fax { get; set; }
        public virtual System.String Address { get; set; }
        public virtual System.String PostCode { get; set; }
        /// <summary>
        /// Nullable, so a record with no date keeps null rather than DateTime.MinValue.
        /// </summary>
        public virtual System.Nullable<System.DateTime> RecordDate { get; set; }
        public virtual System.String Memo { get; set; }
        public virtual System.String BranchName { get; set; }
    }
}
