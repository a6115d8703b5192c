/*
 * Loads the sell-off records for the screen and puts the result in the form's bean. A load runs
 * SelectInit, then InitData, then Select, then ShowData. Select calls SellOffProxy with an empty
 * query and shows a busy message around the call, hiding it on both success and exception.
 * ShowData merges the records with the branch's items whose isdisabled is '1', filters them, and
 * asks the view to refresh its cart. Errors are logged and shown in a message box instead of being
 * thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index
{
    /// <summary>
    /// 估清检索
    /// 保存界面状态、检索数据、根据UI驱动程序分发任务、通讯交互
    /// </summary>
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, SellOffProxy>
    {
        /// <summary>
        /// Bean is created once here, so FrmMain.Bean returns the same object for the whole life of
        /// the form.
        /// </summary>
        public FrmMainProcessor(FrmMain _face)
        {
            this.Face = _face;
            this.Bean = new FrmMainBean();
            this.Proxy = new SellOffProxy();
        }

        /// <summary>
        /// 首次进入界面时调用
        /// </summary>
        public void SelectInit()
        {
            InitData(null);
        }

        public void InitData(SQLResult<Dictionary<String, Object>> _result)
        {
            //查询数据
            Select();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public void Select()
        {
            //保存界面状态
            SaveViewState();

            //验证检索条件
            if (!ValidateParameters())
            {
                return;
            }

            //获取查询条件
            SellOffQuery _query = GetParameters();

            //显示忙
            SysUIAssistor.ShowMessage(Face, true);

            // Declared outside the try so the check after it can read it; it stays null when
            // Proxy.Select throws, and that skips LoadViewState.
            SQLResult<List<SellOffData>> _result = null;
            try
            {
                //服务  
                _result = Proxy.Select(_query);

                //隐藏忙
                SysUIAssistor.HideMessage(Face, true);

                // A null or empty ErrMessage counts as success.
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    ShowData(_result.Data);
                }
                else
                {
                    // The "->1" tag marks an error reported by the service; "->2" below marks an
                    // exception thrown during the call or while showing data.
                    GLog.Instance.WriteLog(string.Format("FrmMainProcessor->1:[{0}]", _result.ErrMessage), GLogEnum.Error);

                    MessageBox.Show("FrmMainProcessor->1:" + _result.ErrMessage, "系统错误",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                //隐藏忙
                SysUIAssistor.HideMessage(Face, true);

                GLog.Instance.WriteLog(string.Format("FrmMainProcessor->2:[{0}]", ex.Message), GLogEnum.Error);

                MessageBox.Show("FrmMainProcessor->2:" + ex.Message, "系统错误", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }


            // LoadViewState runs only when the call returned and ErrMessage is exactly null.
            if (_result != null && _result.ErrMessage == null)
            {
                //更新界面状态
                LoadViewState();
            }
        }

        public void ShowData(List<SellOffData> _list)
        {
            // Asks for the tenant's items with child items and properties attached, limited by a
            // raw where clause to the operator's branch and isdisabled='1'.
            ItemQuery _query = new ItemQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.IsAttachChildItem = "1";
            _query.IsAttachProperty = "1";
            // Single quotes in the branch id are doubled, so the value stays inside its SQL string
            // literal.
            _query.Where = string.Format("a.branchid='{0}' and a.isdisabled='1'", Convert.ToString((object)SysEnvironment.LoginData.OperatorData.BranchId).Replace("'", "''"));
            var result = new ItemProxy().Select(_query);

            // Drops records without an item name; i-- makes the loop look again at the element
            // that moved into slot i. With names ["", "", "A"], i=0 removes one → ["", "A"], i
            // returns to 0 and removes again → ["A"], then "A" is kept.
            for (var i = 0; i < _list.Count; i++)
            {
                if (string.IsNullOrEmpty(_list[i].ItemName))
                {
                    _list.RemoveAt(i);
                    i--;
                }
            }

            // For each item from the query, every record with the same ItemId and TenantId is
            // removed and one new record is added from the item with RemainQuantity 0, so each
            // such item appears once in the list.
            result.Data.ForEach(item =>
            {
                _list.RemoveAll(s =>
                {
                    return s.ItemId.Equals(item.ItemId) && s.TenantId.Equals(item.TenantId);
                });
                _list.Add(new SellOffData()
                {
                    ItemId = item.ItemId,
                    ItemName = item.ItemName,
                    BranchId = item.BranchId,
                    BranchCode = item.BranchCode,
                    IsDisabled = item.IsDisabled,
                    CreateTime = item.CreateTime,
                    TenantId = item.TenantId,
                    TenantCode = item.TenantCode,
                    TenantName = item.TenantName,
                    RemainQuantity = 0,
                    UpdateTime = item.UpdateTime
                });
            });

            // Only records whose IsDisabled is not "1" reach the bean, and that includes any
            // record added in the merge above.
            Bean.SellOffList = _list.FindAll((f => f.IsDisabled != "1"));
            // The view reads Bean.SellOffList, so the bean must be assigned before this refresh.
            Face.chooseView.RefreshCart();
        }

        /// <summary>
        /// 保存界面状态
        /// </summary>
        public void SaveViewState()
        {
        }

        /// <summary>
        /// 更新界面状态
        /// </summary>
        public void LoadViewState()
        {
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        public SellOffQuery GetParameters()
        {
            return new SellOffQuery();
        }

        /// <summary>
        /// 验证检索条件
        /// </summary>
        /// <returns></returns>
        public bool ValidateParameters()
        {
            return true;
        }
    }
}
