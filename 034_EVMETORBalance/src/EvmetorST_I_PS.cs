/*
 * Reads weight and sends zero and tare commands through native functions exported by ST_I_PS.dll,
 * not through a managed port. Init opens the device through openport and Close releases it through
 * closeport, so the weight and command calls belong between those two. GetPCScaleWeight gets the
 * raw weight and tare through ref parameters. It then unpacks the integer returned by
 * read_standard_C bit by bit into flags, signs, and a divisor of 100 or 1000 applied to both
 * values.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 石田i-ps 类
    /// </summary>
    class EvmetorST_I_PS : EvmetorBalanceBase
    {
        /// <summary>
        /// Each import binds a static method to the named export. A missing DLL or entry point
        /// shows up as an exception at the first call, not at load time.
        /// </summary>
        [DllImport("ST_I_PS.dll", EntryPoint = "read_standard_C")]
        public static extern int read_standard_C(ref int weight, ref int tare);
        [DllImport("ST_I_PS.dll", EntryPoint = "openport")]
        public static extern int openport();
        [DllImport("ST_I_PS.dll", EntryPoint = "setzero")]
        public static extern int setzero();
        [DllImport("ST_I_PS.dll", EntryPoint = "settare")]
        public static extern int settare();
        [DllImport("ST_I_PS.dll", EntryPoint = "setdigittare")]
        public static extern int setdigittare(int digitare);
        [DllImport("ST_I_PS.dll", EntryPoint = "setplutare")]
        public static extern int setplutare(int plu_tare);
        [DllImport("ST_I_PS.dll", EntryPoint = "start_adcheck")]
        public static extern int start_adcheck();
        [DllImport("ST_I_PS.dll", EntryPoint = "closeport")]
        public static extern void closeport();

        /// <summary>
        /// 获取电子秤型号名
        /// </summary>
        /// <returns>型号名</returns>
        public override string GetName()
        {
            return "石田电子收银秤i-ps";
        }

        /// <summary>
        /// 从ST_I_PS.dll获取重量
        /// </summary>
        /// <returns>重量信息</returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData _scaleWeight = new EVMETORWeightData();
            try
            {
                int iW = 0;
                int iTare = 0;
                // read_standard_C fills the raw integer weight and tare and returns the code
                // decoded below.
                int iCode = read_standard_C(ref iW, ref iTare);

                // The code is read from the low bit upward, dividing by 2 after each test. Bit 0
                // sets _isWD, bit 1 negates the tare, bit 2 negates the weight, bit 3 is skipped,
                // bit 4 sets _isLW, bit 5 sets _isPZ and bit 6 picks the divisor.
                if (iCode % 2 == 0)
                {
                    _scaleWeight._isWD = false;
                }
                else
                {
                    _scaleWeight._isWD = true;
                }
                iCode = iCode / 2;

                if (iCode % 2 == 0)
                {
                    _scaleWeight._trae = (decimal)iTare;
                }
                else
                {
                    _scaleWeight._trae = (decimal)(iTare * -1);
                }
                iCode = iCode / 2;

                if (iCode % 2 == 0)
                {
                    _scaleWeight._net = (decimal)iW;
                }
                else
                {
                    _scaleWeight._net = (decimal)(iW * -1);
                }
                // The double division discards bit 3 along with bit 2, so bit 3 never affects the
                // result.
                iCode = iCode / 2 / 2;

                if (iCode % 2 == 0)
                {
                    _scaleWeight._isLW = false;
                }
                else
                {
                    _scaleWeight._isLW = true;
                }
                iCode = iCode / 2;

                if (iCode % 2 == 0)
                {
                    _scaleWeight._isPZ = false;
                }
                else
                {
                    _scaleWeight._isPZ = true;
                }
                iCode = iCode / 2;

                // Bit 6 clear divides both values by 100, and bit 6 set divides them by 1000. For
                // code 81 (binary 1010001) with weight 1234 and tare 0, _isWD and _isLW are true,
                // both signs stay positive, and the weight becomes 1.234.
                if (iCode % 2 == 0)
                {
                    _scaleWeight._net = _scaleWeight._net / 100;
                    _scaleWeight._trae = _scaleWeight._trae / 100;
                }
                else
                {
                    _scaleWeight._net = _scaleWeight._net / 1000;
                    _scaleWeight._trae = _scaleWeight._trae / 1000;
                }
                // Success is set whenever the native call returns without an exception; no bit of
                // the code marks a failure here.
                _scaleWeight._isSuecess = true;
            }
            catch (Exception er)
            {
                // On an exception only the message is recorded. Success stays as constructed, and
                // the string fields are still filled below.
                _scaleWeight._msg = er.Message;
            }
            _scaleWeight._netStr = _scaleWeight._net.ToString();
            _scaleWeight._traeStr = _scaleWeight._trae.ToString();
            return _scaleWeight;
        }

        /// <summary>
        /// 置零
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetZero()
        {
            // setzero and settare report success as 0, and every other value maps to 1.
            if (setzero() == 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int SetTare()
        {
            if (settare() == 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 清皮
        /// </summary>
        /// <returns>0:成功,1:失败</returns>
        public override int ClearTare()
        {
            // Returns 2 without calling the DLL.
            return 2;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="listPrt">待打印列表</param>
        public override void Print(List<EVMETORPrintString> listPrt)
        {
        }

        /// <summary>
        /// 切纸
        /// </summary>
        public override void CutPage()
        {
        }

        /// <summary>
        /// 收银机开钱箱
        /// </summary>
        public override void OpenCashBox()
        {
        }

        /// <summary>
        /// 初始化电子秤
        /// </summary>
        public override void Init()
        {
            // openport reports success as 1, unlike setzero and settare. On failure a message box
            // is shown and no exception is raised, so Init gives callers no sign that the open
            // failed.
            if (openport() != 1)
            {
                MessageBox.Show("打开端口失败！");
            }
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        public override void Close()
        {
            // closeport returns nothing, so Close cannot report a failure.
            closeport();
        }

        /// <summary>
        /// 初始化客显屏
        /// </summary>
        public override void InitCustDisplay()
        {
        }

        /// <summary>
        /// 清除客显屏
        /// </summary>
        public override void ClearCustDisplay()
        {
        }

        /// <summary>
        /// 写字符串到客显屏
        /// </summary>
        /// <param name="displayType">显示类型</param>
        /// <param name="custDisplayData">客显数据</param>
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
    }
}
