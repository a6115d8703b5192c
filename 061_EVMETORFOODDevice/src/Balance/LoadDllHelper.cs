/*
 * Gets a COM class factory from the named DLL for a fixed class ID and asks it for an instance
 * under a fixed interface ID. It returns that instance as _SMScale, or null when no factory is
 * found.
 */
using System;
using EVMETOR.FOOD.Device.Comm;
namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 动态加载DLL
    /// </summary>
    public class LoadDllHelper
    {
        /// <summary>
        /// 从dll加载‘_SMScale’ 指针，并返回他的实位对象
        /// </summary>
        /// <param name="dllName"></param>
        /// <returns></returns>
        public static _SMScale LoadFilterFromDll(string dllName)
        {
            string ClsIIDFilter = "485DBCF6-61FE-418F-909E-F89DB5C0260D";
            IClassFactory classFactory = ComHelper.GetClassFactory(dllName, ClsIIDFilter);
            if (classFactory == null) return null;//未找到对应的插件程序
            Guid iid = new Guid("5285518C-90A2-4DF0-A896-FE2E279FEBC8");
            Object _SMS;
            classFactory.CreateInstance(null, ref iid, out _SMS);
            // The as cast also yields null when the created object does not implement _SMScale.
            _SMScale sms2 = _SMS as _SMScale;
            return sms2;
        }
        
    }
}
