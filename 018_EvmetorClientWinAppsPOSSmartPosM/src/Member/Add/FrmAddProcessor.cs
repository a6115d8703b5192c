/*
 * Drives a member add or edit form: the constructor binds the form and creates the bean and member
 * proxy, Select looks up one member by the bean's tenant and the form's member id, and Save hands
 * the work to one of two form panels depending on the form's action. The loading message is hidden
 * on both the normal and the exception path before any error is shown.
 */
using System;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add
{
    /// <summary>
    /// 新增功能的处理器
    /// </summary>
    public class FrmAddProcessor : FrmBaseProcessor<FrmAdd, FrmAddBean, MemberProxy>
    {
        #region 构造函数

        public FrmAddProcessor(FrmAdd _face)
        {
            Face = _face;

            Bean = new FrmAddBean();
            Proxy = new MemberProxy();
        }

        #endregion

        #region 初始化

        public void Select()
        {
            //准备数据
            MemberQuery la_apply = new MemberQuery();
            la_apply.TenantId = Bean.TenantId;
            // The member id is read from the form's data, so Face.Data must be set before Select
            // runs.
            la_apply.MemberId = Face.Data.MemberId;
            //获取数据
            SysUIAssistor.ShowMessage(Face, "正在加载数据，请稍候.............", 200, 0, true);
            SQLResult<MemberData> la_result = null;
            try
            {
                //获取数据
                la_result = Proxy.SelectById(la_apply);
                //隐藏转圈进度条（不管是否获取数据成功与否都应该先将进度条隐藏）
                SysUIAssistor.HideMessage(Face, true);
                //数据获取成功，准备开始加载数据
                if (string.IsNullOrEmpty(la_result.ErrMessage))
                {
                    // An empty error message on the result counts as success, and only then is the
                    // returned data displayed.
                    ShowData(la_result.Data);
                }
                //数据获取失败
                else
                {
                    SysUIAssistor.ShowErrorMessage(Face, la_result.ErrMessage, null);
                }
            }
            catch (Exception ex)
            {
                //隐藏转圈进度条（不管是否获取数据成功与否都应该先将进度条隐藏）
                SysUIAssistor.HideMessage(Face, true);
                SysUIAssistor.ShowErrorMessage(Face, ex.Message, null);
                return;
            }
        }

        public void ShowData(MemberData _data)
        {
            // Stored before display so the bean holds the same record that the base info panel
            // shows.
            Bean.SourceData = _data;
            Face.baseInfo.ShowData(_data);
        }

        public void SetEnabled(bool _isDisableAll)
        {

        }

        #endregion

        #region 保存功能

        public void Save()
        {
            SQLResult<MemberData> la_result = new SQLResult<MemberData>();
            try
            {
                // Only the exact string "add" saves through the base info panel; any other action,
                // including null, saves through the edit panel.
                if (Face.Action == "add")
                {
                    Face.baseInfo.Save();

                }
                else
                {
                    Face.edit.Save();
                }

            }
            catch (Exception ex)
            {
                // Exceptions from either panel's Save end here, with the empty result passed along
                // to the error display.
                SysUIAssistor.ShowErrorMessage(Face, ex.Message, la_result);
            }
        }


        #endregion

    }
}
