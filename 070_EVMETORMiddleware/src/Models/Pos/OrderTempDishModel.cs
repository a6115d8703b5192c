using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// This object is for the table "LST_OrderTempDish".
    /// </summary>
    [Serializable]
    public class OrderTempDishModel
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public OrderTempDishModel()
        {
            // Each new line gets a fresh sequential GUID, so copies made through this constructor
            // never share a UUID.
            UUID = Guid.NewGuid().SequentialGUID();
            Memo = new List<OrderTempDishMemoModel>();
            ChDishflag = "N";
            ChOrderstate = "1";
            ChSpecialflag = "N";
            ChSpecialflagM = "N";
            ChMcountflag = "N";
            NumMcount = 0;
            ChAllowanceflag = "N";
            NumChangamt = 0;
            // A discount of 100 means full price; SumAmount and CalcuateDiscount scale by
            // IntDiscount / 100.
            IntDiscount = 100;
            ChAlreadypay = "N";
            // New lines start at "0", a temporary dish not yet placed; "1" means placed.
            ChSaveflag = "0";
            ChConsult = "0";
            NumPriceAdd = 0;
            RenbenorSpecFlag = "N";
            ChPresentflag = "N";
            NumMPrice = 0;
            NumOrgChangePrice = 0;
            LscSeriesNo = "";
            ChKitchenPrintFlag = "0";
        }

        #region Properties

        /// <summary>
        /// ID,//标识列.
        /// </summary>
        public virtual Int64 IntFlowID { get; set; }

        /// <summary>
        /// 帐单编号,//单号变化一次则增加(1).
        /// </summary>
        public virtual string ChBillno { get; set; }

        /// <summary>
        /// 台位编号,//台位改变时添加(1).
        /// </summary>
        public virtual string ChTableno { get; set; }

        /// <summary>
        /// 子项目ID,//台位改变时清空，只加(1).
        /// </summary>
        public virtual int IntId { get; set; }

        /// <summary>
        /// 菜品编号.
        /// </summary>
        public virtual string ChDishno { get; set; }

        /// <summary>
        /// 菜品名称.
        /// </summary>
        public virtual string ChDishName
        {
            // Read-only in effect: the setter drops its value and the name comes from Dish, empty
            // while Dish is null.
            get { return Dish != null ? Dish.VchDishname : ""; }
            set { }
        }

        /// <summary>
        /// 烹调方式,//编号.
        /// </summary>
        public virtual string VchSpec { get; set; }

        /// <summary>
        /// 菜品数量.
        /// </summary>
        public virtual decimal NumNum { get; set; }

        /// <summary>
        /// 退菜数量.
        /// </summary>
        public virtual decimal NumBack { get; set; }

        /// <summary>
        /// 菜品价格.
        /// </summary>
        public virtual decimal NumPrice { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal NumMPrice { get; set; }
        /// <summary>
        /// 菜品原价,//菜品原有规格价格.
        /// </summary>
        public virtual decimal NumPriceOrg { get; set; }

        /// <summary>
        /// 备注增加金额,//备注表中价格总和(1).
        /// </summary>
        public virtual decimal NumPriceAdd
        {
            get
            {
                // Derived, so assignments are ignored. Example: one memo with NumNum 2, NumBack 1
                // and add-on 3, NumPriceAddSuit 5, NumAllowance 2 gives 1*3 + 5 - 2 = 6. Memo must
                // not be null; a null list throws here.
                return
                    Memo.Sum(m => ((m.NumNum - m.NumBack) * m.NumPriceAdd))
                    + NumPriceAddSuit - NumAllowance;
            }
            set { }
        }

        /// <summary>
        /// 整单折扣.
        /// </summary>
        public virtual int IntDiscount { get; set; }

        /// <summary>
        /// 会员卡编号.
        /// </summary>
        public virtual string VchMemberno { get; set; }

        /// <summary>
        /// 是否属于自助菜.
        /// </summary>
        public virtual string ChConsult { get; set; }

        /// <summary>
        /// 是否属于套菜.
        /// </summary>
        public virtual string ChSuitflag { get; set; }

        /// <summary>
        /// 套菜编号,//菜品编号+工作站+序号.
        /// </summary>
        public virtual string ChSuitno { get; set; }

        /// <summary>
        /// 特价菜,//是否特价菜标志(1).
        /// </summary>
        public virtual string ChSpecialflag { get; set; }

        /// <summary>
        /// 优惠方案编号,//可用商品折扣.
        /// </summary>
        public virtual string ChFaviurable { get; set; }

        /// <summary>
        /// 是否赠送.
        /// </summary>
        public virtual string ChPresentflag { get; set; }

        /// <summary>
        /// 厨房挂单.
        /// </summary>
        public virtual string ChHungflag { get; set; }

        /// <summary>
        /// 操作人.
        /// </summary>
        public virtual string VchOperID { get; set; }

        /// <summary>
        /// 服务器操作时间.
        /// </summary>
        public virtual System.DateTime DtOperdate { get; set; }

        /// <summary>
        /// 计算机名.
        /// </summary>
        public virtual string VchComputer { get; set; }

        /// <summary>
        /// 结帐编号,//赠送菜与折扣为0,其他均为台位编号加日期.
        /// </summary>
        public virtual string ChPayno { get; set; }

        /// <summary>
        /// 无线Ping Di.
        /// </summary>
        public virtual string WirlessNo { get; set; }

        /// <summary>
        /// 是否是特殊做法(1).
        /// </summary>
        public virtual string VchOrspe { get; set; }

        /// <summary>
        /// 原菜品编号.
        /// </summary>
        public virtual string ChOrdishno { get; set; }

        /// <summary>
        /// 保存标志,//0为临时餐单,//1为下单单据.
        /// </summary>
        public virtual string ChSaveflag { get; set; }

        /// <summary>
        /// (是否已付款).
        /// </summary>
        public virtual string ChAlreadypay { get; set; }

        /// <summary>
        /// 父节点的流水ID.
        /// </summary>
        public virtual System.Nullable<int> ParentFlowid { get; set; }

        /// <summary>
        /// 上传标示.
        /// </summary>
        public virtual string ChUpflag { get; set; }

        /// <summary>
        /// 套菜子项.
        /// </summary>
        public virtual System.Nullable<int> IntSuititem { get; set; }

        /// <summary>
        /// 用于记录套菜备注金额 va.
        /// </summary>
        public virtual decimal NumPriceAddSuit { get; set; }

        /// <summary>
        /// Per-unit counterpart of NumPriceAddSuit; nothing in this class reads it.
        /// </summary>
        public virtual decimal NumPerPriceAddSuit { get; set; }

        /// <summary>
        /// 菜品退菜计算厨房菜品数量(0为正常计算,1不计算).
        /// </summary>
        public virtual string ChDishflag { get; set; }

        /// <summary>
        /// 厨房是否打印.
        /// </summary>
        public virtual string VchTablePrint { get; set; }

        /// <summary>
        /// 上菜标志,//0为没上菜,//1为已上菜(1).
        /// </summary>
        public virtual string ChHand { get; set; }

        /// <summary>
        /// 菜单状态.
        /// </summary>
        public virtual string ChOrderstate { get; set; }

        /// <summary>
        /// 下单时间.
        /// </summary>
        public virtual System.Nullable<System.DateTime> DtOrderdate { get; set; }

        /// <summary>
        /// 保存暂时菜单的信息.
        /// </summary>
        public virtual string VchChktext { get; set; }

        /// <summary>
        /// 保存暂时菜单的金额.
        /// </summary>
        public virtual decimal NumAmount { get; set; }

        /// <summary>
        /// 特殊折扣标志(营业员打的折扣).
        /// </summary>
        public virtual string ChSpecialflagM { get; set; }

        /// <summary>
        /// 是否是最低消费设立的菜品.
        /// </summary>
        public virtual string ChMcountflag { get; set; }

        /// <summary>
        /// 最低消费金额.
        /// </summary>
        public virtual decimal NumMcount { get; set; }

        /// <summary>
        /// 是否存在折让退款单.
        /// </summary>
        public virtual string ChAllowanceflag { get; set; }

        /// <summary>
        /// 折让退款单流水号.
        /// </summary>
        public virtual string ChAllowanceno { get; set; }

        /// <summary>
        /// 折让退款金额.
        /// </summary>
        public virtual decimal NumAllowance { get; set; }

        /// <summary>
        /// Plain int, so a missing old ID reads as 0 rather than null.
        /// </summary>
        public virtual int IntOldid { get; set; }

        /// <summary>
        /// 赠送/抹零金额.
        /// </summary>
        public virtual decimal NumChangamt { get; set; }

        /// <summary>
        /// 如果收银对菜品上调价格后,需要把原价保存在此字段,暂时做此用途.
        /// </summary>
        public virtual System.Nullable<decimal> NumPriceOrg1 { get; set; }

        /// <summary>
        /// 特价菜下单工号.
        /// </summary>
        public virtual string vch_impower { get; set; }

        /// <summary>
        /// 新增转台原因.
        /// </summary>
        public virtual string vch_reason { get; set; }

        /// <summary>
        /// 是否是自助餐点的菜,"P",是;"N",否.
        /// </summary>
        public virtual string ChPageflag { get; set; }

        /// <summary>
        /// 如果是消费积分兑换卡的时候用到,与台位信息表里的UUID是一样的含义，主要用于前世通.
        /// </summary>
        public virtual System.Guid UUID { get; set; }

        public virtual string PosNo { get; set; }
        /// <summary>
        /// 套菜子菜计算价格
        /// </summary>
        public virtual decimal PriceSuit { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmt { get; set; }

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
        public IList<OrderTempDishMemoModel> Memo { get; set; }

        /// <summary>
        /// 是否为主套餐
        /// </summary>
        public int SuitMainId { get; set; }

        /// <summary>
        /// 临时单子
        /// </summary>
        public IList<DishSuitSetModel> SuitDetails { get; set; }

        /// <summary>
        /// 是否打包菜
        /// </summary>
        public Int32 PackMark { get; set; }
        #endregion

        #region 对象属性

        /// <summary>
        /// 是否是套菜
        /// </summary>
        public Boolean IfSuit
        {
            // Exact, case-sensitive match on "Y"; a child line marked "P" or a lowercase "y" is
            // not treated as a set dish here.
            get { return "Y".Equals(ChSuitflag); }
            set { }
        }

        /// <summary>
        /// 是否赠送
        /// </summary>
        public Boolean IfPresent
        {
            get { return "Y".Equals(ChPresentflag); }
            set { }
        }

        /// <summary>
        /// 是否折让
        /// </summary>
        public Boolean IfAllowance
        {
            get { return "Y".Equals(ChAllowanceflag); }
            set { }
        }

        /// <summary>
        /// 是否为会员折菜
        /// </summary>
        public bool IfMemberPrice { get; set; }

        /// <summary>
        /// 原做法是否是口味，在修改口味时备用，没有用
        /// </summary>
        public string RenbenorSpecFlag { get; set; }

        /// <summary>
        /// 获取项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 已改换数量
        /// </summary>
        public decimal NumOrgChangePrice { get; set; }

        /// <summary>
        ///  金额(数量*单价+备注加金额)
        /// </summary>
        public decimal SumAmount
        {
            get
            {
                // Example: 3 ordered, 1 returned, price 10, add-ons 4, discount 90 gives (2*10 +
                // 4) * 90 * 0.01 = 21.6.
                return ((NumNum - NumBack) * NumPrice + NumPriceAdd) * IntDiscount * (decimal)0.01;
            }
            set { }
        }

        /// <summary>
        /// 标识当前菜是否打印到厨房
        /// </summary>
        public string ChKitchenPrintFlag { get; set; }

        /// <summary>
        /// 移动支付金额核对流水号 [LscSeriesNo]偶发会出现乱码， 为防止影响其他数据，单价多做防乱码处理
        /// </summary>
        public string LscSeriesNo { get; set; }

        //修改折扣
        internal decimal CalcuateDiscount()
        {
            decimal dtemp = 0;

            // Uses the original price NumPriceOrg, not NumPrice, and stores the dish part in
            // DiscountAmt as a side effect. Example: 2 net at 50 with 80 discount gives 100 * 20 *
            // 0.01 = 20.
            DiscountAmt = ((NumNum - NumBack) * NumPriceOrg + NumPriceAddSuit) * (100 - IntDiscount) * (decimal)0.01;

            if (Memo != null && Memo.Count > 0)
            {
                // Memo add-ons are discounted at the same rate; a null or empty Memo adds nothing
                // instead of throwing.
                dtemp = Memo.Sum(x => ((x.NumNum - x.NumBack) * x.NumPriceAdd)) * (100 - IntDiscount) * (decimal)0.01;
            }

            return DiscountAmt + dtemp;
        }  

        #endregion
    }


    /// <summary>
    /// One cooking note or float-price add-on attached to a dish line. Its (NumNum - NumBack) *
    /// NumPriceAdd feeds the parent's NumPriceAdd.
    /// </summary>
    [Serializable]
    public class OrderTempDishMemoModel
    {
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string ChBillno { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public virtual string ChTableno { get; set; }
        /// <summary>
        /// 菜ID
        /// </summary>
        public virtual int IntId { get; set; }
        public virtual int IntPmId { get; set; }
        /// <summary>
        /// 打印说明
        /// </summary>
        public virtual string VchPrintMemo { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal NumNum { get; set; }
        /// <summary>
        /// 退数
        /// </summary>
        public virtual decimal NumBack { get; set; }
        /// <summary>
        /// 厨房已制作标志
        /// </summary>
        public virtual string ChHand { get; set; }
        /// <summary>
        /// 以下三个字段是为打加送，买加送准备的
        /// </summary>
        public virtual string ChQtyflag { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual string ChNo { get; set; }
        /// <summary>
        /// 是否上传 1：上传 0：未上传
        /// </summary>
        public virtual string ChUpflag { get; set; }
        /// <summary>
        /// 标记朴材主菜做法转成的辅菜
        /// </summary>
        public virtual string ChMaterialflag { get; set; }

        /// <summary>
        /// 是否私有口味
        /// </summary>
        public virtual bool IsPrivateMemo { get; set; }
        /// <summary>
        /// 是否做法
        /// </summary>
        public virtual bool IsMemo { get; set; }
    }
}
