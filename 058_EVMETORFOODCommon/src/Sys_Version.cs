namespace EVMETOR.FOOD.Common {
  /// <summary>
    /// 系统版本
    /// </summary>
    public enum Sys_Version
    { 
        /// <summary>
        /// 标准版
        /// </summary>
        Standard = 0,
        /// <summary>
        /// Every value is explicit, so the numbers stay fixed if members are reordered.
        /// </summary>
        HZYP = 1,
        MYYP = 2,
        BGYP = 3,
        SPWJ = 4,
        JJJF = 5,
        TYYP = 6,
        QPWJ = 7,
        XBPJ = 8,
        YXZP = 9,
        XXSP = 10,
        BJSP = 11,
        TYJC = 12,
        NZYP = 13,
        NFCP = 14,
        JDSM = 15,
        SGSS = 16

    }
}
