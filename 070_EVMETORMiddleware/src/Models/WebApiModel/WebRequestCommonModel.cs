/*
 * Three generic string parameters, Para1 to Para3, with no fixed meaning here.
 */
using System;

namespace EVMETOR.Middleware.Models.WebApiModel
{
    [Serializable]
    public class WebRequestCommonModel
    {
        public string Para1 { get; set; }
        public string Para2 { get; set; }
        public string Para3 { get; set; }
    }
}
