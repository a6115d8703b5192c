/*
 * Drives a scale through the native functions exposed by SISSRD_Define. Init opens the connection
 * at BitRate, and GetPCScaleWeight polls net, tare and three status values, then converts the raw
 * thousandths into an EVMETORWeightData. SetZero, SetTare, ReSet and Close each forward a single
 * command, so Init has to run before weights are read. The printer, cash drawer, customer display
 * and card methods do nothing, and ClearTare only returns 2.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 操作PC秤硬件
    /// 容大：RD5160/AURORA_S1
    /// </summary>
    public class SISSRD_AURORA_S1 : EvmetorBalanceBase
    {
        public SISSRD_AURORA_S1()
        {
            // This rate is what Init passes to pcbox_OpenComm.
            this.BitRate = 19200;
        }

        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "容大AURORA S1";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// 
        public override void Init()
        {
            // The first argument 2 goes through unchanged along with BitRate. Only a return of 1
            // counts as opened, and any other value just shows a message box, so Init never throws
            // on failure.
            int ret = SISSRD_Define.pcbox_OpenComm(2, BitRate);
            if (ret != 1)
            {
                MessageBox.Show("打开端口失败！");
            }
        }

        /// <summary>
        /// 读取重量数据
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {

            EVMETORWeightData swei = new EVMETORWeightData();
            try
            {
                int lpnet = 0;
                int lptare = 0;
                int lpstatic = 0;
                int lpzero = 0;
                int lptarezero = 0;

                // The native call fills all five values through ref parameters, and each starts at
                // 0 so unset outputs read as zero.
                int ret = SISSRD_Define.pcbox_GetWeight(ref lpnet, ref lptare, ref lpstatic, ref lpzero, ref lptarezero);

                // Returns 1 and 3 both carry data. With 3 (overload) the net stays unset, but tare
                // and the status flags are still read.
                if (ret == 1 || ret == 3)
                {
                    // The raw net is in thousandths. For lpnet = -1234, C# division and remainder
                    // give -1 and -234, and both are made positive here: 1 and 234.
                    int intWeight = (int)lpnet / 1000;
                    if (intWeight < 0)
                        intWeight = 0 - intWeight;

                    int intRemind = lpnet % 1000;
                    if (intRemind < 0)
                        intRemind = 0 - intRemind;

                    // The remainder is split into three digits, so 234 gives 2, 3 (34 / 10) and 4,
                    // and the text is "1.234". Building it digit by digit keeps leading zeros: a
                    // remainder of 5 gives 0, 0 and 5, so the text is "0.005".
                    int int2 = intRemind / 100;
                    int int3 = intRemind % 100;
                    int3 = (int3 / 10);
                    int int4 = intRemind % 10;

                    if (ret == 3)
                    {
                        swei._isOverLoad = true;

                    }
                    else
                    {
                        // The digit string is parsed by SIString.TryDec and multiplied by -1 when
                        // lpnet is negative, so -1234 yields -1.234.
                        swei._net = ((lpnet < 0 ? -1 : 1) * SIString.TryDec(intWeight + "." + int2 + int3 + int4));
                    }

                    // The tare is split the same way, with the sign put back afterwards.
                    intWeight = (int)lptare / 1000;
                    if (intWeight < 0)
                        intWeight = 0 - intWeight;
                    intRemind = lptare % 1000;
                    if (intRemind < 0)
                        intRemind = 0 - intRemind;

                    int2 = intRemind / 100;
                    int3 = intRemind % 100;
                    int3 = (int3 / 10);
                    int4 = intRemind % 10;

                    swei._trae = ((lptare < 0 ? -1 : 1) * SIString.TryDec(intWeight + "." + int2 + int3 + int4));

                    // Each flag counts as true only for a positive value, so 0 or a negative value
                    // reads as false.
                    swei._isWD = lpstatic > 0;
                    swei._isLW = (lpzero > 0);
                    swei._isPZ = (lptarezero > 0);
                    swei._isSuecess = true;
                }
                else
                {
                    // This path returns before the conversion at the end, so _netStr and _traeStr
                    // are not filled for unrecognised return codes.
                    swei._isSuecess = false;
                    return swei;
                }
            }
            catch (Exception ex)
            {
                // An exception from the native call or from parsing is logged and reported as
                // failure with zero net and tare. The string fields are still filled below.
                swei._isSuecess = false;
                swei._net = 0;
                swei._trae = 0;
                GLog.WriteBalanceLog("出现异常：" + "[" + ex.Message + "]");
            }

            // This point is reached on success and after an exception, so in both cases the string
            // fields mirror the decimal values.
            swei._netStr=swei._net.ToString();
            swei._traeStr=swei._trae.ToString();
            return swei;

        }

        /// <summary>
        /// 设置零点
        /// </summary>
        /// <returns></returns>
        public override int SetZero()
        {
            // SetZero, SetTare and ReSet return 0 when the native call does not throw and 1 when
            // it does. The native call's own return value is ignored.
            try
            {
                SISSRD_Define.pcbox_zero();
                return 0;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// 设置皮重
        /// </summary>
        /// <returns></returns>
        public override int SetTare()
        {
            try
            {
                SISSRD_Define.pcbox_tare();
                return 0;
            }
            catch
            {
                return 1;
            }

        }

        /// <summary>
        /// 复位
        /// </summary>
        /// <returns></returns>
        public int ReSet()
        {
            // ReSet is not an override, so callers can reach it only through this type.
            try
            {
                SISSRD_Define.pcbox_reset();
                return 0;
            }
            catch
            {
                return 1;
            }
        }       

        /// <summary>
        /// 关闭
        /// </summary>
        /// 
        public override void Close()
        {
            try
            {
                // Exceptions while closing are swallowed, so Close never throws.
                SISSRD_Define.pcbox_CloseComm();
            }
            catch { }
        }

        /// <summary>
        /// 清除皮重
        /// </summary>
        /// <returns></returns>
        public override int ClearTare()
        {
            // Returns 2 without contacting the scale, because clearing tare is not sent to the
            // device.
            return 2;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// 
        public override void Print(List<EVMETORPrintString> listPrt)
        {

        }

        /// <summary>
        /// 走纸
        /// </summary>
        public override void CutPage()
        {
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        public override void OpenCashBox()
        {

        }


        /// <summary>
        /// 初始化客户端显示
        /// </summary>
        /// 
        public override void InitCustDisplay()
        {
        }

        /// <summary>
        /// 客户端清屏
        /// </summary>
        /// 
        public override void ClearCustDisplay()
        {
        }

        /// <summary>
        /// 客户端显示字符串
        /// </summary>
        /// 
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {
        }

        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public override string GetCardID(string passWord)
        {
            // Card reading is not supported, so this always returns an empty string.
            return string.Empty;
        }
    }
}
