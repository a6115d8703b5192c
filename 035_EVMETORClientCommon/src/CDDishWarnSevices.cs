/*
 * Pushes dish limit and sold-out states from the local selrofen_u_dish_warn table to an HTTP
 * endpoint for one online shop, and records what was pushed in selrofen_u_dish_warn_cd.
 * CheckOpenCDTakeOut reads the enable flag from HidePara.ini and sets OnlineShopId and channelList
 * from the branch's online shop. GetBindDish fills DishCash with the local-to-online dish bindings
 * for that shop. CDDishWarnDo first calls CancelAllDisnWarn to re-post the previous day's recorded
 * rows with UpTag 1, then selects changed local rows, tags each with an UpTag, maps it through the
 * bindings into one payload and posts it. Local tables and the cd_warn_up_time parameter are
 * written only when the response contains "sucess", and both posting methods need OnlineShopId set
 * and a DishCash entry for it before they run.
 */
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// DishCash, keyed by online shop ID, and channelList are state shared by both posting methods
    /// and refreshed by the two setup methods.
    /// </summary>
    public class CDDishWarnSevices
    {
        /// <summary>
        /// Set by CheckOpenCDTakeOut to the first shop ID returned for the branch; used as the
        /// DishCash key and as StoreId in every payload.
        /// </summary>
        public string OnlineShopId;
        /// <summary>
        /// Chosen when the WSTest value in HidePara.ini is anything other than "true" in any letter
        /// case, including the call in which the file is first created.
        /// </summary>
        private string _urlTest = "http://203.0.113.10:8080/MiddleWareService/CdDishWarn";
        /// <summary>
        /// Chosen only when WSTest reads "true" in any letter case.
        /// </summary>
        private string _url = "http://oms.example:8080/MiddleWareService/CdDishWarn";
        /// <summary>
        /// 菜品绑定关系
        /// </summary>
        public ConcurrentDictionary<string, List<CDDishBindDish>> DishCash = new ConcurrentDictionary<string, List<CDDishBindDish>>();
        /// <summary>
        /// Reads and writes the cd_warn_up_time parameter that bounds which local changes
        /// CDDishWarnDo picks up.
        /// </summary>
        public ISysParameterService _parameterService = null;
        ITakeAwayDishService _takeAwayDishService = null;
        /// <summary>
        /// Local database holding selrofen_u_dish_warn and selrofen_u_dish_warn_cd; the engine is
        /// picked in the constructor and the same SQL text is sent to either.
        /// </summary>
        IDatabaseHelper _itemHelper = null;
        /// <summary>
        /// Rebuilt by CheckOpenCDTakeOut and assigned by reference as ChannelList in each upload
        /// payload.
        /// </summary>
        List<ChannelModel> channelList = new List<ChannelModel>();
        /// <summary>
        /// 构造器
        /// </summary>
        public CDDishWarnSevices()
        {
            _takeAwayDishService = ServiceProxy.Create<ITakeAwayDishService>(ClientConfig.Current.ServerAddress);
            // Client type "0" uses the local SQLite item file opened with the configured password;
            // any other value uses the PostgreSQL connection string.
            if (GlobalConfig.Current.ClientType == "0")
            {
                _itemHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _itemHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
            this._parameterService = ServiceProxy.Create<ISysParameterService>();
        }
        /// <summary>
        /// 获取绑定的菜品
        /// </summary>
        public void GetBindDish()
        {
            // Downloads the binding list for OnlineShopId and replaces that shop's entry in
            // DishCash; an empty response, or one that deserializes to null, leaves any existing
            // entry untouched.
            List<CDDishBindDish> result = null;
            string rel = _takeAwayDishService.GetBindDishData(this.OnlineShopId);
            if (!string.IsNullOrEmpty(rel))
            {
                result = JsonConvert.DeserializeObject<List<CDDishBindDish>>(rel);
            }
            if (result != null)
            {
                // The old list is removed before adding because TryAdd does not overwrite a key
                // that already exists.
                if (this.DishCash.Keys.Contains(this.OnlineShopId))
                {
                    List<CDDishBindDish> val = null;
                    this.DishCash.TryRemove(this.OnlineShopId, out val);
                    this.DishCash.TryAdd(this.OnlineShopId, result);
                }
                else
                {
                    this.DishCash.TryAdd(this.OnlineShopId, result);
                }
            }
        }

        /// <summary>
        /// 检查是否开启
        /// </summary>
        /// <returns></returns>
        public bool CheckOpenCDTakeOut()
        {
            // Returns true only when IsOpenCDDishWarn reads "true" in any letter case and an
            // online shop ID is set; any exception is logged and the method returns false.
            bool result = false;
            try
            {
                string isopenstr = "false";
                // A missing file is created with the flag "false" and this call treats the feature
                // as off; an existing file without the key also defaults to "false".
                if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "IsOpenCDDishWarn", "false", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    isopenstr = IniFileHelper.GetLocalSysParam("para", "IsOpenCDDishWarn", "false", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                // Keys are online shop IDs for the branch; each value lists channel codes for that
                // shop.
                Dictionary<string, List<string>> response = _takeAwayDishService.GetOnlineShopId(ClientConfig.Current.BranchNo);
                if (response == null)
                {
                    // A null response returns before OnlineShopId or channelList are touched.
                    return false;
                }
                // With no keys, OnlineShopId and channelList keep whatever an earlier call set, so
                // the result then depends on that earlier value.
                if (response.Keys.Count > 0)
                {
                    // Only the first key is used when the branch maps to several shops.
                    this.OnlineShopId = response.Keys.FirstOrDefault();
                    //绑定了门店ID
                    List<string> _channelList = new List<string>();
                    // The key was just read from this dictionary, so the lookup finds it and the
                    // pre-built list is replaced by the stored value.
                    response.TryGetValue(this.OnlineShopId, out _channelList);
                    channelList.Clear();
                    // An empty channel list falls back to the single channel "mt".
                    if (_channelList.Count == 0)
                    {
                        channelList.Add(new ChannelModel() { FromType = "mt" });
                    }
                    else
                    {
                        _channelList.ForEach(item =>
                        {
                            channelList.Add(new ChannelModel() { FromType = item });
                        });
                    }
                }
                if (isopenstr.ToUpper() == "TRUE" && !string.IsNullOrEmpty(this.OnlineShopId))
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            return result;
        }
        /// <summary>
        /// 取消本地所有到线上
        /// </summary>
        public void CancelAllDisnWarn()
        {
            try
            {
                // Selects cd rows stamped on the previous calendar day that are still flagged 'N';
                // run on day D it covers D-1 00:00:00 up to, but not including, D 00:00:00.
                string sql = @"select ch_dishno as Dishno,vch_spec as Spec,num_warn as NumWarn,num_sale as NumSale,ch_state as ChState From  selrofen_u_dish_warn_cd where dt_operdate>='{0}' and dt_operdate<'{1}' and ch_upflag='N'";
                DataTable currentUpWarnDt = this._itemHelper.ExecuteQueryAsDataTable(sql = string.Format(sql, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + " 00:00:00", DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00"), CommandType.Text);
                // A null table or zero rows ends the method with nothing posted or written.
                if (currentUpWarnDt != null)
                {
                    if (currentUpWarnDt.Rows.Count > 0)
                    {
                        List<CDDishWarnModel> currentUpDisWarnList = new List<CDDishWarnModel>();
                        // The DataTable becomes models by a JSON round trip: Newtonsoft writes
                        // each row as an object keyed by column name, so the SQL aliases must
                        // match the CDDishWarnModel property names.
                        currentUpDisWarnList = JsonConvert.DeserializeObject<List<CDDishWarnModel>>(JsonConvert.SerializeObject(currentUpWarnDt));
                        // The payload carries the shop ID, the channels from the last
                        // CheckOpenCDTakeOut and one product entry per bound row.
                        CDDishWarnUpload data = new CDDishWarnUpload();
                        data.StoreId = this.OnlineShopId;
                        data.Products = new List<ProductWarnModel>();
                        data.ChannelList = channelList;
                        List<CDDishWarnModel> UpDishWarnList = new List<CDDishWarnModel>();
                        currentUpDisWarnList.ForEach(item =>
                        {
                            // Every row here gets UpTag 1, which the payload expressions below
                            // turn into IsSoldOut false with Stock and MaxStock 10000.
                            item.UpTag = 1;
                            // A null spec becomes empty so the spec-less branch handles it and the
                            // later SQL compares it against coalesce(vch_spec,'').
                            if (item.Spec == null)
                                item.Spec = "";
                            if (string.IsNullOrEmpty(item.Spec))
                            {
                                List<CDDishBindDish> _bindList = new List<CDDishBindDish>();
                                // TryGetValue replaces the pre-built list; with no DishCash entry
                                // for OnlineShopId it yields null and FirstOrDefault throws, so
                                // the whole run ends in the catch below.
                                this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                                CDDishBindDish _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim());
                                if (_bind != null)
                                {
                                    // A binding without OnlineSpecId is sent as a product-level
                                    // stock entry; one with OnlineSpecId is sent as a single SKU
                                    // under that product.
                                    if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                    {
                                        // For UpTag 0 the entry carries Stock and MaxStock equal
                                        // to NumWarn and IsSoldOut false; for UpTag 1, 10000 and
                                        // false; for any other tag, such as 2, 0 and true.
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                            Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0)))
                                        });
                                    }
                                    else
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                        });
                                    }
                                }
                                else
                                {
                                    // On a miss the bindings are downloaded again and the lookup
                                    // retried once, so a dish bound online after the last refresh
                                    // is still found.
                                    GetBindDish();
                                    _bindList = new List<CDDishBindDish>();
                                    this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                                    _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim());
                                    if (_bind != null)
                                    {
                                        if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                        {
                                            data.Products.Add(new ProductWarnModel()
                                            {
                                                Pid = _bind.OnlineDishNo,
                                                Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                                MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                                IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                            });
                                        }
                                        else
                                        {
                                            data.Products.Add(new ProductWarnModel()
                                            {
                                                Pid = _bind.OnlineDishNo,
                                                Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                            });
                                        }
                                    }
                                    else
                                    {
                                        // A row still unbound gets this reason and no payload
                                        // entry.
                                        item.Reson = "未找到菜品绑定关系";
                                    }
                                }
                            }
                            else
                            {
                                //有规格
                                List<CDDishBindDish> _bindList = new List<CDDishBindDish>();
                                this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                                // Rows with a spec must match both the dish number and the bound
                                // spec, each trimmed.
                                CDDishBindDish _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim() && o.Dishspec.Trim() == item.Spec.Trim());
                                if (_bind != null)
                                {
                                    if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                        });
                                    }
                                    else
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                        });
                                    }
                                }
                                else
                                {
                                    GetBindDish();
                                    _bindList = new List<CDDishBindDish>();
                                    this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                                    // The retry after a refresh matches on dish number alone, so
                                    // it can pick a binding made for another spec of the same
                                    // dish.
                                    _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim());
                                    if (_bind != null)
                                    {
                                        if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                        {
                                            data.Products.Add(new ProductWarnModel()
                                            {
                                                Pid = _bind.OnlineDishNo,
                                                Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                                MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                                IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                            });
                                        }
                                        else
                                        {
                                            data.Products.Add(new ProductWarnModel()
                                            {
                                                Pid = _bind.OnlineDishNo,
                                                Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                            });
                                        }
                                    }
                                    else
                                    {
                                        item.Reson = "未找到菜品绑定关系";
                                    }
                                }
                            }
                            // Every row is collected whether or not a binding was found, so rows
                            // that got a Reson are flagged 'Y' as well after a successful post.
                            UpDishWarnList.Add(item);
                        });
                        if (UpDishWarnList.Count > 0)
                        {
                            string url = "";
                            string isopenstr = "false";
                            // When the file is missing it is created with WSTest "true", but
                            // isopenstr stays "false" for this call, so this post goes to _urlTest
                            // while later calls read "true" and use _url.
                            if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                            {
                                IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                            }
                            else
                            {
                                isopenstr = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                            }
                            if (isopenstr.ToLower() == "true")
                            {
                                url = _url;
                            }
                            else
                            {
                                url = _urlTest;
                            }
                            // The whole payload is sent as one JSON POST; the response text is the
                            // only success signal.
                            string response = WebHelper.InovkeQuery(JsonConvert.SerializeObject(data), url, "POST");
                            // Success is detected only by the substring "sucess" in the
                            // lower-cased response; otherwise nothing is written and the rows stay
                            // 'N'.
                            if (response.ToLower().Contains("sucess"))
                            {
                                Dictionary<string, DbParameter[]> cmdDic = new Dictionary<string, DbParameter[]>();
                                int index = 1;
                                UpDishWarnList.ForEach(item =>
                                {
                                    // The update matches on dish and spec only, not on
                                    // dt_operdate, so every cd row for that pair is flagged 'Y'.
                                    string cmdstr = string.Format(@"update selrofen_u_dish_warn_cd set dt_update='{2}',ch_upflag='Y' where ch_dishno='{0}' and coalesce(vch_spec,'')='{1}'",
                                      EscapeSql(item.Dishno.Trim()), EscapeSql(item.Spec), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    // Prefixing 1, 2, 3 and so on spaces keeps the dictionary keys
                                    // distinct: two rows with the same dish and spec built within
                                    // the same second give identical SQL, and Dictionary.Add would
                                    // throw on the second.
                                    cmdstr = cmdstr.PadLeft(cmdstr.Length + index, ' ');
                                    cmdDic.Add(cmdstr, null);
                                    index++;
                                });
                                _itemHelper.ExecuteNonQuery(cmdDic);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a thrown binding lookup, is logged here and not rethrown.
                Logger.Error(ex, true);
            }
        }
        /// <summary>
        /// 沽清处理
        /// </summary>
        public void CDDishWarnDo()
        {
            // Posts the changes made since the last successful upload and records them in the cd
            // table, following the tag rules below.
            try
            {
                //"2019-12-24 15:09:25"
                string newDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The change window starts at today's midnight unless a saved cd_warn_up_time
                // overrides it.
                string upDate = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                // cd_warn_up_time holds the start time of the last successful run, so each run
                // picks up rows whose dt_update is at or after that moment.
                string uploadTime = _parameterService.GetSysParmsValue("cd_warn_up_time");
                if (uploadTime != null)
                {
                    if (!string.IsNullOrEmpty(uploadTime))
                    {
                        upDate = uploadTime;
                    }
                }
                // The previous day's recorded rows are re-posted first, before today's state is
                // read.
                CancelAllDisnWarn();
                List<CDDishWarnModel> currentUpDisWarnList = new List<CDDishWarnModel>();
              
                // Today's cd rows still flagged 'N'; rows inserted after a successful post carry
                // that flag, and they serve as the last recorded state for each dish and spec.
                string sqlPg = @"select ch_dishno as Dishno,vch_spec as Spec,num_warn as NumWarn,num_sale as NumSale,ch_state as ChState From  selrofen_u_dish_warn_cd where dt_operdate>='{0}' and dt_operdate<='{1}' and ch_upflag='N'";
                // The upper bound 23:59:59 is inclusive here, unlike the exclusive bound in
                // CancelAllDisnWarn; a null table leaves the list empty and selects the first
                // decision branch below.
                sqlPg = string.Format(sqlPg, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
                DataTable currentUpWarnDt = this._itemHelper.ExecuteQueryAsDataTable(sqlPg, CommandType.Text);
                if (currentUpWarnDt != null)
                {
                    currentUpDisWarnList = JsonConvert.DeserializeObject<List<CDDishWarnModel>>(JsonConvert.SerializeObject(currentUpWarnDt));
                }
                List<CDDishWarnModel> localWarnList = new List<CDDishWarnModel>();
                // The (num_warn-num_sale)<=0 or >=0 test is true for any non-null difference, so
                // it only drops rows where either count is NULL; the query keeps state '1' rows
                // changed since upDate.
                string dishWarnSql = @"select ch_dishno as Dishno,vch_spec as Spec,num_warn as NumWarn,num_sale as NumSale,ch_state as ChState,dt_end as EndDate From  selrofen_u_dish_warn  where dt_update>='{0}' and ((num_warn-num_sale)<=0 or (num_warn-num_sale)>=0) and ch_state='1'";
                dishWarnSql = string.Format(dishWarnSql, EscapeSql(upDate));
                DataTable dishWarnDt = this._itemHelper.ExecuteQueryAsDataTable(dishWarnSql, CommandType.Text);
                if (dishWarnDt != null)
                {
                    localWarnList = JsonConvert.DeserializeObject<List<CDDishWarnModel>>(JsonConvert.SerializeObject(dishWarnDt));
                }

                // State '0' rows changed since upDate are appended without that NULL filter.
                string soldOutSql = @" select ch_dishno as Dishno,vch_spec as Spec,num_warn as NumWarn,num_sale as NumSale,ch_state as ChState,dt_end as EndDate From  selrofen_u_dish_warn  where dt_update>='{0}' and ch_state='0'";
                soldOutSql = string.Format(soldOutSql, EscapeSql(upDate));
                DataTable soldOutDt = this._itemHelper.ExecuteQueryAsDataTable(soldOutSql, CommandType.Text);
                if (soldOutDt != null)
                {
                    List<CDDishWarnModel> soldOutList = JsonConvert.DeserializeObject<List<CDDishWarnModel>>(JsonConvert.SerializeObject(soldOutDt));
                    soldOutList.ForEach(item =>
                    {
                        localWarnList.Add(item);
                    });
                }
                // Rows from today whose dt_end is already past and whose state is not '0' are
                // appended too; such a row can also come from the first query, so localWarnList
                // may hold the same dish and spec twice.
                string cancelEndTimeSql = @"select ch_dishno as Dishno,vch_spec as Spec,num_warn as NumWarn,num_sale as NumSale,ch_state as ChState,dt_end as EndDate From  selrofen_u_dish_warn  where '{0}'>dt_end  and dt_operdate>='{1}' and ch_state<>'0'";
                cancelEndTimeSql = string.Format(cancelEndTimeSql, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                DataTable cancelEndTimeDt = this._itemHelper.ExecuteQueryAsDataTable(cancelEndTimeSql, CommandType.Text);
                if (cancelEndTimeDt != null)
                {
                    List<CDDishWarnModel> cancelEndTimeList = JsonConvert.DeserializeObject<List<CDDishWarnModel>>(JsonConvert.SerializeObject(cancelEndTimeDt));
                    cancelEndTimeList.ForEach(item =>
                    {
                        localWarnList.Add(item);
                    });
                }
                List<CDDishWarnModel> upWarnDishList = new List<CDDishWarnModel>();
                // With nothing recorded today every local row is sent: past dt_end gives UpTag 1,
                // state '1' gives 2 when NumWarn - NumSale <= 0 and 0 otherwise, any other state
                // gives 1. Example: NumWarn 5 and NumSale 5 leave 0, so UpTag 2; NumWarn 8 and
                // NumSale 3 give UpTag 0, posted with Stock 8, the full NumWarn rather than the 5
                // left.
                if (currentUpDisWarnList.Count == 0)
                {
                    localWarnList.ForEach(item =>
                    {
                        // Expiry is checked first, so a past dt_end gives UpTag 1 even for a
                        // sold-out count or a state '0' row.
                        if (CompanyDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.EndDate))
                        {
                            item.UpTag = 1;
                            upWarnDishList.Add(item);
                        }
                        else
                        {
                            if (item.ChState == "1")
                            {
                                if ((item.NumWarn - item.NumSale) <= 0)
                                {
                                    item.UpTag = 2; //沽清
                                }
                                else
                                {
                                    item.UpTag = 0; //恢复
                                }
                                upWarnDishList.Add(item);
                            }
                            else
                            {
                                item.UpTag = 1;//取消限量
                                upWarnDishList.Add(item);
                            }
                        }
                    });
                }
                else
                {
                    // With records for today, each local row is compared with its recorded row;
                    // unlike the branch above, a state '0' row is sent only when a matching record
                    // has another state or its dt_end is past.
                    localWarnList.ForEach(item =>
                    {
                        if (!string.IsNullOrEmpty(item.Spec))
                        {
                            // Specced rows match a record by trimmed dish number and spec.
                            CDDishWarnModel currWarn = currentUpDisWarnList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim() && o.Spec.Trim() == item.Spec.Trim());
                            if (currWarn != null)
                            {
                                // A row that switched to state '0' since it was recorded is sent
                                // with UpTag 1.
                                if (item.ChState != currWarn.ChState && item.ChState == "0")
                                {
                                    item.UpTag = 1;
                                    upWarnDishList.Add(item);
                                }
                                else
                                {
                                    if (CompanyDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.EndDate))
                                    {
                                        item.UpTag = 1;
                                        upWarnDishList.Add(item);
                                    }
                                    else
                                    {
                                        if (item.ChState == "1")
                                        {
                                            // The first test takes every value <= 0, so the >= 0
                                            // test below is reached only for positive remainders
                                            // and state '1' rows always get 2 or 0.
                                            if ((item.NumWarn - item.NumSale) <= 0)
                                            {
                                                item.UpTag = 2; //沽清
                                                upWarnDishList.Add(item);
                                            }
                                            else if ((item.NumWarn - item.NumSale) >= 0)
                                            {
                                                item.UpTag = 0; //恢复
                                                upWarnDishList.Add(item);
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // With no recorded row the same expiry and count rules apply, and
                                // a state '0' row that has not expired is skipped.
                                if (CompanyDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.EndDate))
                                {
                                    item.UpTag = 1;
                                    upWarnDishList.Add(item);
                                }
                                else
                                {
                                    if (item.ChState == "1")
                                    {
                                        if ((item.NumWarn - item.NumSale) <= 0)
                                        {
                                            item.UpTag = 2; //沽清
                                            upWarnDishList.Add(item);
                                        }
                                        else if ((item.NumWarn - item.NumSale) >= 0)
                                        {
                                            item.UpTag = 0; //恢复
                                            upWarnDishList.Add(item);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Spec-less rows match a record whose spec is null, empty or blank.
                            CDDishWarnModel currWarn = currentUpDisWarnList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim() && (string.IsNullOrEmpty(o.Spec) || o.Spec.Trim() == ""));
                            if (currWarn != null)
                            {
                                if (item.ChState != currWarn.ChState && item.ChState == "0")
                                {
                                    item.UpTag = 1;
                                    upWarnDishList.Add(item);
                                }
                                else
                                {
                                    if (CompanyDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.EndDate))
                                    {
                                        item.UpTag = 1;
                                        upWarnDishList.Add(item);
                                    }
                                    else
                                    {
                                        if (item.ChState == "1")
                                        {
                                            if ((item.NumWarn - item.NumSale) <= 0)
                                            {
                                                item.UpTag = 2; //沽清
                                                upWarnDishList.Add(item);
                                            }
                                            else if ((item.NumWarn - item.NumSale) >= 0)
                                            {
                                                item.UpTag = 0; //恢复
                                                upWarnDishList.Add(item);
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                if (CompanyDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), item.EndDate))
                                {
                                    item.UpTag = 1;
                                    upWarnDishList.Add(item);
                                }
                                else
                                {
                                    // Here the remainder test is a plain if/else, giving the same
                                    // 2 or 0 as the paired tests above.
                                    if (item.ChState == "1")
                                    {
                                        if ((item.NumWarn - item.NumSale) <= 0)
                                        {
                                            item.UpTag = 2; //沽清
                                        }
                                        else
                                        {
                                            item.UpTag = 0; //恢复
                                        }
                                        upWarnDishList.Add(item);
                                    }
                                }
                            }
                        }
                    });
                }
                // When no row qualified nothing is posted and cd_warn_up_time is not advanced, so
                // the next call reads the same window.
                if (upWarnDishList.Count > 0)
                {
                    string url = "";
                    string isopenstr = "false";
                    // Same WSTest rule as in CancelAllDisnWarn: a call that creates the file still
                    // posts to _urlTest.
                    if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                    {
                        IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                    }
                    else
                    {
                        isopenstr = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                    }
                    if (isopenstr.ToLower() == "true")
                    {
                        url = _url;
                    }
                    else
                    {
                        url = _urlTest;
                    }
                    CDDishWarnUpload data = new CDDishWarnUpload();
                    data.StoreId = this.OnlineShopId;
                    data.Products = new List<ProductWarnModel>();
                    data.ChannelList = channelList;
                    List<CDDishWarnModel> UpDishWarnList = new List<CDDishWarnModel>();
                    // Payload building matches CancelAllDisnWarn, but each row keeps the UpTag
                    // chosen above, so Stock and IsSoldOut vary per row.
                    upWarnDishList.ForEach(item =>
                    {
                        if (item.Spec == null)
                            item.Spec = "";
                        if (string.IsNullOrEmpty(item.Spec))
                        {
                            List<CDDishBindDish> _bindList = new List<CDDishBindDish>();
                            // With no DishCash entry for OnlineShopId the out value is null and
                            // the lookup throws into the catch, so GetBindDish must have stored
                            // the shop first.
                            this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                            //门店Id to Dic
                            CDDishBindDish _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim());
                            if (_bind != null)
                            {
                                if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                {
                                    data.Products.Add(new ProductWarnModel()
                                    {
                                        Pid = _bind.OnlineDishNo,
                                        Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                        MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                        IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                    });
                                }
                                else
                                {
                                    data.Products.Add(new ProductWarnModel()
                                    {
                                        Pid = _bind.OnlineDishNo,
                                        Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                    });
                                }
                            }
                            else
                            {
                                // On a miss the bindings are reloaded and the lookup retried once.
                                GetBindDish();
                                _bindList = new List<CDDishBindDish>();
                                this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                                _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim());
                                if (_bind != null)
                                {
                                    if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                        });
                                    }
                                    else
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                        });
                                    }
                                }
                                else
                                {
                                    // Rows still without a binding get no payload entry, and this
                                    // reason is stored in ch_reson if a cd row is inserted for
                                    // them.
                                    item.Reson = "未找到菜品绑定关系";
                                }
                            }
                        }
                        else
                        {
                            //有规格
                            List<CDDishBindDish> _bindList = new List<CDDishBindDish>();
                            this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                            CDDishBindDish _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim() && o.Dishspec.Trim() == item.Spec.Trim());
                            if (_bind != null)
                            {
                                if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                {
                                    data.Products.Add(new ProductWarnModel()
                                    {
                                        Pid = _bind.OnlineDishNo,
                                        Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                        MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                        IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                    });
                                }
                                else
                                {
                                    data.Products.Add(new ProductWarnModel()
                                    {
                                        Pid = _bind.OnlineDishNo,
                                        Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                    });
                                }
                            }
                            else
                            {
                                GetBindDish();
                                _bindList = new List<CDDishBindDish>();
                                this.DishCash.TryGetValue(this.OnlineShopId, out _bindList);
                                // After a reload the retry ignores the spec, as in
                                // CancelAllDisnWarn.
                                _bind = _bindList.FirstOrDefault(o => o.Dishno.Trim() == item.Dishno.Trim());
                                if (_bind != null)
                                {
                                    if (string.IsNullOrEmpty(_bind.OnlineSpecId))
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            MaxStock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))),
                                            IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true,
                                        });
                                    }
                                    else
                                    {
                                        data.Products.Add(new ProductWarnModel()
                                        {
                                            Pid = _bind.OnlineDishNo,
                                            Skus = new List<SkusWarn>() { new SkusWarn() { IsSoldOut = (item.UpTag == 0 ? 0 : (item.UpTag == 1 ? 0 : 1)) == 0 ? false : true, Stock = Convert.ToInt32((item.UpTag == 0 ? item.NumWarn : (item.UpTag == 1 ? 10000 : 0))), SkuId = _bind.OnlineSpecId } }
                                        });
                                    }
                                }
                                else
                                {
                                    item.Reson = "未找到菜品绑定关系";
                                }
                            }
                        }
                        UpDishWarnList.Add(item);
                    });
                    string response = WebHelper.InovkeQuery(JsonConvert.SerializeObject(data), url, "POST");
                    // On a response without "sucess" neither the timestamp nor the cd table
                    // changes.
                    if (response.ToLower().Contains("sucess"))
                    {
                        // newDate was captured at the start of the run, so local changes made
                        // while this run was working still fall inside the next window.
                        _parameterService.SaveSysParms("cd_warn_up_time", newDate);
                        Dictionary<string, DbParameter[]> cmdDic = new Dictionary<string, DbParameter[]>();
                        int index = 1;
                        HashSet<string> queuedInserts = new HashSet<string>();
                        UpDishWarnList.ForEach(item =>
                        {
                            // Counts cd rows for the pair on any date, before any statement of
                            // this batch has run.
                            string sql6 = string.Format(@"select count(1)  from selrofen_u_dish_warn_cd where ch_dishno='{0}' and coalesce(vch_spec,'')='{1}'", EscapeSql(item.Dishno.Trim()), EscapeSql(item.Spec));
                            object isHas = _itemHelper.ExecuteQueryAsSingle(sql6, CommandType.Text);
                            string cmdstr = string.Empty;
                            if (Convert.ToInt32(isHas) == 0 && queuedInserts.Add(item.Dishno.Trim() + "\u0001" + item.Spec))
                            {
                                // New records start with ch_upflag 'N', so CancelAllDisnWarn picks
                                // them up on the next calendar day.
                                cmdstr = string.Format(@"insert into selrofen_u_dish_warn_cd(ch_dishno,vch_spec,num_warn,num_sale,ch_state,dt_operdate,ch_upflag,ch_reson)
                                                           values('{0}','{1}',{2},{3},'{4}','{5}','N','{6}') ",
                                   EscapeSql(item.Dishno.Trim()), EscapeSql(item.Spec), item.NumWarn, item.NumSale, EscapeSql(item.ChState), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(item.Reson));

                            }
                            else
                            {
                                // An existing record is refreshed with the current counts and
                                // state but keeps its dt_operdate and ch_upflag.
                                cmdstr = string.Format(@"update  selrofen_u_dish_warn_cd set num_warn={2},num_sale={3},ch_state='{4}',dt_update='{5}' where ch_dishno='{0}' and  coalesce(vch_spec,'')='{1}'",
                                   EscapeSql(item.Dishno.Trim()), EscapeSql(item.Spec), item.NumWarn, item.NumSale, EscapeSql(item.ChState), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            // Same leading-space prefix keeps keys distinct when two statements
                            // come out identical.
                            cmdstr = cmdstr.PadLeft(cmdstr.Length + index, ' ');
                            cmdDic.Add(cmdstr, null);
                            index++;
                        });
                        _itemHelper.ExecuteNonQuery(cmdDic);

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }
        /// <summary>
        /// 时间比较
        /// </summary>
        /// <param name="dateStr1"></param>
        /// <param name="dateStr2"></param>
        /// <returns></returns>
        private bool CompanyDate(string dateStr1, string dateStr2)
        {
            // Returns true only when dateStr1 is strictly later than dateStr2; an unparsable
            // string makes it return false, while a null dateStr2 is read by Convert.ToDateTime as
            // DateTime.MinValue, so a row with no end date counts as expired.
            bool result = false;
            try
            {
                DateTime dateTime1 = Convert.ToDateTime(dateStr1);
                DateTime dataTime2 = Convert.ToDateTime(dateStr2);
                int bj = DateTime.Compare(dateTime1, dataTime2);
                if (bj > 0)
                {
                    result = true;
                }
                else
                { //dataTime1在dataTime2 时间之前  
                    result = false;
                }
            }
            catch
            { }
            return result;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal; null is
            // returned as null, which string.Format writes as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 外卖实例服务
        /// </summary>
        public static CDDishWarnSevices Current
        {
            // Creates the shared instance on the first access that finds none and returns that
            // same instance afterwards, so the constructor's proxies and database choice are made
            // then.
            get
            {
                if (Singleton<CDDishWarnSevices>.Instance == null) Singleton<CDDishWarnSevices>.Instance = new CDDishWarnSevices();
                return Singleton<CDDishWarnSevices>.Instance;
            }
        }
    }
}
