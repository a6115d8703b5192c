/*
 * Reads menu, promotion, table, branch and sold-out data from a local SQL Server database by
 * calling stored procedures through Dapper, and hands it back as typed lists for upload. Almost
 * every getter runs one procedure, buffers the rows with ToList, and stamps each row with the
 * service's ShopId and, for most types, BranchNo, so the rows carry the store identity that the
 * procedures do not supply. Several getters return an empty list without touching the database
 * when ClientContext.Current.Isplazav5 is set. A few methods write back instead: flagging sold-out
 * entries, applying price changes and setting the price-update flag. Two methods trigger
 * UpLoadDataMgr uploads.
 */
using Dapper;
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using JalviNo.Dinner.WCT3.ClientService.Services;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    /// <summary>
    /// Each method uses the Conn connection and the BranchNo and ShopId values, which are not
    /// declared in this class. Apart from the try/catch methods, database errors propagate to the
    /// caller.
    /// </summary>
    public class UploadDataService : BaseService, IUploadDataService
    {



        //* 获取全品项菜品资料
        public List<ItemInfo> GetItemInfo_ALl()
        {
            var dt = Conn.Query<ItemInfo>($"exec pr_wct_get_iteminfo_all").ToList();
            dt.ForEach(p => {
               
                p.branch_no = this.BranchNo ;
                p.shopid = this.ShopId;             
                // The outgoing price is copied from item_wmprice for every row, so whatever the
                // procedure returns in outprice is overwritten.
                p.outprice = p.item_wmprice;
            });
            return dt;
        }

        //* 获取菜品资
        public List<ItemInfo> GetItemInfo()
        {
            // This matches GetItemInfo_ALl step for step and differs only in which procedure
            // supplies the rows.
            var dt = Conn.Query<ItemInfo>($"exec pr_wct_get_iteminfo").ToList();
            dt.ForEach(p => {
               
                p.branch_no = this.BranchNo ;
                p.shopid = this.ShopId;             
                p.outprice = p.item_wmprice;
            });
            return dt;
        }

        //* 获取特价资料
        public List<ItemSpecialPrice> GetItemSpecialPrice()
        {
            var dt = Conn.Query<ItemSpecialPrice>($"exec pr_wct_get_item_specia_price").ToList();
            dt.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return dt;
        }
        //* 以前套菜有在菜品资料中 现修改上传
        public List<ItemInfo> GetItemSuit()
        {
            // Unlike the two item-info getters, this one leaves outprice as the query mapped it
            // and copies no price field.
            var dt = Conn.Query<ItemInfo>($"exec pr_wct_get_itemsuit").ToList();
            dt.ForEach(p =>
            {
                p.branch_no = BranchNo;
                p.shopid = ShopId;
            });
            return dt;
        }
        //* 菜做法资料
        public List<ItemOperationMethod> GetItemOperationMethod()
        {
            var dt = Conn.Query<ItemOperationMethod>($"exec pr_wct_get_item_operation_method").ToList();
            dt.ForEach(p =>
            {
                p.shopid = ShopId;
                p.branch_no = BranchNo;
            });
            return dt;
        }
        //* 门店信息
        public BranchInfo GetBranchInfo()
        {
            try
            {
                    // FirstOrDefault keeps only the first row. If the procedure returns no row,
                    // the assignment to shopid throws, the catch logs it, and the method returns
                    // null.
                    var dt = Conn.Query<BranchInfo>($"exec pr_wct_get_branch_info").FirstOrDefault();
                dt.shopid = this.ShopId;
                    return dt;
            }
            catch (Exception e)
            {
                // Failures are logged at Info level rather than Error, and control falls through
                // to the null return.
                ClientLogger.Info("GetBranchInfoError:" + e.Message);
            }

            return null;
        }
        //* 厨房组
        public List<ItemType> GetItemType()
        {
            var dt = Conn.Query<ItemType>($"exec pr_wct_get_itemtype").ToList();
            dt.ForEach(p =>
            {
                p.shopid = this.ShopId;
                p.branch_no = this.BranchNo;
            });
            return dt;
        }
        /// <summary>
        /// 餐桌房型
        /// </summary>
        /// <returns></returns>
        public List<TableType> GetTableType()
        {
            // For this mode no table types are read or uploaded, so callers get an empty list,
            // never null.
            if (ClientContext.Current.Isplazav5)
                return new List<TableType>();
            var dt = Conn.Query<TableType>($"exec pr_wct_get_tabletype").ToList();
            dt.ForEach(p =>
            {
                p.shopid = this.ShopId;
                p.branch_no = this.BranchNo;
            });
            return dt;
        }

        //* 获取餐桌房型基础资料
        public List<TableInfo> GetTableInfo()
        {
            // Table rows get both identity fields. Their key name casing matches the item lists,
            // not the promotion types.
            var dt = Conn.Query<TableInfo>($"exec pr_wct_get_tableinfo").ToList();
            dt.ForEach(p =>
            {
                p.shopid = ShopId;
                p.branch_no = BranchNo;

            });
            return dt;
        }

        //* 优惠资料
        public List<Promotion> GetPromotion()
        {
            // The promotion types (Promotion, PromotionOmType, PromotionPro and the member combo
            // master and detail) use the ShopId/BranchNo property spelling, while the item and
            // table types use shopid/branch_no.
            var dt = Conn.Query<Promotion>($"exec pr_wct_get_promotion_upload").ToList();
            dt.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return dt;

        }

  
        //* 优惠就餐方式
        public List<PromotionOmType> GetPromotionOmType()
        {
            var dt = Conn.Query<PromotionOmType>($"exec pr_wct_get_promotion_omtype").ToList();
            dt.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return dt;

        }
        //* 优惠促销品资料
        public List<PromotionPro> GetPromotionPro()
        {
            var dt = Conn.Query<PromotionPro>($"exec pr_wct_get_promotion_pro").ToList();
            dt.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return dt;
        }
        //* 会员优惠组合主表
        public List<ItemPromotionMaster> GetItemPromotionMaster()
        {
            var dt = Conn.Query<ItemPromotionMaster>($"exec pr_wct_get_Item_promotion_master").ToList();
            dt.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return dt;
        }

        //* 会员优惠组合明细表
        public List<ItemPromotionDetail> GetItemPromotionDetail()
        {
            var dt = Conn.Query<ItemPromotionDetail>($"exec pr_wct_get_Item_promotion_detail").ToList();
            dt.ForEach(p => {
                p.ShopId = this.ShopId;
                p.BranchNo = this.BranchNo;
            });
            return dt;
        }

      

        /// <summary>
        /// [服务]获取估清资料清单
        /// </summary>
        /// <returns></returns>
        public List<ItemWarn> GetItemWarn()
        {
            try
            {
                //1-产品估清 2-时令估清
                var warnlst = Conn.Query<ItemWarn>("exec pr_wct_get_diswarn").ToList();
                {
                    warnlst.ForEach(p =>
                    {
                        p.BranchNo = this.BranchNo;
                        p.ShopId = this.ShopId;
                    });
                }
                // The count is logged only when at least one entry exists, so an empty result
                // leaves no trace in the log.
                if (warnlst.Count() > 0)
                    ClientLogger.Info($"找到{warnlst.Count()}条估清数据");
                return warnlst;
            }
            catch (Exception e)
            {
                ClientLogger.Error("Run SP Error :pr_wct_get_diswarn " + e.Message);
                // A failing procedure gives the same empty list as having no sold-out data, so
                // callers cannot tell the two apart without the error log.
                return new List<ItemWarn>();
            }

        }

        /// <summary>
        /// [服务]发送产品估清信息
        /// </summary>
        /// <param name="flowId"></param>
        public void SetItemWarnState(int flowId)
        {
            try
            {
                DynamicParameters p = new DynamicParameters();
                // The flow id is passed as the int_flowid parameter of the write-back procedure.
                // Errors are logged and swallowed, so the caller gets no sign that the write-back
                // failed.
                p.Add("int_flowid", flowId);
                Conn.Execute("pr_wct_writeback_dishwarn", p, commandType: System.Data.CommandType.StoredProcedure);
            }
            catch (Exception e)
            {
                ClientLogger.Error(e.Message);
            }

        }

        /// <summary>
        /// 获取模拟微信展示菜品属性
        /// </summary>
        public List<WxSimProductAttrModel> GetWxSimProductAttr()
        {
            // Isplazav5 is checked first, so a context with both Isplazav5 and Iscyms3 set still
            // gets an empty list.
            if (ClientContext.Current.Isplazav5)
            {
                return new List<WxSimProductAttrModel>();
            }
            else
            {
                DynamicParameters p = new DynamicParameters();
                if (ClientContext.Current.Iscyms3) {
                    // Only in Iscyms3 mode is the franchisee number sent. Otherwise the procedure
                    // is called with an empty parameter set.
                    p.Add("@franchiseesNo", ClientContext.Current.FracnchNo);
                }
                var lst = Conn.Query<WxSimProductAttrModel>("pr_wct_get_wx_sim_product_attr", p, commandType: System.Data.CommandType.StoredProcedure).ToList();
                lst.ForEach(m =>
                {
                    // Only shopid is stamped on these rows. BranchNo is not applied to the
                    // simulated WeChat attribute, category or SPU models.
                    m.shopid = this.ShopId;
                });
                return lst;

            }

        }
        /// <summary>
        /// 获取模拟微信展示菜品类型
        /// </summary>
        public List<WxSimProductCategoryModel> GetWxSimProductCategory() {
            if (ClientContext.Current.Isplazav5)
            {
                return new List<WxSimProductCategoryModel>();
            }
            else
            {
                DynamicParameters p = new DynamicParameters();
                if (ClientContext.Current.Iscyms3) {
                    p.Add("@franchiseesNo", ClientContext.Current.FracnchNo);
                }
                // This uses the same mode checks and franchisee parameter as GetWxSimProductAttr,
                // against the category procedure.
                var lst = Conn.Query<WxSimProductCategoryModel>("pr_wct_get_wx_sim_product_category", p, commandType: System.Data.CommandType.StoredProcedure).ToList();
                lst.ForEach(m =>
                {
                    m.shopid = this.ShopId;
                });
                return lst;
            }
        }
        /// <summary>
        /// 获取模拟微信展示菜品
        /// </summary>
        public List<WxSimProductSpuModel> GetWxSimProductSpu() {
            if (ClientContext.Current.Isplazav5)
            {
                return new List<WxSimProductSpuModel>();
            }
            else
            {
                DynamicParameters p = new DynamicParameters();
                if (ClientContext.Current.Iscyms3) {
                    p.Add("@franchiseesNo", ClientContext.Current.FracnchNo);
                }
                // This uses the same pattern again for the product SPU rows.
                var lst = Conn.Query<WxSimProductSpuModel>("pr_wct_get_wx_sim_product_spu", p, commandType: System.Data.CommandType.StoredProcedure).ToList();
                lst.ForEach(m =>
                {
                    m.shopid = this.ShopId;
                });
                return lst;
            }
        }

        //调价生效
		public void DishPriceFlowEffect()
		{
			try
			{
                ClientLogger.Info("pr_dish_priceflow_effect");
                // The procedure runs with no parameters. The name is logged before the call, so a
                // log line does not prove it succeeded.
                Conn.Execute("pr_dish_priceflow_effect",  commandType: System.Data.CommandType.StoredProcedure);
			}
			catch (Exception e)
			{
                ClientLogger.Error(e.Message);
			}
		}

        //检测价格是否有更新
        public bool GetHavePriceEffect() {
            try
            {
                // The parameter lookup takes a first argument, a key and a default of '0'.
                // Isplazav5 mode swaps the first argument for an empty string and keeps the key
                // and default.
                var sql = "select dbo.f_wx_get_parameter('0','have_priceeffect','0')";
                if (ClientContext.Current.Isplazav5) {
                    sql = "select dbo.f_wx_get_parameter('','have_priceeffect','0')";
                }
                ClientLogger.Info(sql);
                var res = Conn.ExecuteScalar<string>(sql);
                // Only the exact string "1" counts as an update. A null result, any other value,
                // or an exception yields false.
                return res == "1";
            }
            catch (Exception e)
            {
                ClientLogger.Error(e.Message);
                return false;
            }
        }
        //调用调价是否有生效的储存过程
        public void ExecHavePriceEffect() {
            try
            {
                // This writes the same 'have_priceeffect' key that GetHavePriceEffect reads, using
                // a fixed first argument of '0' and value '0', with no Isplazav5 variant. Errors
                // are logged and swallowed.
                var sql = "exec pr_wxsf_sys_param '0','have_priceeffect','有价格更新，助手则重新上传菜品资料','0'";
                ClientLogger.Info(sql);
                Conn.Execute(sql);


            }
            catch (Exception e)
            {
                ClientLogger.Error(e.Message);
            }
        }
        /// <summary>
        /// 重启本地程序上传极划餐小程序JFSC数据
        /// </summary>
        /// <returns></returns>
        public APIResult UploadJFSCData()
        {
            // There is no try/catch, so an exception from the upload reaches the caller. Otherwise
            // State is true whatever the upload did.
            UpLoadDataMgr.UploadJFSCData();
            return new APIResult() { State = true };
        }
        /// <summary>
        /// 重启本地程序上传极划餐小程序门店数据
        /// </summary>
        /// <returns></returns>
        public APIResult UploadBranchData()
        {
            // This behaves like UploadJFSCData: State is true whenever UploadBranchData returns
            // normally.
            UpLoadDataMgr.UploadBranchData();
            return new APIResult() { State = true };
        }

        /// <summary>
        /// 检查估清菜品库存是否足够
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="vch_begin"></param>
        /// <param name="vch_end"></param>
        /// <param name="sign"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public APIResult SaleDishQuery(string branchno, string vch_begin, string vch_end, string sign, string type)
        {
            try
            {
                // All five arguments are passed as given, without checks, so null or empty strings
                // go straight to the procedure.
                DynamicParameters p = new DynamicParameters();
                p.Add("@branchno", branchno);
                p.Add("@vch_begin", vch_begin);
                p.Add("@vch_end", vch_end);
                p.Add("@sign", sign);
                p.Add("@type", type);
                var data = Conn.Query<SaleDish>("pr_wct_saledish_query", p, commandType: System.Data.CommandType.StoredProcedure).ToList();
                // The call is logged only after the query returns, so a failing call shows up only
                // in the error log, not here.
                ClientLogger.Info($"pr_wct_saledish_query '{branchno}','{vch_begin}','{vch_end}','{sign}','{type}'");
                return new APIResult() { State = true,Data=data };
            }
            catch (Exception e)
            {
                ClientLogger.Error("Run SP Error :pr_wct_saledish_query " + e.Message);
                // On failure the caller gets State false with the exception message in Msg and no
                // Data.
                return new APIResult() { State = false,Msg=e.Message };
            }
        }
	}
}
