using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 临时的厨打、出品明细
	/// </summary>
    public class UCpDetailModel
    {
        /// <summary>
        /// FlowID and Id are non-nullable ints, so unset values read 0.
        /// </summary>
        public virtual int FlowID { get; set; }

        public virtual int Id { get; set; }

        #region 主键
        /// <summary>
        /// Nullable order key that links the detail line to its order.
        /// </summary>
        public virtual int? Orderid
        {
            get;
            set;
        }

        #endregion

        #region 单据编号
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string Billno
        {
            get;
            set;
        }

        #endregion

        #region 台位编号
        /// <summary>
        /// 台位编号
        /// </summary>
        public virtual string Tableno
        {
            get;
            set;
        }

        #endregion

        #region 菜品编号
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string Dishno
        {
            get;
            set;
        }

        #endregion

        #region 菜品名称
        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string Dishname
        {
            get;
            set;
        }

        #endregion

        #region 英文
        /// <summary>
        /// 英文
        /// </summary>
        public virtual string English
        {
            get;
            set;
        }

        #endregion

        #region 规格
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec
        {
            get;
            set;
        }

        #endregion

        #region 菜品单位
        /// <summary>
        /// 菜品单位
        /// </summary>
        public virtual string Unit
        {
            get;
            set;
        }

        #endregion

        #region 数量
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal? Num
        {
            // Nullable amounts. Null means not given, which is not the same as 0.
            get;
            set;
        }

        #endregion

        #region 单价
        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal? Price
        {
            get;
            set;
        }

        #endregion

        #region 条码
        /// <summary>
        /// 条码
        /// </summary>
        public virtual int? Barcode
        {
            // Barcode is typed int?, not string, so leading zeros are not kept.
            get;
            set;
        }

        #endregion

        #region 加价
        /// <summary>
        /// 加价
        /// </summary>
        public virtual decimal? PriceAdd
        {
            get;
            set;
        }

        #endregion

        #region 是否套餐项
        /// <summary>
        /// 是否套餐项
        /// </summary>
        public virtual string Suitflag
        {
            // Suitflag marks a line as part of a set meal. CpSuitName, Suitname and FlowidMaster
            // give the set's name and parent line.
            get;
            set;
        }

        #endregion

        #region 赠菜标志
        /// <summary>
        /// 赠菜标志
        /// </summary>
        public virtual string Presentflag
        {
            get;
            set;
        }

        #endregion

        #region 套餐名称
        /// <summary>
        /// 套餐名称
        /// </summary>
        public virtual string CpSuitName
        {
            get;
            set;
        }

        #endregion

        #region 种类
        /// <summary>
        /// 种类
        /// </summary>
        public virtual string Serice
        {
            get;
            set;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 属性
        /// </summary>
        public virtual string Type
        {
            get;
            set;
        }

        #endregion

        #region 点菜员
        /// <summary>
        /// 点菜员
        /// </summary>
        public virtual string Waitid
        {
            get;
            set;
        }

        #endregion

        #region 点菜员姓名
        /// <summary>
        /// 点菜员姓名
        /// </summary>
        public virtual string Waiter
        {
            get;
            set;
        }

        #endregion

        #region 父项FLOWID
        /// <summary>
        /// 父项FLOWID
        /// </summary>
        public virtual int? FlowidMaster
        {
            // Nullable parent FLOWID. Null means a top-level line with no parent.
            get;
            set;
        }

        #endregion

        #region 套头编号
        /// <summary>
        /// 套头编号
        /// </summary>
        public virtual string Suitname
        {
            get;
            set;
        }

        #endregion

        #region 备注
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            get;
            set;
        }

        #endregion

        #region 套餐加价
        /// <summary>
        /// 套餐加价
        /// </summary>
        public virtual decimal? SuitflagPrice
        {
            // Set add-on price and set amount are kept apart from Price and PriceAdd.
            get;
            set;
        }

        #endregion

        #region 套餐金额
        /// <summary>
        /// 套餐金额
        /// </summary>
        public virtual decimal? SuitflagAmt
        {
            get;
            set;
        }

        #endregion

        #region 点菜时间
        /// <summary>
        /// 点菜时间
        /// </summary>
        public virtual DateTime? Orderdate
        {
            get;
            set;
        }

        #endregion

        #region 自打出品的说明
        /// <summary>
        /// 自打出品的说明
        /// </summary>
        public virtual string Chktext
        {
            get;
            set;
        }

        #endregion

        #region 菜品系列类型名称
        /// <summary>
        /// 菜品系列类型名称
        /// </summary>
        public virtual string Dinname
        {
            get;
            set;
        }

        #endregion

        #region 套餐英文
        /// <summary>
        /// 套餐英文
        /// </summary>
        public virtual string CpSuitNameEnglish
        {
            // The English fields mirror the set, set-name and dish-category names for bilingual
            // tickets.
            get;
            set;
        }

        #endregion

        #region 套名英文
        /// <summary>
        /// 套名英文
        /// </summary>
        public virtual string SuitnameEnglish
        {
            get;
            set;
        }

        #endregion

        #region 菜别英文
        /// <summary>
        /// 菜别英文
        /// </summary>
        public virtual string DinnameEnglish
        {
            get;
            set;
        }

        #endregion

        #region 套餐单位
        /// <summary>
        /// 套餐单位
        /// </summary>
        public virtual string SuitUnitname
        {
            get;
            set;
        }

        #endregion

        #region 优惠券
        /// <summary>
        /// 优惠券
        /// </summary>
        public virtual string Faviurable
        {
            // Coupon, special-price and discount flags are kept as string codes.
            get;
            set;
        }

        #endregion

        #region 特价标志
        /// <summary>
        /// 特价标志
        /// </summary>
        public virtual string Specialflag
        {
            get;
            set;
        }

        #endregion

        public virtual string Consult
        {
            get;
            set;
        }

        /// <summary>
        /// 品项优惠标志
        /// </summary>
        public virtual string Allowanceflag
        {
            get;
            set;
        }

        /// <summary>
        /// 明细档成分标志
        /// </summary>
        public virtual string Mcountflag
        {
            get;
            set;
        }
    }
}
