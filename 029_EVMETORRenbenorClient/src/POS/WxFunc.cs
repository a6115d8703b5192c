/*
 * Downloads WeChat mall orders from a remote data-exchange service and stores them in the local
 * database. Each request URL comes from GetUrl, which needs the merchant id that ShopID loads
 * lazily from the HQ parameter dictionary. Each downloaded batch follows the same path: collect
 * its distinct order numbers, turn every order line into guarded insert SQL grouped by order
 * number, save the SQL through WddBll, then post one acknowledgement per order number back to the
 * service. getOrderBillByOrderNo fetches a single order, while getNewOrder keeps fetching new
 * orders until its loop stops.
 */
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.Common;
using t_rm_saleflow = EVMETOR.Renbenor.Model.Pos.t_rm_saleflow;
using t_rm_payflow = EVMETOR.Renbenor.Model.Pos.t_rm_payflow;
using WxOrder = EVMETOR.Renbenor.Client.Common.WxOrder;
using WddBll = EVMETOR.Renbenor.Client.POS.Bll.Base.WddBll;
using AppInfo = EVMETOR.Renbenor.Common.AppInfo;
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using Newtonsoft.Json;
using EVMETOR.FOOD.Model;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 微信相关的函数
    /// </summary>
    public static class WxFunc
    {
        #region WebSocket启动
        /// <summary>
        /// Native export from pbulity.dll that takes a URL and content and returns a string;
        /// strings are marshalled as ANSI.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("pbulity.dll", EntryPoint = "SendJsonToWeb", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public  static extern string SendJsonToWeb(string webUrl, string content);

        #endregion
        /// <summary>
        /// Cached merchant id; the getter treats both null and empty as not loaded.
        /// </summary>
        private static string _shopID = null;

        /// <summary>
        /// 商户号，在PLAT中，由平台开通，写进hqdic表中，wx_shop_id
        /// </summary>
        public static string ShopID
        {
            get
            {
                // An empty value read from HQ is not cached, so every later access reads the
                // dictionary again; setting ShopID to null or empty also forces a reload.
                if (string.IsNullOrEmpty(_shopID))
                {
                    // When the key is missing, the default "N" is returned; GetUrl and both
                    // download methods treat it as no merchant id.
                    _shopID = GetHqDicValue("wx_shop_id", "N");
                }
                return _shopID;
            }
            set
            {
                _shopID = value;
            }

        }


        /// <summary>
        /// 获取url
        /// </summary>
        /// <param name="oper">操作标识</param>
        /// <returns></returns>
        public static string GetUrl(string oper)
        {



            //统一处理URL为空的情况
            if (WxFunc.ShopID == "N")
            {
                // Callers treat an empty URL as a failure to build the request.
                return "";
            }

            //正式地址
            string rootUrl = "http://mall.example";

            //测试地址
            string rootUrlTest = "http://203.0.113.17/wxmall";

            //以下是测试URL
            string oper2 = oper;
            string url;
            // A "_test" suffix selects the test root and is removed before the switch, e.g.
            // "dwn_bill_test" becomes the test root plus the "dwn_bill" endpoint.
            if (oper2.Substring(oper2.Length - 5) == "_test")
            {
                url = rootUrlTest;
                oper2 = oper2.Substring(0, oper2.Length - 5);
            }
            else
            {
                url = rootUrl;
            }

            // Known operations append a dataExchange.ashx query carrying shopid and a branch; any
            // other operation gives an empty URL.
            switch (oper2)
            {
                case "getbill_byno":
                    // The query ends with branchno so the caller can append further parameters
                    // such as "&tel=".
                    url = url +
                          "/SSashx/dataExchange.ashx?operation=getneworderbillbytelorno&shopid=" +
                          WxFunc.ShopID + "&branchno=" + GSale.BranchNo;
                    break;

                case "dwn_bill":
                    url = url + "/SSashx/dataExchange.ashx?operation=downorderbills&shopid=" + WxFunc.ShopID +
                          "&branchno=" + GSale.BranchNo;
                    break;
                case "getneworderbills":
                    // New-order downloads always use branch "000" instead of the current POS
                    // branch.
                    url = url + "/SSashx/dataExchange.ashx?operation=getneworderbills&shopid=" + WxFunc.ShopID + "&branchno=000";
                    break;

                default:
                    url = "";
                    break;

            }
            return url;
        }


        /// <summary>
        /// Downloads the order(s) matching sheet_no, saves them, acknowledges them and returns the
        /// trimmed number of the first returned line; every failure branch shows a message and
        /// returns "".
        /// </summary>
        public static string getOrderBillByOrderNo(string sheet_no)
        {
            string result;
            //动作
            string oper_down = "getbill_byno";

            //下载完成后上传动作
            string oper_upload = "dwn_bill";


            try
            {

                // ShopID can be "" when HQ stores an empty value, so both sentinels are rejected
                // here.
                if (WxFunc.ShopID == "N" || WxFunc.ShopID == "")
                {
                    MessageBox.Show("未申请商户ID，请先在总部系统申请！", AppInfo.AppName);
                    return "";
                }


                //下载前URL
                string url = WxFunc.GetUrl(oper_down);

                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("获取请求URL失败！", AppInfo.AppName);
                    return "";
                }
                // The order number is sent as the tel parameter, appended without URL encoding.
                url = url + "&tel=" + sheet_no;

                //返回值,返回的是Josn
                string str;
                using (WebClient client = new WebClient())
                {


                    client.Encoding = Encoding.UTF8;
                    str = client.DownloadString(url);





                }

                // The reply is expected to carry ErrorNo, ErrorInfo and a Data list of order
                // lines; ErrorNo 0 means success.
                WxResponse res = JsonConvert.DeserializeObject<WxResponse>(str);

                //错误码为0，成功


                if (res.ErrorNo != 0)
                {
                    MessageBox.Show("下载订单失败：" + res.ErrorInfo, AppInfo.AppName);
                    return "";
                }

                // Empty Data means nothing to download, either because the order does not exist or
                // because it was already downloaded.
                if (res.Data.Count == 0)
                {
                    MessageBox.Show("订单不存在或已下载!", AppInfo.AppName);
                    return "";

                }



                //把来的订单拼成订单单号列表

                List<string> sheetlist = WxFunc.GetorderSheetList(res.Data);




                //把数据转换成SQL，以便插入
                List<string> sqllist = WxFunc.GetOrderInsertSql(res.Data);

                // Collects the downloaded order numbers for the final success message.
                string showinfo = "";


                // Local saving comes before the acknowledgements, so if SaveOrderBill throws, the
                // exception propagates and the server is not told about any order in this batch.
                WddBll bll = new WddBll();
                //保存到本地数据库
                bll.SaveOrderBill(sqllist);


                // Acknowledgement endpoint; its result is not checked.
                url = WxFunc.GetUrl(oper_upload);
                for (int i = 0; i < sheetlist.Count; i++)
                {
                    // One JSON post per distinct order number; the body is built by string
                    // concatenation.
                    str = "{\"shopid\":\"" + WxFunc.ShopID + "\",\"orderno\":\"" + sheetlist[i] + "\"}";
                    //下载完成，通知服务器。这一块不判断是否成功。因为不影响订单本身
                    using (WebClient client2 = new WebClient())
                    {
                        client2.Encoding = Encoding.UTF8;
                        client2.UploadString(url, str);
                    }



                    // A single order stays on the message line, while several orders each get
                    // their own line: ["A"] gives "单号为：[A]", and ["A","B"] gives
                    // "单号为：\r\n[A]\r\n[B]".
                    if (showinfo == "")
                    {
                        if (sheetlist.Count == 1)
                        {
                            showinfo = "单号为：[" + sheetlist[i] + "]";
                        }
                        else
                        {
                            showinfo = "单号为：\r\n[" + sheetlist[i] + "]";
                        }

                    }
                    else
                    {
                        showinfo = showinfo + "\r\n[" + sheetlist[i] + "]";
                    }
                }


                MessageBox.Show("订单下载成功，" + showinfo, AppInfo.AppName);

                // Data[0] is the first line returned, so this trimmed number equals sheetlist[0].
                result = res.Data[0].orderno.Trim();
            }
            catch (Exception ex)
            {
                // Network, JSON and database exceptions are passed on to the caller.
                throw ex;
            }

            return result;
        }



        /// <summary>
        /// 获取HQ参数里面的参数
        /// </summary>
        /// <param name="key">参数名</param>
        /// <param name="def">默认值</param>
        /// <returns></returns>
        private static string GetHqDicValue(string key, string def)
        {
            // Looks up the key in upper case, e.g. "wx_shop_id" becomes "WX_SHOP_ID"; any
            // exception during the lookup, such as a missing key, returns def.
            string str = "";
            try
            {
                //这一块是直接读取参数，如果获取失败，则放错
                str = GParam.HqSysParm[key.ToUpper()];

                return str;
            }
            catch (Exception ex)
            {
                return def;
            }
        }

        /// <summary>
        /// 从来的订单中，拼成对应的SQL
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<string> GetOrderInsertSql(List<WxOrder> list)
        {
            //当前sql 卡号相同的sql合并
            string thisSql = "";


            // Holds one SQL batch per run of consecutive lines that share an order number; an
            // empty input list gives an empty result.
            List<string> insertSqls = new List<string>();

            // Every variable below holds a ready SQL literal produced by getColValueString.
            string sheet_no, orderman, ordertel, item_no, oper_date;

            string openid, branch_no, branch_name, item_name, unit_name, item_size;
            string address, type_name, shopid = string.Empty;

            string price;
            string real_qty;

            // Lines of one order must be adjacent in the list; if the same number appears again
            // later, a new batch is started with the same existence guard.
            string last_sheet_no = "";
            for (int i = 0; i < list.Count; i++)
            {
                // sheet_no is the quoted literal, so the change check below compares quoted forms.
                sheet_no = getColValueString(SIString.TryStr(list[i].orderno).Trim(), "char");
                orderman = getColValueString(SIString.TryStr(list[i].orderman).Trim(), "char");
                ordertel = getColValueString(SIString.TryStr(list[i].ordertel).Trim(), "char");
                item_no = getColValueString(SIString.TryStr(list[i].dishno).Trim(), "char");
                openid = getColValueString(SIString.TryStr(list[i].openid).Trim(), "char");

                branch_no = getColValueString(SIString.TryStr(list[i].branch_no).Trim(), "char");
                branch_name = getColValueString(SIString.TryStr(list[i].branch_name).Trim(), "char");
                item_name = getColValueString(SIString.TryStr(list[i].dish_name).Trim(), "char");
                unit_name = getColValueString(SIString.TryStr(list[i].dish_unit).Trim(), "char");
                item_size = getColValueString(SIString.TryStr(list[i].dishspec).Trim(), "char");
                shopid = getColValueString(SIString.TryStr(list[i].shopid).Trim(), "char");

                // The address picker's placeholder texts are blanked so they are not stored; the
                // three parts are concatenated untrimmed, ahead of the street address.
                string provice = SIString.TryStr(list[i].provice);
                if (provice == "请选择省份")
                {
                    provice = string.Empty;
                }
                string city = SIString.TryStr(list[i].city);
                if (city == "选择市")
                {
                    city = string.Empty;
                }
                string county = SIString.TryStr(list[i].county);
                if (county == "选择区/县")
                {
                    county = string.Empty;
                }


                address = getColValueString(provice + city + county + SIString.TryStr(list[i].address), "char");
                type_name = getColValueString(SIString.TryStr(list[i].type_name).Trim(), "char");
                // "dec" and "int" both emit value.ToString() unquoted.
                price = getColValueString(SIString.TryDec(list[i].dishprice), "dec");
                real_qty = getColValueString(SIString.TryDec(list[i].ordernum), "int");


                // Stored as a quoted 'yyyy-MM-dd HH:mm:ss' literal.
                oper_date = getColValueString(SIString.TryDateTime(list[i].operdate).Value, "datetime");



                // A new order number closes the previous batch with "end" and opens an "if not
                // exists … begin" block, so re-saving an order that already exists inserts
                // nothing. For example, lines A, A, B give two batches: A with two inserts, then B
                // with one.
                if (sheet_no != last_sheet_no)
                {
                    if (thisSql != "")
                    {
                        thisSql = thisSql + " \r\n end ";
                        insertSqls.Add(thisSql);
                    }
                    thisSql = "";
                    thisSql = "if not exists(select 1 from t_order_bill_weixin where sheet_no =" + sheet_no + ") \r\n begin ";
                    last_sheet_no = sheet_no;
                }
                // IsDownload is always written as '0'.
                thisSql = thisSql + "\r\n insert into t_order_bill_weixin(sheet_no, orderman, ordertel, item_no, price,oper_date, real_qty, openid, branch_no,branch_name,item_name,unit_name,address,type_name,item_size,IsDownload,shopid )";
                thisSql = thisSql + "values (" + sheet_no + "," + orderman + "," + ordertel + "," + item_no + "," + price.ToString() + "," + oper_date + "," + real_qty + "," + openid + ","
                    + branch_no + "," + branch_name + "," + item_name + "," + unit_name + "," + address + "," + type_name + "," + item_size + ",'0'," + shopid +
                    ")";

                // The last line closes and adds the open batch, because no later number change
                // will do it.
                if (i == list.Count - 1)
                {
                    thisSql = thisSql + " \r\n end ";
                    insertSqls.Add(thisSql);
                }
            }



            return insertSqls;
        }

        /// <summary>
        /// 根据对象的类型自动添加单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string getColValueString(object value, string col_type)
        {
            // "char" and unknown types are quoted with embedded quotes doubled (O'Neil →
            // 'O''Neil'); "datetime" needs a boxed DateTime or the cast throws
            // InvalidCastException.
            string str = "";

            switch (col_type)
            {
                case "char":
                    str = "'" + value.ToString().Replace("'", "''") + "'";
                    break;
                case "int":
                case "dec":
                    str = value.ToString();
                    break;
                case "datetime":
                    str = "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    break;
                default:
                    str = "'" + value.ToString().Replace("'", "''") + "'";
                    break;

            }


            return str;
        }




        /// <summary>
        /// 获取订单号列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<string> GetorderSheetList(List<WxOrder> list)
        {
            // Returns the distinct trimmed order numbers in first-seen order; they are raw values,
            // unlike the quoted SQL literals, and are used in the JSON bodies and messages.
            List<string> result = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                    if (result.Contains(SIString.TryStr(list[i].orderno).Trim()) == false)
                    {
                        result.Add(SIString.TryStr(list[i].orderno).Trim());
                    }

            }


            return result;
        }

        /// <summary>
        /// Repeatedly downloads new orders for branch "000", saving and acknowledging each batch,
        /// then shows a total; it returns "F" on the normal path and "" on early failures.
        /// </summary>
        public static String getNewOrder()
        {
            try
            {
                //动作
                string oper_down = "getneworderbills";

                //下载完成后上传动作
                string oper_upload = "dwn_bill";





                if (WxFunc.ShopID == "N" || WxFunc.ShopID == "")
                {
                    MessageBox.Show("未申请商户ID，请先在总部系统申请！", AppInfo.AppName);
                    return "";
                }


                string url = WxFunc.GetUrl(oper_down);
                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("获取请求URL失败！", AppInfo.AppName);
                    return "";
                }



                string json;//返回值,返回的是Josn
                //count是一共下载的订单数
                int count = 0;
                // endNum is the number of lines in the batch just processed and is reset each
                // pass.
                int endNum = 0;
                // The loop repeats while the last batch had at most 1000 lines; otherwise it
                // leaves through break on a forbidden reply or an empty Data list.
                do
                {

                    //控制下载结束
                    endNum = 0;
                    using (WebClient client = new WebClient())
                    {
                        client.Encoding = Encoding.UTF8;
                        json = client.DownloadString(url);

                        // The raw body is checked for the access-forbidden text before parsing;
                        // break still reaches the summary message with the count so far.
                        if (json.Contains("你的访问被禁止"))
                        {
                            MessageBox.Show("你的访问被禁止");
                            break;
                        }

                        WxResponse res = JsonConvert.DeserializeObject<WxResponse>(json);

                        //错误码为0，成功


                        if (res.ErrorNo != 0)
                        {
                            MessageBox.Show("下载订单失败：" + res.ErrorInfo, AppInfo.AppName);
                            // Batches saved and acknowledged in earlier passes stay that way; no
                            // summary message is shown.
                            return "";
                        }

                        if (res.Data.Count == 0)
                        {
                            break;
                        }


                        endNum = res.Data.Count;

                        //把来的订单拼成订单单号列表
                        List<string> sheetlist = WxFunc.GetorderSheetList(res.Data);




                        //把数据转换成SQL，以便插入
                        List<string> sqllist = WxFunc.GetOrderInsertSql(res.Data);




                        WddBll bll = new WddBll();

                        //保存到本地数据库
                        bll.SaveOrderBill(sqllist);


                        string uploadUrl = WxFunc.GetUrl(oper_upload);
                        for (int i = 0; i < sheetlist.Count; i++)
                        {
                            // count counts distinct order numbers acknowledged, not order lines.
                            count++;
                            var str = "{\"shopid\":\"" + WxFunc.ShopID + "\",\"orderno\":\"" + sheetlist[i] + "\"}";


                            using (WebClient client2 = new WebClient())
                            {
                                client2.Encoding = Encoding.UTF8;
                                client2.UploadString(uploadUrl, str);
                            }

                        }
                    }
                } while (endNum <= 1000);




                // The summary covers all passes.
                if (count > 0)
                {
                    MsgBox.Show("单据下载成功，共下载订单数【" + count.ToString() + "】单！");

                }
                else
                {

                    MsgBox.Show("没有新的订单下载！");
                }

                // "F" is also returned when no orders were downloaded.
                return "F";
            }
            catch (Exception ex)
            {
                // Exceptions from any pass reach the caller, after earlier batches were already
                // saved.
                throw ex;
            }

        }



    }


}
