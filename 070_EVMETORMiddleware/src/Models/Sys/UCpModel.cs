using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 临时的厨打、出品
	/// </summary>
    public class UCpModel
    {
        /// <summary>
        /// FlowID and PrintId are non-nullable, so unset values read 0.
        /// </summary>
        public virtual int FlowID { get; set; }

        public virtual int PrintId { get; set; }

        #region 打印项目名称
        /// <summary>
        /// 打印项目名称
        /// </summary>
        public virtual string Name
        {
            get;
            set;
        }

        #endregion

        #region 打印类型
        /// <summary>
        /// 打印类型
        /// </summary>
        public virtual string Type
        {
            get;
            set;
        }

        #endregion

        #region 厨打机器编号
        /// <summary>
        /// 厨打机器编号
        /// </summary>
        public virtual string ProjectAreaId
        {
            // Holds the machine number as a string here, while CpDishPrintModel uses int?.
            get;
            set;
        }

        #endregion

        #region 区域厨打机器名称
        /// <summary>
        /// 区域厨打机器名称
        /// </summary>
        public virtual string ProjectAreaName
        {
            get;
            set;
        }

        #endregion

        #region 区域编号
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string Areano
        {
            get;
            set;
        }

        #endregion

        #region 区域名称
        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string Areaname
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

        #region 台位名称
        /// <summary>
        /// 台位名称
        /// </summary>
        public virtual string Tablename
        {
            get;
            set;
        }

        #endregion

        #region 主台位名称
        /// <summary>
        /// 主台位名称
        /// </summary>
        public virtual string TablenameMaster
        {
            get;
            set;
        }

        #endregion

        #region 台位是否占用
        /// <summary>
        /// 台位是否占用
        /// </summary>
        public virtual int? Table
        {
            // Nullable int despite the name. It flags whether the table is in use.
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

        #region 操作员编号
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual string OperID
        {
            get;
            set;
        }

        #endregion

        #region 操作员名称
        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string Opername
        {
            get;
            set;
        }

        #endregion

        #region 客数
        /// <summary>
        /// 客数
        /// </summary>
        public virtual int? Person
        {
            get;
            set;
        }

        #endregion

        #region 金额
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Amount
        {
            get;
            set;
        }

        #endregion

        #region 转台台位编号
        /// <summary>
        /// 转台台位编号
        /// </summary>
        public virtual string TablenameOut
        {
            // Filled when a table is moved, and holds the table number of that move.
            get;
            set;
        }

        #endregion

        #region 间隔时间
        /// <summary>
        /// 间隔时间
        /// </summary>
        public virtual int? Space
        {
            get;
            set;
        }

        #endregion

        #region 补印时间
        /// <summary>
        /// 补印时间
        /// </summary>
        public virtual DateTime? Operdate
        {
            // Reprint time, with Flag marking a reprint and PrintIdRenbenor linking to the backed-up
            // print.
            get;
            set;
        }

        #endregion

        #region 补印标识
        /// <summary>
        /// 补印标识
        /// </summary>
        public virtual string Flag
        {
            get;
            set;
        }

        #endregion

        #region 打印时间
        /// <summary>
        /// 打印时间
        /// </summary>
        public virtual DateTime? Printdate
        {
            get;
            set;
        }

        #endregion

        #region 补充厨打
        /// <summary>
        /// 补充厨打
        /// </summary>
        public virtual string Nocomplete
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

        #region 次数
        /// <summary>
        /// 次数
        /// </summary>
        public virtual int? Count
        {
            // Nullable counter. Null means it has not been counted yet.
            get;
            set;
        }

        #endregion

        #region 补印备份主键
        /// <summary>
        /// 补印备份主键
        /// </summary>
        public virtual int? PrintIdRenbenor
        {
            get;
            set;
        }

        #endregion

        #region 弹框备注
        /// <summary>
        /// 弹框备注
        /// </summary>
        public virtual string Sheetmemo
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

        #region 商家点菜顺序
        /// <summary>
        /// 商家点菜顺序
        /// </summary>
        public virtual int? Dinner
        {
            get;
            set;
        }

        #endregion

        #region 完成标志
        /// <summary>
        /// 完成标志
        /// </summary>
        public virtual string Finishflag
        {
            get;
            set;
        }

        #endregion

        #region 上菜人编号
        /// <summary>
        /// 上菜人编号
        /// </summary>
        public virtual string Workno
        {
            get;
            set;
        }

        #endregion

        #region 厨打宝打印的流水号
        /// <summary>
        /// 厨打宝打印的流水号
        /// </summary>
        public virtual int? Voucherno
        {
            // Serial number kept as int?, so leading zeros are lost.
            get;
            set;
        }

        #endregion

        #region 取单号
        /// <summary>
        /// 取单号
        /// </summary>
        public virtual string Getfoodno
        {
            get;
            set;
        }

        #endregion

        #region 送达时间
        /// <summary>
        /// 送达时间
        /// </summary>
        public virtual DateTime? Deliver
        {
            // Nullable delivery time. Null means not delivered or not given.
            get;
            set;
        }

        #endregion
    }
}
