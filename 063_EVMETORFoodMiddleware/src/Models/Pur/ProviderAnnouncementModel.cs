/*
 * Holds one supplier-system announcement: an integer FlowId, a title, a memo, the supplier number
 * and name, and the operator id and name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商系统公告模型
    /// </summary>
    public class ProviderAnnouncementModel : BaseViewModel
    {
        public int FlowId { get; set; }
        public string Title { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// Create is a non-nullable DateTime, so it reads DateTime.MinValue until it is set.
        /// </summary>
        public DateTime Create { get; set; }
        public string ProviderNo { get; set; }
        public string OperId { get; set; }
        public string OperName { get; set; }
        public string ProviderName { get; set; }
    }
}
