/*
 * Keeps one shared settings object for the process. The constructor is private, so the object is
 * created on the first call to GetContextSetting. Its only state is the business-data write flag,
 * which every caller reads and changes through that same instance.
 */
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 全局设置类
    /// </summary>
    class ContextSetting
    {
        private static ContextSetting _contextSetting;

        /// <summary>
        /// 初始化构造
        /// </summary>
        ContextSetting() { }

        /// <summary>
        /// 获取上下文设置的实例
        /// </summary>
        /// <returns>返回上下文设置的实例</returns>
        public static ContextSetting GetContextSetting()
        {
            if (_contextSetting == null)
            {
                _contextSetting = new ContextSetting();
            }
            return _contextSetting;
        }

        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        private bool isWriteBusinessData;

        /// <summary>
        /// 是否写入快捷数据库
        /// </summary>
        public bool IsWriteBusinessData
        {
            get { return isWriteBusinessData; }
            set { isWriteBusinessData = value; }
        }
    }
}
