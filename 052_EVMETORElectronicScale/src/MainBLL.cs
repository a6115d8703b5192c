/*
 * Business layer for item and scale data: most methods pass straight through to the shared
 * GParam.ServerBll, one builds an item query through MainDLL, and GetBalanceBranchList merges
 * server item details into the rows of the local scale table. Each MainBLL owns its own MainDLL,
 * used only for the local table and the item query.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.ElectronicScale.ApiLib;
//using EVMETOR.ElectronicScale.App_GlobalResources;

namespace EVMETOR.ElectronicScale
{
    public class MainBLL
    {
        private MainDLL _dal;

        public MainBLL()
        {
            this._dal = new MainDLL();
        }

        #region 基础数据加载

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetSystemData(string branchNo, string posId)
        {
            return GParam.ServerBll.GetSystemData();
        }

        /// <summary>
        /// 数据库系统参数
        /// </summary>
        /// <param name="sys_id"></param>
        /// <param name="defVal"></param> 
        /// <returns></returns>
        public string GetSystemValue(string sys_id, string defVal = null)
        {
            return GParam.ServerBll.GetDBSystemValue(sys_id, defVal);
        }

        /// <summary>
        /// 获取商品类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemCls()
        {
            return GParam.ServerBll.GetItemCls();
        }

        /// <summary>
        /// 获取商品品牌
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemBrand()
        {
            return GParam.ServerBll.GetItemBrand();
        }

        /// <summary>
        /// 获取商品供应商
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemSup()
        {
            return GParam.ServerBll.GetItemSup();
        }

        /// <summary>
        /// 获取商品资料
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByBas(string branchNo, t_bd_item_info_select selectModel)
        {
            // The empty item number is replaced inside MainDLL when the selection asks for a
            // single item.
            return _dal.GetItemInfoByBasFromServer(branchNo, string.Empty, selectModel);
          
        }

        #endregion

        /// <summary>
        /// 获取商品数据（分店流水表数据）
        /// </summary>
        /// <returns></returns>
        public DataTable GetBalanceBranchList(string branchNo)
        {
            // Starts from the local t_rm_balance rows, whose name, price and flag columns are
            // blank or zero placeholders from the query until filled below.
            DataTable dataSource = this._dal.GetLocalBalanceInfo();
            // A null or empty local table is returned as is, without a server call.
            if (dataSource == null || dataSource.Rows.Count == 0)
            {
                return dataSource;
            }

            // Distinct item numbers in first-seen order, sent to the server as one batch.
            List<string> items = new List<string>();
            // Maps item_no to its row indexes. A duplicate item_no in the local table gets one
            // entry holding every matching row index.
            Dictionary<string, List<int>> itemExists = new Dictionary<string, List<int>>();

            for (int i = 0; i < dataSource.Rows.Count; i++)
            {
                // Rows with a blank item_no are not looked up, so they keep the placeholder
                // values.
                string itemNo = SIString.TryStr(dataSource.Rows[i]["item_no"]);
                if (!string.IsNullOrEmpty(itemNo))
                {
                    if (!itemExists.ContainsKey(itemNo))
                    {
                        items.Add(itemNo);
                        itemExists.Add(itemNo, new List<int>());
                    }
                    // Example: if rows 2 and 5 both hold item_no 0101, items gets 0101 once and
                    // itemExists["0101"] is [2, 5], so one server row later updates both.
                    itemExists[itemNo].Add(i);
                }
            }

            // Queried with GParam.BranchNo and GParam.POS_ID; server rows whose item_no has no
            // local row are ignored by the loop below.
            DataTable baseInfos = GParam.ServerBll.GetSavedScaleBasicItemInfo(GParam.BranchNo, GParam.POS_ID, items);

            // A local row with no matching server row keeps its placeholders; if the server
            // returns the same item twice, the later row overwrites the earlier one.
            for (int i = 0; i < baseInfos.Rows.Count; i++)
            {
                DataRow row = baseInfos.Rows[i];
                string itemNo = SIString.TryStr(row["item_no"]);
                if (!string.IsNullOrEmpty(itemNo) && itemExists.ContainsKey(itemNo))
                {
                    foreach (int idx in itemExists[itemNo])
                    {
                    // Only these nine detail columns are overwritten in place; local columns such
                    // as tare and partno are left as read.
                    DataRow lrow = dataSource.Rows[idx];
                    lrow["weighing"] = row["weighing"];         //称重类型
                    lrow["change_price"] = row["change_price"]; //允许改价
                    lrow["en_dis"] = row["en_dis"];             //允许折扣
                    lrow["item_name"] = row["item_name"];       //商品名称 
                    lrow["item_subname"] = row["item_subname"]; //商品短名
                    lrow["price"] = row["price"];               //价格
                    lrow["base_price"] = row["base_price"];      //统一价
                    lrow["sale_price"] = row["sale_price"];     //时价
                    lrow["item_subno"] = row["item_subno"];
                    }
                }
            }

            // Returns the same table instance GetLocalBalanceInfo produced, now updated in memory;
            // no save call is made here.
            return dataSource;
        }


        /// <summary>
        /// 不考虑流水表的有效性
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetBalanceBranchListNoItem(string branchNo)
        {
            return GParam.ServerBll.GetBalanceBranchListNoItem(branchNo);
        }

        /// <summary>
        /// 获取当前流水商品所有的称重商品
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemInfoByAllWeight(string branchNo)
        {
            return GParam.ServerBll.GetItemInfoByAllWeight(branchNo);
        }

        /// <summary>
        /// 获取用户价格权限
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public string GetPriceGrant(string operID)
        {
            return GParam.ServerBll.GetPriceGrant(operID);
        }
    }
}
