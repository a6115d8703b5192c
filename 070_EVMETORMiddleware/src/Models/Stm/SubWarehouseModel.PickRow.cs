/*
 * Flat row pairing a department with a material and its series and type. It adds checkFlag and
 * hasChanged booleans and carries no logic.
 */
using EVMETOR.Middleware.Services.Stm;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services;

namespace EVMETOR.Middleware.Models.Stm
{
    public class SubWarehouseModel
    {
        public virtual string Deptno { set; get; }
        public virtual string Deptname { set; get; }
        public virtual string memo { set; get; }

        public virtual string materialNO { set; get; }
        public virtual string materialName { set; get; }
        public virtual bool checkFlag { set; get; }
        /// <summary>
        /// Both flags start false, and nothing in this class sets them.
        /// </summary>
        public virtual bool hasChanged { set; get; }
        public virtual string seriesNO { set; get; }
        public virtual string typeNO { set; get; }
    }
}
