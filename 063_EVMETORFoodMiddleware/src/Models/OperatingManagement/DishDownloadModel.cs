using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 菜品下载管理
    /// </summary>
    [Serializable]
    public class DishDownloadModel: BaseViewModel
    {
        /// <summary>
        /// Every new instance starts as an on-shelf dish with all three prices at zero and an empty
        /// operation date, so a row read back without these columns still shows as online.
        /// </summary>
        public DishDownloadModel()
        {
            // "1" matches the on-shelf value listed on IsOnShelves; "0" would mark the dish as not
            // online.
            this.IsOnShelves = "1";
            this.Price = 0M;
            this.Mprice = 0M;
            this.Tprice = 0M;
            // OperDate starts as an empty string rather than null, so string use of it does not
            // throw on a fresh object.
            this.OperDate = "";
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 组合菜品编号+规格
        /// </summary>
        public string DishNoAndSpec
        {
            // Builds the display key shown in pickers, for example DishNo " A01 " with Spec "大"
            // gives "A01(大)", and with a blank Spec gives just "A01".
            get
            {
                // DishNo is not null-checked, so reading this property on an object whose DishNo
                // is unset throws.
                string str = this.DishNo.Trim();
                // A Spec that is null, empty or only spaces adds no parentheses, so unspecified
                // and blank specs give the same key.
                if (!string.IsNullOrWhiteSpace(this.Spec))
                {
                    str += "(" + this.Spec.Trim() + ")";
                }
                return str;
            }
        }
        /// <summary>
        /// 下载标志。1-未下载；2-已下载； 3-下载完成 4-下载过可继续下载相同或不同的重庆
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 是否在线菜品。1-在线菜品;0-不在线菜品
        /// </summary>
        public virtual string IsOnShelves { get; set; }

        /// <summary>
        /// 门店停止点菜标识。1-停止点菜;0-可点菜;2-部分不可点菜
        /// </summary>
        public virtual string BranchStopFlag { get; set; }

        /// <summary>
        /// 是否默认下载标识 0 需要下载 1不需要下载
        /// </summary>
        public virtual int Order { get; set; }

        /// <summary>
        ///是否选择 
        /// </summary>
        public virtual bool Selected { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string DishName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public virtual string UnitName { get; set; }


        /// <summary>
        /// 拼音简写
        /// </summary>
        public virtual string Spell{get;set;}


        /// <summary>
        /// 系列名称
        /// </summary>
        public virtual string SeriesName { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 每日菜序号
        /// </summary>
        public virtual string SubNo { get; set; }
        /// <summary>
        /// 正常状态售价
        /// </summary>
        public virtual decimal Price { get; set; }
        /// <summary>
        /// 会员价格
        /// </summary>
        public virtual decimal Mprice { get; set; }
        /// <summary>
        /// 特价价格
        /// </summary>
        public virtual decimal Tprice { get; set; }
        /// <summary>
        /// 系列
        /// </summary>
        public string Seriesname { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string Typename { get; set; }
        //类别编码
        public virtual string Typeno { get; set; }
        //系列编号
        public virtual string Seriesno { get; set; }
        /// <summary>
        /// 商品分类： 0普通商品；1酒水；2H商品；3超市商品
        /// </summary>
        public virtual string Tag { get; set; }
        /// <summary>
        /// Nullable so that a dish with no material rate stays distinct from a rate of zero.
        /// </summary>
        public System.Nullable<decimal> MaterialRate
        {
            get;
            set;
        }
        /// <summary>
        /// 门店操作日期
        /// </summary>
        public string OperDate { get; set;}
        /// <summary>
        /// 菜品下载操作(增、删、改)
        /// </summary>
        public string DoAction{get;set;}
        /// <summary>
        /// 菜品下载父菜品
        /// </summary>
        public string ParentDishno{get;set;}

        /// <summary>
        /// 后厨打印机
        /// </summary>
        public string ladu { get; set; }

        /// <summary>
        /// 财务部门
        /// </summary>
        public string financial_marking { get; set; }

        /// <summary>
        /// 英文名称
        /// </summary>
        public virtual string English { get; set; }

        /// <summary>
        /// 是否停菜
        /// </summary>
        public virtual string StopFlag { get; set; }

        /// <summary>
        /// 套菜标志
        /// </summary>
        public virtual string SuitFlag { get; set; }

        /// <summary>
        /// 走菜标志
        /// </summary>
        public virtual string CurFlag { get; set; }

        /// <summary>
        /// 打折菜品
        /// </summary>
        public virtual string Discount { get; set; }

        /// <summary>
        /// 售出停止，可退菜；退货停止，则不可退菜
        /// </summary>
        public virtual string DownFlag { get; set; }

        /// <summary>
        /// API备注
        /// </summary>
        public virtual string Explain { get; set; }

        /// <summary>
        /// 是否缺省菜品
        /// </summary>
        public virtual string DishFlag { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public virtual string DeductType { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public virtual System.Nullable<decimal> DeductAmount { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public virtual System.Nullable<decimal> DeductRate { get; set; }

        /// <summary>
        /// 第三方菜品编码
        /// </summary>
        public virtual string DcbCode { get; set; }

        /// <summary>
        /// 称重商品标识
        /// </summary>
        public virtual string ItemFlag { get; set; }

        /// <summary>
        /// 半份标识
        /// </summary>
        public virtual string HalfFlag { get; set; }

        /// <summary>
        /// 称重商品条码前缀
        /// </summary>
        public virtual string Electscale { get; set; }

        /// <summary>
        /// 限制下单开始日期
        /// </summary>
        public virtual System.Nullable<System.DateTime> ch_time1 { get; set; }

        /// <summary>
        /// 限制下单结束日期
        /// </summary>
        public virtual System.Nullable<System.DateTime> ch_time2 { get; set; }

        /// <summary>
        /// 是否微信团购菜
        /// </summary>
        public virtual string UploadWCTFlag { get; set; }

        /// <summary>
        /// 商品分类名称
        /// </summary>
        public virtual string BranchSale { get; set; }
    }
}
