using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// A dish line of a bill (selrofen_u_orderdish), the view of Entities.Pos.OrderDish.
    /// </summary>
    [Serializable]
    public class OrderDishModel
    {
        #region Persistent Properties

        public virtual long IntFlowID
        { get; set; }
        public virtual string ChBillno
        { get; set; }
        public virtual string ChTableno
        { get; set; }
        public virtual int IntId
        { get; set; }
        public virtual string ChDishno
        { get; set; }
        public virtual string VchSpec
        { get; set; }
        public virtual decimal NumNum
        { get; set; }
        public virtual decimal NumBack
        { get; set; }
        public virtual decimal NumWeight
        { get; set; }
        public virtual decimal NumPrice
        { get; set; }
        public virtual decimal NumPriceOrg
        { get; set; }
        public virtual decimal NumPriceAdd
        { get; set; }

        /// <summary>
        /// 折扣(100为原价)
        /// </summary>
        public virtual int IntDiscount
        { get; set; }
        public virtual string VchMemberno
        { get; set; }
        public virtual string ChConsult
        { get; set; }
        public virtual string ChSuitflag
        { get; set; }
        public virtual string ChSuitno
        { get; set; }
        public virtual string ChSpecialflag
        { get; set; }
        public virtual string ChFaviurable
        { get; set; }
        public virtual string ChPresentflag
        { get; set; }
        public virtual string ChHungflag
        { get; set; }
        public virtual string VchOperID
        { get; set; }
        public virtual DateTime DtOperdate
        { get; set; }
        public virtual string VchComputer
        { get; set; }
        public virtual string ChPayno
        { get; set; }
        public virtual string WirlessNo
        { get; set; }
        public virtual string VchOrspe
        { get; set; }
        public virtual string ChOrdishno
        { get; set; }
        /// <summary>
        /// Sold-out flag.
        /// </summary>
        public virtual string ChSaveflag
        { get; set; }//沽清标记
        /// <summary>
        /// Flag for whether a checkout bill has already been issued.
        /// </summary>
        public virtual string ChAlreadypay
        { get; set; }//是否下过结账单标记
        public virtual int? ParentFlowid
        { get; set; }

        public virtual string ChUpflag
        { get; set; }

        public virtual int? IntSuititem
        { get; set; }
        public virtual decimal NumPriceAddSuit
        { get; set; }
        public virtual string ChDishflag
        { get; set; }
        public virtual string VchTablePrint
        { get; set; }
        public virtual string ChHand
        { get; set; }
        public virtual string ChOrderstate
        { get; set; }
        public virtual DateTime? DtOrderdate
        { get; set; }
        public virtual string VchChktext
        { get; set; }
        public virtual decimal NumAmount
        { get; set; }
        public virtual string ChSpecialflagM
        { get; set; }
        public virtual string ChMcountflag
        { get; set; }
        public virtual decimal NumMcount
        { get; set; }
        public virtual string ChAllowanceflag
        { get; set; }
        public virtual string ChAllowanceno
        { get; set; }
        public virtual decimal NumAllowance
        { get; set; }
        public virtual int IntOldid
        { get; set; }
        public virtual decimal NumChangamt
        { get; set; }

        /// <summary>
        /// Nullable, unlike NumPriceOrg, so a missing value is kept apart from zero.
        /// </summary>
        public virtual decimal? NumPriceOrg1
        { get; set; }

        public virtual string ChPageflag
        { get; set; }

        public virtual string PosNo
        {
            get;
            set;
        }

        /// <summary>
        /// 退菜原因
        /// </summary>
        public virtual string vch_reason
        {
            get;
            set;
        }
        public virtual string ChKitchenPrintFlag
        {
            get;
            set;
        }
        public virtual string LscSeriesNo
        {
            get;
            set;
        }
        public virtual string kz_flowid
        {
            get;
            set;
        }

        public virtual decimal PriceSuit
        {
            get;
            set;
        }

        public virtual int IntBarCode
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only and not virtual, so it is derived from ChDishno and VchSpec rather than
        /// stored. Dish code "A01 " with spec " large" gives "A01(large)". With no spec the result
        /// is just "A01".
        /// </summary>
        public string DishNoAndSpec
        {
            get
            {
                // A null or empty dish code becomes "", so the result is never null.
                string dishno = string.IsNullOrEmpty(ChDishno) ? "" : ChDishno.Trim();
                string spec = string.IsNullOrEmpty(VchSpec) ? "" : VchSpec.Trim();
                // The check is on the untrimmed VchSpec. A spec of only spaces is therefore not
                // empty and yields "A01()".
                if(string.IsNullOrEmpty(VchSpec) == false)
                {
                    dishno += "(" + spec + ")";
                }
                return dishno;
            }
        }

        /// <summary>
        /// Not virtual, unlike the persistent properties, even though it sits in the same region.
        /// </summary>
        public decimal  ImBalance
        {
            get;
            set;
        }

        public virtual decimal NumReceived
        {
            get;
            set;
        }



        public virtual decimal NumSuitReceived
        {
            get;
            set;
        }

        public virtual string cook_batch_mark_no
        {
            get;
            set;
        }


        public virtual string is_replenish
        {
            get;
            set;
        }

        public virtual string is_tea_fee
        {
            get;
            set;
        }

        /// <summary>
        /// 是否参与优惠("0" 否,"1" 是)
        /// </summary>
        public virtual string disfav { get; set; }

        #endregion
            #region 临时成员

        public OrderDishModel()
        {
            // A discount of 100 means full price, as for the other dish lines; a new line is no
            // special-price dish until a special price is applied ("Y").
            this.UUID = Guid.NewGuid().SequentialGUID();
            this.IntDiscount = 100;
            this.ChSpecialflag = "N";
            this.Memo = new List<OrderDishMemoModel>();
            this.Logs = new List<OrderDishLogModel>();
        }

        /// <summary>
        /// 账单号(同ChBillno)
        /// </summary>
        public string Billno
        {
            get { return ChBillno; }
            set { ChBillno = value; }
        }

        public virtual Guid UUID { get; set; }

        /// <summary>
        /// 授权人
        /// </summary>
        public virtual string vch_impower { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string VchMemo { get; set; }

        /// <summary>
        /// 称重确认("Y" 已称重,写入 ch_WeighingFlag)
        /// </summary>
        public string WeighingFlag { get; set; }

        /// <summary>
        /// 菜品备注(打印用,多个以';'分隔)
        /// </summary>
        public string DishMemo { get; set; }

        /// <summary>
        /// 套菜子项单位备注金额
        /// </summary>
        public virtual decimal NumPerPriceAddSuit { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal NumMPrice { get; set; }

        /// <summary>
        /// 已改换数量
        /// </summary>
        public decimal NumOrgChangePrice { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 出品打印标志("1"打印出品单)
        /// </summary>
        public string FdOutprintFlag { get; set; }

        /// <summary>
        /// 菜品
        /// </summary>
        public DishModel Dish { get; set; }

        /// <summary>
        /// 实际做法
        /// </summary>
        public DishSpecModel SelectedSpec { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public IList<OrderDishMemoModel> Memo { get; set; }

        /// <summary>
        /// 操作日志
        /// </summary>
        public IList<OrderDishLogModel> Logs { get; set; }

        /// <summary>
        /// 厨打记录的菜品信息
        /// </summary>
        public string ChDishname { get; set; }
        public string ChTogether { get; set; }
        public string ChQty { get; set; }
        public string ChUnit { get; set; }
        public string ChSubsidiary { get; set; }
        public DateTime? ChPerson { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string ChDishName
        {
            get { return Dish != null ? Dish.VchDishname : ""; }
            set { }
        }

        /// <summary>
        /// 菜品名称和做法,如 "Soup(Large)"
        /// </summary>
        public string DishNameAndSpec
        {
            get
            {
                string name = string.IsNullOrWhiteSpace(ChDishName) ? "" : ChDishName.Trim();
                if (!string.IsNullOrWhiteSpace(VchSpec))
                {
                    name += "(" + VchSpec.Trim() + ")";
                }
                return name;
            }
        }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmt { get; set; }

        /// <summary>
        /// 是否是套菜
        /// </summary>
        public bool IfSuit
        {
            get { return "Y".Equals(ChSuitflag); }
            set { }
        }

        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool IfPresent
        {
            get { return "Y".Equals(ChPresentflag); }
            set { }
        }

        /// <summary>
        /// 是否特价
        /// </summary>
        public bool IfSpecial
        {
            get { return "Y".Equals(ChSpecialflag) || "Y".Equals(ChSpecialflagM); }
            set { }
        }

        /// <summary>
        /// 是否折让
        /// </summary>
        public bool IfAllowance
        {
            get { return "Y".Equals(ChAllowanceflag); }
            set { }
        }

        /// <summary>
        /// 是否为会员折菜
        /// </summary>
        public bool IfMemberPrice { get; set; }

        /// <summary>
        /// 本菜使用的会员菜品券
        /// </summary>
        public VipDishTicketModel VipDishTicket { get; set; }

        /// <summary>
        /// 抖音团购券菜品(WirlessNo 以 "TikTokInfo:" 记券)
        /// </summary>
        public bool IsTikTokDish
        {
            get { return WirlessNo != null && WirlessNo.StartsWith("TikTokInfo:"); }
        }

        /// <summary>
        /// 美团团购券菜品(WirlessNo 以 "MT_WCT:" 记券码)
        /// </summary>
        public bool IsMTTicketDish
        {
            get { return WirlessNo != null && WirlessNo.StartsWith("MT_WCT:"); }
        }

        /// <summary>
        /// 用菜品券前的 ChConsult(规格见 VchSpecOrg)
        /// </summary>
        public string ChConsultOrg { get; set; }


        /// <summary>
        /// 数量(点菜数减退菜数,退菜行为负)
        /// </summary>
        public decimal Qty
        {
            get { return NumNum - NumBack; }
        }

        /// <summary>
        /// 退菜行所退的原点菜行 int_id
        /// </summary>
        public int? RefundParentIntId { get; set; }

        /// <summary>
        /// 改单前的数量
        /// </summary>
        public decimal DishCntOriginal { get; set; }

        /// <summary>
        /// 深拷贝
        /// </summary>
        public OrderDishModel DeepClone()
        {
            byte[] buffer = SerializationHelper.SerializeObjectToBytes(this);
            return SerializationHelper.DeserializeObjectFromBytes<OrderDishModel>(buffer);
        }

        /// <summary>
        /// 折扣金额:菜品按原价(含套菜备注加价)及备注加价打折后减少的金额,菜品部分记入DiscountAmt
        /// </summary>
        public decimal CalcuateDiscount()
        {
            decimal memoPrice = decimal.Zero;
            this.DiscountAmt = ((NumNum - NumBack) * NumPriceOrg + NumPriceAddSuit) * (100 - IntDiscount) * 0.01M;
            if (Memo != null && Memo.Count > 0)
            {
                memoPrice = Memo.Sum(x => (x.NumNum - x.NumBack) * x.NumPriceAdd) * (100 - IntDiscount) * 0.01M;
            }
            return DiscountAmt + memoPrice;
        }

        /// <summary>
        /// 代金券菜品的折扣金额(菜品类别不参与代金券时为0)
        /// </summary>
        public decimal CalcuateDiscountDzq()
        {
            return IsDzqDish ? CalcuateDiscount() : decimal.Zero;
        }

        /// <summary>
        /// 免单券菜品的折扣金额(菜品类别不参与免单券时为0)
        /// </summary>
        public decimal CalcuateDiscountMP()
        {
            return IsMPDish ? CalcuateDiscount() : decimal.Zero;
        }

        /// <summary>
        /// 代金券菜品的折让金额
        /// </summary>
        public decimal CalcuateAllowAnceAmountDzq()
        {
            return IsDzqDish ? NumAllowance : decimal.Zero;
        }

        /// <summary>
        /// 免单券菜品的折让金额
        /// </summary>
        public decimal CalcuateAllowAnceAmountMP()
        {
            return IsMPDish ? NumAllowance : decimal.Zero;
        }

        /// <summary>
        /// 会员价优惠金额:按会员价(ChSpecialflagM为"Y")点的菜,原价与会员价之差乘以数量
        /// </summary>
        public decimal CalcuateMemberPriceYHAmt()
        {
            if (!"Y".Equals(ChSpecialflagM))
            {
                return decimal.Zero;
            }
            return (NumNum - NumBack) * (NumPriceOrg - NumPrice);
        }

        private bool IsDzqDish
        {
            get { return Dish != null && Dish.TypeModel != null && Dish.TypeModel.DzqFlag != null && Dish.TypeModel.DzqFlag != "N"; }
        }

        private bool IsMPDish
        {
            get { return Dish != null && Dish.TypeModel != null && Dish.TypeModel.MPFlag != null && Dish.TypeModel.MPFlag != "N"; }
        }

        #endregion
    
        #region 自助点餐用到的菜品行字段

        public string ChKachen { get; set; }
        public byte BytTcFlag { get; set; }
        public byte BytPrint { get; set; }
        public string ChBatch { get; set; }
        public string ChChildFalg { get; set; }
        public string ChChildMadeFlag { get; set; }
        public string ChConsultState { get; set; }
        public string ChDisNo { get; set; }
        public string ChDishTicketNo { get; set; }
        public string ChMachCode { get; set; }
        /// <summary>打包标志("N"为堂食)</summary>
        public string ChPackFlag { get; set; }
        public string ChPrintflag { get; set; }
        public string ChRemarkOrg { get; set; }
        public string ChState { get; set; }
        public string ChTCInSpec { get; set; }
        public string ChTCInSpecNo { get; set; }
        public string ChTmpType { get; set; }
        public string ChVchKind { get; set; }
        public DateTime? DtDhTime { get; set; }
        public DateTime? DtHurryTime { get; set; }
        public DateTime? DtMachShow { get; set; }
        public DateTime? DtMachTime { get; set; }
        public DateTime? DtSysDate { get; set; }
        public DateTime? DtSystemShow { get; set; }
        public DateTime? DtSystemTime { get; set; }
        public int IntDishType { get; set; }
        public int IntOrderQty { get; set; }
        public int IntOrderState { get; set; }
        public int IntOrderTime { get; set; }
        public int IntPaiHao { get; set; }
        public int IntPayState { get; set; }
        public int IntSequence { get; set; }
        public int IntNo { get; set; }
        public decimal NumBuyTotal { get; set; }
        public decimal NumDwzk { get; set; }
        public decimal NumNumShow { get; set; }
        public decimal NumPrice1 { get; set; }
        public decimal NumVipPrice { get; set; }
        public decimal NumXiaoPrice { get; set; }
        public string VchChildDishNo { get; set; }
        public string VchComment { get; set; }
        public string VchBarCode { get; set; }
        public string VchKeepDishNo { get; set; }
        public string VchMemoOld { get; set; }
        public string VchMemoTcAdd { get; set; }
        public string VchMemoTcMinus { get; set; }
        public string VchMemoTcSelect { get; set; }
        public string VchPosMachine { get; set; }
        public string VchPosName { get; set; }
        public string VchPrintID { get; set; }
        public string VchUnit { get; set; }
        public string VchVipCard { get; set; }
        public string DishTicketNo { get; set; }
        /// <summary>菜品优惠方案号</summary>
        public string DishfavNo { get; set; }
        public string TableName { get; set; }
        /// <summary>赠菜所赠的原菜规格</summary>
        public string VchOrdishSpec { get; set; }
        /// <summary>套菜明细的主菜行号(IntId)</summary>
        public int SuitMainId { get; set; }
        public int IntSuitMainId { get; set; }
        /// <summary>套菜的明细设置</summary>
        public IList<DishSuitSetModel> SuitDetails { get; set; }
        /// <summary>会员结账时已按加价计算</summary>
        public bool isPlusPrice { get; set; }
        /// <summary>会员结账前的特价标志(ChSpecialflag)</summary>
        public string RenbenorSpecFlag { get; set; }
        /// <summary>外卖价</summary>
        public decimal WMTPrice { get; set; }
        /// <summary>会员菜品券抵扣金额</summary>
        public decimal VipDishTicketYHAmount { get; set; }
        public List<DishMaterialModel> ListDishMaterial { get; set; }

        /// <summary>
        /// 本行金额:(点菜数-退菜数)*单价+加价+折让
        /// </summary>
        public decimal TotalAmount
        {
            get { return (NumNum - NumBack) * NumPrice + NumPriceAdd + NumAllowance; }
        }

        /// <summary>
        /// 本行金额(同TotalAmount)
        /// </summary>
        public decimal SumAmount
        {
            get { return TotalAmount; }
        }

        /// <summary>
        /// 行号(IntId)改变后,备注行跟随本行的行号
        /// </summary>
        public void FlashOrderDishMemoIntId()
        {
            if (Memo == null) return;
            foreach (OrderDishMemoModel m in Memo)
            {
                m.IntId = IntId;
            }
        }

        /// <summary>本菜可用的会员菜品券</summary>
        public List<VipDishTicketModel> VipDishTicketList { get; set; }
        /// <summary>所用菜品券的int_id</summary>
        public int Ticket_int_id { get; set; }
        /// <summary>用升级券前的规格</summary>
        public string VchSpecOrg { get; set; }

        /// <summary>
        /// 取 source 的各可写属性值(会员菜品券计算后的菜品:券、优惠额、升级后的规格与价格...)
        /// </summary>
        public void CopyProperty(OrderDishModel source)
        {
            foreach (var property in typeof(OrderDishModel).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                property.SetValue(this, property.GetValue(source));
            }
        }

        #endregion

        // 外卖接单（012 TakeOutService）新单菜品字段
        public virtual string BranchNo { get; set; }
        public virtual int DishState { get; set; }
        public virtual DateTime TimeB { get; set; }
        public virtual string DishName { get; set; }
        public virtual string DishClass { get; set; }
        public virtual int IsTempDish { get; set; }
        public virtual int InvalidFlag { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual decimal PricingNum { get; set; }
        public virtual int PricingType { get; set; }
        public virtual int DishTSFState { get; set; }
        public virtual decimal BargainPrice { get; set; }
        public virtual int DishDisType { get; set; }
        public virtual int IsChange { get; set; }
        public virtual string PayFlag { get; set; }
        public virtual int BuffetDish { get; set; }
        public virtual int DishCsmType { get; set; }
        public virtual int TogoFlag { get; set; }
        public virtual decimal PrivilegeRate { get; set; }
        public virtual string SerialNo { get; set; }
        public virtual string TogoNo { get; set; }
        public virtual decimal TotalPrice { get; set; }
        public virtual decimal RealPrices { get; set; }
        public virtual string StandardCode { get; set; }
        public virtual string DishOperationId { get; set; }
    }
}
