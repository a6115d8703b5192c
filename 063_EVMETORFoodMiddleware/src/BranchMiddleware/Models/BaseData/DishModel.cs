/*
 * Describes one dish for the branch: codes, names, prices and flags, plus links to its unit,
 * series, type and specs. The raw flags are strings, and bool properties expose them by comparing
 * each to "Y"; their setters discard any assigned value. VchSpec never returns null, and
 * DishNameAndSpec and dishNoAndSpec rely on that when they join a name or number with the spec in
 * parentheses. The constructor creates only TypeModel, so SeriesModel, Unit and DishSpecs stay
 * null until assigned. The name lookups ChSeriesName and UnitName return "" when their link is
 * null.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 菜品信息
    /// </summary>
    [Serializable]
    public class DishModel
    {
        /// <summary>
        /// Public backing field for VchSpec. Writing it directly still gives null-safe reads,
        /// because the normalization happens in the getter and not on store.
        /// </summary>
        public string _vchSpec;
        public DishModel()
        {
            // TypeModel starts as a fresh series object, so ChTypeName does not hit the null
            // branch by default. It returns that object's VchSeriesname, which stays null until
            // set.
            TypeModel = new DishSeriesModel();  
        }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string ChDishno { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public virtual string VchSubno { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string VchDishname { get; set; }

        /// <summary>
        /// 拼音码
        /// </summary>
        public virtual string VchSpell { get; set; }

        /// <summary>
        /// 英文名称
        /// </summary>
        public virtual string VchEnglish { get; set; }

        /// <summary>
        /// 菜品系列
        /// </summary>
        public virtual string ChSeriesno { get; set; }

        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual string ChTypeno { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string ChUnitno { get; set; }
         
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string VchSpec
        {
            get
            {
                // Null and empty both come back as string.Empty. A whitespace-only spec is
                // returned unchanged.
                return string.IsNullOrEmpty(_vchSpec) ? string.Empty : _vchSpec;
            }
            set
            {
                _vchSpec = value;
            }
        }

        /// <summary>
        /// 售价1
        /// </summary>
        public virtual decimal NumPrice1 { get; set; }

        /// <summary>
        /// 会员价格
        /// </summary>
        public virtual decimal NumMPrice1 { get; set; }

        /// <summary>
        /// 是否停牌
        /// </summary>
        public virtual string ChStopflag { get; set; }

        /// <summary>
        /// 套菜标识
        /// </summary>
        public virtual string ChSuitflag { get; set; }

        /// <summary>
        /// 时价标志
        /// </summary>
        public virtual string ChCurflag { get; set; }

        /// <summary>
        /// 是否打折
        /// </summary>
        public virtual string ChDiscount { get; set; }

        /// <summary>
        /// 是否下秤
        /// </summary>
        public virtual string ChDownflag { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public virtual string VchExplain { get; set; }

        /// <summary>
        /// 是否归入总部
        /// </summary>
        public virtual string ChHqflag { get; set; }

        /// <summary>
        /// 计价方式
        /// </summary>
        public virtual string ChDishflag { get; set; }

        /// <summary>
        /// 菜品类型
        /// </summary>
        public virtual string ChDishtype { get; set; }

        /// <summary>
        /// 急速标准
        /// </summary>
        public virtual decimal? NumDishDeduct { get; set; }

        /// <summary>
        /// 急速标准(已取消)
        /// </summary>
        public virtual decimal? IntDishDeduct { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public virtual DateTime? DtBuild { get; set; }

        /// <summary>
        /// 菜品常点
        /// </summary>
        public virtual string ChOften { get; set; }

        /// <summary>
        /// 时点积分
        /// </summary>
        public virtual decimal? NumDishPoint { get; set; }

        /// <summary>
        /// 对应srm菜品编码
        /// </summary>
        public virtual string VchDcbCode { get; set; }

        /// <summary>
        /// 套餐标志
        /// </summary>
        public virtual string ChItemflag { get; set; }

        /// <summary>
        /// 原料标志(时价菜对应的原料编号)
        /// </summary>
        public virtual string ChMaterialno { get; set; }

        /// <summary>
        /// 拆半标志
        /// </summary>
        public virtual string ChHalfflag { get; set; }

        /// <summary>
        /// 对外价格
        /// </summary>
        public virtual decimal NumOutprice { get; set; }

        /// <summary>
        /// 电子秤标志
        /// </summary>
        public virtual string ChElectscale { get; set; }

        /// <summary>
        /// 触摸屏下可点
        /// </summary>
        public virtual string ChDownpoint { get; set; }

        /// <summary>
        /// 上架状态
        /// </summary>
        public virtual string ShelfState { get; set; }

        /// <summary>
        /// 允许销售时间段
        /// </summary>
        public virtual DateTime? ch_time1 { get; set; }

        /// <summary>
        /// 允许销售时间段
        /// </summary>
        public virtual DateTime? ch_time2 { get; set; }

        /// <summary>
        /// 菜品上传完成标识
        /// </summary> 
        public virtual string UploadWCTFlag { get; set; }

        public string salePeriod { get; set; }

        /// <summary>
        /// 菜品上传完成标识
        /// </summary> 
        public virtual bool UploadWCTStatus
        {
            get
            {
                // True only when UploadWCTFlag is exactly "Y". The comparison is case-sensitive,
                // so "y", "N" and null all give false.
                return "Y".Equals(UploadWCTFlag);
            }
            // The empty setter drops any assignment; change UploadWCTFlag to change this value.
            // The same holds for every flag-backed bool and text property below.
            set { }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 菜品单位
        /// </summary>
        public virtual DishUnitModel Unit { get; set; }

        public virtual string UnitName
        {
            get
            {
                // Yields "" only when Unit itself is null. If Unit exists but its UnitName is
                // null, this returns null.
                return Unit == null ? "" : Unit.UnitName;
            }
            set { }
        }

        /// <summary>
        /// 是否折扣
        /// </summary> 
        public virtual bool DiscountStatus
        {
            get
            {
                // Calling Equals on the literal keeps the check safe when ChDiscount is null.
                return "Y".Equals(ChDiscount);
            }
            set { }
        }

        /// <summary>
        /// 套餐标志
        /// </summary>
        public virtual bool ItemStatus
        {
            get
            {
                return "Y".Equals(ChItemflag);
            }
            set { }
        }

        /// <summary>
        /// 套菜标识
        /// </summary> 
        public virtual bool SuitStatus
        {
            get
            {
                return "Y".Equals(ChSuitflag);
            }
            set { }
        }

        /// <summary>
        /// 时价标志
        /// </summary>
        public virtual bool CurfStatus
        {
            get
            {
                return "Y".Equals(ChCurflag);
            }
            set { }
        }

        /// <summary>
        /// 拆半标志
        /// </summary> 
        public virtual bool HalfStatus
        {
            get
            {
                return "Y".Equals(ChHalfflag);
            }
            set { }
        }

        /// <summary>
        /// 电子秤标志
        /// </summary>
        public virtual bool ElectStatus
        {
            get
            {
                return "Y".Equals(ChElectscale);
            }
            set { }
        }

        /// <summary>
        /// 菜品状态
        /// </summary>
        public virtual bool StopStatus
        {
            get
            {
                return "Y".Equals(ChStopflag);
            }
            set { }
        }

        /// <summary>
        /// 菜品类型
        /// </summary> 
        public virtual bool DishStatus
        {
            get
            {
                // Reads ChDishflag, not ChDishtype. DishTypeText is the property that interprets
                // ChDishtype.
                return "Y".Equals(ChDishflag);
            }
            set { }
        }

        /// <summary>
        /// 触摸屏下可点
        /// </summary>
        public virtual bool DownStatus
        {
            get
            {
                // Reads ChDownflag, not ChDownpoint.
                return "Y".Equals(ChDownflag);
            }
            set { }
        }

        public virtual string DishTypeText
        {
            get
            {
                // Maps ChDishtype "1" to 按比率 and "2" to 按金额. Any other value, including null or "
                // 1", gives "".
                if ("1".Equals(ChDishtype))
                {
                    return "按比率";
                }
                else if ("2".Equals(ChDishtype))
                {
                    return "按金额";
                }
                else
                {
                    return "";
                }
            }
            set { }
        }
        
        /// <summary>
        /// Not created by the constructor, so it is null until assigned and callers must check
        /// before iterating.
        /// </summary>
        public IList<DishSpecModel> DishSpecs { get; set; }
         
        /// <summary>
        /// 菜品系列
        /// </summary>
        public DishSeriesModel SeriesModel { get; set; }

        /// <summary>
        /// 菜品类型
        /// </summary>
        public DishSeriesModel TypeModel
        {
            get;
            set;
        }

        /// <summary>
        /// 套餐系列
        /// </summary>
        public virtual string ChSeriesName
        {
            get
            {
                // SeriesModel is never set by the constructor, so a new dish yields "" here until
                // a series is attached.
                return SeriesModel == null ? "" : SeriesModel.VchSeriesname;
            }
            set
            {
            }
        }

        /// <summary>
        /// 套餐类别
        /// </summary>
        public virtual string ChTypeName
        {
            get
            {
                // The "" branch is reached only if TypeModel is explicitly set to null. Otherwise
                // this passes through VchSeriesname, which may be null.
                return TypeModel == null ? "" : TypeModel.VchSeriesname; 
            }
            set
            {
            }
        }

        /// <summary>
        /// 套餐编号 选中套餐时有值
        /// </summary>
        public string DishCardNo { get; set; }
         
        /// <summary>
        /// 默认的规格对应配方编号
        /// </summary>
        public virtual long? IntSpecRate { get; set; }

        /// <summary>
        /// 盘点数
        /// </summary>
        public virtual decimal CheckNum { get; set; }

        /// <summary>
        /// 参考库存数
        /// </summary>
        public virtual decimal ReferenceNum { get; set; }

        /// <summary>
        /// 菜品名称和规格
        /// </summary>
        public virtual string DishNameAndSpec
        {
            get
            {
                string dishNameAndSpec = "";
                // Worked example: VchDishname " Noodles " with VchSpec "L" gives "Noodles(L)". A
                // blank name with spec "L" gives "(L)", and both blank give "".
                if (!string.IsNullOrWhiteSpace(this.VchDishname))
                {
                    dishNameAndSpec += this.VchDishname.Trim();
                }
                // VchSpec is never null here, so this check only filters out empty or whitespace
                // specs.
                if (!string.IsNullOrWhiteSpace(this.VchSpec))
                {
                    dishNameAndSpec = dishNameAndSpec + "(" + this.VchSpec.Trim() + ")";
                }

                return dishNameAndSpec;
            }
        }

        /// <summary>
        /// 菜品名称和规格
        /// </summary>
        public virtual string dishNoAndSpec
        {
            get
            {
                string dishNoAndSpec = "";
                // Same composition as DishNameAndSpec but with the dish number. For example,
                // ChDishno "D01" with an empty spec gives "D01", and with spec "L " gives
                // "D01(L)".
                if (!string.IsNullOrWhiteSpace(this.ChDishno))
                {
                    dishNoAndSpec += this.ChDishno.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this.VchSpec))
                {
                    dishNoAndSpec = dishNoAndSpec + "(" + this.VchSpec.Trim() + ")";
                }

                return dishNoAndSpec;
            }
        }
    }
}
