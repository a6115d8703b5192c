using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
    /// <summary>
    /// 打印格式
    /// </summary>
    [Serializable]
    public class PrFormatModel
    {
        /// <summary>
        /// 打印格式编号1,2,等
        /// </summary>
        public virtual string Ft_no
        {
            // Format number kept as a string ("1", "2" and so on), so it sorts and compares as
            // text.
            get;
            set;
        }

        /// <summary>
        /// 打印格式名称
        /// </summary>
        public virtual string Ft_name
        {
            get;
            set;
        }

        /// <summary>
        /// 打印格式类型
        /// </summary>
        public virtual string Ft_type
        {
            get;
            set;
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        public virtual string Ft_enabled
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual string Ft_init
        {
            get;
            set;
        }

        /// <summary>
        /// 边框与左边的距离
        /// </summary>
        public virtual decimal? Ft_left
        {
            // Ft_left and Ft_width are nullable decimals. Null means no value is given.
            get;
            set;
        }

        /// <summary>
        /// 打印格式宽度
        /// </summary>
        public virtual decimal? Ft_width
        {
            get;
            set;
        }

        /// <summary>
        /// 打印格式头尾
        /// </summary>
        public virtual string Ft_head
        {
            get;
            set;
        }

        /// <summary>
        /// 打印序号
        /// </summary>
        public virtual int? int_num
        {
            // Nullable print sequence number. Null leaves the order undefined.
            get;
            set;
        }


        public PrFormatModel()
        {
        }



    }

}
