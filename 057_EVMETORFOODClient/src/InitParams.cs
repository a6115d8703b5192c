/*
 * Reads electronic-scale and fresh-label barcode settings from stored system parameters and keeps
 * them in static fields of GParam. Two lookups run through GCommonBll.GetSysParm. The first is
 * keyed by the branch number and covers the check-digit and quantity-to-weight flags. The second
 * is keyed by this computer's POS id and covers the barcode prefix, the barcode format and the
 * amount, weight and quantity factors. Each Hashtable is seeded with default strings before its
 * lookup, and each string is then mapped to a typed GParam value, with unlisted codes falling back
 * to a fixed default.
 */
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.Pos;

namespace EVMETOR.FOOD.Client
{
    public class InitParams
    {
        /// <summary>
        /// 秤相关的参数
        /// </summary>
        public static void InitElectronicScaleParams()
        {
            SYSSystemBll sysSyBll = new SYSSystemBll();
            // The POS id is looked up by computer name and becomes the key of the second parameter
            // lookup below.
            var machine_pos_id = sysSyBll.GetMachinePosId(SysEnvironment.ComputerName);
            //结算方式设置
            Hashtable paymentHash = new Hashtable();
            paymentHash.Add("check_ean13", "0");//FreshEan13Chk
            paymentHash.Add("pos_qty_to_kg", "0");//是否收银数量换成重量
            GCommonBll.GetSysParm(GVar.BranchNo, paymentHash);
            //第1位校验
            GParam.PluFreshEan13Chk = (SIString.TryStr(paymentHash["check_ean13"]) == "1");
            GParam.IsQtyMultiply = (SIString.TryStr(paymentHash["pos_qty_to_kg"]) == "1");

            Hashtable posSetHash = new Hashtable();
            posSetHash.Add("app_env_pos_plu_freshno", "22");
            posSetHash.Add("app_env_pos_plu_id_format", "0");
            posSetHash.Add("app_env_pos_plu_freshamt", "0");
            posSetHash.Add("app_env_pos_plu_freshqty", "2");
            posSetHash.Add("app_env_pos_plu_freshqty_js", "2");
            GCommonBll.GetSysParm(machine_pos_id, posSetHash);
            // The prefix is kept as the raw string, "22" when the seeded default remains.
            GParam.PluFreshNo = SIString.TryStr(posSetHash["app_env_pos_plu_freshno"]);

            //默认参数
            GParam.IsPluBarWght = false;
            // The format value is "flag/length": "1/5" enables weight barcodes with WeightLen 5.
            // The seeded "0" has no slash and "0/5" has flag 0, so both leave IsPluBarWght false.
            string paramValue = SIString.TryStr(posSetHash["app_env_pos_plu_id_format"]);
            string[] strarr;
            if (paramValue.Length > 0)
            {
                //小票条码格式	1/5 1/4
                strarr = paramValue.Split('/');
                if (strarr.Length > 1)
                {
                    //启用称重条码格式
                    if (strarr[0] == "1")
                    {
                        GParam.IsPluBarWght = true;
                        GParam.WeightLen = SIString.TryInt(strarr[1], 5);
                    }
                }
            }

            //小票金额系数,默认是1
            paramValue = SIString.TryStr(posSetHash["app_env_pos_plu_freshamt"]);
            // Codes "0" to "3" select factors 1, 10, 100 and 1000; any other code gets 100, the
            // same as "2".
            switch (paramValue)
            {
                case "1":
                    GParam.PluFreshAmt = 10;
                    break;
                case "0":
                    GParam.PluFreshAmt = 1;
                    break;
                case "2":
                    GParam.PluFreshAmt = 100;
                    break;
                case "3":
                    GParam.PluFreshAmt = 1000;
                    break;
                default:
                    GParam.PluFreshAmt = 100;
                    break;
            }
            
            //小票重量系数
            paramValue = SIString.TryStr(posSetHash["app_env_pos_plu_freshqty"]);
            // Only "0", "3" and "4" are listed; every other code, including the seeded "2" and
            // also "1", gives 0.01.
            switch (paramValue)
            {
                case "0":
                    GParam.WeightDec = 1.00m;
                    break;
                case "3":
                    GParam.WeightDec = 0.001m;
                    break;
                case "4":
                    GParam.WeightDec = 0.0001m;
                    break;
                default:
                    GParam.WeightDec = 0.01m;
                    break;
            }

            //小票数量系数
            paramValue = SIString.TryStr(posSetHash["app_env_pos_plu_freshqty_js"]);
            // Each listed code n gives 10 to the power minus n, e.g. "3" gives 0.001; unlisted
            // codes give 0.01.
            switch (paramValue)
            {
                case "0":
                    GParam.NumberDec = 1.00m;
                    break;
                case "1":
                    GParam.NumberDec = 0.10m;
                    break;
                case "2":
                    GParam.NumberDec = 0.01m;
                    break;
                case "3":
                    GParam.NumberDec = 0.001m;
                    break;
                case "4":
                    GParam.NumberDec = 0.0001m;
                    break;
                default:
                    GParam.NumberDec = 0.01m;
                    break;
            }
        }
    }
}
