/*
 * Provides an empty Print method and a helper that appends one PrintString list onto another,
 * creating the target list when it is null.
 */
using System.Collections.Generic;
using EVMETOR.Hardware.Printer;

namespace EVMETOR.Renbenor.Device
{
    class testPrinter
    {
        public void Print()
        {
        }

        public List<PrintString> AddListPrt(List<PrintString> listPrtStr, List<PrintString> listPrtAdd)
        {
            if (listPrtStr == null)
            {
                listPrtStr = new List<PrintString>();
            }
            if (listPrtAdd == null)
            {
                return listPrtStr;
            }
            // Entries are appended in order to the passed list itself, so the caller's list is
            // changed as well as returned.
            foreach (PrintString printStr in listPrtAdd)
            {
                listPrtStr.Add(printStr);
            }
            return listPrtStr;
        }
        

    }
}
