/*
 * Keeps the scale-barcode settings of a POS terminal, reads scanned scale barcodes, and turns item
 * rows into the text formats of many scale models. The constructor loads the settings through
 * SystemParmProxy. SaveData writes them back locally and then posts the same values to the server
 * through UpdateBarScaleService and ToResponseCode. ParseBarcode splits a barcode using the loaded
 * prefix and mode and the multipliers from PluAccuracyAmt and PluAccuracyWeight. GetData and
 * InsertData read and write per-part rows through a BarScaleDao scoped to the logged-in tenant and
 * branch, while writeTitle and writeToLocal build a header and one record per row, with SpaceN
 * doing fixed-width padding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Microsoft.Common;


using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BarScale
{
    /// <summary>
    /// 电子秤格式模型
    /// </summary>
    public class BarScaleProxy
    {
        #region ==========变量定义==========
        /// <summary>
        /// 电子秤数据序列操作对象
        /// </summary>
        BarScaleDao barScale = new BarScaleDao();
        /// <summary>
        /// Chooses how ParseBarcode reads the digits after the item number: true means they hold a
        /// weight, false means they hold an amount. SaveData stores it as pos_plu_id_format "Y" or
        /// "N".
        /// </summary>
        private bool m_isWeightCode = false;
        private string m_barCode = "";
        private string m_barCodePrefix = "";
        /// <summary>
        /// The accuracy settings are kept as text codes, normally "0" to "4". PluAccuracyAmt and
        /// PluAccuracyWeight turn them into multipliers, and any other text falls back to 0.01.
        /// </summary>
        private string m_accuracyAmt = "";
        private string m_accuracyWeight = "";
        /// <summary>
        /// Backing values for PluAccuracyAmt and PluAccuracyWeight. Each getter overwrites its
        /// field on every read, so the start value of 1 is never what those properties return.
        /// </summary>
        private decimal m_pluAccuracyAmt = 1;
        private decimal m_pluAccuracyWeight = 1;
        /// <summary>
        /// Option flags exposed as BxPlu2, CBxTh2 and CBxFreshno2. writeToLocal does not read these
        /// fields; it takes its own boolean parameters, and its cBxTh2 parameter hides the field of
        /// the same name.
        /// </summary>
        private bool bxPlu2 = false;
        private bool cBxTh2 = false;
        private bool cBxFreshno2 = false;
        private string barScaleName = "";
        private string partNo = "";
        #endregion


        #region ==========构造函数==========
        /// <summary>
        /// Settings are loaded only here, so an instance holds the stored values as they were at
        /// construction. Later changes to the stored parameters are not seen until a new instance
        /// is made.
        /// </summary>
        public BarScaleProxy()
        {
            this.ParameterData(); 
        }
        #endregion

        #region ==========对外属性==========
        /// <summary>
        /// Stored under pos_plu_Barcode and sent unchanged to the server. ParseBarcode does not
        /// read it.
        /// </summary>
        public string BarCode
        {
            get { return m_barCode; }
            set { m_barCode = value; }
        }

        /// <summary>
        /// Stored as pos_plu_freshno. ParseBarcode accepts it only when it has one or two
        /// characters, and matches it against the input ignoring case.
        /// </summary>
        public string BarCodePrefix
        {
            get { return m_barCodePrefix; }
            set { m_barCodePrefix = value; }
        }

        public bool IsWeightCode
        {
            get { return m_isWeightCode; }
            set { m_isWeightCode = value; }
        }
        /// <summary>
        /// Text code for the amount multiplier. SaveData writes it locally only when IsWeightCode
        /// is false, and sends "0" for it to the server in weight mode.
        /// </summary>
        public string AccuracyAmt
        {
            get { return m_accuracyAmt; }
            set { m_accuracyAmt = value; }
        }
        /// <summary>
        /// Text code for the weight multiplier. It is written locally only in weight mode, and sent
        /// as "0" to the server otherwise.
        /// </summary>
        public string AccuracyWeight
        {
            get { return m_accuracyWeight; }
            set { m_accuracyWeight = value; }
        }

        public bool BxPlu2
        {
            get { return bxPlu2; }
            set { bxPlu2 = value; }
        }
        public bool CBxTh2
        {
            get { return cBxTh2; }
            set { cBxTh2 = value; }
        }

        public bool CBxFreshno2
        {
            get { return cBxFreshno2; }
            set { cBxFreshno2 = value; }
        }

        public string BarScaleName
        {
            get { return barScaleName; }
            set { barScaleName = value; }
        }

        public string PartNo
        {
            get { return partNo; }
            set { partNo = value; }
        }
        #endregion

        #region ==========对外方法==========
        /// <summary>
        /// 保存数据（先写进本地参数，再同步到服务端）
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> SaveData()
        {

            // Data starts false, so an exception before the local writes finish leaves a failed
            // result carrying the exception message.
            SQLResult<bool> mSQLResult = new SQLResult<bool>() { Data = false };
            try
            {
                // Local parameters are written first. Barcode and prefix are always stored, but
                // only the accuracy that matches the mode is written, so the other accuracy keeps
                // its earlier local value.
                SystemParmProxy.SetValue("pos_plu_Barcode", this.BarCode);
                SystemParmProxy.SetValue("pos_plu_freshno", this.BarCodePrefix);
                // The two ifs cover both values of IsWeightCode. Each writes pos_plu_id_format as
                // "N" or "Y", the same text that ParameterData compares with "Y".
                if (!this.IsWeightCode)
                {
                    SystemParmProxy.SetValue("pos_plu_freshamt", this.AccuracyAmt);
                    SystemParmProxy.SetValue("pos_plu_id_format", "N");
                }
                if (this.IsWeightCode)
                {
                    SystemParmProxy.SetValue("pos_plu_freshqty", this.AccuracyWeight);
                    SystemParmProxy.SetValue("pos_plu_id_format", "Y");
                }
                // Marks that the local save succeeded. If building the sync list throws after this
                // point, the catch keeps Data true and only adds the exception message.
                mSQLResult.Data = true;

                //同步参数到线上配置表
                List<BarScaleItemData> listBarScaleItemData = new List<BarScaleItemData>();
                // Five settings are sent on every save, each stamped with the logged-in tenant and
                // branch cast to long. The accuracy of the mode not in use is sent as "0", and the
                // format flag as "Y" or "N".
                listBarScaleItemData.Add(new BarScaleItemData()
                {
                    Tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                    Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                    Code = "pos_plu_Barcode",
                    Name = "\x7535\x5b50\x79e4\x6761\x7801",
                    Value = this.BarCode
                });
                listBarScaleItemData.Add(new BarScaleItemData()
                {
                    Tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                    Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                    Code = "pos_plu_freshno",
                    Name = "\x7535\x5b50\x79e4\x6761\x7801\x6807\x8bc6",
                    Value = this.BarCodePrefix
                });
                listBarScaleItemData.Add(new BarScaleItemData()
                {
                    Tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                    Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                    Code = "pos_plu_freshamt",
                    Name = "\x91d1\x989d\x7cbe\x5ea6",
                    Value = this.IsWeightCode ? "0" : this.AccuracyAmt
                });
                listBarScaleItemData.Add(new BarScaleItemData()
                {
                    Tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                    Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                    Code = "pos_plu_id_format",
                    Name = "\x662f\x5426\x79f0\x91cd\x7801",
                    Value = this.IsWeightCode ? "Y" : "N"
                });
                listBarScaleItemData.Add(new BarScaleItemData()
                {
                    Tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                    Branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                    Code = "pos_plu_freshqty",
                    Name = "\x91cd\x91cf\x7cbe\x5ea6",
                    Value = this.IsWeightCode ? this.AccuracyWeight : "0"
                });
                // Replaces the local result with the server outcome. On success Data comes from
                // ToResponseCode, which sets it true only when the response Code is "0".
                mSQLResult = this.UpdateBarScaleService(listBarScaleItemData);
                // Any error message from the request or the response turns the result into Data
                // false with a fixed message in place of the server text. The local parameters
                // written above stay written.
                if (!string.IsNullOrEmpty(mSQLResult.ErrMessage))
                {
                    mSQLResult.ErrMessage = "\x672c\x5730\x5df2\x4fdd\x5b58,\x670d\x52a1\x7aef\x540c\x6b65\x5931\x8d25\xff0c\x8bf7\x7a0d\x540e\x518d\x8bd5\xff01";
                    mSQLResult.Data = false;
                    return mSQLResult;
                }
            }
            catch (Exception ex)
            {
                mSQLResult.ErrMessage = ex.Message;
            }
            return mSQLResult;
        }
        /// <summary>
        /// 根据编号取得数据
        /// </summary>
        /// <returns></returns>
        public List<BarScaleData> GetData(string partno)
        {
            // Builds a filter row from the login's tenant and branch. partno is set only when it
            // is non-empty, so GetData(), GetData(null) and GetData("") all leave it at its
            // default.
            BarScaleData barScaleDataTemp = new BarScaleData();
            barScaleDataTemp.tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId;
            barScaleDataTemp.branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId;
            if (!string.IsNullOrEmpty(partno))
            {
                barScaleDataTemp.partno = partno;
            }
            SQLResult<List<BarScaleData>> rs = barScale.Select(barScaleDataTemp);
            // A DAO error becomes an exception, so callers get either the rows or a throw, never
            // an error result.
            if (!string.IsNullOrEmpty(rs.ErrMessage))
            {
                throw new Exception(rs.ErrMessage);
            }
            return rs.Data;
        }

        /// <summary>
        /// 重载
        /// </summary>
        /// <returns></returns>
        public List<BarScaleData> GetData()
        {
            // Passes null, which skips the partno assignment in the overload above.
            return this.GetData(null);
        }
        /// <summary>
        /// 写入指定编号的数据
        /// </summary>
        /// <param name="_barScaleDatas"></param>
        /// <param name="_partno"></param>
        /// <returns></returns>
        public bool InsertData(List<BarScaleData> _barScaleDatas, string _partno)
        {

            // Every row is rewritten in place before the insert. partno becomes the given part,
            // and flow becomes the 1-based list position, so three rows get flow 1, 2 and 3
            // whatever they held before. writeToLocal later prints flow in cases 1, B, C, L and I.
            for (int i = 0; i < _barScaleDatas.Count; i++)
            {
                _barScaleDatas[i].partno = _partno;
                _barScaleDatas[i].flow = i + 1;
            }
            // Errors are thrown as in GetData. The method returns true only when the DAO reports
            // no error message.
            SQLResult<List<BarScaleData>> rs = barScale.Insert(_barScaleDatas, _partno);
            if (!string.IsNullOrEmpty(rs.ErrMessage))
            {
                throw new Exception(rs.ErrMessage);
            }
            return true;
        }

        #region ==========电子秤数据格式化函数==========
        /// <summary>
        /// 根据电子秤类型取得标题行
        /// </summary>
        /// <param name="barName"></param>
        /// <returns></returns>
        public string writeTitle(string barName)
        {
            string title = "";
            // Only the first character of the trimmed name picks the header, and an empty or blank
            // name makes Substring throw. A name starting with "3" gets a comma header and "6"
            // gets a tab header that ends in a tab; all other names get an empty string.
            switch (barName.Trim().Substring(0, 1))
            {
                case "3":
                    title = "Plu_No,SalesMode,DateFlag,PosSelect,Posflag,Tare,ShelfLife,UnitPrice,ItemCode,PosCode,Font1,Desc1";
                    break;
                case "6":
                    title = "plucoddr\tdepcod\tplunome\tspec\tunit\tprice\tkeepdays\t";
                    break;
            }
            return title;
        }

        /// <summary>
        /// 将指定的行数据按电子秤类型生成格式化字符串
        /// </summary>
        /// <param name="row"></param>
        /// <param name="isdownload"></param>
        /// <returns></returns>
        public string writeToLocal(DataRow row, bool isdownload, string lblFreshNo, string cbBBarscale, bool cBxPlu2, bool cBxTh2, bool cBxFreshno2)
        {
            #region---定义变量
            // The format is chosen by the first character of the trimmed scale name, the same key
            // that writeTitle uses. A blank name makes Substring throw.
            string freshno = lblFreshNo.Trim();
            string varscaleno = cbBBarscale.Trim().Substring(0, 1);

            string item_name = row["item_name"].ToString().Trim(); //品名
            string plu_no = "";                                    //PLU编号

            if (cBxPlu2)
            {
                plu_no = row["item_no"].ToString().Trim();
            }
            else
            {
                plu_no = row["id"].ToString().Trim();
            }
            // sale_price must parse as a decimal in the current culture. An empty or non-numeric
            // value throws before any format is chosen.
            decimal price = Convert.ToDecimal(row["sale_price"].ToString()); //单价

            string value = "";   //格式值
            string formt = "";   //0002
            string keyno = "";   //课号
            string keyno1 = "";  //课号
            string account = ""; //参数
            string len = "";     //长度
            string tare1 = "";   //去皮重量
            // ck holds the flag character of the current case. Some cases compare weighing with 计数
            // and others with 计重, so a row holding neither value gets each case's else-branch
            // flag.
            string ck = "P";
            Decimal tare = 0;
            int idx = 0;
            string cidx = "";
            #endregion



            #region--- 品名校验
            // A row without a name gives an empty string for every scale type.
            if (item_name.Length == 0) return "";
            #endregion
            #region--- 根据电子秤类型，生成格式化字段--该类型的电子秤不确定，不能确定取值范围

            //---DIGI
            switch (varscaleno)
            {
                // Fixed-width record with fields separated by one space. SpaceN right-aligns each
                // field and keeps its rightmost characters, so a 7-digit PLU such as 1234567 in
                // the 6-wide field becomes 234567.
                case "1":  //Digi-SM-500
                    #region--
                    value = "";
                    //序号四位
                    value += SpaceN(4, 4, row["flow"].ToString()) + SpaceN(1);
                    //品名
                    value += SpaceN(36, 36, item_name) + SpaceN(1);
                    //PLU Code6位
                    value += SpaceN(6, 6, plu_no) + SpaceN(1);
                    //条码 10位
                    value += SpaceN(10, 10, row["item_no"].ToString().Trim()) + SpaceN(1);

                    // SpaceN(2, 1, "07") keeps only the last character, so bar type 07 is written
                    // as the single character 7. Every other bar type takes two characters.
                    if (row["bartype"].ToString() == "07")
                    {
                        value += SpaceN(2, 1, row["bartype"].ToString()) + SpaceN(1);
                    }
                    else
                    {
                        value += SpaceN(2, 2, row["bartype"].ToString()) + SpaceN(1);
                    }

                    #region --字符、空格型转换

                    // Example: price 12.5 becomes "12.50", which is padded with 8 spaces. The dot
                    // is then at index 10, and the six characters before it ("    12") plus the
                    // two after it ("50") give "    1250": cents right-aligned in 8 characters,
                    // with no dot.
                    string mUnitPrice1 = price.ToString("0.00");
                    string mUnitPrice2 = SpaceN(8) + mUnitPrice1;
                    idx = mUnitPrice2.IndexOf(".");

                    value = value + mUnitPrice2.Substring(idx - 6, 6) + mUnitPrice2.Substring(idx + 1, 2) + SpaceN(1);

                    // After the price, one character follows: A when weighing is 计数, otherwise 4.
                    if (row["weighing"].ToString() == "计数")
                    {
                        if (ck == "7")
                        {
                            value = value + "9" + SpaceN(1);
                        }
                        else
                        {
                            value = value + "A" + SpaceN(1);
                        }
                    }
                    else
                    {
                        if (ck == "7")
                        {
                            value = value + "7" + SpaceN(1);
                        }
                        else
                        {
                            value = value + "4" + SpaceN(1);
                        }
                    }

                    value = value + SpaceN(2, 2, row["partno"].ToString().Trim()) + SpaceN(1);//2位

                    // An empty tare means 0; otherwise the tare must parse as a decimal. It is
                    // printed with three decimals and the last 6 characters are kept, so 0.5
                    // becomes " 0.500".
                    if (string.IsNullOrEmpty(row["tare"].ToString()))
                        tare = 0;
                    else
                        tare = Convert.ToDecimal(row["tare"].ToString());

                    tare1 = SpaceN(6) + tare.ToString("0.000");

                    value = value + tare1.Substring(tare1.Length - 6, 6) + SpaceN(1);
                    value = value + SpaceN(3, 3, row["usedate"].ToString()) + SpaceN(1);
                    // When weighing is 计数 the pack type is always 0. Otherwise the last character
                    // of packtype is used.
                    if (row["weighing"].ToString() == "计数")
                    {
                        value = value + "0" + SpaceN(1);
                    }
                    else
                    {
                        value = value + SpaceN(1, 1, row["packtype"].ToString()) + SpaceN(1);
                    }
                    // packweight follows the same rule as tare (empty means 0, three decimals, 6
                    // wide) and reuses the tare variables.
                    if (string.IsNullOrEmpty(row["packweight"].ToString()))
                        tare = 0;
                    else
                        tare = Convert.ToDecimal(row["packweight"].ToString());

                    tare1 = SpaceN(6) + tare.ToString("0.000");
                    value = value + tare1.Substring(tare1.Length - 6, 6) + SpaceN(1);

                    value = value + SpaceN(2, 2, row["packerror"].ToString()) + SpaceN(1);
                    value = value + SpaceN(3, 3, row["other1"].ToString()) + SpaceN(1);
                    value = value + SpaceN(3, 3, row["other2"].ToString()) + SpaceN(1);
                    value = value + SpaceN(10, 10, row["account"].ToString()) + SpaceN(1);
                    value = value + SpaceN(3, 3, row["other3"].ToString()) + SpaceN(1);
                    value = value + SpaceN(3, 3, row["other4"].ToString()) + SpaceN(1);
                    #endregion
                    #endregion
                    break;
                // Fixed-width record with no separators: a 6-digit PLU, a flag (0 when weighing is
                // 计重, else 1), a 6-digit price in cents, a 2-digit part, a 13-character code,
                // 3-digit shelf days, then the name as is.
                case "2": //B-1-6
                    #region--
                    value = "";

                    //plu var(6)
                    keyno = "000000" + plu_no.ToString();

                    // Zeros are padded on the left and the last six characters are kept, so PLU
                    // 123 gives 000123 and 1234567 gives 234567.
                    value += keyno.Substring(keyno.Length - 6, 6);

                    if (row["weighing"].ToString() == "计重")
                    {
                        ck = "0";
                    }
                    else
                    {
                        ck = "1";
                    }
                    value += ck;

                    // Format "0000.00" turns 12.5 into "0012.50". Characters 0 to 3 plus 5 to 6
                    // give "001250".
                    mUnitPrice1 = price.ToString("0000.00");
                    value = value + mUnitPrice1.Substring(0, 4) + mUnitPrice1.Substring(5, 2);

                    keyno1 = "00" + row["partno"].ToString().Trim();
                    value += keyno1.Substring(keyno1.Length - 2, 2);
                    // The code is the prefix followed by the item number, zero-filled and cut to
                    // the first 13 characters. For example, prefix 2 and item 12345 give
                    // 2123450000000.
                    account = freshno.Trim() + row["item_no"].ToString().Trim() + "0000000000";

                    value += account.Substring(0, 13);

                    // Shelf days are zero-padded, and the last three characters are kept.
                    len = "000" + row["usedate"].ToString().Trim();
                    value += len.Substring(len.Length - 3, 3);
                    value += item_name.ToString();
                    #endregion
                    break;
                // Comma-separated record matching the twelve columns of the "3" header from
                // writeTitle. The fields are PLU, flag (1 when weighing is 计数), other2 and other1
                // (each 0 when empty), prefix, tare, shelf days, the quoted 6-digit cent price,
                // item number twice in quotes, the constant 2, and the quoted name.
                case "3": //CAS_Scale
                    #region--
                    value = "";

                    value = value + plu_no + ",";

                    if (row["weighing"].ToString() == "计数")
                    {
                        ck = "1";
                    }
                    else
                    {
                        ck = "0";
                    }

                    value = value + ck + ",";

                    account = row["other2"].ToString();
                    if (string.IsNullOrEmpty(account)) account = "0";
                    value = value + account + ",";

                    account = row["other1"].ToString();
                    if (string.IsNullOrEmpty(account)) account = "0";
                    value = value + account + ",";

                    value = value + freshno.Trim() + ",";
                    value = value + row["tare"].ToString() + ",";
                    value = value + row["usedate"].ToString() + ",";
                    mUnitPrice1 = price.ToString("0000.00");
                    value = value + "\"" + mUnitPrice1.Substring(0, 4) + mUnitPrice1.Substring(5, 2) + "\",";

                    value = value + "\"" + row["item_no"].ToString() + "\",";
                    value = value + "\"" + row["item_no"].ToString() + "\",";

                    value += "2,";
                    value = value + "\"" + item_name + "\"";
                    #endregion
                    break;
                // Comma-separated record: PLU, item number, fixed zeros around the two-decimal
                // price and the shelf days, a flag (0 when weighing is 计重, else 1), then 0,1 and
                // the name followed by a trailing comma.
                case "4": //CAS_SA
                    #region--
                    value = "";
                    value = value + plu_no + ",";
                    value = value + row["item_no"].ToString().Trim() + ",0,";
                    mUnitPrice1 = price.ToString("0.00");
                    value = value + mUnitPrice1 + ",0,0,0," + row["usedate"].ToString().Trim() + ",0,0,";

                    if (row["weighing"].ToString() == "计重")
                    {
                        ck = "0";
                    }
                    else
                    {
                        ck = "1";
                    }

                    value = value + ck + ",";

                    value = value + "0,1,";
                    value = value + row["item_name"].ToString() + ",";
                    #endregion
                    break;
                // Comma-separated record: PLU, name, price in cents without leading zeros, a flag
                // (1 when weighing is 计重, else 0), item number, the constant 15, a 2-digit part,
                // and shelf days.
                case "5": //Digi-SM-300
                    #region--
                    value = "";
                    value += plu_no;
                    value = value + "," + item_name;

                    // The price text is padded to 7. The integer part comes from the first 4
                    // characters with the spaces trimmed, and the decimals from positions 5 and 6.
                    mUnitPrice1 = price.ToString("0.00").PadLeft(7);
                    value = value + "," + mUnitPrice1.Substring(0, 4).Trim() + mUnitPrice1.Substring(5, 2);

                    if (row["weighing"].ToString() == "计重")
                    {
                        ck = "1";
                    }
                    else
                    {
                        ck = "0";
                    }

                    value = value + "," + ck;
                    value = value + "," + row["item_no"].ToString();
                    value += ",15";

                    keyno1 = "00" + row["partno"].ToString();
                    value = value + "," + keyno1.Substring(keyno1.Length - 2, 2);

                    value = value + "," + row["usedate"].ToString();
                    #endregion
                    break;
                // Tab-separated record in the seven columns of the "6" header from writeTitle.
                // Spec and unit are constants, shelf days default to 0, and every field, including
                // the last, ends in a tab.
                case "6": //Digi_SM_500ii
                    #region--
                    value = "";
                    value = value + row["item_no"].ToString().Trim() + "\t";
                    value = value + row["partno"].ToString().Trim() + "\t";

                    value = value + item_name.Trim() + "\t";
                    value = value + "散称" + "\t";

                    value = value + "kg" + "\t";

                    mUnitPrice1 = price.ToString("0.00");
                    value = value + mUnitPrice1 + "\t";

                    len = row["usedate"].ToString();
                    if (string.IsNullOrEmpty(len)) len = "0";
                    value = value + len + "\t";
                    #endregion
                    break;
                case "7":
                    #region--

                    // When isdownload is true, the layout is space-separated, with the item number
                    // written twice and the price in whole cents. Otherwise cBxTh2 chooses between
                    // a fixed-width comma layout and a space-separated one.
                    if (isdownload)
                    {
                        value = "";
                        value = value + row["item_no"].ToString().Trim() + " ";
                        value = value + row["item_no"].ToString().Trim() + " ";

                        value = value + SpaceN(24, 24, item_name.ToString()).Trim() + " ";

                        // Price in whole cents: 12.5 gives 1250. The "#####0" pattern rounds any
                        // fraction of a cent.
                        value = value + (price * 100).ToString("#####0").Trim() + " ";

                        value = value + "0 4 ";

                        len = row["usedate"].ToString().Trim();
                        long ll = 0;
                        // Shelf days must parse as a whole number; anything else is sent as 0.
                        if (long.TryParse(len, out ll))
                        {
                            value = value + ll.ToString("0").Trim();
                        }
                        else
                        {
                            value = value + "0";
                        }

                        // The flag is 0 when the trimmed weighing is 计重, else 1.
                        if (row["weighing"].ToString().Trim() == "计重")
                        {
                            ck = "0";
                        }
                        else
                        {
                            ck = "1";
                        }

                        value = value + " " + ck + " ";

                        string otherval = "0";
                        if ((otherval ?? "").Trim().Length == 0)
                            otherval = "0";

                        value = value + otherval + " ";

                        value = value + row["partno"].ToString().Trim() + " 0 0 0 0 ";

                        string isDiscount = row["isdiscount"].ToString().Trim();

                        // An empty isdiscount is sent as 0.
                        isDiscount = (isDiscount.Length == 0) ? "0" : isDiscount;

                        value = value + isDiscount;
                    }
                    else
                    {
                        value = "";
                        if (cBxTh2) //BxTh2 为商家编码=条码
                        {
                            // The second field is the part number followed by at most 12
                            // characters of the item number, right-aligned to 12 by SpaceN, which
                            // keeps the rightmost 12. For example, part 21 and item 12345 give "
                            // 2112345".
                            value = value + SpaceN(6, 6, plu_no) + ",";
                            formt = row["item_no"].ToString().Trim();
                            if (formt.Length > 12) formt = formt.Substring(0, 12);
                            formt = row["partno"].ToString().Trim() + formt;
                            value = value + SpaceN(12, 12, formt) + ",";
                            value = value + SpaceN(24, 24, item_name.ToString().Trim()) + ",";

                            // A price text longer than 7 characters keeps its last 7, and is then
                            // right-aligned in a field 7 wide.
                            mUnitPrice1 = price.ToString("0.00").Trim();
                            if (mUnitPrice1.Length > 7)
                                mUnitPrice1 = mUnitPrice1.Substring(mUnitPrice1.Length - 7, 7);

                            value = value + SpaceN(7, 7, mUnitPrice1) + ",";
                            value += "4,";
                            value = value + SpaceN(4, 4, row["usedate"].ToString().Trim()) + ",";
                            if (row["weighing"].ToString().Trim() == "计重")
                            {
                                ck = "0";
                            }
                            else
                            {
                                ck = "1";
                            }

                            value = value + ck + ",";
                            value = value + SpaceN(4, 4, "0") + ",";
                            value += SpaceN(4, 4, row["tare"].ToString().Trim()) + ",";
                            value += SpaceN(4, 4, row["partno"].ToString().Trim()) + ",";
                            value += "   0,  0,0,    0,0";
                            
                        }
                        else
                        {
                            // Same cent conversion as the download branch. Here the PLU is
                            // right-aligned in 6 characters, while the item number is written as
                            // is.
                            mUnitPrice1 = (price * 100).ToString("#####0").Trim();

                            value = value + SpaceN(6, 6, plu_no) + SpaceN(1);
                            value = value + row["item_no"].ToString().Trim() + SpaceN(1);
                            // SpaceN right-aligns the name to 24 positions and Trim removes the
                            // padding, so only names that are too long change, and they lose their
                            // leading characters.
                            value = value + SpaceN(24, 24, item_name.ToString()).Trim() + SpaceN(1);

                            value = value + mUnitPrice1 + SpaceN(1);

                            value += "0 4 ";

                            if (row["weighing"].ToString().Trim() == "计重")
                            {
                                ck = "0";
                            }
                            else
                            {
                                ck = "1";
                            }

                            value = value + row["usedate"].ToString().Trim() + SpaceN(1) + ck + SpaceN(1);
                            value = value + row["tare"].ToString().Trim() + SpaceN(1);
                            value = value + row["partno"].ToString().Trim() + " 0 0 0 0 ";

                            value += "0";
                        }
                    }
                    #endregion
                    break;
                // Comma-separated record: PLU, name, two-decimal price, a flag (1 when weighing is
                // 计重, else 0), the item number (preceded by the scale prefix when cBxFreshno2 is
                // set), shelf days, and part number.
                case "8": //MF-350
                    #region--
                    value = "";
                    value = value + plu_no + ",";
                    value = value + item_name + ",";

                    mUnitPrice1 = price.ToString("0.00");
                    value = value + mUnitPrice1 + ",";

                    if (row["weighing"].ToString() == "计重")
                    {
                        ck = "1";
                    }
                    else
                    {
                        ck = "0";
                    }

                    value = value + ck + ",";

                    if (cBxFreshno2)
                    {
                        value = value + freshno.Trim() + row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        value = value + row["item_no"].ToString().Trim() + ",";
                    }

                    value = value + row["usedate"].ToString().Trim() + ",";
                    value += row["partno"].ToString().Trim();
                    #endregion
                    break;
                // Fixed-width record with no separators, ending in B: a 4-digit PLU, a 6-character
                // code, a 5-digit cent price, a flag (0 for 计重, else 1), 3-digit shelf days, the
                // prefix, a 5-character tare, 0, then A plus up to 17 characters of the name.
                case "9":
                case "F"://Digi_SM-500ii
                    #region--
                    keyno = "0000" + plu_no.ToString();
                    value += keyno.Substring(keyno.Length - 4, 4);

                    // The item number gets " 000000" appended and is cut to six characters. A
                    // 4-character item 1234 gives "1234 0", and longer items keep their first six
                    // characters.
                    account = row["item_no"].ToString() + " 000000";
                    value += account.Substring(0, 6);

                    // Cents are zero-padded and the last five digits are kept, so 12.5 gives
                    // 01250. Convert.ToInt32 throws when the cent value is outside the int range.
                    mUnitPrice1 = (price * 100).ToString("#####0");
                    mUnitPrice1 = "00000" + Convert.ToInt32(mUnitPrice1).ToString();
                    value += mUnitPrice1.Substring(mUnitPrice1.Length - 5, 5);

                    if (row["weighing"].ToString() == "计重")
                    {
                        ck = "0";
                    }
                    else
                    {
                        ck = "1";
                    }

                    value += ck;
                    len = "000" + row["usedate"].ToString();
                    value += len.Substring(len.Length - 3, 3);

                    // A one-character prefix gets a leading zero; longer prefixes are written in
                    // full.
                    formt = freshno.Trim();
                    if (formt.Length == 1) formt = "0" + formt;

                    value += formt;

                    // Tare text is zero-padded on the left and cut to its last five characters, so
                    // a stored 0.5 gives 000.5.
                    formt = "00000" + row["tare"].ToString();
                    value += formt.Substring(formt.Length - 5, 5);

                    value += "0";

                    // The name gets A in front and spaces behind, is cut to 18 characters and
                    // trimmed, so at most 17 name characters remain.
                    item_name = "A" + item_name + SpaceN(18);
                    value += item_name.Substring(0, 18).Trim();

                    value += "B";
                    #endregion
                    break;
                // Comma-separated record: PLU, a flag (0 for 计重, else 1), whole cents, tare and
                // pack weight as stored, then fixed codes around shelf days, the item number, the
                // prefix and the item number again, ending with the name.
                case "A": //MT-350LCD
                    #region--
                    value = "";
                    value = value + plu_no + ",";
                    if (row["weighing"].ToString() == "计重")
                    {
                        ck = "0";
                    }
                    else
                    {
                        ck = "1";
                    }

                    value = value + ck + ",";

                    // Cents are formatted with two decimals and the part from the dot onward is
                    // removed, so 12.5 gives 1250.00 and then 1250.
                    mUnitPrice1 = (price * 100).ToString("0.00");
                    idx = mUnitPrice1.IndexOf(".");
                    if (idx > 0)
                    {
                        mUnitPrice1 = mUnitPrice1.Substring(0, idx);
                    }

                    value = value + mUnitPrice1.ToString() + ",";
                    value = value + row["tare"].ToString().Trim() + ",";
                    value = value + row["packweight"].ToString().Trim() + ",";

                    value += "1,";

                    //保鲜期
                    value = value + row["usedate"].ToString().Trim() + ",";

                    value += "11,";

                    value = value + row["item_no"].ToString().Trim() + ",";

                    value += "1,";

                    value += "4,";

                    value = value + freshno.Trim() + ",";

                    value = value + row["item_no"].ToString().Trim() + ",";

                    value += "15000,";

                    value += "1,";
                    value += "0,";
                    value += "0,";
                    value += item_name.Trim();
                    #endregion
                    break;
                // Comma-separated record: PLU, item number, 0, shelf days, prefix, whole cents, a
                // length flag, 1, the name, and six empty trailing fields.
                case "P":// PiX-PM3100
                    #region--
                    value = "";
                    value = value + plu_no + ",";
                    value = value + row["item_no"].ToString().Trim() + ",";

                    value += "0,";

                    //保鲜期
                    value = value + row["usedate"].ToString().Trim() + ",";

                    value = value + freshno.Trim() + ",";

                    mUnitPrice1 = (price * 100).ToString("0");
                    value = value + mUnitPrice1 + ",";

                    account = row["item_no"].ToString().Trim();
                    // The flag is 1 only when the trimmed item number has exactly six characters;
                    // every other length gives 0.
                    if (account.Length == 5)
                        value += "0,";
                    else if (account.Length == 6)
                        value += "1,";
                    else
                        value += "0,";

                    value += "1,";

                    value += item_name;

                    value += ",,,,,,";
                    #endregion
                    break;
                // Rows with an empty item number give an empty string here even when they have a
                // name. The item number and name are followed by the two-decimal price, a flag (1
                // for 计数, else 0), the row id, shelf days (default 0), bar type, and IsDiscount
                // (default 0).
                case "M": //M3_LS
                    #region--
                    value = "";
                    account = row["item_no"].ToString().Trim();
                    if (account.Length == 0) return "";
                    value = account;
                    value += row["item_name"].ToString().Trim();
                    value += ",";

                    value = value + price.ToString("0.00") + ",";

                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "1,";
                    }
                    else
                    {
                        value += "0,";
                    }

                    value = value + row["id"].ToString().Trim() + ",";

                    len = row["usedate"].ToString().Trim();
                    value = value + ((len ?? "").Length == 0 ? "0" : len) + ",";

                    value = value + row["bartype"].ToString() + ",";

                    account = row["IsDiscount"].ToString();
                    value += (account ?? "").Length == 0 ? "0" : account;
                    #endregion
                    break;
                // Also empty when item_no is blank. The record starts with 0, then has the row id,
                // name, price in cents, unit flag, shelf days (default 0), and bar type flag, and
                // ends with the item number. The flags are 1 and 02 when weighing is 计数, and 0 and
                // 01 otherwise.
                case "N": //MS-Z6
                    #region--
                    account = row["item_no"].ToString().Trim();
                    if (account.Length == 0) return "";

                    value = "0,";
                    value = value + row["id"].ToString().Trim() + ",";
                    value = value + row["item_name"].ToString().Trim() + ",";

                    decimal salePrice = Convert.ToDecimal(row["sale_price"].ToString());
                    value = value + (salePrice * 100).ToString("###0") + ",";

                    string unitFlag = "";
                    string barTypeFlag = "";
                    if (row["weighing"].ToString() == "计数")
                    {
                        unitFlag = "1";
                        barTypeFlag = "02";
                    }
                    else
                    {
                        unitFlag = "0";
                        barTypeFlag = "01";
                    }
                    value = value + unitFlag + ",";

                    value += "0,";
                    value += "0,";

                    len = row["usedate"].ToString().Trim();
                    value = value + ((len ?? "").Length == 0 ? "0" : len) + ",";

                    value += "0,";
                    value = value + barTypeFlag + ",";
                    value += "0,0,";
                    value += account;
                    #endregion
                    break;
                // Tab-separated record starting with PLU and containing an empty fourth field. The
                // price is in its default decimal text, the flag is 2 for 计数 and 1 otherwise, and
                // shelf days come last without a trailing tab.
                case "Q":
                    #region--
                    value = "PLU\t";
                    value = value + plu_no + "\t";
                    value = value + row["item_no"].ToString().Trim() + "\t";
                    value = value + "\t";
                    value = value + item_name + "\t";
                    value = value + price.ToString() + "\t";
                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "2\t";
                    }
                    else
                    {
                        value += "1\t";
                    }
                    value += "1\t";

                    value += row["usedate"].ToString().Trim();
                    #endregion
                    break;
                case "D"://NelsonD3
                    #region--
                    value = "";
                    // PadLeft followed by Substring keeps the rightmost four characters: PLU 12
                    // gives 0012, and 123456 gives 3456. The item number on the next lines is
                    // handled the same way at width six.
                    value += plu_no.PadLeft(4, '0').Substring(plu_no.Length > 4 ? plu_no.Length - 4 : 0);

                    account = row["item_no"].ToString().Trim();
                    value += account.PadLeft(6, '0').Substring(account.Length > 6 ? account.Length - 6 : 0);

                    // Example: 12.5 pads to "0012.50" with the dot at index 4. The three digits
                    // before the dot plus the two after it give "01250".
                    mUnitPrice1 = price.ToString("0.00").PadLeft(7, '0');
                    idx = mUnitPrice1.IndexOf(".");
                    if (mUnitPrice1.Length <= idx + 1)
                    {
                        value = value + mUnitPrice1.Substring(idx - 4, 4) + mUnitPrice1.Substring(idx + 1);
                    }
                    else
                    {
                        value = value + mUnitPrice1.Substring(idx - 3, 3) + mUnitPrice1.Substring(idx + 1, 2);
                    }

                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "0";
                    }
                    else
                    {
                        value += "1";
                    }

                    // Shelf days are zero-padded to three characters and the last three are kept.
                    // They are followed by 00000, the name and a carriage return.
                    formt = row["usedate"].ToString().Trim().PadLeft(3, '0');
                    value += formt.Substring(formt.Length - 3);
                    value += "0000";
                    value += "0";
                    value = value + item_name + "\r";
                    #endregion
                    break;
                // Comma-separated record: item number or flow (chosen by cBxPlu2), a flag (1 for
                // 计数, else 0), whole cents, tare, pack weight, then fixed codes around shelf days,
                // an empty field, the item number, the prefix and the item number again, ending
                // with the name.
                case "B":
                    #region--
                    value = "";

                    if (cBxPlu2)
                    {
                        value = row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        value = row["flow"].ToString().Trim() + ",";
                    }

                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "1,";
                    }
                    else
                    {
                        value += "0,";
                    }

                    Decimal mUnitPrice = Convert.ToDecimal(row["sale_price"].ToString());
                    value = value + (mUnitPrice * 100).ToString("###0") + ",";

                    value = value + row["tare"].ToString().Trim() + ",";
                    value = value + row["packweight"].ToString().Trim() + ",";
                    value += "1,";

                    value = value + row["usedate"].ToString().Trim() + ",";

                    value += ",";

                    value = value + row["item_no"].ToString().Trim() + ",";

                    value += "0,";

                    value += "4,";

                    value = value + freshno.Trim() + ",";

                    value = value + row["item_no"].ToString().Trim() + ",";

                    value += "15000,";

                    value += "1,";
                    value += "0,";
                    value += "0,";
                    value += item_name;
                    #endregion
                    break;
                case "C":
                case "L":
                    #region--
                    value = "0\t";
                    // The first field is the item number when cBxPlu2 is set, or flow otherwise,
                    // and ends in a comma. The remaining fields are tab-separated and the record
                    // ends with the item number and a tab.
                    if (cBxPlu2)
                    {
                        value = row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        value = row["flow"].ToString().Trim() + ",";
                    }
                    // PadLeft(1) turns an empty part number into one space, so Substring(0, 1)
                    // does not throw; trimming then leaves an empty field.
                    value = value + row["partno"].ToString().Trim().PadLeft(1).Substring(0, 1).Trim() + "\t";
                    value = value + row["partno"].ToString().Trim() + "\t";
                    // With PadRight before Substring, names shorter than 18 characters pass
                    // through unchanged, while longer names keep their first 18 characters.
                    // SpaceN, by contrast, keeps the rightmost characters.
                    value = value + item_name.PadRight(18).Substring(0, 18).Trim() + "\t";
                    value = value + row["partno"].ToString().PadRight(3).Substring(0, 3).Trim() + "\t";
                    value = value + price.ToString("0.00") + "\t";
                    // The flag is 1 for 计数 and 0 otherwise; it is followed by an empty field, 0,
                    // shelf days, and two zeros.
                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "1\t";
                    }
                    else
                    {
                        value += "0\t";
                    }
                    value += "\t";
                    value += "0\t";
                    value = value + row["usedate"].ToString().Trim() + "\t";
                    value += "0\t";
                    value += "0\t";
                    string other3="";
                    // other3, other4 and other5 are each cut to 18 characters, and a blank value
                    // becomes *, so none of these fields is ever empty.
                    if (row["other3"].ToString().Trim().Length != 0)
                        other3 = row["other3"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (other3.Length == 0) other3 = "*";

                    value = value + other3 + "\t";

                    string other4="";
                    if (row["other4"].ToString().Trim().Length != 0)
                    other4 = row["other4"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (other4.Length == 0) other4 = "*";
                    value = value + other4 + "\t";


                    string other5="";
                    if (row["other5"].ToString().Trim().Length != 0)
                        other5 = row["other5"].ToString().Trim().PadRight(18).Substring(0,18).Trim();
                    if (other5.Length == 0) other5 = "*";
                   value = value+ other5 + "\t";
                    value += "1\t";
                    value += "*\t";
                    value = value + row["item_no"].ToString().Trim() + "\t";
                    #endregion
                    break;
                // Comma-separated record: item number or flow, item number, fixed zeros around the
                // price and the shelf days, a flag (1 for 计数), IsDiscount twice (0 when empty),
                // the name twice, and nine trailing zero fields, each followed by a comma.
                case "I":
                    #region--
                    value = "";

                    if (cBxPlu2)
                    {
                        value = row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        value = row["flow"].ToString().Trim() + ",";
                    }
                    value = value + row["item_no"].ToString().Trim() + ",0,";
                    // The price always has two decimals and at least one integer digit, so 0.5
                    // gives 0.50.
                    value = value + price.ToString("#####0.00") + ",0,0,0," + row["usedate"].ToString().Trim() + ",0,0,";

                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "1,";
                    }
                    else
                    {
                        value += "0,";
                    }

                    string discount1 = row["IsDiscount"].ToString().Trim();
                    discount1 = (discount1.Length == 0) ? "0" : discount1;

                    string discount2 = row["IsDiscount"].ToString().Trim();
                    discount2 = (discount2.Length == 0) ? "0" : discount2;

                    value = value + discount1 + "," + discount2 + ",";

                    value += "0,0,";

                    value = value + item_name + "," + item_name + ",";
                    value += "0,0,0,0,0,0,0,0,0,";
                    #endregion
                    break;
                // Comma-separated record: item number, then the row id or an empty field when the
                // id is blank or 0, sale_price as stored, name, a flag (1 for 计数), part, shelf
                // days, a discount flag, item number, 0, and a constant text.
                case "K": //appa
                    #region--
                    value = "";
                    value = value + row["item_no"].ToString().Trim() + ",";

                    string plu6 = row["id"].ToString();
                    if (plu6.Trim().Length == 0 || plu6.Trim() == "0")
                    {
                        value += ",";
                    }
                    else
                    {
                        value = value + plu6.Trim() + ",";
                    }

                    value = value + row["sale_price"].ToString().Trim() + ",";

                    value = value + row["item_name"].ToString().Trim() + ",";

                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "1,";
                    }
                    else
                    {
                        value += "0,";
                    }

                    value = value + row["partno"].ToString().Trim() + ",";

                    value = value + row["usedate"].ToString().Trim() + ",";

                    // The discount flag is 1 only when IsDiscount is exactly 0 after trimming; any
                    // other value, including empty, gives 0.
                    if (row["IsDiscount"].ToString().Trim() == "0")
                    {
                        value += "1,";
                    }
                    else
                    {
                        value += "0,";
                    }
                    value = value + row["item_no"].ToString().Trim() + ",";

                    value += "0,";
                    value += "计重商品";
                    #endregion
                    break;
                // Fixed-width comma layout: a 6-wide PLU, a 12-wide code, a 24-wide name, a 7-wide
                // price, 4, 4-wide shelf days, a flag (1 for 计数), 2, fixed fields, a 4-wide tare
                // and part number, and the discount (0 when empty).
                case "R":
                    #region--
                    string vformat = price.ToString("##0.00");
                    string Pcode = row["item_no"].ToString().Trim().PadLeft(6);
                    if (cBxPlu2)
                    {
                        // PadLeft(6) then the last six characters: item 123 gives "   123", and
                        // item 1234567 gives "234567". The id in the else branch is handled the
                        // same way.
                        value = Pcode.Substring(Pcode.Length - 6) + ",";
                    }
                    else
                    {
                        string bcode = row["id"].ToString().Trim().PadLeft(6);
                        value = bcode.Substring(bcode.Length - 6) +",";
                    }

                    string olderPcode = row["partno"].ToString().Trim();
                    // The part number plus the first 12 characters of the item number are
                    // right-aligned to 12 and cut to the rightmost 12 when longer. For example,
                    // part 21 and item 12345 give "     2112345".
                    value = value + (olderPcode + Pcode.Trim().PadRight(12).Substring(0, 12).Trim()).PadLeft(12).Substring(olderPcode.Length + Pcode.Trim().Length > 12 ? olderPcode.Length + Pcode.Trim().Length - 12 : 0) + ",";

                    string Pname = item_name.ToString().Trim();
                    // The name is padded with spaces and cut to exactly 24 characters, and it is
                    // not trimmed afterwards.
                    value = value + (Pname.PadRight(24).Substring(0, 24)) + ",";

                    // The price is right-aligned to 7 characters, and longer text keeps its last
                    // 7, so 12.5 gives "  12.50".
                    value += vformat.PadLeft(7).Substring(vformat.Length > 7 ? vformat.Length - 7 : 0);
                    value += ",4,";

                    string isdate = row["usedate"].ToString().Trim().PadLeft(4);
                    isdate = isdate.Substring(isdate.Length - 4);
                    value = value + isdate + ",";
                    if (row["weighing"].ToString() == "计数")
                    {
                        value += "1,";
                    }
                    else
                    {
                        value += "0,";
                    }
                    value += "2,";

                    value += "   0,";
                    // An empty tare is sent as 0, right-aligned to 4 characters like the part
                    // number that follows it.
                    string tareText=row["tare"].ToString().Trim();
                    if (tareText.Length==0) tareText="0";
                 value = value + tareText.PadLeft(4).Substring(tareText.Length > 4 ? tareText.Length - 4 : 0) + ",";

                    value = value + olderPcode.PadLeft(4).Substring(olderPcode.Length > 4 ? olderPcode.Length - 4 : 0) + ",";

                    value += "   0,  0,0,    0,";

                    //discount

                    if (row["isDiscount"].ToString().Trim().Length==0)
                        value += "0";
                    else
                        value +=row["isDiscount"].ToString().Trim();
                    #endregion
                    break;
            }
            #endregion
            // A scale code that matches no case falls through the switch and returns an empty
            // string, the same result as a row without a name.
            return value;
        }
        #endregion
        #endregion

        #region ==========对内方法==========
      
        /// <summary>
        /// 用于加载本地参数
        /// </summary>
        /// <returns></returns>
        private void ParameterData()
        {
            // The second argument of each call is the fallback passed to SystemParmProxy: empty
            // for barcode and prefix, "0" for both accuracies, and "N" for the format. Weight mode
            // is on only when the stored text is exactly "Y".
            this.BarCode = SystemParmProxy.GetValue("pos_plu_Barcode", "");
            this.BarCodePrefix = SystemParmProxy.GetValue("pos_plu_freshno", "");
            this.AccuracyAmt = SystemParmProxy.GetValue("pos_plu_freshamt", "0");
            this.IsWeightCode = SystemParmProxy.GetValue("pos_plu_id_format", "N") == "Y" ? true : false;
            this.AccuracyWeight = SystemParmProxy.GetValue("pos_plu_freshqty", "0");
        }


        /// <summary>
        /// Right-aligns souceStr in a field cutNum bytes wide under Encoding.Default. nums spaces
        /// are put in front, len counts the extra bytes of multi-byte characters, and that many
        /// fewer characters are kept from the right. For example, SpaceN(4, 4, "12") gives "  12",
        /// and SpaceN(6, 6, "1234567") gives "234567". A four-character name with two bytes per
        /// character, passed to SpaceN(36, 36, name), keeps 28 spaces and the name, which is 36
        /// bytes.
        /// </summary>
        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            string l = ""; int len = 0;
            for (int i = 0; i < nums; i++)
            {
                l = l + " ";
            }
            l = l + souceStr;
            len = Encoding.Default.GetByteCount(l) - l.Length;
            l = l.Substring(l.Length - cutNum + len, cutNum - len);
            return l;
        }
        /// <summary>
        /// Returns nums spaces; zero or a negative count gives an empty string.
        /// </summary>
        private string SpaceN(int nums)
        {
            string l = "";
            for (int i = 0; i < nums; i++)
            {
                l = l + " ";
            }
            return l;
        }
        /// <summary>
        /// Gives the factor that ParseBarcode multiplies the amount digits by. Code "0" gives 1,
        /// "1" gives 0.0001, "2" gives 0.001, "3" gives 0.01, and "4" gives 0.1. With code "3", the
        /// digits 01234 become 12.34.
        /// </summary>
        public decimal PluAccuracyAmt
        {
            get
            {
                //默认精度为2位小数
                switch (this.AccuracyAmt)
                {
                    case "0":
                        this.m_pluAccuracyAmt = decimal.One;
                        break;
                    case "1":
                        // new decimal(1, 0, 0, false, scale) is 1 divided by 10 to the power of
                        // scale, here 0.0001.
                        this.m_pluAccuracyAmt = new decimal(1, 0, 0, false, 4);
                        break;
                    case "2":
                        this.m_pluAccuracyAmt = new decimal(1, 0, 0, false, 3);
                        break;
                    case "3":
                        this.m_pluAccuracyAmt = new decimal(1, 0, 0, false, 2);
                        break;
                    case "4":
                        this.m_pluAccuracyAmt = new decimal(1, 0, 0, false, 1);
                        break;
                    default:
                        this.m_pluAccuracyAmt = new decimal(1, 0, 0, false, 2);
                        break;
                }
                return this.m_pluAccuracyAmt;
            }
        }

        /// <summary>
        /// Used by ParseBarcode for the weight digits. Like PluAccuracyAmt, it rewrites its backing
        /// field on every read.
        /// </summary>
        public decimal PluAccuracyWeight
        {
            get
            {
                // Weight multiplier mapping: "0" → 1, "1" → 0.0001, "2" → 0.001, "3" → 0.01, "4" →
                // 0.1. Anything else gives 0.01. Example: setting "2" turns barcode digits
                // 01500 into 1.5.
                switch (this.AccuracyWeight)
                {
                    case "3":
                        this.m_pluAccuracyWeight = new decimal(1, 0, 0, false, 2);
                        break;
                    case "0":
                        this.m_pluAccuracyWeight = decimal.One;
                        break;
                    case "1":
                        this.m_pluAccuracyWeight = new decimal(1, 0, 0, false, 4);
                        break;
                    case "2":
                        this.m_pluAccuracyWeight = new decimal(1, 0, 0, false, 3);
                        break;
                    case "4":
                        this.m_pluAccuracyWeight = new decimal(1, 0, 0, false, 1);
                        break;
                    default:
                        this.m_pluAccuracyWeight = new decimal(1, 0, 0, false, 2);
                        break;
                }
                return this.m_pluAccuracyWeight;
            }
        }

        /// <summary>
        /// 解析电子秤条码
        /// </summary>
        /// <param name="inputText"></param>
        /// <param name="itemNo"></param>
        /// <param name="itemQty"></param>
        /// <param name="itemAmt"></param>
        /// <returns></returns>
        public SQLResult<bool> ParseBarcode(string inputText, ref string itemNo, ref decimal itemQty, ref decimal itemAmt)
        {
            // The number of weight digits read in weight mode. In weight mode and in the
            // 18-character layout, the final character of the barcode is not read.
            int itemNoLength = 5;
            //获取电子秤条码参数
            decimal accuracyAmt = this.PluAccuracyAmt;
            // Both multipliers are read once at the start, from the AccuracyAmt and AccuracyWeight
            // values current at the time of the call.
            decimal accuracyWeight = this.PluAccuracyWeight;

            string barcodePrefix = m_barCodePrefix;

            SQLResult<bool> rs = new SQLResult<bool>() { Data = false };
            // If the prefix does not have one or two characters, the input is no longer than the
            // prefix, or the input does not start with it, the result is Data false with no
            // ErrMessage, unlike the parse errors below.
            if (barcodePrefix == null || barcodePrefix.Length == 0 || barcodePrefix.Length > 2) return rs;//查找不到匹配的scanner
            if (inputText.Length <= barcodePrefix.Length) return rs;
            if (!inputText.StartsWith(barcodePrefix, StringComparison.CurrentCultureIgnoreCase)) return rs;//查找不到匹配的scanner
            try
            {
                if (accuracyAmt <= 0)
                    accuracyAmt = decimal.One;
                //18位分两类：1.带重量    2.不带重量
                if (inputText.Length < 18 && inputText.Length > 10)
                {
                    // Lengths 11 to 17 are read according to IsWeightCode. Length 18 carries both
                    // an amount and a weight, and any other length gives Data false without a
                    // message.
                    if (m_isWeightCode)
                    {
                        // Weight mode: the item number is everything between the prefix and the
                        // last six characters, and the next five characters are the weight.
                        // Example: with prefix 2, input 2123456015003 and AccuracyWeight "2", the
                        // item is 123456 and the weight is 01500 × 0.001 = 1.5.
                        itemNo = inputText.Substring(barcodePrefix.Length, inputText.Length - barcodePrefix.Length - itemNoLength - 1);
                        itemQty = Convert.ToDecimal(inputText.Substring(barcodePrefix.Length + itemNo.Length, itemNoLength)) * accuracyWeight;
                        itemAmt = 0;//金额不用给
                        // A zero quantity is rejected with an error message and Data false; the
                        // amount branch below does the same for a zero amount.
                        if (itemQty <= 0)
                        {
                            rs.ErrMessage = "电子秤条码输入有误,请重新输入!";
                            return rs;
                        }
                        rs.Data = true;
                    }
                    else
                    {
                        // Amount mode: the item number ends at position 7, and the amount is
                        // always characters 7 to 11 whatever the prefix length. Example: with
                        // prefix 2, input 2123456012340 and AccuracyAmt "3", the item is 123456
                        // and the amount is 01234 × 0.01 = 12.34.
                        itemNo = inputText.Substring(barcodePrefix.Length, 7 - barcodePrefix.Length);
                        itemAmt = Convert.ToDecimal(inputText.Substring(7, 5));
                        itemAmt = itemAmt * accuracyAmt;
                        itemQty = 0;//数量不用给
                        if (itemAmt <= 0)
                        {
                            rs.ErrMessage = "电子秤条码输入有误,请重新输入!";
                            return rs;
                        }
                        rs.Data = true;
                    }
                }
                else if (inputText.Length == 18)
                {
                    // 18 characters: the item number is taken as in amount mode, the amount digits
                    // at 7 to 11 are used as read, and the weight digits at 12 to 16 are scaled by
                    // PluAccuracyWeight. Only the weight is checked for zero.
                    itemNo = inputText.Substring(barcodePrefix.Length, 7 - barcodePrefix.Length);
                    itemAmt = Convert.ToDecimal(inputText.Substring(7, 5));
                    itemQty = Convert.ToDecimal(inputText.Substring(12, 5));
                    itemQty = itemQty * accuracyWeight;
                    if (itemQty <= 0)
                    {
                        rs.ErrMessage = "电子秤条码输入有误,请重新输入!";
                        return rs;
                    }
                    rs.Data = true;
                }
                else
                {
                    rs.Data = false;
                }
            }
            catch
            {
                // A non-digit slice makes Convert.ToDecimal throw, and a short input makes
                // Substring throw. Both end here with Data false and the message, and the ref
                // arguments may already have been changed.
                rs.ErrMessage = "电子秤条码输入有误,请重新输入!";
            }
            return rs;
        }

        /// <summary>
        /// 服务端API之UpdateBarScale
        /// </summary>
        /// <param name="barScaleItemData"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateBarScaleService(List<BarScaleItemData> barScaleItemData)
        {
            SQLResult<bool> mResult = new SQLResult<bool>();
            try
            {
                // The list is wrapped in a JSON object under the key BarScaleItemData and passed
                // to RequestService.SetApiRequst. The same object instance is posted afterwards,
                // so any change made to it there is included in the request body.
                JObject apiDataContent = new JObject() { { "BarScaleItemData", JArray.FromObject(barScaleItemData) } };
                RequestService.SetApiRequst(apiDataContent);
                JObject jsonData = apiDataContent;
                HttpResult result = SysHttpHelper.Post(SysConfig.API_UPDATEBARSCALE, jsonData.ToString(), true, false);
                // A transport error is returned as ErrMessage with Data left false. Otherwise
                // ToResponseCode decides the outcome from the body.
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    mResult.ErrMessage = result.ErrorMessage;
                    return mResult;
                }
                mResult = this.ToResponseCode(result);

            }
            catch (Exception ex)
            {
                // An exception is reported with this method's name in front of its message.
                // SaveData then replaces the text with its own fixed message.
                mResult.ErrMessage = "error from BarScaleProxy.UpdateBarScaleService():" + ex.Message;
                mResult.Data = false;
            }
            return mResult;
        }

        /// <summary>
        /// Parses the response body as a JSON object. Code "0" means success; any other code gives
        /// Data false, with the Message field as the error text. A body that is not a JSON object,
        /// or lacks the field being read, throws and is reported through ErrMessage.
        /// </summary>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            SQLResult<bool> resultItem = new SQLResult<bool>();

            try
            {
                // An error already recorded on the HttpResult takes priority, and the body is not
                // read.
                if (_result.Error != null)
                {
                    resultItem.ErrMessage = _result.Error.Message;
                    return resultItem;
                }

                JObject response = (JObject)JsonConvert.DeserializeObject(_result.Data);
                if (response["Code"].ToString().Equals("0"))
                {
                    resultItem.Data = true;
                }
                else
                {
                    resultItem.Data = false;
                    resultItem.ErrMessage = response["Message"].ToString();
                }

                return resultItem;

            }
            catch (Exception ex)
            {
                resultItem.ErrMessage = ex.Message;
            }
            return resultItem;
        }
        #endregion



    }

}
