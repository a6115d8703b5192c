namespace EVMETOR.Food.Middleware.Models
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;

    /// <summary>
    /// ViewModel基类。直接或间接继承本类的类必须是可序列化的。<br />
    /// 标记继承本类的类为可序列化类。
    /// </summary>
    [Serializable]
    public class BaseViewModel
    {
    }
}
