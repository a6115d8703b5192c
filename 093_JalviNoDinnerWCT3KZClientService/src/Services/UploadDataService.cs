/*
 * Runs stored procedures over Conn and maps their rows into lists of KZSocketMiddleware models.
 * Most methods stamp every item with this service's ShopId and BranchNo. Some methods map rows
 * with Dapper; others fill a DataSet and send its first table through JSON serialization.
 * UploadData posts any list in fixed-size batches and, for each accepted batch, passes every id
 * the server returns to SetItemWarnState. CheckIsCanUploadData reads the WCT_KZDOWN parameter, and
 * UpdateUploadDataState sets it to 0, which blocks later uploads until it is raised again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility;
using Newtonsoft.Json;
using Dapper;
using System.Data.SqlClient;
using JalviNo.Dinner.KZSocketMiddleware;
using System.Data;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JALVINO.BCP;


namespace JalviNo.Dinner.WCT3.KZClientService.Services
{
    /// <summary>
    /// ClientServiceContainer registers this class under each interface it implements other than
    /// ISocketServiceBase, because it implements that interface.
    /// </summary>
    public class UploadDataService : BaseService, IUploadDataService, ISocketServiceBase
    {
        /// <summary>
        /// 获取所有菜品信息
        /// </summary>
        /// <returns></returns>
        public List<ItemInfo> GetItemInfo_ALl()
        {
            string sql = @"exec pr_wct_get_iteminfo_all_kz";
            SqlCommand sqlComm = Conn.CreateCommand();
            sqlComm.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter(sqlComm);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            // Serializing the DataTable and deserializing it as a list maps columns to properties
            // by name through Json.NET. Only Tables[0] is read, so any extra result sets are
            // ignored.
            var itemInfos = JsonConvert.DeserializeObject<List<ItemInfo>>(JsonConvert.SerializeObject(ds.Tables[0]));
            itemInfos.ForEach(p => {
                p.branch_no = this.BranchNo;
                p.shopid = this.ShopId;
            });
            return itemInfos;
        }

        /// <summary>
        /// 获取需要上传的数据
        /// </summary>
        /// <returns></returns>
        public List<ItemInfo> GetItemInfo()
        {
            string sql = @"exec pr_wct_get_iteminfo_kz";
            SqlCommand sqlComm = Conn.CreateCommand();
            sqlComm.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter(sqlComm);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            var itemInfos = JsonConvert.DeserializeObject<List<ItemInfo>>(JsonConvert.SerializeObject(ds.Tables[0]));
            itemInfos.ForEach(p => {
                p.branch_no = this.BranchNo;
                p.shopid = this.ShopId;
            });
            return itemInfos;
        }

        public List<ItemSpecialPrice> GetItemSpecialPrice()
        {
            // Dapper maps columns to properties by name, and ToList materializes the rows before
            // the stamping loop runs.
            var datas = Conn.Query<ItemSpecialPrice>(@"exec pr_wct_get_item_specia_price").ToList();
            datas.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return datas;
        }
        /// <summary>
        /// 获取需要上传的单包套餐
        /// </summary>
        /// <returns></returns>
        public List<ItemInfo> GetItemSuit()
        {
            var itemInfos = Conn.Query<ItemInfo>(@"exec pr_wct_get_itemsuit").ToList();
            itemInfos.ForEach(p => {
                p.branch_no = this.BranchNo;
                p.shopid = this.ShopId;
            });
            return itemInfos;
        }
        /// <summary>
        /// 获取需要上传的菜品操作手法
        /// </summary>
        /// <returns></returns>
        public List<ItemOperationMethod> GetItemOperationMethod()
        {
            var datas = Conn.Query<ItemOperationMethod>(@"exec pr_wct_get_item_operation_method_kz").ToList();
            datas.ForEach(p => {
                p.shopid = this.ShopId;
                p.branch_no = this.BranchNo;
            });
            return datas;
        }
        /// <summary>
        /// 获取需要上传的门店信息
        /// </summary>
        /// <returns></returns>
        public BranchInfo GetBranchInfo()
        {
          
            // Only the first row is kept. When there are no rows, null is returned as is. Only
            // shopid is stamped here, not a branch number.
            var datas = Conn.Query<BranchInfo>(@"exec pr_wct_get_branch_info").FirstOrDefault();
            if (datas != null)
            {
                datas.shopid = this.ShopId;
            }
            return datas;
        }

        /// <summary>
        /// 获取需要上传的菜品类别
        /// </summary>
        /// <returns></returns>
        public List<ItemType> GetItemType()
        {
            var datas = Conn.Query<ItemType>(@"exec pr_wct_get_itemtype").ToList();
            datas.ForEach(p => {
                p.shopid = this.ShopId;
                p.branch_no = this.BranchNo;
            });
            return datas;
        }
        /// <summary>
        /// 获取需要上传的桌台类型
        /// </summary>
        /// <returns></returns>
        public List<TableType> GetTableType()
        {
            var datas = Conn.Query<TableType>(@"exec pr_wct_get_tabletype").ToList();
            datas.ForEach(p => {
                p.shopid = this.ShopId;
                p.branch_no = this.BranchNo;
            });
            return datas;
        }
        /// <summary>
        /// 获取需要上传的桌台数据
        /// </summary>
        /// <returns></returns>
        public List<TableInfo> GetTableInfo()
        {
            var datas = Conn.Query<TableInfo>(@"exec pr_wct_get_tableinfo").ToList();
            datas.ForEach(p => {
                p.shopid = this.ShopId;
                p.branch_no = this.BranchNo;
            });
            return datas;
        }

        public List<Promotion> GetPromotion()
        {
            var datas = Conn.Query<Promotion>(@"exec pr_wct_get_promotion_upload").ToList();
            datas.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return datas;
        }

        public List<PromotionOmType> GetPromotionOmType()
        {
            var datas = Conn.Query<PromotionOmType>(@"exec pr_wct_get_promotion_omtype").ToList();
            datas.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return datas;
        }

        public List<PromotionPro> GetPromotionPro()
        {
            var datas = Conn.Query<PromotionPro>(@"exec pr_wct_get_promotion_pro").ToList();
            datas.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return datas;
        }

        public List<ItemPromotionMaster> GetItemPromotionMaster()
        {
            var datas = Conn.Query<ItemPromotionMaster>(@"exec pr_wct_get_Item_promotion_master").ToList();
            datas.ForEach(p =>
            {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return datas;
        }

        public List<ItemPromotionDetail> GetItemPromotionDetail()
        {
            var datas = Conn.Query<ItemPromotionDetail>(@"exec pr_wct_get_Item_promotion_detail").ToList();
            datas.ForEach(p =>
            {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return datas;
        }
        
        public List<JalviNo.Dinner.KZSocketMiddleware.Model.ItemWarn> GetItemWarn()
        {
            string sql = @"exec pr_wxsf_dishwarn_get_soh";
            SqlCommand sqlComm = Conn.CreateCommand();
            sqlComm.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter(sqlComm);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            var datas = JsonConvert.DeserializeObject<List<JalviNo.Dinner.KZSocketMiddleware.Model.ItemWarn>>(JsonConvert.SerializeObject(ds.Tables[0]));
            datas.ForEach(p => {
                p.BranchNo = this.BranchNo;
                p.ShopId = this.ShopId;
                // Status "0" gives is_sell "1" and clears warn_begin and warn_end. Any other
                // status, including null, gives is_sell "2" and keeps the warning window.
                if (p.warn_status == "0")
                {
                    p.is_sell = "1";
                    p.warn_begin = "";
                    p.warn_end = "";
                }
                else
                {
                    p.is_sell = "2";
                }
            });
            return datas;
        }

        public List<JalviNo.Dinner.KZSocketMiddleware.Model.WaterFeeModel> GetWaterFee()
        {

            string sql= @"exec pr_wct_m_get_teafee_list_kz";
            SqlCommand sqlComm = Conn.CreateCommand();
            sqlComm.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter(sqlComm);
            DataSet ds = new DataSet();
            adapter.Fill(ds);            
            // Unlike the item queries, these rows are returned without ShopId or BranchNo.
            var models = JsonConvert.DeserializeObject<List<JalviNo.Dinner.KZSocketMiddleware.Model.WaterFeeModel>>(JsonConvert.SerializeObject(ds.Tables[0]));
      
            return models;
        }

        public List<JalviNo.Dinner.KZSocketMiddleware.Model.BusTypeModel> GetBusType()
        {

            string sql = @"exec pr_wct_m_get_bustype_kz";
            SqlCommand sqlComm = Conn.CreateCommand();
            sqlComm.CommandText = sql;
            SqlDataAdapter adapter = new SqlDataAdapter(sqlComm);
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            var model = JsonConvert.DeserializeObject<List<JalviNo.Dinner.KZSocketMiddleware.Model.BusTypeModel>>(JsonConvert.SerializeObject(ds.Tables[0]));
            return model;
        }
        public void SetItemWarnState(int flowId)
        {
            try
            {
                var p = new DynamicParameters();
                p.Add("int_flowid", flowId);
                Conn.Execute("pr_wxsf_dishwarn_writeback_soh", p, null, null, System.Data.CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so one failed write-back does not stop
                // UploadData's loop over the returned ids.
                ClientLogger.Error(ex.Message, null);
            }
        }



        public void UploadWran()
        {

        }

        public int UploadData<T>(string url, int uploadSize, int uploadCount, List<T> list)
        {
            // An empty list returns the incoming uploadCount unchanged, and nothing is posted.
            if (list.Count == 0)
            {
                return uploadCount;
            }
            int i = 0;
            // uploadSize must be positive. With 25 items and uploadSize 10, the batches hold 10,
            // 10 and 5 items, and the loop ends once i*10 reaches 30.
            while (i * uploadSize < list.Count)
            {
                var datas = list.Skip(i * uploadSize).Take(uploadSize).ToList();
                // i advances before posting, so a failed batch is skipped rather than retried.
                i++;
                var uploadJson = JsonConvert.SerializeObject(datas);
                try
                {
                    var rev = Utils.Post<APIResult>(url, uploadJson, true);
                    if (!rev.State)
                    {
                        // A rejected batch is logged with its URL and JSON and is not counted.
                        ClientLogger.Error(string.Format("url:{0}||data:{1}", url, uploadJson), null);
                    }
                    else
                    {
                        // This always adds the batch's actual size, because Take never returns
                        // more than uploadSize; in the 25-item example the count grows by 10, 10
                        // and 5.
                        if (datas.Count < uploadSize)
                        {
                            uploadCount += datas.Count;
                        }
                        else
                        {
                            uploadCount += uploadSize;
                        }
                        // rev.Data must hold a JSON array of ints. If it fails to parse, the catch
                        // below logs the error after uploadCount has already grown, so that batch
                        // still counts as uploaded.
                        var ids = JsonConvert.DeserializeObject<List<int>>(rev.Data.ToString());
                        ids.ForEach(p => {
                            SetItemWarnState(p);
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Network and parse errors are logged with the batch and swallowed, so later
                    // batches are still posted.
                    ClientLogger.Error(string.Format("url:{0}||data:{1}", url, uploadJson), ex);
                }
            }
            return uploadCount;
        }

        /// <summary>
        /// 检查是否可以上传
        /// </summary>
        /// <returns></returns>
        public bool CheckIsCanUploadData()
        {
            // n starts at 1, so a failed query, an empty result or a non-numeric value all allow
            // uploading; only a value of 0 or below returns false.
            int n = 1;
            try
            {
                string sql = "SELECT dbo.f_wx_get_parameter('','WCT_KZDOWN','')";
                string  result = Conn.QueryFirst<string>(sql);
                if (result != null && !string.IsNullOrEmpty(result))
                {
                    n = System.Convert.ToInt32(result);
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("查询食通天检查是否上传标记失败！", ex);
            }
            return n > 0;
        }

        public void UpdateUploadDataState()
        {
            try
            {
                // Runs pr_wxsf_sys_param with oper_type "0000" to set WCT_KZDOWN to 0; after this,
                // CheckIsCanUploadData returns false until the value is raised again.
                string sql = string.Format("EXEC {0} @oper_type='{1}',@sys_var_id='{2}',@sys_var_name='{3}',@sys_var_value='{4}'", "pr_wxsf_sys_param", "0000", "WCT_KZDOWN", "客至订单自动上传标记", 0);
                Conn.Execute(sql);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("更新食通天检查是否上传标记失败！", ex);
            }
        }
    }
}
