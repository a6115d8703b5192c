using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 档口信息实体类
    /// </summary>
    [Serializable]
    public class PlazaInfoModel
    {
        #region Model

        /// <summary>
        /// 档口编码
        /// </summary>
        public string PlazaNo { get; set; }

        /// <summary>
        /// 档口名称
        /// </summary>
        public string PlazaName { get; set; }

        /// <summary>
        /// 使用分公司
        /// </summary>
        public string UseBranchNo { get; set; }

        /// <summary>
        /// 使用分公司名称
        /// </summary>
        public string UseBranchName { get; set; }
        /// <summary>
        /// 总门店编码
        /// </summary>
        public string UseBranchNo_Center { get; set; }

        /// <summary>
        /// 总门店名称
        /// </summary>
        public string UseBranchName_Center { get; set; }

        /// <summary>
        /// 片区编码
        /// </summary>
        public string AreaNo { get; set; }
        /// <summary>
        /// 片区名称
        /// </summary>
        public string Areaname { get; set; }

        /// <summary>
        /// 商圈类型编码
        /// </summary>
        public string AreaTypeNo { get; set; }
        /// <summary>
        /// 商圈类型名称
        /// </summary>
        public string AreaTypename { get; set; }
        /// <summary>
        /// BossName carries no summary, unlike the contact fields around it.
        /// </summary>
        public string BossName { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        public string HandPhoneNo { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 是否允许门店附近退菜
        /// </summary>
        public string IsAllowBranchRefund { get; set; }
        #endregion






    }
}
