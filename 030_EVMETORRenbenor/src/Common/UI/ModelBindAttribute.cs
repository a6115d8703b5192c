namespace EVMETOR.Renbenor.Common.UI
{
    /// <summary>
    /// Names the model class a form binds its controls to (FrmBase.AutoModelBinding and
    /// AutoControlBinding check the model against it and create it when none is given).
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class ModelBindAttribute : System.Attribute
    {
        public ModelBindAttribute(System.Type modelType)
        {
            ModelType = modelType;
        }

        /// <summary>
        /// 绑定的模型类型
        /// </summary>
        public System.Type ModelType { get; private set; }
    }
}
