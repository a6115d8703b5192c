/*
 * Loads a COM scale object directly from a DLL file. ComHelper is asked for a class factory for a
 * fixed class ID, and that factory creates an instance for a fixed interface ID, which is returned
 * as _SMScale. A missing factory, or an object that does not implement _SMScale, gives null.
 */
using EVMETOR.Renbenor.Common.Device;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 动态加载Dll
    /// </summary>
    public class LoadDllHelper
    {
        /// <summary>
        /// 加载Dll,并返回接口
        /// </summary>
        /// <returns>返回接口</returns>
        public static _SMScale LoadFilterFromDll(string dllName)
        {
            //类的ClassID，这个ID是在设备类型的Com接口实现类上用GuidAttribute设定的
            string classid = @"485DBCF6-61FE-418F-909E-F89DB5C0260D"; //sm12.scale

            IClassFactory classFactory = ComHelper.GetClassFactory(dllName, classid);
            if (classFactory == null)
            {
                return null;
            }
            else
            {
                //类的接口的ID
                System.Guid riid = new System.Guid(@"5285518C-90A2-4DF0-A896-FE2E279FEBC8");  //sm12.IScaleInterface
                object obj;
                classFactory.CreateInstance(null, ref riid, out obj);
                return obj as _SMScale;
            }
        }

    }
}
