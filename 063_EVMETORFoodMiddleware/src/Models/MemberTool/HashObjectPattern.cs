namespace EVMETOR.Food.Middleware.Models.MemberTool
{
    /// <summary>
    /// 供界面绑定的键值对(如性别代码与名称)
    /// </summary>
    public class HashObjectPattern<TKey, TValue>
    {
        public HashObjectPattern(TKey key, TValue value)
        {
            this.Key = key;
            this.Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}
