/*
 * Describes one client record as a persistable entity: an integer Id, client number, sign and
 * current version strings, a required registration time and an optional update time.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities
{
    public class Client : BaseEntity
    {
        public virtual int Id { get; set; }

        public virtual string ClientNo { get; set; }

        public virtual string Sign { get; set; }

        public virtual string CurrentVersion { get; set; }

        public virtual DateTime? UpdateDate { get; set; }

        public virtual DateTime RegistDate { get; set; }
    }
}
