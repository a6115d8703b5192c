namespace MobileShop.Service
{
    /// <summary>
    /// Property names are lower-case and map as they stand to JSON keys under default
    /// Newtonsoft.Json settings, so renaming a property changes the data format. qtyflag holds one
    /// of the letter codes Y, N, B or K. multiflag is a separate property from qtyflag.
    /// </summary>
    public class PublicBehaviors
    {
        /// <summary>
        /// 做法代码
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 加数标志
        /// Y-允许点多次
        /// N-不允许点多次
        /// B-如果多次点，数字与份数加一
        /// K-如果多次点，数量加一，数字保持不变
        /// </summary>
        public string qtyflag { get; set; }

        /// <summary>
        /// 做法数量
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 系统做法
        /// </summary>
        public string memotypeno { get; set; }

        /// <summary>
        /// 系统做法名称
        /// </summary>
        public string memotypename { get; set; }

        /// <summary>
        /// 做法价格
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 选中
        /// </summary>
        public bool choosed { get; set; }

        /// <summary>
        /// 是否能点多份
        /// </summary>
        public bool multiflag { get; set; }
    }
}
