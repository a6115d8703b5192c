using EVMETOR.Food.Middleware.Models.Sys;
using System;
using System.Collections.Generic;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜品信息Model
    /// </summary>
    [Serializable]
    public class DishModel : BaseViewModel
    {
        /// <summary>
        /// New dishes default to a non-head-office dish. The head-office path must set HqFlag to
        /// "Y" itself.
        /// </summary>
        public DishModel()
        {
            // The string flags in this model are compared against "Y"/"N" elsewhere, so the
            // default uses the same form.
            HqFlag = "N";
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public virtual string BrandNo { get; set; }
        /// <summary>
        /// 本部门店
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 子编号
        /// </summary>
        public virtual string SubNo { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string DishName { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public virtual string DishPhoto { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public virtual string English { get; set; }
        /// <summary>
        /// 菜品分类
        /// </summary>
        public virtual string SeriesNo { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string UnitNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 标准价
        /// </summary>
        public virtual Decimal? Price1 { get; set; }

        /// <summary>
        /// 调整后的标准价
        /// </summary>
        public virtual Decimal? NewPrice1 { get; set; }

        /// <summary>
        /// 会员售价
        /// </summary>
        public virtual Decimal? MPrice1 { get; set; }

        /// <summary>
        /// 调整后的会员售价
        /// </summary>
        public virtual Decimal? NewMPrice1 { get; set; }

        /// <summary>
        /// 外送价
        /// </summary>
        public virtual Decimal? OutPrice { get; set; }

        /// <summary>
        /// 调整后的外卖价
        /// </summary>
        public virtual Decimal? NewOutPrice1 { get; set; }

        /// <summary>
        /// 早市价
        /// </summary>
        public virtual Decimal? SalePrice { get; set; }

        /// <summary>
        /// 营业员提成
        /// </summary>
        public virtual Decimal? MP { get; set; }

        /// <summary>
        /// 会员提成
        /// </summary>
        public virtual Decimal? mPrice { get; set; }

        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// 全时套菜标志
        /// </summary>
        public virtual string SuitFlag { get; set; }
        /// <summary>
        /// 可折扣标志
        /// </summary>
        public virtual string CurFlag { get; set; }
        /// <summary>
        /// 最低折扣
        /// </summary>
        public virtual string Discount { get; set; }
        /// <summary>
        /// 可下账标志
        /// </summary>
        public virtual string DownFlag { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public virtual string Explain { get; set; }
        /// <summary>
        /// 总部标志
        /// </summary>
        public virtual string HqFlag { get; set; }
        /// <summary>
        /// 时价菜标志
        /// </summary>
        public virtual string DishFlag { get; set; }
        /// <summary>
        /// 扣料类型
        /// </summary>
        public virtual string DeductType { get; set; }
        /// <summary>
        /// 扣料数量
        /// </summary>
        public virtual Decimal? DeductAmount { get; set; }
        /// <summary>
        /// 扣料比例
        /// </summary>
        public virtual Decimal? DeductRate { get; set; }
        /// <summary>
        /// 新菜品时间
        /// </summary>
        public virtual DateTime? Build { get; set; }
        /// <summary>
        /// 常用菜标志
        /// </summary>
        public virtual string Often { get; set; }

        /// <summary>
        /// 返点率
        /// </summary>
        public virtual Decimal? DishPoint { get; set; }

        /// <summary>
        /// 代码排序
        /// </summary>
        public virtual string DcbCode { get; set; }

        /// <summary>
        /// 套菜标志
        /// </summary>
        public virtual string ItemFlag { get; set; }

        /// <summary>
        /// 主料号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 单半菜标志
        /// </summary>
        public virtual string HalfFlag { get; set; }
        /// <summary>
        /// 标准量
        /// </summary>
        public virtual decimal? MCount { get; set; }
        /// <summary>
        /// 可转料标志
        /// </summary>
        public virtual string MChangeFlag { get; set; }
        /// <summary>
        /// 转料单位
        /// </summary>
        public virtual decimal? MChange { get; set; }

        /// <summary>
        /// 电子秤
        /// </summary>
        public virtual string Electscale { get; set; }

        /// <summary>
        /// 积分下载
        /// </summary>
        public virtual string DownPoint { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 低卡标志
        /// </summary>
        public virtual string Ch_lowflag { get; set; }
        /// <summary>
        /// 服务费标志
        /// </summary>
        public virtual string Ch_serviceflag { get; set; }

        /// <summary>
        /// 可用开始时间
        /// </summary>
        public virtual DateTime? ch_time1 { get; set; }

        /// <summary>
        /// 可用结束时间
        /// </summary>
        public virtual DateTime? ch_time2 { get; set; }
        /// <summary>
        /// 上传微餐厅标识
        /// </summary>
        public virtual string UploadWCTFlag { get; set; }

        /// <summary>
        /// 默认料位
        /// </summary>
        public virtual string ladu { get; set; }
        /// <summary>
        /// 财务专用标记
        /// </summary>
        public virtual string financial_marking { get; set; }

        /// <summary>
        /// EasyUi DataGrid RowId
        /// </summary>
        public int RowId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// Display name of TypeNo, filled by queries and not stored with the dish.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Display name of SeriesNo, filled by queries and not stored with the dish.
        /// </summary>
        public string SeriesName { get; set; }

        /// <summary>
        /// 菜品唯一号(新菜品号)
        /// </summary>
        public string NewDishNo { get; set; }

        /// <summary>
        /// 旧规格
        /// </summary>
        public string OldSpec { get; set; }

        /// <summary>
        /// 菜品和规格, 例如 (DF0000001, 普通)
        /// </summary>
        public string DishNoSpec { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string beginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime { get; set; }

        /// <summary>
        /// 销售时间段
        /// </summary>
        public string salePeriod { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public string shopId { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string url1 { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string url2 { get; set; }

        /// <summary>
        /// 主料名称
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// 主料子编号
        /// </summary>
        public string MaterialSubno { get; set; }

        /// <summary>
        /// 主料拼音
        /// </summary>
        public string MaterialSpell { get; set; }

        /// <summary>
        /// 主料规格
        /// </summary>
        public string MaterialSpec { get; set; }

        /// <summary>
        /// 配送单位
        /// </summary>
        public string SendUnit { get; set; }

        /// <summary>
        /// 盘点单位
        /// </summary>
        public string StockUnit { get; set; }

        /// <summary>
        /// 最小单位
        /// </summary>
        public string MinUnit { get; set; }

        /// <summary>
        /// 主料单位
        /// </summary>
        public string MaterialUnit { get; set; }

        /// <summary>
        /// 主料分类
        /// </summary>
        public string MaterialSeries { get; set; }

        /// <summary>
        /// 主料类型
        /// </summary>
        public string MaterialType { get; set; }

        /// <summary>
        /// 转换率
        /// </summary>
        public string MaterialUnitRate { get; set; }

        /// <summary>
        /// 配盘比
        /// </summary>
        public string StockRate { get; set; }

        /// <summary>
        /// 配送比
        /// </summary>
        public string MinRate { get; set; }

        /// <summary>
        /// 配送标志
        /// </summary>
        public string TransFlag { get; set; }

        /// <summary>
        /// 主料停用标志
        /// </summary>
        public string MDownFlag { get; set; }

        /// <summary>
        /// 分店停用标志
        /// </summary>
        public virtual string BranchStopFlag { get; set; }

        /// <summary>
        /// ch_dishSpec(菜品规格表)
        /// </summary>
        public IList<DishSpecModel> DishSpec { get; set; }

        /// <summary>
        /// datagrid的行删除的菜品规格
        /// </summary>
        public IList<DishSpecModel> DeleteDishSpec { get; set; }

        /// <summary>
        /// 套菜设置
        /// </summary>
        public IList<DishSuitItemModel> Sets { get; set; }

        /// <summary>
        /// 选择的门店Number值这些以逗号分隔(0003,0004,0005)
        /// </summary>
        public virtual string AddBranchNos { get; set; }
        /// <summary>
        /// 是否下载全部门店
        /// </summary>
        public virtual string chkAllBranch { get; set; }


        /// <summary>
        /// Message text carried back to the page after save or pack operations; not a stored dish
        /// column.
        /// </summary>
        public string PackMsg { get; set; }

        /// <summary>
        /// 菜品扣料
        /// </summary>
        public string DishDeduct { get; set; }



        /// <summary>
        /// 菜品主料集合
        /// </summary>
        public List<DishMaterialModel> DishMaterialList { get; set; }

        /// <summary>
        /// 菜品要求集合
        /// </summary>
        public List<DishMemoModel> DishMemoList { get; set; }

        /// <summary>
        /// 菜品套菜集合
        /// </summary>
        public List<DishSuitItemModel> DishSuitItemList { get; set; }

        /// <summary>
        /// 套菜数据
        /// </summary>
        public string SuitDishData { get; set; }
        /// <summary>
        /// 菜品主料
        /// </summary>
        public List<DishMaterialModel> materialmodel { get; set; }
        /// <summary>
        /// 菜品要求
        /// </summary>
        public List<DishMemoModel> memoModel { get; set; }
        /// <summary>
        /// 套菜包含菜品
        /// </summary>
        public List<DishSuitItemModel> suitModel { get; set; }

        /// <summary>
        /// 菜谱编码
        /// </summary>
        public string RecipeCode { get; set; }

        /// <summary>
        /// Branches the dish is bound to. It sits apart from AddBranchNos, which carries the same
        /// selection as a comma-separated string.
        /// </summary>
        public List<BranchInfoModel> DishBranch{ get; set; }

        /// <summary>
        /// 用于判断查看菜品时 默认选择菜品规格
        /// </summary>
        public string IsDefaultDisSpec { get; set; }
    }

    /// <summary>
    /// Custom attribute row for a dish. attr1 to attr6 are free text slots with no fixed meaning
    /// here.
    /// </summary>
    public class CustAttrModel
    {
        /// <summary>
        /// Dish number this attribute row belongs to.
        /// </summary>
        public string dishno { get; set; }
        /// <summary>
        /// Display name of ch_type.
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// Type code for the dish.
        /// </summary>
        public string ch_type { get; set; }
        /// <summary>
        /// Dish name, copied for display.
        /// </summary>
        public string dishname { get; set; }
        /// <summary>
        /// Custom attribute 1.
        /// </summary>
        public string attr1 { get; set; }
        /// <summary>
        /// Custom attribute 2.
        /// </summary>
        public string attr2 { get; set; }
        /// <summary>
        /// Custom attribute 3.
        /// </summary>
        public string attr3 { get; set; }
        /// <summary>
        /// Custom attribute 4.
        /// </summary>
        public string attr4 { get; set; }
        /// <summary>
        /// Custom attribute 5.
        /// </summary>
        public string attr5 { get; set; }
        /// <summary>
        /// Custom attribute 6.
        /// </summary>
        public string attr6 { get; set; }
    }
}
