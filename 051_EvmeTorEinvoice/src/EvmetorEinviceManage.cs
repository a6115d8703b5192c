/*
 * Takes a JSON request, sends it to one of two invoice branches by EinvoiceName and EinvoiceType,
 * and returns an EResultModel, which Main also turns back into JSON. When EinvoiceName equals the
 * literal it is compared with, type 1 opens a settings dialog and type 9 opens the invoicing form,
 * but only after EinvoiceModel.Instance holds all seven company fields. Any other name, null
 * included, takes the second branch. There, type 0 saves caret-separated settings, type 1 opens a
 * dialog, types 2, 3 and 4 parse text into Config.Instance.Body, and type 9 opens the invoicing
 * form. Parsed data lives in Config.Instance between calls, so type 2 must succeed before 3 and 4,
 * and all three must succeed before 9.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvmeTor.Einvoice.FP;
using EvmeTor.Einvoice.Forms;
using EvmeTor.Einvoice.Model;
using EvmeTor;
using EVMETOR.Utility;

namespace EvmeTor.Einvoice
{
    /// <summary>
    /// Keeps no state in the object itself. Every method reads and writes the shared
    /// Config.Instance or EinvoiceModel.Instance, so the order of calls across requests matters.
    /// </summary>
    public class EvmetorEinviceManage
    {
        /// <summary>
        /// 主方法
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public string Main(string para)
        {
            EResultModel result = new EResultModel();
            try
            {
                InputModel model = new InputModel();
                // If the deserializer yields null, Main3 reports that as a message rather than
                // throwing.
                model = JsonDataContractJsonSerializer.Instance.DeserializeObject<InputModel>(para);
                result = Main3(model);
            }
            catch (Exception e)
            {
                FPLog.Info("传入：" + para);
                FPLog.Info("发生异常：" + e.ToString());
                result.Message = e.Message;
            }
            return JsonDataContractJsonSerializer.Instance.SerializeObject(result);
        }


        /// <summary>
        /// Branches that validate settings or input return early with Code 0 and log their own
        /// output. The push types, both type 9 paths and any unmatched EinvoiceType fall through to
        /// the shared logging at the end. An unmatched type returns a default EResultModel.
        /// </summary>
        public EResultModel Main3(InputModel einvoiceInfo)
        {
            EResultModel result = new EResultModel();
            if (einvoiceInfo == null)
            {
                result.Message = "参数不能为null";
                return result;
            }
            string strResult = string.Empty;
            FPLog.Info("传入调用：" + einvoiceInfo.ToString());

            // Only this exact name selects the first branch; every other value, null included,
            // goes to the else branch below.
            if (einvoiceInfo.EinvoiceName != null && einvoiceInfo.EinvoiceName == "诺诺")
            {
                #region 诺诺发票
                if (einvoiceInfo.EinvoiceType == 1)
                {
                    FPLog.Info("初始化设置：" + einvoiceInfo.EinvoiceName);
                    FrmConfig frm = new FrmConfig(einvoiceInfo.EinvoiceName); //初始化一个配置
                    frm.ShowDialog();
                    // Only DialogResult.Yes counts as confirmation; closing or cancelling the
                    // dialog gives the Code 0 "cancelled" result.
                    if (frm.DialogResult == DialogResult.Yes)   //按钮确定
                    {
                        result.Code = 1;
                        // EinvoiceModel has no ToString of its own (it would give the type name)
                        // and holds AppSecret, so the message carries no settings text.
                        result.Message = "设置完成:";

                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }
                    result.Code = 0;
                    result.Message = "本次设置取消";

                    strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                    FPLog.Info("传出调用：" + strResult);
                    return result;
                }

                if (einvoiceInfo.EinvoiceType == 9)
                {
                    FPLog.Info("开发票：" + einvoiceInfo.EinvoiceName);
                    // Reads the singleton's current values, so the invoicing form opens only if
                    // all seven company fields are non-empty at the moment of the call.
                    if (string.IsNullOrEmpty(EinvoiceModel.Instance.ConAdd) ||
                       string.IsNullOrEmpty(EinvoiceModel.Instance.RateNo) ||
                       string.IsNullOrEmpty(EinvoiceModel.Instance.Identity) ||
                       string.IsNullOrEmpty(EinvoiceModel.Instance.AppSecret) ||
                       string.IsNullOrEmpty(EinvoiceModel.Instance.Address) ||
                       string.IsNullOrEmpty(EinvoiceModel.Instance.Tel) ||
                       string.IsNullOrEmpty(EinvoiceModel.Instance.BankNo)
                       )
                    {
                        result.Code = 0;
                        result.Message = "诺诺发票设置企业数据不完整，无法开票";
                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("诺诺传出调用：" + strResult);
                        return result;
                    }

                    FrmOpenInvoiceForFP frm = new FrmOpenInvoiceForFP(einvoiceInfo);
                    frm.ShowDialog();
                    // The form's _Result becomes the return value and is logged by the common exit
                    // at the end of the method.
                    result = frm._Result;

                }

                #endregion
            }
            else
            {
                #region 石基
                // Type 0 configures without a dialog. Json is "EntId^CheckWord^TradeType", so
                // "E01^abc^1" gives EntId "E01", CheckWord "abc" and TradeType "1". Fields after
                // the third are ignored, and an empty third field becomes "0". A null Json throws
                // on Split, and Main reports it.
                if (einvoiceInfo.EinvoiceType == 0)             //配置-XML
                {
                    string[] srcs = einvoiceInfo.Json.Split(new char[] { '^' });
                    if (srcs.Length < 3)
                    {
                        result.Code = 0;
                        result.Message = string.Format("传入数据解析格式有误{0} 小于指定格式{1} \r {2}", srcs.Length, 3, einvoiceInfo.Json);
                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }
                    string EntId = srcs[0].Trim();
                    string CheckWord = srcs[1].Trim();
                    if (string.IsNullOrEmpty(EntId))
                    {
                        result.Code = 0;
                        result.Message = string.Format("传入数据entid {0} 为空", EntId);
                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }
                    if (string.IsNullOrEmpty(CheckWord))
                    {
                        result.Code = 0;
                        result.Message = string.Format("传入数据checkword {0} 为空", CheckWord);
                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }

                    string TradeType = srcs[2].Trim();
                    if (string.IsNullOrEmpty(TradeType))
                    {
                        TradeType = "0";
                    }

                    // Each value goes both to the ini section "para" and to Config.Instance, so
                    // the running process uses it without reading the file again.
                    IniHelper.SetLocalSysParam("para", "EntId", EntId, Config.Instance.IniFile);
                    IniHelper.SetLocalSysParam("para", "CheckWord", CheckWord, Config.Instance.IniFile);
                    IniHelper.SetLocalSysParam("para", "TradeType", TradeType, Config.Instance.IniFile);

                    Config.Instance.TradeType = TradeType;
                    Config.Instance.EntId = EntId;
                    Config.Instance.CheckWord = CheckWord;
                    result.Code = 1;
                    result.Message = string.Format("设置完成:entid:{0}  checkword:{1} TradeType:{2}  ", Config.Instance.EntId, Config.Instance.CheckWord, TradeType);


                    strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                    FPLog.Info("传出调用：" + strResult);
                    return result;
                }

                if (einvoiceInfo.EinvoiceType == 1)             //配置
                {
                    FrmConfig frm = new FrmConfig("石基"); //初始化一个配置
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.Yes)   //按钮确定
                    {
                        result.Code = 1;
                        // The message shows whatever EntId and CheckWord the dialog left in
                        // Config.Instance.
                        result.Message = string.Format("设置完成:entid:{0}  checkword:{1}", Config.Instance.EntId, Config.Instance.CheckWord);

                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }
                    result.Code = 0;
                    result.Message = "本次设置取消";

                    strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                    FPLog.Info("传出调用：" + strResult);
                    return result;
                }

                // Types 2, 3 and 4 only parse input and store it in Config.Instance.Body; no
                // invoice is issued until a later type 9 call.
                if (einvoiceInfo.EinvoiceType == 2)             //推送单体
                {
                    result = GetPushModel(einvoiceInfo.Json);
                }
                else if (einvoiceInfo.EinvoiceType == 3)        //推送点菜
                {
                    result = GetPushDetail(einvoiceInfo.Json);
                }
                else if (einvoiceInfo.EinvoiceType == 4)        //推送结算明细
                {
                    result = GetPushPayment(einvoiceInfo.Json);
                }



                else if (einvoiceInfo.EinvoiceType == 9)
                {

                    // Type 9 requires that types 2, 3 and 4 have each succeeded since the last
                    // type 2 call. Type 2 replaces Body, so any details and payments pushed before
                    // it have to be pushed again.
                    if (Config.Instance.Body == null ||
                      Config.Instance.Body.sheetdetail == null ||
                      Config.Instance.Body.sheetpayment == null ||
                      Config.Instance.Body.sheetdetail.Count == 0 ||
                      Config.Instance.Body.sheetpayment.Count == 0
                      )
                    {
                        result.Code = 0;
                        result.Message = "导入数据不完整，无法开票";
                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }


                    // EntId and CheckWord come from type 0, from the type 1 dialog, or from
                    // whatever Config.Instance already held.
                    if (string.IsNullOrEmpty(Config.Instance.EntId) ||
                        string.IsNullOrEmpty(Config.Instance.CheckWord))
                    {
                        result.Code = 0;
                        result.Message = "企业数据不完整，无法开票";
                        strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                        FPLog.Info("传出调用：" + strResult);
                        return result;
                    }

                    // The online validity check runs only when TradeType is set and is not "0".
                    // Any result other than Code 1 stops the call before the invoicing form opens.
                    if (!string.IsNullOrEmpty(Config.Instance.TradeType) && Config.Instance.TradeType != "0")
                    {
                        result = ValidParam();
                        if (result.Code != 1)
                        {
                            strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
                            FPLog.Info("传出调用：" + strResult);
                            return result;
                        }
                    }

                    FrmOpenInvoiceForFP frm = new FrmOpenInvoiceForFP(einvoiceInfo);//初始化开发票
                    frm.ShowDialog();
                    result = frm._Result;

                }
                #endregion


            }
            // Common exit for every path that does not return early: the final result is
            // serialized once, only so it can be logged.
            strResult = JsonDataContractJsonSerializer.Instance.SerializeObject(result);
            FPLog.Info("传出调用：" + strResult);
            return result;
        }

        /// <summary>
        /// 转换主体
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public EResultModel GetPushModel(string json)
        {
            // Parses "shopid^syjid^billno^date^editor^amt^zlamt", followed by an optional remark
            // as an eighth field. Empty input fails before any state is touched.
            if (string.IsNullOrEmpty(json))
            {
                return new EResultModel() { Code = 0, Message = "传入数据为null，解析失败" };
            }

            // EntId must already be configured, through type 0 or 1, because it is copied into the
            // new PushMode.
            if (string.IsNullOrEmpty(Config.Instance.EntId))
            {
                return new EResultModel() { Code = 0, Message = "未设置企业编码，请先设置参数" };
            }

            string[] srcs = json.Split(new char[] { '^' });
            if (srcs.Length < 7)//要传入的参数从0开始不是1
            {
                return new EResultModel() { Code = 0, Message = string.Format("传入数据解析格式有误{0} 小于指定格式{1} \r {2}", srcs.Length, 8, json) };
            }
            // PushMode and Body are replaced before any field is checked. After a failure later in
            // this method, Body holds only the fields set up to that point, and the detail and
            // payment lists pushed earlier are gone.
            Config.Instance.PushMode = new PushModel();
            Config.Instance.PushMode.Entid = Config.Instance.EntId;
            Config.Instance.Body = new PushBodyModel();
            // Defaults for a new sheet. sheettype becomes "1" at the end only when TradeType is
            // "1" and test mode is off.
            Config.Instance.Body.sheettype = "2";
            Config.Instance.Body.sfamt = 0;
            Config.Instance.Body.isauto = 0;


            // shopid is stored before its empty check. In test mode it is then overwritten with a
            // fixed literal whatever was passed in.
            Config.Instance.Body.shopid = srcs[0];
            if (string.IsNullOrEmpty(srcs[0]))
            {
                return new EResultModel() { Code = 0, Message = string.Format("传入第{0}个数据不能为空 ", 1) };
            }
            //测试门店
            if (Config.Instance.IsTest)
            {
                Config.Instance.Body.shopid = "1001";
            }


            // syjid and billno are not checked for empty; both still become part of sheetid below.
            Config.Instance.Body.syjid = srcs[1];

            Config.Instance.Body.billno = srcs[2];
            try
            {
                // DateTime.Parse follows the current culture. The result is turned into
                // milliseconds since the Unix epoch with no time-zone conversion, so a value 1.5
                // seconds past the epoch gives 1500.
                DateTime dt1 = DateTime.Parse(srcs[3]);
                TimeSpan ts = dt1 - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                Int64 ms = Convert.ToInt64(ts.TotalMilliseconds);
                Config.Instance.Body.sdate = ms;
            }
            catch (Exception e)
            {
                return new EResultModel() { Code = 0, Message = string.Format("传入第{0}个数据[{2}]解析格式有误:{1} ", 4, e.Message, srcs[3]) };
            }
            if (string.IsNullOrEmpty(srcs[4]))
            {
                return new EResultModel() { Code = 0, Message = string.Format("传入第{0}个数据不能为空 ", 5) };
            }
            Config.Instance.Body.editor = srcs[4];

            if (string.IsNullOrEmpty(srcs[5]))
            {
                return new EResultModel() { Code = 0, Message = string.Format("传入第{0}个数据不能为空 ", 6) };
            }
            try
            {
                // decimal.Parse uses the current culture, so the decimal separator accepted
                // depends on the machine's regional settings.
                Config.Instance.Body.amt = decimal.Parse(srcs[5]);
            }
            catch (Exception e)
            {
                return new EResultModel() { Code = 0, Message = string.Format("传入第{0}个数据[{2}]解析格式有误:{1} ", 6, e.Message, srcs[5]) };
            }

            // An empty seventh field means a zlamt of 0; a non-empty one must parse as a decimal.
            if (string.IsNullOrEmpty(srcs[6]))
            {
                Config.Instance.Body.zlamt = 0;
            }
            else
            {
                try
                {
                    Config.Instance.Body.zlamt = decimal.Parse(srcs[6]);
                }
                catch (Exception e)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入第{0}个数据[{2}]解析格式有误:{1} ", 7, e.Message, srcs[6]) };
                }
            }
            // The remark is optional, so a seven-field input is valid and gets an empty remark.
            Config.Instance.Body.remark = srcs.Length > 7 ? srcs[7] : string.Empty;

            // sheetid is plain concatenation: shopid "S1", syjid "02" and billno "0007" give
            // "S1020007". In test mode it uses the replaced shopid.
            Config.Instance.Body.sheetid = Config.Instance.Body.shopid + Config.Instance.Body.syjid + Config.Instance.Body.billno;

            if (Config.Instance.TradeType == "1" && !Config.Instance.IsTest)
            {
                Config.Instance.Body.sheettype = "1";
            }

            return new EResultModel() { Code = 1, Message = "导入成功" };
        }

        /// <summary>
        /// 转换点菜明细
        /// rowno, itemid,itemname,categoryid,qty,amt,unit,spec,taxrate
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public EResultModel GetPushDetail(string json)
        {
            // Rows are split on '|' and fields on '^':
            // "rowno^itemid^itemname^categoryid^qty^amt^unit^spec", with an optional taxrate as a
            // ninth field. Blank rows are skipped. The first bad row aborts the parse, and the
            // rows added before it stay in sheetdetail.
            if (string.IsNullOrEmpty(json))
            {
                return new EResultModel() { Code = 0, Message = "传入点菜数据为null，解析失败" };
            }

            // Requires a prior type 2 call, because that call is the only place shown that creates
            // PushMode and Body.
            if (Config.Instance.PushMode == null || Config.Instance.Body == null)
            {
                return new EResultModel() { Code = 0, Message = "传入数据异常，请先配置主体参数" };
            }

            // A new list each call, so pushing details again replaces the earlier rows instead of
            // appending to them.
            Config.Instance.Body.sheetdetail = new List<PushDetailModel>();

            string[] src_prs = json.Split(new char[] { '|' });
            foreach (string prs in src_prs)
            {
                if (string.IsNullOrEmpty(prs.Trim()))
                {
                    continue;
                }
                string[] srcs = prs.Split(new char[] { '^' });
                if (srcs.Length < 8)//生产环境8个字段  测试环境9个字段
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入数据解析格式有误{0} 小于指定格式{1} \r{2}", srcs.Length, 8, prs) };
                }
                PushDetailModel item = new PushDetailModel();

                //序号
                try
                {
                    // The empty check returns straight away; only a failure in int.Parse reaches
                    // the catch below.
                    if (string.IsNullOrEmpty(srcs[0]))
                    {
                        return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据不能为空 ", 1) };
                    }
                    item.rowno = int.Parse(srcs[0]);
                }
                catch (Exception e)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据[{2}]解析格式有误:{1} ", 1, e.Message, srcs[0]) };
                }
                //菜品ID
                if (string.IsNullOrEmpty(srcs[1]))
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据不能为空 ", 2) };
                }
                item.itemid = srcs[1];
                //菜品名称
                if (string.IsNullOrEmpty(srcs[2]))
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据不能为空 ", 3) };
                }
                item.itemname = srcs[2];
                //菜品分类
                if (string.IsNullOrEmpty(srcs[3]))
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据不能为空 ", 4) };
                }
                item.categoryid = srcs[3];
                // The incoming category is replaced by a fixed literal in test mode and whenever
                // TradeType is not exactly "1".
                if (Config.Instance.IsTest || Config.Instance.TradeType != "1")
                {
                    item.categoryid = "20001";
                }
                //数量
                try
                {
                    if (string.IsNullOrEmpty(srcs[4]))
                    {
                        return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据不能为空 ", 5) };
                    }
                    item.qty = decimal.Parse(srcs[4]);
                }
                catch (Exception e)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据[{2}]解析格式有误:{1} ", 5, e.Message, srcs[4]) };
                }

                //金额
                try
                {
                    if (string.IsNullOrEmpty(srcs[5]))
                    {
                        return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据不能为空 ", 6) };
                    }
                    item.amt = decimal.Parse(srcs[5]);

                }
                catch (Exception e)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入点菜明细第{0}个数据[{2}]解析格式有误:{1} ", 6, e.Message, srcs[5]) };
                }
                // unit and spec may be empty; only their presence as fields is required.
                item.unit = srcs[6];
                item.spec = srcs[7];

                // Per-row rate: 0.06 by default. The ninth field replaces it only when it is
                // non-empty, parses, and is not zero. A value such as "0.13" gives 0.13, while
                // "abc" makes Parse throw and the rate falls back to 0.06.
                item.taxrate = 0.06M;

                if (srcs.Length >= 9)
                {
                    try
                    {

                        item.taxrate = (string.IsNullOrEmpty(srcs[8].Trim()) || decimal.Parse(srcs[8]) == 0 ? 0.06M : decimal.Parse(srcs[8]));
                    }
                    catch (Exception)
                    {
                        item.taxrate = 0.06M;
                    }
                }



                // A rate outside the open range 0 to 1 is reset, so "13" becomes 0.06 rather than
                // 13.
                if (item.taxrate <= 0 || item.taxrate >= 1)
                {
                    item.taxrate = 0.06M;
                }

                // Unless TradeType is "1", the per-row rate is discarded and the ini "Rate"
                // applies to every row. An unparsable or negative value is reset to 0.06.
                if (string.IsNullOrEmpty(Config.Instance.TradeType) || Config.Instance.TradeType != "1")
                {
                    string sratestr = IniHelper.GetLocalSysParam("para", "Rate", "0.06", Config.Instance.IniFile);
                    decimal rate = 0.06M;
                    if (!decimal.TryParse(sratestr, out rate))
                    {
                        rate = 0.06M;
                    }
                    // Unlike the per-row rule above, the ini value is reset only when negative, so
                    // 0 or values of 1 and above are kept.
                    if (rate < 0)
                    {
                        rate = 0.06M;
                    }
                    item.taxrate = rate;
                }



                Config.Instance.Body.sheetdetail.Add(item);
            }
            // Input made only of blank rows leaves the list empty and is reported as a failure
            // with Code 0.
            if (Config.Instance.Body.sheetdetail.Count == 0)
            {
                return new EResultModel() { Code = 0, Message = "无导入菜品明细" };
            }
            return new EResultModel() { Code = 1, Message = "导入菜品明细成功" };
        }


        /// <summary>
        /// 转换结算明细
        /// rowno,payid,payname,amt
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public EResultModel GetPushPayment(string json)
        {
            // Rows are split on '|' and fields on '^': "rowno^payid^payname^amt", and any extra
            // fields are ignored. Each call replaces sheetpayment. Blank rows are skipped, and the
            // first bad row aborts the parse, keeping the rows already added.
            if (string.IsNullOrEmpty(json))
            {
                return new EResultModel() { Code = 0, Message = "传入结算明细数据为null，解析失败" };
            }

            // Requires a prior type 2 call, for the same reason as the detail import.
            if (Config.Instance.PushMode == null || Config.Instance.Body == null)
            {
                return new EResultModel() { Code = 0, Message = "传入数据异常，请先配置主体参数" };
            }

            Config.Instance.Body.sheetpayment = new List<PushPaymentModel>();

            string[] src_prs = json.Split(new char[] { '|' });
            foreach (string prs in src_prs)
            {
                if (string.IsNullOrEmpty(prs.Trim()))
                {
                    continue;
                }
                string[] srcs = prs.Split(new char[] { '^' });
                if (srcs.Length < 4)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入数据解析格式有误{0} 小于指定格式{1} \r{2}", srcs.Length, 4, prs) };
                }
                PushPaymentModel item = new PushPaymentModel();

                //序号
                try
                {
                    if (string.IsNullOrEmpty(srcs[0]))
                    {
                        return new EResultModel() { Code = 0, Message = string.Format("传入结账明细第{0}个数据不能为空 ", 1) };
                    }
                    item.rowno = int.Parse(srcs[0]);
                }
                catch (Exception e)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入结账明细第{0}个数据[{2}]解析格式有误:{1} ", 1, e.Message, srcs[0]) };
                }
                //结算方式ID
                if (string.IsNullOrEmpty(srcs[1]))
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入结账明细第{0}个数据不能为空 ", 2) };
                }
                item.payid = srcs[1];
                //结算方式名称
                if (string.IsNullOrEmpty(srcs[2]))
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入结账明细第{0}个数据不能为空 ", 3) };
                }
                item.payname = srcs[2];

                //金额
                try
                {
                    if (string.IsNullOrEmpty(srcs[3]))
                    {
                        return new EResultModel() { Code = 0, Message = string.Format("传入结账明细第{0}个数据不能为空 ", 4) };
                    }
                    item.amt = decimal.Parse(srcs[3]);

                }
                catch (Exception e)
                {
                    return new EResultModel() { Code = 0, Message = string.Format("传入结账明细第{0}个数据[{2}]解析格式有误:{1} ", 4, e.Message, srcs[3]) };
                }


                Config.Instance.Body.sheetpayment.Add(item);
            }
            if (Config.Instance.Body.sheetpayment.Count == 0)
            {
                return new EResultModel() { Code = 0, Message = "无导入结账明细" };
            }

            return new EResultModel() { Code = 1, Message = "导入结账明细成功" };
        }

        /// <summary>
        /// 处理传入数据条件,绑定界面
        /// </summary>
        /// <param name="einvoiceInfo"></param>
        /// <returns></returns>
        public EResultModel Main5(EinvoiceInfoModel einvoiceInfo)
        {
            return new EResultModel();
        }

        /// <summary>
        /// 检查参数有效性
        /// </summary>
        /// <returns></returns>
        public EResultModel ValidParam()
        {
            // Posts {"enterpid": EntId} to Config.Instance.Api_ValidDate and reads back a Response
            // of ValidResultModel. Only a parsed response whose data.used is true gives Code 1. A
            // null response, or one without a message, falls back to the built-in expiry text. Any
            // exception, including from the request, is logged with the URL and returned as Code
            // 0.
            EResultModel result = new EResultModel();
            ValidModel valid = new ValidModel()
            {
                enterpid = Config.Instance.EntId
            };
            string SSrsp;
            Response<ValidResultModel> obj;
            try
            {
                SSrsp = (PFRequest.Instance.HttpReq(Config.Instance.Api_ValidDate, JsonDataContractJsonSerializer.Instance.SerializeObject(valid), 30));
                FPLog.Info("检查有效期返回：" + SSrsp);
                obj = JsonDataContractJsonSerializer.Instance.DeserializeObject<Response<ValidResultModel>>(SSrsp);
                // When the first reply parses but has ok false, UploadData is called and the same
                // request is sent exactly once more. The second reply is judged on its own and is
                // not retried.
                if (obj != null && !obj.ok)
                {
                    Config.Instance.UploadData();
                    SSrsp = (PFRequest.Instance.HttpReq(Config.Instance.Api_ValidDate, JsonDataContractJsonSerializer.Instance.SerializeObject(valid), 30));
                    obj = JsonDataContractJsonSerializer.Instance.DeserializeObject<Response<ValidResultModel>>(SSrsp);
                }
                if (obj != null && obj.data != null && obj.data.used)
                {
                    result.Code = 1;
                }
                else
                {
                    result.Code = 0;
                    result.Message = (obj == null || string.IsNullOrEmpty(obj.message)) ? "当前发票信息已过期，请联系代理商续期" : (obj.message);
                }
            }
            catch (Exception e)
            {
                FPLog.Info("检查有效期异常：url : " + Config.Instance.Api_ValidDate + " " + e.ToString());
                result.Code = 0;
                result.Message = "检查有效期异常:" + e.Message;
            }
            return result;
        }



    }
}
