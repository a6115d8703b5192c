using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 菜类/主料类型/原料类型Model
    /// Note:与主料类型/菜类Model的区别：
    /// 备注:（主料类型）类型编号以 6 位为一个级别，600000, 如果是二级类型则编号应该是 600001 ，依次类推
    /// </summary>
    [Serializable]
    public class ItemTypeModel : BaseViewModel
    {
        /// <summary>
        /// New types start with every flag set to "N".
        /// </summary>
        public ItemTypeModel()
        {
            // Gift off by default.
            Giftflag = "N";
            // Label printing off by default.
            Labelprintflag = "N";
            // Coupon off by default.
            Tokenflag = "N";
            // E-voucher off by default.
            DZQflag = "N";
            // Member ordering off by default.
            MPflag = "N";
        }

        //虚拟固定根节点编号
        //菜类
        public const string ROOT_DISH_TYPE_NO = "999999";
        //主料类别
        public const string ROOT_MATERIAL_TYPE_NO = "888888";

        /// <summary>
        /// 类型编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string BrandNo { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 父编号
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 赠送标志
        /// </summary>
        public virtual string Giftflag { get; set; }
        /// <summary>
        /// 赠送单位
        /// </summary>
        public virtual decimal? Giftunit { get; set; }
        /// <summary>
        /// 赠送梯度
        /// </summary>
        public virtual decimal? Giftamount { get; set; }
        /// <summary>
        /// 打印标签
        /// </summary>
        public virtual string Labelprintflag { get; set; }
        /// <summary>
        /// 优惠券
        /// </summary>
        public virtual string Tokenflag { get; set; }
        /// <summary>
        /// 电子券
        /// </summary>
        public virtual string DZQflag { get; set; }
        /// <summary>
        /// 会员点菜
        /// </summary>
        public virtual string MPflag { get; set; }

        /// <summary>
        /// 菜类图片
        /// </summary>
        public virtual string Picname { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual string Order { get; set; }
        /// <summary>
        /// 菜品分类：普通菜  或者 汤类
        /// </summary>
        public virtual string DataType { get; set; }
        /// <summary>
        /// 菜品类型：套菜 或者 单品
        /// </summary>
        public string big_type { get; set; }


        /// <summary>
        /// 父类菜品类型
        /// </summary>
        public virtual string ParentName { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Jquery EasyUI展示Text
        /// </summary>
        public string SelectedText
        {
            // Always "Name(Id)". Unlike CommonDataModel it has no placeholder or null case, so a
            // null Name gives "(Id)".
            get { return Name + "(" + Id + ")"; }
        }

        /// <summary>
        /// 类型表保存品牌或门店菜品
        /// </summary>
        public string chk_Labelprintflag { get; set; }
        /// <summary>
        /// Checkbox for whether the gift flag is saved.
        /// </summary>
        public string chk_Giftflag { get; set; }
        /// <summary>
        /// Checkbox for whether the gift unit is saved.
        /// </summary>
        public string chk_Giftunit { get; set; }
        /// <summary>
        /// Checkbox for whether the gift step amount is saved.
        /// </summary>
        public string chk_Giftamount { get; set; }
        /// <summary>
        /// Checkbox for whether the coupon flag is saved.
        /// </summary>
        public string chk_Tokenflag { get; set; }
        /// <summary>
        /// Checkbox for whether the e-voucher flag is saved.
        /// </summary>
        public string chk_DZQflag { get; set; }
        /// <summary>
        /// Checkbox for whether the member ordering flag is saved.
        /// </summary>
        public string chk_MPflag { get; set; }
        /// <summary>
        /// Checkbox for whether the picture is saved.
        /// </summary>
        public string chk_Picname { get; set; }
    }
}
