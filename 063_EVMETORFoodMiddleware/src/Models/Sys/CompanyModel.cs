using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// Company or branch settings. These include the customer service centre connection: server,
    /// database, login and port.
    /// </summary>
    [Serializable]
    public class CompanyModel : BaseViewModel
    {
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public virtual string CompanyName { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public virtual string Principal { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public virtual string HandTel { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        public virtual string Email { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 本部
        /// </summary>
        public virtual string RegFlag { get; set; }

        /// <summary>
        /// 片区
        /// </summary>
        public virtual string BranchAreano { get; set; }

        /// <summary>
        /// 顾客服务中心
        /// </summary>
        public virtual string Dbms { get; set; }

        /// <summary>
        /// IP -》顾客服务中心IP
        /// </summary>
        public virtual string ServerName { get; set; }

        /// <summary>
        /// 数据库
        /// </summary>
        public virtual string DataBase { get; set; }

        /// <summary>
        /// 登入账号
        /// </summary>
        public virtual string LogId { get; set; }

        /// <summary>
        /// 登入密码
        /// </summary>
        public virtual string LogPass { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Dbparm { get; set; }

        /// <summary>
        /// EmpId工号
        /// </summary>
        public virtual string RegName { get; set; }

        /// <summary>
        /// 端口号
        /// </summary>
        public virtual string Port { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string ShopName { get; set; }

        /// <summary>
        /// 上传背景图片
        /// </summary>
        public virtual string UpBackground { get; set; }

        /// <summary>
        /// 登入背景图片
        /// </summary>
        public virtual string LoginBackground { get; set; }

        /// <summary>
        /// Page 1 picture.
        /// </summary>
        public string page01Pic { get; set; }

        /// <summary>
        /// Page 2 picture.
        /// </summary>
        public string page02Pic { get; set; }

        /// <summary>
        /// Page 3 picture.
        /// </summary>
        public string page03Pic { get; set; }

        /// <summary>
        /// Page 4 picture.
        /// </summary>
        public string page04Pic { get; set; }

        /// <summary>
        /// Page 5 picture.
        /// </summary>
        public string page05Pic { get; set; }

        /// <summary>
        /// Link for page 1; it goes with page01Pic.
        /// </summary>
        public string page01Url { get; set; }

        /// <summary>
        /// Link for page 2.
        /// </summary>
        public string page02Url { get; set; }

        /// <summary>
        /// Link for page 3.
        /// </summary>
        public string page03Url { get; set; }

        /// <summary>
        /// Link for page 4.
        /// </summary>
        public string page04Url { get; set; }

        /// <summary>
        /// Link for page 5.
        /// </summary>
        public string page05Url { get; set; }
    }

    /// <summary>
    /// Branch linked to an employee, with its series, area type and brand.
    /// </summary>
    public class EmpAffiliateBranchModel
    {
        /// <summary>
        /// Employee id.
        /// </summary>
        public string EmpId { get; set; }

        /// <summary>
        /// Branch number.
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// Series number.
        /// </summary>
        public string SeriesNo { get; set; }

        /// <summary>
        /// Area type number.
        /// </summary>
        public string AreaTypeno { get; set; }

        /// <summary>
        /// Brand number.
        /// </summary>
        public string BrandNo { get; set; }
    }
}
