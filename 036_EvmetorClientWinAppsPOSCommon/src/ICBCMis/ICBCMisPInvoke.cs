/*
 * Bridges POS payment requests to the native BankTrans function. An InputModel is flattened into
 * the fixed-width InputData struct, and both structs are passed by reference to the DLL. The
 * filled OutputData is then read back into an OutputModel. The native return value reaches the
 * caller untouched through code, and a missing response code is only logged.
 */
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common.ICBCMis {
    public static class ICBCMisPInvoke {

        private const string ICBCMisdll = "\\ICBCMIS\\ICBCMIS.dll";

        /// <summary>
        /// 接口方法
        /// </summary>
        [DllImport(ICBCMisdll, EntryPoint = "BankTrans", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int BankTrans(ref InputData input, ref OutputData output);

        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="input"></param>
        /// <param name="code">执行结果</param>
        /// <returns></returns>
        public static OutputModel BankTrans(InputModel input, out int code) {
            InputData inputData = new InputData();
            OutputData outputData = new OutputData();

            inputData = ToInputData(input);
            // The native call fills outputData in place; its int result is passed back through
            // code and is not checked here.
            code = BankTrans(ref inputData, ref outputData);
            // Only a warning is logged here. Conversion still runs, and the model's resp_code then
            // comes back null.
            if(outputData.resp_code == null) {
                GLog.Instance.WriteLog("BankTrans-->response.resp_code is null",GLogEnum.Warning);
            }
            return ToOutputModel(outputData);
        }

        public static InputData ToInputData(InputModel data) {
            // Each width matches the SizeConst of the matching InputData field. Text is
            // space-padded on the right, numbers are zero-padded on the left, and amounts are sent
            // as cents. A null or blank model field leaves its array null. The enum is cast to int
            // and sent as two digits, so a value of 5 becomes "05".
            var input = new InputData() {
                posid = data.posid.ToCharArrayWithSpace(8),
                operid = data.operid.ToCharArrayWithSpace(8),
                trans = ((int?)(int)data.trans).ToCharArrayWithZero(2),
                amount = data.amount.ToCharArrayWithZero(12),
                TipsAmount = data.TipsAmount.ToCharArrayWithZero(12),
                old_date = data.old_date.ToCharArray("yyyyMMdd"),
                old_reference = data.old_reference.ToCharArrayWithSpace(8),
                PreAuthNo = data.PreAuthNo.ToCharArrayWithZero(6),
                TerNo = data.TerNo.ToCharArrayWithSpace(15),
                PayNo = data.PayNo.ToCharArrayWithZero(2),
                trk2 = data.trk2.ToCharArrayWithSpace(37),
                trk3 = data.trk3.ToCharArrayWithSpace(104),
                QRCode = data.QRCode.ToCharArrayWithSpace(100),
                QRTradeNo = data.QRTradeNo.ToCharArrayWithSpace(100),
                QRCardNo = data.QRCardNo.ToCharArrayWithSpace(4),
                Order = data.Order.ToCharArrayWithSpace(50),
            };
            return input;
        }

        public static OutputModel ToOutputModel(OutputData data) {
            // Strings lose trailing NULs and surrounding spaces, amount and realAmount are divided
            // by 100, and szDateTime must match yyyyMMddHHmmss exactly or it comes back null.
            var output = new OutputModel() {
                resp_code = data.resp_code.ToNewString(),
                bank_code = data.bank_code.ToNewString(),
                card_no = data.card_no.ToNewString(),
                expr = data.expr.ToNewString(),
                reference = data.reference.ToNewString(),
                trace = data.trace.ToNewString(),
                amount = data.amount.ToNewDecimal(),
                resp_chin = data.resp_chin.ToNewString(),
                QRTradeNo = data.QRTradeNo.ToNewString(),
                UserNo = data.UserNo.ToNewString(),
                TerNo = data.TerNo.ToNewString(),
                TransType = data.TransType.ToNewString(),
                szAuthNo = data.szAuthNo.ToNewString(),
                szDateTime= data.szDateTime.ToNewDateTime("yyyyMMddHHmmss"),
                realAmount = data.realAmount.ToNewDecimal(),
            };
            return output;
        }
    }
}
