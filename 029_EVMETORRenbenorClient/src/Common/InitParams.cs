/*
 * Loads electronic-scale and weighed-barcode settings into GParam static fields. Each Hashtable is
 * filled with keys and their default values, passed to GetSysParm with an id, and read back
 * afterwards. The two flags use the branch number; the barcode format settings use this machine's
 * POS id. The values read back are then turned into flags, lengths and scale factors.
 */
using System;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using System.Collections;

namespace EVMETOR.Renbenor.Client.Common
{
    public class InitParams
    {
        /// <summary>
        /// 读取参数
        /// </summary>
        public static void InitElectronicScaleParams()
        {
            SYSSystemBll sysBll = new SYSSystemBll();
            string posId = sysBll.GetMachinePosId(SysEnvironment.ComputerName);

            Hashtable _ht = new Hashtable();
            _ht.Add("check_ean13", "0");
            _ht.Add("pos_qty_to_kg", "0");
            GCommonBll.GetSysParm(GVar.BranchNo, _ht);
            // Only the exact text "1" turns a flag on; any other value, including an empty one,
            // leaves it off.
            GParam.PluFreshEan13Chk = SIString.TryStr(_ht["check_ean13"]) == "1";
            GParam.IsQtyMultiply = SIString.TryStr(_ht["pos_qty_to_kg"]) == "1";

            Hashtable _ht1 = new Hashtable();
            _ht1.Add("app_env_pos_plu_freshno", "22");
            _ht1.Add("app_env_pos_plu_id_format", "0");
            _ht1.Add("app_env_pos_plu_freshamt", "0");
            _ht1.Add("app_env_pos_plu_freshqty", "2");

            GCommonBll.GetSysParm(posId, _ht1);
            GParam.PluFreshNo = SIString.TryStr(_ht1["app_env_pos_plu_freshno"]);
            // Reset before parsing, so a missing or badly formed format setting leaves barcode
            // weighing off.
            GParam.IsPluBarWght = false;

            //条码是否带称重
            string settingValue = SIString.TryStr(_ht1["app_env_pos_plu_id_format"]); ;
            if (settingValue.Length > 0)
            {
                // The format is "flag/length". For example, "1/5" sets weighing on with WeightLen
                // 5, while "0/5" or "1" with no slash leaves it off.
                string[] ss = settingValue.Split('/');
                if (ss.Length > 1)
                {
                    if (ss[0] == "1")
                    {
                        GParam.IsPluBarWght = true;
                        GParam.WeightLen = SIString.TryInt(ss[1]);
                    }
                }
            }

            //称重条码当中斤额位数
            settingValue = SIString.TryStr(_ht1["app_env_pos_plu_freshamt"]);
            // Turns a digit code into a multiplier: "0" gives 1, "1" gives 10, "2" gives 100 and
            // "3" gives 1000. Any other value gives 100.
            switch (settingValue)
            {
                case "2":
                    GParam.PluFreshAmt = 100;
                    break;
                case "0":
                    GParam.PluFreshAmt = 1;
                    break;
                case "1":
                    GParam.PluFreshAmt = 10;
                    break;
                case "3":
                    GParam.PluFreshAmt = 1000;
                    break;
                default:
                    GParam.PluFreshAmt = 100;
                    break;
            }

            //称重条码当中斤量位数
            settingValue = SIString.TryStr(_ht1["app_env_pos_plu_freshqty"]);
            // "0" gives 1.00, "3" gives 0.001 and "4" gives 0.0001. Everything else, including the
            // default "2", gives 0.01.
            switch (settingValue)
            {
                case "0":
                    GParam.WeightDec = 1.00M;
                    break;
                case "3":
                    GParam.WeightDec = 0.001M;
                    break;
                case "4":
                    GParam.WeightDec = 0.0001M;
                    break;
                default:
                    GParam.WeightDec = 0.01M;
                    break;
            }
        }
    }
}
