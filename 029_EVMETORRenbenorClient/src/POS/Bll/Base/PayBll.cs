/*
 * Reads payment methods and gift data and maps each DataRow to a model through the
 * DataRowToIEntity* helpers. Most payment reads pick their source the same way. TransferSale mode
 * reads the local database, a connected client reads the server, and otherwise the local database
 * is used. The return and "other" DataTable lookups and all gift reads go only to the server. Null
 * tables become empty lists in the methods that check for them.
 */
using System.Data;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class PayBll
    {
        /// <summary>
        /// 通过付款方式编码返回实体
        /// </summary>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public t_bd_payment_info GetPayWayInfo(string payWay)
        {
            // TransferSale mode is tested first, so it overrides the connection flag.
            if (AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetPayWayInfo(payWay);
            }
            else if (GConn.IsConnectServer)
            {
                //在线状态之间读服务器   返回表头实体
                if (DBHelper.DbConnect())
                {
                    // Even when the client is flagged as connected, DbConnect is probed on every
                    // call. If it returns false, the same lookup is served from the local
                    // database.
                    return GConn.ServerDal.GetPayWayInfo(payWay);
                }
                else
                {
                    //连接服务器报错读本地 返回表头实体
                    return GConn.LocalDal.GetPayWayInfo(payWay);
                }

            }
            else
            {
                //脱机状态下读取本地数据库获取付款方式信息
                return GConn.LocalDal.GetPayWayInfo(payWay);
            }
        }


        /// <summary>
        /// 获取退货付款方式信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayWayInfoForRet()
        {
            // Always reads the server. Unlike the payment-way lookups, this method has no local
            // path.
            return GConn.ServerDal.GetPayWayInfoForRet();
        }

        /// <summary>
        /// 获取其他付款方式信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayWayInfoForOther()
        {
            // Server-only, like GetPayWayInfoForRet.
            return GConn.ServerDal.GetPayWayInfoForOther();
        }

        #region 赠品相关

        #region 赠品明细

        /// <summary>
        /// 取所有赠品明细
        /// </summary>
        /// <returns></returns>
        public List<t_rm_gift_item> GettGiftItem()
        {
            // If the DAL returns a null table, the empty list is returned.
            List<t_rm_gift_item> list = new List<t_rm_gift_item>();
            DataTable dt = null;
            dt = GConn.ServerDal.GettGiftItem();
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_rm_gift_item stock = DataRowToIEntityForGiftItem(row);
                    list.Add(stock);
                }
            }
            return list;
        }

        /// <summary>
        /// 映射一条数据为一个实体
        /// </summary>
        /// <param name="row">一条数据记录</param>
        /// <returns>实体</returns>
        public t_rm_gift_item DataRowToIEntityForGiftItem(DataRow row)
        {

            // A row must contain all four columns, because the DataRow string indexer throws
            // ArgumentException for an unknown column name.
            t_rm_gift_item model = new t_rm_gift_item();
            model.gift_cls_no = SIString.TryStr(row["gift_cls_no"]);//礼品类别号
            model.item_no = SIString.TryStr(row["item_no"]);//货号
            model.item_qty = SIString.TryDec(row["item_qty"]);//数量
            model.memo = SIString.TryStr(row["memo"]);//备注
            
            return model;
        }


        #endregion

        #region 赠品券

        /// <summary>
        /// 取所有赠品券
        /// </summary>
        /// <returns></returns>
        public List<t_rm_gift_certificate> GettGiftCertificate(List<string> cardLst)
        {
            List<t_rm_gift_certificate> list = new List<t_rm_gift_certificate>();
            DataTable dt = null;
            // The card list is passed to the server DAL unchanged. The method returns one model
            // per row that comes back.
            dt = GConn.ServerDal.GettGiftCertificate(cardLst);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_rm_gift_certificate stock = DataRowToIEntityForGift(row);
                    list.Add(stock);
                }
            }
            return list;
        }

        /// <summary>
        /// 映射一条数据为一个实体
        /// </summary>
        /// <param name="row">一条数据记录</param>
        /// <returns>实体</returns>
        public t_rm_gift_certificate DataRowToIEntityForGift(DataRow row)
        {

            // Every field is read as a string through TryStr, including status and gift_type.
            t_rm_gift_certificate model = new t_rm_gift_certificate();
            model.giftcert_no = SIString.TryStr(row["giftcert_no"]);//赠品券号
            model.oper_id = SIString.TryStr(row["oper_id"]);//操作员代码
            model.status = SIString.TryStr(row["status"]);//状态
            model.send_branch = SIString.TryStr(row["send_branch"]);//发行门店
            model.flow_no = SIString.TryStr(row["flow_no"]);//小票流水号
            model.pay_oper = SIString.TryStr(row["pay_oper"]);//回收操作员
            model.pay_branch = SIString.TryStr(row["pay_branch"]);//回收门店
            model.gift_type = SIString.TryStr(row["gift_type"]);//礼品类别编码

            return model;
        }

        #endregion

        #region 赠品类别

        /// <summary>
        /// 取所有赠品类别
        /// </summary>
        /// <returns></returns>
        public List<t_rm_gift_cls> GettGiftCls()
        {
            List<t_rm_gift_cls> list = new List<t_rm_gift_cls>();
            DataTable dt = null;
            // Server-only, with the same null-to-empty-list handling as the other gift reads.
            dt = GConn.ServerDal.GettGiftCls();
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_rm_gift_cls stock = DataRowToIEntityForGiftCls(row);
                    list.Add(stock);
                }
            }
            return list;
        }

        /// <summary>
        /// 取单个赠品类别
        /// </summary>
        /// <returns></returns>
        public DataTable GettGiftClsTable(string clsNo)
        {
            // Returns the raw server table for one category without mapping it to t_rm_gift_cls.
            return GConn.ServerDal.GettGiftCls(clsNo);
        }

        /// <summary>
        /// 映射一条数据为一个实体
        /// </summary>
        /// <param name="row">一条数据记录</param>
        /// <returns>实体</returns>
        public t_rm_gift_cls DataRowToIEntityForGiftCls(DataRow row)
        {

            // face_amount and consume_amt are converted with TryDec, and the rest through TryStr.
            t_rm_gift_cls model = new t_rm_gift_cls();
            model.gift_cls_no = SIString.TryStr(row["gift_cls_no"]);//礼品类别号
            model.gift_cls_name = SIString.TryStr(row["gift_cls_name"]);//礼品类别名称
            model.gift_cls = SIString.TryStr(row["gift_cls"]);//礼品类别
            model.memo  = SIString.TryStr(row["memo"]);//备注
            model.face_amount = SIString.TryDec(row["face_amount"]);//面额
            model.consume_amt = SIString.TryDec(row["consume_amt"]);//消费额


            return model;
        }


        #endregion
        #endregion

        #region 原来脱机付款方式相关

        /// <summary>
        /// 获取付款方式List
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetPayWayInfo()
        {
            // Uses the same three-way source choice as the single lookup, but without the
            // DbConnect probe. A connected flag alone sends the read to the server.
            List<t_bd_payment_info> list = new List<t_bd_payment_info>();
            DataTable dt = null;
            //TransferSale模式   从自己的数据库读取
            if (AppInfo.IsTranferSale)
            {
                dt = GConn.LocalDal.GetPayWayInfo();
            }
            else if (GConn.IsConnectServer)
            {
                //从服务器端读取数据
                dt = GConn.ServerDal.GetPayWayInfo();
            }
            else
            {
                //从本地数据库读取
                dt = GConn.LocalDal.GetPayWayInfo();
            }
            // A null table from any source yields an empty list.
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_bd_payment_info payment_info = DataRowToIEntity(row);
                    list.Add(payment_info);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取其他付款方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetOtherPayWayForTable()
        {
            // Returns the chosen source's table as it is, without mapping.
            DataTable dt;
            //TransferSale模式   从自己的数据库读取
            if (AppInfo.IsTranferSale)
            {
                dt = GConn.LocalDal.GetOtherPayWay();
            }
            else if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetOtherPayWay();
            }
            else
            {
                dt = GConn.LocalDal.GetOtherPayWay();
            }
            return dt;
        }

        /// <summary>
        /// 获取其他付款方式
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetOtherPayWay()
        {
            // Source selection matches GetOtherPayWayForTable. The rows are then mapped through
            // DataRowToIEntity.
            DataTable dt;
            //TransferSale模式   从自己的数据库读取
            if (AppInfo.IsTranferSale)
            {
                dt = GConn.LocalDal.GetOtherPayWay();
            }
            else if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetOtherPayWay();
            }
            else
            {
                dt = GConn.LocalDal.GetOtherPayWay();
            }

            List<t_bd_payment_info> list = new List<t_bd_payment_info>();
            foreach (DataRow row in dt.Rows)
            {
                t_bd_payment_info payment_info = DataRowToIEntity(row);
                list.Add(payment_info);
            }

            return list;
        }

        /// <summary>
        /// 获取付款方式List
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetPayWayInfoPrilevo()
        {
            // Every branch below replaces this table with the chosen source's result.
            DataTable dt = new DataTable();
            //TransferSale模式   从自己的数据库读取
            if (AppInfo.IsTranferSale)
            {
                dt = GConn.LocalDal.GetPayWayInfoPrilevo();
            }
            else if (GConn.IsConnectServer)
            {
                //从服务器端读取数据
                dt = GConn.ServerDal.GetPayWayInfoPrilevo();

            }
            else
            {
                //从本地数据库读取
                dt = GConn.LocalDal.GetPayWayInfoPrilevo();
            }
            // Each row becomes a t_bd_payment_info through the shared mapper.
            List<t_bd_payment_info> list = new List<t_bd_payment_info>();
            foreach (DataRow row in dt.Rows)
            {
                t_bd_payment_info payment_info = DataRowToIEntity(row);
                list.Add(payment_info);
            }

            return list;
        }

        /// <summary>
        /// 映射一条数据为一个实体
        /// </summary>
        /// <param name="row">一条数据记录</param>
        /// <returns>实体</returns>
        public t_bd_payment_info DataRowToIEntity(DataRow row)
        {
            // All payment-list methods share this mapper, so each source's table must supply all
            // eight columns. rate and default_amt are converted with TryDec, and the rest through
            // TryStr.
            t_bd_payment_info model = new t_bd_payment_info();
            model.pay_way = SIString.TryStr(row["pay_way"]);
            model.pay_flag = SIString.TryStr(row["pay_flag"]);
            model.pay_name = SIString.TryStr(row["pay_name"]);
            model.rate = SIString.TryDec(row["rate"]);
            model.default_amt = SIString.TryDec(row["default_amt"]);

            model.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            model.jf_flag = SIString.TryStr(row["jf_flag"]);
            model.pay_memo = SIString.TryStr(row["pay_memo"]);
            return model;
        }

        /// <summary>
        /// 获取付款方式List
        /// </summary>
        /// <returns></returns>
        public List<t_bd_payment_info> GetAllPayWayInfo()
        {
            // Uses the same source choice as the other list readers, with no DbConnect probe
            // before the server read.
            DataTable dt = null;
            //TransferSale模式   从自己的数据库读取
            if (AppInfo.IsTranferSale)
            {
                dt = GConn.LocalDal.GetAllPayWayInfo();
            }
            else if (GConn.IsConnectServer)
            {
                //从服务器端读取数据
                dt = GConn.ServerDal.GetAllPayWayInfo();

            }
            else
            {
                //从本地数据库读取
                dt = GConn.LocalDal.GetAllPayWayInfo();
            }
            List<t_bd_payment_info> list = new List<t_bd_payment_info>();
            // A null table leaves the list empty rather than throwing.
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    t_bd_payment_info payment_info = DataRowToIEntity(row);
                    list.Add(payment_info);
                }
            }

            // One entry is returned per source row, in the order the source returned them.
            return list;
        }




        #endregion
    }
}
