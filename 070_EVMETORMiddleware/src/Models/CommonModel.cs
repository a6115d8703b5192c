/*
 * Three carrier types. The first is a data-contract registration record with an operator list. The
 * second is a serializable record of key, value, name and memo strings plus branch and payment-id
 * fields. The third pairs a UTogoModel with an OrderMasterModel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// Marked only as a data contract, so data-contract serialization carries just the DataMember
    /// properties; Operater reuses CommonKeyValueModel entries.
    /// </summary>
    [DataContract]
    public class DishOutRegistModel
    {
        [DataMember]
        public List<CommonKeyValueModel> Operater { get; set; }

        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string BranchNo { get; set; }
        [DataMember]
        public virtual string PosNo { get; set; }
        [DataMember]
        public virtual string RegFile { get; set; }
        [DataMember]
        public virtual string ServerURL { get; set; }
        [DataMember]
        public virtual string MakeoutVersion { get; set; }
    }
    [Serializable]
    public class CommonDataModel
    {
        public virtual string Key { get; set; }
        public virtual string Value { get; set; }
        public virtual string Name { get; set; }
        public virtual string Memo1 { get; set; }
        public virtual string Memo2 { get; set; }
        public virtual string Memo3 { get; set; }
        public virtual string Memo4 { get; set; }

        public string branch_no { get; set; }
        public string use_cloud_unionpay_shopid { get; set; }
        public string use_zalreno_id { get; set; }
        public string use_ali_pay_id { get; set; }
        public string use_wx_pay_id { get; set; }
    }

    /// <summary>
    /// Binary serialization of this pair also needs UTogoModel and OrderMasterModel to be
    /// serializable.
    /// </summary>
    [Serializable]
    public class CommonTransferModel
    {
        public UTogoModel TogoModel { get; set; }

        public OrderMasterModel MasterModel { get; set; }
    }
}
