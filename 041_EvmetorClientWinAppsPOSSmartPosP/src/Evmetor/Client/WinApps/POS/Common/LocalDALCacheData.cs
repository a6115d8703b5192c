/*
 * Provides one shared object through which POS code reads and writes order-receiving and
 * list-refresh flags, plus a few counters. Most flags are stored as "Y"/"N" strings through
 * SystemParamTool and read back on every access. Setting some flags to true also calls UpdateAll,
 * and setting IsReceivedDeskOrder to true also raises IsReFreshSourceList. The auto-receive count
 * is kept in a text file under SysConfig.CachePath instead and is parsed again on each read.
 * IsReceivedDeskOrder reads also depend on m_isRefreshOrder, which is taken from EasyConfig when
 * the instance is constructed.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using EasyConfig;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 用于保存WPF与Winform数据缓存
    /// </summary>
    public class LocalDALCacheData
    {
        /// <summary>
        /// Holds the shared instance; it is readonly, so only the static constructor can assign it.
        /// </summary>
        private static readonly LocalDALCacheData m_localDALCacheData = null;

        /// <summary>
        /// The static constructor runs once, before Instance is first read, so Instance returns the
        /// object created here.
        /// </summary>
        static LocalDALCacheData()
        {
            m_localDALCacheData = new LocalDALCacheData();
        }

        public static LocalDALCacheData Instance
        {
            get { return m_localDALCacheData; }
        }

        

        /// <summary>
        /// 自动接单的数量。
        /// -1表示无穷大。
        /// 0 表示不接单，由人工处理。
        /// 大于0，表示接多少个单后，关闭自动接单，剩余的由人工来处理。
        /// </summary>
        public int AutoReceiveCount
        {
            get
            {              
                // Nothing is cached in memory; every read goes back to the file.
                return GetAutoReceiveValue();
            }
            set
            {
                // The value is followed by 30 spaces, which GetAutoReceiveValue removes with Trim;
                // for example 5 is written as "5" plus 30 spaces and read back as 5.
                Microsoft.Common.IO.WriteStrToFile(SysConfig.CachePath + "\\autoReceice.txt", value.ToString() + " ".PadRight(30), false, false);
            }
        }

        /// <summary>
        /// 是否接收，餐道外卖（桌台）接单；在网络异常恢复正常，接单时需要只读一次，而不是轮询
        /// </summary>
        public bool IsReceivedDeskOrder
        {
            get
            {
                // When the configured IsRefreshOrder is not "1", this getter returns false
                // whatever is stored, although the setter still writes the value.
                if (!m_isRefreshOrder)
                {
                    return false;
                }
                // A missing key defaults to "Y", so receiving counts as on until "N" is stored;
                // the comparison is exact, so "y" reads as false.
                return SystemParamTool.GetValue("IsReceivedDeskOrder", "Y").Equals("Y");               
            }
            set
            {
                if (value)
                {
                    SystemParamTool.SetValue("IsReceivedDeskOrder", "Y");                   
                    // Only the true path calls UpdateAll; turning the flag off calls SetValue
                    // alone.
                    SystemParamTool.UpdateAll("IsReceivedDeskOrder", "Y");

                    // The receive flag is written before the refresh is requested, so a refresh
                    // triggered by this flag sees receiving already on.
                    IsReFreshSourceList = true;//当开始接单后要刷新餐厅订单过滤统计列表
                }
                else
                {
                    SystemParamTool.SetValue("IsReceivedDeskOrder", "N");                   
                }
            }
        }

        /// <summary>
        /// 是否刷新外卖（桌台）这边来源渠道订单统计列表；用于开始接单或停止接单时立即刷新
        /// </summary>
        public bool IsReFreshSourceList
        {
            get
            {
                return SystemParamTool.GetValue("IsReFreshSourceList", "Y").Equals("Y");
            }
            set
            {
                if (value)
                {
                    SystemParamTool.SetValue("IsReFreshSourceList", "Y");                   
                    SystemParamTool.UpdateAll("IsReFreshSourceList", "Y");
                }
                else
                {
                    SystemParamTool.SetValue("IsReFreshSourceList", "N");                   
                }
            }
        }


        /// <summary>
        /// 是否刷新所有订单列表
        /// </summary>
        public bool IsReFreshStatusPanelList
        {
            get
            {
                return SystemParamTool.GetValue("IsReFreshStatusPanelList", "Y").Equals("Y");
            }
            set
            {
                if (value)
                {
                    SystemParamTool.SetValue("IsReFreshStatusPanelList", "Y");                   
                    SystemParamTool.UpdateAll("IsReFreshStatusPanelList", "Y");
                }
                else
                {
                    SystemParamTool.SetValue("IsReFreshStatusPanelList", "N");                   
                }
            }
        }

        /// <summary>
        /// 是否刷新下载模块，当在下载前端下载文件的时候，要设定此标识
        /// </summary>
        public bool IsReFreshdown
        {
            get
            {
                return SystemParamTool.GetValue("IsReFreshdown", "Y").Equals("Y");
            }
            set
            {
                if (value)
                {
                    SystemParamTool.SetValue("IsReFreshdown", "Y");

                    // IsLocalServer is read through SQLiteSystemParamTool rather than
                    // SystemParamTool, and UpdateAll runs only when that value is exactly "Y".
                    if (SQLiteSystemParamTool.GetValue("IsLocalServer", "N").Equals("Y"))//更新本地服务器的更新模块
                    {
                        SystemParamTool.UpdateAll("IsReFreshdown", "Y");
                    }
                }
                else
                {
                    SystemParamTool.SetValue("IsReFreshdown", "N");
                }
            }
        }

        /// <summary>
        /// 是否刷新参数模块，当在设置系统设置的时候，要设定此标识
        /// </summary>
        public bool IsReFreshparm
        {
            get
            {
                // Unlike the other flags, this one defaults to "N", so a parameter refresh happens
                // only after it has been set to true.
                return SystemParamTool.GetValue("IsReFreshparm", "N").Equals("Y");
            }
            set
            {
                if (value)
                {
                    SystemParamTool.SetValue("IsReFreshparm", "Y");                   
                    SystemParamTool.UpdateAll("IsReFreshparm", "Y");
                }
                else
                {
                    SystemParamTool.SetValue("IsReFreshparm", "N");                    
                }
            }
        }

        /// <summary>
        /// Created along with the instance and never reassigned, so every caller gets the same
        /// object.
        /// </summary>
        private SmartPosPro.LocalDAL.Tipcount.TakeawayTipcount m_Takeaway = new SmartPosPro.LocalDAL.Tipcount.TakeawayTipcount();
        public SmartPosPro.LocalDAL.Tipcount.TakeawayTipcount Takeaway
        {          
            get { return m_Takeaway; }
        }

        private SmartPosPro.LocalDAL.Tipcount.ExceptionTipcount m_Exception = new SmartPosPro.LocalDAL.Tipcount.ExceptionTipcount();
        public SmartPosPro.LocalDAL.Tipcount.ExceptionTipcount WctException
        {
            get { return m_Exception; }
        }

        /// <summary>
        /// 是否接收，微餐道外卖；在网络异常恢复正常，接单时需要只读一次，而不是轮询
        /// </summary>
        public bool IsReceivedOrder_Candao
        {
            get
            {
                return SystemParamTool.GetValue("IsReceivedOrder_Candao", "Y").Equals("Y");
            }
            set
            {
                if (value)
                {
                    // Unlike the desk-order flag, this setter never calls UpdateAll, and its
                    // getter does not check m_isRefreshOrder.
                    SystemParamTool.SetValue("IsReceivedOrder_Candao", "Y");                    
                }
                else
                {
                    SystemParamTool.SetValue("IsReceivedOrder_Candao", "N");                 
                }
            }
        }

        /// <summary>
        /// 是否刷新微餐道外卖订单统计列表；用于开始接单或停止接单时立即刷新
        /// </summary>
        public bool IsReFreshSourceList_Candao
        {
            get
            {
                return SystemParamTool.GetValue("IsReFreshSourceList_Candao", "Y").Equals("Y");
            }
            set
            {
                if (value)
                {
                    SystemParamTool.SetValue("IsReFreshSourceList_Candao", "Y");                 
                }
                else
                {
                    SystemParamTool.SetValue("IsReFreshSourceList_Candao", "N");                    
                }
            }
        }


        /// <summary>
        /// 刷新外卖（微餐道）这边来源渠道订单统计列表；用于接单发送时刷新
        /// </summary>
        public int ReFreshSourceListCount_Candao
        {
            // A missing key gives "0"; a stored value that is not an integer string makes
            // int.Parse throw.
            get { return int.Parse(SystemParamTool.GetValue("ReFreshSourceListCount_Candao", "0")); }
            // Every assignment, even of an unchanged count, also sets IsReFreshSourceList_Candao
            // to true, so each store requests a list refresh.
            set { SystemParamTool.SetValue("ReFreshSourceListCount_Candao", value.ToString()); IsReFreshSourceList_Candao = true; }
        }

        #region private 
        /// <summary>
        /// Returns 0 when the file is missing, empty, or its trimmed text fails the IsNumeric
        /// check; for example a file holding "12" followed by spaces gives 12.
        /// </summary>
        private int GetAutoReceiveValue()
        {
            string path = SysConfig.CachePath + "\\autoReceice.txt";
            int autoCount = 0;
            if (System.IO.File.Exists(path))
            {
                string str = Microsoft.Common.IO.ReadStrFromFile(path);

                if (!string.IsNullOrEmpty(str))
                {
                    if (Microsoft.Common.NumericTool.IsNumeric(str.Trim(), false))
                    {
                        autoCount = int.Parse(str.Trim());
                    }
                }
            }
            return autoCount;
        }
        #endregion
        /// <summary>
        /// Any null in the EasyConfig chain falls back to "1", which leaves desk-order reads
        /// enabled; only the exact string "1" enables them.
        /// </summary>
        private bool m_isRefreshOrder = (EasyConfigCy.Instance?.Config?.environmentConfig?.IsRefreshOrder ?? "1") == "1";
    }
}
