namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// 实体接口：与 EVMETOR.Renbenor.Model.IEntity 相同（关键字 Key，类型为 object，值类型的关键字会装箱，
    /// 比较时用 Equals 而不是 ==），两条产品线的业务层与数据层都按那个接口传递实体。
    /// </summary>
    public interface IEntity : EVMETOR.Renbenor.Model.IEntity
    {
    }
}
