// Stand-in for the restaurant POS's (018) vendor cloud, on 127.0.0.1 (HttpListener). It serves the
// tenants of its own cloud.json: the handshake (a known tenant gets this cloud's own address as its
// API and sign-in host), the online login of the tenant's operators (others refused with the
// cloud's message), the till's info and the tenant's settings, the data download of the tenant's
// rows (a table the tenant holds no rows of answers an empty page), the discount authorisation
// (请授权) within the operator's limits, the desks' use states (餐台状态上传), the bill upload (online and offline; a return booked
// against its source bill) and its check, a kept bill read back by number, and the members (look-up,
// new member, stored-value recharge, pay a bill by member; bills and members kept while it runs). The till's secrets come encrypted by CloudUtil and are read back with it. A login hands
// out a login code, the session key of the till's later requests. Any other address answers 404,
// as an address the cloud does not know.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Evmetor.Client.WinApps.POS.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudCYStandIn
{
    public class CloudServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly JArray _tenants;
        /// <summary>login code -> tenant and operator</summary>
        private readonly ConcurrentDictionary<string, Tuple<JObject, JObject>> _sessions = new ConcurrentDictionary<string, Tuple<JObject, JObject>>();
        /// <summary>tenant code \t bill number -> uploaded bill</summary>
        private readonly ConcurrentDictionary<string, JObject> _bills = new ConcurrentDictionary<string, JObject>();
        /// <summary>tenant code \t member id -> member (its balance a plain number)</summary>
        private readonly ConcurrentDictionary<string, JObject> _members = new ConcurrentDictionary<string, JObject>();
        /// <summary>GUIDs of the recharges taken</summary>
        private readonly ConcurrentDictionary<string, bool> _savings = new ConcurrentDictionary<string, bool>();
        /// <summary>till guid -> till code</summary>
        private readonly ConcurrentDictionary<string, decimal> _exceptSaleQty = new ConcurrentDictionary<string, decimal>();
        private readonly ConcurrentDictionary<string, string> _clients = new ConcurrentDictionary<string, string>();
        /// <summary>tenant code \t desk id -> the desk's last uploaded state (DeskId, DeskCode, UseState)</summary>
        private readonly ConcurrentDictionary<string, JObject> _desks = new ConcurrentDictionary<string, JObject>();

        /// <param name="port">HTTP port on 127.0.0.1</param>
        /// <param name="dataFile">cloud.json: the tenants, their branch, operators (plain passwords), settings and download tables</param>
        public CloudServer(int port, string dataFile)
        {
            Port = port;
            _tenants = (JArray)JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8))["Tenants"];
            foreach (JObject tenant in _tenants)
                foreach (JObject member in (JArray)tenant["Members"] ?? new JArray())
                    _members[tenant["TenantCode"] + "\t" + member["Id"]] = member;
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public int Port { get; private set; }

        private string Host { get { return string.Format("http://127.0.0.1:{0}/", Port); } }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "cloud http" }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                string text;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    text = reader.ReadToEnd();
                JToken answer = Answer(context.Request.Url.AbsolutePath.Trim('/').ToLowerInvariant(), text.TrimStart().StartsWith("{") ? JObject.Parse(text) : new JObject());
                if (answer == null)
                    status = 404;
                body = answer == null ? "" : answer.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        private static JObject Refused(string _message)
        {
            return new JObject { ["Code"] = 1, ["Message"] = _message };
        }

        private JToken Answer(string _path, JObject _request)
        {
            if (_path == "clientsystem/shakehands")
                return Shakehands(_request);
            if (_path == "api/clientsystem/testconnection")
                return true;
            if (_path == "api/clientaccount/login")
                return Login(_request);
            Tuple<JObject, JObject> session;
            if (!_path.StartsWith("api/") || !_sessions.TryGetValue((string)_request["SessionKey"] ?? "", out session))
                return _path.StartsWith("api/client") ? Refused("未登录或登录已失效") : null;
            JObject tenant = session.Item1;
            if (_path == "api/clientsystem/clientinfo")
            {
                string guid = (string)_request["GUID"] ?? "";
                string code = _clients.GetOrAdd(guid, _ => (_clients.Count + 1).ToString("00"));
                return new JObject
                {
                    ["Code"] = 0, ["ClientCode"] = code, ["BillDate"] = DateTime.Now.ToString("yyyy-MM-dd"), ["Time"] = DateTime.Now.ToString("HH:mm:ss"),
                    ["BillMaxNo"] = 0, ["OffTimeLimit"] = "168", ["HasMemberSavingGrant"] = "Y"
                };
            }
            if (_path == "api/clientsystem/clientsetting")
                return new JObject { ["Code"] = 0, ["Settings"] = tenant["Settings"] ?? new JArray(), ["Count"] = ((JArray)tenant["Settings"] ?? new JArray()).Count };
            if (_path == "api/clientsystem/cashiergrant")
                return Grant(tenant, _request);
            if (_path == "api/clientbill/offcommit")
            {
                foreach (JObject bill in (JArray)_request["BillList"] ?? new JArray())
                    Keep(tenant, bill, false);
                return new JObject { ["Code"] = 0 };
            }
            if (_path == "api/clientbill/commit")
            {
                string refused = Keep(tenant, (JObject)_request["Bill"], true);
                return refused == null ? new JObject { ["Code"] = 0 } : Refused(refused);
            }
            if (_path == "api/clientbill/getbillbyno")
                return BillByNo(tenant, (string)_request["BillNo"] ?? "");
            if (_path == "api/clientitem/resetitemexceptsaleqty")
            {
                // 沽清: the remaining count of each item (NewQty), kept per tenant.
                foreach (JObject setting in (JArray)_request["settings"] ?? new JArray())
                    _exceptSaleQty[tenant["TenantCode"] + "\t" + setting["ItemId"]] = (decimal)setting["NewQty"];
                return new JObject { ["Code"] = 0 };
            }
            if (_path == "api/clientbill/newoffverify")
            {
                var nos = ((string)_request["BillNos"] ?? "").Split(',').Where(n => n != "").ToList();
                Func<string, bool> held = n => _bills.ContainsKey(tenant["TenantCode"] + "\t" + n);
                return new JObject { ["Code"] = 0, ["SuccessBillNo"] = string.Join(",", nos.Where(held)), ["FailBillNo"] = string.Join(",", nos.Where(n => !held(n))) };
            }
            if (_path == "api/clientdesk/uploadstate")
            {
                // 餐台状态上传: each desk's use state, kept per tenant.
                foreach (JObject desk in (JArray)_request["Desks"] ?? new JArray())
                    _desks[tenant["TenantCode"] + "\t" + desk["DeskId"]] = desk;
                return new JObject { ["Code"] = 0 };
            }
            if (_path == "api/clientmember/memberget")
                return MemberGet(tenant, _request);
            if (_path == "api/clientmember/memberupdate")
                return MemberUpdate(tenant, (JObject)_request["Member"]);
            if (_path == "api/clientmember/newmembersaving")
                return MemberSaving(tenant, _request);
            if (_path == "api/clientbill/savcommit")
                return SavCommit(tenant, (JObject)_request["Bill"]);
            // 数据下传's 沽清 (SellOffItems) answers the remaining counts kept above
            if (_path == "api/clientitem/selloffitems")
            {
                var rows = new JArray(_exceptSaleQty.Where(q => q.Key.StartsWith(tenant["TenantCode"] + "\t")).Select(q => new JObject
                {
                    ["Id"] = long.Parse(q.Key.Split('\t')[1]), ["TenantId"] = tenant["TenantId"], ["ItemId"] = long.Parse(q.Key.Split('\t')[1]), ["CurrentQty"] = q.Value, ["Revision"] = 1
                }));
                return new JObject { ["Code"] = 0, ["Total"] = rows.Count, ["Count"] = rows.Count, ["PartialEntityList"] = rows };
            }
            if (_request["StartId"] != null)
                return Download(tenant, _path.Substring(_path.LastIndexOf('/') + 1), (long)_request["StartId"], (int?)_request["RequestCount"] ?? 0);
            return null;
        }

        /// <summary>请授权: the operator's password (UsrEncrypt) and grant, and the discount rate, exemption or change within the operator's limits.</summary>
        private JObject Grant(JObject _tenant, JObject _request)
        {
            JObject oper = ((JArray)_tenant["Operators"]).Cast<JObject>().FirstOrDefault(o => (string)o["Code"] == (string)_request["OperatorCode"]);
            if (oper == null || (string)oper["Password"] != CloudUtil.TripleDESDescrypt((string)_request["Password"]))
                return Refused("帐号或密码错误");
            int grant = (int)_request["PosGrant"];
            if (((int)oper["PosGrant"] & grant) != grant)
                return Refused("该操作员没有此权限");
            if ((int)_request["DiscountRate"] > 0 && (int)_request["DiscountRate"] < (int)oper["DiscountLimit"])
                return Refused("超出该操作员的折扣权限");
            if ((decimal)_request["ExemptLimit"] > (decimal)oper["ExemptLimit"] || (decimal)_request["OddLimit"] > (decimal)oper["OddLimit"])
                return Refused("超出该操作员的金额权限");
            return new JObject { ["Code"] = 0 };
        }

        private IEnumerable<JObject> Members(JObject _tenant)
        {
            return _members.Where(m => m.Key.StartsWith(_tenant["TenantCode"] + "\t")).Select(m => m.Value);
        }

        /// <summary>The member of the id, else of the code or phone, with its category (amounts as the till reads them: Base64 of UTF-32 text).</summary>
        private JObject MemberGet(JObject _tenant, JObject _request)
        {
            string id = (string)_request["MemberId"] ?? "", code = (string)_request["MemberCode"] ?? "", phone = (string)_request["Phone"] ?? "";
            JObject member = Members(_tenant).FirstOrDefault(m => id != "" ? (string)m["Id"] == id : code != "" && (string)m["Code"] == code || phone != "" && (string)m["Phone"] == phone);
            if (member == null)
                return Refused("会员不存在");
            var answer = (JObject)member.DeepClone();
            foreach (string amount in new[] { "SavingRemainAmt", "BookUpAmount", "DepositAmt", "AllowanceAmt", "Principal" })
                answer[amount] = Convert.ToBase64String(Encoding.UTF32.GetBytes(((decimal?)member[amount] ?? 0).ToString()));
            string password = (string)member["Password"];
            answer["Password"] = string.IsNullOrEmpty(password) ? "" : PasswordHash(password, "<PASSWORD_SALT>");
            JObject category = ((JArray)_tenant["Tables"]["membercategories"]).Cast<JObject>().First(c => (long)c["Id"] == (long)member["CategoryId"]);
            return new JObject { ["Code"] = 0, ["Member"] = answer, ["MemberCategory"] = category, ["CouponList"] = new JArray() };
        }

        /// <summary>A new member (Id 0: its code not yet held) or the member's new fields; the password comes by UsrEncrypt.</summary>
        private JObject MemberUpdate(JObject _tenant, JObject _member)
        {
            long id = (long?)_member["Id"] ?? 0;
            JObject member = Members(_tenant).FirstOrDefault(m => (long)m["Id"] == id);
            if (id == 0)
            {
                if (Members(_tenant).Any(m => (string)m["Code"] == (string)_member["Code"]))
                    return Refused("会员号已存在");
                lock (_members)
                {
                    member = new JObject { ["Id"] = Members(_tenant).Select(m => (long)m["Id"]).DefaultIfEmpty(0).Max() + 1, ["CardNo"] = _member["Code"], ["Status"] = 0, ["SavingRemainAmt"] = 0, ["AccountScore"] = 0, ["RemainScore"] = 0, ["OperDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                    _members[_tenant["TenantCode"] + "\t" + member["Id"]] = member;
                }
            }
            else if (member == null)
                return Refused("会员不存在");
            foreach (string field in new[] { "CategoryId", "Phone", "Sex", "Name", "Birthday", "Code", "Memo", "MarketerId", "ExpireDate" })
                member[field] = _member[field];
            if (!string.IsNullOrEmpty((string)_member["Password"]))
                member["Password"] = CloudUtil.TripleDESDescrypt((string)_member["Password"]);
            return new JObject { ["Code"] = 0 };
        }

        /// <summary>储值充值: the member's balance takes the saving (paid and gift, encrypted); a recharge's GUID counts once.</summary>
        private JObject MemberSaving(JObject _tenant, JObject _request)
        {
            JObject member = Members(_tenant).FirstOrDefault(m => string.Format("{0:x}", (long)m["Id"]) == (string)_request["HexMemberId"]);
            if (member == null)
                return Refused("会员不存在");
            if (!_savings.TryAdd((string)_request["GUID"] ?? Guid.NewGuid().ToString(), true))
                return Refused("该单据已充值，不能重复充值");
            lock (member)
                member["SavingRemainAmt"] = (decimal)member["SavingRemainAmt"] + decimal.Parse(CloudUtil.TripleDESDescrypt((string)_request["SavingRemainAmt"]));
            return new JObject { ["Code"] = 0 };
        }

        /// <summary>A bill paid by member: its stored-value payments (SAV) come off the members' balances, refused beyond them; the bill is kept as uploaded.</summary>
        private JObject SavCommit(JObject _tenant, JObject _bill)
        {
            var pays = ((JArray)_bill["PayFlows"] ?? new JArray()).Cast<JObject>().Where(p => (string)p["PaymentCode"] == "SAV")
                .Select(p => Tuple.Create(Members(_tenant).FirstOrDefault(m => (long)m["Id"] == (long)p["MemberId"]), (decimal)p["PayAmt"])).ToList();
            if (pays.Any(p => p.Item1 == null))
                return Refused("会员不存在");
            lock (_members)
            {
                if (_bills.ContainsKey(_tenant["TenantCode"] + "\t" + _bill["BillNo"]))
                    return Refused(string.Format("销售单[{0}]已存在", _bill["BillNo"]));
                if (pays.GroupBy(p => p.Item1).Any(g => g.Sum(p => p.Item2) > (decimal)g.Key["SavingRemainAmt"]))
                    return Refused("储值余额不足");
                foreach (var pay in pays)
                    pay.Item1["SavingRemainAmt"] = (decimal)pay.Item1["SavingRemainAmt"] - pay.Item2;
                _bills[_tenant["TenantCode"] + "\t" + _bill["BillNo"]] = _bill;
            }
            JObject payer = pays.Select(p => p.Item1).FirstOrDefault();
            return new JObject { ["Code"] = 0, ["RemainSavingAmount"] = payer == null ? 0 : payer["SavingRemainAmt"], ["MemberAccountScore"] = payer == null ? 0 : payer["AccountScore"] };
        }

        /// <summary>
        /// Keeps an uploaded bill; a return (its SourceBillNo a kept bill) books its lines against the
        /// source's: their returned quantities and return records, the source marked returned. Online
        /// (_refuse) a bill number held already or a return beyond the quantity left is refused.
        /// </summary>
        private string Keep(JObject _tenant, JObject _bill, bool _refuse)
        {
            string key = _tenant["TenantCode"] + "\t" + _bill["BillNo"];
            lock (_bills)
            {
                if (_bills.ContainsKey(key))
                    return _refuse ? string.Format("销售单[{0}]已存在", _bill["BillNo"]) : null;
                JObject source;
                var returns = new List<Tuple<JObject, JObject>>();
                if (_bills.TryGetValue(_tenant["TenantCode"] + "\t" + _bill["SourceBillNo"], out source))
                {
                    foreach (JObject flow in ((JArray)_bill["SaleFlows"] ?? new JArray()).Cast<JObject>().Where(f => (decimal)f["Qty"] < 0))
                    {
                        JObject sold = ((JArray)source["SaleFlows"]).Cast<JObject>().FirstOrDefault(f => (string)f["HexItemId"] == (string)flow["HexItemId"]
                            && (decimal)f["Qty"] - ((decimal?)f["ReturnQty"] ?? 0) + (decimal)flow["Qty"] >= 0);
                        if (sold == null && _refuse)
                            return string.Format("菜品[{0}]已超出可退数量", flow["ItemName"]);
                        if (sold != null)
                            returns.Add(Tuple.Create(sold, flow));
                    }
                }
                foreach (var line in returns)
                {
                    line.Item1["ReturnQty"] = ((decimal?)line.Item1["ReturnQty"] ?? 0) - (decimal)line.Item2["Qty"];
                    if (!(source["ReturnBillInfos"] is JArray))
                        source["ReturnBillInfos"] = new JArray();
                    ((JArray)source["ReturnBillInfos"]).Add(new JObject
                    {
                        ["ItemSaleType"] = line.Item2["ItemSaleType"], ["Amt"] = line.Item2["Amount"], ["Qty"] = line.Item2["Qty"], ["OperDate"] = _bill["OperDate"],
                        ["OperCode"] = _bill["OperatorCode"], ["Reason"] = _bill["ReturnReason"] ?? "", ["ItemId"] = Convert.ToInt64((string)line.Item2["HexItemId"], 16), ["ItemName"] = line.Item2["ItemName"]
                    });
                    source["SaleStatus"] = 1;
                }
                _bills[key] = _bill;
            }
            return null;
        }

        /// <summary>A kept bill as the till reads it back (退款, 重新结账): its lines named with their category.</summary>
        private JObject BillByNo(JObject _tenant, string _billNo)
        {
            JObject bill;
            if (!_bills.TryGetValue(_tenant["TenantCode"] + "\t" + _billNo, out bill))
                return Refused(string.Format("单据[{0}]不存在", _billNo));
            var answer = (JObject)bill.DeepClone();
            var categories = (JArray)_tenant["Tables"]["categories"] ?? new JArray();
            foreach (JObject flow in (JArray)answer["SaleFlows"] ?? new JArray())
                flow["CategoryName"] = categories.Cast<JObject>().Where(c => (long)c["Id"] == ((long?)flow["CategoryId"] ?? 0)).Select(c => c["Name"]).FirstOrDefault() ?? "";
            answer["MemberMECouponStatus"] = answer["MemberMECouponStatus"] ?? 0;
            return new JObject { ["Code"] = 0, ["Bill"] = answer };
        }

        /// <summary>The tenant and operator of the encrypted "tenant code \t operator code"; a known tenant gets this cloud as its host.</summary>
        private JObject Shakehands(JObject _request)
        {
            string[] names = CloudUtil.TripleDESDescrypt((string)_request["TenantCode"]).Split('\t');
            JObject tenant = _tenants.Cast<JObject>().FirstOrDefault(t => string.Equals((string)t["TenantCode"], names[0], StringComparison.OrdinalIgnoreCase));
            if (tenant == null)
                return Refused("租户不存在");
            JObject oper = ((JArray)tenant["Operators"]).Cast<JObject>().FirstOrDefault(o => names.Length > 1 && (string)o["Code"] == names[1]);
            return new JObject
            {
                ["Code"] = 0, ["Shakehands"] = CloudUtil.Encrypt(tenant["TenantCode"] + "\t" + Guid.NewGuid().ToString("N")), ["HostName"] = Host, ["LoginHostName"] = Host,
                ["HexOperatorId"] = oper == null ? "" : string.Format("{0:x}", (long)oper["Id"]), ["TenantId"] = tenant["TenantId"]
            };
        }

        /// <summary>The operator ("N" code, or "Y"/"O" hexadecimal id) of the handshake's tenant with its password; answers the login code.</summary>
        private JObject Login(JObject _request)
        {
            string shakehands = (string)_request["SessionKey"];
            string tenantCode = string.IsNullOrEmpty(shakehands) ? "" : CloudUtil.TripleDESDescrypt(shakehands).Split('\t')[0];
            JObject tenant = _tenants.Cast<JObject>().FirstOrDefault(t => (string)t["TenantCode"] == tenantCode);
            if (tenant == null)
                return Refused("请先握手");
            string account = CloudUtil.TripleDESDescrypt((string)_request["OperatorCode"]);
            string password = CloudUtil.TripleDESDescrypt((string)_request["Password"]);
            JObject oper = ((JArray)tenant["Operators"]).Cast<JObject>().FirstOrDefault(o => account.StartsWith("N")
                ? (string)o["Code"] == account.Substring(1)
                : account.Length > 1 && string.Format("{0:x}", (long)o["Id"]) == account.Substring(1));
            if (oper == null || (string)oper["Password"] != password)
                return Refused("帐号或密码错误");
            if ((string)oper["Status"] != "Y")
                return Refused("帐号已停用");
            string loginCode = Guid.NewGuid().ToString("N");
            _sessions[loginCode] = Tuple.Create(tenant, oper);
            return new JObject
            {
                ["Code"] = 0, ["TenantKey"] = Guid.NewGuid().ToString("N"), ["LoginCode"] = loginCode,
                ["TenantId"] = tenant["TenantId"], ["TenantCode"] = tenant["TenantCode"], ["TenantName"] = tenant["TenantName"],
                ["ValidDate"] = tenant["ValidDate"], ["CloudValidDate"] = tenant["ValidDate"], ["DcbValidDate"] = tenant["ValidDate"],
                ["BranchId"] = tenant["BranchId"], ["BranchCode"] = tenant["BranchCode"], ["BranchName"] = tenant["BranchName"],
                ["OperatorId"] = oper["Id"], ["OperatorCode"] = oper["Code"], ["OperatorName"] = oper["Name"], ["IsCashier"] = oper["IsCashier"],
                ["IsWinPcPassword"] = "N", ["PosGrant"] = oper["PosGrant"], ["DiscountLimit"] = oper["DiscountLimit"], ["ExemptLimit"] = oper["ExemptLimit"],
                ["OddLimit"] = oper["OddLimit"], ["IsUseDiscountScheme"] = oper["IsUseDiscountScheme"]
            };
        }

        /// <summary>A page of the tenant's rows of one table after StartId, in Id order (operators with the till's password hash).</summary>
        private JObject Download(JObject _tenant, string _table, long _startId, int _count)
        {
            JArray rows;
            if (_table == "operators")
            {
                rows = new JArray(((JArray)_tenant["Operators"]).Cast<JObject>().Select(o =>
                {
                    var row = (JObject)o.DeepClone();
                    row["Password"] = PasswordHash((string)o["Password"], "<password-salt>");
                    return row;
                }));
            }
            else
            {
                var table = ((JObject)_tenant["Tables"]).Properties().FirstOrDefault(p => string.Equals(p.Name, _table, StringComparison.OrdinalIgnoreCase));
                rows = table == null ? new JArray() : (JArray)table.Value;
            }
            var page = rows.Where(r => r["Id"] == null || (long)r["Id"] > _startId).OrderBy(r => (long?)r["Id"] ?? 0).ToList();
            if (_count > 0)
                page = page.Take(_count).ToList();
            return new JObject { ["Code"] = 0, ["Total"] = rows.Count, ["Count"] = page.Count, ["PartialEntityList"] = new JArray(page) };
        }

        /// <summary>The till's stored form of a password (LgoinService for operators, FrmStoreCard for members: MD5 of the password and its salt, hexadecimal).</summary>
        private static string PasswordHash(string _password, string _salt)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(_password + _salt))).Replace("-", "");
        }
    }
}
