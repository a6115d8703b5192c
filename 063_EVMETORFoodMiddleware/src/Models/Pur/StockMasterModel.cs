/*
 * Master of a requisition sheet. It holds header, status, audit, type code, provider, branch,
 * print and purchase order fields, a list of detail rows and a list of approval rows. A ScopeData
 * holder of lookup lists is used to turn codes into names in searches. The constructor creates an
 * empty Details list and a ScopeData and sets sgyy to an empty string, while approvalOpinions
 * stays null. TypeName turns the one-letter Type code into a Chinese label on every read.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 请领单
    /// </summary>
    [Serializable]
    public class StockMasterModel : BaseViewModel
    {
        /// <summary>
        /// 请领单号
        /// </summary>
        public virtual string StockNo { get; set; }

        /// <summary>
        /// 联系单号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// Approval rows reuse StockDetailModel as their element type. The constructor does not
        /// initialise this list, so it is null until assigned.
        /// </summary>
        public virtual IList<StockDetailModel> approvalOpinions { get; set; }

        /// <summary>
        /// 申领部门
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// 被要货部门
        /// </summary>
        public virtual string DeptNoB { get; set; }

        /// <summary>
        /// 申购人
        /// </summary>
        public virtual string Applicant { get; set; }

        /// <summary>
        /// 申领日期
        /// </summary>
        public virtual DateTime? Require { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 请领单状态
        /// </summary>
        public virtual string State { get; set; }

        //  门店翻配报表  纳入门店那些门店的翻配单10-17
        public virtual string StateTxt { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }

        /// <summary>
        /// 处理标志
        /// </summary>
        public virtual string Deal { get; set; }

        /// <summary>
        ///单据类型 F-分店要货单；S-部门申领单；A-采购申请单；T-退货申请单；E-申购单
        /// </summary>
        public virtual string Type { get; set; }


        /// <summary>
        ///供应商编号
        /// </summary>
        /// 
        public virtual string ProviderNo { get; set; }

        /// <summary>
        ///申请单号【索要采购申请的单号，防止单据重复，为了还原采购单据的状态】
        /// </summary>
        /// 
        public virtual string ApplyNo { get; set; }

        /// <summary>
        ///分店编号
        /// </summary>
        /// 
        public virtual string BranchNo { get; set; }


        /// <summary>
        /// 超期配送天数
        /// </summary>
        public int OverdueDays { get; set; }

        /// <summary>
        /// 申请部门名称
        /// </summary>
        public string DeptName2 { get; set; }

        public virtual string zwNow { get; set; }
        public virtual string zwNowNO { get; set; }
        public virtual string printTitleDC { get; set; }

        public virtual string VoucherNo { get; set; } //获取验收单号
        /// <summary>
        /// 门店要货是否发布
        /// </summary>
        public virtual string SendStatus { get; set; }

        /// <summary>
        /// 门店要货是否已下单
        /// </summary>
        public virtual string OrderStatus { get; set; }
        /// <summary>
        /// 打印次数
        /// </summary>
        public virtual int? PrintNum { get; set; }

        /// <summary>
        /// 要货单是否已发采购
        /// </summary>
        public bool IsSendOrder { get; set; }
        /// <summary>
        /// 采购订单金额
        /// </summary>
        public decimal OrderAmt { get; set; }
        /// <summary>
        /// 采购订单数量
        /// </summary>
        public decimal OrderQty { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string HandTel { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 物资明细表
        /// </summary>
        public virtual IList<StockDetailModel> Details { get; set; }

        //用于查询汉化
        public virtual ScopeData Scopedata { get; set; }

        /// <summary>
        /// Details and Scopedata start non-null, so callers can add rows or set lookup lists with
        /// no null check. sgyy starts as an empty string rather than null. approvalOpinions and
        /// every ScopeData member remain null.
        /// </summary>
        public StockMasterModel()
        {
            Details = new List<StockDetailModel>();
            Scopedata = new ScopeData();

            sgyy = "";
        }


        /// <summary>
        /// 用来进行查询汉化的操作
        /// </summary>
        [Serializable]
        public class ScopeData
        {
            /// <summary>
            /// Every ScopeData member is typed object, so any list or table can be stored and
            /// readers must cast to the stored type.
            /// </summary>
            public virtual object BranchLst { get; set; }

            public virtual object OperLst { get; set; }

            public virtual object DeptLst { get; set; }

            public virtual object ProviderLst { get; set; }

            public virtual object UnitLst { get; set; }

            public virtual object PurOperLst { get; set; }

            public virtual object StockOperLst { get; set; }

            public virtual object SendOperLst { get; set; }

            public virtual object EmpList { get; set; }

            public virtual object DcenterList { get; set; }

            /// <summary>
            /// 仓库信息
            /// </summary>
            public virtual object StorageList { get; set; }

        }


        /**************界面搜索使用，运行时使用****start**/
        /// <summary>
        /// 申购人姓名
        /// </summary>
        public virtual string ApplicantName { get; set; }

        /// <summary>
        /// 申领部门名称
        /// </summary>
        public virtual string DeptName { get; set; }
        //获取最后审核判定
        public virtual string zwLast { get; set; }
        public virtual string spOperLast { get; set; }
        /// <summary>
        /// spTimeLast is a string, not a DateTime, so any date handling needs parsing.
        /// </summary>
        public virtual string spTimeLast { get; set; }

        public virtual string option { get; set; }

        /// <summary>
        /// 操作人名 
        /// </summary>
        public virtual string OperName { get; set; }

        /// <summary>
        /// 审核人名
        /// </summary>
        public virtual string AuditName { get; set; }

        /// <summary>
        /// 供应商名
        /// </summary>
        public virtual string ProviderName { get; set; }

        /// <summary>
        /// 门店名
        /// </summary>
        public virtual string BranchName { get; set; }

        /// <summary>
        /// BrachName and BranchName are separate properties, and setting one does not set the
        /// other.
        /// </summary>
        public virtual string BrachName { get; set; }                   //门店名称

        public virtual string sgyy { get; set; }                        //申购原因
        /**************界面搜索使用，运行时使用****end**/

        public virtual string TypeName
        {
            // The switch is case-sensitive and covers only F, S, A, T and E. Any other value,
            // including null or lower case, returns the empty string. Example: Type "A" gives
            // "采购申请", while "a" gives "". There is no setter, so the label always follows Type.
            get
            {
                string ChineseName = String.Empty;                      //单据类型--用于接口调用时ERP的显示不明确问题
                switch (Type)
                {
                    case "F":
                        ChineseName = "分店要货";
                        break;
                    case "S":
                        ChineseName = "部门要货";
                        break;
                    case "A":
                        ChineseName = "采购申请";
                        break;
                    case "T":
                        ChineseName = "退货申请";
                        break;
                    case "E":
                        ChineseName = "申购单";
                        break;

                }
                return ChineseName;
            }
        }

        /// <summary>
        /// 配送中心编号
        /// </summary>
        public virtual string DcenterNo { get; set; }

        /// <summary>
        /// 配送中心名称
        /// </summary>
        public virtual string DcenterName { get; set; }



    }
}
