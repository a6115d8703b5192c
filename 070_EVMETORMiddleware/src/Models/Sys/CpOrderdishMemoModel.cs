using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 储存订单备菜信息
	/// </summary>
	public class CpOrderdishMemoModel
	{

        /// <summary>
        /// 点菜项主键
        /// </summary>
        public virtual int Flowid
        {
            // Flowid, Id and PmId are non-nullable ints, so an unset key reads 0, not null.
            get;
            set;
        }

        /// <summary>
        /// 备菜项主键
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// 点菜项明细Id
        /// </summary>
        public virtual int PmId
        {
            get;
            set;
        }

        /// <summary>
        /// 本项内用规格type=1 ,材料type=2
        /// </summary>
        public virtual string Type
        {
            // "1" marks a spec and "2" marks a material. No other code is described.
            get;
            set;
        }

        /// <summary>
        /// 规格或材料编号
        /// </summary>
        public virtual string No
        {
            get;
            set;
        }

        /// <summary>
        /// 规格名称
        /// </summary>
        public virtual string PrintMemo
        {
            get;
            set;
        }

        /// <summary>
        /// 本项规格或材料提售数量,正数表示加价，负数表示减价
        /// </summary>
        public virtual decimal Num
        {
            // Sign carries meaning: positive adds to the price and negative takes away, so do not
            // take the absolute value.
            get;
            set;
        }

        /// <summary>
        /// 备菜项单位
        /// </summary>
        public virtual string Unitname
        {
            get;
            set;
        }

        /// <summary>
        /// 备菜项底料数量
        /// </summary>
        public virtual decimal? Back
        {
            // Nullable, unlike Num, so a missing base quantity is told apart from zero.
            get;
            set;
        }

        /// <summary>
        /// 加价
        /// </summary>
        public virtual decimal PriceAdd
        {
            get;
            set;
        }

        /// <summary>
        /// 手工
        /// </summary>
        public virtual string Hand
        {
            get;
            set;
        }

        public virtual string Weight
        {
            get;
            set;
        }

        /// <summary>
        /// Sets no defaults. String fields start null and numbers start at 0.
        /// </summary>
        public CpOrderdishMemoModel()
		{
        }
	}
}
