/*
 * Holds process-wide static client data, such as dish lists, a refresh date and a refresh flag,
 * and offers two lookups. The first reads a device setting from a named node of the local XML
 * configuration file. The second fetches a hide flag for a system parameter page through the
 * system parameter service. The static lists start out empty.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Client.Common.SetModels;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 系统配置参数
    /// </summary>
    public static class GSysParams
    {
        /// <summary>
        /// 包括菜品规格的所有菜品
        /// </summary>
        public static IList<DishModel> AllDishesAndSpecs = new List<DishModel>();

        /// <summary>
        /// 包括现料半成品及所有菜品
        /// </summary>
        public static IList<DishModel> TotalDishes = new List<DishModel>();

        /// <summary>
        /// 所有套菜类表
        /// </summary>
        public static IList<DishSuitModel> AllSuitDishes = new List<DishSuitModel>();

        /// <summary>
        /// 刷新日期
        /// </summary>
        public static DateTime LastRefreshDate = DateTime.Now;
        /// <summary>
        /// 系统配置
        /// </summary>
        public static int Totalcnt = 0;

        public static bool IsRefreshDish = true;

        /// <summary>
        /// 加载配置文件参数
        /// </summary>
        /// <param name="nodeName">老XMl文件获取模式</param>
        /// <returns>设备打印配置实体</returns>
        public static DeviceSetting GetSysXmlParms(string nodeName)
        {
            DeviceSetting posPrinter = new DeviceSetting();

            var sdoBd = ServiceProxy.Create<ISysPosPrinterService>();
            string path = ClientConfig.Current.Enviroument.ConfigFile;
            // A null nodeName throws at ToString. A blank or whitespace-only name returns null,
            // while a name with no matching node returns a fresh default DeviceSetting, so callers
            // see two different empty results.
            if (string.IsNullOrEmpty(nodeName.ToString().Trim()))
            {
                return null;
            }
            else
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                // A null XmlResolver stops the load from resolving external resources such as
                // DTDs.
                xDoc.XmlResolver = null;
                xDoc.Load(path);
                // The name is appended to the XPath under /Configuration, so "PosPrinter" selects
                // /Configuration/PosPrinter, and only the first match is used.
                System.Xml.XmlNode root = xDoc.SelectSingleNode("/Configuration/" + nodeName);

                if (root == null)
                    return new DeviceSetting();
                // The node's whole outer XML, including its own element tag, goes to the
                // deserializer, and a null result is replaced by a default instance.
                posPrinter = SerializationHelper.DeserializeObjectFromXml<DeviceSetting>(root.OuterXml);
                if (posPrinter == null)
                {
                    DeviceSetting xx = new DeviceSetting();
                    posPrinter = xx;
                }
                return posPrinter;
            }
        }


        /// <summary>
        /// 是否隐藏系统个性参数页签
        /// </summary>
        /// <param name="parmsName">参数名称</param>
        /// <returns>true|false</returns>
        public static bool GetSysHideParmsValue(string parmsName)
        {
            // A new proxy is created on each call, and the answer is passed straight through from
            // the service.
            var sdo = ServiceProxy.Create<ISysParameterService>();

            return sdo.GetSysHideParmsValue(parmsName);
        }
    }

}
