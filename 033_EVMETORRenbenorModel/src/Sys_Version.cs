/*
 * Industry version codes, Standard = 0 and one distinct code each from 1 to 18; the later names
 * are aliases, e.g. MeiFaYongBan equals MYYP (2) and ShangChang equals Standard (0).
 */
namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 系统版本
    /// </summary>
    public enum Sys_Version
    {
        /// <summary>
        /// 一般
        /// </summary>
        Standard=0,
        HZYP=1,
        MYYP=2,
        BGYP=3,
        SPWJ=4,
        JJJF=5,
        TYYP=6,
        QPWJ=7,
        XBPJ=8, 
        YXZP=9,
        XXSP=10,
        BJSP=11,
        TYJC=12,
        NZYP=13,
        NFCP=14,
        JDSM=15,
        SGSS =16,
        EDU = 17,
        MILK=18,
        /// <summary>
        /// 会员资料页面的行业版本名：各取其行业资料页
        /// </summary>
        SheHuaQiYongBan = HZYP,
        MeiFaYongBan = MYYP,
        MenZhenYongBan = SPWJ,
        BanJieShangPinYongBan = BJSP,
        NvZhuangYongBan = NZYP,
        /// <summary>
        /// 无行业资料页的版本
        /// </summary>
        ShangChang = Standard,
        /// <summary>
        /// driver equals EDU (17).
        /// </summary>
        driver = EDU
    }
}
