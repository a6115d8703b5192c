using System;

namespace EVMETOR.Food.Middleware.Models.SelectModel
{
    //查询条件的使用类型
    public enum SelectType { String, Qty, Amount }
    
}
