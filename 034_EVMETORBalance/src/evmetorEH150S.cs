/*
 * Drives a scale through functions imported from EHEScale.dll. Init opens the port named by
 * PortName. GetPCScaleWeight makes three separate reads (packed weight, tare and a status word)
 * and fills an EVMETORWeightData from them. SetZero, SetTare and Close each forward a single
 * command. Status bits are tested against the constants below, which both GetPCScaleWeight and
 * flags_parse use, while the printing, cash drawer, customer display and card methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 操作PC秤硬件
    /// </summary>
    class evmetorEH150S : EvmetorBalanceBase
    {
        /// <summary>
        /// Each import declares Cdecl, which has to match how the library exports these functions
        /// or the stack is unbalanced on each call.
        /// </summary>
        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_init_normal(string com);

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_zero();

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_tare();

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_set_tare(uint weight);

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_get_tare();

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_get_flag_and_weight();

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_get_flags();

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int etsa_get_weight();

        [DllImport("EHEScale.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void etsa_exit();

        public evmetorEH150S()
        {
            // COM1 is the default port that Init passes to etsa_init_normal.
            PortName = "COM1";
        }

        #region 易衡加密狗状态列表
        /// <summary>
        /// These are single-bit masks for the word returned by etsa_get_flags, so several can be
        /// set at the same time.
        /// </summary>
        public const int OV_OR_NO_ZERO = 1;
        public const int IS_STABLE = 2;
        public const int IS_LOWER_WEI = 4;
        public const int IS_ZERO = 8;
        public const int IS_TARE_MODE = 16;
        public const int IS_NEGATIVE = 32;
        #endregion


        /// <summary>
        /// 状态解析
        /// </summary>
        /// <param name="flags"></param>
        public static void flags_parse(ushort flags)
        {
            // flags_parse only writes to the console. It prints stable or unstable for every
            // value, plus one line for each of the overflow, tare-mode and negative bits, and it
            // ignores IS_LOWER_WEI and IS_ZERO.
            Console.WriteLine(string.Format("flags:{0:X}", flags));
            if ((flags & OV_OR_NO_ZERO) > 0) Console.WriteLine("溢出或者开机未归零");
            if ((flags & IS_STABLE) > 0) Console.WriteLine("重量稳定");
            if ((flags & IS_STABLE) == 0) Console.WriteLine("重量不稳定");
            if ((flags & IS_TARE_MODE) > 0) Console.WriteLine("去皮模式");
            if ((flags & IS_NEGATIVE) > 0) Console.WriteLine("重量为负");
        }

        /// <summary>
        /// 获取设备名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "易衡EH150S PC称";
        }

        /// <summary>
        /// 读取电子秤重量信息
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData swei = new EVMETORWeightData();
            // The stable and tare flags start false and become true only when the device reports
            // them. _isSuecess is set to true only by a positive net read.
            swei._isWD = false;
            swei._isPZ = false;
            //读取重量
            int net = etsa_get_flag_and_weight();
            // Only a positive packed value counts as a reading, so 0 or a negative return leaves
            // net and success untouched.
            if (net > 0)
            {
                swei._isSuecess = true;
                // The low 24 bits hold the weight in thousandths and higher bits are dropped, so
                // 0x000004D2 (1234) becomes 1.234. The &= also overwrites net, so the log line
                // below records the masked value.
                swei._net = ((decimal)(net &= 0x00ffffff) / 1000);
            }
            GLog.WriteBalanceLog("ret:" + net.ToString());

            //读取去皮
            int tare = etsa_get_tare();
            // A positive tare is converted from thousandths the same way and marks tare as active.
            // Zero or a negative return leaves the tare at its default and _isPZ false.
            if (tare > 0)
            {
                swei._trae = (decimal)(tare) / 1000;
                swei._isPZ = true;
            }
            GLog.WriteBalanceLog("trae:" + tare.ToString());

            //读取状态
            int sta = etsa_get_flags();
            GLog.WriteBalanceLog("status:" + sta.ToString());
            // The checks run in this order and each one overwrites _msg, so when several bits are
            // set the last match wins. For example, stable plus negative leaves the negative
            // message while _isWD stays true.
            if ((sta & OV_OR_NO_ZERO) > 0)
                swei._msg="重量溢出或开机未归零";
            if ((sta & IS_STABLE) > 0)
            {
                swei._isWD = true;
                swei._msg = "重量稳定";
            } 
                
            if ((sta & IS_ZERO) > 0)
                swei._msg = "当前重量为零";
            if ((sta & IS_TARE_MODE) > 0)
                swei._msg = "当前处于去皮模式";
            if ((sta & IS_NEGATIVE) > 0)
            {
                swei._msg = "当前的重量为负值";
                // The masked weight is never negative, so the sign comes only from this status
                // bit, which is read by a separate call after the weight.
                swei._net = -swei._net;
            }
            
            // There is no early return, so both strings are filled whenever the method completes.
            swei._netStr = swei._net.ToString();
            swei._traeStr = swei._trae.ToString();
            return swei;

        }

        /// <summary>
        /// 设置零点
        /// </summary>
        /// <returns></returns>
        public override int SetZero()
        {
            // Any non-negative native return counts as success and gives 0, while a negative
            // return gives 1. SetTare follows the same rule.
            if (etsa_zero() >= 0)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 设置皮重
        /// </summary>
        /// <returns></returns>
        public override int SetTare()
        {
            if (etsa_tare() >= 0)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 清除皮重
        /// </summary>
        /// <returns></returns>
        public override int ClearTare()
        {
            // Returns 2 without any call into the library.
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
        /// 初始化
        /// </summary>
        /// 
        public override void Init()
        {
            // Only a negative return is treated as failure, shown in a message box, and Init
            // neither throws nor retries.
            int ret = etsa_init_normal(PortName);
            if (ret < 0)
            {
                System.Windows.Forms.MessageBox.Show("打开端口失败！");
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// 
        public override void Close()
        {
            // The call has no guard, so any exception from etsa_exit reaches the caller.
            etsa_exit();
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
