/*
 * Sends the item list in the dataSource field to the networked scales ticked in the grid, choosing
 * a transfer method for each scale model. The click handler collects the checked grid rows and
 * groups them by the part of type_id before the first ':'. In each group it keeps only scales
 * tagged "1" that pass ConnectToScale. For each group with at least one such scale, it calls
 * GenerateFile and stores the returned name in the filename field, which several branches read.
 * Each branch then calls a native library, writes files for an external program and starts it, or
 * does both. Failures from every group go into one StringBuilder, which is shown in a single
 * message box when the run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using EVMETOR.ElectronicScale.Publics;
using System.Xml;
using DBFUility = EVMETOR.Renbenor.Common.Device.DBFUility;
using PluFIle = EVMETOR.Renbenor.Device.Balance.PluFIle;

namespace EVMETOR.ElectronicScale
{
	public partial class FrmElectronicWeigher : FrmBasic
	{
		/// <summary>
		/// Handles the download button. It builds a DataTable of the checked rows, turns it into
		/// distinct ScaleInfoDTO objects and checks that there is something to send. Then, for each
		/// model group, it filters out unusable scales and runs the branch for that model.
		/// Exceptions thrown before the inner try are only logged. Those thrown inside it end with
		/// the summary box.
		/// </summary>
		private void btnDownload_Click(object sender, EventArgs e)
		{
			try
			{
				// Clone copies the columns but no rows, so the checked rows can be added by their
				// ItemArray values without changing the bound table. If the grid has no DataTable
				// source, the cast gives null and Clone throws, which the outermost catch only
				// logs.
				DataTable dataTable = (dgv1.DataSource as DataTable).Clone();
				for (int i = 0; i < dgv1.Rows.Count; i++)
				{
					// EditedFormattedValue is read rather than Value, so a checkbox the user has
					// just ticked but not yet committed still counts as checked.
					if (this.dgv1.Rows[i].Cells[0].EditedFormattedValue.ToString() == "True")
					{
						dataTable.Rows.Add((this.dgv1.Rows[i].DataBoundItem as DataRowView).Row.ItemArray);
					}
				}
				// ToList maps each table row to a ScaleInfoDTO. Distinct then uses whatever
				// equality that type defines.
				List<Model.ScaleInfoDTO> data = Enumerable.ToList(Enumerable.Distinct(dataTable.ToList<Model.ScaleInfoDTO>()));
				#region 检查未配置机型
				// Every scale without a model gets the default from ls_barscale, so it is grouped
				// and sent as that model.
				foreach (var item in data)
				{
					if (string.IsNullOrEmpty(item.type_id))
					{
						item.type_id = ls_barscale;
					}
				}
				#endregion
				// These checks run after the table is built. The first means the grid has no rows,
				// the second that none is ticked. Both return before the inner try, so no summary
				// box appears.
				if (dgv1.Rows.Count == 0)
				{
					MessageBox.Show("请先增加电子秤！");
					return;
				}
				if (data.Count == 0)
				{
					MessageBox.Show("请先选择一个电子秤！");
					return;
				}

				// Holds one line for each failed scale or branch and is read only in the finally
				// block below.
				StringBuilder faillist = new StringBuilder();//下传失败的秤列表
				try
				{
					// The indicator is shown here and hidden in the finally block, so any return
					// inside this try also hides it.
					this.waiting1.Visible = true;
					// These four paths are built once for all groups and are used only by the E
					// and T branches.
					string dhDownloadExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "DhPluDownload.exe";
					string dhIpIniPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhip.ini";
					string dhPluPathIniPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhplupathname.ini";
					string dhVersionIniPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhpluversion.ini";
					// Grouping on an anonymous type compares type_id by value, so scales with the
					// same type_id text form one group and the model branch runs once for that
					// group.
					var groupScales = data.GroupBy(g => new { g.type_id }, k => k).ToList();
					foreach (var scaleGroup in groupScales)
					{
						List<Model.ScaleInfoDTO> curCountScaleInfo = new List<Model.ScaleInfoDTO>();
						foreach (Model.ScaleInfoDTO devItem in scaleGroup)
						{
							// Only scales whose tag is "1" are sent. Others are skipped without a
							// fail line.
							if (devItem.tag != "1")
							{
								continue;
							}
							if (string.IsNullOrEmpty(devItem.type_id))
							{
								faillist.AppendLine(string.Format("秤IP:【{0}】未选择秤型号!", devItem.ip));
								continue;
							}
							string errormsg = string.Empty;
							// A scale that fails ConnectToScale gets a fail line and is left out
							// of this group. The error text from ConnectToScale goes only to the
							// log.
							if (!this.ConnectToScale(devItem.ip, ref errormsg))
							{
								faillist.AppendLine(string.Format("秤IP:【{0}】地址未ping通!", devItem.ip));
								GLog.WriteLog(string.Format("秤ip{0}未ping通:,{1}", devItem.ip, errormsg));
								continue;
							}
							curCountScaleInfo.Add(devItem);
						}
						// A group with no usable scale is skipped without generating a file or
						// adding a fail line.
						if (curCountScaleInfo.Count == 0)
						{
							GLog.WriteLog("可传输电子秤数量为0");
							continue;
						}
						Model.ScaleInfoDTO scaleItem = curCountScaleInfo.First();
						// The model code is the part of type_id before the first ':', trimmed. For
						// example "A : name" gives "A", and a type_id with no ':' is used whole.
						// It is taken from the first usable scale, and all scales of the group
						// share the same type_id text.
						string scaleType = scaleItem.type_id.Split(':')[0].ToString().Trim();
						// GenerateFile runs once per group, before the switch. Branches 4/I, 7, A,
						// B, H, J, R, V and Z read its result through this.filename. A code that
						// matches no case still generates the file but sends nothing and adds no
						// fail line.
						this.filename = this.GenerateFile(scaleType);
						switch (scaleType)
						{
							case "1":
							case "X":
								try
								{
									StringBuilder stringBuilder = new StringBuilder();
									StringBuilder cfgPathBuilder = new StringBuilder();
									StringBuilder ipBuilder = new StringBuilder();
									StringBuilder messageBuilder = new StringBuilder();
									// Trailing backslashes are removed from txtPath so the
									// separator is not doubled. A txtPath ending in "\\" still
									// gives "...\\lfzk.dat".
									stringBuilder.Append(this.txtPath.Text.TrimEnd(new char[]
									{
										'\\'
									}) + "\\lfzk.dat");
									cfgPathBuilder.Append(this.txtPath.Text.TrimEnd(new char[]
									{
										'\\'
									}) + "\\system.cfg");
									// Only system.cfg is tested. If it is missing, both paths
									// switch together to the application folder, so the pair
									// always comes from one folder.
									if (!File.Exists(cfgPathBuilder.ToString()))
									{
										stringBuilder.Remove(0, stringBuilder.Length);
										cfgPathBuilder.Remove(0, cfgPathBuilder.Length);
										stringBuilder.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "lfzk.dat");
										cfgPathBuilder.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "system.cfg");
									}

									string textBarType = this.txtBarType.Text;
									int barType = 0;
									// A blank or non-numeric barcode type gives 0.
									int.TryParse(textBarType.Trim(), out barType);
									// The weight unit setting is read once per group from the
									// local parameter store. The Y branch reads the same key
									// through GetParmValue instead.
									string RXWeightunitconfig = this.GetLocalSysParam("app_env", "bs_weight_unit", "");
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										ipBuilder.Remove(0, ipBuilder.Length);
										ipBuilder.Append(Item.ip.ToString().Trim());
										// The library reads the two file paths and the IP from
										// StringBuilders. ipBuilder is cleared and refilled
										// for each scale.
										int conn = Win32Uility.PBusConnectEx(stringBuilder, cfgPathBuilder, ipBuilder);
										// A failed connect skips this scale, including the message
										// download and the disconnect call below.
										if (conn < 0)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", Item.ip));
											continue;
										}
										else if (conn >= 0)
										{
											// The cluster array has four slots but only slot 0 is
											// filled, so each PBusTransferPLUCluster call carries
											// one item and the other slots keep their default
											// values. item is one struct reused for every row, so
											// any field not assigned for a row keeps the previous
											// row's value.
											Win32Uility.TPlu item = default(Win32Uility.TPlu);
											Win32Uility.TPlu[] plus = new Win32Uility.TPlu[4];
											plus[0] = item;
											foreach (System.Data.DataRow Row in dataSource)
											{
												// The name is padded and cut to exactly 18
												// characters. "Apple" gains 13 spaces, and a
												// 20-character name loses its last 2.
												item.Name = Row["item_name"].ToString().Trim().PadRight(18).Substring(0, 18);
												int lfCode = 0;
												// A non-numeric item_no gives LFCode 0, while code
												// keeps the text.
												int.TryParse(Row["item_no"].ToString().Trim(), out lfCode);
												item.LFCode = lfCode;
												item.code = Row["item_no"].ToString().Trim();
												item.barcode = barType;
												// The price is rounded to two places away from zero
												// and then multiplied by 100, so "12.345" gives
												// 12.35 and then 1235. decimal.Parse throws on a
												// blank or non-numeric price. That leaves the scale
												// loop for the catch of this branch, so the
												// remaining scales of the group are not visited.
												decimal p = Math.Round(decimal.Parse(Row["sale_price"].ToString().Trim()), 2, MidpointRounding.AwayFromZero) * 100M;
												item.unitprice = int.Parse(p.ToString("0"));
												// The unit is chosen as follows. Weighing "计数" with
												// setting "7" gives 9, and "计数" with any other
												// setting gives 10. Any other weighing gives 7 with
												// setting "7" and 4 otherwise.
												if (Row["weighing"].ToString().Trim() == "计数")
												{
													if (RXWeightunitconfig == "7")
													{
														item.weightunit = 9;
													}
													else
													{
														item.weightunit = 10;
													}
												}
												else if (RXWeightunitconfig == "7")
												{
													item.weightunit = 7;
												}
												else
												{
													item.weightunit = 4;
												}
												int deptment = 0;
												int.TryParse(Row["partno"].ToString().Trim(), out deptment);
												item.deptment = deptment;

												// The parameter is read again for every row. When it
												// is "1", shleftime is not assigned, so it keeps
												// whatever the reused item already held.
												bool pluShelfUseDate = (this.GetParmValue("app_env", "pos_plu_Usedate", "0") == "1");
												if (!pluShelfUseDate)
												{
													int shelfLife = 0;
													int.TryParse(Row["usedate"].ToString().Trim(), out shelfLife);
													item.shleftime = shelfLife;
												}
												int pkType = 0;
												int.TryParse(Row["packtype"].ToString().Trim(), out pkType);
												item.packagetype = pkType;
												double v = 0.0;
												double.TryParse(Row["tare"].ToString().Trim(), out v);
												item.tare = v;
												int packWeight = 0;
												int.TryParse(Row["packweight"].ToString().Trim(), out packWeight);
												// A blank or non-numeric pack weight gives 0.
												decimal.TryParse(Row["packweight"].ToString().Trim(), out p);
												// Formatting with "0" drops the fraction by
												// rounding, so "12.4" gives 12. int.Parse then reads
												// the digits back as an integer.
												item.packageweight = int.Parse(p.ToString("0"));
												byte message1 = 0;
												// Only the first character of the trimmed field is
												// parsed. PadRight(1) turns an empty value into one
												// space, so indexing [0] cannot fail, and the space
												// parses to 0. For example "35" gives 3.
												char smsgChar = Row["other1"].ToString().Trim().PadRight(1)[0];
												Byte.TryParse(smsgChar.ToString(), out message1);
												item.message1 = message1;
												byte message2 = 0;
												smsgChar = Row["other2"].ToString().Trim().PadRight(1)[0];
												byte.TryParse(smsgChar.ToString(), out message2);
												item.message2 = message2;
												byte message3 = 0;
												smsgChar = Row["other3"].ToString().Trim().PadRight(1)[0];
												byte.TryParse(smsgChar.ToString(), out message3);
												item.multilabel = 0;
												plus[0] = item;
												// A failed item gets a fail line and a log entry,
												// and the loop goes on with the next item on the
												// same connection. A scale with several failed items
												// therefore gets one fail line per item.
												int pBusTransferPLUCluster = Win32Uility.PBusTransferPLUCluster(plus);
												if (pBusTransferPLUCluster < 0)
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", ipBuilder));
													GLog.WriteLog(string.Format("秤IP:【{0}】下传失败!返回结果：{1}", ipBuilder, pBusTransferPLUCluster));
												}
											}
										}
										// Messages are downloaded only when this parameter is "1"
										// and the .dbf file exists in the application folder. They
										// use the connection opened above for this scale.
										if (this.GetLocalSysParam("app_env", "Aclas_down_msg", "0").ToString() == "1")
										{
											if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "AclasMsg.dbf"))
											{
												DataTable dtable = DBFUility.ReadTableFDBF(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "AclasMsg.dbf");
												if (dtable == null || dtable.Rows.Count == 0)
												{
													// An empty or unreadable message table sends no
													// messages, and the disconnect below still runs.
													dtable = new DataTable();
												}
												foreach (DataRow row in dtable.Rows)
												{
													string midx = SIString.TryStr(row["m1"]).Trim();
													int idx = 0;
													int.TryParse(midx, out idx);
													// The message number is parsed from m1, which is
													// also the first line of the text. A row with an
													// empty m1 or a negative number is skipped. A
													// non-numeric m1 parses to 0 and is sent as number
													// 0.
													if (midx.Length != 0 && idx >= 0)
													{
														// The eight fields are joined with CRLF. For
														// example, m1 "3" and m2 "Hello" with the rest empty
														// give "3\r\nHello" followed by six more CRLFs
														// before the cleanup below.
														string msg = SIString.TryStr(row["m1"]).Trim() + "\r\n" + SIString.TryStr(row["m2"]).Trim() + "\r\n" + SIString.TryStr(row["m3"]).Trim() + "\r\n" + SIString.TryStr(row["m4"]).Trim() + "\r\n" + SIString.TryStr(row["m5"]).Trim() + "\r\n" + SIString.TryStr(row["m6"]).Trim() + "\r\n" + SIString.TryStr(row["m7"]).Trim() + "\r\n" + SIString.TryStr(row["m8"]).Trim();
														// Repeating the replace until no double CRLF remains
														// collapses any run of breaks into one, so
														// "a\r\n\r\n\r\nb" becomes "a\r\nb". Afterwards at
														// most one CRLF can end the text, and the next check
														// removes it.
														while (msg.IndexOf("\r\n\r\n") >= 0)
														{
															msg = msg.Replace("\r\n\r\n", "\r\n");
														}
														if (msg.Length >= 2 && msg.Substring(msg.Length - 2) == "\r\n")
														{
															msg = msg.Remove(msg.Length - 2);
														}
														if (msg.Length > 0)
														{
															messageBuilder.Remove(0, messageBuilder.Length);
															messageBuilder.Append(msg);
															// The length passed is the character count of the
															// text now in messageBuilder.
															int xRes = Win32Uility.PBusTransferMessage(idx, messageBuilder, messageBuilder.Length);
															GLog.WriteLog(string.Format("PBusTransferMessage【scaleType={0}】【ip={1}】【{2}】【{3}】【res={4}】", scaleType, ipBuilder, idx, messageBuilder.ToString(), xRes));
														}
													}
												}
											}
										}
										// The disconnect runs for each scale whose connect
										// succeeded, after its items and messages. Its result is
										// only logged.
										int dRes = Win32Uility.PBusDisConnectEx(ipBuilder);
										GLog.WriteLog(string.Format("PBusDisConnectEx【scaleType={0}】【ip={1}】【res={2}】", scaleType, ipBuilder, dRes));
									}
								}
								catch (Exception ex)
								{
									// An exception anywhere in this branch ends it for the whole
									// group. Later scales are not visited, and the current one is
									// not disconnected.
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "4":
							case "I":
								try
								{
									// Transscale.ini is overwritten on each run. Its first line is
									// the generated file name, followed by one scale id per line.
									string transPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Transscale.ini";
									// This checks the ticked and reachable scales of this group.
									// With none the whole handler returns.
									if (curCountScaleInfo.Count == 0)
									{
										return;
									}
									int scaleCount = 0;
									List<Model.ScaleInfoDTO> distinctScales = Enumerable.ToList(Enumerable.Distinct(curCountScaleInfo));
									if (distinctScales != null && distinctScales.Count > 0)
									{
										using (FileStream fileStream = new FileStream(transPath, FileMode.Create, FileAccess.Write))
										{
											using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("gb2312")))
											{
												streamWriter.WriteLine(this.filename);
												foreach (Model.ScaleInfoDTO Item in distinctScales)
												{
													scaleCount++;
													streamWriter.WriteLine(Item.id);
												}
											}
										}
										// This cannot be 0 here, because distinctScales was checked to be
										// non-empty.
										if (scaleCount == 0)
										{
											return;
										}
										// Code "4" calls Transfer_Ethernet and "I" calls
										// Transfer_Ethernet_EX with 0 as its second argument.
										// Neither result is checked, so this branch reports only
										// exceptions.
										if (scaleType == "4")
										{
											Win32Uility.Transfer_Ethernet(transPath);
										}
										else
										{
											Win32Uility.Transfer_Ethernet_EX(transPath, 0);
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "7":
								try
								{
									// The data file is the generated file in the application
									// folder, and the same path is used for every scale of the
									// group.
									string dataFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										int weighScaleType = Item.id;
										string cmd = weighScaleType.ToString().Trim();
										int res = 0;
										// IsIncrement decides for each scale, from its id text,
										// whether the incremental call or the full call is used.
										bool increment = this.IsIncrement(cmd);
										if (increment)//增量下传
										{
											res = Win32Uility.addprice(this.Handle.ToInt32(), Item.ip.ToString().Trim(), dataFilePath);
										}
										else
										{
											//全量
											if (dataSource.Length < 2)
											{
												// Reached on a full download when fewer than two
												// items are loaded. The scale gets a fail line and
												// no call is made.
												faillist.AppendLine(string.Format("秤IP:【{0}】太航(非增量)下传至少选择2个商品!", Item.ip.ToString().Trim()));
												continue;
											}
											res = Win32Uility.dnallprice(this.Handle.ToInt32(), Item.ip.ToString().Trim(), dataFilePath);
										}
										// Codes -1 to -10 each map to one fail message. Zero,
										// positive values and any other negative code add nothing,
										// so they count as success.
										switch (res)
										{
											case -1:
												faillist.AppendLine(string.Format("秤IP:【{0}】打开错误!", Item.ip.ToString().Trim()));
												break;
											case -2:
												faillist.AppendLine(string.Format("秤IP:【{0}】Socket.dll库文件错误!", Item.ip.ToString().Trim()));
												break;
											case -3:
												faillist.AppendLine(string.Format("秤IP:【{0}】网络连接错误!", Item.ip.ToString().Trim()));
												break;
											case -4:
												faillist.AppendLine(string.Format("秤IP:【{0}】网络异步模式错误!", Item.ip.ToString().Trim()));
												break;
											case -5:
												faillist.AppendLine(string.Format("秤IP:【{0}】发送数据错误!", Item.ip.ToString().Trim()));
												break;
											case -6:
												faillist.AppendLine(string.Format("秤IP:【{0}】接收数据错误!", Item.ip.ToString().Trim()));
												break;
											case -7:
												faillist.AppendLine(string.Format("秤IP:【{0}】通讯超时!", Item.ip.ToString().Trim()));
												break;
											case -8:
												faillist.AppendLine(string.Format("秤IP:【{0}】接收数据校和错误!", Item.ip.ToString().Trim()));
												break;
											case -9:
												faillist.AppendLine(string.Format("秤IP:【{0}】增加plu库错误!", Item.ip.ToString().Trim()));
												break;
											case -10:
												faillist.AppendLine(string.Format("秤IP:【{0}】秤返回错误!", Item.ip.ToString().Trim()));
												break;
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "8":
								{
									// 17 is used when the combo box text is empty or contains no
									// '.'.
									int labelFormat = 17;
									if (!string.IsNullOrEmpty(this.cbxDIGI_SM_80XP_LabelFormat1.Text) && this.cbxDIGI_SM_80XP_LabelFormat1.Text.Contains("."))
									{
										// A text such as "Label.5" splits into "Label" and "5", so
										// the format becomes 5. Because Contains(".") was checked,
										// the split always has at least two parts.
										string[] formatParts = this.cbxDIGI_SM_80XP_LabelFormat1.Text.Split(new char[]
										{
											'.'
										});
										if (formatParts.Length >= 2)
										{
											labelFormat = SIString.TryInt(formatParts[1]);
										}
									}
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										string scaleIp = Item.ip.ToString().Trim();
										int scalePort = this.GetPortFromIP(scaleIp);
										int handle = Win32Uility.Connect(scaleIp, scalePort);
										// The outer finally calls Disconnect for every scale,
										// including one whose handle was rejected, because the
										// continue inside the try still runs it.
										try
										{
											try
											{
												if (handle <= 0)
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", scaleIp));
													continue;
												}
												for (int k = 0; k < dataSource.Length; k++)
												{
													PluFIle pluFile = default(PluFIle);
													pluFile.Initialize();
													string pluCode = dataSource[k]["item_no"].ToString().Trim();
													// The code is padded on the left with zeros and cut
													// to five characters. "12" gives "00012" and
													// "1234567" gives "12345". A result that is not an
													// integer is skipped with no fail line.
													pluCode = pluCode.PadLeft(5, '0').Substring(0, 5);
													int pluNo = 0;
													if (int.TryParse(pluCode, out pluNo))
													{
														pluFile.PLUNo = pluNo;
														// Weighing whose first character is "2", or exactly
														// "计数", gives unit 1. Everything else gives 0.
														if (dataSource[k]["weighing"].ToString().Trim().PadRight(1).Substring(0, 1) == "2" || dataSource[k]["weighing"].ToString().Trim() == "计数")
														{
															pluFile.WeightUnit = 1;
														}
														else
														{
															pluFile.WeightUnit = 0;
														}
														pluFile.UPriceOverride = 0;
														decimal price = decimal.Parse(dataSource[k]["sale_price"].ToString().Trim());
														// The cast truncates instead of rounding, so
														// "12.345" gives 1234. The other branches round at
														// this step.
														pluFile.UPrice = (int)(price * 100M);
														pluFile.LabelFormat1 = labelFormat;
														pluFile.BarFormat = 5;
														// int.Parse throws if pos_plu_freshno is not
														// numeric. The inner catch reports that, and the
														// remaining items for this scale are not sent.
														pluFile.EANFlags = int.Parse(this.GetParmValue("app_env", "pos_plu_freshno", "22"));
														string itemCode = pluCode;
														if (itemCode.Length < 10)
														{
															// The item code is padded on the right with zeros to
															// ten characters, so "00012" gives "0001200000".
															itemCode += new string('0', 10 - itemCode.Length);
														}
														this.SetBytes(pluFile.EAN_Data.ItemCode, itemCode);
														string useDate = dataSource[k]["usedate"].ToString().Trim();
														int shelfDays = 0;
														int.TryParse(useDate, out shelfDays);
														pluFile.UBDate = shelfDays;
														// The font size is the text of cbBBarscale before
														// its first ':'. A text without ':' makes Substring
														// throw into the inner catch. Both commodity lines
														// get the same size, but only the first gets the
														// name.
														pluFile.Commodity[0].TwsFontSize = int.Parse(this.cbBBarscale.Text.Substring(0, this.cbBBarscale.Text.IndexOf(":")));
														this.SetBytes(pluFile.Commodity[0].TxtValue, dataSource[k]["item_name"].ToString().Trim());
														pluFile.Commodity[1].TwsFontSize = int.Parse(this.cbBBarscale.Text.Substring(0, this.cbBBarscale.Text.IndexOf(":")));
														int sendResult = Win32Uility.SendLabelPLU(handle, ref pluFile);
														// SendLabelPLU must return 6. Any other value adds
														// one fail line for this scale, once for each item
														// that failed.
														if (sendResult != 6)
														{
															faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", scaleIp));
														}
													}
												}
											}
											catch (Exception ex)
											{
												faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
												GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
											}
										}
										finally
										{
											Win32Uility.Disconnect(handle);
										}
									}
								}
								break;

							case "9":
							case "F":
								try
								{
									// dhtime.ini is looked up relative to the process's current
									// directory, while dahua.ini and the exe below use the
									// application folder.
									if (!File.Exists("dhtime.ini"))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】dhtime.ini文件不存在！", scaleType));
									}
									else
									{
										// dahua.ini is recreated with one scale IP per line before
										// the program that reads it is started.
										using (FileStream fileStream = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dahua.ini", FileMode.Create, FileAccess.Write))
										{
											using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("gb2312")))
											{
												foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
												{
													streamWriter.WriteLine(Item.ip.ToString());
												}
											}
										}
										if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe"))
										{
											faillist.AppendLine(string.Format("秤类型:【{0}】dhbzdnplu.exe不存在，请将该程序从厂家自带传秤软件安装目录下复制到本软件安装根目录！", scaleType));
										}
										else
										{
											// Process.Start does not wait, so the outcome of the
											// external program is not seen here and adds no fail
											// line.
											Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dhbzdnplu.exe");
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "10":
								try
								{
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										// The IP and the file name are passed as ASCII bytes, and
										// JHPlu.txt is given as a bare relative name. Only results
										// 1 and 2 are reported; every other value counts as
										// success.
										int txResult = Win32Uility.JHScale_TxDevice(Encoding.ASCII.GetBytes(Item.ip.ToString().Trim()), Encoding.ASCII.GetBytes("JHPlu.txt"));
										if (txResult == 1)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", Item.ip.ToString().Trim()));
										}
										else if (txResult == 2)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】JHPlu文件错误!", Item.ip.ToString().Trim()));
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "11":
								try
								{
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										// When a port is set, ":port" is appended to the IP, so
										// host h with port 5001 becomes "h:5001". Without a port
										// this behaves like case "10".
										string conn = string.IsNullOrEmpty(SIString.TryStr(Item.port)) ? "" : (":" + SIString.TryStr(Item.port));
										int txResult = Win32Uility.JHScale_TxDevice(Encoding.ASCII.GetBytes(Item.ip.ToString().Trim() + conn), Encoding.ASCII.GetBytes("JHPlu.txt"));
										if (txResult == 1)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", Item.ip.ToString().Trim()));
										}
										else if (txResult == 2)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】JHPlu文件错误!", Item.ip.ToString().Trim()));
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "A":
								try
								{
									string dataFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									// A missing data file ends the whole handler, not only this
									// group. The finally still shows the summary.
									if (!File.Exists(dataFilePath))
									{
										return;
									}
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										double port = 0.0;
										double.TryParse(Item.port.ToString(), out port);
										// A port of 0, or one that does not parse, becomes 50021.
										// A null port makes ToString throw into the catch below.
										port = ((port == 0.0) ? 50021.0 : port);
										double connectRe = Win32Uility.scTestConnectAstra(Item.ip.ToString().Trim(), port);
										if (connectRe < 0.0)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", Item.ip.ToString().Trim()));
										}
										else
										{
											StringBuilder pluText = new StringBuilder();
											// The file is read again for each scale that
											// connected, and its whole text is sent in one call.
											FileStream fileStream = new FileStream(dataFilePath, FileMode.Open, FileAccess.Read);
											StreamReader streamReader = new StreamReader(fileStream, Encoding.GetEncoding("gb2312"));
											// Every line is followed by "\n". For example, the
											// lines "A" and "B" give "A\nB\n".
											string strLine = streamReader.ReadLine();
											while (strLine != null)
											{
												pluText.Append(strLine);
												pluText.Append("\n");
												strLine = streamReader.ReadLine();
											}
											// The reader is closed before the send, so an
											// exception in scSendPluAstra does not keep the file
											// open.
											streamReader.Close();
											fileStream.Close();
											connectRe = Win32Uility.scSendPluAstra(pluText.ToString(), Item.ip.ToString().Trim(), port);
											if (connectRe < 0.0)
											{
												faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", Item.ip.ToString().Trim()));
											}
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "B":
								try
								{
									string dataFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									double port = 0.0;
									// The whole file is read once and the same text is sent to
									// every scale of the group.
									string text = File.ReadAllText(dataFilePath, Encoding.GetEncoding("gb2312"));
									if (text.Length == 0)
									{
										return;
									}
									// Carriage returns become spaces, so "a\r\nb" is sent as "a
									// \nb".
									text = text.Replace("\r", " ");
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										double.TryParse(Item.port.ToString(), out port);
										if (port == 0.0)
										{
											// A port of 0 or one that does not parse becomes 7061,
											// and the scale object itself is updated to "7061".
											Item.port = "7061";
											port = 7061.0;
										}
										if (!File.Exists(dataFilePath))
										{
											return;
										}
										double connectRe = Win32Uility.scTestConnectAstra(Item.ip.ToString().Trim(), port);
										if (connectRe < 0.0)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", Item.ip.ToString().Trim()));
										}
										else
										{
											connectRe = Win32Uility.scSendPluAstra(text, Item.ip.ToString().Trim(), port);
											if (connectRe < 0.0)
											{
												faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", Item.ip.ToString().Trim()));
											}
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "BL":
								// BLSConfig.ini is checked relative to the current directory and
								// MUABLS.exe in the application folder. The exe is started without
								// waiting, so its outcome is not checked.
								if (!File.Exists("BLSConfig.ini"))
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】BLSConfig.ini文件不存在!", scaleType));
								}
								else if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MUABLS.exe"))
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】MUABLS.exe不存在，请将该程序从厂家自带传秤软件安装目录下复制到本软件安装根目录!", scaleType));
								}
								else
								{
									Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "MUABLS.exe");
								}
								break;

							case "E":
								try
								{
									// The three ini files are recreated before the exe starts.
									// dhip.ini holds one line per distinct scale: the IP, a tab
									// and 3. Case "T" writes the same three files with 4.
									using (FileStream fileStream = new FileStream(dhIpIniPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("gb2312")))
										{
											foreach (Model.ScaleInfoDTO Item in Enumerable.ToList(Enumerable.Distinct(curCountScaleInfo)))
											{
												string str = Item.ip.ToString().Trim() + "\t3";
												streamWriter.WriteLine(str);
											}
										}
									}
									using (FileStream fileStream2 = new FileStream(dhPluPathIniPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter2 = new StreamWriter(fileStream2, Encoding.GetEncoding("gb2312")))
										{
											// dhplupathname.ini points at dhbz.txt relative to the
											// folder the external program runs in.
											string str = "_PLU_PATH_\t.\\dhbz.txt";
											streamWriter2.WriteLine(str);
										}
									}
									using (FileStream fileStream3 = new FileStream(dhVersionIniPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter3 = new StreamWriter(fileStream3, Encoding.GetEncoding("gb2312")))
										{
											string str = "PLU_VERSION\t3";
											streamWriter3.WriteLine(str);
										}
									}

									// The exe is started only after the three files are written.
									// It runs without waiting, so its result is not checked.
									if (!File.Exists(dhDownloadExePath))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】DhPluDownload.exe不存在，请将该程序从厂家自带传秤软件安装目录下复制到本软件安装根目录!", scaleType));
									}
									else
									{
										Process.Start(dhDownloadExePath);
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "G":
								try
								{
									// Ip.xml in the application folder lists each usable scale of
									// the group with its IP and port.
									string path = System.IO.Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Ip.xml");
									String strIp = string.Empty;
									StringBuilder sb = new StringBuilder();
									sb.AppendLine("<DocumentElement>");
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										string addr = Item.ip.ToString().Trim();
										string port = Item.port.ToString().Trim();
										if (string.IsNullOrEmpty(port))
										{
											// A blank port becomes 33581. A null port makes
											// ToString throw, which the catch reports.
											port = "33581";
										}
										sb.AppendLine("<NetMachine>");
										sb.AppendLine(string.Format("<IpAddress>{0}</IpAddress>", addr));
										sb.AppendLine(string.Format("<IpPort>{0}</IpPort>", port));
										sb.AppendLine("</NetMachine>");
									}
									sb.AppendLine("</DocumentElement>");
									strIp = sb.ToString();
									XmlDocument xDoc = new XmlDocument();
									// The XML is built as text and then parsed so the declaration
									// can be added before saving. An IP that contains markup
									// characters makes LoadXml throw into the catch.
									xDoc.LoadXml(strIp);
									XmlElement root = xDoc.DocumentElement;
									XmlDeclaration xmlInfo = xDoc.CreateXmlDeclaration("1.0", "gb2312", "yes");
									xDoc.InsertBefore(xmlInfo, root);
									xDoc.Save(path);
									string filepath = string.Empty;
									filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "SDLSyncT.exe");
									if (!File.Exists(filepath))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】SDLSyncT.exe不存在，请将该程序从厂家自带传秤软件安装目录下复制到本软件安装根目录!", scaleType));
									}
									else
									{
										Process.Start(filepath);
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "H":
								try
								{
									string[] fileParts = this.filename.Split(new char[]
									{
										'\\'
									});
									// The generated file name must have at least three parts
									// separated by backslashes. For example "a\\b\\c.txt" gives
									// the folder "a\\b\\" under the application folder and passes
									// "c.txt" to CommandXml. With fewer parts the index throws
									// into the catch.
									string taskPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + fileParts[0] + "\\" + fileParts[1] + "\\";
									// CommandXml returns a file name that DevicesXml uses, and
									// both write into taskPath. Task.xml then refers to
									// DeviceList.xml in that folder.
									string commandFile = this.CommandXml(fileParts[2], taskPath);
									this.DevicesXml(commandFile, taskPath);
									XmlDocument taskDoc = new XmlDocument();
									XmlDeclaration taskDeclaration = taskDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
									XmlElement taskRoot = taskDoc.DocumentElement;
									taskDoc.InsertBefore(taskDeclaration, taskRoot);
									// The TaskID inside Task.xml is one new GUID, and
									// ExecuteTaskInFile receives a second, different GUID.
									string taskId = Guid.NewGuid().ToString("D");
									StringBuilder taskXml = new StringBuilder();
									taskXml.AppendLine("<MTTask>");
									taskXml.AppendLine(string.Format("<TaskID>{0}</TaskID>", taskId));
									taskXml.AppendLine("<TaskType>0</TaskType>");
									taskXml.AppendLine("<DataFile>DeviceList.xml</DataFile>");
									taskXml.AppendLine("</MTTask>");
									taskDoc.LoadXml(taskXml.ToString());
									taskDoc.Save(System.IO.Path.Combine(taskPath, "Task.xml"));
									// TaskResult.xml is not read here, so this branch adds a fail
									// line only when an exception occurs.
									Win32Uility.ExecuteTaskInFile(Guid.NewGuid().ToString("D"), System.IO.Path.Combine(taskPath, "Task.xml"), System.IO.Path.Combine(taskPath, "TaskResult.xml"), false);
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "J":
								try
								{
									StringBuilder serviceInfoList = new StringBuilder();
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										// Each IP is prefixed with '@', so two scales give
										// "@ip1@ip2".
										serviceInfoList.Append("@");
										serviceInfoList.Append(Item.ip.ToString().Trim());
									}
									string strServerInfoList = serviceInfoList.ToString().Trim();
									string strPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									string iniPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale.ini";
									// JHScale.ini is created with default keys only on the first
									// run. The four keys written after this block are set on every
									// run and replace those defaults.
									if (!File.Exists(iniPath))
									{
										FileStream createFile = File.Create(iniPath);
										createFile.Close();
										SIIniFile.SetLocalSysParam("plu", "TxFile", "JHScaleT.txt", iniPath);
										SIIniFile.SetLocalSysParam("plu", "RxFile", "JHScaleR.txt", iniPath);
										SIIniFile.SetLocalSysParam("plu", "ResultFile", "JHScaleE.txt", iniPath);
										SIIniFile.SetLocalSysParam("plu", "TxFormat", "FILE_PLU#S#DPLU#S#@Number#S#@ItemCode#S#@Index#S#@Name#S#f0.2#@Price#S#@Unit#S#f1#@PS_ShelfDate#S#f1#@PC_ShelfDate", iniPath);
										SIIniFile.SetLocalSysParam("plu", "RxFormat", "", iniPath);
										SIIniFile.SetLocalSysParam("plu", "UDPSearch", "5000", iniPath);
										SIIniFile.SetLocalSysParam("plu", "TCPList", "", iniPath);
										SIIniFile.SetLocalSysParam("plu", "TCPDevice", "192.168.1.101", iniPath);
										SIIniFile.SetLocalSysParam("plu", "ASKCMD", "", iniPath);
										SIIniFile.SetLocalSysParam("plu", "AutoClose", "0", iniPath);
									}
									SIIniFile.SetLocalSysParam("plu", "TxFile", strPath, iniPath);
									SIIniFile.SetLocalSysParam("plu", "TCPList", strServerInfoList, iniPath);
									// UDPSearch is set to "0" on every run alongside the TCPList
									// built above.
									SIIniFile.SetLocalSysParam("plu", "UDPSearch", "0", iniPath);
									SIIniFile.SetLocalSysParam("plu", "AutoClose", "0", iniPath);
									// The external program is started without waiting, so only its
									// absence is reported.
									if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale_Win.exe"))
									{
										Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "JHScale_Win.exe");
									}
									else
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】JHScale_Win.exe不存在，请将该程序从厂家自带传秤软件安装目录下复制到本软件安装根目录!", scaleType));
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "K":
								try
								{
									string scalesIniPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopscales.ini";
									// The file is deleted first so that scale sections from an
									// earlier, longer list do not remain.
									if (File.Exists(scalesIniPath))
									{
										File.Delete(scalesIniPath);
									}
									SIIniFile.SetLocalSysParam("config", "scales", curCountScaleInfo.Count.ToString(), scalesIniPath);
									SIIniFile.SetLocalSysParam("config", "showWindow", "0", scalesIniPath);
									SIIniFile.SetLocalSysParam("config", "closeTime", "-1", scalesIniPath);
									int scaleIndex = 0;
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										scaleIndex++;
										// Sections are numbered from 1 with two digits: scale01,
										// scale02 and so on. Null fields are written as empty
										// strings.
										string section = "scale" + scaleIndex.ToString("00");
										SIIniFile.SetLocalSysParam(section, "MasterAddress", Item.id.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "IPAddress", Item.ip == null ? "" : Item.ip.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "TxPort", Item.port == null ? "" : Item.port.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "RxPort", Item.as_rxport == null ? "" : Item.as_rxport.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "Model", Item.as_model == null ? "" : Item.as_model.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "Display", Item.as_display == null ? "" : Item.as_display.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "Sections", Item.as_sections == null ? "" : Item.as_sections.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "Group", Item.as_group == null ? "" : Item.as_group.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "LogsPath", Item.as_logpath == null ? "" : Item.as_logpath.ToString().Trim(), scalesIniPath);
										SIIniFile.SetLocalSysParam(section, "type_id", Item.type_id == null ? "" : Item.type_id.ToString().Trim(), scalesIniPath);
									}
									string itemsPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "dibalscopitems.txt";
									if (!File.Exists(itemsPath))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】dibalscopitems.txt不存在!", scaleType));
										// This break leaves the switch, so DataSend is not called
										// when the item file is missing.
										break;
									}
									string sendResult = Win32Uility.DataSend();
									// DataSend returns text. "OK" in any letter case is success,
									// and "NO COMML.DLL" gets its own message. Any other text is
									// placed in the fail line where an IP would go.
									switch (sendResult.ToUpper())
									{
										case "OK":
											break;
										case "NO COMML.DLL":
											faillist.AppendLine(string.Format("秤类型:【{0}】缺少基本通讯库comml.dll!", scaleType));
											break;
										default:
											faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", sendResult));
											break;
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "N":
								try
								{
									string pluInPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PLUIN.txt";
									string configPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bizerbaconfig.ini";
									string transferLogPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TransferLog.txt";
									// Both input files must exist in the application folder before
									// PLUTransferFunc is called.
									if (!File.Exists(pluInPath))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】{1}文件不存在!", scaleType, pluInPath));
										break;
									}
									if (!File.Exists(configPath))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】{1}文件不存在!", scaleType, configPath));
										break;
									}
									Win32Uility.PLUTransferFunc();
									// After the transfer only the existence of TransferLog.txt is
									// checked; its contents are not read.
									if (!File.Exists(transferLogPath))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】{1}传输反馈结果文件不存在!", scaleType, transferLogPath));
										break;
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "R":
								try
								{
									string pluPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										// The id decides between DownAddPLU and DownAllPLU.
										// Convert.ToInt32 throws for a non-numeric id, which ends
										// the branch for the rest of the group. Return values are
										// not checked, so this branch reports only exceptions.
										if (this.IsIncrement(Item.id.ToString().Trim()))
										{
											Win32Uility.DownAddPLU(this.Handle.ToInt32(), Convert.ToInt32(Item.id.ToString().Trim()), Item.ip.ToString().Trim(), pluPath, 0, ',', 0, 1);
										}
										else
										{
											Win32Uility.DownAllPLU(this.Handle.ToInt32(), Convert.ToInt32(Item.id.ToString().Trim()), Item.ip.ToString().Trim(), pluPath, 0, ',', 0, 1);
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "S":
								try
								{
									string digiconPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Digicon\\";
									// Both files must be in the tool folder under the application
									// folder; otherwise the branch stops with one fail line.
									if (!File.Exists(digiconPath + "digicon.exe") || !File.Exists(digiconPath + "plu_template.json"))
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】digicon.exe、plu_template.json不存在,请将此两个文件复制到程序安装根目录Digicon文件夹下!", scaleType));
										break;
									}
									string batPath = digiconPath + "download_plu.bat";
									using (FileStream fileStream = new FileStream(batPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("gb2312")))
										{
											string ipList = string.Empty;
											foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
											{
												string scaleIp = Item.ip.ToString().Trim();
												// Only IPs made of letters, digits, '.', ':' and '-'
												// are put on the command line. Others get a fail
												// line and are left out.
												if (!Regex.IsMatch(scaleIp, "^[0-9A-Za-z.:\\-]+$"))
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】地址错误!", scaleIp));
													continue;
												}
												ipList = ipList + scaleIp + ",";
											}
											// All accepted IPs go into one command, joined with
											// commas and with no trailing comma. If none is
											// accepted, the batch file is left empty and is still
											// run.
											if (!string.IsNullOrEmpty(ipList))
											{
												streamWriter.WriteLine("digicon -P -s " + ipList.TrimEnd(new char[]
												{
													','
												}) + " -i plu_import.csv -m plu_template.json");
											}
										}
									}
									if (File.Exists(batPath))
									{
										// The batch runs with the tool folder as working
										// directory, so the relative names plu_import.csv and
										// plu_template.json resolve there.
										ProcessStartInfo startInfo = new ProcessStartInfo
										{
											WorkingDirectory = digiconPath,
											FileName = batPath,
											UseShellExecute = false,
											CreateNoWindow = true
										};
										Process process = Process.Start(startInfo);
										// WaitForExit blocks the click handler until the batch
										// ends, so the fail log below is read only after the
										// transfer is done.
										process.WaitForExit();
										string failLogPath = digiconPath + "digicon_failed_scale.log";
										// Every non-blank line of the fail log is taken as one
										// failed IP.
										if (File.Exists(failLogPath))
										{
											using (FileStream logStream = new FileStream(failLogPath, FileMode.Open, FileAccess.Read))
											{
												using (StreamReader logReader = new StreamReader(logStream, Encoding.Default))
												{
													string failedIp = logReader.ReadLine();
													while (failedIp != null)
													{
														if (failedIp != "")
														{
															faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", failedIp));
														}
														failedIp = logReader.ReadLine();
													}
												}
											}
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "T":
								try
								{
									using (FileStream fileStream = new FileStream(dhIpIniPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("gb2312")))
										{
											foreach (Model.ScaleInfoDTO Item in Enumerable.ToList(Enumerable.Distinct(curCountScaleInfo)))
											{
												string str = Item.ip.ToString().Trim() + "\t4";
												streamWriter.WriteLine(str);
											}
										}
									}
									using (FileStream fileStream2 = new FileStream(dhPluPathIniPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter2 = new StreamWriter(fileStream2, Encoding.GetEncoding("gb2312")))
										{
											string str = "_PLU_PATH_\t.\\dhbz.txt";
											streamWriter2.WriteLine(str);
										}
									}
									using (FileStream fileStream3 = new FileStream(dhVersionIniPath, FileMode.Create, FileAccess.Write))
									{
										using (StreamWriter streamWriter3 = new StreamWriter(fileStream3, Encoding.GetEncoding("gb2312")))
										{
											string str = "PLU_VERSION\t4";
											streamWriter3.WriteLine(str);
										}
									}
									int sendResult = Win32Uility.dhSendPluDefault();
									if (sendResult < 0)
									{
										switch (sendResult)
										{
											case -1:
												faillist.AppendLine(string.Format("秤类型:【{0}】dhip.ini为空或者设置错误!", scaleType));
												break;
											case -2:
												faillist.AppendLine(string.Format("秤类型:【{0}】dhpluversion.int为空或者设置错误!", scaleType));
												break;
											case -3:
												faillist.AppendLine(string.Format("秤类型:【{0}】dhplupathname.ini为空或者设置错误!", scaleType));
												break;
											case -4:
												faillist.AppendLine(string.Format("秤类型:【{0}】dhplupathname.ini中读取的路径不对,所指向的Plu文件不存在!", scaleType));
												break;
											case -5:
												faillist.AppendLine(string.Format("秤类型:【{0}】Plu文本为空或设置错误(如:\tplu源文件内容与plu版本不一致)!", scaleType));
												break;
											case -6:
												faillist.AppendLine(string.Format("秤类型:【{0}】通信中存在异常!", scaleType));
												break;
											default:
												faillist.AppendLine(string.Format("秤类型:【{0}】下传异常!", scaleType));
												break;
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "V":
								{
									string downloadFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									// A missing data file shows a message box and ends the whole
									// handler; the finally then shows the summary as well.
									if (!File.Exists(downloadFile))
									{
										MessageBox.Show("未检测到要下载的数据！");
										return;
									}
									// Grouping on the id and the trimmed IP drops repeated scales,
									// so each pair is sent once.
									var scaleKeys = curCountScaleInfo.GroupBy(g => new { id = g.id.ToString().Trim(), ip_addr = g.ip.Trim() }).Select(s => s.Key);
									foreach (var scaleKey in scaleKeys)
									{
										string scaleIp = scaleKey.ip_addr;
										if (scaleIp.Length > 0)
										{
											try
											{
												try
												{
													uint scaleAddress = Win32Uility.Win32UilityForAclasSDK.IPToUint(scaleIp);
													// IPToUint returning 0 is treated as an address it
													// could not convert.
													if (scaleAddress == 0u)
													{
														faillist.AppendLine(string.Format("秤IP:【{0}】地址错误!", scaleIp));
														continue;
													}
													Win32Uility.TASSDKDeviceInfo deviceInfo = default(Win32Uility.TASSDKDeviceInfo);
													// Initialize runs for each scale and Finalize in the
													// finally below, so each scale gets its own SDK
													// session. The continue statements still run that
													// finally.
													if (!Win32Uility.Win32UilityForAclasSDK.AclasSDK_Initialize(null) || !Win32Uility.Win32UilityForAclasSDK.AclasSDK_GetDevicesInfo(scaleAddress, 0u, 0u, ref deviceInfo))
													{
														faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", scaleIp));
														continue;
													}
													// IsSuccess is static. It is set true before the
													// task and read after the wait, so anything that
													// clears it while the task runs marks this scale as
													// failed.
													Win32Uility.Win32UilityForAclasSDK.IsSuccess = true;
													IntPtr taskHandle = Win32Uility.Win32UilityForAclasSDK.AclasSDK_ExecTaskA(deviceInfo.Addr, deviceInfo.Port, deviceInfo.ProtocolType, 0u, 0u, downloadFile, new Win32Uility.TASSDKOnProgressEvent(Win32Uility.Win32UilityForAclasSDK.OnProgressEvent), null);
													Win32Uility.Win32UilityForAclasSDK.AclasSDK_WaitForTask(taskHandle);
													// A handle of -1 is treated as a task that did not
													// start.
													if (taskHandle == new IntPtr(-1) || !Win32Uility.Win32UilityForAclasSDK.IsSuccess)
													{
														faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", scaleIp));
													}
												}
												catch (Exception ex)
												{
													faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
													GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
												}
											}
											finally
											{
												try
												{
													// Exceptions from Finalize are ignored so the next
													// scale is still tried.
													Win32Uility.Win32UilityForAclasSDK.AclasSDK_Finalize();
												}
												catch (Exception)
												{
												}
											}
										}
									}
								}
								break;

							case "Y":
								try
								{
									StringBuilder lfzkPath = new StringBuilder();
									StringBuilder cfgPath = new StringBuilder();
									lfzkPath.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "rls1000_lfzkfull.dat");
									cfgPath.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "rls1000_system.cfg");
									string weightUnitConfig = this.GetParmValue("app_env", "bs_weight_unit", "");
									// This branch takes its scales from the selected grid rows,
									// rechecking tag and IP there, rather than from
									// curCountScaleInfo. With no row selected nothing is sent and
									// no fail line is added.
									if (this.dgv1.SelectedRows != null && this.dgv1.SelectedRows.Count > 0)
									{
										// Each of the four cluster slots starts with empty Name
										// and Code strings.
										TPLUrecord[] pluCluster = new TPLUrecord[4];
										for (int j = 0; j < pluCluster.Length; j++)
										{
											pluCluster[j].Name = "";
											pluCluster[j].Code = "";
										}
										List<TPLUrecord> pluRecords = new List<TPLUrecord>();
										// Codes of one to five digits pass, so "7" and "12345" are
										// accepted and "123456" is not.
										Regex codeRegex = new Regex("^\\d{1,5}$");
										try
										{
											for (int j = 0; j < dataSource.Length; j++)
											{
												TPLUrecord record = default(TPLUrecord);
												StringBuilder pluName = new StringBuilder();
												if (this.rBnFullname)
												{
													pluName.Append(dataSource[j]["item_name"].ToString().Trim());
												}
												else
												{
													pluName.Append(dataSource[j]["item_subname"].ToString().Trim());
												}
												// A name longer than 36 GB2312 bytes loses
												// characters from its end until it fits. A shorter
												// name is padded to 36 characters, not bytes. A name
												// of 20 two-byte characters (40 bytes) is cut to 18
												// characters.
												if (36 - Encoding.GetEncoding("GB2312").GetBytes(pluName.ToString()).Length < 0)
												{
													while (Encoding.GetEncoding("GB2312").GetBytes(pluName.ToString()).Length > 36)
													{
														pluName.Remove(pluName.Length - 1, 1);
													}
												}
												else
												{
													pluName = new StringBuilder(pluName.ToString().PadRight(36, ' '));
												}
												record.Name = pluName.ToString();
												// The PLU code comes from the item row's id column,
												// not from item_no.
												string pluCode = dataSource[j]["id"].ToString().Trim();
												if (!codeRegex.IsMatch(pluCode))
												{
													faillist.AppendLine(string.Format("秤类型:【{0}】组装下传数据时发生异常，货号{1}不是有效编码（必须是5位数字），终止下传。", scaleType, pluCode));
													// An invalid code ends the whole handler before
													// anything is sent. The summary still shows this
													// line.
													return;
												}
												record.LFCode = int.Parse(pluCode);
												record.Code = pluCode;
												string barTypeText = dataSource[j]["bartype"].ToString().Trim();
												int barTypeValue;
												if (!int.TryParse(barTypeText, out barTypeValue))
												{
													barTypeValue = 0;
												}
												record.BarCode = barTypeValue;
												try
												{
													// The same rounding as the first branch applies, so
													// "9.995" gives 10.00 and then 1000. A price that
													// fails to parse ends the handler with the message
													// below.
													decimal price = Math.Round(decimal.Parse(dataSource[j]["sale_price"].ToString().Trim()), 2, MidpointRounding.AwayFromZero) * 100M;
													record.UnitPrice = int.Parse(price.ToString("0"));
												}
												catch (Exception)
												{
													faillist.AppendLine(string.Format("秤类型:【{0}】组装下传数据时发生异常，货号{1}的商品价格无效，终止下传。", scaleType, pluCode));
													return;
												}
												if (dataSource[j]["weighing"].ToString().Trim() == "2" || dataSource[j]["weighing"].ToString().Trim() == "计数")
												{
													if (weightUnitConfig == "7")
													{
														record.WeightUnit = 9;
													}
													else
													{
														record.WeightUnit = 10;
													}
												}
												else if (weightUnitConfig == "7")
												{
													record.WeightUnit = 7;
												}
												else
												{
													record.WeightUnit = 4;
												}
												int department;
												if (!int.TryParse(dataSource[j]["partno"].ToString().Trim(), out department))
												{
													// A department that does not parse becomes 22, while
													// the other numeric fields fall back to 0.
													department = 22;
												}
												record.Deptment = department;
												double tare = 0.0;
												if (!double.TryParse(dataSource[j]["tare"].ToString().Trim(), out tare))
												{
													tare = 0.0;
												}
												record.Tare = tare;
												int shelfTime;
												if (!int.TryParse(dataSource[j]["usedate"].ToString().Trim(), out shelfTime))
												{
													shelfTime = 0;
												}
												record.ShlefTime = shelfTime;
												int packType;
												if (!int.TryParse(dataSource[j]["packtype"].ToString().Trim(), out packType))
												{
													packType = 0;
												}
												record.PackageType = packType;
												double packWeight = 0.0;
												if (!double.TryParse(dataSource[j]["packweight"].ToString().Trim(), out packWeight))
												{
													packWeight = 0.0;
												}
												record.PackageWeight = packWeight;
												byte message1 = 0;
												try
												{
													char messageChar = dataSource[j]["other1"].ToString().Trim().PadRight(1)[0];
													if (!byte.TryParse(messageChar.ToString(), out message1))
													{
														message1 = 0;
													}
												}
												catch (Exception)
												{
													message1 = 0;
												}
												record.message1 = message1;
												byte message2 = 0;
												try
												{
													char messageChar = dataSource[j]["other2"].ToString().Trim().PadRight(1)[0];
													if (!byte.TryParse(messageChar.ToString(), out message2))
													{
														message2 = 0;
													}
												}
												catch (Exception)
												{
													message2 = 0;
												}
												record.message2 = message2;
												record.MultiLabel = 0;
												pluRecords.Add(record);
											}
										}
										catch (Exception ex)
										{
											faillist.AppendLine(string.Format("秤类型:【{0}】组装下传数据时发生异常，{1}", scaleType, ex.Message));
											return;
										}
										// The records are built once and sent to every selected
										// scale that passes the tag and IP check.
										foreach (DataGridViewRow dgvRow in this.dgv1.SelectedRows)
										{
											DataRow scaleRow = (dgvRow.DataBoundItem as DataRowView).Row;
											if (scaleRow["tag"].ToString() == "1" && scaleRow["ip"].ToString().Trim().Length > 0)
											{
												string scaleId = scaleRow["id"].ToString().Trim();
												string scaleIp = scaleRow["ip"].ToString().Trim();
												string scalePort = scaleRow["port"].ToString().Trim();
												int scaleNo = 0;
												if (!int.TryParse(scaleId, out scaleNo))
												{
													scaleNo = 0;
												}
												int result;
												// Index 1 of cbxConnectType connects by scale number
												// and port and needs a port. Any other index
												// connects by IP.
												if (this.cbxConnectType.SelectedIndex == 1)
												{
													if (string.IsNullOrEmpty(scalePort))
													{
														faillist.AppendLine(string.Format("秤IP:【{0}】未设置端口！", scaleIp));
														continue;
													}
													result = Win32Uility.rtscaleConnect(lfzkPath, cfgPath, scaleNo, scalePort, 0);
												}
												else
												{
													if (string.IsNullOrEmpty(scaleIp))
													{
														continue;
													}
													result = Win32Uility.rtscaleConnectEx(lfzkPath, cfgPath, scaleIp);
												}
												if (result < 0)
												{
													// After a failed connect, the matching disconnect is
													// still called before the fail line is added.
													if (this.cbxConnectType.SelectedIndex == 1)
													{
														Win32Uility.rtscaleDisConnect(scaleNo);
													}
													else
													{
														Win32Uility.rtscaleDisConnectEx(scaleIp);
													}
													faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", scaleIp));
												}
												else
												{
													int clusterIndex = 0;
													int sentCount = 0;
													foreach (TPLUrecord pluRecord in pluRecords)
													{
														pluCluster[clusterIndex] = pluRecord;
														clusterIndex++;
														sentCount++;
														// Records are sent four at a time. A cluster goes
														// out when four are collected or when the last
														// record is added, so six records give two sends,
														// after the fourth and after the sixth.
														if (clusterIndex == 4 || sentCount == pluRecords.Count)
														{
															clusterIndex = 0;
															result = Win32Uility.rtscaleTransferPLUCluster(pluCluster);
															if (result < 0)
															{
																faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", scaleIp));
																// The first failed send reports the scale and stops
																// its remaining records. The disconnect below still
																// runs.
																break;
															}
														}
														// After every 300 records, the connection is closed
														// and reopened the same way it was opened. The
														// reconnect result is not checked.
														if (sentCount % 300 == 0)
														{
															if (this.cbxConnectType.SelectedIndex == 1)
															{
																Win32Uility.rtscaleDisConnect(scaleNo);
																Win32Uility.rtscaleConnect(lfzkPath, cfgPath, scaleNo, scalePort, 0);
															}
															else
															{
																Win32Uility.rtscaleDisConnectEx(scaleIp);
																Win32Uility.rtscaleConnectEx(lfzkPath, cfgPath, scaleIp);
															}
														}
													}
													if (this.cbxConnectType.SelectedIndex == 1)
													{
														Win32Uility.rtscaleDisConnect(scaleNo);
													}
													else
													{
														Win32Uility.rtscaleDisConnectEx(scaleIp);
													}
												}
											}
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "YJ":
								try
								{
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										uint taskType = Convert.ToUInt32(0);
										// MakeHostToDWord converts the IP into the address number
										// given to SDK_GetDevicesInfo.
										uint scaleAddress = this.MakeHostToDWord(Item.ip.ToString().Trim());
										// plu.txt is taken from the process's current directory,
										// not from the generated file in the application folder.
										string pluFilePath = System.Environment.CurrentDirectory + "\\plu.txt";
										Win32Uility.Win32UilityForYiJiaSDK.YJTASSDKDeviceInfo deviceInfo = default(Win32Uility.Win32UilityForYiJiaSDK.YJTASSDKDeviceInfo);
										// SDK_Initialize runs for each scale. A scale whose device
										// info is not found is skipped without a fail line.
										Win32Uility.Win32UilityForYiJiaSDK.SDK_Initialize(null);
										if (Win32Uility.Win32UilityForYiJiaSDK.SDK_GetDevicesInfo(scaleAddress, ref deviceInfo))
										{
											Win32Uility.Win32UilityForYiJiaSDK.TASSDKOnProgressEvent progressEvent = new Win32Uility.Win32UilityForYiJiaSDK.TASSDKOnProgressEvent(this.OnProgressEvent_WaitFor);
											// The task handle goes straight into SDK_WaitForTask
											// and no result is checked, so this branch reports
											// only exceptions.
											Win32Uility.Win32UilityForYiJiaSDK.SDK_WaitForTask(Win32Uility.Win32UilityForYiJiaSDK.SDK_ExecTaskA(deviceInfo.Addr, 0u, taskType, pluFilePath, progressEvent, null));
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "YN":
								try
								{
									// Items are packed into JSON array frames of up to four
									// objects each. Six items give "[{..},{..},{..},{..}]" and
									// "[{..},{..}]".
									List<string> pluFrames = new List<string>();
									int frameIndex = 1;
									string frameData = "";
									string weightUnitConfig = this.GetLocalSysParam("app_env", "bs_weight_unit", "");
									Regex codeRegex = new Regex("^\\d{1,5}$");
									try
									{
										for (int j = 0; j < dataSource.Length; j++)
										{
											if (frameIndex == 1)
											{
												frameData = "[";
											}
											frameData += "{";
											if (this.rBnFullname)
											{
												// JsonConvert.ToString returns the name as a quoted,
												// escaped JSON string, so quotes or backslashes in a
												// name keep the frame valid JSON.
												frameData = frameData + "\"PluName\":" + Newtonsoft.Json.JsonConvert.ToString(dataSource[j]["item_name"].ToString().Trim()) + ",";
											}
											else
											{
												frameData = frameData + "\"PluName\":" + Newtonsoft.Json.JsonConvert.ToString(dataSource[j]["item_subname"].ToString().Trim()) + ",";
											}
											string pluCode = dataSource[j]["id"].ToString().Trim();
											if (!codeRegex.IsMatch(pluCode))
											{
												faillist.AppendLine(string.Format("秤类型:【{0}】组装下传数据时发生异常，货号{1}不是有效编码（必须是5位数字），终止下传。", scaleType, pluCode));
												return;
											}
											// LFCode is written as a bare number and Code as a
											// string from the same digits. The regex check above
											// ensures the bare number is made only of digits.
											frameData = frameData + "\"LFCode\":" + pluCode + ",";
											frameData = frameData + "\"Code\":\"" + pluCode + "\",";
											string barTypeText = dataSource[j]["bartype"].ToString().Trim();
											int barTypeValue;
											if (!int.TryParse(barTypeText, out barTypeValue))
											{
												barTypeValue = 0;
											}
											frameData = frameData + "\"BarCode\":" + barTypeValue.ToString() + ",";
											try
											{
												decimal price = Math.Round(decimal.Parse(dataSource[j]["sale_price"].ToString().Trim()), 2, MidpointRounding.AwayFromZero) * 100M;
												frameData = frameData + "\"UnitPrice\":" + int.Parse(price.ToString("0")).ToString() + ",";
											}
											catch (Exception)
											{
												faillist.AppendLine(string.Format("秤类型:【{0}】组装下传数据时发生异常，货号{1}的商品价格无效，终止下传。", scaleType, pluCode));
												return;
											}
											if (dataSource[j]["weighing"].ToString().Trim() == "2" || dataSource[j]["weighing"].ToString().Trim() == "计数")
											{
												if (weightUnitConfig == "7")
												{
													frameData += "\"WeightUnit\":9,";
												}
												else
												{
													frameData += "\"WeightUnit\":10,";
												}
											}
											else if (weightUnitConfig == "7")
											{
												frameData += "\"WeightUnit\":7,";
											}
											else
											{
												frameData += "\"WeightUnit\":4,";
											}
											int department;
											if (!int.TryParse(dataSource[j]["partno"].ToString().Trim(), out department))
											{
												// A department that does not parse becomes 22, the
												// same fallback as case "Y".
												department = 22;
											}
											frameData = frameData + "\"Deptment\":" + department.ToString() + ",";
											double tare = 0.0;
											if (!double.TryParse(dataSource[j]["tare"].ToString().Trim(), out tare))
											{
												tare = 0.0;
											}
											frameData = frameData + "\"Tare\":" + tare.ToString() + ",";
											int shelfTime;
											if (!int.TryParse(dataSource[j]["usedate"].ToString().Trim(), out shelfTime))
											{
												shelfTime = 0;
											}
											frameData = frameData + "\"ShlefTime\":" + shelfTime.ToString() + ",";
											int packType;
											if (!int.TryParse(dataSource[j]["packtype"].ToString().Trim(), out packType))
											{
												packType = 0;
											}
											frameData = frameData + "\"PackageType\":" + packType.ToString() + ",";
											double packWeight = 0.0;
											if (!double.TryParse(dataSource[j]["packweight"].ToString().Trim(), out packWeight))
											{
												packWeight = 0.0;
											}
											frameData = frameData + "\"PackageWeight\":" + packWeight.ToString() + ",";
											byte message1 = 0;
											try
											{
												char messageChar = dataSource[j]["other1"].ToString().Trim().PadRight(1)[0];
												if (!byte.TryParse(messageChar.ToString(), out message1))
												{
													message1 = 0;
												}
											}
											catch (Exception)
											{
												message1 = 0;
											}
											frameData = frameData + "\"Message1\":" + message1.ToString() + ",";
											byte message2 = 0;
											try
											{
												char messageChar = dataSource[j]["other2"].ToString().Trim().PadRight(1)[0];
												if (!byte.TryParse(messageChar.ToString(), out message2))
												{
													message2 = 0;
												}
											}
											catch (Exception)
											{
												message2 = 0;
											}
											frameData = frameData + "\"Message2\":" + message2.ToString() + "}";
											// The last item closes its frame even when the frame
											// holds fewer than four objects. Otherwise a comma
											// separates the objects.
											if (frameIndex == 4 || j == dataSource.Length - 1)
											{
												frameData += "]";
												pluFrames.Add(frameData);
												frameIndex = 1;
											}
											else
											{
												frameData += ",";
												frameIndex++;
											}
										}
									}
									catch (Exception ex)
									{
										faillist.AppendLine(string.Format("秤类型:【{0}】组装下传数据时发生异常，{1}", scaleType, ex.Message));
										return;
									}
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										string scaleId = Item.id.ToString().Trim();
										string scaleIp = Item.ip.ToString().Trim();
										int scaleNo = 0;
										if (!int.TryParse(scaleId, out scaleNo))
										{
											scaleNo = 0;
										}
										// The number parsed from the id is passed by reference,
										// and the value it holds after the call is the one used to
										// send and to disconnect.
										int result = Win32Uility.rtscaleConnectNew(scaleIp, 0, ref scaleNo);
										if (result < 0)
										{
											faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", scaleIp));
										}
										else
										{
											int sentCount = 0;
											foreach (string frame in pluFrames)
											{
												sentCount++;
												result = Win32Uility.rtscaleDownLoadPLU(scaleNo, frame, 1);
												if (result < 0)
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", scaleIp));
													break;
												}
												// Here the reconnect comes after every 300 frames,
												// which is up to 1200 items.
												if (sentCount % 300 == 0)
												{
													Win32Uility.rtscaleDisConnectNew(scaleNo);
													result = Win32Uility.rtscaleConnectNew(scaleIp, 0, ref scaleNo);
												}
											}
											// The disconnect runs after all frames or after the
											// first failed one.
											Win32Uility.rtscaleDisConnectNew(scaleNo);
										}
									}
								}
								catch (Exception ex)
								{
									faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
									GLog.WriteLog(ex, string.Format("秤类型【{0}】", scaleType));
								}
								break;

							case "Z":
								{
									string downloadFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + this.filename;
									// A missing data file shows a message box and ends the whole
									// handler; the finally then shows the summary too.
									if (!File.Exists(downloadFile))
									{
										MessageBox.Show("未检测到要下载的数据！");
										return;
									}
									foreach (Model.ScaleInfoDTO Item in curCountScaleInfo)
									{
										string scaleIp = Item.ip.ToString().Trim();
										try
										{
											try
											{
												// Unlike case "V", scales are not deduplicated, and
												// the address comes from MakeHostToDWord instead of
												// IPToUint. The session and task steps match case
												// "V".
												uint scaleAddress = this.MakeHostToDWord(scaleIp);
												if (scaleAddress == 0u)
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】地址错误!", scaleIp));
													continue;
												}
												Win32Uility.TASSDKDeviceInfo deviceInfo = default(Win32Uility.TASSDKDeviceInfo);
												if (!Win32Uility.Win32UilityForAclasSDK.AclasSDK_Initialize(null) || !Win32Uility.Win32UilityForAclasSDK.AclasSDK_GetDevicesInfo(scaleAddress, 0u, 0u, ref deviceInfo))
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】连接失败!", scaleIp));
													continue;
												}
												Win32Uility.Win32UilityForAclasSDK.IsSuccess = true;
												IntPtr taskHandle = Win32Uility.Win32UilityForAclasSDK.AclasSDK_ExecTaskA(deviceInfo.Addr, deviceInfo.Port, deviceInfo.ProtocolType, 0u, 0u, downloadFile, new Win32Uility.TASSDKOnProgressEvent(Win32Uility.Win32UilityForAclasSDK.OnProgressEvent), null);
												Win32Uility.Win32UilityForAclasSDK.AclasSDK_WaitForTask(taskHandle);
												if (taskHandle == new IntPtr(-1) || !Win32Uility.Win32UilityForAclasSDK.IsSuccess)
												{
													faillist.AppendLine(string.Format("秤IP:【{0}】下传失败!", scaleIp));
												}
											}
											catch (Exception ex)
											{
												faillist.AppendLine(string.Format("秤类型:【{0}】接口异常，{1}", scaleType, ex.Message));
												// The log entry also names the IP, so failures of
												// different scales can be told apart.
												GLog.WriteLog(ex, string.Format("秤类型【{0}】,IP:[{1}]", scaleType, scaleIp));
											}
										}
										finally
										{
											try
											{
												Win32Uility.Win32UilityForAclasSDK.AclasSDK_Finalize();
											}
											catch (Exception)
											{
											}
										}
									}
								}
								break;
						}
					}
				}
				catch (Exception ex)
				{
					// Exceptions that escape the branch catches are only logged. The summary below
					// still appears.
					GLog.WriteLog(ex.Message);
				}
				finally
				{
					// The finally runs after every return or exception inside the try, including
					// the returns inside branches. So whenever the inner try is reached, the user
					// sees one summary box and the waiting indicator is hidden.
					string strLine = faillist.ToString();
					if (string.IsNullOrEmpty(strLine))
					{
						strLine = "全部下传成功！";
					}
					else
					{
						strLine = "以下秤下传失败：\r\n" + strLine;
					}
					MessageBox.Show("下传结束！" + strLine);
					this.waiting1.Visible = false;
				}
			}
			catch (Exception ex)
			{
				// Reached for exceptions before the inner try, for example when the grid has no
				// DataTable source. These are logged without any message box.
				GLog.WriteLog(ex, "下传异常");
			}
		}
	}
}
