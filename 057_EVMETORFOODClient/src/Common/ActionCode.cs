using System;
using EVMETOR.FOOD.Client.Pos;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Common
{
    /// <summary>
    /// 后台功能代号逻辑类
    /// </summary>
    public class ActionCode
    {
        /// <summary>
        /// 系列号
        /// </summary>
        public string product
        {
            get;
            set;
        }
        /// <summary>
        /// 后台代号
        /// </summary>
        public string no
        {
            get;
            set;
        }
        /// <summary>
        /// 单号
        /// </summary>
        public string sheetno
        {
            get;
            set;
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal amount
        {
            get;
            set;
        }
        /// <summary>
        /// 金额1
        /// </summary>
        public decimal pay1
        {
            get;
            set;
        }
        /// <summary>
        /// 金额1标识
        /// </summary>
        public string flag1
        {
            get;
            set;
        }
        /// <summary>
        /// 金额2
        /// </summary>
        public decimal pay2
        {
            get;
            set;
        }
        /// <summary>
        /// 金额2标识
        /// </summary>
        public string flag2
        {
            get;
            set;
        }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string user_name
        {
            get;
            set;
        }
        /// <summary>
        /// 本机IP地址
        /// </summary>
        public string ip
        {
            get;
            set;
        }
        /// <summary>
        /// 本机所在省份
        /// </summary>
        public string province
        {
            get;
            set;
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date
        {
            get;
            set;
        }
    }
}
