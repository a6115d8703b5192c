/*
 * Drives a PC scale through static calls into a native library: Init opens its port with PortName
 * and BitRate, and Close releases it. GetPCScaleWeight, SetZero and SetTare call the native
 * weight, clear and tare entry points directly. The weight reply is a five-field, comma-separated
 * text that GetPCScaleWeight turns into an EVMETORWeightData, dividing a G unit down to kilograms.
 * Receipts go through an EvmetorPosPrint that is created once and then opened and closed around
 * each Print call. The cash drawer, page cut, customer display and card calls do nothing, and
 * ClearTare only returns 2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 唯拓PC秤15T 控制类
    /// </summary>
    class EvmetorVTOP_15T : EvmetorBalanceBase
    {
        private EvmetorCustDisplay _custDisplay =null;
        private EvmetorPosPrint _posPrint = null;

        /// <summary>
        /// Sets COM1 as the default port. Init opens whatever PortName holds when it runs, so a
        /// caller can change it before calling Init.
        /// </summary>
        public EvmetorVTOP_15T()
        {
            PortName = "COM1";
            SleepInterval = GetSleepInterval(300);//必须
        }
        public override string GetName()
        {
            return "唯拓PC秤15T";
        }

        public override EVMETORWeightData GetPCScaleWeight()
        {
            // Every exit path fills this one object. The text fields are set from the decimals at
            // the end, so they match whatever _net and _trae hold, including the zero values of a
            // failed read. _trae is not assigned on the success path.
            EVMETORWeightData weightData = new EVMETORWeightData();

            try
            {
                string weightInfo = __GetWeight();  //称返回格式为5个字段,以,分段组成的字符串.示例: F,+,0.00,k,  16 ;F,+,0.00,k,  30 ; F,+,0.00,k,仅皮重     ; F,+,0.00,k ,仅净重
                if (!string.IsNullOrEmpty(weightInfo))
                {
                    // A reply that does not split into exactly five fields, such as a truncated
                    // read, is treated as a failure with zero weights.
                    string[] weighInfoArray = weightInfo.Split(',');
                    if (weighInfoArray.Length == 5)
                    {
                        //1.第一字段:稳定标志
                        weightData._isSuecess = true;
                        // Success is set as soon as there are five fields. A bad number in the
                        // third field still clears it through the catch below, because
                        // Convert.ToDecimal throws. Only S and U set _isWD; any other first field
                        // leaves _isWD as constructed.
                        if (weighInfoArray[0] == "S") //"S"稳定
                            weightData._isWD = true;
                        else if (weighInfoArray[0] == "U")//"U"未稳定
                            weightData._isWD = false;
                        else if (weighInfoArray[0] == "F")//"F" 表示秤出错
                        {
                        }

                        //4.第五字段:表示工作状态--将重量是否有效的状态信息替代第四字段写在最后面
                        if (!string.IsNullOrEmpty(weighInfoArray[4]))
                        {
                            // The fifth field is 16 or 仅净重 for net only and 30 or 仅皮重 for tare
                            // only. Other values leave both flags untouched.
                            int zt;
                            // int.TryParse accepts the padded form "  16". Text that is not a
                            // number is compared after trimming, so "仅皮重     " gives 30 and
                            // anything else gives -1, which matches neither branch.
                            if (!int.TryParse(weighInfoArray[4], out zt))
                                zt = weighInfoArray[4].Trim() == "仅净重" ? 16 : (weighInfoArray[4].Trim() == "仅皮重" ? 30 : -1);
                            if (zt == 16)//仅净重 16
                            {
                                weightData._isLW = true;
                                weightData._isPZ = false;
                            }
                            else if (zt == 30)//仅皮重 30
                            {
                                weightData._isLW = false;
                                weightData._isPZ = true;
                            }
                        }


                        //2.第二字段:重量数据,实时发送,对于小于零位范围称为不稳定,若前一次称出为0,则四舍五入为六个0发出

                        weightData._net = Convert.ToDecimal(weighInfoArray[2]);
                        // Convert.ToDecimal on the third field throws on text it cannot read, and
                        // that ends in the catch with zero weights. A unit of G, in either case,
                        // is scaled to kilograms, so 1500 becomes 1.5. Any other unit, such as k,
                        // is kept as it is.
                        if (weighInfoArray[3].ToUpper() == "G")  //EVMETOR 单位是KG 如果是G 直接除以1000.
                        {
                            weightData._net = weightData._net / 1000;
                        }

                        //判断负重量
                        if (!string.IsNullOrEmpty(weighInfoArray[1]) && weighInfoArray[1] == "-")
                        {
                            // The weight field carries no sign of its own, so a minus in the
                            // second field negates it: "U,-,0.25,k,16" gives -0.25.
                            weightData._net = -weightData._net;
                        }
                    }
                    else
                    {
                        // On a wrong field count or an empty reply, the weights are zeroed and
                        // failure is reported. No failure path in this method fills _msg.
                        weightData._isSuecess = false;
                        weightData._net = 0.000M;
                        weightData._trae = 0.000M;
                    }
                }
                else
                {
                    weightData._isSuecess = false;
                    weightData._net = 0.000M;
                    weightData._trae = 0.000M;
                }
            }
            catch (Exception)
            {
                // Any exception, from the native call or from parsing, is reported the same way as
                // a bad reply.
                weightData._isSuecess = false;
                weightData._net = 0.000M;
                weightData._trae = 0.000M;
            }
            weightData._netStr = weightData._net.ToString();
            weightData._traeStr = weightData._trae.ToString();

            return weightData;
        }

        public override int SetZero()
        {
            try
            {
                // Returns 0 when the native clear call returns without throwing and 1 when it
                // throws, because the native call has no result to check.
                __uCleart();
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        public override int SetTare()
        {
            try
            {
                // Uses the same 0/1 convention as SetZero, based only on whether the native tare
                // call throws.
                __udeTare();
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        public override int ClearTare()
        {
            // Nothing is sent to the scale here. The constant 2 differs from the 0 and 1 that
            // SetZero and SetTare return.
            return 2;
        }

        public override void Print(List<EVMETORPrintString> listPrt)
        {
            // 初始化打印机
            PosPrintModel returnItem = new PosPrintModel();
            // Sets the serial parameters for the receipt printer: 9600 baud, 8 data bits, parity
            // 'n' and 1 stop bit, with DTR flag 0 and RTS flag 1. The remaining fields are handed
            // to EvmetorPosPrint unchanged.
            returnItem.baudrate = new Nullable<Int32>(9600);
            returnItem.databit = new Nullable<short>((short)8);
            returnItem.dev_name = "TP POS58热敏";
            returnItem.dev_std = 2;
            returnItem.flag_dtr = new Nullable<short>((short)0);
            returnItem.flag_rts = new Nullable<short>((short)1);
            returnItem.parity = new Nullable<char>('n');
            returnItem.port_type = "COM";
            returnItem.printer_big = "27,14,d,27,20";
            returnItem.printer_cut = "";
            returnItem.printer_delay = new Nullable<Int32>(0);
            returnItem.printer_hz = new Nullable<char>('1');
            returnItem.printer_init = "";
            returnItem.printer_type = new Nullable<Int32>(1);
            returnItem.stopbit = new Nullable<short>((short)1);

            // The printer object is created on the first Print and reused afterwards. Only the
            // open and close calls repeat on each Print.
            if (_posPrint == null)
            {
                _posPrint = new EvmetorPosPrint();
            }

            // The printer is opened before the try, so ClosePrinter runs only if opening returns
            // normally. Once the printer is open, the finally closes it even when a write throws.
            _posPrint.OpenPrinter(returnItem, "LPT1");
            try
            {
            foreach (EVMETORPrintString prt in listPrt)
            {
                // Each line gets a trailing newline. IsBigSize chooses the large-text call;
                // otherwise the normal call is used.
                if (prt.IsBigSize)
                {
                    _posPrint.PrintOutBig(prt.PrtSrt + "\n");
                }
                else
                {
                    _posPrint.PrintOut(prt.PrtSrt + "\n");
                }
            }
            }
            finally
            {
                _posPrint.ClosePrinter();
            }
        }

        public override void CutPage()
        {
        }

        public override void OpenCashBox()
        {
        }

        public override void Init()
        {
            try
            {
                // Opens the native port with the current PortName and BitRate. The returned int is
                // discarded and exceptions are swallowed, so Init gives the caller no sign of
                // failure.
                __Open(new StringBuilder(PortName), BitRate);
            }
            catch (Exception)
            {
            }
        }

        public override void Close()
        {
            try
            {
                // Exceptions from closing are swallowed, and the bool result is ignored.
                __Close();
            }
            catch (Exception)
            {
            }
        }

        public override void InitCustDisplay()
        {
            
        }

        public override void ClearCustDisplay()
        {
            
        }

        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {
            
        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }

        /// <summary>
        /// These are the static native entry points used by Init, Close, GetPCScaleWeight, SetTare
        /// and SetZero. __GetWeight returns the five-field text parsed in GetPCScaleWeight.
        /// </summary>
        [DllImport("SensorDll.dll")]
        public static extern int __Open(StringBuilder CommName, int BaudRate);

        [DllImport("SensorDll.dll")]
        public static extern bool __Close();

        [DllImport("SensorDll.dll")]
        public static extern string __GetWeight();

        [DllImport("SensorDll.dll")]
        public static extern void __udeTare();

        [DllImport("SensorDll.dll")]
        public static extern void __uCleart();

    }
}
