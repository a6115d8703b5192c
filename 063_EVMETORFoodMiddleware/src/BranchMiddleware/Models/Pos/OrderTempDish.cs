using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Branch.Core;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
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
    /// <summary>
    /// A dish line on a bill. Several computed properties ignore their setters so serialization or
    /// binding cannot overwrite them.
    /// </summary>
    [Serializable]
    public class OrderTempDishModel
    {
        public OrderTempDishModel()
        {
            // SequentialGUID presumably yields ordered ids; each new instance gets a fresh UUID,
            // so copies made via the constructor do not share one.
            UUID = Guid.NewGuid().SequentialGUID();//GUID惟一标识（auto）
            // Memo starts non-empty-safe so NumPriceAdd can sum without a null check. Assigning
            // null later makes NumPriceAdd throw.
            Memo = new List<OrderTempDishMemoModel>();
            ChDishflag = "N";//临时菜标志（default'N')（最初设计的）
            ChOrderstate = "1";//点菜标志（default'1'）（最初设计的）
            ChSpecialflag = "N";//菜特殊做法标志（Y打折,M变价）
            ChSpecialflagM = "N";
            ChMcountflag = "N";//计量方式（N正常计量，Y计量器计量，P称重计量）
            NumMcount = 0.00M;//计量数
            ChAllowanceflag = "N";//是否允许加送标志（default'N')
            NumChangamt = 0.00M;//变价金额（默认0.00）
            // 100 means full price; the discount totals multiply by IntDiscount * 0.01, so 0 would
            // make a line free.
            IntDiscount = 100;//菜打折（default0)（原本程序处理方式是N0-N9），现在已经开放N0-N100,0表示整单打折
            ChAlreadypay = "N";//是否已埋单（default'N')
            ChSaveflag = "0";//是否是外卖退定时打取消标志（'0'正常，‘1'外卖退定-已取消，'2'转账-转入以挂账方式结算，'3'转账-转出以转出结算）
            // The discount filters exclude lines whose ChConsult is "1" or "2", so the default "0"
            // keeps a new line discountable.
            ChConsult = "0";//是否可以打折0，可以赠送1，可以打折并且赠送2
            NumPriceAdd = 0.00M;//加价做法，即浮动价
            RenbenorSpecFlag = "N";
            ChPresentflag = "N";//是否赠菜标志
            NumMPrice = 0.00M;
            NumOrgChangePrice = 0.00M;
            LscSeriesNo = "";
            ChKitchenPrintFlag = "0";//是否打印厨打（例如该菜品已经打印，就不能重复打印，提示用户）
        }
        public virtual long IntFlowID { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string ChBillno { get; set; }
        /// <summary>
        /// 桌号
        /// </summary>
        public virtual string ChTableno { get; set; }
        /// <summary>
        /// 流水唯一ID（自动生成）
        /// </summary>
        public virtual int IntId { get; set; }
        /// <summary>
        /// 菜ID
        /// </summary>
        public virtual string ChDishno { get; set; }
        /// <summary>
        /// Read-only in effect: derived from Dish, empty when Dish is null, and assignments are
        /// dropped.
        /// </summary>
        public virtual string ChDishName
        {
            get
            {
                return Dish == null ? "" : this.Dish.VchDishname;
            }
            set
            {
            }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string VchSpec { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal NumNum { get; set; }
        /// <summary>
        /// 退数
        /// </summary>
        public virtual decimal NumBack { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal NumPrice { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal NumMPrice { get; set; }
        /// <summary>
        /// 原价格
        /// </summary>
        public virtual decimal NumPriceOrg { get; set; }


        public decimal DiscountAmt { get; set; }
        /// <summary>
        /// 浮动价
        /// </summary>
        public virtual decimal NumPriceAdd
        {
            get
            {
                return Memo.Sum(m => (m.NumNum - m.NumBack) * m.NumPriceAdd) + this.NumPriceAddSuit - this.NumAllowance;
            }
            set { }
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual int IntDiscount { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public virtual string VchMemberno { get; set; }

        /// <summary>
        /// 是否可打折 0可打折 1赠送 2打折并赠送
        /// </summary>
        public virtual string ChConsult { get; set; }

        /// <summary>
        /// 套菜主菜标志 ： N否 Y是
        /// </summary>
        public virtual string ChSuitflag { get; set; }

        /// <summary>
        /// 如果为套菜子菜，其属性值为套菜主菜套号
        /// </summary>
        public virtual string ChSuitno { get; set; }

        /// <summary>
        /// 菜特殊做法标识符，（Y打折，M变价）
        /// </summary>
        public virtual string ChSpecialflag { get; set; }
        /// <summary>
        /// 是否优惠菜为'Y'的菜不能打折
        /// </summary>
        public virtual string ChFaviurable { get; set; }

        /// <summary>
        /// 是否赠菜标识（Y是赠菜，N不是；N 保留，因为以前的数据无此标识）
        /// </summary>
        public virtual string ChPresentflag { get; set; }

        /// <summary>
        /// 是否挂起（Y挂，N不挂）
        /// </summary>
        public virtual string ChHungflag { get; set; }

        /// <summary>
        /// 服务员（登陆用户）编号
        /// </summary>
        public virtual string VchOperID { get; set; }

        /// <summary>
        /// 输入系统时间
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        /// <summary>
        /// 服务员点菜的机器名
        /// </summary>
        public virtual string VchComputer { get; set; }
        /// <summary>
        /// 是否付款
        /// </summary>
        public virtual string ChPayno { get; set; }
        /// <summary>
        /// 菜单无
        /// </summary>
        public virtual string WirlessNo { get; set; }

        /// <summary>
        /// 特殊做法
        /// </summary>
        public virtual string VchOrspe { get; set; }

        /// <summary>
        /// 如果为变价菜，变价的快捷菜id加上此区分标记，例如变价1，变价2
        /// </summary>
        public virtual string ChOrdishno { get; set; }

        /// <summary>
        /// 如果是外卖退订单的话，需将此值改为'1' 
        /// </summary>
        public virtual string ChSaveflag { get; set; }

        /// <summary>
        /// 标致菜是否已经结账
        /// </summary>
        public virtual string ChAlreadypay { get; set; }
        /// <summary>
        /// 表示当前记录加价做法的父id
        /// </summary>
        public virtual int? ParentFlowid { get; set; }
        /// <summary>
        ///标记 是否上传 1：上传 0：未上传
        /// </summary>
        public virtual string ChUpflag { get; set; }
        /// <summary>
        /// 标记套菜主菜中子菜的号码
        /// </summary>
        public virtual int? IntSuititem { get; set; }
        /// <summary>
        /// 加价做法（SUIT子菜）Sum
        /// </summary>
        public virtual decimal NumPriceAddSuit { get; set; }
        /// <summary>
        /// 加价做法（定额加做法）每个加价做法
        /// </summary>
        public virtual decimal NumPerPriceAddSuit { get; set; }
        /// <summary>
        /// 菜属性
        /// </summary>
        public virtual string ChDishflag { get; set; }


        /// <summary>
        /// 原始临时菜标记（在临时菜转入时)
        /// </summary>
        public virtual string VchTablePrint { get; set; }
        /// <summary>
        /// 厨房标记
        /// </summary>
        public virtual string ChHand { get; set; }

        /// <summary>
        /// 是否已下单
        /// </summary>
        public virtual string ChOrderstate { get; set; }

        /// <summary>
        /// 下单时间（为方便厨房显示）
        /// </summary>
        public virtual DateTime? DtOrderdate { get; set; }
        /// <summary>
        /// 计算方式文本
        /// </summary>
        public virtual string VchChktext { get; set; }
        /// <summary>
        /// 前台金额
        /// </summary>
        public virtual decimal NumAmount { get; set; }
        /// <summary>
        /// 特殊菜标志(默认"N" M1,M2,M3)
        /// </summary>
        public virtual string ChSpecialflagM { get; set; }
        /// <summary>
        /// 进位方式 (N,W,S,H)
        /// </summary>
        public virtual string ChMcountflag { get; set; }
        /// <summary>
        /// 计量数
        /// </summary>
        public virtual decimal NumMcount { get; set; }
        /// <summary>
        /// 是否加送菜品
        /// </summary>
        public virtual string ChAllowanceflag { get; set; }
        /// <summary>
        /// 加送菜品关联主菜
        /// </summary>
        public virtual string ChAllowanceno { get; set; }
        /// <summary>
        /// 打折之前的价格
        /// </summary>
        public virtual decimal NumAllowance { get; set; }
        /// <summary>
        /// 原菜品编号（0为新菜 换菜需要带回原菜编号）
        /// </summary>
        public virtual int IntOldid { get; set; }
        /// <summary>
        /// 变价金额
        /// </summary>
        public virtual decimal NumChangamt { get; set; }
        /// <summary>
        /// 变价前的原始价格（登录收银系统时好使用扣率计算，明细统计使用）
        /// </summary>
        public virtual decimal? NumPriceOrg1 { get; set; }
        /// <summary>
        /// 授权人员(当有修改项目菜明细小结金额时候才有的)
        /// </summary>
        public virtual string vch_impower { get; set; }
        /// <summary>
        /// 备注(打折、退菜)
        /// </summary>
        public virtual string vch_reason { get; set; }
        /// <summary>
        /// 特殊邀菜做法时，记录已经下过单？
        /// </summary>
        public virtual string ChPageflag { get; set; }
        public virtual Guid UUID { get;  set; }
        public virtual string PosNo { get; set; }
        public virtual decimal PriceSuit { get; set; }
        /// <summary>
        /// Discount given away on this line, using NumPriceOrg rather than NumPrice. Example: 2 *
        /// 50 + suit 0 at IntDiscount 80 gives 20. It also stores that part in DiscountAmt as a
        /// side effect.
        /// </summary>
        internal decimal CalcuateDiscount()
        {
            decimal _memo = 0.00M;
            DiscountAmt = ((this.NumNum - this.NumBack) * this.NumPriceOrg + this.NumPriceAddSuit) * (100 - this.IntDiscount) * 0.01M;
            // Note add-ons are discounted at the line's rate too; NumAllowance is not included.
            if (Memo != null && Memo.Count > 0)
                _memo = Memo.Sum(x => ((x.NumNum - x.NumBack) * x.NumPriceAdd)) * (100 - this.IntDiscount) * 0.01M;
            return DiscountAmt + _memo;
        }

        /// <summary>
        /// 菜品信息
        /// </summary>
        public DishModel Dish { get; set; }
        /// <summary>
        /// 菜品规格
        /// </summary>
        public DishSpecModel SelectedSpec { get; set; }
        /// <summary>
        /// 菜品做法信息
        /// </summary>
        public IList<OrderTempDishMemoModel> Memo { get; set; }
        /// <summary>
        /// 套菜订菜菜主菜编号
        /// </summary>
        public int SuitMainId { get; set; }
        /// <summary>
        /// 套菜详细信息
        /// </summary>
        public IList<DishSuitSetModel> SuitDetails { get; set; }
        /// <summary>
        /// 绑定控件属性
        /// </summary>
        public int PackMark { get; set; }
        /// <summary>
        /// 是否是套菜主菜
        /// </summary>
        public bool IfSuit
        {
            get
            {
                return "Y".Equals(this.ChSuitflag);
            }
            set { }
        }

        public bool IfPresent
        {
            get
            {
                return "Y".Equals(this.ChPresentflag);
            }
            set { }
        }
        public bool IfAllowance
        {
            get
            {
                return "Y".Equals(this.ChAllowanceflag);
            }
            set { }
        }
        /// <summary>
        /// 会员价格
        /// </summary>
        public bool IfMemberPrice { get; set; }
        /// <summary>
        /// 规格备用
        /// </summary>
        public string RenbenorSpecFlag { get; set; }
        /// <summary>
        /// 项目名称（可选修改）
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// 保存变价名称
        /// </summary>
        public decimal NumOrgChangePrice { get; set; }

        /// <summary>
        /// Computed line amount after discount; the setter is ignored. Example: (2 - 0) * 10 + 0 at
        /// IntDiscount 90 gives 18.
        /// </summary>
        public decimal SumAmount
        {
            set
            {
            }
            get
            {
                return ((this.NumNum - this.NumBack) * this.NumPrice + this.NumPriceAdd) * this.IntDiscount * 0.01M;
            }
        }
        //是否已经进入厨打
        public string ChKitchenPrintFlag { get; set; }
        /// <summary>
        /// 供应链商品流水号
        /// </summary>
        public string LscSeriesNo { get; set; }
    }
}
