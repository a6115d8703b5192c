/*
 * Keeps a local database in step with a catering ordering platform. One group of methods upserts
 * the platform's dish, SKU, spec, series and cooking-method mappings. Another group reacts to
 * order events: a new order, confirmation, cancellation, refund requests and completion. Every
 * read and write goes through one IDatabaseHelper created in the constructor, with values bound as
 * parameters, and order rows in t_kb_u_tmp_orderdish_qu are found by trimmed order number. A new
 * order is inserted as one batch under a bill number from GetNewBillNo, and then CallWriteHqData
 * is queued on a background task; the cancel and refund paths call RefundLocalOrder and
 * CallWriteHqData with type "9" directly.
 */
namespace JalviNo.Dinner.KB.ClientService.Services
{
    using JalviNo.Dinner.KB.SocketMiddleware.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using Aop.Api.Domain;
    using Aop.Api.Response;
    using Newtonsoft.Json;
    using EVMETOR.Core.Data;
    using EVMETOR.Mobile.Common;
    using EVMETOR.Middleware;
    using JALVINO.BCP;
    using EVMETOR.KBOrderServices;

    /// <summary>
    /// Its only own field is the database helper, so each public method works from the strings it
    /// is given plus what it reads back. Calls can come in any order except where one table feeds
    /// another, as noted on UpdateKbDishSku, UpdateDishCookDetail and UpdateKbCookSkuPrice.
    /// </summary>
    public class SyncService : BaseService, ISyncService, ISocketServiceBase
    {
        // dal层实例
        private  IDatabaseHelper _dbHelper;

