/*
 * Data carrier for one settlement cycle of a lease contract: planned and real period dates, a
 * payment reference, operator details, and a status code with a derived display text. No
 * constructor runs, so Status starts null and every DateTime starts at DateTime.MinValue until
 * set.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaLeaseContractSettlementCycleModel
    {
        #region Model

        /// <summary>
        /// 索引
        /// </summary>
        public int FlowId { get; set; }

        /// <summary>
        /// 合同编码
        /// </summary>
        public string ContractNo { get; set; }

        /// <summary>
        /// 结算编码
        /// </summary>
        public string SettlementNo { get; set; }

        /// <summary>
        /// 是否结算 N：未结算 Y：已结算 Q：强行结算
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 结算状态
        /// </summary>
        public string StatusShowTxt
        {
            // Computed on each read from Status: "Y", "N" and "Q" map to their labels. Null,
            // lower-case letters and any other code give "未知", because the string switch is exact
            // and case-sensitive.
            get
            {
                // This starting value is always replaced, since every path through the switch
                // assigns payStatus; a null Status therefore shows "未知", not "未结算".
                string payStatus = "未结算";
                switch (Status)
                {
                    case "Y":
                        payStatus = "已结算";
                        break;
                    case "N":
                        payStatus = "未结算";
                        break;
                    case "Q":
                        payStatus = "强行结算";
                        break;
                    default:
                        payStatus = "未知";
                        break;
                }
                return payStatus;
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime DtBegin { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime DtEnd { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 缴纳流水
        /// </summary>
        public string SettlementPayno { get; set; }

        /// <summary>
        /// 实际结束时间
        /// </summary>
        public DateTime DtEndReal { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime DtOperDate { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperID { get; set; }

        #endregion
    }
}
