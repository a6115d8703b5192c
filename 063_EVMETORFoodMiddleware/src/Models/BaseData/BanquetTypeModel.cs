/*
 * Serializable record of a banquet type with number, name, memo and two tags; the constructor
 * starts the three optional texts empty rather than null.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class BanquetTypeModel
    {
        public BanquetTypeModel()
        {
            this.Memo = "";
            this.Tag = "";
            this.Tag2 = "";
        }

        public string BanquetTypeNo { get; set; }

        public string BanquetTypeName { get; set; }

        public string Memo { get; set; }

        public string Tag { get; set; }

        public string Tag2 { get; set; }

    }
}
