using System.Collections.Generic;

namespace EVMETOR.FOOD.Device
{
    public static class testPrinter
    {
        public static void Print()
        {
        }

        /// <summary>
        /// A null target becomes a new list, so callers must use the return value; otherwise
        /// entries are appended in order to the passed list itself.
        /// </summary>
        public static List<PrintString> AddListPrt(this List<PrintString> listPrtStr,   List<PrintString> listPrtAdd)
        {
            if (listPrtStr == null)
            {
                listPrtStr = new List<PrintString>();
            }
            if (listPrtAdd == null)
            {
                return listPrtStr;
            }
            foreach (PrintString aa in listPrtAdd)
            {
                listPrtStr.Add(aa);
            }
            return listPrtStr;
        }
    }
}
