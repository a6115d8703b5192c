using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift
{
    /// <summary>
    /// Holds the sale order shown on the shift-handover form; the processor creates it empty.
    /// </summary>
    public class FrmMainBean : FrmBaseBean
    {
        private SaleOrderData m_orderData;
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMainBean()
        {
        }

        public SaleOrderData OrderData
        {
            get
            {
                return m_orderData;
            }
            set
            {
                m_orderData = value;
            }
        }

        #endregion
    }


    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, object>
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMainProcessor(FrmMain _face)
        {
            Face = _face;
            Bean = new FrmMainBean();
            // This processor runs without a proxy.
            Proxy = null;
        }

        #endregion

        //第一步：页面加载数据。

        #region  数据处理

        /// <summary>
        /// 查询初始化
        /// </summary>
        public void SelectInit()
        {
            // InitData queries the reports itself, so passing a null result is accepted.
            InitData(null);
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        /// <param name="_result">查询信息</param>
        public void InitData(SQLResult<Dictionary<string, object>> _result)
        {
            // The on-screen reports show the sales of the header's range (the shift) before handover.
            Face.ShowReports();
            Face.IsInited = true;
        }

        #endregion
    }
}
