/*
 * Defines a shift handover report and the query used to fetch it. TransferShiftData extends
 * BaseData and is marked Serializable. It holds start and end times, five CategorySaleData
 * summaries, three decimal totals, HandoverData rows per payment method and CategorySaleData rows
 * per item category. TransferShiftQuery extends BaseQuery and carries a date range, a branch id
 * and an operator code and id. All members are plain properties, and the class-typed ones start as
 * null.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.TransferShift
{

    /// <summary>
    /// 交接班数据
    /// </summary>
    [Serializable()]
    public class TransferShiftData : BaseData
    {

        /// <summary>
        /// Defaults to DateTime.MinValue, and nothing checks that OperFirstTime comes before
        /// OperEndTime.
        /// </summary>
        private DateTime m_operFirstTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime OperFirstTime
        {
            get { return m_operFirstTime; }
            set { m_operFirstTime = value; }
        }

        private DateTime m_operEndTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime OperEndTime
        {
            get { return m_operEndTime; }
            set { m_operEndTime = value; }
        }

        /// <summary>
        /// The five summaries are references that start as null, so reading FreeItem.PayAmt on an
        /// unfilled report throws NullReferenceException.
        /// </summary>
        private CategorySaleData m_freeItem;
        /// <summary>
        /// 商品免单汇总
        /// </summary>
        public CategorySaleData FreeItem
        {
            get { return m_freeItem; }
            set { m_freeItem = value; }
        }

        private CategorySaleData m_givingItem;
        /// <summary>
        /// 商品赠送汇总
        /// </summary>
        public CategorySaleData GivingItem
        {
            get { return m_givingItem; }
            set { m_givingItem = value; }
        }


        private CategorySaleData m_discountItem;
        /// <summary>
        /// 商品折扣汇总
        /// </summary>
        public CategorySaleData DiscountItem
        {
            get { return m_discountItem; }
            set { m_discountItem = value; }
        }

        private CategorySaleData m_eraseItem;
        /// <summary>
        /// 商品抹零汇总
        /// </summary>
        public CategorySaleData EraseItem
        {
            get { return m_eraseItem; }
            set { m_eraseItem = value; }
        }

        private CategorySaleData m_saveGivingItem;
        /// <summary>
        /// 储值卡赠送汇总
        /// </summary>
        public CategorySaleData SaveGivingItem
        {
            get { return m_saveGivingItem; }
            set { m_saveGivingItem = value; }
        }

        /// <summary>
        /// Three decimal totals with no relation enforced between them; for example,
        /// CasSaleRealAmount is never checked against SaleRealAmount.
        /// </summary>
        private decimal m_savRealAmount;
        /// <summary>
        /// 储值卡实收汇总
        /// </summary>
        public decimal SavRealAmount
        {
            get { return m_savRealAmount; }
            set { m_savRealAmount = value; }
        }

        private decimal m_saleRealAmount;
        /// <summary>
        /// 销售实收汇总
        /// </summary>
        public decimal SaleRealAmount
        {
            get { return m_saleRealAmount; }
            set { m_saleRealAmount = value; }
        }

        private decimal m_casSaleRealAmount;
        /// <summary>
        /// 现金实收汇总
        /// </summary>
        public decimal CasSaleRealAmount
        {
            get { return m_casSaleRealAmount; }
            set { m_casSaleRealAmount = value; }
        }

        /// <summary>
        /// Null until assigned, not an empty list, so iterating it on a fresh object throws; the
        /// setter stores the caller's list reference, so later changes to that list show here.
        /// </summary>
        private List<HandoverData> m_handoverDataList;
        /// <summary>
        /// 付款方式汇总
        /// </summary>
        public List<HandoverData> HandoverDataList
        {
            get { return m_handoverDataList; }
            set { m_handoverDataList = value; }
        }

        /// <summary>
        /// Same as the payment list: null by default, and the caller's list reference is shared,
        /// not copied.
        /// </summary>
        private List<CategorySaleData> m_categorySaleDataList;
        /// <summary>
        /// 商品类别统计
        /// </summary>

        public List<CategorySaleData> CategorySaleDataList
        {
            get { return m_categorySaleDataList; }
            set { m_categorySaleDataList = value; }
        }


    }

    public class TransferShiftQuery : BaseQuery
    {
        /// <summary>
        /// Begin and end dates both default to DateTime.MinValue, and nothing checks that begin is
        /// earlier than end.
        /// </summary>
        private DateTime m_beginOperDate;
        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime BeginOperDate
        {
            get { return m_beginOperDate; }
            set { m_beginOperDate = value; }
        }

        private DateTime m_endOperDate;

        public DateTime EndOperDate
        {
            get { return m_endOperDate; }
            set { m_endOperDate = value; }
        }

        /// <summary>
        /// A long that defaults to 0.
        /// </summary>
        private long m_branchId;
        /// <summary>
        /// 门店Id
        /// </summary>
        public long BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// The operator is given both as a code and as an id; nothing here keeps the two in
        /// agreement.
        /// </summary>
        private string m_operCode;
        /// <summary>
        /// 操作员
        /// </summary>

        public string OperCode
        {
            get { return m_operCode; }
            set { m_operCode = value; }
        }

        private long m_operId;
        /// <summary>
        /// 操作员
        /// </summary>

        public long OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }


    }
}
