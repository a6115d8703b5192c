namespace EVMETOR.FOOD.Model
{
    //查询框特殊列定义
    public enum ItemSelectType
    { 
         /// <summary>
         /// NONE is 0, which is also default(ItemSelectType), so an unset value means no special
         /// picker column. Later members are numbered 1, 2 and 3 implicitly, and inserting one
         /// shifts the values of those after it.
         /// </summary>
         NONE=0              //无
        ,ItemCls             //商品类别选择框
        ,ItemBrand           //品牌选择框
        ,ItemSupcust         //供应商选择框
    }
}
