// Stand-in for the head-office eShop web service that the scale download tool (052) calls
// (POST <server address>/<controller>/<action>?posId=..&..., JSON back; a string comes back as
// plain text). It answers the calls 052 makes (connection test, stores, tills, operator, price
// grant, system values, item classes, brands, suppliers, weighed items, the goods picked by the client's own conditions, the branch's scale
// items, the saved scale items)
// from the head-office database it is given, on the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace EShopService
{
    public sealed class EShopServer : IDisposable
    {
        private const string ItemColumns = @"i.item_no, i.item_name, i.item_subname, i.item_subno, i.item_rem, i.unit_no, i.item_size, i.item_brand,
            i.item_clsno, i.measure_flag, i.measure_flag as weighing, i.change_price, i.en_dis, i.main_supcust, isnull(i.valid_days, 15) as usedate,
            isnull(p.price, i.price) as price, isnull(p.base_price, i.base_price) as base_price, isnull(p.sale_price, i.sale_price) as sale_price,
            isnull(p.vip_price, i.vip_price) as vip_price, b.item_brandname, c.item_clsname
            from t_bd_item_info i left join t_pc_branch_price p on p.item_no = i.item_no and p.branch_no = @branch_no
            left join t_bd_item_brand b on b.item_brandno = i.item_brand left join t_bd_item_cls c on c.item_clsno = i.item_clsno";

        private readonly HttpListener listener = new HttpListener();
        private readonly string connectionString;
        private Thread thread;

        public EShopServer(string prefix, string connectionString)
        {
            listener.Prefixes.Add(prefix);
            this.connectionString = connectionString;
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                string action = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
                byte[] answer;
                int status = 200;
                try
                {
                    answer = Encoding.UTF8.GetBytes(Answer(action, context.Request.QueryString, body));
                }
                catch (Exception e)
                {
                    answer = Encoding.UTF8.GetBytes(e.Message);
                    status = e is KeyNotFoundException ? 404 : 500;
                }
                try
                {
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
                catch (ObjectDisposedException) { }   // a request the listener has already answered itself
                catch (HttpListenerException) { }
            }
        }

        /// <summary>The answer to one call: JSON, or plain text for the calls that read a string.</summary>
        public string Answer(string action, NameValueCollection query, string body)
        {
            switch (action)
            {
                case "TestConnection":
                    try { Query("select 1"); return "true"; }
                    catch (SqlException) { return "false"; }
                case "GetBranchList":
                    return Json(Query("select branch_no, branch_name from t_bd_branch_info where isnull(status, '0') <> '1' order by branch_no"));
                case "GetPosList":
                    return Json(Query("select posid as pos_id, isnull(posdesc, posid) as pos_desc, hostip as branch_no, '' as pos_mac from t_sys_pos_status order by posid"));
                case "GetStore":
                    return Text(Query("select hostip from t_sys_pos_status where posid = @posId", "@posId", query["posId"]));
                case "GetCashierInfo":
                    return Json(Query("select oper_id, oper_name, oper_pw, oper_status, branch_no from t_sys_operator where oper_id = @oper_id and (branch_no = @branch_no or branch_no = N'全部' or branch_no = '000')",
                        "@oper_id", query["oper_id"], "@branch_no", query["branch_no"]));
                case "GetPriceGrant":
                    return Text(Query("select price_grant from t_sys_operator where oper_id = @oper_id", "@oper_id", query["operID"]));
                case "GetSystemData":
                    return Json(Query("select sys_var_id, sys_var_name, sys_var_value, branch_no from t_sys_system where branch_no = '000'"));
                case "GetDBSystemValue":
                    string value = Text(Query("select sys_var_value from t_sys_system where sys_var_id = @id and branch_no = '000'", "@id", query["systemId"]));
                    return value.Length > 0 ? value : (query["strSystemValue"] ?? string.Empty);
                case "GetItemCls":
                    return Json(Query("select * from t_bd_item_cls order by item_clsno"));
                case "GetItemBrand":
                    return Json(Query("select * from t_bd_item_brand order by item_brandno"));
                case "GetItemSup":
                    return Json(Query("select supcust_no, sup_name from t_bd_supcust_info where supcust_flag = 'S' order by supcust_no"));
                case "GetItemInfoByAllWeight":
                    return Json(Query("select " + ItemColumns + " where i.measure_flag in ('1', '2') order by i.item_no", "@branch_no", query["branchNo"]));
                case "GetItemInfoByBas":
                    // the client hands its own where clause (conditions on t_bd_item_info, then its order by),
                    // with '{2}' standing for the single item it asks for; the store's price when IsSelectSingle
                    string where = JsonConvert.DeserializeObject<string>(string.IsNullOrEmpty(body) ? "\"\"" : body) ?? string.Empty;
                    string columns = ItemColumns.Replace("t_bd_item_info i ", "t_bd_item_info ").Replace("i.", "t_bd_item_info.");
                    if (query["IsSelectSingle"] != "True")
                        columns = columns.Replace("p.branch_no = @branch_no", "1 = 0");
                    return Json(Query("select " + columns + " where 1 = 1 " + where.Replace("'{2}'", "@item_no"),
                        "@branch_no", StoreOf(query["branch_no"]), "@item_no", Uri.UnescapeDataString(query["itemNo"] ?? string.Empty)));
                case "GetBalanceBranchListNoItem":
                    return Json(Query("select * from t_rm_balance_branch where branch_no = @branch_no", "@branch_no", query["branchNo"]));
                case "GetSavedScaleBasicItemInfo":
                    var items = JsonConvert.DeserializeObject<List<string>>(string.IsNullOrEmpty(body) ? "[]" : body) ?? new List<string>();
                    var args = new List<object> { "@branch_no", query["branch_no"] };
                    for (int i = 0; i < items.Count; i++) args.AddRange(new object[] { "@item" + i, items[i] });
                    string list = items.Count == 0 ? "''" : string.Join(", ", items.Select((x, i) => "@item" + i));
                    return Json(Query("select " + ItemColumns + " where i.item_no in (" + list + ") order by i.item_no", args.ToArray()));
            }
            throw new KeyNotFoundException("No action " + action + " here.");
        }

        /// <summary>The store whose number begins with the four characters the client sends.</summary>
        private string StoreOf(string prefix)
        {
            return Text(Query("select top 1 branch_no from t_bd_branch_info where branch_no like @prefix + '%' and branch_no <> '000' order by branch_no", "@prefix", prefix ?? string.Empty));
        }

        private DataTable Query(string sql, params object[] nameValues)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? string.Empty);
                var table = new DataTable("Table");
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        private static string Json(DataTable table)
        {
            return JsonConvert.SerializeObject(table);
        }

        private static string Text(DataTable table)
        {
            return table.Rows.Count > 0 ? Convert.ToString(table.Rows[0][0]).Trim() : string.Empty;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
