/*
 * Turns receipt print calls into an in-memory list of text and image blocks instead of sending
 * bytes to a device. Each text call picks a Font from the width and height multipliers, pads or
 * wraps the text to a line width counted in GB2312 bytes, and appends PrintOutContentLable entries
 * to listPrinterOut. ClosePrinter copies every collected entry into the ListPrint of the
 * PrintTotalContentData given to the constructor, so it has to run after the last print call.
 * Beep, paper cut and cash drawer calls only play a sound, and images are queued only when the
 * channel parameters name a PDFPrint printer.
 */
using Evmetor.Client.WinApps.POS.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using System.Drawing;
using System.Drawing.Printing;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using EasyConfig;
using EasyConfig.Model;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.EquipmentOutPut;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintPreView
{
	/// <summary>
	/// 打印代理
	/// </summary>
	public class PrintTotalPreViewProxy : IPrinterDriver
	{
		/// <summary>
		/// Margins are read only by DocumentPrint, which copies them onto the DocumentChannel it
		/// creates.
		/// </summary>
		private int m_topmargin = 0;
		private int m_leftmargin = 0;
		/// <summary>
		/// Caller-owned target: ClosePrinter appends blocks to its ListPrint, which must already be
		/// non-null.
		/// </summary>
		private PrintTotalContentData m_printContentData;
		private PrintTotalLineData m_lineData;
		private PrintTotalBlockData m_block;
		#region 私有变量

		/// <summary>
		/// Widths in this class are byte counts in this encoding, so under GB2312 an ASCII
		/// character counts as one column and a Chinese character as two.
		/// </summary>
		private readonly Encoding _encoding = Encoding.GetEncoding("GB2312");
		/// <summary>
		/// Full line width in bytes; the constructor replaces this default, and GetWinPrinterSize
		/// maps it to the page width used for centring.
		/// </summary>
		private readonly int _bytesOfLine = 32;
		/// <summary>
		/// Remaining width checked by BlockPrint, PrintTwoColumn and ToDivisionString; it is set
		/// only to the full line width (here, in the constructor and in PrintBlankLine).
		/// </summary>
		private int _bytesOfLeft = 32;
		private readonly PrintCmdParam _printCmdParam = new PrintCmdParam();
		private readonly IPrintChannel _printChannel;
		private readonly ChannelInitParam _InitParam;
		private WinPrinter _winPrinter;
		/// <summary>
		/// Collected output in call order; it is not cleared here, so calling ClosePrinter twice
		/// copies the same entries twice.
		/// </summary>
		protected List<PrintOutContentLable> listPrinterOut = new List<PrintOutContentLable>();
		private readonly Config m_config = EasyConfigCy.Instance.Config;

		#endregion

		#region 共有方法

		/// <summary>
		/// A null encoding or printCmdParam keeps the field default; initParam is dereferenced by
		/// every ColumnPrint variant without a null check, so text printing needs it set.
		/// </summary>
		public PrintTotalPreViewProxy(ChannelInitParam initParam, int bytesOfLine, PrintTotalContentData data, Encoding encoding = null, PrintCmdParam printCmdParam = null)
		{
			_InitParam = initParam;
			_bytesOfLine = bytesOfLine;
			_bytesOfLeft = bytesOfLine;
			_encoding = encoding ?? _encoding;
			_printCmdParam = printCmdParam ?? _printCmdParam;
			m_printContentData = data;

		}

		public int TopMargin
		{
			get
			{
				return m_topmargin;
			}
			set
			{
				m_topmargin = value;
			}
		}
		public int LeftMargin
		{ 
			get
			{
				return m_leftmargin;
			}
			set{
				m_leftmargin = value;
			} 
		}
		/// <summary>
		/// Nothing to open, because output is only collected in memory.
		/// </summary>
		public void OpenPrinter()
		{
		}

		/// <summary>
		/// Each label becomes a new PrintTotalBlockData: IsOneLine maps to NewLine and TextWidth to
		/// BlockWidth, while text, font and image fields copy across unchanged.
		/// </summary>
		public void ClosePrinter()
		{
			m_lineData = new PrintTotalLineData();
			foreach (PrintOutContentLable tmp in listPrinterOut)
			{
				m_block = new PrintTotalBlockData();
				m_block.Text = tmp.Text;
				m_block.BlockWidth = tmp.TextWidth;
				m_block.Font = tmp.ContentFont;
				m_block.NewLine = tmp.IsOneLine;
				m_block.IsImage = tmp.IsImage;
				m_block.Image = tmp.Image;
				m_printContentData.ListPrint.Add(m_block);
			}
		}

		public List<PrintOutContentLable> GetPrintList()
		{
			return null;
		}


		//蜂鸣
		public  void PrintBeep()
		{
			// No device command is sent; a sound with the given message is played instead, as
			// CutPaper and OpenCashBox also do.
			SysTool.playSound(1, "滴、滴、滴,打印完成");
		}
		//切纸
		public  void CutPaper()
		{
			SysTool.playSound(1, "切纸");
		}

		public  void OpenCashBox()
		{
			SysTool.playSound(1, "开钱箱");
		}

		/// <summary>
		/// Always reports ready, and CheckPrinterState below always reports an empty state, since
		/// there is no device to query.
		/// </summary>
		public bool CheckIsPrint()
		{
			return true;
		}

		public string CheckPrinterState()
		{ 
			return string.Empty;
		}


		/// <summary>
		/// Always left-aligned (layout -1) across the full line and always ends the line, whatever
		/// newLine is.
		/// </summary>
		public  void Print(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
		{
			ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
		}

		public  void PrintForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false)
		{
			ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, -1, true);
		}
		/// <summary>
		/// Joins both texts on one line when the whole join fits in the remaining width divided by
		/// fontWith, otherwise gives each text its own line. Example: width 32 and fontWith 2 allow
		/// 16 bytes, so "Total:" plus "128.00" (12 bytes) stays on one line, while a 20-byte join
		/// is split.
		/// </summary>
		public void PrintTwoColumn(string text1, string text2, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = (-1))
		{
			string textAll = text1 + text2;
			string line = GetFirstLineString(_bytesOfLeft, textAll, fontWith);
			if (line.Length < textAll.Length || (fontWith + fontHeigh == 3) && line.Length < textAll.Length * 14 / 18)
			{
				PrintLine(text1, fontWith, fontHeigh, isBold, layout);
				PrintLine(text2, fontWith, fontHeigh, isBold, layout);
			}
			else
			{
				PrintLine(textAll, fontWith, fontHeigh, isBold, layout);
			}
		}

		/// <summary>
		/// Same fit test as PrintTwoColumn, with each resulting line drawn in the named custom
		/// font.
		/// </summary>
		public void PrintTwoColumnForDiyFont(string text1, string text2, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = (-1))
		{
			string textAll = text1 + text2;
			string line = GetFirstLineString(_bytesOfLeft, textAll, fontWith);
			if (line.Length < textAll.Length || (fontWith + fontHeigh == 3) && line.Length < textAll.Length * 14 / 18)
			{
				PrintLineForDiyFont(text1, diyFont, fontWith, fontHeigh, isBold, layout);
				PrintLineForDiyFont(text2, diyFont, fontWith, fontHeigh, isBold, layout);
			}
			else
			{
				PrintLineForDiyFont(textAll, diyFont, fontWith, fontHeigh, isBold, layout);
			}
		}

		/// <summary>
		/// Unlike Print, the caller's layout is passed through, so the line can be centred or
		/// right-aligned.
		/// </summary>
		public  void PrintLine(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = (-1))
		{
			ColumnPrint(text, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
		}

		public  void PrintLineForDiyFont(string text, string diyFont, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int layout = (-1)) 
		{
			ColumnPrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, _bytesOfLine, layout, true);
		}

		/// <summary>
		/// 分块打印，如果一行不足打印则补加空格
		/// </summary>
		public  void BlockPrint(string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, bool newLine = false,string diyFont="")
		{
			if (string.IsNullOrEmpty(text))
				return;
			var count = _encoding.GetBytes(text).Length;
			if (_bytesOfLeft < count * fontWith)
			{
				PrintBlankLine();
			}
			if (string.IsNullOrWhiteSpace(diyFont))
			{
				Print(text, fontWith, fontHeigh, isBold, newLine);
			}
			else
			{
				PrintForDiyFont(text, diyFont, fontWith, fontHeigh, isBold, newLine);
			}

		}


		/// <summary>
		/// On printers without PrinterNew the column is scaled down before layout, e.g. 32 becomes
		/// (int)26.67 = 26. The text is trimmed, so any leading or trailing padding the caller
		/// built is removed before WinPrintText re-pads it.
		/// </summary>
		public  void ColumnPrint(string text, int fontWith = 1, int fontHeigh = 1,
			bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false,
			bool fontMark = false, char fitChar = ' ')
		{
			var font = ToFontSize(fontWith, fontHeigh, isBold);
			if (!_InitParam.PrinterNew)
			{
				const double decimal58ForRegist = 0.8333333333333334;
				columnWidth = (int)(columnWidth * decimal58ForRegist);
			}

			WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
		}

		/// <summary>
		/// Same steps as the overload above, but the font family comes from the caller instead of
		/// the receipt font setting.
		/// </summary>
		public  void ColumnPrint(string text, string fontFamily, int fontWith = 1, int fontHeigh = 1, bool isBold = false,
			int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false,
			bool fontMark = false, char fitChar = ' ')
		{
			var font = ToFontSize(fontFamily, fontWith, fontHeigh, isBold);
			if (!_InitParam.PrinterNew)
			{
				const double decimal58ForRegist = 0.8333333333333334;
				columnWidth = (int)(columnWidth * decimal58ForRegist);
			}

			WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
		}


		/// <summary>
		/// Identical body to the fontFamily overload, with diyFont as the family.
		/// </summary>
		public  void ColumnPrintForDiyFont(string text,string diyFont, int fontWith = 1, int fontHeigh = 1,
			bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false,
			bool fontMark = false, char fitChar = ' ')
		{
			var font = ToFontSize(diyFont,fontWith, fontHeigh, isBold);
			if (!_InitParam.PrinterNew)
			{
				const double decimal58ForRegist = 0.8333333333333334;
				columnWidth = (int)(columnWidth * decimal58ForRegist);
			}

			WinPrintText(text.Trim(), layout, columnWidth, newLine, font, fitChar);
		}
		/// <summary>
		/// 打印分割字符串(一行)
		/// </summary>
		public  void PrintDivisionString()
		{
			var font = new Font("宋体", 9, FontStyle.Regular);
			SendLineText(GetStringWithChar("-", _bytesOfLine), true, font, _bytesOfLine);
		}
		/// <summary>
		/// Returns the dashes rather than queuing them, and emits a blank line first when the
		/// remaining width differs from the full line.
		/// </summary>
		public  string ToDivisionString()
		{
			if (_bytesOfLeft != _bytesOfLine)//一行为满.需要换行
			{
				PrintBlankLine();
			}
			StringBuilder sbDivisionString = new StringBuilder("");
			for (int i = 0; i < _bytesOfLine; i++)
			{
				sbDivisionString.Append("-");
			}
			return sbDivisionString.ToString();
		}
		/// <summary>
		/// 打印空行(一行)
		/// </summary>
		public  void PrintBlankLine()
		{
			Font font = new Font("宋体", 9, FontStyle.Regular);
			SendLineText(GetStringWithChar("", _bytesOfLine), true, font, _bytesOfLine);
			_bytesOfLeft = _bytesOfLine;
		}
		//打印空格
		public  void PrintBlankSpace(int num = 1)
		{
			var sb = new StringBuilder("");
			for (var i = 0; i < num; i++)
			{
				sb.Append(" ");//space字符是32
			}
			Print(sb.ToString());
		}

		/// <summary>
		/// Queued only for a PDFPrint channel with a printer name and a non-empty path; the path is
		/// stored in Text and the entry carries no font.
		/// </summary>
		public  void PrintImage(string imgPath, PrintImageParam imageParam)
		{
			if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.PDFPrint || 
				string.IsNullOrEmpty(_InitParam.PrinterName) || string.IsNullOrEmpty(imgPath))
				return;
			var contenLab = new PrintOutContentLable
			{
				IsImage = true,
				Text = imgPath,
				ImageWidthRate = imageParam.WidthRate,
				ImageHeightRate = imageParam.HeightRate
			};
			listPrinterOut.Add(contenLab);
		}

		/// <summary>
		/// Prints the list passed in, not listPrinterOut, using this proxy's margins; size is
		/// handed to the channel unchanged.
		/// </summary>
		public void DocumentPrint(List<PrintOutContentLable> listPrint, string size = "40X30")
		{
			if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.PDFPrint ||
				string.IsNullOrEmpty(_InitParam.PrinterName))
				return;

			var channel = new DocumentChannel();
			channel.LeftMargin = m_leftmargin;
			channel.TopMargin = m_topmargin;
			channel.PrintOut(_InitParam.PrinterName, listPrint,size);
		}



		#endregion
		#region 公共函数

		/// <summary>
		/// 文本排版工具，可以对字符串进行左中右排版
		/// </summary>
		/// <param name="sendData"></param>
		/// <param name="fontWith"></param>
		/// <param name="columnWidth"></param>
		/// <param name="layout"></param>
		/// <param name="fitChar"></param>
		/// <returns></returns>
		public  string TextLayout(string sendData, int fontWith, int columnWidth, int layout, char fitChar = ' ')
		{
			//宽度
			var decByteCount = _encoding.GetBytes(sendData).Length * fontWith;
			// The width counted for layout is the byte count times fontWith, while the padding is
			// added to the unscaled bytes. Example: "AB" at fontWith 2 counts as 4; with
			// columnWidth 10 and layout 0, the 6 fill bytes split 3 and 3, giving "   AB   ".
			return _encoding.GetString(TextLayout(_encoding.GetBytes(sendData), decByteCount, columnWidth, layout, fitChar));
		}
		/// <summary>
		/// 指定字符串按指定宽度截取成字符串数组
		/// </summary>
		/// <param name="_oriString">需要处理的字符串</param>
		/// <param name="_byteLength">需要返回的数组的每个字符串的长度</param>
		/// <returns>符合要求的字符串数组</returns>
		public List<string> BlockByte(string _oriString, int _byteLength)
		{
			List<string> _resultString = new List<string>();

			try
			{
				if (string.IsNullOrEmpty(_oriString))
					return _resultString;
				// At most 10 pieces are produced, and any text left after the tenth is dropped.
				// The loop stops early once a piece equals the whole remaining text.
				for (int i = 10; i > 0; i--)//处理过多
				{
					string _curString = GetLineString(_oriString, _byteLength);
					_resultString.Add(_curString);
					if (_curString == _oriString) break;
					_oriString = _oriString.Substring(_curString.Length);
				}
			}
			catch (Exception ex)
			{
				GLog.Instance.WriteLog(
					string.Format("error from PrinterDriver.BlockByte,参数oriString[{0}],Length[{1}];原因{2}",
								  _oriString, _byteLength.ToString(), ex.Message), GLogEnum.ERROR);
			}
			return _resultString;
		}
		#endregion
		#region 自定义打印方法

		/// <summary>
		/// The name argument is not read by any of these Cus methods; each one forwards to its
		/// matching plain method.
		/// </summary>
		public  void CusColumnPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false, int columnWidth = 0, int layout = 0, bool newLine = false, bool IsItem = false, bool fontMark = false, char fitChar = ' ')
		{
			ColumnPrint(text, fontWith, fontHeigh, isBold, columnWidth, layout, newLine, IsItem, fontMark, fitChar);
		}

		public  void CusPrintDivisionString(string name)
		{
			PrintDivisionString();
		}

		public  void CusPrint(string name, string text, int fontWith = 1, int fontHeigh = 1, bool isBold = false)
		{
			Print(text, fontWith, fontHeigh, isBold, true);
		}

		/// <summary>
		/// An in-memory image is preferred; the path is used only when image is null.
		/// </summary>
		public  void CusPrintImage(string name, string imgPath,
			PrintImageParam imageParam, Image image = null)
		{
			if (image != null)
				PrintImage(image, imageParam);
			else
				PrintImage(imgPath, imageParam);

		}

		#endregion

		#region WIN打印方式

		/// <summary>
		/// WIN打印方式，文字对其处理
		/// </summary>
		/// <param name="text"></param>
		/// <param name="layout"></param>
		/// <param name="columnWidth"></param>
		/// <param name="newLine"></param>
		/// <param name="font"></param>
		/// <param name="fitChar"></param>
		private void WinPrintText(string text, int layout, int columnWidth, bool newLine, Font font, char fitChar = ' ')
		{
			string[] strs = text.Split('\n');
			bool newLineFlag = true;
			for (int i = 0; i < strs.Length; i++)
			{
				if (i == strs.Length - 1)
				{
					newLineFlag = newLine;
				}
				// Centred lines in fonts larger than 11 pt (the 14 and 18 pt sizes from
				// ToFontSize) on older printers are centred by measured pixel width in
				// MakeAlignCenter instead of by byte count.
				if (layout == 0 && newLine && font.Size > 11 && !_InitParam.PrinterNew)
				{
					SendLineText(MakeAlignCenter(strs[i], font, fitChar), newLineFlag, font, columnWidth);
				}
				else
				{
					SendLineText(GetWinPrintStringByFont(strs[i], layout, columnWidth, font, fitChar), newLineFlag, font, columnWidth);
				}
			}
		}

		//WIN打印中根据字体大小对一行字符串进行处理并返回
		private string GetWinPrintStringByFont(string text, int layout, int width, Font font, char fitChar = ' ')
		{
			// A full-width column on an older printer loses two columns before layout.
			if (width == _bytesOfLine && !_InitParam.PrinterNew)//默认WIN打印那边多预留了两个字符的宽度
			{
				width -= 2;
			}

			const string singleDash = "-";//计算字符宽度使用
			Font defaultFont = new Font("宋体", 9.0F, FontStyle.Regular);
			Graphics gFont = Graphics.FromHwnd(IntPtr.Zero);
			gFont.PageUnit = GraphicsUnit.Millimeter;
			// The font's growth is measured from the width of one dash relative to the 9-point
			// default. If the dash is twice as wide, f is 0.5 and a 30-column width becomes 15
			// usable columns.
			SizeF fontSize = gFont.MeasureString(singleDash, font);
			SizeF defaultSize = gFont.MeasureString(singleDash, defaultFont);
			gFont.Dispose();
			defaultFont.Dispose();
			// Prevents division by zero when the measured width is 0.
			if (fontSize.Width == 0) fontSize.Width = 1;
			float f = defaultSize.Width / fontSize.Width;//判断字体变大了多少倍
			int trueWidth = (int)(width * f);//计算出应该所占的字符个数
			int bLeng = (int)(_bytesOfLine * f);//返回对齐后的字符串
														  //如果text大于一行，对text处理后返回
			if (_encoding.GetByteCount(text) > trueWidth && trueWidth > 0)
			{
				List<string> stringBlocks = BlockByte(text, bLeng);
				int leng = _encoding.GetByteCount(stringBlocks.Last());
				text = string.Join("\r\n", stringBlocks.ToArray());
				if (leng > trueWidth)
					text += "\r\n";
			}
			else if (!_InitParam.PrinterNew)
			{
				if (layout < 0)
				{
					// On older printers, padding counts characters rather than bytes, so a Chinese
					// character takes one pad slot here.
					text = text.PadRight(trueWidth, fitChar);
				}
				else if (layout > 0)
				{
					text = text.PadLeft(trueWidth, fitChar);
				}
				else if (layout == 0)
				{
					// Any odd fill column is dropped, e.g. 11 free columns give 5 on each side.
					int n = (trueWidth - text.Length) / 2;
					text = "".PadLeft(n, fitChar) + text;
					text += "".PadLeft(n, fitChar);
				}
			}
			else
			{
				// Newer printers pad by GB2312 byte count, so Chinese text lines up with ASCII
				// text.
				if (layout < 0)
				{
					text = LeftByte(text, trueWidth, fitChar);
				}
				else if (layout > 0)
				{
					text = RightByte(text, trueWidth, fitChar);
				}
				else if (layout == 0)
				{
					text = CenterByte(text, trueWidth, fitChar);
				}
			}

			return text;
		}



		#endregion
		#region 通用打印方式，调用各通道方法进行打印

		private void SendLineText(string text, bool isline, Font font, int textWidth)
		{
			SendLineText(text, 0, isline, font, textWidth);
		}

		private void SendLineText(string text, int textType, bool isline, Font font, int textWidth)
		{
			PrintOutText(_encoding, text, textType, font, isline, textWidth);
		}
		/// <summary>
		/// Empty text adds nothing. Type 1 queues the text as an image entry.
		/// </summary>
		private void PrintOutText(Encoding encoding, string text, int type, Font font, bool isline, int textWidth)
		{
			if (string.IsNullOrEmpty(text))
				return;
			if (type == 1)
			{
				var contenLab = new PrintOutContentLable
				{
					Text = text,
					IsImage = true,
					IsOneLine = isline,
					TextWidth = textWidth
				};
				listPrinterOut.Add(contenLab);
			}
			else
			{
				// Each '\n' piece keeps the caller's isline flag, except that pieces ending in
				// '\r' (the rows of a CRLF wrap) are forced to end their line.
				string[] strs = text.Split('\n');
				if (strs.Length > 1)
				{
					foreach (string str in strs)
					{
						var contenLab = new PrintOutContentLable
						{
							Text = str,
							ContentFont = font,
							IsOneLine = isline,
							TextWidth = textWidth
						};
						if (str.EndsWith("\r"))
						{
							contenLab.IsOneLine = true;
						}
						listPrinterOut.Add(contenLab);
					}
				}
				else
				{
					var contenLab = new PrintOutContentLable
					{
						Text = text,
						ContentFont = font,
						IsOneLine = isline,
						TextWidth = textWidth
					};
					listPrinterOut.Add(contenLab);
				}
			}
		}
		/// <summary>
		/// 获取第一行能打印的字符串
		/// </summary>
		/// <param name="bytesOfLine"></param>
		/// <param name="text"></param>
		/// <param name="fontWith"></param>
		/// <returns></returns>
		private string GetFirstLineString(int bytesOfLine, string text, int fontWith = 1)
		{
			if (string.IsNullOrEmpty(text))
				return "";
			bytesOfLine = bytesOfLine / fontWith;
			if (bytesOfLine < 1) return "";
			var ba = _encoding.GetBytes(text);
			if (ba.Length <= bytesOfLine)
			{
				return text;
			}
			byte[] bLine = new byte[bytesOfLine];
			Array.Copy(ba, bLine, bytesOfLine);
			string line = _encoding.GetString(bLine);
			if (!text.StartsWith(line))
			{
				line = line.Substring(0, line.Length - 1);
			}
			return line;
		}

		/// <summary>
		/// When both arrays have at least three bytes and share the first two, the third byte of
		/// array1 is added into array2, which is modified and returned. Otherwise the two arrays
		/// are concatenated.
		/// </summary>
		private byte[] BytesAddBytes(byte[] array1, byte[] array2)
		{
			if (array1 == null) return array2;
			if (array2 == null) return array1;
			if (array1.Length > 2 && array2.Length >= array1.Length && array1[0] == array2[0] && array1[1] == array2[1])
			{
				array2[2] += array1[2];
				return array2;
			}
			var byteArray = new byte[array1.Length + array2.Length];
			array1.CopyTo(byteArray, 0);//要转换的字节数组的起始位置。  目标数组里的开始复制点
			array2.CopyTo(byteArray, array1.Length);
			return byteArray;
		}
		/// <summary>
		/// 设置该行的右对齐
		/// </summary>
		/// <param name="pNum"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private byte[] BytesAddSpace(int pNum, byte[] data, char fitChar = ' ')
		{
			var bp = _encoding.GetBytes(new char[] { fitChar });
			var t = new byte[data.Length + pNum];
			for (var i = 0; i < pNum; i++)
			{
				if (bp != null && bp.Count() > 0)
				{
					t[i] = bp[0];
				}
				else
				{
					t[i] = 32; //空格对应的数值就是32
				}
			}
			data.CopyTo(t, pNum);
			return t;
		}
		/// <summary>
		/// 设置该行的左对齐
		/// </summary>
		/// <param name="data"></param>
		/// <param name="bNum"></param>
		/// <returns></returns>
		private byte[] BytesAddSpace(byte[] data, int bNum, char fitChar = ' ')
		{
			var bp = _encoding.GetBytes(new char[] { fitChar });
			var t = new byte[data.Length + bNum];
			data.CopyTo(t, 0);
			for (var i = 0; i < bNum; i++)
			{
				if (bp != null && bp.Count() > 0)
				{
					t[t.Length - 1 - i] = bp[0];
				}
				else
				{
					t[t.Length - 1 - i] = 32; //空格对应的数值就是32
				}
			}
			return t;
		}
		//文字排版
		private byte[] TextLayout(byte[] sendData, int textBytes, int columnWidth, int layout, char fitChar = ' ')
		{
			var decSpaceFill = columnWidth - textBytes;
			if (decSpaceFill <= 0) return sendData;

			if (layout > 0)
			{
				sendData = BytesAddSpace(decSpaceFill, sendData, fitChar);
			}
			else if (layout < 0)
			{
				sendData = BytesAddSpace(sendData, decSpaceFill, fitChar);
			}
			else
			{
				var decLeftFill = decSpaceFill / 2;
				var decRightFill = decSpaceFill - decLeftFill;
				sendData = BytesAddSpace(decLeftFill, sendData, fitChar);
				sendData = BytesAddSpace(sendData, decRightFill, fitChar);
			}
			return sendData;
		}
		/// <summary>
		/// 获取打印机字体大小
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="isBold"></param>
		/// <returns></returns>
		protected virtual Font ToFontSize(int width, int height, bool isBold)
		{
			var fontFamily = SysEnvironment.ReceiptFont;
			return ToFontSize(fontFamily, width, height, isBold);
		}
		/// <summary>
		/// Sizes by multiplier: width 1 gives 9 pt, or 11 pt at height 2. Width 2 gives 11 pt, 14
		/// pt at height 2 and 18 pt at height 3. Width 3 gives 14 pt, width 4 gives 18 pt, and any
		/// other width gives 9 pt.
		/// </summary>
		protected virtual Font ToFontSize(string fontFamily, int width, int height, bool isBold)
		{
			switch (width)
			{
				case 1:
					if (height == 2)
					{
						return new Font(fontFamily, 11F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
					}
					else
					{
						return new Font(fontFamily, 9F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
					}
				case 2:
					if (height == 2)
					{
						return new Font(fontFamily, 14F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
					}
					else if (height == 3)
					{
						return new Font(fontFamily, 18F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
					}
					else
					{
						return new Font(fontFamily, 11F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
					}

				case 3:
					return new Font(fontFamily, 14F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
				case 4:
					return new Font(fontFamily, 18F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
			}
			return new Font(fontFamily, 9F, (FontStyle)(isBold ? FontStyle.Bold : FontStyle.Regular));
		}
		/// <summary>
		/// 在这方法中将一行的文字处理后返回，如果太长处理成两行
		/// </summary>
		/// <param name="str"></param>
		/// <param name="font"></param>
		/// <param name="_fitChar"></param>
		private string MakeAlignCenter(string str, Font font, char _fitChar = ' ')
		{
			if (font == null)
			{
				font = new Font("黑体", 9, FontStyle.Bold);
			}
			var sz = TextRenderer.MeasureText(str, font);
			var byte58 = _bytesOfLine;
			var strLen = sz.Width; //获取字体的长度
			var byteLen = _encoding.GetByteCount(str); //获取字符串的字节数
			if (byteLen == 0) return str;
			var fontSize = (double)strLen / byteLen;
			var len = (int)(PagePoints(byte58) / fontSize + 0.6); //获取一行页面最大可显示的字节数

			//当前字符小于可显示的字节数
			if (len > byteLen)
			{
				len -= 1;
				if (byte58 == 38 && font.Size > 11)
				{
					len -= 3;
				}
				var n = (len - byteLen) / 2;
				str = "".PadLeft(n, _fitChar) + str + "".PadLeft(n, _fitChar);
			}
			else
			{
				// Long text is cut into rows of len columns, each ending with CRLF, and the
				// remaining tail is centred on the last row.
				var ss = str;
				var children = "";
				var sb = new StringBuilder();
				do
				{
					children = CutString(ss, 0, len);
					sb.Append(children + "\r\n");
					var leng = _encoding.GetByteCount(children);
					ss = CutString(ss, children.Length, byteLen - leng);
					byteLen = _encoding.GetByteCount(ss);
				}
				while (byteLen > len);

				var n = (len - byteLen) / 2;
				sb.Append("".PadLeft(n, _fitChar) + ss + "".PadLeft(n, _fitChar));
				str = sb.ToString();
			}

			return str;
		}
		/// <summary>
		/// 获取打印机页面最大可以打印多少像素点
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		private double PagePoints(int width)
		{
			var dpi = 0.0;
			using (var g = Graphics.FromHwnd(IntPtr.Zero))
			{
				dpi = g.DpiX; //获取设计分辨率大小
			}
			return dpi * GetWinPrinterSize(width) / 25.4;
		}

		/// <summary>
		/// Fixed page widths for 32, 40 and 42-byte lines; any other width uses twice the byte
		/// count, e.g. 38 gives 76.
		/// </summary>
		private int GetWinPrinterSize(int bytesOfLine)
		{
			switch (bytesOfLine)
			{
				case 32:
					return 58;
				case 40:
					return 76;
				case 42:
					return 80;
				default:
					return bytesOfLine * 2;
			}
		}
		/// <summary>
		/// 按照包括了汉字的宽度来截取字符串，WinPrint方式需要
		/// </summary>
		/// <param name="str"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		private string CutString(string str, int startIndex, int length)
		{
			var i = 0;
			for (; i < length; i++)
			{
				//字符串中大于128的则为汉字
				if (str[i + startIndex] > 128)
				{
					length -= 1;
				}
			}
			return str.Substring(startIndex, i);
		}

		#endregion

		#region 工具方法类
		/// <summary>
		/// Repeats chr num times; an empty chr or a num of zero or less gives an empty string.
		/// </summary>
		private string GetStringWithChar(string chr, int num)
		{
			var s = new StringBuilder("");
			while (num > 0)
			{
				s.Append(chr);
				num--;
			}
			return s.ToString();
		}
		/// <summary>
		/// Holds aligned debug segments until a call with newLine writes them out as one log line.
		/// </summary>
		private string m_debugStr = "";

		/// <summary>
		/// Logs only when a log configuration exists and SavePrintContent is not "0". Text longer
		/// than columnWidth (100 when 0) is logged piece by piece, followed by a line of spaces.
		/// Otherwise the text is aligned and either logged with the buffered segments or appended
		/// to the buffer.
		/// </summary>
		private void DebugWrite(string text, int columnWidth = 0, int layout = 0, bool newLine = false)
		{
			if (m_config == null || m_config.logConfig == null || //无配置时默认不打印
				m_config.logConfig.SavePrintContent == "0")//0为不打印   1为打印
			{
				return;
			}

			if (columnWidth == 0) columnWidth = 100;//设定默认打印100个字符
			List<string> bklist = BlockByte(text, columnWidth);
			if (bklist != null && bklist.Count > 1)
			{
				foreach (string s in bklist)
				{
					GLog.Instance.WriteLog(s, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.POSInfo);
				}
				GLog.Instance.WriteLog(CenterByte("", columnWidth), Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.POSInfo);
				return;
			}
			if (layout == 0)
			{
				text = CenterByte(text, columnWidth);
			}
			else if (layout > 0)
			{
				text = RightByte(text, columnWidth);
			}
			else if (layout < 0)
			{
				text = LeftByte(text, columnWidth);
			}

			if (newLine)
			{
				if (!string.IsNullOrEmpty(m_debugStr))
				{
					GLog.Instance.WriteLog(m_debugStr + text, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.POSInfo);
					m_debugStr = "";
				}
				else
				{
					GLog.Instance.WriteLog(text, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.POSInfo);
				}
			}
			else
			{
				m_debugStr += text;
			}
		}

		/// <summary>
		/// 按字节长度左对齐,多余部分直接删除,会用空格补够原始长度,中文按两字符
		/// </summary>
		/// <param name="_oriString"></param>
		/// <param name="_byteLength"></param>
		/// <param name="_fitChar"></param>
		/// <returns></returns>
		private string LeftByte(string _oriString, int _byteLength, char _fitChar = ' ')
		{
			byte[] _oriByte = _encoding.GetBytes(_oriString);
			StringBuilder _result = new StringBuilder();

			try
			{
				if (_byteLength < _oriByte.Length)
				{
					byte[] _temp = new byte[_byteLength];
					Array.Copy(_oriByte, _temp, _byteLength);
					string _temp1 = _encoding.GetString(_temp);
					_temp1 = _temp1.Substring(0, _temp1.Length - 1);// 汉字偶数问题
					_result.Append(_temp1);
				}
				else
				{
					_result.Append(_oriString);
					for (int i = 0; i < _byteLength - _oriByte.Length; i++)
					{
						_result.Append(_fitChar);
					}
				}
			}
			catch (Exception ex)
			{
				GLog.Instance.WriteLog(
					string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}",
								  _oriString, _byteLength.ToString(), ex.Message), GLogEnum.ERROR);
			}
			return _result.ToString();
		}

		/// <summary>
		/// 按字节长度右对齐,多余部分直接删除,会用空格补够原始长度
		/// </summary>
		/// <param name="_oriString"></param>
		/// <param name="_byteLength"></param>
		/// <param name="_fitChar"></param>
		/// <returns></returns>
		private string RightByte(string _oriString, int _byteLength, char _fitChar = ' ')
		{
			byte[] _oriByte = _encoding.GetBytes(_oriString);
			StringBuilder _result = new StringBuilder();

			try
			{
				if (_byteLength <= _oriByte.Length)
				{
					byte[] _temp = new byte[_byteLength];
					Array.Copy(_oriByte, Math.Max(0, _oriByte.Length - _byteLength - 1), _temp, 0, _byteLength);
					string _temp1 = _encoding.GetString(_temp);
					_temp1 = _temp1.Substring(0, _temp1.Length - 1);// 汉字偶数问题
					_result.Append(_temp1);
				}
				else
				{
					for (int i = 0; i < _byteLength - _oriByte.Length; i++)
					{
						_result.Append(_fitChar);
					}
					_result.Append(_oriString);
				}
			}
			catch (Exception ex)
			{
				GLog.Instance.WriteLog(
					string.Format("error from PrinterDriver.RightByte,参数oriString[{0}],Length[{1}];原因{2}",
								  _oriString, _byteLength.ToString(), ex.Message), GLogEnum.ERROR);
			}
			return _result.ToString();
		}

		/// <summary>
		/// 按字节长度居中对齐,多余部分直接删除,会用空格补够原始长度
		/// </summary>
		/// <param name="_oriString"></param>
		/// <param name="_byteLength"></param>
		/// <param name="_fitChar"></param>
		/// <returns></returns>
		private string CenterByte(string _oriString, int _byteLength, char _fitChar = ' ')
		{
			byte[] _oriByte = _encoding.GetBytes(_oriString);
			StringBuilder _result = new StringBuilder();

			try
			{
				if (_byteLength == 0)
				{
					_result.Append(_oriString);
				}
				else if (_byteLength < _oriByte.Length)
				{
					int _sIndex = (_oriByte.Length - _byteLength) / 2;
					_result.Append(_oriString.Substring(_sIndex, _byteLength + _sIndex - 1));

					byte[] _temp = new byte[_byteLength];
					Array.Copy(_oriByte, _sIndex, _temp, 0, _byteLength);
					string _temp1 = _encoding.GetString(_temp);
					_temp1 = _temp1.Substring(0, _temp1.Length - 1);// 汉字偶数问题

					_result.Append(_temp1);
				}
				else
				{
					int _s_length = (_byteLength - _oriByte.Length) / 2;
					for (int i = 0; i < _s_length; i++)
					{
						_result.Append(_fitChar);
					}
					_result.Append(_oriString);
					int _e_length = _byteLength - _s_length - _oriByte.Length;
					for (int i = 0; i < _e_length; i++)
					{
						_result.Append(_fitChar);
					}
				}
			}
			catch (Exception ex)
			{
				GLog.Instance.WriteLog(
					string.Format("error from PrinterDriver.CenterByte,参数oriString[{0}],Length[{1}];原因{2}",
								  _oriString, _byteLength.ToString(), ex.Message), GLogEnum.ERROR);
			}
			return _result.ToString();
		}

		/// <summary>
		/// 取指定宽度的字符串
		/// </summary>
		/// <param name="_text"></param>
		/// <param name="_bytesOfLine"></param>
		/// <returns></returns>
		private string GetLineString(string _text, int _bytesOfLine, int fontWith = 1)
		{
			if (string.IsNullOrEmpty(_text))
				return "";
			_bytesOfLine = _bytesOfLine / fontWith;
			if (_bytesOfLine < 1) return "";
			var ba = _encoding.GetBytes(_text);
			if (ba.Length <= _bytesOfLine)
			{
				return _text;
			}
			byte[] bLine = new byte[_bytesOfLine];
			Array.Copy(ba, bLine, _bytesOfLine);
			string line = _encoding.GetString(bLine);
			if (!_text.StartsWith(line))
			{
				line = line.Substring(0, line.Length - 1);
			}
			return line;
		}
		#endregion

		/// <summary>
		/// Same PDFPrint and printer-name checks as the path overload, but stores the Image object
		/// itself and needs it non-null.
		/// </summary>
		public void PrintImage(Image image, PrintImageParam imageParam)
		{
			if (_InitParam == null || _InitParam.PrinterType != PrinterTypeEnum.PDFPrint ||
				string.IsNullOrEmpty(_InitParam.PrinterName) || image == null)
				return;
			var contenLab = new PrintOutContentLable
			{
				IsImage = true,
				Image = image,
				ImageWidthRate = imageParam.WidthRate,
				ImageHeightRate = imageParam.HeightRate
			};
			listPrinterOut.Add(contenLab);
		}
	}



}
