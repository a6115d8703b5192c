/*
 * Gives each printable sheet or report kind its own integer code, numbered from 0 to 32 with no
 * gaps and no shared values, so a stored number maps back to exactly one member.
 */
namespace EVMETOR.Renbenor.Client.Template
{
    public enum PrintSheetTypeEnum
    {
        /// <summary>
        /// NONE is zero, so an unset field or default(PrintSheetTypeEnum) reads as no sheet type.
        /// </summary>
        NONE            = 0,
        SaleOrderSheet  = 1,
        SheetSO         = 2,
        SheetRI         = 3,
        PurOrderSheet   = 4,
        SheetPI         = 5,
        SheetRO         = 6,        //采购退货
        /// <summary>
        /// These codes are separate from ImageModel's: SheetCR is 7 here but Stm_SheetCR is 32
        /// there, so casting a value between the two enums lands on a different member.
        /// </summary>
        SheetCR         = 7,        //柜台调价单
        SheetOO         = 8,        //其他出库单
        PcPriceSheet    = 9,        //商品调价单
        ChangerPriceSheet  =10,     //兑更调价单
        SheetPD         =11,        //盘点单
        SaleOutResultSheet =12,     //商品销售统计表
        CusSupCostSheet    =13,     //客户往来结余表   
        PaymentSheet       =14,     //付款结算表
        RecPaySheet        =15,     //收付款结算表
        ChangerBsePriceSheet =16,   //兑更修改基准售价        
        PNCustsPriceSheet     =17,   //商品兑更关系
        SheetAP           =18,      //配货申请单
        SheetDY           =19,      //配货单
        SheetDI           =20,      //配货入库单
        SheetDO           =21,      //配货出库单
        SheetMD           =22,      //换货出库单
        SheetCH           =23,      //积分兑换记录表
        SheetJK           =24,      //中间商交款
        SheetYP           =25,      //中间商预存
        SheetRP           =26,      //收款单
        SheetPosTmpl      =27,      //收银模板
        SheetBO           =28,      //盘点出库
        SheetIO           =29,      //盘点入库
        SheetQS           =30,      //客户包货
        SheetQB           =31,      //供应商包货
        SheetPx           =32,
    }
}
