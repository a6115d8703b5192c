/*
 * Keeps the local SQLite store behind electronic invoicing: it creates the tables, keeps one
 * configuration row per branch, saves invoice records and builds daily sequence numbers. Invoice
 * records are saved with UpFlag 'N' and sent to the server in batches, either through a static
 * queue or all at once at startup. Only a successful server reply sets UpFlag to 'Y', so records
 * that fail stay pending and are sent again on the next startup. Configuration comes from the
 * server as an encrypted payload that Decrypt reads, and is then saved locally and set as the
 * global current model. InitDb must run before any other database call, and ClearSetting deletes
 * the whole database file.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvmeTor.Einvoice.Common;
using EvmeTor.Einvoice.Model;
using EVMETOR.Platform.Middleware.Models;
using EVMETOR.Platform.Middleware.Models.EInvoiceModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using ZXing;

namespace EvmeTor.Einvoice
{
    public class GCommonFunc
    {
        /// <summary>
        /// Base64 DES key used by Decrypt; the IV is not stored here but arrives with each payload.
        /// </summary>
        private const string txtKey = "PLACEHOLDER=";

        #region 上传队列
        /// <summary>
        /// Static queue created once in the static constructor, with UploadQueue given to it as the
        /// handler for batches of records; StartTaskQueue feeds it.
        /// </summary>
        private static TaskQuee<EInvoiceRecordInfoModel> _TaskQueue;

        static GCommonFunc()
        {
            _TaskQueue = new TaskQuee<EInvoiceRecordInfoModel>(UploadQueue);
        }

        /// <summary>
        /// Does nothing when invoices is null or no server URL is set. Exceptions are logged and
        /// not rethrown, so a failed batch keeps UpFlag 'N' and is picked up again by GetUnUpRecord
        /// in InitEnvironment.
        /// </summary>
        private static void UploadQueue(EInvoiceRecordInfoModel[] invoices)
        {
            if (invoices != null && !string.IsNullOrEmpty(GParam._Evmetor_ServerUrl))
            {
                // The whole batch is serialized into a single body string and sent as one request,
                // with the tax code as pId.
                ERequstModel request = new ERequstModel
                {
                    body = JsonConvert.SerializeObject(invoices),
                    pId = GParam.CurrentEinvoiceConfigModel.TaxCode,
                    method = "einvoice.upload.muliti"
                };
                string reqJson = JsonConvert.SerializeObject(request);

                WebInvoke wi = new WebInvoke();
                try
                {
                    string resultStr = wi.PostHttpResponse(GParam._Evmetor_ServerUrl, reqJson);
                    ELogger.Info("接收上传返回结果:" + resultStr);
                    if (!string.IsNullOrEmpty(resultStr))
                    {
                        try
                        {
                            EConfigResultModel resultModel = JsonConvert.DeserializeObject<EConfigResultModel>(resultStr);
                            // Rows are marked as uploaded only when the server reports Success; a
                            // reply that cannot be parsed leaves them pending.
                            if (resultModel.Success)
                            {
                                UpdateRecordFlag(invoices.ToList<EInvoiceRecordInfoModel>());
                            }
                        }
                        catch (Exception ex)
                        {
                            ELogger.Error("上传转换模型异常", ex);
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    ELogger.Error("上传异常", ex);
                }
            }
        }
        /// <summary>
        /// Queues one record for upload; it is sent later through UploadQueue and is not written to
        /// the database here.
        /// </summary>
        public static void StartTaskQueue(EInvoiceRecordInfoModel task)
        {
            if (_TaskQueue != null)
            {
                _TaskQueue.Add(task);
            }
        }
        #endregion
        #region 刷新配置文件
        /// <summary>
        /// 刷新配置文件
        /// </summary>
        public static void RefreshShopInfo()
        {
            // Runs on a background task, so the caller returns at once; the saved configuration
            // and GParam are updated later, and any early return leaves them as they were.
            Task.Factory.StartNew(() =>
             {
                 EInvoiceConfigurationModel model = new EInvoiceConfigurationModel();
                 
                 if (!string.IsNullOrEmpty(GParam._Evmetor_ServerUrl))
                 {
                     ERequstModel request = new ERequstModel()
                     {
                         body = JsonConvert.SerializeObject(new EConfigRequestModel()
                         {
                             isrefresh = false,
                             shopcode = GParam.BranchNo,
                             vcode = GParam.CurrentEinvoiceConfigModel.VerificationCode
                         }),
                         pId = GParam.CurrentEinvoiceConfigModel == null ? "" : GParam.CurrentEinvoiceConfigModel.TaxCode,
                         method = "einvoice.config"
                     };
                     // The request body is itself a JSON string nested inside the outer request
                     // JSON.
                     string reqJson = JsonConvert.SerializeObject(request);

                     WebInvoke wi = new WebInvoke();
                     string resultStr = null;
                     try
                     {
                         resultStr = wi.PostHttpResponse(GParam._Evmetor_ServerUrl, reqJson);
                         if (string.IsNullOrEmpty(resultStr))
                         {
                             return;
                         }
                         ELogger.Info("验证返回："+resultStr);
                         EConfigResultModel resultModel = JsonConvert.DeserializeObject<EConfigResultModel>(resultStr);
                         if (!resultModel.Success)
                         {
                             return;
                         }
                         // After URL decoding, the payload must have exactly two parts separated
                         // by '&': the hex ciphertext and the base64 IV that Decrypt expects. With
                         // any other count, nothing is saved.
                         string urldata = HttpUtility.UrlDecode(resultModel.Data);
                         string[] arrs = urldata.Split("&".ToArray());
                         if (arrs.Length == 2)
                         {
                             model = JsonConvert.DeserializeObject<EInvoiceConfigurationModel>(GCommonFunc.Decrypt(arrs[0], arrs[1]));
                         }
                         else
                         {
                             return;
                         }
                     }
                     catch (Exception ex)
                     {
                         ELogger.Info("更新失败:" + ex.ToString());
                         return;
                     }
                 }
                 else
                 {
                    
                     // With no server URL, a model with fixed values is built locally, and it
                     // still goes through SaveParam and the global assignment below.
                     model = new EInvoiceConfigurationModel()
                     {
                         AppKey = "YOUR_APP_KEY",
                         AppSecret = "YOUR_APP_SECRET",
                         AppSaltKey = "YOUR_APP_SALT_KEY",
                         UserName = "YOUR_USER_NAME",
                         UserPwd = "YOUR_USER_PASSWORD",
                         TaxCode = "YOUR_TAX_CODE",
                         GoodsCode = "3070401000000000000",
                         GoodsName = "餐饮服务费",
                         Rate = 0.17M,
                         DeviceType = "0",
                         EInvoiceTicketTypeCode = "007",//默认数电纸票
                         GoodsVerCode = "",
                         CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                         ExpiredTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                         VerificationCode= GParam.CurrentEinvoiceConfigModel.VerificationCode,
                         ETickUrl = GParam._BWServiceUrl
                     };
                 }
                 
                 //保存到数据库
                 SaveParam(model);
                 // The model is saved first and then made current, so LoadPara and GParam agree
                 // once the task ends.
                 GParam.CurrentEinvoiceConfigModel = model;

                 // Outside test mode, the service URL from the configuration replaces the current
                 // one; in test mode, the URL chosen in InitEnvironment stays.
                 if (!GParam.IsTest)
                 {
                     GParam._BWServiceUrl = model.ETickUrl;
                 }
             });
        }

        #endregion
        /// <summary>
        /// 初始化数据库表
        /// </summary>
        public static void InitDb()
        {
            // Every statement uses CREATE TABLE if not exists, so running this again on an
            // existing database leaves tables and data untouched.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            Dictionary<string, DbParameter[]> sqlpara = new Dictionary<string, DbParameter[]>();
            sqlpara.Add(@"CREATE TABLE if not exists base_BillNo(
                        NumType varchar(2) not null ,
                        CreateDate varchar(20) not null ,
                        CurrentIndex int not null,
                        CONSTRAINT PK_Base_BillNo PRIMARY KEY ( NumType,CreateDate )
                    )", null);

            //创建开票凭证
            sqlpara.Add(@"CREATE TABLE if not exists Sys_InvoiceInfo(
                        BranchNo varchar(30) not null,
                        BillNo varchar(30) not null ,
                        SerialNo varchar(50) not null ,
                        TaxCode varchar(30),
                        URL varchar(200),
                        EinvoiceAmt decimal(18,4),
                        OperName varchar(20),
                        Token varchar(100),
                        Rate decimal(18,4),
                        GoodsCode varchar(40),
                        GoodsName varchar(400), 
                        CreateTime datetime,
                        ImgPath varchar(200),
                        UpFlag char(1) default('N'),
                        DeviceType varchar(30),
                        EInvoiceTicketTypeCode varchar(100),
                        InvoiceTotalPrice decimal(18,4),
                        InvoiceTotalTax decimal(18,4),
                        CONSTRAINT PK_Sys_InvoiceInfo PRIMARY KEY ( BillNo,SerialNo,TaxCode )
                    )", null);

            // Holds one configuration row per BranchNo, because SaveParam deletes the branch row
            // before inserting it again.
            sqlpara.Add(@"CREATE TABLE if not exists Sys_ShopInfo(
                BranchNo varchar(30),
                TaxPrefixed varchar(30),
                UserName varchar(50),
                UserPwd varchar(40),
                AppKey varchar(40),
                AppSecret varchar(400), 
                AppSaltKey varchar(30),
                TaxCode varchar(30),
                DeviceType varchar(30),
                TaxProvince varchar(30),
                Company varchar(50),
                Bank varchar(40),
                BankCode varchar(40),
                TaxTypeCode varchar(400), 
                TaxType varchar(30),
                ContractPhone varchar(30),
                TaxApproveCertCode varchar(30),
                TaxRegistTypeCode varchar(50),
                EInvoiceTicketTypeCode varchar(100),
                Rate decimal(18,4),
                GoodsCode varchar(40),
                GoodsName varchar(400), 
                GoodsVerCode varchar(30),
                TaxAuthorityCode varchar(30),
                TaxAuthority varchar(30),
                TaxControlDiskCode varchar(50),
                TaxControlDiskAccessCode varchar(40),
                TaxCertSecurityCode varchar(40),
                CreateTime varchar(40), 
                ExpiredTime varchar(40),
                EMail varchar(40),
                VerificationCode varchar(40),
                ETickUrl varchar(200)
            )", null);

            

            if (sqlpara.Count > 0)
            {
                helper.ExecuteNonQuery(sqlpara);
            }

            // The create statements have already run, so the dictionary is emptied to keep them
            // from running a second time with the ALTER.
            sqlpara.Clear();
            //Add拓展字段
            if (!helper.HasColumnExists("Sys_ShopInfo", "ETickUrl"))
            {
                // Adds ETickUrl to databases whose Sys_ShopInfo table was created without it, so
                // SaveParam's insert can find the column.
                sqlpara.Add(@"ALTER TABLE Sys_ShopInfo ADD ETickUrl varchar(200) null ",null);
            }


            if (sqlpara.Count > 0)
            {
                helper.ExecuteNonQuery(sqlpara);
            }

            // Any attribute other than Normal, for example read-only, is reset to Normal on the
            // database file.
            if (System.IO.File.Exists(GParam._DataPath) && System.IO.File.GetAttributes(GParam._DataPath) != System.IO.FileAttributes.Normal)
            {
                System.IO.File.SetAttributes(GParam._DataPath, System.IO.FileAttributes.Normal);
            }
        }


        /// <summary>
        /// 生成指定编码索引
        /// </summary>
        /// <param name="dateFormat"></param>
        /// <param name="flowNoLength"></param>
        /// <returns></returns>
        public static string GenerateNewNum(string dateFormat = "yyyyMMdd",int flowNoLength=4)
        {
            // The counter row is keyed by NumType "Open" and today's date, always in yyyyMMdd form
            // whatever dateFormat is, so the sequence restarts at 1 each day.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            string numtype = "Open";
            long currentIndex = 1;
            string createDate = DateTime.Today.ToString("yyyyMMdd");
            //查询当前编码是否存在
            DataTable dt = helper.ExecuteQueryAsDataTable("select * from base_BillNo where NumType = @NumType and trim(CreateDate)=@CreateDate  limit 1 ",
                CommandType.Text,
                new DbParameter[] { new SQLiteParameter("@NumType",numtype)
                {
                    DbType = DbType.AnsiString
                },new SQLiteParameter("@CreateDate",createDate.Trim())
                {
                    DbType = DbType.AnsiString
                }});
            // With no row for today, index 1 is used and a row is inserted; INSERT OR IGNORE
            // leaves an existing row for the same key unchanged.
            if (dt == null || dt.Rows.Count == 0)
            {
                currentIndex = 1;
                //插入编码
                helper.ExecuteNonQuery("INSERT OR IGNORE INTO base_BillNo(NumType,CreateDate,CurrentIndex) values(@NumType,@CreateDate,@CurrentIndex)", CommandType.Text, new DbParameter[]{
                    new SQLiteParameter("@NumType",numtype){DbType = DbType.AnsiString},
                     new SQLiteParameter("@CreateDate",createDate){DbType = DbType.AnsiString},
                     new SQLiteParameter("@CurrentIndex",currentIndex){DbType = DbType.Int32}
                });
            }
            else
            {
                // Reads the stored index and adds one, then writes it back. For example, a stored
                // 7 becomes 8.
                currentIndex = int.Parse(dt.Rows[0]["CurrentIndex"].ToString()) + 1;
                //更新编码
                helper.ExecuteNonQuery("update base_BillNo set CurrentIndex = @CurrentIndex where NumType = @NumType and  trim(CreateDate)=@CreateDate ", CommandType.Text, new DbParameter[]{
                    new SQLiteParameter("@CurrentIndex",currentIndex){DbType = DbType.Int32},
                     new SQLiteParameter("@NumType",numtype){DbType = DbType.AnsiString},
                     new SQLiteParameter("@CreateDate",createDate.Trim()){DbType = DbType.AnsiString}
                });
            }
            // Joins TaxPrefixed, today's date in dateFormat, BranchNo and the index left-padded
            // with zeros. With flowNoLength 4, index 8 becomes "0008"; an index longer than
            // flowNoLength is not cut.
            return string.Format("{0}{1}{2}{3}", GParam.CurrentEinvoiceConfigModel.TaxPrefixed, DateTime.Today.ToString(dateFormat), GParam.BranchNo, currentIndex.ToString().PadLeft(flowNoLength, '0'));
        }

        /// <summary>
        /// Turns a null value into an empty string, so null fields are stored as '' rather than
        /// NULL.
        /// </summary>
        private static SQLiteParameter Param(string name, object value)
        {
            return new SQLiteParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="shopinfo"></param>
        /// <returns>保存结果</returns>
        public static bool SaveParam(EInvoiceConfigurationModel shopinfo)
        {
            // Replaces the configuration row of the current GParam.BranchNo with a delete followed
            // by an insert; the BranchNo stored comes from GParam, not from shopinfo.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            Dictionary<string, DbParameter[]> sqlpara = new Dictionary<string, DbParameter[]>();

            //基本信息
            sqlpara.Add("delete from  sys_ShopInfo where BranchNo = @BranchNo",
                new DbParameter[] { Param("@BranchNo", GParam.BranchNo) });
            sqlpara.Add(
                @"insert into sys_ShopInfo
            (BranchNo,TaxPrefixed,UserName,UserPwd,AppKey,AppSecret,AppSaltKey,TaxCode,TaxProvince,Company,Bank,
            BankCode,TaxTypeCode,TaxType,ContractPhone,TaxApproveCertCode,TaxRegistTypeCode,Rate,GoodsCode,GoodsName,
            GoodsVerCode,TaxAuthorityCode,TaxAuthority,TaxControlDiskCode,TaxControlDiskAccessCode,TaxCertSecurityCode,
            CreateTime,ExpiredTime,EMail,DeviceType,EInvoiceTicketTypeCode,VerificationCode,ETickUrl) values
            (@BranchNo,@TaxPrefixed,@UserName,@UserPwd,@AppKey,@AppSecret,@AppSaltKey,@TaxCode,@TaxProvince,@Company,@Bank,
             @BankCode,@TaxTypeCode,@TaxType,@ContractPhone,@TaxApproveCertCode,@TaxRegistTypeCode,@Rate,@GoodsCode,@GoodsName,
             @GoodsVerCode,@TaxAuthorityCode,@TaxAuthority,@TaxControlDiskCode,@TaxControlDiskAccessCode,@TaxCertSecurityCode,
             @CreateTime,@ExpiredTime,@EMail,@DeviceType,@EInvoiceTicketTypeCode,@VerificationCode,@ETickUrl)"
                , new DbParameter[]{
                    Param("@BranchNo", GParam.BranchNo), Param("@TaxPrefixed", shopinfo.TaxPrefixed), Param("@UserName", shopinfo.UserName),
                    Param("@UserPwd", shopinfo.UserPwd), Param("@AppKey", shopinfo.AppKey), Param("@AppSecret", shopinfo.AppSecret),
                    Param("@AppSaltKey", shopinfo.AppSaltKey), Param("@TaxCode", shopinfo.TaxCode), Param("@TaxProvince", shopinfo.TaxProvince),
                    Param("@Company", shopinfo.Company), Param("@Bank", shopinfo.Bank), Param("@BankCode", shopinfo.BankCode),
                    Param("@TaxTypeCode", shopinfo.TaxTypeCode), Param("@TaxType", shopinfo.TaxType), Param("@ContractPhone", shopinfo.ContractPhone),
                    Param("@TaxApproveCertCode", shopinfo.TaxApproveCertCode), Param("@TaxRegistTypeCode", shopinfo.TaxRegistTypeCode), Param("@Rate", shopinfo.Rate),
                    Param("@GoodsCode", shopinfo.GoodsCode), Param("@GoodsName", shopinfo.GoodsName), Param("@GoodsVerCode", shopinfo.GoodsVerCode),
                    Param("@TaxAuthorityCode", shopinfo.TaxAuthorityCode), Param("@TaxAuthority", shopinfo.TaxAuthority), Param("@TaxControlDiskCode", shopinfo.TaxControlDiskCode),
                    Param("@TaxControlDiskAccessCode", shopinfo.TaxControlDiskAccessCode), Param("@TaxCertSecurityCode", shopinfo.TaxCertSecurityCode), Param("@CreateTime", shopinfo.CreateTime),
                    Param("@ExpiredTime", shopinfo.ExpiredTime), Param("@EMail", shopinfo.EMail), Param("@DeviceType", shopinfo.DeviceType),
                    Param("@EInvoiceTicketTypeCode", shopinfo.EInvoiceTicketTypeCode), Param("@VerificationCode", shopinfo.VerificationCode), Param("@ETickUrl", shopinfo.ETickUrl)
                });

            // On failure, a message box is shown and false is returned, so the caller must not
            // assume the row was saved.
            try
            {
                helper.ExecuteNonQuery(sqlpara);
                return true;//保存成功
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存信息异常:" + ex.Message);
                ELogger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 加载配置
        /// </summary>
        public static void LoadPara(EinvoiceInfoModel einvoiceInfo)
        {
            // The row is looked up by einvoiceInfo.BranchNo. When no row matches or the conversion
            // gives nothing, the global configuration is set to null.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            //读取指定门店配置
            DataTable dt = helper.ExecuteQueryAsDataTable(
                "select * from sys_ShopInfo where branchno = @BranchNo limit 1 ", CommandType.Text,
                new DbParameter[] { Param("@BranchNo", einvoiceInfo.BranchNo) });
            if(dt == null || dt.Rows.Count==0)
            {
                GParam.CurrentEinvoiceConfigModel = null;
                return;
            }

            // Only the first row is used; the query is limited to one row.
            IList<EInvoiceConfigurationModel> list = DataTableToListModel<EInvoiceConfigurationModel>.ConvertToModel(dt);
            if(list!=null && list.Count > 0)
            {
                GParam.CurrentEinvoiceConfigModel = list[0];
                return;
            }
            GParam.CurrentEinvoiceConfigModel = null;
        }

        /// <summary>
        /// Sets the service URL in test mode, makes sure the QC folder exists, starts a background
        /// configuration refresh when a configuration is loaded, and then uploads any pending
        /// records synchronously.
        /// </summary>
        public static void InitEnvironment()
        {
            #region URL确认
            //从app.config提取测试域名地址
            if (GParam.IsTest)
            {
                // A non-empty EInvoiceBWServiceURL app setting takes priority over the URL stored
                // in the embedded resource.
                string _EinvoiceUrl = ConfigurationManager.AppSettings["EInvoiceBWServiceURL"];
                //判断是否存在app.config配置，如果存在，优先使用SiSS.EInvoice开票接口地址配置
                if (_EinvoiceUrl != null && !string.IsNullOrEmpty(_EinvoiceUrl))
                {
                    GParam._BWServiceUrl = _EinvoiceUrl;
                }
                else
                {
                    //默认从系统资源读取指定平台
                    string urlFileName = "EvmeTor.Einvoice.Resources.invoiceurl";
                    // Inside this branch IsTest is already true, so the test resource name is the
                    // one read.
                    if (GParam.IsTest)
                    {
                        urlFileName = "EvmeTor.Einvoice.Resources.invoiceurltest";
                    }
                    try
                    {
						// The resource holds a binary-serialized string. The binder lets only
						// System.String through; any other type throws a SerializationException,
						// which the catch below logs.
						using (Stream stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(urlFileName))
						{
							System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
							formatter.Binder = new StringOnlyBinder();
							GParam._BWServiceUrl = formatter.Deserialize(stm).ToString();
						}
                        
                    }
                    catch (System.Runtime.Serialization.SerializationException serEx)
                    {
                        ELogger.Error("读取服务器地址失败，默认正式地址：" + serEx.ToString());
                        if (urlFileName == "EvmeTor.Einvoice.Resources.invoiceurl")
                        { //当访问正式服务器不成功，走硬编码
                            GParam._BWServiceUrl = "http://203.0.113.10/router/rest";
                        }
                        throw serEx;
                    }

                }
            }
            #endregion

            // Creates the QC image folder when it is missing.
            if (!Directory.Exists(GParam._QcPath))
            {
                Directory.CreateDirectory(GParam._QcPath);
            }
            // RefreshShopInfo reads the current configuration while it builds its request, so it
            // is started only when one is loaded.
            if (GParam.CurrentEinvoiceConfigModel != null)
            {
                RefreshShopInfo();
            }
            
            //上传未上传的开票信息结果

            EInvoiceRecordInfoModel[] records = GetUnUpRecord();
            if (records != null && records.Length > 0)
            {
                // Calls UploadQueue directly instead of going through the queue, so this call
                // blocks until the server replies or the request fails.
                UploadQueue(records);
            }

        }

        /// <summary>
        /// Binder used when reading the URL resource; it resolves only the full name of
        /// System.String and rejects every other type.
        /// </summary>
        private sealed class StringOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(string).FullName)
                {
                    return typeof(string);
                }
                throw new SerializationException("不允许的类型:" + typeName);
            }
        }

        /// <summary>
        /// 删除配置
        /// </summary>
        /// <returns></returns>
        public static bool ClearSetting()
        {
            try
            {
                // Deleting the file removes configuration, invoice records and counters together;
                // InitDb has to run again before the database can be used.
                if (File.Exists(GParam._DataPath))
                {
                    File.Delete(GParam._DataPath);
                }

                return true;
            }
            catch (Exception ex)
            {
                ELogger.Error("删除设置文件失败", ex);
                MessageBox.Show("清除设置失败：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 保存开票记录
        /// </summary>
        /// <param name="invoiceinfo"></param>
        /// <returns></returns>
        public static bool SaveInvoiceRecord(EInvoiceRecordInfoModel invoiceinfo)
        {
            // Replaces any record with the same BranchNo, BillNo and SerialNo. UpFlag is left out
            // of the insert, so it takes its default 'N', and saving a record again marks it as
            // not uploaded.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            Dictionary<string, DbParameter[]> sqlpara = new Dictionary<string, DbParameter[]>();
            //先删除已存在同单号记录
            sqlpara.Add("delete from  Sys_InvoiceInfo where BranchNo = @BranchNo and BillNo = @BillNo and SerialNo = @SerialNo",
                new DbParameter[] { Param("@BranchNo", invoiceinfo.BranchNo), Param("@BillNo", invoiceinfo.BillNo), Param("@SerialNo", invoiceinfo.SerialNo) });
            //基本信息
            sqlpara.Add(
                @"insert into Sys_InvoiceInfo
            (BranchNo,BillNo,SerialNo,TaxCode,URL,EinvoiceAmt,OperName,Token,Rate,GoodsCode,GoodsName,
            CreateTime,ImgPath,DeviceType,EInvoiceTicketTypeCode,InvoiceTotalPrice,InvoiceTotalTax) values
            (@BranchNo,@BillNo,@SerialNo,@TaxCode,@URL,@EinvoiceAmt,@OperName,@Token,@Rate,@GoodsCode,@GoodsName,
             @CreateTime,@ImgPath,@DeviceType,@EInvoiceTicketTypeCode,@InvoiceTotalPrice,@InvoiceTotalTax)"
                , new DbParameter[]{
                    Param("@BranchNo", invoiceinfo.BranchNo), Param("@BillNo", invoiceinfo.BillNo), Param("@SerialNo", invoiceinfo.SerialNo)
                    , Param("@TaxCode", invoiceinfo.TaxCode), Param("@URL", invoiceinfo.URL), Param("@EinvoiceAmt", invoiceinfo.EinvoiceAmt)
                    , Param("@OperName", invoiceinfo.OperName), Param("@Token", invoiceinfo.Token), Param("@Rate", invoiceinfo.Rate)
                    , Param("@GoodsCode", invoiceinfo.GoodsCode), Param("@GoodsName", invoiceinfo.GoodsName)
                    , Param("@CreateTime", invoiceinfo.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))
                    , Param("@ImgPath", invoiceinfo.ImgPath), Param("@DeviceType", invoiceinfo.DeviceType), Param("@EInvoiceTicketTypeCode", invoiceinfo.EInvoiceTicketTypeCode)
                    , Param("@InvoiceTotalPrice", invoiceinfo.InvoiceTotalPrice), Param("@InvoiceTotalTax", invoiceinfo.InvoiceTotalTax)
                });



            try
            {
                helper.ExecuteNonQuery(sqlpara);
                return true;//保存成功
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存开票信息异常:" + ex.Message);
                ELogger.Error(ex);
                return false;
            }
        }


        /// <summary>
        /// 网络请求
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static string InovkeQuery(string argument, string url, string method)
        {
            // Sends argument as the body for any method except GET, and returns the response text
            // after cleanup. A failed request is logged with its URL and the exception is
            // rethrown.
            string strArgument = argument;
            byte[] arrayArgument = Encoding.UTF8.GetBytes(strArgument);
            string strUrl = url;
            HttpWebRequest httpWebRequest = WebRequest.Create(strUrl) as HttpWebRequest;
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;

            httpWebRequest.Headers.Add("ContentLength", arrayArgument.Length.ToString());
            // The method check ignores case, so "GET" and "get" both skip writing the body.
            if (method.ToLower() == "get")
            {
                httpWebRequest.ContentType = "application/text";
            }
            else
            {
                httpWebRequest.ContentType = "application/text";
                // The body is written, and the stream closed, before GetResponse is called.
                Stream stream = httpWebRequest.GetRequestStream();
                using (StreamWriter streamWriter = new StreamWriter(stream))
                {
                    streamWriter.Write(strArgument);
                }
            }
            try
            {
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;

                Stream responseStream = httpWebResponse.GetResponseStream();
                string strResult = "";
                using (StreamReader streamReader = new StreamReader(responseStream))
                {
                    strResult = streamReader.ReadToEnd();
                }
                //去掉斜线
                strResult = strResult.Replace("\\", "");
                if (strResult.StartsWith("\""))
                    strResult = strResult.Substring(1);

                if (strResult.EndsWith("\""))
                    strResult = strResult.Substring(0, strResult.Length - 1);
                return strResult;
            }
            catch (Exception ex)
            {
                ELogger.Error(new Exception("url:" + url + " 远程连接报错！"));
                throw ex;
            }
        }
        #region 更新开票记录上传状态
        /// <summary>
        /// 更新开票记录的上传状态
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool UpdateRecordFlag(List<EInvoiceRecordInfoModel> list)
        {
            // Marks each listed record as uploaded by BillNo, SerialNo and TaxCode; BranchNo is
            // not part of the match.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            Dictionary<string, DbParameter[]> sqlpara = new Dictionary<string, DbParameter[]>();
            int index = 0;
            foreach(EInvoiceRecordInfoModel invoice in list)
            {
                //基本信息
                sqlpara.Add(("".PadLeft(index,' ')+"update Sys_InvoiceInfo set UpFlag = 'Y' where BillNo=@BillNo and SerialNo = @SerialNo and TaxCode = @TaxCode"),
                    new DbParameter[] { Param("@BillNo", invoice.BillNo), Param("@SerialNo", invoice.SerialNo), Param("@TaxCode", invoice.TaxCode) });

                index++;
            }
            

            try
            {
                helper.ExecuteNonQuery(sqlpara);
                return true;//操作成功
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新开票信息上传状态异常:" + ex.Message);
                ELogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取未完成上传的数据
        /// </summary>
        /// <returns></returns>
        public static EInvoiceRecordInfoModel[] GetUnUpRecord()
        {
            // Records count as pending when UpFlag is 'N' or NULL.
            SqliteHelper helper = new SqliteHelper(GParam._DataPath, GParam._DataPwd);
            //读取未上传的开票记录
            DataTable dt = helper.ExecuteQueryAsDataTable(
                string.Format("select * from Sys_InvoiceInfo where ifnull(UpFlag,'N') = 'N' ")
                , CommandType.Text, new DbParameter[0]);
            
            // Returns null rather than an empty array when nothing is pending or the conversion
            // throws, so callers check for null.
            if(dt == null || dt.Rows.Count==0)
            {
                return null;
            }

            try
            {
                IList<EInvoiceRecordInfoModel> list = DataTableToListModel<EInvoiceRecordInfoModel>.ConvertToModel(dt);
                if (list != null)
                {
                    return list.ToArray();
                }
            }
            catch (Exception ex)
            {
                ELogger.Error("查询未上传数据异常",ex);
            }
            

            return null;
        }
        #endregion
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="txtIV"></param>
        /// <returns></returns>
        public static string Decrypt(string Text, string txtIV)
        {
            // Text must be hex, two characters per byte: for example "0AFF" gives the bytes 10 and
            // 255. With an odd length, the last character is ignored because len uses integer
            // division.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();


            int len;
            len = Text.Length / 2;
            byte[] inputByteArray = new byte[len];
            int x, i;
            for (x = 0; x < len; x++)
            {
                i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                inputByteArray[x] = (byte)i;
            }

            //秘钥和偏移量与加密一致
            des.Key = System.Convert.FromBase64String(txtKey);
            // The IV comes from the payload as base64; DES needs an 8-byte key and an 8-byte IV.
            des.IV = System.Convert.FromBase64String(txtIV);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock removes the padding; a wrong key or IV, or damaged data, throws
            // here, and RefreshShopInfo's catch handles that.
            cs.FlushFinalBlock();
            // Decodes the plain bytes with the system default code page, not UTF-8.
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }
    }
    /// <summary>
    /// DataTable转化为一个泛型对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataTableToListModel<T> where T : new()
    {
        /// <summary>
        ///  DataTable 转换为List 集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<T> ConvertToModel(DataTable dt)
        {
            // 定义集合 
            IList<T> ts = new List<T>();

            string tempName = "";
            // A throwaway instance is created only to read the property list once for all rows.
            T _t = new T();
            PropertyInfo[] propertys = _t.GetType().GetProperties();

            foreach (DataRow dr in dt.Rows)
            {
                T t = new T();
                foreach (PropertyInfo pi in propertys)
                {
                    // 检查DataTable是否包含此列（列名==对象名） 
                    tempName = pi.Name;
                    // A property is filled only when a column has the same name; properties with
                    // no matching column keep their default values.
                    if (dt.Columns.Contains(tempName))
                    {
                        // 判断此属性是否有Setter 
                        if (!pi.CanWrite) continue;

                        // The raw cell value is passed to SetValue without conversion, so its type
                        // must fit the property. For example, a decimal column read into a string
                        // property throws, and the exception reaches the caller.
                        object value = dr[tempName];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }

                }

                // Each row gives one object, in row order; an empty table gives an empty list.
                ts.Add(t);
            }
            return ts;
        }
        #region  把扫描枪扫描的值转化为一个泛型对象
        /// <summary>
        ///  键值对字符串（key=value&amp;key=value）转换为对象
        /// </summary>
        /// <param name="para">键值对字符串</param>
        /// <returns></returns>
        public static T ConvertToModel(string para)
        {
            // Parses text of the form key=value&key=value into a new T, matching keys to property
            // names.
            T t = new T();
            string tempName = "";
            PropertyInfo[] propertys = t.GetType().GetProperties();
            string[] items = para.Split("&".ToArray());
            if (items.Length == 0)
            {
                return t;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int x = 0; x < items.Length; x++)
            {
                // Pairs without '=' are skipped. A value is cut at its next '=', and the first
                // occurrence of a key wins: for example, "a=1&b=x=y&a=2" gives a="1" and b="x".
                // Values are not URL-decoded.
                string[] keyvalue = items[x].Split("=".ToArray());
                if (keyvalue.Length < 2)
                {
                    continue;
                }
                if (!dic.ContainsKey(keyvalue[0].ToString()))
                {
                    dic.Add(keyvalue[0].ToString(), keyvalue[1].ToString());
                }
            }
            t = new T();
            foreach (PropertyInfo pi in propertys)
            {
                // 检查字典是否包含此键（键名==属性名） 
                tempName = pi.Name;
                if (dic.ContainsKey(tempName))
                {
                    // 判断此属性是否有Setter 
                    if (!pi.CanWrite) continue;

                    // Every value is a string, so only string-typed properties can be set here;
                    // any other property type makes SetValue throw.
                    object value = dic[tempName];
                    if (value != DBNull.Value)
                        pi.SetValue(t, value, null);
                }
            }

            return t;
        }
        #endregion
    }
}
