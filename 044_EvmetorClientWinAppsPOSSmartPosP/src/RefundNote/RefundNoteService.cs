/*
 * Reads and saves online refund notes through the server API. GetRefundNotes builds a JObject,
 * lets RequestService.SetApiRequst add the shared request fields, then adds tenant, branch and
 * value type. It posts the request and deserializes ObjectData into a list when Code is "1".
 * UpdateRefundNotes wraps the notes in a RefundNotes array through ReqUpdateRefundNotes and posts
 * them. ToResponseCode then turns the reply into a bool and counts Code "0" as success. Errors are
 * reported in ErrMessage instead of being thrown.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Refund;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.RefundNote
{
    public class RefundNoteService
    {
        #region 构造函数

        public RefundNoteService()
        { }

        #endregion

        /// <summary>
        /// 获取在线退单
        /// </summary>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public SQLResult<List<RefundNoteData>> GetRefundNotes( long tenantId, long branchId,int type)
        {
            SQLResult<List<RefundNoteData>> result = new SQLResult<List<RefundNoteData>>();
            string apiUrl = SysConfig.API_GETREFUNDNOTES;
            try
            {
                // SetApiRequst runs first, so the three keys assigned next replace any entries of
                // the same name it may have added.
                var req = new JObject();
                //设置请求Request
                RequestService.SetApiRequst(req);
                req["TenantId"] = tenantId;
                req["BranchId"] = branchId;
                // The type argument is sent under the ValueType key.
                req["ValueType"] = type;

                var serverRst = SysHttpHelper.Post(apiUrl, req.ToString());

                // Error can be set while ErrorMessage is empty. In that case the message is taken
                // from Error.
                if (!(String.IsNullOrEmpty(serverRst.ErrorMessage))||serverRst.Error!=null)
                {
                    result.ErrMessage = String.IsNullOrEmpty(serverRst.ErrorMessage) ? serverRst.Error.Message : serverRst.ErrorMessage;
                    return result;
                }

                JObject message = JObject.Parse(serverRst.Data);
                // Only Code "1" fills Data; any other code falls through to the final return with
                // Data null and ErrMessage empty.
                if (message["Code"].ToString()=="1")
                {
                    result.Data = JsonConvert.DeserializeObject<List<RefundNoteData>>(message["ObjectData"].ToString());
                    // The server message is copied even on success, so a non-empty ErrMessage from
                    // this method does not by itself mean failure; check Data as well.
                    result.ErrMessage = message["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The exception path returns an empty list, not null, together with the exception
                // message.
                result.Data = new List<RefundNoteData>();//代表无任何数据
                result.ErrMessage = ex.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 更新在线退单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateRefundNotes(List<RefundNoteData> data)
        {
            Microsoft.Common.SQLResult<bool> _result = new Microsoft.Common.SQLResult<bool>();
            try
            {
                Newtonsoft.Json.Linq.JObject req = ReqUpdateRefundNotes(data);

                var serverRst = Evmetor.Client.WinApps.POS.Common.SysHttpHelper.Post(Evmetor.Client.WinApps.POS.Common.SysConfig.API_SAVEREFUNDNOTE, req.ToString());
                // Only the text message is checked here; a set Error object is handled inside
                // ToResponseCode.
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }

                // The whole result is replaced by the converted reply, so Data and ErrMessage both
                // come from ToResponseCode.
                _result = ToResponseCode(serverRst);
            }
            catch (Exception ex)
            {
                // Data is set to false explicitly so the caller gets a definite failure value
                // alongside the message.
                _result.ErrMessage = "error from RefundNoteService.UpdateRefundNotes():" + ex.Message;
                _result.Data = false;
            }

            return _result;
        }

        #region 局部方法

        /// <summary>
        /// 更新在线退单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private Newtonsoft.Json.Linq.JObject ReqUpdateRefundNotes(List<RefundNoteData> data)
        {
            // The notes are serialized with JArray.FromObject; any serialization failure
            // propagates to the catch in UpdateRefundNotes.
            Newtonsoft.Json.Linq.JObject _data1 = new Newtonsoft.Json.Linq.JObject()
            {
                ["RefundNotes"] = Newtonsoft.Json.Linq.JArray.FromObject(data),
            };

            // Shared request fields are added after RefundNotes, onto the same object that is
            // returned.
            RequestService.SetApiRequst(_data1);

            return _data1;
        }

        /// <summary>
        /// 转换返回响应
        /// </summary>
        /// <param name="_result"></param>
        /// <returns></returns>
        private Microsoft.Common.SQLResult<bool> ToResponseCode(Microsoft.Common.HttpResult _result)
        {
            Microsoft.Common.SQLResult<bool> res = new Microsoft.Common.SQLResult<bool>();

            try
            {
                // A set Error object short-circuits before parsing, leaving Data false.
                if (_result.Error != null)
                {
                    res.ErrMessage = _result.Error.Message;
                    return res; ;
                }
                var resultArray = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(_result.Data);
                // Success here is Code "0". For example, a reply with Code "0" gives Data true and
                // no message, while Code "2" gives Data false plus the server's Message.
                if (resultArray["Code"].ToString().Equals("0"))
                {
                    res.Data = true;
                }
                else
                {
                    res.Data = false;
                    res.ErrMessage = resultArray["Message"].ToString();
                }

            }
            catch (Exception ex)
            {
                // Parsing failures leave Data false and report only the exception message.
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        #endregion
    }
}
