/*
 * Plain branch record with an id, a tenant id and text fields for address, code, contacts, name,
 * phone and type, with no checks and no behaviour.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Branch
{
    [Serializable]
    public class BranchData
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public string Address { get; set; }

        public string Code { get; set; }

        public string Contacts { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Type { get; set; }
    }
}
