namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// Item list filter; None means no filter, the others narrow the list by supplier, category or
    /// brand.
    /// </summary>
    public enum FilterMode
    {
        None = 0,
        Supplier = 1,    //供应商
        Cls = 2,    	 //类别
        Brand = 3,       //品牌
        Class = Cls,     //类别（盘点单的写法）
        Location = 4,    //货位
    } 
}
