using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaLeaseContractInfoModel
    {
        /// <summary>
        /// Defaults for a new contract: warning 7 days ahead, rents 0, monthly settlement (1) and
        /// Status "0", unreviewed. Both lists start empty, so callers can add to them without a
        /// null check.
        /// </summary>
        public PlazaLeaseContractInfoModel()
        {
            IntWarningDays = 7;
            MinRent = 0;
            MinCommissionAmt = 0;
            IntSettlementMonth = 1;
            Status = "0";

            ContractAppendices = new List<PlazaLeaseContractAppendicesModel>();
            CommissionDetail = new List<PlazaCommissionDetailInfoModel>();
        }

        /// <summary>
        /// 合同编码
        /// </summary>
        public string ContractNo { get; set; }
        public string PK_ContractNo { get; set; }
        /// <summary>
        /// 档口编码
        /// </summary>
        public string PlazaBranchNo { get; set; }
        /// <summary>
        /// 档口名称
        /// </summary>
        public string PlazaBranchName { get; set; }

        /// <summary>
        ///承租人
        /// </summary>
        public string LeaseHolder { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contactor { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ContactTel { get; set; }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 合同生效时间
        /// </summary>
        public DateTime EffectiveDate { get; set; }
        /// <summary>
        /// 合同失效时间
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Builder { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime BuildDate { get; set; }
        /// <summary>
        /// 页面显示--创建日期
        /// </summary>
        public string BuildDateShowTxt
        {
            // Returns empty text both for an unset date and for the 1753-01-01 12:00 value, which
            // is treated as blank.
            get { 
                if(BuildDate == DateTime.MinValue || BuildDate == new DateTime(1753, 1, 1, 12, 0, 0)){
                    return "";
                }
                else{
                    return BuildDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string Reviewer { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime ReviewDate { get; set; }
        /// <summary>
        /// 页面显示--审核日期
        /// </summary>
        public string ReviewDateShowTxt
        {
            get { 
                // Only DateTime.MinValue counts as unset here. The 1753 value that
                // BuildDateShowTxt hides is still shown.
                if(ReviewDate == DateTime.MinValue){
                    return "";
                }
                else{
                    return ReviewDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 提前通知天数
        /// </summary>
        public int IntWarningDays { get; set; }
        /// <summary>
        /// 档口租金
        /// </summary>
        public decimal MinRent { get; set; }

        /// <summary>
        /// 档口抽成
        /// </summary>
        public decimal MinCommissionAmt { get; set; }

        /// <summary>
        /// 结算周期类型(1:月结,2:季结,3:年结)
        /// </summary>
        public int IntSettlementMonth { get; set; }
        /// <summary>
        /// 状态（1：已审核 0：未审核 2：已作废 3：已过期 4：未生效）
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// A contract whose ExpirationDate has passed is shown as "3" (expired). Reading this
        /// property does not change Status.
        /// </summary>
        public string StatusTxt {
            get
            {
                string typeTxt = "";
                string status = Status;
                // Compares against local time, with the time of day included.
                if(ExpirationDate.CompareTo(System.DateTime.Now)<0)
                {
                    status = "3";
                }
                switch (status)
                {
                    case "0":
                        typeTxt = "未审核";
                        break;
                    case "1":
                        typeTxt = "已审核";
                        break;
                    case "2":
                        typeTxt = "已作废";
                        break;
                    case "3":
                        typeTxt = "已失效";
                        break;
                    case "4":
                        typeTxt = "未生效";
                        break;
                    default:
                        typeTxt = "";
                        break;
                }
                return typeTxt;
            }
        }

        /// <summary>
        /// 合同附件
        /// </summary>
        public IList<PlazaLeaseContractAppendicesModel> ContractAppendices { get; set; }
        /// <summary>
        /// 抽成明细
        /// </summary>
        public IList<PlazaCommissionDetailInfoModel> CommissionDetail { get; set; }

    }
}
