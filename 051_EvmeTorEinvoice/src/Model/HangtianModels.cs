/*
 * Plain data classes for Hangtian invoicing: a configuration request keyed by shop code and
 * enterprise code with a refresh flag, an invoice line item, a request envelope whose content
 * travels as a string, and a user record with company tax and bank details. Only HangTianMertial
 * has logic, in its constructor.
 */
using System;

namespace EvmeTor.Einvoice.Model
{
    public class EConfigRequestModel
    {
        /// <summary>
        /// 门店号（超市门店号）
        /// </summary>
        public string shopcode { get; set; }
        /// <summary>
        /// 企业识别码
        /// </summary>
        public string vcode { get; set; }

       public bool isrefresh { get; set; }
    }

    public class HangTianMertial
    {
        /// <summary>
        /// Starting the five string fields at empty keeps them non-null when a caller sets only
        /// some; the int and double fields already start at 0.
        /// </summary>
        public HangTianMertial(){
            this.ZXBM = this.XMMC = this.XMDW = this.GGXH = this.SPBM ="";
        }

        public string ZXBM { get; set; }
        public string XMMC { get; set; }
        public string XMDW { get; set; }
        public string GGXH { get; set; }
        public string SPBM { get; set; }
        public int HSBZ { get; set; }
        public double XMSL { get; set; }
        public double XMDJ { get; set; }
        public double XMJE { get; set; }
        public double SL { get; set; }
    }

    /// <summary>
    /// content is a string, so any structured payload must be serialized before it is placed next
    /// to appId, timestamp, method and sign.
    /// </summary>
    public class HangtianPostPackData
    {
        public string appId { get; set; }
        public string timestamp { get; set; }
        public string method { get; set; }
        public string sign { get; set; }
        public string content { get; set; }   
    }

    public class HangtianUser
    {
        public Guid Id { get; set; }
        /// <summary>
        /// 手机号(用户登录账号) 
        /// </summary>
        public string Mobile { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// 所属公司
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// 税务号
        /// </summary>
        public string TaxCode { get; set; }
        /// <summary>
        /// 开户行（全称）
        /// </summary>
        public string BankName { get; set; }
        /// <summary>
        /// 银行账号
        /// </summary>
        public string BankCode { get; set; }
    }
}
