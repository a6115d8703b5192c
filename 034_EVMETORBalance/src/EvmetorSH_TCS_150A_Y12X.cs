/*
 * Reads a PC scale through the SeTAQBoard singleton, over a serial port that this class opens
 * itself. Init opens COM2 at 9600 baud with 8 data bits, no parity and one stop bit. It then hands
 * the port and SleepInterval to SeTAQBoard and calls SetWeightParams; every later operation goes
 * through SeTAQBoard.Instance(). GetPCScaleWeight takes the longest CRLF-separated line of the
 * Weighing reply and parses fixed columns. Printing, display and card-reader members do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Balance.Utils;
namespace EVMETOR.Balance
{
	public class EvmetorSH_TCS_150A_Y12X : EvmetorBalanceBase
	{
		private SerialPort ScaleModulePort;

		public EvmetorSH_TCS_150A_Y12X()
		{
			base.SleepInterval = base.GetSleepInterval(100);
		}
		#region 电子秤
		public override string GetName() { return "首衡TCS_150A_Y12X PC称"; }
		public override EVMETORWeightData GetPCScaleWeight()
		{
			EVMETORWeightData wd = new EVMETORWeightData();
			wd._isSuecess = true;

			string data = SeTAQBoard.Instance().Weighing(SleepInterval);

			if (string.IsNullOrWhiteSpace(data))
			{
				wd._isSuecess = false;
				wd.strLong = string.Format("data:{0}", data);
				wd._msg = "超时,未取到数据！";
				return wd;
			}
			if (data.Length < 10)
			{
				wd._isSuecess = false;
				wd.strLong = string.Format("data:{0}", data);
				wd._msg = "数据格式不正确！";
				return wd;
			}

			var max = data.Split(new[] { "\r\n" }, StringSplitOptions.None).OrderByDescending(s => s.Length).First();
			// The weight is read from indices 2 to 8, so nine characters would do, but the guard
			// requires ten. For "SN  1.250k", status "S" sets _isWD and wt is "  1.250", which
			// parses to 1.250 because leading spaces are allowed.
			if (max.Length < 10)
			{
				wd._isSuecess = false;
				return wd;
			}
			string status = max.Substring(0, 1);
			if (status.ToUpper() == "S") wd._isWD = true; //稳定
			// Any other status character leaves _isWD at its default.
			if (status.ToUpper() == "W") wd._isWD = false; //不稳定
			string mode = max.Substring(1, 1);
			string wt = max.Substring(2, 7);
			decimal netLoadWeight;
			netLoadWeight = 0;
			// If parsing fails, the weight is 0 and _isSuecess is set to false.
			if (!decimal.TryParse(wt, out netLoadWeight)) wd._isSuecess = false;
			wd._net = netLoadWeight;
			wd._netStr = wd._net.ToString();
			wd._traeStr = wd._trae.ToString();
			wd.strLong = string.Format("data:{0},净重：{1},稳定：{2}", max, wd._net, wd._isWD);
			return wd;
		}
		public override int SetZero()
		{
			int val = 0;
			try
			{
				SeTAQBoard.Instance().ZeroClear();
			}
			catch
			{
				val = 1;
			}
			return val;
		}
		public override int SetTare()
		{
			int val = 0;
			try
			{
				// SetTare calls SeTAQBoard.ClearTare, while ClearTare below calls TareClear. The 0
				// or 1 here reflects only whether the call threw.
				SeTAQBoard.Instance().ClearTare();
			}
			catch
			{
				val = 1;
			}
			return val;
		}
		public override int ClearTare()
		{
			// Any exception from TareClear propagates to the caller; otherwise 2 is returned.
			SeTAQBoard.Instance().TareClear();
			return 2;
		}

		#endregion
		#region 收据打印

		public override void Print(List<EVMETORPrintString> listPrt)
		{

		}
		public override void CutPage()
		{

		}
		public override void OpenCashBox()
		{

		}
		public override void Init()
		{
			bool ret = ScaleBoardInit();
			// On failure the message box is shown and SetWeightParams is skipped.
			if (ret == false)
			{
				MessageBox.Show("称重模块初始化错误。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			SetWeightParams();
		}
		#endregion

		#region 顾客显示屏
		public override void InitCustDisplay()
		{

		}
		public override void ClearCustDisplay()
		{

		}
		public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
		{

		}
		#endregion

		#region 读卡器
		public override string GetCardID(string passWord)
		{
			return string.Empty;
		}
		#endregion
		private bool ScaleBoardInit()
		{
			try
			{
				// The port settings are fixed and ignore PortName and BitRate. A second Init
				// reuses this SerialPort, and Open on an already open port throws
				// InvalidOperationException, which is logged and returns false.
				if (ScaleModulePort == null) ScaleModulePort = new SerialPort();
				ScaleModulePort.PortName = "COM2";
				ScaleModulePort.BaudRate = 9600;
				ScaleModulePort.StopBits = StopBits.One;
				ScaleModulePort.Parity = Parity.None;
				ScaleModulePort.DataBits = 8;
				ScaleModulePort.Open();
				SeTAQBoard.Instance().SerialPort = this.ScaleModulePort;
				SeTAQBoard.Instance().SleepInterval = SleepInterval;
				return ScaleModulePort.IsOpen;
			}
			catch (Exception ex)
			{
				GLog.WriteBalanceLog("ScaleBoardInit:" + ex.ToString());
				return false;
			}

		}
		private void SetWeightParams()
		{

		}

		public override void Close()
		{
			SeTAQBoard.Instance().Close();
		}
	}
}
