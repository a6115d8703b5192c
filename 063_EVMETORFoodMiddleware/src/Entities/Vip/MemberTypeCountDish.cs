using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Per-card-type dish counting rule, one row per card type, dish and spec.
    /// </summary>
    [Serializable]
    public class MemberTypeCountDish : BaseEntity
    {
       /// <summary>
       /// 卡类型
       /// </summary>
       public virtual string Typeno { get; set; }
       /// <summary>
       /// 菜品编码
       /// </summary>
       public virtual string Dishno { get; set; }
       /// <summary>
       /// 规格编码
       /// </summary>
       public virtual string Spec {get;set;}
       /// <summary>
       /// 类型排除标志
       /// </summary>
       public virtual string  Countflag{get;set;}
       /// <summary>
       /// 计件数
       /// </summary>
       public virtual decimal? Count{get;set;}
       /// <summary>
       /// 计件积点标志
       /// </summary>
       public virtual string Changeflag{get;set;}
       /// <summary>
       /// 计件积点数
       /// </summary>
       public virtual decimal? Change{get;set;}

    }
}