        /// <summary>
        ///sqlserver or oracle or sqlite
        /// </summary>
        public SyncService()
        {
            // Assigned once here and used by every method. No method opens or closes connections
            // itself, so connection handling and the SQL dialect depend on the provider this
            // factory returns.
            this._dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// 同步口碑菜品
        /// </summary>
        /// <param name="OutDishId">业务系统菜品id</param>
        /// <param name="DishId">菜品id</param>
        /// <param name="actionType">操作类型</param>
        /// <returns></returns>
        public bool UpdateKbDish(string OutDishId, string DishId, string actionType)
        {
            // Upsert keyed by out_dish_id. With actionType "del", every row for that out_dish_id
            // is removed whatever DishId is, and the result is true when at least one row went.
            // Any other action looks the row up and chooses UPDATE or INSERT. A null actionType
            // throws before any SQL runs and reaches the caller through the catch below.
            try
            {
                if (actionType.Equals("del"))
                {
                    return _dbHelper.ExecuteNonQuery("delete  FROM kb_dish_info WHERE out_dish_id =@out_dish_id", CommandType.Text, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null)
                    }) > 0;
                }
                var querySql = "SELECT * FROM kb_dish_info WHERE out_dish_id =@out_dish_id";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null)
                });
                if (dt.Rows.Count > 0)
                {
                    querySql = "UPDATE kb_dish_info SET dish_id = @dish_id,syn_time=@syn_time WHERE out_dish_id = @out_dish_id ";
                }
                else
                {
                    querySql = "INSERT into kb_dish_info(out_dish_id,dish_id,syn_time)VALUES  (@out_dish_id ,@dish_id,@syn_time)";
                }
                // One parameter set serves both statements, because the UPDATE and the INSERT use
                // the same three names; the branch only swaps the SQL text.
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@dish_id", DishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@syn_time", DateTime.Now, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null)
                });

                // Success means exactly one affected row. An UPDATE that hits two rows sharing
                // this out_dish_id still writes both but reports false, and a zero-row result also
                // reports false.
                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                // Callers receive a plain Exception that carries only the message text; the
                // provider's exception type is not kept, and the same wrapping is used by the
                // other Update methods.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 同步口碑菜品sku
        /// </summary>
        /// <param name="OutDishId"></param>
        /// <param name="DishId"></param>
        /// <param name="GoodsSkuId"></param>
        /// <param name="MemberPrice"></param>
        /// <param name="SellPrice"></param>
        /// <param name="SkuId"></param>
        /// <param name="SkuSort"></param>
        /// <param name="SpecCode01"></param>
        /// <param name="actionType"></param>
        /// <returns></returns>
        public bool UpdateKbDishSku(string OutDishId, string DishId, string GoodsSkuId, string MemberPrice, string SellPrice, string SkuId, string SkuSort, string SpecCode01, string actionType)
        {
            // Keeps one SKU row per (out_dish_id, dish_id, sku_id). "del" removes every SKU of the
            // out dish regardless of dish_id and sku_id, and returns true when any row went. Any
            // other action replaces the matching row by deleting it and inserting a new one.
            // Columns not passed in, such as cook_id set by UpdateKbCookSkuPrice, are therefore
            // not carried over to the new row.
            try
            {
                if (actionType.Equals("del"))
                {
                    return _dbHelper.ExecuteNonQuery("delete FROM kb_dish_sku WHERE out_dish_id =@out_dish_id", CommandType.Text, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null)
                    }) > 0;
                }
                //删除 规格改变时操作
                var querySql = "SELECT * FROM kb_dish_sku WHERE out_dish_id =@out_dish_id and dish_id=@dish_id and sku_id=@sku_id";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@dish_id", DishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@sku_id", SkuId, ParameterDirection.Input, null)
                });
                // An existing row for the same key triple is removed first, so the INSERT below
                // leaves exactly one copy of it; rows for other sku_ids of the same dish stay as
                // they are.
                if (dt.Rows.Count > 0)
                {
                    querySql = "delete FROM kb_dish_sku WHERE out_dish_id =@out_dish_id and dish_id=@dish_id and sku_id=@sku_id";
                    _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null),
                        _dbHelper.CreateParameter("@dish_id", DishId, ParameterDirection.Input, null),
                        _dbHelper.CreateParameter("@sku_id", SkuId, ParameterDirection.Input, null)
                    });
                }
                var spec_name = "";
                // The spec name is looked up from kb_dish_spec by its trimmed dictionary id, so
                // UpdateKbDishSpec has to have stored that spec beforehand. When no row matches,
                // vch_spec is written as an empty string.
                querySql = "select spec_name From kb_dish_spec where rtrim(kb_dictionary_id)=@spec_code_01";
                var obj = _dbHelper.ExecuteQueryAsSingle(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@spec_code_01", SpecCode01, ParameterDirection.Input, null)
                });
                if (obj != null)
                {
                    spec_name = obj.ToString();
                }
                querySql = @"INSERT into  kb_dish_sku(out_dish_id ,
                                                dish_id,
                                                goods_sku_id,
                                                member_price,
                                                sell_price,
                                                sku_id,
                                                sku_sort,
                                                spec_code_01,
                                                syn_time,vch_spec
                                            )
                                    VALUES  (   @out_dish_id ,
                                                @dish_id ,
                                                @goods_sku_id,
                                                @member_price,
                                                @sell_price,
                                                @sku_id,
                                                @sku_sort,
                                                @spec_code_01,
                                                @syn_time,@spec_name
                                            )";
                // The result is true when exactly one row was inserted; the count from the
                // preceding delete plays no part in it.
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@goods_sku_id", GoodsSkuId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@member_price", MemberPrice, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@sell_price", SellPrice, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@sku_id", SkuId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@spec_code_01", SpecCode01, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@out_dish_id", OutDishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@dish_id", DishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@sku_sort", SkuSort, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@syn_time", DateTime.Now, ParameterDirection.Input, null),
                     _dbHelper.CreateParameter("@spec_name", spec_name, ParameterDirection.Input, null)
                });

                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 11003 口碑菜品类型 
        /// </summary>
        /// <param name="seriesNo">系列号</param>
        /// <param name="DictionaryId">口碑字典id</param>
        /// <returns></returns>
        public bool UpdateKbDishSeries(string seriesNo, string DictionaryId)
        {
            // Upsert keyed by series_no. An existing row gets the new kb_dictionary_id and a fresh
            // syn_time, and a missing one is inserted. The result is true only for exactly one
            // affected row, so duplicate series_no rows make an update report false.
            try
            {
                var querySql = "SELECT * FROM kb_dish_series WHERE series_no =@series_no";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@series_no", seriesNo, ParameterDirection.Input, null)
                });
                if (dt.Rows.Count > 0)
                {
                    // This text has no placeholders, so string.Format returns the SQL unchanged
                    // and seriesNo reaches the query only through @series_no; the same holds for
                    // the other Format calls in the upsert methods.
                    querySql = string.Format(@" UPDATE kb_dish_series SET kb_dictionary_id = @kb_dictionary_id,syn_time=@syn_time WHERE series_no = @series_no", seriesNo);
                }
                else
                {
                    querySql = @"INSERT into kb_dish_series( series_no ,kb_dictionary_id,syn_time)VALUES( @series_no ,@kb_dictionary_id,@syn_time)";

                }
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@kb_dictionary_id",DictionaryId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@series_no", seriesNo, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@syn_time", DateTime.Now, ParameterDirection.Input, null)
                });

                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 同步口碑菜品规格
        /// </summary>
        /// <param name="Name">规格名</param>
        /// <param name="DictionaryId">口碑字典id</param>
        /// <returns></returns>
        public bool UpdateKbDishSpec(string Name, string DictionaryId)
        {
            // Upsert keyed by the spec's name, mapping it to a dictionary id. UpdateKbDishSku
            // reads these rows back by kb_dictionary_id to fill vch_spec, so specs need syncing
            // before the SKUs that use them. A second call with the same name overwrites the
            // stored id.
            try
            {
                var querySql = "SELECT * FROM kb_dish_spec WHERE spec_name =@spec_name";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@spec_name", Name, ParameterDirection.Input, null)
                });
                if (dt.Rows.Count > 0)
                {
                    querySql = string.Format(@"  UPDATE kb_dish_spec SET kb_dictionary_id = @kb_dictionary_id,syn_time=@syn_time WHERE spec_name = @spec_name", Name);
                }
                else
                {
                    querySql = @"INSERT into kb_dish_spec( spec_name , kb_dictionary_id,syn_time) VALUES  ( @spec_name ,@kb_dictionary_id ,@syn_time)";

                }
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@kb_dictionary_id",DictionaryId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@spec_name", Name, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@syn_time", DateTime.Now, ParameterDirection.Input, null)
                });

                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 同步口碑方式
        /// </summary>
        /// <param name="seriesNo"></param>
        /// <param name="DictionaryId"></param>
        /// <returns></returns>
        public bool UpdateCtetoryCook(string seriesNo, string DictionaryId)
        {
            // Same upsert pattern against kb_dish_series_cook, keyed by series_no and storing a
            // dictionary id with the sync time. This table is separate from kb_dish_series, so one
            // series_no can carry a different id in each table.
            try
            {
                var querySql = "SELECT * FROM kb_dish_series_cook WHERE series_no =@series_no";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@series_no", seriesNo, ParameterDirection.Input, null)
                });
                if (dt.Rows.Count > 0)
                {
                    querySql = string.Format(@" UPDATE kb_dish_series_cook SET kb_dictionary_id = @kb_dictionary_id,syn_time=@syn_time WHERE series_no = @series_no", seriesNo);
                }
                else
                {
                    querySql = @"INSERT into kb_dish_series_cook( series_no ,kb_dictionary_id,syn_time)VALUES  ( @series_no,@kb_dictionary_id,@syn_time)";
                }
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@kb_dictionary_id",DictionaryId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@series_no", seriesNo, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@syn_time", DateTime.Now, ParameterDirection.Input, null)
                });

                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 同步口碑菜品制作方式
        /// </summary>
        /// <param name="CookId"></param>
        /// <param name="CookName"></param>
        /// <returns></returns>
        public bool UpdateDishCook(string CookId, string CookName)
        {
            // Upsert mapping cook_id to cook_name in kb_dish_cook; on update only the name and the
            // sync time change.
            try
            {
                var querySql = "SELECT * FROM kb_dish_cook WHERE cook_id =@cook_id";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@cook_id", CookId, ParameterDirection.Input, null)
                });
                if (dt.Rows.Count > 0)
                {
                    querySql = string.Format(@" UPDATE kb_dish_cook SET cook_name = @cook_name,syn_time=@syn_time WHERE cook_id = @cook_id", CookId);
                }
                else
                {
                    querySql = @"INSERT into kb_dish_cook( cook_id ,cook_name,syn_time)VALUES (@cook_id ,@cook_name,@syn_time)";

                }
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@cook_name", CookName, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@cook_id",CookId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@syn_time", DateTime.Now, ParameterDirection.Input, null)
                });

                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 保存菜品方式
        /// </summary>
        /// <param name="CookId"></param>
        /// <param name="DishId"></param>
        /// <returns></returns>
        public bool UpdateDishCookDetail(string CookId, string DishId)
        {
            // Attaches a cook_id to a dish row that already exists; nothing is inserted. The dish
            // must already be in kb_dish_info through UpdateKbDish, otherwise zero rows change and
            // the result is false. The result is also false when more than one row has this
            // dish_id, although all of them are updated.
            try
            {
                var querySql = "Update kb_dish_info SET cook_id=@cook_id where dish_id=@dish_id";
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@cook_id",CookId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@dish_id", DishId, ParameterDirection.Input, null)

                });

                if (execute == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 保存菜品值
        /// </summary>
        /// <param name="CookId"></param>
        /// <param name="DishId"></param>
        /// <returns></returns>
        public bool UpdateKbCookSkuPrice(string CookId, string DishId)
        {
            // The SKU rows must already exist from UpdateKbDishSku. A later SKU resync re-inserts
            // rows without cook_id, so this needs to run after the SKUs are written.
            try
            {
                // Sets cook_id on every SKU of the dish. Success is reported when at least one
                // SKU row was updated.
                var querySql = "Update kb_dish_sku SET cook_id=@cook_id where dish_id=@dish_id";
                int execute = _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@cook_id",CookId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@dish_id", DishId, ParameterDirection.Input, null)

                });

                if (execute > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 套餐详情
        /// </summary>
        /// <param name="outDishId"></param>
        /// <param name="suitskuId"></param>
        /// <param name="packageGroupSkuID"></param>
        /// <returns></returns>
        public void UpdateKbDishPackage(string outDishId, string suitskuId, string packageGroupSkuID)
        {
            // Stores the (out_dish_id, skuId, packageId) triple. The UPDATE branch writes back the
            // same three values it matches on, so an existing row keeps its contents and the call
            // amounts to inserting the triple when it is missing. The affected-row count is
            // discarded, and errors are rethrown with the message-only wrapping.
            try
            {
                var querySql = "SELECT * FROM kb_dish_package WHERE out_dish_id =@out_dish_id and skuId=@skuId and packageId=@packageId";
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@out_dish_id",outDishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@skuId", suitskuId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@packageId",packageGroupSkuID, ParameterDirection.Input, null)
                });
                if (dt.Rows.Count > 0)
                {
                    querySql = string.Format(@" UPDATE kb_dish_package SET out_dish_id =@out_dish_id, skuId=@skuId , packageId=@packageId WHERE out_dish_id =@out_dish_id and skuId=@skuId and packageId=@packageId", outDishId, suitskuId, packageGroupSkuID);
                }
                else
                {
                    querySql = @"INSERT into kb_dish_package( out_dish_id ,skuId,packageId)VALUES (@out_dish_id ,@skuId,@packageId)";
                }
                _dbHelper.ExecuteNonQuery(querySql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@out_dish_id",outDishId, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@skuId", suitskuId, ParameterDirection.Input, null),
                   _dbHelper.CreateParameter("@packageId",packageGroupSkuID, ParameterDirection.Input, null)

                });
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 接收订单
        /// 通知收银系统创建订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="orderContent"></param>
        public void NewOrderAction(string orderId, string orderContent)
        {
            // Turns a platform order notification into local order rows, and empty content does
            // nothing. The JSON is read as the SDK's order query response. An order already
            // present locally only has its take number refreshed. A new order has each dish detail
            // inserted as one batch under a fresh bill number, plus a packing-fee line when the
            // order has one.
            try
            {
                if (!string.IsNullOrEmpty(orderContent))
                {
                    var orderModel = JsonConvert.DeserializeObject<KoubeiCateringOrderInfoQueryResponse>(orderContent);
                    // CheckOrder matches any row with this trimmed order number, so a repeated
                    // notification stops here and inserts nothing; only a non-empty TakeNo is
                    // copied onto the existing rows.
                    if (CheckOrder(orderId))
                    {
                        if (!string.IsNullOrEmpty(orderModel.TakeNo))
                            _dbHelper.ExecuteNonQuery(" update t_kb_u_tmp_orderdish_qu set ch_getfoodno=@ch_getfoodno where orderno=@orderno", CommandType.Text, new DbParameter[]
                            {
                                _dbHelper.CreateParameter("@ch_getfoodno", orderModel.TakeNo, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@orderno", orderId, ParameterDirection.Input, null)
                            });
                        return;
                    }

                    List<string> platDishCache = new List<string>();
                    if (orderModel != null)
                    {
                        var datetime = orderModel.OrderTime;
                        var maketime = orderModel.TableTime;
                        var memo = orderModel.Memo;
                        var mobile = orderModel.UserMobile;
                        var payMode = "KB";
                        var totalPrice = Convert.ToDecimal(orderModel.BillAmount);
                        var takeNo = orderModel.TakeNo;
                        // decYH is the whole order's discount: for every pay channel, each
                        // discount detail adds MrtDiscount plus RtDiscount. Example: one channel
                        // with details (1.5, 0.5) and (2, 0) gives 4. The same total is written
                        // onto every dish row below, not split between them.
                        decimal decYH = 0;
                        if (orderModel.PayChannels!=null)
                        {
                            foreach (var item in orderModel.PayChannels)
                            {
                                if (item.DiscountDetails != null)
                                {
                                    item.DiscountDetails.ForEach(dis =>
                                    {
                                        decYH += Convert.ToDecimal(dis.MrtDiscount) + Convert.ToDecimal(dis.RtDiscount);
                                    });
                                }
                            }
                        }

                        var dishNo = string.Empty;
                        var salePrice = 0M;
                        var qty = 0M;
                        string spec = string.Empty;
                        var remark = string.Empty;
                        string name = string.Empty;

                        // Collects one entry per row, mapping SQL text to that row's parameters,
                        // and all entries are sent together in the single ExecuteNonQuery call
                        // after the loop.
                        IDictionary<string, DbParameter[]> pSqlLists = new Dictionary<string, DbParameter[]>();
                        string suitFlag = "N";
                        string outNo = "";
                        // 订单明细
                        var insertSql = @"INSERT  INTO t_kb_u_tmp_orderdish_qu
                                                     (ch_branchno ,ch_billno ,ch_tableno ,int_id ,ch_dishno ,num_num ,num_back ,num_price,num_price_org,num_price_add ,
                                                     int_discount ,ch_consult ,ch_suitflag ,ch_presentflag ,ch_hungflag ,vch_operID ,dt_operdate ,ch_upflag ,ch_orderstate ,status ,mobile ,
                                                     note ,tablenumber ,people ,ch_sendflag ,ch_print ,ch_deal ,contact ,diningtime ,vch_address ,ch_payflag ,ch_paymode ,ch_state ,orderno ,
                                            ch_isread ,ch_memberno ,num_card_remain ,num_card_point ,num_point ,vch_memo ,num_disamt ,vch_spec,ch_getfoodno,vch_dish_memo,ch_IsReadCancel,ch_suitno,AgreeReturnStatus)
                                                     VALUES  (@branchno ,@ch_billno ,'Q000' ,@index ,@dishno ,@qty ,0 ,@sale_price ,@sale_price ,0 ,100 ,
                                                     '0' ,@suitflag ,'N' ,'N' ,'0000' ,@orderTime ,
                                                     'N' ,'1' ,'0' ,@phone ,@memo ,'1' ,1 ,'0' ,'N' ,'N' ,@name ,@diningtime ,@address ,@payflag ,@paymode ,'0' ,@orderno ,
                                                     'N' ,@ch_memberno ,0 ,0 ,0 ,@descript ,
                                                     @decYH ,@spec,@ch_getfoodno,@dishAttr,'1',@suitno,'')";
                        // One bill number is drawn per order and shared by every row. GetNewBillNo
                        // reads the highest number already stored, so it is taken before any row
                        // of this order is written.
                        var ch_billno = GetNewBillNo();
                        // index numbers the rows from 1 and is stored as int_id; it also sets the
                        // width of each row's key padding.
                        int index = 1;
                        // With no DishDetails nothing is inserted, not even the packing line, and
                        // no HQ write is queued.
                        if (orderModel.DishDetails!=null)
                        {
                            foreach (var item in orderModel.DishDetails)
                            {
                                // ExtInfo is itself JSON, and its outItemId is the local dish
                                // number, used both for the suit lookup and as ch_dishno.
                                OrderModel omodel = JsonConvert.DeserializeObject<OrderModel>(item.ExtInfo);

                                dishNo = omodel.outItemId;
                                salePrice = Convert.ToDecimal(item.SellPrice);
                                qty = Convert.ToDecimal(item.DishNum);
                                spec = item.SpecName;
                                // Operator fills the contact column. When it is empty the row gets
                                // 外带 for DinnerType TO_GO and 堂食 for any other type, and the
                                // packing line reuses the last dish's value.
                                name = item.Operator;
                                // remark is reset for each dish and collects Memo, PracticeInfo
                                // and the bracketed parts of SalesProperties, each followed by
                                // ';'.
                                remark = string.Empty;

                                if (!string.IsNullOrEmpty(item.Memo))
                                {
                                    remark = remark + item.Memo + ";";
                                }
                                if (!string.IsNullOrEmpty(item.PracticeInfo))
                                {
                                    remark = remark + item.PracticeInfo + ";";
                                }

                                if (!string.IsNullOrEmpty(item.SalesProperties))
                                {
                                    // SalesProperties is flattened by removing braces and
                                    // splitting on ':', and each piece that contains '[' is added
                                    // with its square brackets stripped. Example: {size:[large]}
                                    // splits into size and [large], which adds large;. Quote marks
                                    // inside the text are not removed.
                                    var jsoninfo = item.SalesProperties.Replace("{", "").Replace("}", "").Split(':');
                                    for (int j = 0; j < jsoninfo.Length; j++)
                                    {
                                        if(jsoninfo[j].Contains("["))
                                        { 
                                                remark = remark + jsoninfo[j].Replace("[","").Replace("]","") + ";";
                                        }
                                    }
                                }
                                // Every non-empty remark ends in ';' at this point, so dropping
                                // the last character removes just that separator. Example: Memo no
                                // ice and PracticeInfo hot give no ice;hot; and then no ice;hot.
                                if (!string.IsNullOrEmpty(remark) && remark.Length > 0)
                                {
                                    remark = remark.Substring(0, remark.Length - 1);
                                }

                                // Sets outNo and suitFlag from the local dish table. A flagged
                                // dish with no suit rows gives Y with an empty number. Any other
                                // dish gives the stored flag, or N when the dish is unknown, also
                                // with an empty number.
                                ChecDishSuit(dishNo, out outNo, out suitFlag);
                                // A "P" flag marks a package header that has rows in
                                // selrofen_bt_dish_suit. Its own dish number is collected in
                                // platDishCache.
                                if (suitFlag == "P")
                                {
                                    platDishCache.Add(outNo);
                                }
                                // A zero-priced line that names a MainOutDetailNo is treated as a
                                // component. Its flag becomes Y, and ch_suitno becomes the
                                // outItemId of the dish detail whose OutDetailNo matches. If no
                                // detail matches, outNo keeps what ChecDishSuit returned. This
                                // runs after the P check, so such a line may already be in
                                // platDishCache.
                                if (salePrice==0&&!string.IsNullOrEmpty(item.MainOutDetailNo))
                                {
                                    suitFlag = "Y";
                                    var mainDish = orderModel.DishDetails.FirstOrDefault(o => o.OutDetailNo == item.MainOutDetailNo);
                                    if (mainDish != null)
                                    {
                                        OrderModel momodel = JsonConvert.DeserializeObject<OrderModel>(mainDish.ExtInfo);
                                        outNo = momodel.outItemId;
                                    }
                                }
                                // Every row uses the same insertSql, so each key gets index
                                // leading spaces to stay distinct. Dictionary.Add would throw on a
                                // repeated key, and the leading whitespace does not change the
                                // statement. Example: the first dish's key starts with one space
                                // and the second with two.
                                pSqlLists.Add("".PadLeft(index, ' ') + insertSql, new DbParameter[]{_dbHelper.CreateParameter("@branchno", KBOrderConfig.Current.BranchNo, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@ch_billno", ch_billno, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@index", index, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@qty", qty, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@sale_price", salePrice, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@orderTime", datetime, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@phone", mobile, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@memo", memo, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@name", string.IsNullOrEmpty(name) ? orderModel.DinnerType.Equals("TO_GO") ? "外带" : "堂食" : name, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@diningtime", maketime, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@address",  "", ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@payflag", "Y", ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@paymode", payMode, ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@orderno", orderId, ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@ch_memberno", "", ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@descript", "", ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@dishno", dishNo, ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@suitflag", suitFlag, ParameterDirection.Input, null),
                               _dbHelper.CreateParameter("@suitno", outNo, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@decYH", decYH, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@spec", spec, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@ch_getfoodno", takeNo, ParameterDirection.Input, null),
                             _dbHelper.CreateParameter("@dishAttr",remark, ParameterDirection.Input, null)});
                                index++;
                            }
                            // The packing fee becomes an extra row only when PackingAmount is
                            // non-empty and above zero, with dish number DIS0002, quantity 1, no
                            // discount and no suit. After the loop index is already one past the
                            // last dish, so index + 1 skips a number: with three dishes the rows
                            // get int_id 1, 2, 3 and the packing row gets 5. Its padding is wider
                            // than any dish key, so its key stays distinct.
                            if (!string.IsNullOrEmpty(orderModel.PackingAmount) && Convert.ToDecimal(orderModel.PackingAmount) > 0)
                            {
                                pSqlLists.Add("".PadLeft(index + 1, ' ') + insertSql, new DbParameter[]{_dbHelper.CreateParameter("@branchno", KBOrderConfig.Current.BranchNo, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@ch_billno", ch_billno, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@index", index + 1, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@qty", "1", ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@sale_price", Convert.ToDecimal(orderModel.PackingAmount), ParameterDirection.Input, null),
                                 _dbHelper.CreateParameter("@orderTime", datetime, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@phone", mobile, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@memo", memo, ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@name", string.IsNullOrEmpty(name) ? orderModel.DinnerType.Equals("TO_GO") ? "外带" : "堂食" : name, ParameterDirection.Input, null),
                                 _dbHelper.CreateParameter("@diningtime", maketime, ParameterDirection.Input, null),
                                 _dbHelper.CreateParameter("@address","", ParameterDirection.Input, null),
                                _dbHelper.CreateParameter("@payflag", "Y", ParameterDirection.Input, null),
                                 _dbHelper.CreateParameter("@paymode", payMode, ParameterDirection.Input, null),
                                  _dbHelper.CreateParameter("@orderno", orderId, ParameterDirection.Input, null),
                                  _dbHelper.CreateParameter("@ch_memberno", "", ParameterDirection.Input, null),
                                  _dbHelper.CreateParameter("@descript", "", ParameterDirection.Input, null),
                                  _dbHelper.CreateParameter("@dishno", "DIS0002", ParameterDirection.Input, null),
                                  _dbHelper.CreateParameter("@suitflag", "N", ParameterDirection.Input, null),
                                  _dbHelper.CreateParameter("@suitno", "", ParameterDirection.Input, null),
                            _dbHelper.CreateParameter("@decYH", 0, ParameterDirection.Input, null),
                            _dbHelper.CreateParameter("@spec","", ParameterDirection.Input, null),
                            _dbHelper.CreateParameter("@ch_getfoodno", takeNo, ParameterDirection.Input, null),
                            _dbHelper.CreateParameter("@dishAttr","", ParameterDirection.Input, null)});
                            }

                            // The batch overload takes the whole dictionary and returns a bool,
                            // and only a true result queues the HQ write.
                            var b = _dbHelper.ExecuteNonQuery(pSqlLists);
                            if (b)
                            {
                                Action action = () =>
                                {
                                    CallWriteHqData(orderModel, orderId, "8");

                                };
                                // The type 8 HQ write runs on a task that is started and not
                                // awaited, so NewOrderAction returns before it finishes.
                                // CallWriteHqData catches its own exceptions, so a failure there
                                // does not surface here.
                                System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(action);
                                task.Start();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // throw; rethrows the caught exception with its original type and stack, unlike
                // the Update methods, which wrap only the message.
                throw;
            }
        }

        /// <summary>
        /// 订单失效,由平台通知取消
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="type"></param>
        public void CancelOrder(string orderId,string type)
        {
            // The first row's ch_state decides the action, and type is stored as back_reason.
            // State 1 marks every row of the order cancelled, has RefundLocalOrder reverse the
            // local bill and writes the type 9 HQ record. State 4 does nothing, so a second cancel
            // is ignored. Any other state, including a missing order, gets the same update and HQ
            // write but no local refund.
            var sql = "select ch_state From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
            object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            var state = string.Empty;
            if (resultObj != null)
            {
                state = resultObj.ToString();
            }
            if (state.Trim().Equals("1"))
            {
                sql = "UPDATE t_kb_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @back_reason,isCancel = 'Y',isUserCancel='1' WHERE Rtrim(orderNo)=@orderNo";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@back_reason", type, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
                RefundLocalOrder(orderId);
                //向HQ写入审计表
                CallWriteHqData(null, orderId, "9");
            }
            else if (!state.Trim().Equals("4"))
            {
                sql = "UPDATE t_kb_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @back_reason,isCancel = 'Y',isUserCancel='1' WHERE Rtrim(orderNo)=@orderNo";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@back_reason", type, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
                // For a missing order the UPDATE changes nothing, but the HQ copy is still
                // requested; CallWriteHqData then finds no state 8 row to copy.
                CallWriteHqData(null, orderId, "9");
            }
        }

        /// <summary>
        /// 商家确认
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="goodsNo"></param>
        public void ShopReceipt(string orderId, string goodsNo)
        {
            // Confirmation applies only while the order has no state or state 0. The rows get
            // isConfirm Y, ch_state 9, int_tsCount 0 and the given take number, and then
            // KBOrderOper.Prepare is called. Any other state, such as 9 after a first
            // confirmation, leaves the order untouched and skips Prepare. A missing order also
            // passes the check, so Prepare runs even though the UPDATE changes no row.
            var sql = "select ch_state From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
            object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            var state = string.Empty;
            if (resultObj != null)
            {
                state = resultObj.ToString().Trim();
            }

            //只有等于0 未推送才写入
            if (string.IsNullOrEmpty(state)||state == "0")
            {
                //先更改本地消费记录
                sql = "update t_kb_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0,ch_getfoodno=@ch_getfoodno "
                                      + " WHERE  Rtrim(orderNo)=@orderNo ";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@ch_getfoodno", goodsNo, ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
                JalviNo.Dinner.KB.Client.KBOrderOper.Prepare(orderId);
            }
        }

        /// <summary>
        /// 退单完成
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public void ReturnComplete(string orderId)
        {
            // Any state except 4 leads to the cancelled marking with back_reason Return, the local
            // refund and the type 9 HQ write. State 4 stops it, so a return that follows an
            // applied cancel does nothing more.
            var sql = "select ch_state From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
            object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            var state = string.Empty;
            if (resultObj != null)
            {
                state = resultObj.ToString().Trim();
            }
            if (state != "4")
            {
                sql = "UPDATE t_kb_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @back_reason,isCancel = 'Y',isUserCancel='1' WHERE Rtrim(orderNo)=@orderNo";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@back_reason", "Return", ParameterDirection.Input, null),
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
                RefundLocalOrder(orderId);
                //向HQ写入审计表
                CallWriteHqData(null, orderId, "9");
            }
        }

        /// <summary>
        /// 申请退单
        /// 用户申请需商家审核才可
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public void ApplyReturn(string orderId)
        {
            // Records a refund application only when no row of the order already has RefundStatus
            // 1, 3 or 5, and then sets RefundStatus 1 and isUserCancel 3. A repeated application,
            // or one made after ShopAgreeReturn (3) or ShopRegectReturn (5), finds a row and
            // changes nothing.
            var sql = "select ch_state From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo and RefundStatus in (1,3,5) limit 1";
            DataTable dataTable = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            if (dataTable.Rows.Count==0)
            {
                sql = "UPDATE t_kb_u_tmp_orderdish_qu SET RefundStatus = 1,isUserCancel='3' WHERE Rtrim(orderNo)=@orderNo";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
            }
        }

        /// <summary>
        /// 授权用户申请退单
        /// 
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public void ShopAgreeReturn(string orderId)
        {
            // Reads RefundStatus from the first row without trimming. Values 3 and 5 return at
            // once, so approving twice, or approving after ShopRegectReturn, does nothing. Value 1
            // or no value sets RefundStatus 3 and isUserCancel 4, reverses the local bill through
            // RefundLocalOrder and writes the type 9 HQ record. Any other value falls through
            // every check and nothing happens.
            var sql = "select RefundStatus From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
            object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            var state = string.Empty;
            if (resultObj != null)
            {
                // A NULL column comes back as DBNull, whose ToString is empty, so it takes the
                // same path as a missing order.
                state = resultObj.ToString();
            }
            if (state == "3")
            {
                return;
            }
            if (state == "5")
            {
                return;
            }
            if (state == "1" || string.IsNullOrEmpty(state))

            {
                sql = "UPDATE t_kb_u_tmp_orderdish_qu SET RefundStatus = 3,isUserCancel='4' WHERE Rtrim(orderNo)=@orderNo";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
                RefundLocalOrder(orderId);
                //向HQ写入审计表
                CallWriteHqData(null, orderId, "9");
            }
        }

        /// <summary>
        /// 拒接退单
        /// </summary>
        /// <param name="orderId"></param>
        public void ShopRegectReturn(string orderId)
        {
            // Uses the same checks as ShopAgreeReturn, but sets RefundStatus 5 and isUserCancel 5
            // and starts no local refund or HQ write.
            var sql = "select RefundStatus From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
            object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            var state = string.Empty;
            if (resultObj != null)
            {
                state = resultObj.ToString();
            }
            if (state == "3")
            {
                return;
            }
            if (state == "5")
            {
                return;
            }
            if (state == "1" || string.IsNullOrEmpty(state))

            {
                sql = "UPDATE t_kb_u_tmp_orderdish_qu SET RefundStatus = 5,isUserCancel='5' WHERE Rtrim(orderNo)=@orderNo";
                _dbHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                });
            }
        }

        /// <summary>
        /// 订单完成
        /// 出餐单控制类方法
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public void OrderComplete(string orderId)
        {
            // Completion and the delivery notice share Complete, which stamps delivery details on
            // the order's old bill and keeps its errors to itself.
            Complete(orderId);
        }

        /// <summary>
        /// 订单配送状态
        /// </summary>
        /// <param name="orderId">订单id</param>
        public void OldDeliver(string orderId)
        {
            // Same handling as OrderComplete.
            Complete(orderId);
        }

        /// <summary>
        /// Handles an order only when it already exists locally; unknown orders are skipped. A
        /// goods number is fetched through EVMETOR.KBOrderServices.Business.KBOrderOper and passed
        /// to the client KBOrderOper.Receipt. Only a result with State true stores that number as
        /// the take number. The two KBOrderOper types live in different namespaces, hence the full
        /// names.
        /// </summary>
        public void AutoCheckOrder(string orderId)
        {
            if (CheckOrder(orderId))
            {
                var goodsNo = EVMETOR.KBOrderServices.Business.KBOrderOper.GetGoodsNo(orderId);
                var result = JalviNo.Dinner.KB.Client.KBOrderOper.Receipt(orderId, goodsNo);
                if (result.State)
                {
                    _dbHelper.ExecuteNonQuery("update t_kb_u_tmp_orderdish_qu set ch_getfoodno=@ch_getfoodno where orderno=@orderno", CommandType.Text, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@ch_getfoodno", goodsNo, ParameterDirection.Input, null),
                        _dbHelper.CreateParameter("@orderno", orderId, ParameterDirection.Input, null)
                    });
                }
            }

        }

        #region Private Method

        /// <summary>
        /// True when any row has this order number once trailing spaces in the stored column are
        /// trimmed; the caller's orderId is compared as given.
        /// </summary>
        private bool CheckOrder(string orderId)
        {
            string sql = " select *From t_kb_u_tmp_orderdish_qu where rtrim(orderno)=@orderno";
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderno", orderId, ParameterDirection.Input, null)
            });
            return dt.Rows.Count > 0;
        }
        /// <summary>
        /// 检测套菜
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="suitNo"></param>
        /// <param name="suitFlag"></param>
        /// <returns></returns>
        private bool ChecDishSuit(string dishNo, out string suitNo, out string suitFlag)
        {
            // Classifies a dish by selrofen_bt_dish.ch_suitflag. A flag of Y, in any case and with
            // spaces trimmed, is checked against selrofen_bt_dish_suit. Suit rows there give P
            // with suitNo set to the dish number, no rows give Y with an empty suitNo, and both
            // cases return true. Any other flag is returned as read, or N for an unknown dish,
            // with an empty suitNo and false. Any exception yields N, an empty suitNo and false,
            // so a failed lookup does not stop the order insert.
            try
            {
                suitFlag = "N";
                string sql = "  select ch_suitflag from selrofen_bt_dish where RTRIM(ch_dishno)=@dishno";
                object obj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
                {
                    _dbHelper.CreateParameter("@dishno", dishNo, ParameterDirection.Input, null)
                });
                if (obj != null)
                {
                    suitFlag = obj.ToString();
                }
                if (suitFlag.ToUpper().Trim() == "Y")
                {
                    sql = " select *From selrofen_bt_dish_suit where rtrim(ch_suitno)=@dishno";
                    DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@dishno", dishNo, ParameterDirection.Input, null)
                    });
                    if (dt.Rows.Count>0)
                    {
                        suitFlag = "P";
                        suitNo = dishNo;
                    }
                    else
                    {
                        suitFlag = "Y";
                        suitNo = "";
                    }
                    return true;
                }
                suitNo = "";
                return false;
            }
            catch
            {
                suitNo = "";
                suitFlag = "N";
                return false;
            }
        }
        #region 消费

        /// <summary>
        /// Only orders that have an old bill number get a delivery stamp on selrofen_u_togo. Errors are
        /// swallowed, so completion notices never fail the caller.
        /// </summary>
        private void Complete(string orderId)
        {
            {
                try
                {
                    var sql = "select ch_billno_old From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
                    object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
                    });
                    var billno = string.Empty;
                    if (resultObj != null)
                    {
                        billno = resultObj.ToString().Trim();
                    }
                    if (string.IsNullOrEmpty(billno))
                    {
                        return;
                    }


                    // The UPDATE goes through the same dictionary-based batch call that
                    // NewOrderAction uses; with parCount at 0 the padding adds no spaces.
                    IDictionary<string, DbParameter[]> sqlInfos = new Dictionary<string, DbParameter[]>();
                    string insertSelrofenBusinessLogSql = "";
                    int parCount = 0;
                    insertSelrofenBusinessLogSql = "".PadLeft(parCount, ' ')
                                + @"   UPDATE  selrofen_u_togo
                                                                            SET     vch_togo_operID = @operId ,
                                                                                    dt_deliver = @dt_deliver 
                                                                            WHERE   trim(ch_billno) = @billno; ";
                    // dt_deliver is sent as local time formatted as yyyy-MM-dd HH:mm:ss, the
                    // operator comes from KBOrderConfig.Current, and the bill is matched on its
                    // trimmed ch_billno.
                    sqlInfos.Add(insertSelrofenBusinessLogSql, new DbParameter[]
                    {
                        _dbHelper.CreateParameter("@operId", KBOrderConfig.Current.OperId, ParameterDirection.Input, null),
                        _dbHelper.CreateParameter("@dt_deliver", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ParameterDirection.Input, null),
                        _dbHelper.CreateParameter("@billno", billno, ParameterDirection.Input, null)
                    });
                    parCount++;

                    _dbHelper.ExecuteNonQuery(sqlInfos);

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 退单
        /// </summary>
        /// <param name="orderId"></param>
        private void RefundLocalOrder(string orderId)
        {
            // Reverses the local bill through KBHelper.RetrunKbOrder only when the order has a
            // non-empty ch_billno_old, passing the value as read without trimming. Orders without
            // one, and unknown orders, are skipped without error.
            var sql = "select ch_billno_old From t_kb_u_tmp_orderdish_qu where Rtrim(orderNo)=@orderNo limit 1";
            var billno = string.Empty;
            object resultObj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[]
            {
                _dbHelper.CreateParameter("@orderNo", orderId, ParameterDirection.Input, null)
            });
            if (resultObj != null)
            {
                billno = resultObj.ToString();
            }
            if (!string.IsNullOrEmpty(billno))
            {
                KBHelper.RetrunKbOrder(billno);
            }
        }



        /// <summary>
        /// 操作数据上交
        /// </summary>
        /// <param name="orderModel"></param>
        /// <param name="orderId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public void CallWriteHqData(KoubeiCateringOrderInfoQueryResponse orderModel, string orderId, string type)
        {
            // Builds HQ settlement records and hands them to KBHelper.CallWriteHqData as a list of
            // parameter arrays. Each array carries the values plus the SQL text itself, UTF-8 and
            // Base64 encoded, under @MDDD. Type 8 needs the order model and inserts a state 8 row,
            // while any other type copies the existing state 8 row as state 9. Every exception,
            // including those from KBHelper, is swallowed, so callers are not told whether HQ was
            // written.
            List<KbSqlParameter[]> sqlList = new List<KbSqlParameter[]>();
            try
            {
                if (type == "8")
                {
                    // With type 8 and a null model the list stays empty, but it is still passed to
                    // KBHelper.CallWriteHqData.
                    if (orderModel != null)
                    {
                        var MDDD = string.Empty;
                        var branchNo = KBOrderConfig.Current.BranchNo; ;
                        // The text is T-SQL (IF NOT EXISTS … BEGIN … END, GETDATE, bracketed
                        // names). Its existence check on orderId, orderState and businessType KB
                        // makes a repeated type 8 call insert nothing. The $@ strings have no
                        // interpolation holes and string.Format has no placeholders, so the text
                        // goes out as written.
                        MDDD = string.Format($@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='KB')
                                      begin   ");
                        MDDD += string.Format($@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'KB',@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq)  end;    ");
                        //平台服务费
                        var platFee = 0M;
                        //商户服务费
                        var mentFee = 0M;

                        var orderMoney = 0M;
                        var shipMoney = 0M;
                        var realMoney = 0M;
                        // platFee and mentFee split the same discount details that NewOrderAction
                        // summed into decYH. Example: a detail with RtDiscount 2 and MrtDiscount
                        // 1.5 gives platChargeFee 2 and merchantChargeFee 1.5, while the local
                        // rows got decYH 3.5.
                        if (orderModel.PayChannels != null)
                        {
                            foreach (var item in orderModel.PayChannels)
                            {
                                if (item.DiscountDetails != null)
                                {
                                    item.DiscountDetails.ForEach(dis =>
                                    {
                                        platFee += Convert.ToDecimal(dis.RtDiscount);
                                        mentFee += Convert.ToDecimal(dis.MrtDiscount);
                                    });
                                }
                            }
                        }
                        orderMoney = Convert.ToDecimal(orderModel.ServiceAmount);
                        shipMoney = 0M;
                        realMoney = Convert.ToDecimal(orderModel.BillAmount);

                        // orderId and orderIdView both come from orderModel.OrderId, while the
                        // later type 9 copy matches on the orderId argument of its own call, so
                        // the two values must be equal for that copy to find this row.
                        KbSqlParameter[] sql = new KbSqlParameter[]{new KbSqlParameter { ParaName = "@orderId", ParaValue = orderModel.OrderId },
                                                                    new KbSqlParameter { ParaName = "@orderStatus", ParaValue ="8"},
                                                                    new KbSqlParameter { ParaName = "@foodShareFeeChargeByPoi", ParaValue = orderMoney },
                                                                    new KbSqlParameter { ParaName = "@logisticsFee", ParaValue = shipMoney },
                                                                    new KbSqlParameter { ParaName = "@originalPrice", ParaValue = Convert.ToDecimal(orderModel.TradeAmount) },
                                                                    new KbSqlParameter { ParaName = "@wmPoiReceiveCent", ParaValue = realMoney },
                                                                    new KbSqlParameter { ParaName = "@ch_branchNo", ParaValue = branchNo},
                                                                    new KbSqlParameter { ParaName = "@platChargeFee", ParaValue =platFee},
                                                                    new KbSqlParameter { ParaName = "@merchantChargeFee", ParaValue = mentFee },
                                                                    new KbSqlParameter { ParaName = "@orderIdView", ParaValue = orderModel.OrderId},
                                                                    new KbSqlParameter { ParaName = "@mobile", ParaValue =string.IsNullOrEmpty(orderModel.UserMobile)?"": orderModel.UserMobile },
                                                                    new KbSqlParameter { ParaName = "@contact", ParaValue = "自取" },
                                                                    new KbSqlParameter { ParaName = "@dayseq", ParaValue ="" },
                                                                    new KbSqlParameter { ParaName = "@MDDD", ParaValue = Base64Encode(Encoding.UTF8, MDDD) }
                        };
                        sqlList.Add(sql);
                    }
                }
                else
                {
                    // For any type other than 8 the orderModel argument is ignored. The new row is
                    // an INSERT … SELECT copy of the state 8 row, with orderState 9 and the
                    // original operDate. If no state 8 row exists, for example because the type 8
                    // task has not run yet, nothing is inserted, and an existing state 9 row
                    // blocks a second copy.
                    var MDDD = @"
                           if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState='9' and  businessType='KB')
                           begin
                              INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8  and  businessType='KB'    
                           end
                             ";
                    KbSqlParameter[] sql = new KbSqlParameter[]{
                                                                new KbSqlParameter { ParaName = "@orderId", ParaValue = orderId },
                                                                new KbSqlParameter { ParaName = "@MDDD", ParaValue = Base64Encode(Encoding.UTF8, MDDD) }
                    };
                    sqlList.Add(sql);
                }
                // One call carries the whole list, which holds at most one array, and any failure
                // from it ends in the empty catch below.
                KBHelper.CallWriteHqData(sqlList);
            }
            catch (Exception)
            {
            }

        }





        /// <summary>
        /// (弃用)
        /// </summary>
        /// <param name="orderId"></param>
        public void AddOrderInfoToHq(string orderId)
        {
        }

        /// <summary>
        /// 在抽象工厂数据访问层需要添加的处理
        /// </summary>
        /// <returns>消费单号</returns>
        public string GetNewBillNo()
        {
            // Bill numbers are KB, then the date as yyMMdd, then a five-digit daily sequence. The
            // highest existing number with today's prefix is found by descending text order, which
            // matches numeric order because the length is fixed.
            string str_morpid = "KB";
            var oldbillno = "";
            string strdt = DateTime.Now.ToString("yyyyMMdd");
            // Substring(2) drops the century, so yyyyMMdd becomes yyMMdd.
            str_morpid = str_morpid + strdt.Substring(2);

            //从现有的单号中查出当天流水最多的一个
            string strSql = string.Format($"SELECT  rtrim(ch_billno) as  ch_billno FROM    t_kb_u_tmp_orderdish_qu " +
                $"WHERE   ch_billno LIKE  '{str_morpid}%' ORDER BY ch_billno DESC  limit 1");
            // The LIKE text is built only from the date prefix, and no parameters are passed.
            object resultObj = _dbHelper.ExecuteQueryAsSingle(strSql, CommandType.Text, null);
            if (resultObj != null)
            {
                oldbillno = resultObj.ToString();
                // An empty stored value starts the day at 00001, the same as finding no match at
                // all.
                if (string.IsNullOrEmpty(oldbillno))
                {
                    str_morpid = str_morpid + "00001";
                }
                else
                {
                    //查到当前流水号：最后的5位
                    int maxseq = Convert.ToInt32(resultObj.ToString().Substring(resultObj.ToString().Length - 5));
                    //加一计算出新的流水号
                    var nseq = (1000000 + maxseq + 1).ToString();
                    // The last five characters are parsed and incremented, and adding 1000000 pads
                    // with zeros before the last five digits are kept. Example: …00042 gives 42,
                    // then 1000043, then 00043. At 99999 the sum is 1100000, whose last five
                    // digits are 00000. Convert.ToInt32 throws when those five characters are not
                    // digits.
                    str_morpid = str_morpid + nseq.Substring(nseq.Length - 5);
                }
            }
            else
            {
                str_morpid = str_morpid + "00001";
            }


            // The number is not stored here; a later call sees it only after NewOrderAction has
            // inserted rows that carry it.
            return str_morpid;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 执行SQL语句，并返回一个泛型实例
        /// </summary>
        /// <typeparam name="T">泛型实例类型</typeparam>
        /// <param name="sql">SQL语句</param>
        /// <returns>泛型实例</returns>
        private T QueryDataSource<T>(string sql)
        {
            // Runs the SQL without parameters and round-trips the DataTable through Json.NET.
            // Json.NET writes the table as an array of row objects keyed by column name, so T has
            // to be a collection type whose items have matching property names. A null table gives
            // default(T).
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);

            if (dt != null)
            {
                string jsonData = JsonConvert.SerializeObject(dt);
                return JsonConvert.DeserializeObject<T>(jsonData);
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Encodes the text's bytes in the given encoding as Base64. Only the conversion is inside
        /// the try, so GetBytes on a null source throws to the caller. If the conversion fails, the
        /// plain text is returned instead.
        /// </summary>
        private static string Base64Encode(System.Text.Encoding encodeType, string source)
        {
            string strRes = string.Empty;

            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                strRes = Convert.ToBase64String(bytes);
            }
            catch
            {
                strRes = source;
            }

            return strRes;
        }

        #endregion

        #endregion
    }
}
