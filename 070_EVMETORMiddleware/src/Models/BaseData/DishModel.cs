using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 菜品信息
    /// </summary>
    [Serializable]
    public class DishModel {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DishModel() {
            // Only TypeModel is created here; SeriesModel, Unit, DishSpecs and Memos stay null
            // until assigned, which is why the name getters check for null.
            TypeModel = new DishSeriesModel();
        }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string ChDishno { get; set; }
        /// <summary>
        /// 字菜品编码
        /// </summary>
        public virtual string VchSubno { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public virtual string VchDishname { get; set; }
        /// <summary>
        /// 菜品名称拼音编码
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
        /// 菜品系列
        /// </summary>
        public virtual string ChTypeno { get; set; }
        /// <summary>
        /// 菜品单位
        /// </summary>
        public virtual string ChUnitno { get; set; }
        private string _vchSpec;
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string VchSpec {
            // Null is turned into an empty string, so VchSpec never returns null and can be
            // trimmed or compared directly; whitespace is kept as given.
            get {
                if(!string.IsNullOrEmpty(_vchSpec))
                    return _vchSpec;
                return string.Empty;
            }
            set { _vchSpec = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public virtual decimal NumPrice1 { get; set; }
        /// <summary>
        /// 市场价
        /// </summary>
        public virtual decimal NumMPrice1 { get; set; }
        /// <summary>
        /// 停用标识
        /// </summary>
        public virtual string ChStopflag { get; set; }
        /// <summary>
        /// 套菜标识
        /// </summary>
        public virtual string ChSuitflag { get; set; }
        /// <summary>
        /// 时价菜标识
        /// </summary>
        public virtual string ChCurflag { get; set; }
        /// <summary>
        /// 是否参与折扣
        /// </summary>
        public virtual string ChDiscount { get; set; }
        /// <summary>
        /// 是否允许下单
        /// </summary>
        public virtual string ChDownflag { get; set; }
        /// <summary>
        /// 菜品说明
        /// </summary>
        public virtual string VchExplain { get; set; }
        /// <summary>
        /// 总店推送标志
        /// </summary>
        public virtual string ChHqflag { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        public virtual string ChDishflag { get; set; }
        /// <summary>
        /// 账户类型
        /// </summary>
        public virtual string ChDishtype { get; set; }
        /// <summary>
        /// 账户类型名称
        /// </summary>
        public virtual string ChDishtypeName { get; set; }
        /// <summary>
        /// 比例/金额、时价菜名称
        /// </summary>
        public virtual decimal? NumDishDeduct { get; set; }
        /// <summary>
        /// 时价菜按比例计价时的数量（主份的数量）
        /// </summary>
        public virtual decimal? IntDishDeduct { get; set; }
        /// <summary>
        /// 建档日期
        /// </summary>
        public virtual DateTime? DtBuild { get; set; }
        /// <summary>
        /// 是否常用菜
        /// </summary>
        public virtual string ChOften { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public virtual decimal? NumDishPoint { get; set; }
        /// <summary>
        /// DCB编码
        /// </summary>
        public virtual string VchDcbCode { get; set; }
        /// <summary>
        /// 是否套配菜
        /// </summary>
        public virtual string ChItemflag { get; set; }
        /// <summary>
        /// 计量配料
        /// </summary>
        public virtual string ChMaterialno { get; set; }
        /// <summary>
        /// 半份菜标识
        /// </summary>
        public virtual string ChHalfflag { get; set; }
        /// <summary>
        /// 外卖价格
        /// </summary>
        public virtual decimal NumOutprice { get; set; }
        /// <summary>
        /// 是否称重菜（公斤菜）
        /// </summary>
        public virtual string ChElectscale { get; set; }
        /// <summary>
        /// 是否下架
        /// </summary>
        public virtual string ChDownpoint { get; set; }
        /// <summary>
        /// 上架状态
        /// </summary>
        public virtual string ShelfState { get; set; }
        /// <summary>
        /// 供应开始时间（WCT时使用）
        /// </summary>
        public virtual DateTime? ch_time1 { get; set; }
        /// <summary>
        /// 供应结束时间（WCT时使用）
        /// </summary>
        public virtual DateTime? ch_time2 { get; set; }
        /// <summary>
        /// 是否上传点餐系统
        /// </summary>

        public virtual string UploadWCTFlag { get; set; }
        /// <summary>
        /// 辣度
        /// </summary>
        public virtual string ladu { get; set; }

        public virtual string laduName {
            get {
                // Codes "0" to "5" map to spice level names; null and any other code fall through
                // to "不辣", the same text as "0".
                switch(ladu) {
                    case "0":
                        return "不辣";
                    case "1":
                        return "微微辣";
                    case "2":
                        return "微辣";
                    case "3":
                        return "中辣";
                    case "4":
                        return "爆辣";
                    case "5":
                        return "变态辣";
                    default:
                        return "不辣";
                }
            }
        }

        /// <summary>
        /// 财务标志(0普通菜式 1日结菜式)使用AI的电子秤才增加下面2个值，负责电子秤无法读取菜式信息
        /// </summary>
        public virtual string financial_marking { get; set; }

        /// <summary>
        /// 已入单自备菜数量
        /// </summary>
        public decimal SelfWeighAttachDishCnt { get; set; }

        /// <summary>
        /// 旧的需要提示菜品的库存上限值--主要用于修改菜品记录时间使用
        /// </summary>
        public decimal OldSaleWarnNumber { get; set; }

        /// <summary>
        /// 需要提示菜品的库存上限值
        /// </summary>
        public decimal SaleWarnNumber { get; set; }

        /// <summary>
        /// 销量时段
        /// </summary>
        public string salePeriod { get; set; }




        /// <summary>
        /// 是否上传点餐系统标志
        /// </summary>
        public virtual bool UploadWCTStatus {
            // Like the other flag properties below, this is true only for an exact "Y"; its setter
            // discards the value so the bool can be bound while the string field stays the stored
            // source.
            get {
                return "Y".Equals(this.UploadWCTFlag);
            }
            set {

            }
        }
        /// <summary>
        /// 是否已选
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 菜品单位实体
        /// </summary>
        public virtual DishUnitModel Unit { get; set; }
        /// <summary>
        /// 菜品单位名称 LkpDishunit
        /// </summary>
        public virtual string UnitName {
            get {
                // Gives "" when no unit entity is attached, so lists show a blank instead of
                // failing.
                if(Unit != null) return Unit.UnitName; return "";
            }
            set { }
        }
        /// <summary>
        /// 折扣状态,true为允许折扣
        /// </summary>
        public virtual bool DiscountStatus {
            get {
                // Only an exact "Y" allows a discount; null, "N" or "y" all mean no discount.
                return "Y".Equals(this.ChDiscount);
            }
            set { }
        }
        public virtual bool ItemStatus {
            get {
                return "Y".Equals(this.ChItemflag);
            }
            set { }
        }
        /// <summary>
        /// 套菜状态,true是套菜式
        /// </summary>
        public virtual bool SuitStatus {
            get {
                return "Y".Equals(this.ChSuitflag);
            }
            set { }
        }
        /// <summary>
        /// 时价菜,true是时价菜
        /// </summary>
        public virtual bool CurfStatus {
            get {
                return "Y".Equals(this.ChCurflag);
            }
            set { }
        }
        /// <summary>
        /// 分量菜, true分量菜
        /// </summary>
        public virtual bool HalfStatus {
            get {
                return "Y".Equals(this.ChHalfflag);
            }
            set { }
        }
        /// <summary>
        /// 公斤菜,true 公斤菜
        /// </summary>
        public virtual bool ElectStatus {
            get {
                return "Y".Equals(this.ChElectscale);
            }
            set { }
        }
        /// <summary>
        /// 取消菜品,true 取消菜品
        /// </summary>
        public virtual bool StopStatus {
            get {
                return "Y".Equals(this.ChStopflag);
            }
            set { }
        }
        /// <summary>
        /// 版本,true已开通版本
        /// </summary>
        public virtual bool DishStatus {
            get {
                return "Y".Equals(this.ChDishflag);
            }
            set { }
        }
        /// <summary>
        /// 点菜状态,true允许点菜
        /// </summary>
        public virtual bool DownStatus {
            get {
                return "Y".Equals(this.ChDownflag);
            }
            set { }
        }
        /// <summary>
        /// 帐户类型文本
        /// </summary>
        public virtual string DishTypeText {
            get {
                // "1" means by rate and "2" means by amount; any other code shows as blank text.
                if("1".Equals(this.ChDishtype))
                    return "按比率";
                if("2".Equals(this.ChDishtype))
                    return "按金额";
                return "";
            }
            set { }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public IList<DishSpecModel> DishSpecs { get; set; }
        /// <summary>
        /// 菜品备注
        /// </summary>
        public IList<Pos.CpDishMemoModel> Memos { get; set; }
        /// <summary>
        /// 默认规格项
        /// </summary>
        public virtual string DishSpecsDefault { get; set; }
        /// <summary>
        /// 菜品系列实体
        /// </summary>
        public DishSeriesModel SeriesModel { get; set; }

        /// <summary>
        /// 菜品类型实体
        /// </summary>
        public DishSeriesModel TypeModel { get; set; }

        /// <summary>
        /// 菜品系列名称
        /// </summary>
        public virtual string ChSeriesName {
            get {
                // An empty name when no series entity is attached.
                if(SeriesModel != null) return SeriesModel.VchSeriesname; return "";
            }
            set { }
        }
        /// <summary>
        /// 菜品类型名称
        /// </summary>
        public virtual string ChTypeName {
            get {
                // TypeModel is created by the constructor, but a caller may set it to null, so the
                // check is kept.
                if(TypeModel != null) return TypeModel.VchSeriesname; return "";
            }
            set { }
        }
        /// <summary>
        /// 账户编号
        /// </summary>
        public string DishCardNo { get; set; }
        /// <summary>
        /// 第一份的规格价格系数
        /// </summary>
        public virtual long? IntSpecRate { get; set; }
        /// <summary>
        /// 核检数
        /// </summary>
        public virtual decimal CheckNum { get; set; }
        /// <summary>
        /// 估清数
        /// </summary>
        public virtual decimal ReferenceNum { get; set; }
        /// <summary>
        /// 菜品名称加规格
        /// </summary>
        public virtual string DishNameAndSpec {
            // Gives "name(spec)", e.g. "宫保鸡丁" with spec "大份" gives "宫保鸡丁(大份)"; VchSpec is never
            // null, so only blankness decides whether the bracket part is added.
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(VchDishname)) {
                    txt += VchDishname.Trim();
                }
                if(!string.IsNullOrWhiteSpace(this.VchSpec)) {
                    txt = txt + "(" + this.VchSpec.Trim() + ")";
                }
                return txt;
            }
        }
        /// <summary>
        /// 菜品编号加规格
        /// </summary>
        public virtual string dishNoAndSpec {
            // Same shape as DishNameAndSpec but keyed on the dish number, e.g. "D01(大份)".
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(ChDishno)) {
                    txt += ChDishno.Trim();
                }
                if(!string.IsNullOrWhiteSpace(this.VchSpec)) {
                    txt = txt + "(" + this.VchSpec.Trim() + ")";
                }
                return txt;
            }
        }
        /// <summary>
        /// 菜品排序
        /// </summary>
        public int DishOrder { get; set; }
    }
}
