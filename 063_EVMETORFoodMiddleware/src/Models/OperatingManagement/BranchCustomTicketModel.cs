using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// Header of a custom ticket template; detail rows match it by Ft_no.
    /// </summary>
    [Serializable]
    public class BranchCustomTicketMasterModel : BaseViewModel
    {
        /// <summary>
        /// 模板号
        /// </summary>
        public virtual string Ft_no { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        public virtual string Ft_name { get; set; }
        /// <summary>
        /// 模板类型(账单，备餐单，施封，钱夹....)
        /// </summary>
        public virtual string Ft_type { get; set; }
        /// <summary>
        /// 是否启用(Y,N)
        /// </summary>
        public virtual string Ft_enabled { get; set; }
        /// <summary>
        /// 启用认为
        /// </summary>
        public virtual string Ft_init { get; set; }
        /// <summary>
        /// 左界限
        /// </summary>
        public virtual decimal? Ft_left { get; set; }
        /// <summary>
        /// 打印宽度
        /// </summary>
        public virtual decimal? Ft_width { get; set; }
        /// <summary>
        /// 打印头
        /// </summary>
        public virtual string Ft_head { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        public virtual int? int_num { get; set; }
        /// <summary>
        /// 分站标志
        /// </summary>
        public virtual string Ft_base_no { get; set; }
        /// <summary>
        /// 分站名
        /// </summary>
        public virtual string Ft_base_name { get; set; }
    }

    /// <summary>
    /// One item row of a template, linked to its header by Ft_no and placed by Ft_area.
    /// </summary>
    public class BranchCustomTicketDetailModel : BaseViewModel
    {
        /// <summary>
        /// 模板号
        /// </summary>
        public virtual string Ft_no { get; set; }
        /// <summary>
        /// 明细序目
        /// </summary>
        public virtual string Ft_de { get; set; }
        /// <summary>
        /// 打印数量
        /// </summary>
        public virtual int? Ft_num { get; set; }
        /// <summary>
        /// 区域（ft0头 ft1账单单头，等等看t_kp_fdtypein）
        /// </summary>
        public virtual string Ft_area { get; set; }
        /// <summary>
        /// 项目代码(t_kp_ftypein,ft_type )
        /// </summary>
        public virtual string Ft_item { get; set; }
        /// <summary>
        /// 明细项目名称
        /// </summary>
        public virtual string Ft_item_name { get; set; }
        /// <summary>
        /// 明细项目设置类型(手工手工设置，系统自动，计算公式)
        /// </summary>
        public virtual string Ft_item_type { get; set; }
        /// <summary>
        /// 标题(不是特殊的部分，会逐字打印内容，内容都提示，计算等)
        /// </summary>
        public virtual string Ft_caption { get; set; }
        /// <summary>
        /// 明细项目数据类型(固定值，表字段)
        /// </summary>
        public virtual string Ft_data_type { get; set; }
        /// <summary>
        /// 明细项目数据来源(1.启用，2序号，12.税率在线流水号等等)
        /// </summary>
        public virtual string Ft_data_fr { get; set; }
        /// <summary>
        /// 打印字体(1标准体，2用途迁移单头迁移起面，3迁移单号)
        /// </summary>
        public virtual int? Ft_font_type { get; set; }
        /// <summary>
        /// 行距
        /// </summary>
        public virtual int? Ft_row_spacing { get; set; }
        /// <summary>
        /// 排列方式(L，R，C靠左，靠右，居中）
        /// </summary>
        public virtual string Ft_alignment { get; set; }
        /// <summary>
        /// 区段宽度
        /// </summary>
        public virtual int? Ft_itemwidth { get; set; }
        /// <summary>
        /// 溢出标志（换行打印）
        /// </summary>
        public virtual string Ft_overflag { get; set; }
        /// <summary>
        /// 每行打印次数
        /// </summary>
        public virtual string Ft_newline { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Ft_remark { get; set; }
        /// <summary>
        /// 叠加份数
        /// </summary>
        public virtual int? Ft_nsum { get; set; }
        /// <summary>
        /// 打印颜色
        /// </summary>
        public virtual int? Ft_font_color { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public virtual string ft_note { get; set; }
        /// <summary>
        /// 每列最多行数
        /// </summary>
        public virtual int? ft_max { get; set; }
        /// <summary>
        /// 每列换行方式(1菜品累加)
        /// </summary>
        public virtual string ft_linetype { get; set; }
        /// <summary>
        /// 标题区域打印方式
        /// </summary>
        public virtual string Ft_wideflag { get; set; }
        /// <summary>
        /// logo图片的高度,0为代表按比例缩放
        /// </summary>
        public virtual int? Ft_logo_height { get; set; }

        /// <summary>
        /// 是否启用(ft_type为logo时 Y关闭打印文字，N不关闭打印文字),(ft_type为mem时 Y关闭打印电话和会员号后的图片和文字，N不关闭打印文字),（点菜个性化配置中切换为网页收银使用，不启用Y时通过电脑标识控制是否收银，等于该标识的打印收银单款，不等于该标识的一样打印联单,N启用启用所有打印机使用开关，不管电脑时那台都打印收银单，主要用于m端小程序内部收银，没有电脑收银）
        /// </summary>
        public virtual string Ft_enabled { get; set; }

        /// <summary>
        /// 关闭电子发票关闭参数(ft_type为mem时 发卡金额、充值金额、营业款、现金卡金额，Y关闭打印(打印空格),N不关闭打印),点菜个性化配置中，切换为状态机时补差金额位置不需要打印(Y关闭打印(打印空格)，N补差金额正常打印)
        /// </summary>
        public virtual string Ft_value_type { get; set; }

        /// <summary>
        /// 格式区域查找到对应的所有逗串转化的打印头
        /// </summary>
        public string AreaText { get; set; }
    }
}
