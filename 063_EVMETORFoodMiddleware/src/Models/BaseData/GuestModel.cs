/*
 * Data carrier for a guest record. The constructor seeds member and Origin with "0" and several
 * text fields with empty strings. IsMenber is derived from member.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class GuestModel
    {
        /// <summary>
        /// Seeding member keeps the IsMenber getter from throwing on a fresh instance; Sex, Handtel
        /// and the memo fields still start null.
        /// </summary>
        public GuestModel() {
            member = "0";
            GuestName = string.Empty;
            Tel = string.Empty;
            Address = string.Empty;
            MemberNo = string.Empty;
            BranchNo = string.Empty;
            Origin = "0";
            ImportType = string.Empty;
        }
        #region Model

        public virtual string Guestid { get; set; }
        public virtual string GuestName { get; set; }
        public virtual string Sex { get; set; }
        public virtual string Tel { get; set; }
        public virtual string Handtel { get; set; }
        public virtual DateTime? Birthday { get; set; }
        public virtual string Address { get; set; }
        public virtual string Memo1 { get; set; }
        public virtual string Memo2 { get; set; }
        public virtual string Memo3 { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Liking { get; set; }
        public virtual string MemberNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string Origin { get; set; }
        public virtual string member { get; set; }
        /// <summary>
        /// Reads true only when member equals "1" and false for anything else; if member is later
        /// set to null, the getter throws a NullReferenceException.
        /// </summary>
        public virtual bool IsMenber { 
            get {
                return member.Equals("1");
            }
            // The setter discards its value, so a serializer or mapper that writes IsMenber leaves
            // member unchanged.
            set{
            
            }
        }
        public virtual string CustomerType { get; set; }
        public virtual string Operid { get; set; }
        public virtual DateTime CreateTime { get; set; }

        public virtual string ImportType { get; set; }


        #endregion
    }

}
