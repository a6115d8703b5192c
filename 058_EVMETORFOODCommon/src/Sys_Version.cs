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
        SGSS = 16,
        /// <summary>
        /// Editions the member form (057 FrmMemberInfo) names, where each does what its default
        /// does; their numbers stand nowhere in the tree: numbered on from SGSS.
        /// </summary>
        Jewelry = 17,
        CaiPu = 18,
        PetRetail = 19,
        ZhiZun = 20,
        XX_XueXiao = 21

    }
}
