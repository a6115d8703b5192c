/*
 * Holds one category choice for a selection list: its name, its id kept as text, and whether it is
 * ticked.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.SelectSet
{
    public class SelectSet
    {
        public string CategoryName
        {
            get;set;
        }
        public string CategoryId
        {
            get; set;
        }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsCheck
        {
            get;set;
        }

    }
}
