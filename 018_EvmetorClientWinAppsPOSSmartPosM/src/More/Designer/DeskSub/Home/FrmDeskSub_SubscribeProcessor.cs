/*
 * Holds the data the reservation form shares, and the processor that starts its first load. The
 * form builds the processor in its constructor and reads Bean through it; SublistReFresh uses
 * Bean.DeskSubState as its state filter. When the form is shown, SelectInit loads the areas, then
 * the tables, and then marks the form as inited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home {
    /// 数据绑定数据处理逻辑
    /// <summary>
    /// 预定的数据
    /// </summary>
    public class FrmDeskSub_SubscribeBean : FrmBaseBean {

        /// <summary>
        /// 桌位的状态
        /// </summary>
        private DeskSubState m_deskSubState;
        /// <summary>
        /// 桌位的数据
        /// </summary>
        private DeskData m_deskData;

        private readonly DeskProxy m_deskProxy = new DeskProxy();

        public FrmDeskSub_SubscribeBean() {
        }

        public DeskData DeskData {
            get { return this.m_deskData; }
            set { this.m_deskData = value; }
        }
        /// <summary>
        /// 桌位预订的状态
        /// </summary>
        public DeskSubState DeskSubState {
            get { return this.m_deskSubState; }
            set { this.m_deskSubState = value; }
        }
    }

    /// <summary>
    /// FrmDeskSub_Subscribe处理
    /// </summary>
    public class FrmDeskSub_SubscribeProcessor : FrmBaseProcessor<FrmDeskSub_Subscribe, FrmDeskSub_SubscribeBean, Object> {
        /// <summary>
        /// Proxy stays null; all loading goes through the form's own methods.
        /// </summary>
        public FrmDeskSub_SubscribeProcessor(FrmDeskSub_Subscribe _face) {
            this.Face = _face;
            this.Bean = new FrmDeskSub_SubscribeBean();
            this.Proxy = null;
        }
        /// <summary>
        /// 查询方式
        /// </summary>
        public void SelectInit() {
            // InitData does not read its argument, so null is passed.
            InitData(null);
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="_result"></param>
        public void InitData(SQLResult<Dictionary<String, object>> _result) {
            // Areas are loaded before tables, both through the form's DeskList.
            var _face = this.Face;
            //加载区域
            _face.LoadAreas();
            //加载桌位
            _face.LoadDeskList();
            // Set only after both loads return; if either throws, IsInited stays false.
            _face.IsInited = true;
        }
    }
}
