/*
 * Settings for a numbering rule: a prefix and its length, a flow value and its length, a maximum
 * and two extra options.
 */
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    public class ItemNoRule
    {
        public string Prefix { get; set; }
        public int PrefixLen { get; set; }
        public int Flow { get; set; }
        public int FlowLen { get; set; }
        public int MaxNum { get; set; }
        public bool CheckPLU { get; set; }
        public int AddSupLen { get; set; }
        public string FlowNo { get; set; }
        public string FlowCls { get; set; }
        /// <summary>
        /// CheckPLU false and AddSupLen 0 equal the type defaults; the strings start null.
        /// </summary>
        public ItemNoRule()
        {
            CheckPLU = false;
            AddSupLen = 0;
        }
    }
}
