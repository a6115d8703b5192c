using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 做法
	/// </summary>	
	[Serializable]
	public class MemoModel : BaseViewModel
	{
        /// <summary>
        /// Cooking styles take the "ZF" prefix, so their IDs never clash with add-on IDs, which use
        /// "JL".
        /// </summary>
        public MemoModel()
        {
            JLorZF = "ZF";
        }

		/// <summary>
		/// 编码
		/// </summary>		
		public virtual string No {get;set;}
		/// <summary>
		/// 打印名称
		/// </summary>		
		public virtual string Printmemo {get;set;}
		/// <summary>
		/// 做法类别
		/// </summary>		
		public virtual string Typeno {get;set;}
		/// <summary>
		/// 价格
		/// </summary>		
		public virtual decimal? Price {get;set;}
		/// <summary>
		/// 拼音
		/// </summary>		
		public virtual string Spell {get;set;}
		/// <summary>
		/// 数量输入方式Y-手工输入数量,N-无数量,B-填入品项数量  发送端判断
		/// </summary>		
		public virtual string Qtyflag {get;set;}
		/// <summary>
		/// 首字母
		/// </summary>		
		public virtual string Py {get;set;}
		/// <summary>
		/// 停用
		/// </summary>		
		public virtual string StopFlag {get;set;}

        /// <summary>
        /// 门店控制流水项目类型
        /// </summary>		
        public virtual string JLorZF { get; set; }

        /// <summary>
        /// ID
        /// </summary>		
        public virtual string ID
        {
            // For example, "ZF" plus No "12" gives "ZF12".
            get { return JLorZF + No; }
        }
		#region 外部使用字段
        /// <summary>
        /// Unlike the add-on version there is no K case here, so a K flag shows the "unknown"
        /// label.
        /// </summary>
        private string GetQtyName(QtyFlagEnum flag)
        {
            string result = string.Empty;
            switch (flag)
            {
                case QtyFlagEnum.Y:
                    result = "手工输数量";
                    break;
                case QtyFlagEnum.N:
                    result = "无数量";
                    break;
                case QtyFlagEnum.B:
                    result = "同步品项数";
                    break;
                default:
                    result = "未知";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// The setter is empty so binders can assign it without error; the value always comes from
        /// Qtyflag.
        /// </summary>
        public string QtyName
        {
            get
            {
                // Qtyflag has no default in this class, so a new MemoModel shows the "unknown"
                // label until Qtyflag is set.
                if (string.IsNullOrEmpty(Qtyflag))
                    return "未知";
                return GetQtyName((QtyFlagEnum)Enum.Parse(typeof(QtyFlagEnum), Qtyflag, true));
            }
            set { }
        }
        /// <summary>
        /// 类型
        /// </summary>
        /// <returns></returns>
        public virtual string Type
        {
            get
            {
                return "做法";
            }
            set { }
        }

        /// <summary>
        /// 配方代码
        /// </summary>
        public virtual string RecipeCode { get; set; }
        /// <summary>
        /// 默认标记
        /// </summary>
        public virtual string IsDefault { get; set; }

        /// <summary>
        /// 类别是否设置默认
        /// </summary>
        public virtual string TypeIsSetDefault { get; set; }
	    #endregion
	}
}
