namespace EVMETOR.Renbenor.Model
{
    public enum BaseCodeType
    {
        /// <summary>
        /// These values are explicit from 0 to 7. The trailing comments name what each value is
        /// for.
        /// </summary>
        BaseCode = 0,//表basecode
        Season = 1,//季节
        Material = 2,//材质
        Class = 3,//类别类型
        Brand = 4,//品牌
        Financials = 5,//财务分类
        CustomerArea = 6,//客户收款方式
        SupplierArea = 7//供应商付款方式

    }
}
