using System;

namespace EVMETOR.Win
{
    /// <summary>
    /// 控件绑定的模型上找不到绑定的属性
    /// </summary>
    [Serializable]
    public class ModelBindingException : Exception
    {
        public ModelBindingException(string message)
            : base(message)
        {
        }
    }
}
