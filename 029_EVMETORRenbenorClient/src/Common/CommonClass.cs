using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.Client.Common
{
    /// <summary>
    /// 微信订单实体类
    /// </summary>
    public class WxOrder
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { get; set; }
        /// <summary>
        /// 送货人
        /// </summary>
        public string orderman { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string ordertel { get; set; }
        /// <summary>
        /// 菜号
        /// </summary>
        public string dishno { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string dishspec { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal dishprice { get; set; }
        /// <summary>
        /// 操作标志
        /// </summary>
        public int doflag { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime operdate { get; set; }
        /// <summary>
        /// 开放ID
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 流水id
        /// </summary>
        public int flowid { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal ordernum { get; set; }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 档口
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string dish_name { get; set; }
        /// <summary>
        /// 商品地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string dish_unit { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string provice { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string county { get; set; }
    }

    /// <summary>
    /// Holds one SQL command with its parameters; IsStore marks the text as a stored procedure name
    /// rather than a statement.
    /// </summary>
    public class PosSqlClass
    {
        private string _sql = string.Empty;
        /// <summary>
        /// Starts as an empty list, so callers may add parameters without a null check unless the
        /// setter assigns null.
        /// </summary>
        private List<SqlParameter> _paramDetail = new List<SqlParameter>();
        private bool _isStore = false;
        
        public string Sql
        {
            get { return this._sql; }
            set { this._sql = value; }
        }

        public List<SqlParameter> paramDetail
        {
            get { return this._paramDetail; }
            set { this._paramDetail = value; }
        }

        public bool IsStore
        {
            get { return this._isStore; }
            set { this._isStore = value; }
        }
    }
}
