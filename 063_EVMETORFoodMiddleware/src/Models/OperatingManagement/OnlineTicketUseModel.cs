using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 线上系统使用券列表
    /// </summary>
    [Serializable]
    public class OnlineTicketUseModel
    {
        /// <summary>
        /// Parameterless constructor so serializers can create the object.
        /// </summary>
        public OnlineTicketUseModel() {

        }
        /// <summary>
        /// 转换前总部卡数据库的数据id
        /// </summary>
        public int flowid { get; set; }
        /// <summary>
        /// 转换后门店卡的序列id，需要使用方生成
        /// </summary>
        public string ticketid { get; set; }
        /// <summary>
        /// 转换前的卡片类型标识：卡类行，卡编号，卡名称，值[标识+编号+名称]以逗号分割
        /// </summary>
        public string tickettype { get; set; }
        /// <summary>
        /// 卡名称
        /// </summary>
        public string ticketname { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime create_date { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 是否是优惠券：Y/N
        /// </summary>
        public string is_fav { get; set; }
        /// <summary>
        /// 适用序列号,
        /// </summary>
        public string seriesno { get; set; }//适用订单字段
        /// <summary>
        /// 序列号转list
        /// </summary>
        public List<string> ListSeriesNo
        {
            // Builds a new list on every read, so adding to the result changes nothing; edit
            // seriesno instead.
            get {
                // Null or empty gives an empty list rather than a list holding one empty string.
                if (string.IsNullOrEmpty(seriesno)) {
                    return new List<string>();
                }
                else {
                    // Split only on commas, no trimming: "A, B" gives "A" and " B", and "A,,B"
                    // keeps an empty entry.
                    return seriesno.Split(',').ToArray().ToList();
                }
            }
        }
        /// <summary>
        /// 适用名称
        /// </summary>
        public string seriesname { get; set; }
        /// <summary>
        /// 天数
        /// </summary>
        public string memo1 { get; set; }
        /// <summary>
        /// 未用
        /// </summary>
        public string memo2 { get; set; }
        /// <summary>
        /// 是否是全部
        /// </summary>
        public string memo3 { get; set; }
        /// <summary>
        /// 菜品不适用字段memo3的字段值，是否反选Y/N;
        /// </summary>
        public string is_dish_not_include { get; set; }
        /// <summary>
        /// 菜品号IDs,一起分割
        /// </summary>
        public string dish_nos { get; set; }
       /// <summary>
       /// 菜品名称逗号分割，和dishcodes个数一样
       /// </summary>
        public string dish_names { get; set; }

        /// <summary>
        /// Dish selection held for the page; typed as object so any item shape can be stored.
        /// </summary>
        public List<object> selected_dish_list { get; set; }
    }
}
