/*
 * Sends sell-off changes for items to the server and reports the outcome in SQLResult: remaining
 * quantity, clearance end date, estimated quantity, cancellation and stop-sale. Each list method
 * maps the incoming SellOffData to ItemExceptSaleQtySetting entries carrying ItemId plus at most
 * one other field. It places them under a settings array in a JObject prepared by
 * RequestService.SetApiRequst and posts it through SysHttpHelper.Post. The reply goes to
 * ToResponseCode, which treats Code "0" as success, and only then does the method return the list
 * it was given as Data. Transport errors, server refusals and exceptions all end up in ErrMessage,
 * with Data left null.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.SellOff
{
    public class SellOffService
    {
        #region 查询（服务器模式）

        /// <summary>
        /// 查询（用于刷新界面：如会员查询服务）
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<SellOffData> SelectById(SellOffQuery _sellOffQuery)
        {
            Microsoft.Common.SQLResult<SellOffData> _result = new Microsoft.Common.SQLResult<SellOffData>();
            _result.ErrMessage = "【实时】获取服务器数据未实现！";

            try
            {
                SellOffData _sellOffData = new SellOffData();

                _result.Data = _sellOffData;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from MemberService.SelectById():" + ex.Message;
            }

            return _result;
        }

        #endregion
        #region 更新（服务器模式）

        /// <summary>
        /// 更新（根据销售数量）
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantit"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<SellOffData> UpdateQuantityBySaleQuantity(ItemData _itemData, int _sellQuantit)
        {
            Microsoft.Common.SQLResult<SellOffData> _result = new Microsoft.Common.SQLResult<SellOffData>();
            _result.ErrMessage = "更新服务器数据未实现！";

            try
            {
                // Uses the same endpoint as PreSaleVolume, but sends a different request body
                // built by ReqStopSaleItemSerivce.
                string apiUrl = SysConfig.API_RESETITEMEXCEPTSALEQTY;

                //设置请求Request
                Newtonsoft.Json.Linq.JObject req = ReqStopSaleItemSerivce( _itemData);

                // The body holds a one-element ItemIds array containing this item's id, plus the
                // shared request fields.
                var serverRst = SysHttpHelper.Post(apiUrl, req.ToString());

                // Only the transport text message is checked here; a set Error object without a
                // message is caught by ToResponseCode instead.
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }
                var respond = ToResponseCode(serverRst);
                // Either condition means failure. Code "0" yields Data true with no message; any
                // other code yields Data false with the server's message; a parse exception yields
                // a message with Data false.
                if (!(string.IsNullOrEmpty(respond.ErrMessage)) || !(respond.Data))
                {
                    _result.ErrMessage = respond.ErrMessage;
                    return _result;
                }
                // Success is signalled by clearing the preset message, so callers should test
                // ErrMessage for null or empty rather than rely on Data alone.
                _result.ErrMessage = null;

                // The returned object is a fresh, empty SellOffData; nothing from the item or the
                // server reply is copied into it.
                SellOffData _sellOffData = new SellOffData();

                _result.Data = _sellOffData;
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from ItemService.UpdateQuantityBySaleQuantity():" + ex.Message;
            }

            return _result;
        }

        #region 提前下架

        /// <summary>
        /// 更新(提前下架)停售剩余数量
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<SellOffData>> PreSaleVolume(List<SellOffData> _data)
        {
            Microsoft.Common.SQLResult<List<SellOffData>> _result = new Microsoft.Common.SQLResult<List<SellOffData>>();
            try
            {
                // SetApiRequst runs before settings is assigned, so the settings key is the last
                // one written.
                var req = new Newtonsoft.Json.Linq.JObject();
                //设置请求Request
                RequestService.SetApiRequst(req);
                List<ItemExceptSaleQtySetting> _list = new List<ItemExceptSaleQtySetting>();
                // A null list throws here and is reported by the catch block; an empty list sends
                // an empty settings array to the server.
                _data.ForEach(x =>
                {
                    ItemExceptSaleQtySetting _exceptSaleQtySetting = new ItemExceptSaleQtySetting();
                    _exceptSaleQtySetting.ItemId = x.ItemId;
                    // The item's RemainQuantity is sent as NewQty, the new remaining quantity for
                    // the item.
                    _exceptSaleQtySetting.NewQty = x.RemainQuantity;
                    _list.Add(_exceptSaleQtySetting);
                });
                // The settings list is serialized to text and parsed back into a JArray so it can
                // be placed inside the JObject request.
                req["settings"] = Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(_list));

                var serverRst = SysHttpHelper.Post(SysConfig.API_RESETITEMEXCEPTSALEQTY, req.ToString());
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }
                var respond = ToResponseCode(serverRst);
                if (!(string.IsNullOrEmpty(respond.ErrMessage)) || !(respond.Data))
                {
                    _result.ErrMessage = respond.ErrMessage;
                    return _result;
                }
                // On success the caller's own list is returned unchanged; no value from the server
                // reply is merged into it.
                _result.Data = _data;
            }
            catch (Exception ex)
            {

                _result.ErrMessage = "error from SellOffService.PreSaleVolume():" + ex.Message;
            }
            return _result;
        }

        #endregion

        #region 预估清货

        /// <summary>
        /// 更新(预估清货)货品清货截止日期
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_endDate">yyyy-MM-dd</param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<SellOffData>> EstimateClearly(List<SellOffData> _data, string _endDate)
        {
            Microsoft.Common.SQLResult<List<SellOffData>> _result = new Microsoft.Common.SQLResult<List<SellOffData>>();
            try
            {
                var req = new Newtonsoft.Json.Linq.JObject();
                //设置请求Request
                RequestService.SetApiRequst(req);
                List<ItemExceptSaleQtySetting> _list = new List<ItemExceptSaleQtySetting>();
                _data.ForEach(x =>
                {
                    ItemExceptSaleQtySetting _exceptSaleQtySetting = new ItemExceptSaleQtySetting();
                    _exceptSaleQtySetting.ItemId = x.ItemId;
                    // Every item gets the same end date string, passed through as given; the
                    // expected yyyy-MM-dd format is not checked here.
                    _exceptSaleQtySetting.EndDate = _endDate;
                    _list.Add(_exceptSaleQtySetting);
                });
                // Each entry carries only ItemId and EndDate; other setting fields are left at
                // their defaults.
                req["settings"] = Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(_list));

                var serverRst = SysHttpHelper.Post(SysConfig.API_ESTIMATECLEARITEM, req.ToString());
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }
                var respond = ToResponseCode(serverRst);
                if (!(string.IsNullOrEmpty(respond.ErrMessage)) || !(respond.Data))
                {
                    _result.ErrMessage = respond.ErrMessage;
                    return _result;
                }
                // Returns the input list as-is once the server accepts the clearance dates.
                _result.Data = _data;
            }
            catch (Exception ex)
            {

                _result.ErrMessage = "error from SellOffService.CancelClearItem():" + ex.Message;
            }
            return _result;
        }

        #endregion

        #region 预估清货(根据数量)

        /// <summary>
        /// 更新(预估清货数量)货品预估数量、当前数量
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<SellOffData>> EstimateClearItemForQty(List<SellOffData> _data)
        {
            Microsoft.Common.SQLResult<List<SellOffData>> _result = new Microsoft.Common.SQLResult<List<SellOffData>>();
            try
            {
                var req = new Newtonsoft.Json.Linq.JObject();
                //设置请求Request
                RequestService.SetApiRequst(req);
                List<ItemExceptSaleQtySetting> _list = new List<ItemExceptSaleQtySetting>();
                _data.ForEach(x =>
                {
                    ItemExceptSaleQtySetting _exceptSaleQtySetting = new ItemExceptSaleQtySetting();
                    _exceptSaleQtySetting.ItemId = x.ItemId;
                    // RemainQuantity is sent as CurrentQty here, whereas PreSaleVolume sends the
                    // same value as NewQty.
                    _exceptSaleQtySetting.CurrentQty = x.RemainQuantity;
                    _list.Add(_exceptSaleQtySetting);
                });
                req["settings"] = Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(_list));

                var serverRst = SysHttpHelper.Post(SysConfig.API_ESTIMATECLEARITEMFORQTY, req.ToString());
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }
                // Same success rule as the other list methods: no message and Data true from
                // ToResponseCode.
                var respond = ToResponseCode(serverRst);
                if (!(string.IsNullOrEmpty(respond.ErrMessage)) || !(respond.Data))
                {
                    _result.ErrMessage = respond.ErrMessage;
                    return _result;
                }
                _result.Data = _data;
            }
            catch (Exception ex)
            {
                // Only this method writes to the log: the full serialized input list and the
                // exception text are logged as an error before the shorter message is returned.
                GLog.Instance.WriteLog(String.Format("SellOffService.EstimateClearItemForQty失败,数据：{0},错误:[{1}]", Newtonsoft.Json.JsonConvert.SerializeObject(_data), ex.ToString()), GLogEnum.Error);
                _result.ErrMessage = "error from SellOffService.EstimateClearItemForQty():" + ex.Message;
            }
            return _result;
        }

        #endregion

        #region 取消清货

        /// <summary>
        /// 更新(取消清货)货品清货截止日期
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<SellOffData>>  CancelClearItem(List<SellOffData> _data) {
            Microsoft.Common.SQLResult<List<SellOffData>> _result = new Microsoft.Common.SQLResult<List<SellOffData>>();
            try
            {
                var req = new Newtonsoft.Json.Linq.JObject();
                //设置请求Request
                RequestService.SetApiRequst(req);
                List<ItemExceptSaleQtySetting> _list = new List<ItemExceptSaleQtySetting>();
                _data.ForEach(x =>
                {
                    ItemExceptSaleQtySetting _exceptSaleQtySetting = new ItemExceptSaleQtySetting();
                    _exceptSaleQtySetting.ItemId = x.ItemId;
                    // Cancelling sends only the item ids; no quantity or date is set on the
                    // entries.
                    _list.Add(_exceptSaleQtySetting);
                });
                req["settings"] = Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(_list));

                // The request is posted to the dedicated cancel-clearance endpoint.
                var serverRst = SysHttpHelper.Post(SysConfig.API_CANCELCLEARITEM, req.ToString());
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }
                var respond = ToResponseCode(serverRst);
                if (!(string.IsNullOrEmpty(respond.ErrMessage)) || !(respond.Data))
                {
                    _result.ErrMessage = respond.ErrMessage;
                    return _result;
                }
                // Success returns the caller's list so the caller can update its display from the
                // same objects.
                _result.Data = _data;
            }
            catch (Exception ex)
            {

                _result.ErrMessage = "error from SellOffService.CancelClearItem():" + ex.Message;
            }
            return _result;
        }

        #endregion

        #region 预估清货

        /// <summary>
        /// 更新(预估清货)货品清货截止日期
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public Microsoft.Common.SQLResult<List<SellOffData>> StopSale(List<SellOffData> _data)
        {
            Microsoft.Common.SQLResult<List<SellOffData>> _result = new Microsoft.Common.SQLResult<List<SellOffData>>();
            try
            {
                var req = new Newtonsoft.Json.Linq.JObject();
                //设置请求Request
                RequestService.SetApiRequst(req);
                List<ItemExceptSaleQtySetting> _list = new List<ItemExceptSaleQtySetting>();
                _data.ForEach(x =>
                {
                    ItemExceptSaleQtySetting _exceptSaleQtySetting = new ItemExceptSaleQtySetting();
                    // Each entry carries only ItemId.
                    _exceptSaleQtySetting.ItemId = x.ItemId;                    
                    _list.Add(_exceptSaleQtySetting);
                });
                req["settings"] = Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(_list));

                var serverRst = SysHttpHelper.Post(SysConfig.API_ESTIMATECLEARITEM, req.ToString());
                if (!(string.IsNullOrEmpty(serverRst.ErrorMessage)))
                {
                    _result.ErrMessage = serverRst.ErrorMessage;
                    return _result;
                }
                var respond = ToResponseCode(serverRst);
                if (!(string.IsNullOrEmpty(respond.ErrMessage)) || !(respond.Data))
                {
                    _result.ErrMessage = respond.ErrMessage;
                    return _result;
                }
                // As in the other list methods, Data is set only after ToResponseCode reports Code
                // "0".
                _result.Data = _data;
            }
            catch (Exception ex)
            {

                _result.ErrMessage = "error from SellOffService.StopSale():" + ex.Message;
            }
            return _result;
        }

        #endregion

        #endregion

        #region 局部方法

        /// <summary>
        /// 停售商品本地请求
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        private Newtonsoft.Json.Linq.JObject ReqStopSaleItemSerivce(ItemData _data)
        {
            // ItemIds is set before SetApiRequst adds the shared request fields to the same
            // object.
            Newtonsoft.Json.Linq.JObject _data1 = new Newtonsoft.Json.Linq.JObject()
            {
                ["ItemIds"] = new Newtonsoft.Json.Linq.JArray() { _data.ItemId },//商品Id
            };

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
                // A set Error object returns at once, with Data false and that error's message.
                if (_result.Error != null)
                {
                    res.ErrMessage = _result.Error.Message; return res;
                }
                var resultArray = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(_result.Data);
                // Success is Code "0"; any other code copies the server's Message, and a missing
                // Code throws into the catch block.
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
                // Any parsing or field-access exception is reported by its message alone, with
                // Data left false.
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        #endregion
    }
}
