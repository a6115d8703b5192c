namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 单据交易类型
    /// </summary>
    public enum SheetTransNo
    {
        /// <summary>
        /// The values run without gaps from -1 to 30. None is -1, so default(SheetTransNo) is PI
        /// (0), not None.
        /// </summary>
        None=-1,
        PI=0,
        SO=1,
        RI=2,
        OO=3,
        CR=4,
        PD=5,
        FB=6,
        RP=7,
        AP=8,
        DY=9,
        DO=10,
        DI=11,
        CF=12,
        BO=13,
        BA=14,
        RO=15,
        PX=16,
        MD= 17,//门店送货  
        JK= 18,
        CH= 19,
        YP=20,//移配
        ME=21,//费用单
        MC=22,//收款单
        MB=23,//配料单
        MK=24,//拣货单
        MM = 25,//库内调整单
        BS = 26,//返修单
        RE = 27,//门店销退单
        QS = 28,//质检单
        IO = 29,//库存查询汇总表
        QB = 30//总部商品买赠方案执行单
    }
}
