namespace EVMETOR.Core
{
    /// <summary>
    /// 进程内的单一实例容器:由调用方赋值,未赋值时为null
    /// </summary>
    public static class Singleton<T> where T : class
    {
        private static T _instance;
        private static readonly object _locker = new object();

        public static T Instance
        {
            get { return _instance; }
            set
            {
                lock (_locker)
                {
                    _instance = value;
                }
            }
        }
    }
}
