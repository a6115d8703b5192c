/*
 * A serializable class with no members and an empty constructor.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common
{
    [Serializable]
    public class SubBaseData
    {
        public SubBaseData()
        {

        }
    }
}
