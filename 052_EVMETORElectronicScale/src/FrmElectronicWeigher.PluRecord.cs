/*
 * Builds the text that describes one product for one electronic scale model, picked by the
 * barscale code, from a product DataRow. It first reads its settings through GetParmValue. For
 * product versions other than ESHOP5 and ESHOP4 it may then replace some of them with rows from
 * _sysData. Next it picks the product name and number and converts the price, and a switch builds
 * the record for the chosen model. Records can be fixed-width, comma-separated, tab-separated or
 * XML. Settings are read again on every call, and a few cases also read or write form members such
 * as isdownload, cb18barcode, match, pformat and pType.
 */
using System;
using System.Data;
using System.Text;

namespace EVMETOR.ElectronicScale
{
    #region frmElectronicWeigher
    public partial class FrmElectronicWeigher : FrmBasic
    {
        /// <summary>
        /// 构造存放在电子秤上的数据文件
        /// </summary>
        /// <param name="row">系统商品数据行</param>
        /// <param name="barscale">电子秤型号</param>
        /// <returns>按照相应电子秤数据格式构造的商品显示数据</returns>
        private string writeToLocal(DataRow row, string barscale)
        {
            // These locals are set by the settings block below before the switch uses them. Some
            // cases change plufreshno, item_name or item_no again, and those changes last only for
            // this call.
            string item_name;
            string item_no;
            decimal sale_price;
            string plufreshno;
            bool portName;
            bool blUsePLUNo;
            bool plu_add_freshno;
            bool blUseNameShort;
            bool plu_id_format;
            string sPluLbFormatId;

            #region 商品信息配置
            // weightUnit here and weightunit further down read the same bs_weight_unit key. Cases
            // H and N test weightUnit, while cases 1/X and V/Z test weightunit, and all of them
            // compare against "7".
            string weightUnit = this.GetParmValue("app_env", "bs_weight_unit", string.Empty);
            // plufreshno, blUsePLUNo and plu_id_format start from app_env settings, and the block
            // below may replace them. bs_plu and pos_plu_id_format count as on only when the value
            // is exactly "1".
            plufreshno = this.GetParmValue("app_env", "pos_plu_freshno", "22");
            blUsePLUNo = this.GetParmValue("app_env", "bs_plu", "0").Equals("1");
            plu_id_format = this.GetParmValue("app_env", "pos_plu_id_format", "0").Equals("1");

            // For any product version except ESHOP5 and ESHOP4, rows in _sysData take priority
            // over the app_env values just read. Each lookup is skipped when _sysData is null, so
            // the app_env value stays.
            if (GParam.CurrProductVer != ProductVer.ESHOP5 &&
                GParam.CurrProductVer != ProductVer.ESHOP4)
            {
                // rows is shared by all three lookups. When _sysData is null it stays null and
                // none of the overrides run.
                DataRow[] rows = null;
                if (this._sysData != null)
                    rows = this._sysData.Select("sys_var_id='pos_plu_freshno'");
                if (rows != null && rows.Length > 0)
                {
                    // If several system rows share the same sys_var_id, only the first one is
                    // used.
                    plufreshno = rows[0]["sys_var_value"].ToString().Trim();
                }

                if (this._sysData != null)
                    rows = this._sysData.Select("sys_var_id='bs_plu'");
                if (rows != null && rows.Length > 0)
                {
                    // The override counts as on only for the exact text "1"; any other stored
                    // value turns the setting off, even if app_env had turned it on.
                    blUsePLUNo = rows[0]["sys_var_value"].ToString().Equals("1");
                }

                if (this._sysData != null)
                    rows = this._sysData.Select("sys_var_id='pos_plu_id_format'");
                // This override needs a value of at least two characters and uses only its first
                // character as the flag. "10" turns it on, while "1" alone or "01" leave the
                // app_env value in place. This branch can only turn the flag on, never off.
                if (rows != null && rows.Length > 0
                    && !string.IsNullOrEmpty(rows[0]["sys_var_value"].ToString())
                    && rows[0]["sys_var_value"].ToString().Length >= 2
                    && rows[0]["sys_var_value"].ToString().Substring(0, 1).Equals("1"))
                {
                    plu_id_format = true;
                }
            }

            // When bs_itemname is "1", the name comes from the item_name column; otherwise it
            // comes from item_subname. Many cases print this chosen name, but some read item_name
            // or item_subname from the row directly.
            blUseNameShort = this.GetParmValue("app_env", "bs_itemname", "1").Equals("1");

            if (blUseNameShort == true)//使用简称
            {
                item_name = row["item_name"].ToString().Trim();
            }
            else
            {
                item_name = row["item_subname"].ToString().Trim();
            }

            // With bs_plu on, the number sent as the scale key is the item_no column; otherwise it
            // is the id column. Cases E, T and V/Z later overwrite item_no with a value of their
            // own.
            if (blUsePLUNo == true)//使用电子秤序号
            {
                item_no = row["item_no"].ToString().Trim();
            }
            else
            {
                item_no = row["id"].ToString().Trim();
            }

            // Convert.ToDecimal throws on an empty or non-numeric sale_price, so every product
            // needs a numeric price before any case runs. Some cases take the raw column again
            // instead of this value.
            sale_price = Convert.ToDecimal(row["sale_price"].ToString());//电子秤使用商品的零售价
            #endregion

            // sPluLbFormatId and pos_plu_LbFormatId_p7 read the same pos_plu_LbFormatId key. Case
            // BL uses the first and case H the second.
            sPluLbFormatId = this.GetParmValue("app_env", "pos_plu_LbFormatId", "1");
            #region 格式参数配置
            // portName holds the Th_txtformat flag, which chooses the comma layout in case 7.
            // plu_add_freshno decides whether case 8 puts the freshness code in front of the
            // barcode field.
            portName = this.GetParmValue("app_env", "Th_txtformat", "0").Equals("1");
            plu_add_freshno = this.GetParmValue("app_env", "plu_add_freshno", "0").Equals("1");
            string pos_plu_LbFormatId_p7 = this.GetParmValue("app_env", "pos_plu_LbFormatId", "1");
            #endregion
            #region 各种变量定义
            // record starts empty, so a barscale code that matches no case returns an empty
            // string.
            string record = "";
            string weightunit = GetParmValue("app_env", "bs_weight_unit", "");
            string goodsString;
            string str;
            string iFormat;
            string weighting = "0";
            decimal packetage_standard = 0;
            int pos = 0;
            long temp;
            int i;
            StringBuilder builder;
            StringBuilder sbBuf;
            string s0, s1, s2, s3, s4, s5, s7;
            decimal clientp;
            double dPrice;
            string temp1;
            int iValue;
            float fValue;
            string pdate;
            #endregion
            // Each case builds the record for one scale model code. The field order, separators
            // and widths must match what that model reads, and a change inside a case affects only
            // that model's output.
            switch (barscale)
            {
                case "1":
                case "X":
                    #region
                    record = "";
                    // Fixed-width layout: each value goes through SpaceN with a width given twice,
                    // and SpaceN(1) is added after it as the gap between fields.
                    record = record + this.SpaceN(4, 4, row["flow"].ToString()) + this.SpaceN(1);
                    record = record + this.SpaceN(36, 36, item_name) + this.SpaceN(1);
                    record = record + this.SpaceN(6, 6, item_no) + this.SpaceN(1);
                    record = record + this.SpaceN(10, 10, row["item_no"].ToString().Trim()) + this.SpaceN(1);
                    // Barcode type "07" is passed with 1 as the second width argument; every other
                    // type uses 2 for both arguments.
                    if (row["bartype"].ToString() == "07")//条码类型
                    {
                        record = record + this.SpaceN(2, 1, row["bartype"].ToString()) + this.SpaceN(1);
                    }
                    else
                    {
                        record = record + this.SpaceN(2, 2, row["bartype"].ToString()) + this.SpaceN(1);
                    }

                    // The price is formatted with two decimals and padded in front. The code then
                    // takes the six characters ending at the units digit and the two cents digits
                    // after the point, with no point between them. So 12.50 ends in "1250".
                    str = this.SpaceN(8) + sale_price.ToString("0.00");
                    pos = str.IndexOf(".");
                    record = record + str.Substring(pos - 6, 6) + str.Substring(pos + 1, 2) + this.SpaceN(1);
                    // The unit code combines counting or weighing with the weight unit. Counted
                    // goods get "9" when weightunit is "7" and "A" otherwise; weighed goods get
                    // "7" or "4" the same way.
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        if (weightunit == "7")
                        {
                            record = record + "9" + this.SpaceN(1);
                        }
                        else
                        {
                            record = record + "A" + this.SpaceN(1);
                        }
                    }
                    else
                    {
                        if (weightunit == "7")
                        {
                            record = record + "7" + this.SpaceN(1);
                        }
                        else
                        {
                            record = record + "4" + this.SpaceN(1);
                        }
                    }
                    record += this.SpaceN(2, 2, row["partno"].ToString().Trim()) + this.SpaceN(1);
                    // An empty tare becomes 0. Any other text must parse as a decimal, or
                    // Convert.ToDecimal throws.
                    if (string.IsNullOrEmpty(row["tare"].ToString()))
                    {
                        packetage_standard = 0;
                    }
                    else
                    {
                        packetage_standard = Convert.ToDecimal(row["tare"].ToString());
                    }

                    // The tare is formatted with three decimals, and only the last six characters
                    // of the padded text are kept. For example, 0.05 becomes "0.050" with one
                    // padding character in front.
                    str = this.SpaceN(6) + packetage_standard.ToString("0.000");
                    record += str.Substring(str.Length - 6, 6) + this.SpaceN(1);  //皮重
                    record += this.SpaceN(3, 3, row["usedate"].ToString()) + this.SpaceN(1); //保质期
                    // Counted goods always send package type 0; weighed goods send the row's
                    // packtype.
                    if (row["weighing"].ToString() == "计数")  //计重计数
                    {
                        record = record + "0" + this.SpaceN(1);  //包装类型
                    }
                    else
                    {
                        record = record + this.SpaceN(1, 1, row["packtype"].ToString()) + this.SpaceN(1);
                    }
                    // Package weight follows the tare rules: empty becomes 0, and other text must
                    // parse as a decimal and is cut to six characters with three decimals.
                    if (string.IsNullOrEmpty(row["packweight"].ToString()))
                        packetage_standard = 0;
                    else
                        packetage_standard = Convert.ToDecimal(row["packweight"].ToString());
                    str = this.SpaceN(6) + packetage_standard.ToString("0.000");
                    record += str.Substring(str.Length - 6, 6) + this.SpaceN(1);   //包装重量
                    record += this.SpaceN(2, 2, row["packerror"].ToString()) + this.SpaceN(1);   //包装误差
                    // The last fields copy other1, other2, account, other3 and other4 from the
                    // row, changed only by the width passed to SpaceN.
                    record += this.SpaceN(3, 3, row["other1"].ToString()) + this.SpaceN(1);
                    record += this.SpaceN(3, 3, row["other2"].ToString()) + this.SpaceN(1);
                    record += this.SpaceN(10, 10, row["account"].ToString()) + this.SpaceN(1);
                    record += this.SpaceN(3, 3, row["other3"].ToString()) + this.SpaceN(1);
                    record += this.SpaceN(3, 3, row["other4"].ToString()) + this.SpaceN(1);
                    #endregion
                    break;
                case "2":
                    #region
                    record = "";
                    // The scale key is the number padded with zeros and cut to its last six
                    // characters. "123" gives "000123", and "1234567" gives "234567".
                    goodsString = ("000000" + item_no.ToString());
                    record = record + goodsString.Substring(goodsString.Length - 6, 6);//商品代码
                    // In this layout weighed goods are "0" and anything else, counted or blank, is
                    // "1".
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        weighting = "0";
                    }
                    else
                    {
                        weighting = "1";
                    }
                    record = record + weighting;
                    // The price is six digits with no point. 12.5 formats as "0012.50", and the
                    // first four characters plus the two after the point give "001250". A price
                    // below 10000 always gives exactly six digits here.
                    str = sale_price.ToString("0000.00");
                    record += str.Substring(0, 4) + str.Substring(5, 2);
                    // The department number is padded with zeros to at least two characters, and
                    // the last two are kept: "3" gives "03".
                    goodsString = "00" + row["partno"].ToString().Trim();
                    record = record + goodsString.Substring(goodsString.Length - 2, 2);
                    // The barcode field is the freshness code followed by item_no, padded on the
                    // right with zeros and cut to 13 characters. Freshness "22" and item_no
                    // "12345" give "2212345000000". The two values together must be at least three
                    // characters long, or Substring(0, 13) throws.
                    goodsString = plufreshno.Trim() + row["item_no"].ToString().Trim() + "0000000000";
                    record = record + goodsString.Substring(0, 13);
                    // Shelf life is padded with zeros and cut to its last three digits: "7" gives
                    // "007".
                    goodsString = "000" + row["usedate"].ToString().Trim();
                    record = record + goodsString.Substring(goodsString.Length - 3, 3);
                    // The name ends the record with no separator and no width limit.
                    record = record + item_name.ToString();
                    #endregion
                    break;
                case "3":
                    #region
                    record = "";
                    // Comma-separated layout. Here counted goods are "1" and anything else is "0".
                    record = record + item_no + ",";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        weighting = "1";
                    }
                    else
                    {
                        weighting = "0";
                    }
                    record = record + weighting + ",";
                    // other2 and then other1 are written in that order, and each is replaced by
                    // "0" when empty.
                    iFormat = row["other2"].ToString();
                    if (string.IsNullOrEmpty(iFormat))
                        iFormat = "0";
                    record = record + iFormat + ",";
                    iFormat = row["other1"].ToString();
                    if (string.IsNullOrEmpty(iFormat))
                        iFormat = "0";
                    record = record + iFormat + ",";
                    record = record + plufreshno.Trim() + ",";
                    record = record + row["tare"].ToString() + ","; //皮重
                    record = record + row["usedate"].ToString() + ",";
                    // The price is written in quotes as six digits with no point, so 12.50 gives
                    // "001250". item_no is then written twice in quotes, followed by a fixed 2 and
                    // the quoted name.
                    str = sale_price.ToString("0000.00");
                    record += "\"" + str.Substring(0, 4) + str.Substring(5, 2) + "\",";
                    record += "\"" + row["item_no"].ToString() + "\",";
                    record += "\"" + row["item_no"].ToString() + "\",";
                    record += "2,";
                    record += "\"" + item_name + "\"";
                    #endregion
                    break;
                case "4":
                    #region
                    record = "";
                    // Comma layout: the number, item_no, then fixed zeros around the price in
                    // plain "0.00" form and the shelf life. Weighed goods are "0" and others "1".
                    // This case takes item_name straight from the row and ends with a comma.
                    record = record + item_no + ",";
                    record = record + row["item_no"].ToString().Trim() + ",0,";
                    str = sale_price.ToString("0.00");
                    record += str + ",0,0,0," + row["usedate"].ToString().Trim() + ",0,0,";
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        weighting = "0";
                    }
                    else
                    {
                        weighting = "1";
                    }
                    record += weighting + ",";
                    record += "0,1,";
                    record = record + row["item_name"].ToString() + ",";
                    #endregion
                    break;
                case "5":
                    #region
                    record = "";
                    record += item_no;
                    record = record + "," + item_name;
                    // The price is padded to seven characters. The part before the point is
                    // trimmed and the cents are added without a point: 12.50 becomes "  12.50",
                    // then "12" plus "50" gives "1250".
                    str = sale_price.ToString("0.00").PadLeft(7);
                    record = record + "," + str.Substring(0, 4).Trim() + str.Substring(5, 2);
                    // In this layout weighed goods are "1" and all others "0", the opposite of
                    // several other cases.
                    if (row["weighing"].ToString() == "计重")   //计重计数
                    {
                        weighting = "1";
                    }
                    else
                    {
                        weighting = "0";
                    }
                    record += "," + weighting;
                    record = record + "," + row["item_no"].ToString();
                    // A fixed 15 follows item_no. Then come the department number, padded to its
                    // last two digits, and the raw shelf life.
                    record += ",15";
                    goodsString = "00" + row["partno"].ToString();
                    record = record + "," + goodsString.Substring(goodsString.Length - 2, 2);
                    record = record + "," + row["usedate"].ToString();
                    #endregion
                    break;

                case "6":
                    #region
                    record = "";
                    // Tab-separated layout. The unit fields are always the literal 散称 and kg,
                    // whatever the weighing column says. An empty shelf life becomes "0", and the
                    // record ends with a tab.
                    record = record + row["item_no"].ToString().Trim() + "\t";
                    record = record + row["partno"].ToString().Trim() + "\t";
                    record = record + item_name.Trim() + "\t";
                    record += "散称\t";
                    record += "kg\t";
                    record = record + sale_price.ToString("0.00") + "\t";
                    goodsString = row["usedate"].ToString();
                    if (string.IsNullOrEmpty(goodsString))
                        goodsString = "0";
                    record = record + goodsString + "\t";
                    #endregion
                    break;
                case "7":  //不需要导为文件，直接打开键盘下载，通过打印机方式下载
                    #region
                    // isdownload chooses the space-separated layout used for direct download.
                    // Otherwise portName, the Th_txtformat flag, chooses between the comma layout
                    // and the older space layout.
                    if (this.isdownload)
                    {
                        record = "";
                        record = record + row["item_no"].ToString().Trim() + " ";
                        record = record + row["item_no"].ToString().Trim() + " ";
                        // The short name is passed through SpaceN with width 24 and then trimmed,
                        // so spaces at its end are not sent.
                        record = record + this.SpaceN(24, 24, row["item_subname"].ToString()).Trim() + " ";
                        // The price is sent in cents with no decimals: 12.50 becomes "1250".
                        record = record + (sale_price * 100).ToString("#####0").Trim() + " ";
                        record += "0 4 ";
                        pdate = row["usedate"].ToString().Trim();
                        temp = 0;
                        // A numeric shelf life is written as at least two digits followed by "00",
                        // so 3 gives "0300" and 15 gives "1500". Text that is not a number gives
                        // "0000".
                        if (long.TryParse(pdate, out temp))
                        {
                            record = record + temp.ToString("00").Trim() + "00";
                        }
                        else
                        {
                            record += "0000";
                        }
                        if (row["weighing"].ToString().Trim() == "计重")//计重计数
                        {
                            weighting = "0";
                        }
                        else
                        {
                            weighting = "1";
                        }
                        record = record + " " + weighting + " ";

                        pdate = row["tare"].ToString();
                        // A tare that is empty, only spaces or exactly "0.0000" is sent as "0".
                        // Any other tare text is sent unchanged.
                        if (pdate == null || pdate.Trim().Length == 0 || pdate == "0.0000")
                        {
                            pdate = "0";
                        }
                        record = record + pdate + " ";
                        record = record + row["partno"].ToString().Trim() + " 0 0 0 0 ";
                        // An empty en_dis value is sent as "0".
                        pdate = row["en_dis"].ToString().Trim();
                        pdate = pdate.Length == 0 ? "0" : pdate;
                        record += pdate;
                    }
                    else
                    {
                        record = "";
                        //新格式
                        if (portName)
                        {
                            // Comma layout. item_no is cut to its first 12 characters, and the
                            // department number is then put in front before the whole field is
                            // passed to SpaceN with width 12.
                            record = record + this.SpaceN(6, 6, item_no) + ",";
                            goodsString = row["item_no"].ToString().Trim();
                            if (goodsString.Length > 12)
                            {
                                goodsString = goodsString.Substring(0, 12);
                            }
                            goodsString = row["partno"].ToString().Trim() + goodsString;
                            record = record + this.SpaceN(12, 12, goodsString) + ",";
                            record = record + this.SpaceN(24, 24, row["item_subname"].ToString().Trim()) + ",";
                            str = sale_price.ToString("0.00").Trim();
                            // Price text longer than seven characters keeps only its last seven;
                            // 12.50 stays "12.50".
                            if (str.Length > 7)
                                str = str.Substring(str.Length - 7, 7);
                            record = record + this.SpaceN(7, 7, str) + ",";
                            record += "4,";
                            record = record + this.SpaceN(4, 4, row["usedate"].ToString().Trim()) + ",";
                            if (row["weighing"].ToString().Trim() == "计重")//计重计数
                            {
                                weighting = "0";
                            }
                            else
                            {
                                weighting = "1";
                            }
                            record = record + weighting + ",";
                            record = record + this.SpaceN(4, 4, "0") + ",";
                            record += this.SpaceN(4, 4, row["tare"].ToString().Trim()) + ",";
                            record += this.SpaceN(4, 4, row["partno"].ToString().Trim()) + ",";
                            // This break leaves the switch itself, so the older layout below runs
                            // only when portName is false.
                            record += "   0,  0,0,    0,0";
                            break;
                        }
                        //旧格式
                        str = (sale_price * 100).ToString("#####0");
                        record = record + this.SpaceN(6, 6, item_no) + this.SpaceN(1);
                        record = record + row["item_no"].ToString().Trim() + this.SpaceN(1);
                        record = record + this.SpaceN(24, 24, row["item_subname"].ToString()).Trim() + this.SpaceN(1);
                        record = record + str + this.SpaceN(1);
                        record += "0 4 ";
                        if (row["weighing"].ToString().Trim() == "计重")//计重计数
                        {
                            weighting = "0";
                        }
                        else
                        {
                            weighting = "1";
                        }
                        record = record + row["usedate"].ToString().Trim() + this.SpaceN(1) +
                                 weighting + this.SpaceN(1);
                        record = record + row["tare"].ToString().Trim() + this.SpaceN(1);
                        record = record + row["partno"].ToString().Trim() + " 0 0 0 0 ";
                        record += "0";
                    }
                    #endregion
                    break;

                case "8":
                    #region
                    record = "";
                    // Weighed goods are "1" here. With plu_add_freshno on, the barcode field is
                    // the freshness code plus item_no, so "22" and "12345" give "2212345". The
                    // freshness code is also added as the last field whether or not the flag is
                    // on.
                    record = record + item_no + ",";
                    record = record + item_name + ",";
                    str = sale_price.ToString("0.00");
                    record = record + str + ",";
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        weighting = "1";
                    }
                    else
                    {
                        weighting = "0";
                    }
                    record = record + weighting + ",";
                    if (plu_add_freshno)
                        record = record + plufreshno.Trim() + row["item_no"].ToString().Trim() + ",";
                    else
                        record = record + row["item_no"].ToString().Trim() + ",";
                    record = record + row["usedate"].ToString().Trim() + ",";
                    record += plufreshno.Trim();
                    #endregion
                    break;
                case "9":
                    #region
                    record = "";
                    // flow is padded with zeros and cut to its last four characters: "5" gives
                    // "0005".
                    goodsString = "0000" + row["flow"].ToString().Trim();
                    record += goodsString.Substring(goodsString.Length - 4, 4);
                    goodsString = row["item_no"].ToString().Trim();
                    // An item_no shorter than six characters is padded on the left with zeros. A
                    // longer one keeps its first six characters, not its last six.
                    if (goodsString.Length < 6)
                    {
                        record += goodsString.PadLeft(6, '0');
                    }
                    else
                        record += goodsString.Substring(0, 6);
                    // The price in cents is made an integer, padded with zeros and cut to five
                    // digits: 12.50 gives "1250", then "01250".
                    str = (sale_price * 100).ToString("#####0");
                    goodsString = "00000";
                    int temp1Int = System.Convert.ToInt32(str);
                    str = goodsString + temp1Int;
                    record += str.Substring(str.Length - 5, 5);
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        weighting = "0";
                    }
                    else
                    {
                        weighting = "1";
                    }
                    record += weighting;
                    goodsString = "000" + row["usedate"].ToString();
                    record += goodsString.Substring(goodsString.Length - 3, 3);
                    // The freshness code is trimmed and padded to two characters, so "2" becomes
                    // "02". The padded value stays in plufreshno for the rest of this call.
                    plufreshno = plufreshno.Trim();
                    if (plufreshno.Length == 1)
                        plufreshno = '0' + plufreshno;
                    record = record + plufreshno;  //保鲜期字母
                    // The raw tare text is padded with zeros and cut to its last five characters.
                    // A "0" digit follows it.
                    goodsString = "00000" + row["tare"].ToString();
                    record += goodsString.Substring(goodsString.Length - 5, 5);
                    record += "0";
                    // The name goes between the markers "A" and "B". "A", the name and 18 spaces
                    // are cut to 18 characters and trimmed, so at most 17 name characters are
                    // sent.
                    item_name = "A" + item_name + this.SpaceN(18);
                    record += item_name.Substring(0, 18).Trim();
                    record += "B";
                    #endregion
                    break;
                case "10":
                    #region
                    record = "";
                    // Tab layout that starts with "PLU", then item_no twice and an empty field.
                    // The name is read from item_name in the row, and the type is 1 for anything
                    // not counted and 2 for counted goods.
                    record = record + "PLU";
                    record = record + "\t";
                    record = record + row["item_no"].ToString().Trim();
                    record = record + "\t";
                    record = record + row["item_no"].ToString().Trim();
                    record = record + "\t";
                    record = record + "";
                    record = record + "\t";
                    record = record + row["item_name"].ToString().Trim();
                    record = record + "\t";
                    record = record + sale_price.ToString("0.00");
                    record = record + "\t";
                    temp1 = "1";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        temp1 = "2";
                    }
                    record = record + temp1;
                    record = record + "\t";
                    record = record + "0";
                    record = record + "\t";
                    record = record + "0";
                    record = record + "\t";
                    // The id is sent with a comma between each of its characters: "123" becomes
                    // "1,2,3". Every record in this case ends with "\r\n", whether or not id is
                    // empty.
                    if (!string.IsNullOrEmpty(row["id"].ToString().Trim()))//品号不为空
                    {
                        temp1 = row["id"].ToString().Trim();
                        builder = new StringBuilder();
                        for (i = 0; i < temp1.Length; i++)
                        {
                            builder.Append(temp1[i] + ",");
                        }
                        goodsString = builder.ToString().TrimEnd(
                            new char[] { ','});
                        record = record + goodsString;
                        record += "\r\n";
                    }
                    else
                    {
                        record = record + "";
                        record += "\r\n";
                    }
                    #endregion
                    break;
                case "11":
                    #region
                    record = "";
                    // The leading fields are the same as case 10, followed by 1, the shelf life
                    // read through SIString.TryStr, and a fixed "0,0". No line break is added.
                    record = record + "PLU";
                    record = record + "\t";
                    record = record + row["item_no"].ToString().Trim();
                    record = record + "\t";
                    record = record + row["item_no"].ToString().Trim();
                    record = record + "\t";
                    record = record + "";
                    record = record + "\t";
                    record = record + row["item_name"].ToString().Trim();
                    record = record + "\t";
                    record = record + sale_price.ToString("0.00");
                    record = record + "\t";
                    temp1 = "1";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        temp1 = "2";
                    }
                    record = record + temp1;
                    record = record + "\t";
                    record = record + "1";
                    record = record + "\t";
                    record = record + SIString.TryStr(row["usedate"]).Trim();
                    record = record + "\t";
                    record = record + "0,0";
                    #endregion
                    break;
                case "A":
                    #region
                    record = "";
                    // Comma layout. Weighed goods are "0" and all others "1".
                    record = record + item_no + ",";
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        weighting = "0";
                    }
                    else
                    {
                        weighting = "1";
                    }
                    record = record + weighting + ",";
                    // The price in cents is formatted with decimals and then cut at the point:
                    // 12.5 gives "1250.00", then "1250".
                    str = (sale_price * 100).ToString("0.00");
                    pos = str.IndexOf(".");
                    if (pos > 0)
                    {
                        str = str.Substring(0, pos);
                    }
                    record = record + str + ",";
                    // Tare and package weight are sent as raw trimmed text, followed by fixed
                    // values and the shelf life. item_no appears twice, around the freshness code,
                    // and the name comes last.
                    record = record + row["tare"].ToString().Trim() + ",";
                    record = record + row["packweight"].ToString().Trim() + ",";
                    record += "1,";
                    record = record + row["usedate"].ToString().Trim() + ",";
                    record += "11,";
                    record = record + row["item_no"].ToString().Trim() + ",";
                    record += "1,";
                    record += "4,";
                    record = record + plufreshno.Trim() + ",";
                    record = record + row["item_no"].ToString().Trim() + ",";
                    record += "15000,";
                    record += "1,";
                    record += "0,";
                    record += "0,";
                    record += item_name.Trim();
                    #endregion
                    break;
                case "B":
                    #region
                    // The key is item_no when bs_plu is on; otherwise it is the flow column, not
                    // id.
                    if (blUsePLUNo == true)
                    {
                        record = row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        record = row["flow"].ToString().Trim() + ",";
                    }
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record += "1,";
                    }
                    else
                    {
                        record += "0,";
                    }
                    // The price is converted again from the raw column and sent in cents with no
                    // decimals. "###0" turns 12.5 into "1250" and a zero price into "0".
                    clientp = Convert.ToDecimal(row["sale_price"].ToString());
                    record = record + (clientp * 100).ToString("###0") + ",";
                    record = record + row["tare"].ToString().Trim() + ",";
                    record = record + row["packweight"].ToString().Trim() + ",";
                    record += "1,";
                    // Besides the row values, this layout uses fixed field values such as 180 and
                    // 4, and ends with the name with no separator after it.
                    record += "180,";
                    record += "0,";
                    record = record + row["item_no"].ToString().Trim() + ",";
                    record += "0,";
                    record += "4,";
                    record = record + plufreshno.Trim() + ",";
                    record = record + row["item_no"].ToString().Trim() + ",";
                    record += "0,";
                    record += "1,";
                    record += "0,";
                    record += "0,";
                    record += item_name;
                    #endregion
                    break;
                case "BL":
                    #region
                    record = "";
                    // Tab layout. The number is padded and cut to exactly six characters. item_no
                    // is cut to 16 characters and trimmed.
                    record = record + item_no.PadRight(6).Substring(0, 6) + "\t";
                    record = record + row["item_no"].ToString().PadRight(16).Substring(0, 16).Trim() + "\t";
                    record = record + row["partno"].ToString().Trim() + "\t";
                    record = record + item_name + "\t";
                    record = record + sale_price.ToString("0.00") + "\t"; //售价
                    pos = 0;
                    // A barcode type that does not parse as an integer is sent as 0.
                    if (!int.TryParse(row["bartype"].ToString().Trim(), out pos))
                    {
                        pos = 0;
                    }
                    record = record + pos + "\t"; //条码格式
                    goodsString = row["usedate"].ToString().Trim();
                    // Shelf life is padded with zeros to three characters, and longer values keep
                    // their last three. "7" gives "007" and "1234" gives "234".
                    record += goodsString.PadLeft(3, '0').Substring(goodsString.Length > 3 ? goodsString.Length - 3 : 0) + "\t";
                    // The label format comes from the pos_plu_LbFormatId setting. The record ends
                    // with the raw tare and a tab.
                    record = record + sPluLbFormatId + "\t";  //标签格式
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record += "1\t";
                    }
                    else
                    {
                        record += "0\t";
                    }
                    record = record + row["tare"].ToString().Trim() + "\t"; //皮重
                    #endregion
                    break;
                case "C":
                case "L":
                    #region
                    // The key is item_no when bs_plu is on; otherwise it is flow. A comma follows
                    // the key, and every later field ends with a tab.
                    if (blUsePLUNo == true)//使用序号不使用条码
                    {
                        record = row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        record = row["flow"].ToString().Trim() + ",";
                    }
                    // The department number is written three ways: its first character, the full
                    // value, and its first three characters. The name between them is cut to 18
                    // characters.
                    record = record + row["partno"].ToString().Trim().PadLeft(1).Substring(0, 1).Trim() + "\t";
                    record = record + row["partno"].ToString().Trim() + "\t";
                    record = record + item_name.PadRight(18).Substring(0, 18).Trim() + "\t";//商品名称
                    record = record + row["partno"].ToString().PadRight(3).Substring(0, 3).Trim() + "\t";
                    record = record + sale_price.ToString("0.00") + "\t";//售价
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record = record + "1" + "\t";
                    }
                    else
                    {
                        record = record + "0" + "\t";
                    }
                    record = record + "\t";
                    record = record + "0" + "\t";
                    record = record + row["usedate"].ToString().Trim() + "\t";//使用天数
                    record = record + "0" + "\t";
                    record = record + "0" + "\t";
                    // other3, other4 and other5 are each cut to 18 characters and trimmed, and an
                    // empty result is sent as "*".
                    goodsString = row["other3"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (goodsString.Length == 0)
                    {
                        goodsString = "*";
                    }
                    record = record + goodsString + "\t";
                    goodsString = row["other4"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (goodsString.Length == 0)
                    {
                        goodsString = "*";
                    }
                    record = record + goodsString + "\t";
                    goodsString = row["other5"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (goodsString.Length == 0)
                    {
                        goodsString = "*";
                    }
                    record = record + goodsString + "\t";
                    record = record + "1" + "\t";
                    record = record + "*" + "\t";
                    record = record + row["item_no"].ToString().Trim() + "\t";
                    #endregion
                    break;
                case "D":
                    #region
                    record = "";
                    // The number is padded with zeros and cut to its last four characters: "12"
                    // gives "0012" and "123456" gives "3456".
                    record = record + item_no.PadLeft(4, '0').Substring(item_no.Length > 4 ? item_no.Length - 4 : 0);
                    goodsString = row["item_no"].ToString().Trim();
                    // item_no is handled the same way with six digits: "123" gives "000123".
                    record = record + goodsString.PadLeft(6, '0').Substring(goodsString.Length > 6 ? goodsString.Length - 6 : 0);
                    // The price is formatted with two decimals and padded to seven with zeros, so
                    // 12.5 becomes "0012.50" with the point at index 4. The else branch takes the
                    // three digits before the point and the two cents, "012" and "50", giving
                    // "01250".
                    str = sale_price.ToString("0.00").PadLeft(7, '0');
                    pos = str.IndexOf(".");
                    if (str.Length <= (pos + 1))
                    {
                        record = record + str.Substring(pos - 4, 4) + str.Substring(pos + 1);
                    }
                    else
                    {
                        record = record + str.Substring(pos - 3, 3) + str.Substring(pos + 1, 2);
                    }

                    // In this layout counted goods are "0" and all others "1", the opposite of
                    // most cases.
                    if (row["weighing"].ToString() == "计数") record = record + "0";//计重计数
                    else record = record + "1";
                    goodsString = row["usedate"].ToString().Trim().PadLeft(3, '0');
                    record += goodsString.Substring(goodsString.Length - 3);
                    record += "0000";
                    record += "0";
                    // After the shelf life's last three digits and fixed zeros, the name is added
                    // and the record ends with "\r".
                    record = record + item_name + "\r";
                    #endregion
                    break;
                case "E":
                    #region
                    // The freshness code is padded to two characters, so "2" becomes "02", before
                    // it goes into the fixed-position record.
                    plufreshno = plufreshno.Trim();
                    if (plufreshno.Length == 1)
                        plufreshno = '0' + plufreshno;
                    record = "1P";
                    // This case always uses the id column as the number, whatever bs_plu says.
                    item_no = row["id"].ToString().Trim();
                    record = record + this.Right("0000" + item_no, 4);
                    record = record + "A";
                    goodsString = row["item_no"].ToString().Trim();
                    record = record + this.Right("0000000" + goodsString, 7);
                    // The price in cents, rounded to a whole number, is padded with zeros and
                    // passed to Right with width 6. Fixed zero blocks fill the unused positions
                    // around the shelf life, the freshness code and the tare.
                    str = (sale_price * 100).ToString("0");
                    record = record + this.Right("000000" + str, 6);
                    if (row["weighing"].ToString() == "计数") record = record + "1";
                    else record = record + "0";
                    record = record + "000000";
                    goodsString = row["usedate"].ToString().Trim();
                    record = record + this.Right("000" + goodsString, 3);
                    record = record + plufreshno;
                    record = record + "00";
                    record = record + "0000000000000";
                    // The tare is read through SIString.TryDec and formatted with no decimals
                    // before it is padded to width 5.
                    goodsString = SIString.TryDec(row["tare"]).ToString("0").Trim();
                    record = record + this.Right("00000" + goodsString, 5);
                    record = record + "0000000000000000000000000000";
                    // The name is cut to 16 characters and placed between "##" and "####".
                    if (item_name.Length > 16)
                    {
                        item_name = item_name.Substring(0, 16);
                    }
                    record = record + "##" + item_name;
                    record = record + "####";
                    #endregion
                    break;
                case "F":
                case "O":
                    #region
                    plufreshno = plufreshno.Trim();
                    if (plufreshno.Length == 1)
                        plufreshno = '0' + plufreshno;
                    // The number and item_no are padded with zeros and passed to Right with widths
                    // 4 and 6.
                    record = Right("0000" + item_no, 4);
                    goodsString = row["item_no"].ToString().Trim();
                    record = record + Right("000000" + goodsString, 6);
                    // The price in cents, with no decimals: 12.50 gives "1250", which is padded to
                    // "01250". When the text has more than five digits, the value matched by
                    // regPrice is used, cut to five characters. If nothing matches, the first five
                    // characters are used. match is a form member, so it keeps its last result
                    // after this call.
                    str = (sale_price * 100).ToString("0");
                    if (str.Length > 5)
                    {
                        match = regPrice.Match(str);
                        if (match != null && match.Success)
                        {
                            if (match.Value.Length > 5)
                            {
                                str = match.Value.Substring(0, 5);
                            }
                            else
                            {
                                str = match.Value;
                            }
                        }
                        else
                        {
                            str = str.Substring(0, 5);
                        }
                    }
                    record = record + str.PadLeft(5, '0').Substring(str.Length > 5 ? str.Length - 5 : 0);
                    if (row["weighing"].ToString() == "计数") record = record + "1";
                    else record = record + "0";
                    goodsString = row["usedate"].ToString().Trim();
                    // Shelf life keeps its last three digits, padded with zeros, followed by the
                    // two-character freshness code.
                    record = record + goodsString.PadLeft(3, '0').Substring(goodsString.Length > 3 ? goodsString.Length - 3 : 0);
                    record = record + plufreshno;//保鲜期字母
                    // The tare is converted to hundredths: 0.05 gives "5", padded to "00005".
                    // After a fixed "0", the name follows between "A" and "B".
                    goodsString = (SIString.TryDec(row["tare"]) * 100).ToString("0").Trim();
                    record = record + goodsString.PadLeft(5, '0').Substring(goodsString.Length > 5 ? goodsString.Length - 5 : 0);
                    record = record + "0";
                    record = record + ("A" + item_name).Trim();
                    record += "B";
                    #endregion
                    break;
                case "G":
                    #region
                    // Builds one XML block for the product, one element per line. A number longer
                    // than six characters keeps its last six.
                    sbBuf = new StringBuilder();
                    sbBuf.AppendLine("<PLU>");
                    if (item_no.Length > 6)
                    {
                        goodsString = item_no.Substring(item_no.Length - 6);
                    }
                    else
                    {
                        goodsString = item_no;
                    }
                    sbBuf.AppendLine(string.Format("<PLUID>{0}</PLUID>", goodsString));
                    sbBuf.AppendLine(string.Format("<Name>{0}</Name>", item_name));
                    sbBuf.AppendLine(string.Format("<Remark>{0}</Remark>", row["item_no"].ToString().Trim()));
                    // UnitID is 2 for counted goods and 3 for anything else.
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        str = "2";
                    }
                    else
                    {
                        str = "3";
                    }
                    sbBuf.AppendLine(string.Format("<UnitID>{0}</UnitID>", str));
                    // An empty tare is sent as "0".
                    s3 = row["tare"].ToString().Trim();
                    if (s3.Length == 0)
                    {
                        s3 = "0";
                    }
                    sbBuf.AppendLine(string.Format("<Tare>{0}</Tare>", s3)); //皮重
                    // The price uses the decimal's default ToString. Its decimals follow the
                    // stored value, and the decimal separator follows the current culture.
                    sbBuf.AppendLine(string.Format("<Price>{0}</Price>", sale_price));
                    sbBuf.AppendLine(string.Format("<PC_UD>{0}</PC_UD>", row["usedate"].ToString().Trim()));
                    // Package type, weight and error, the department number and shelf life are
                    // sent as raw trimmed text, and Text1 is always empty.
                    sbBuf.AppendLine(string.Format("<Packtype>{0}</Packtype>", row["packtype"].ToString().Trim()));
                    sbBuf.AppendLine(string.Format("<PackValue>{0}</PackValue>", row["packweight"].ToString().Trim()));
                    sbBuf.AppendLine(string.Format("<PackDeviation>{0}</PackDeviation>", row["packerror"].ToString().Trim()));
                    sbBuf.AppendLine(string.Format("<BarF1>{0}</BarF1>", row["partno"].ToString().Trim()));
                    sbBuf.AppendLine(string.Format("<Text1>{0}</Text1>", string.Empty));
                    sbBuf.AppendLine("</PLU>");
                    record = sbBuf.ToString();
                    #endregion
                    break;
                case "H":
                    #region
                    // The unit code defaults to KGM, becomes 500g when weightUnit is "7", and is
                    // always PCS for counted goods.
                    s7 = "KGM";
                    if (weightUnit == "7")
                    {
                        s7 = "500g";
                    }
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        s7 = "PCS";
                    }

                    sbBuf = new StringBuilder();
                    sbBuf.AppendLine("<Item>");
                    sbBuf.AppendLine(string.Format("<PLU>{0}</PLU>", item_no));
                    // A department of "全部" is sent as 0. Any other value must parse as an integer,
                    // or Convert.ToInt32 throws.
                    sbBuf.AppendLine(string.Format("<DepartmentID>{0}</DepartmentID>", row["partno"].ToString().Trim() == "全部" ? 0 : Convert.ToInt32(row["partno"].ToString().Trim())));
                    sbBuf.AppendLine("<AlternativeItemIDs>");
                    sbBuf.AppendLine(string.Format("<AlternativeItemID>{0}</AlternativeItemID>", row["item_no"].ToString().Trim()));
                    sbBuf.AppendLine("</AlternativeItemIDs>");
                    sbBuf.AppendLine("<Descriptions>");
                    // Both name elements take item_name and item_subname straight from the row,
                    // not the name chosen by bs_itemname.
                    sbBuf.AppendLine(string.Format("<Description ID=\"0\" Language=\"zho\" Type=\"ItemName\" Index=\"0\">{0}</Description>", row["item_name"].ToString().Trim()));
                    sbBuf.AppendLine(string.Format("<Description ID=\"1\" Language=\"zho\" Type=\"ItemShortName\" Index=\"0\">{0}</Description>", row["item_subname"].ToString().Trim()));
                    sbBuf.AppendLine("</Descriptions>");
                    sbBuf.AppendLine("<CategoryIDs>");
                    sbBuf.AppendLine(string.Format("<CategoryID>{0}</CategoryID>", "0"));
                    sbBuf.AppendLine("</CategoryIDs>");
                    // flow is sent as the item group, and tare, tax rule, category and barcode IDs
                    // are fixed values.
                    sbBuf.AppendLine(string.Format("<ItemGroupID>{0}</ItemGroupID>", row["flow"].ToString().Trim()));
                    sbBuf.AppendLine("<Tares><TareID>1</TareID></Tares>");
                    sbBuf.AppendLine("<ItemPrices>");
                    // The price element takes the raw sale_price text from the row, not the
                    // converted decimal.
                    sbBuf.AppendLine(string.Format("<ItemPrice Index=\"0\" UnitOfMeasureCode=\"" + s7 + "\" PriceOverrideFlag=\"true\" DiscountFlag=\"true\" Quantity=\"0\" Currency=\"CNY\">{0}</ItemPrice>", row["sale_price"].ToString().Trim()));
                    sbBuf.AppendLine("</ItemPrices>");
                    sbBuf.AppendLine("<Taxes><TaxRuleID>1</TaxRuleID></Taxes>");
                    sbBuf.AppendLine("<Dates>");
                    sbBuf.AppendLine("<DateOffset Type=\"BestBefore\" UnitOfOffset=\"day\" PrintFormat=\"MMDD\" PrintEnabled=\"true\">1</DateOffset>");//目前写死商品有效天数
                    // The sell-by offset in days comes from usedate. The other two date entries
                    // are fixed values.
                    sbBuf.AppendLine(string.Format("<DateOffset Type=\"SellBy\" UnitOfOffset=\"day\" PrintFormat=\"YYMMDD\" PrintEnabled=\"true\">{0}</DateOffset>", row["usedate"].ToString().Trim()));
                    sbBuf.AppendLine("<DateOffset Type=\"PackedDate\" UnitOfOffset=\"date\" PrintFormat=\"YYMMDD\" PrintEnabled=\"true\">2014-11-11</DateOffset>");
                    sbBuf.AppendLine("</Dates>");
                    sbBuf.AppendLine("<TraceabilityFlag>false</TraceabilityFlag>");
                    sbBuf.AppendLine("<LabelFormats>");
                    // The first label format comes from the pos_plu_LbFormatId setting, and the
                    // second is always 11.
                    sbBuf.AppendLine(string.Format("<LabelFormatID Index=\"0\">{0}</LabelFormatID>", pos_plu_LbFormatId_p7));//商品标签格式
                    sbBuf.AppendLine("<LabelFormatID Index=\"1\">11</LabelFormatID>");//小标签格式
                    sbBuf.AppendLine("</LabelFormats>");
                    sbBuf.AppendLine("<Barcodes>");
                    sbBuf.AppendLine("<BarcodeID>2</BarcodeID>");
                    sbBuf.AppendLine("</Barcodes>");
                    sbBuf.AppendLine("<FixedQuantity UnitOfMeasureCode=\"" + s7 + "\">10</FixedQuantity>");
                    sbBuf.AppendLine("</Item>");
                    record = sbBuf.ToString();
                    #endregion
                    break;
                case "I":
                    #region
                    record = "";
                    // The key is item_no when bs_plu is on and id otherwise; item_no follows as
                    // its own field.
                    if (blUsePLUNo == true)
                    {
                        record = row["item_no"].ToString().Trim() + ",";
                    }
                    else
                    {
                        record = row["id"].ToString().Trim() + ",";
                    }
                    record = record + row["item_no"].ToString().Trim() + ",0,";

                    // The price has two decimals with no padding: 12.5 gives "12.50".
                    str = sale_price.ToString("#####0.00");

                    record = record + str + ",0,0,0," + row["usedate"].ToString().Trim() + ",0,0,";

                    if (row["weighing"].ToString() == "计数")
                    {
                        record = record + "1,";
                    }
                    else
                    {
                        record = record + "0,";
                    }
                    // change_price and en_dis are sent as "0" when empty. The name is then written
                    // twice, followed by fixed flags, and the record ends with a comma.
                    s4 = row["change_price"].ToString().Trim();
                    s4 = s4.Length == 0 ? "0" : s4;
                    s5 = row["en_dis"].ToString().Trim();
                    s5 = s5.Length == 0 ? "0" : s5;
                    record = record + s4 + "," + s5 + ",";
                    record = record + item_name + "," + item_name + ",";
                    record = record + "0,0,0,0,1,0,0,0,0,";
                    #endregion
                    break;
                case "J":
                    #region
                    // Tab layout starting with "PLU". Weighed goods are 1 and anything else 2,
                    // followed by a fixed 1 and the shelf life.
                    record = "PLU\t";
                    record = record + item_no + "\t";
                    record = record + row["item_no"].ToString().Trim() + "\t";
                    record = record + "\t";
                    record = record + item_name.Trim() + "\t";
                    record = record + sale_price.ToString("0.00") + "\t";
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        weighting = "1";
                    }
                    else
                    {
                        weighting = "2";
                    }
                    record = record + weighting + "\t";
                    record = record + "1" + "\t";
                    record += row["usedate"].ToString().Trim();
                    #endregion
                    break;
                case "K":
                    #region
                    record = "";
                    record = record + row["item_no"].ToString().Trim() + ",";
                    // An empty id leaves an empty field between the commas.
                    s0 = row["id"].ToString();
                    if (s0.Trim().Length == 0)
                    {
                        record += ",";
                    }
                    else
                    {
                        record = record + s0.Trim() + ",";
                    }
                    dPrice = 0;
                    dPrice = Convert.ToDouble(row["sale_price"]);
                    record = record + dPrice.ToString("0.00").Trim() + ",";
                    record = record + row["item_name"].ToString().Trim() + ",";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record += "1,";
                    }
                    else
                    {
                        record += "0,";
                    }
                    record = record + row["partno"].ToString().Trim() + ",";
                    record = record + row["usedate"].ToString().Trim() + ",";
                    // A change_price of exactly "0" gives "1", and any other value, including
                    // empty, gives "0". The record ends with item_no, a 0 and the fixed text 计重商品.
                    if (row["change_price"].ToString().Trim() == "0")
                    {
                        record += "1,";
                    }
                    else
                    {
                        record += "0,";
                    }
                    record = record + row["item_no"].ToString().Trim() + ",";
                    record += "0,";
                    record += "计重商品";
                    #endregion
                    break;
                case "M":
                    #region
                    record = "";
                    s0 = row["item_no"].ToString().Trim();
                    // An empty item_no makes this case return an empty string at once, so no
                    // record is produced for that product.
                    if (s0.Length == 0) return "";
                    // item_no is followed straight by the name, with no separator between them;
                    // the price comes after a comma.
                    record = s0;
                    record += row["item_name"].ToString().Trim();
                    record = record + "," + sale_price.ToString("0.00") + ",";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record = record + "1,";
                    }
                    else
                    {
                        record = record + "0,";
                    }
                    record = record + row["id"].ToString().Trim() + ",";
                    temp1 = row["usedate"].ToString().Trim();
                    // An empty shelf life or change_price is sent as "0"; bartype is sent as raw
                    // text.
                    record = record + ((temp1 ?? "").Length == 0 ? "0" : temp1) + ",";
                    record = record + row["bartype"].ToString() + ",";
                    s1 = row["change_price"].ToString();
                    record += (s1 ?? "").Length == 0 ? "0" : s1;
                    #endregion
                    break;
                case "N":
                    #region
                    s0 = row["item_no"].ToString().Trim();
                    // As in case M, an empty item_no returns an empty string. When item_no is
                    // present, it becomes the last field.
                    if (s0.Length == 0)
                        return "";
                    record = "0,";
                    record = record + row["id"].ToString().Trim() + ",";
                    record = record + row["item_name"].ToString().Trim() + ",";
                    // The price is converted again from the column and sent in cents: 12.5 gives
                    // "1250".
                    clientp = Convert.ToDecimal(row["sale_price"].ToString());
                    record = record + (clientp * 100).ToString("###0") + ",";
                    s1 = "";
                    s2 = "";
                    // Weighing sets two fields together: counted goods get 1 and "02", and all
                    // others get 0 and "01".
                    if (row["weighing"].ToString() == "计数")
                    {
                        s1 = "1";//计重计数
                        s2 = "02";
                    }
                    else
                    {
                        s1 = "0";
                        s2 = "01";
                    }
                    record += s1 + ",";
                    s3 = "0";
                    // A weight unit of "7" sends 6 in the unit field; any other unit sends 0.
                    if (weightUnit == "7")
                    {
                        s3 = "6";
                    }
                    record += s3 + ",";
                    record += "0,";
                    temp1 = row["usedate"].ToString().Trim();
                    record = record + ((temp1 ?? "").Length == 0 ? "0" : temp1) + ",";
                    record += "0,";
                    record += s2 + ",";
                    record += "0,0,";
                    record += s0;
                    #endregion
                    break;
                case "P":
                    #region
                    record = "";
                    record = record + item_no + ",";
                    record = record + row["item_no"].ToString().Trim() + ",0,";
                    record += row["usedate"].ToString().Trim() + ",";
                    record = record + plufreshno.Trim() + ",";
                    // The price in cents, rounded to a whole number: 12.50 gives "1250".
                    str = (sale_price * 100).ToString("0");
                    record += str + ",";
                    s0 = row["item_no"].ToString().Trim();
                    pformat = "0";
                    // An item_no of five characters adds "0," and one of six adds "1,". Any other
                    // length adds no field, so the fields after it move one place forward. pformat
                    // and pType are form members, so the values set here remain after the call.
                    switch (s0.Length)
                    {
                        case 5:
                            record += "0,";
                            pformat = "0";
                            break;
                        case 6:
                            record += "1,";
                            pformat = "1";
                            break;
                    }
                    // plu_id_format, from settings or from the system variable override, chooses
                    // whether this field is 1 or 0. The record ends with the name and six empty
                    // fields.
                    if (plu_id_format)
                    {
                        record += "1,";
                        pType = "1";
                    }
                    else
                    {
                        record += "0,";
                        pType = "0";
                    }
                    record += "1,";
                    record += item_name;
                    record += ",,,,,,";
                    #endregion
                    break;
                case "Q":
                    #region
                    record = "PLU\t";
                    // Tab layout like case J. The price uses the decimal's default ToString, and
                    // counted goods are 2 and all others 1.
                    record = record + item_no + "\t";
                    record = record + row["item_no"].ToString().Trim() + "\t";
                    record = record + "\t";
                    record = record + item_name + "\t";
                    record = record + sale_price.ToString() + "\t";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record += "2\t";
                    }
                    else
                    {
                        record += "1\t";
                    }
                    record += "1\t";
                    record += row["usedate"].ToString().Trim();
                    #endregion
                    break;
                case "R":
                    #region
                    // The key is item_no when bs_plu is on and id otherwise, cut to six characters
                    // either way.
                    s0 = row["item_no"].ToString().Trim();
                    if (blUsePLUNo == true)
                    {
                        record = (s0.Length > 6 ? s0.Substring(0, 6) : s0) + ",";
                    }
                    else
                    {
                        s1 = row["id"].ToString().Trim();
                        record = (s1.Length > 6 ? s1.Substring(0, 6) : s1) + ",";
                    }
                    s2 = row["partno"].ToString().Trim();
                    // The department number is put in front of item_no, and the result is cut to
                    // 12 characters. The short name is cut to 24.
                    s0 = s2 + s0.Trim();
                    record += (s0.Length > 12 ? s0.Substring(0, 12) : s0) + ",";
                    s3 = row["item_subname"].ToString().Trim();
                    record += (s3.Length > 24 ? s3.Substring(0, 24) : s3) + ",";
                    str = sale_price.ToString("##0.00");
                    record = record + str + ",";
                    record += "0,";
                    record += "4,";
                    // Shelf life must parse as a decimal, or Convert.ToDecimal throws. Values
                    // above 2700 are sent as "2700", and the text is cut to four characters.
                    s4 = Convert.ToDecimal(row["usedate"].ToString().Trim()) > 2700 ? "2700" : row["usedate"].ToString().Trim();
                    s4 = s4.Length > 4 ? s4.Substring(0, 4) : s4;
                    record = record + s4 + ",";
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        record += "1,";
                    }
                    else
                    {
                        record += "0,";
                    }
                    // An empty tare becomes "0". Tare and department number are each cut to four
                    // characters.
                    s5 = row["tare"].ToString().Trim();
                    if (s5.Length == 0)
                    {
                        s5 = "0";
                    }
                    record += (s5.Length > 4 ? s5.Substring(0, 4) : s5) + ",";
                    record += (s2.Length > 4 ? s2.Substring(0, 4) : s2) + ",";
                    record += "0,0,0,0,";
                    // An en_dis that is empty or "0" sends 0; any other value sends 2.
                    if (row["en_dis"].ToString().Trim().Length == 0 || row["en_dis"].ToString().Trim() == "0")
                    {
                        record += "0,";
                    }
                    else
                    {
                        record += "2,";
                    }
                    record += "00,0";
                    #endregion
                    break;
                case "S":
                    #region
                    s0 = row["item_no"].ToString().Trim();
                    // The key is item_no when bs_plu is on and flow otherwise, cut to six
                    // characters. item_no cut to six follows as the next field.
                    if (blUsePLUNo == true)
                    {
                        record = (s0.Length > 6 ? s0.Substring(0, 6) : s0) + ",";
                    }
                    else
                    {
                        s1 = row["flow"].ToString().Trim();
                        record = (s1.Length > 6 ? s1.Substring(0, 6) : s1) + ",";
                    }
                    record += (s0.Length > 6 ? s0.Substring(0, 6) : s0) + ",";
                    record = record + item_name.Trim() + ",,,,";
                    record = record + sale_price.ToString("0.00") + ",";
                    if (row["weighing"].ToString() == "计重")//计重计数
                    {
                        record += "0,";
                    }
                    else
                    {
                        record += "1,";
                    }
                    record = record + plufreshno.Trim() + ",";
                    record += "5,";
                    // After the shelf life come fixed values and many empty fields. The position
                    // of each field must match what the scale reads.
                    record = record + row["usedate"].ToString().Trim() + ",,,17,997,,,,,,,,,,,,,,";
                    record += "1,";
                    // The cb18barcode check box on the form chooses ITF or EAN as the last field.
                    if (cb18barcode.Checked)
                    {
                        record += "ITF";
                    }
                    else
                    {
                        record += "EAN";
                    }
                    #endregion
                    break;
                case "T":
                    #region
                    // The freshness code is padded to two characters, as in case E.
                    plufreshno = plufreshno.Trim();
                    if (plufreshno.Length == 1)
                        plufreshno = '0' + plufreshno;
                    record = "1P";
                    // The number is the raw flow value. With bs_plu on, it is item_no passed to
                    // Right with width 7 after zero padding instead.
                    item_no = row["flow"].ToString().Trim();
                    if (blUsePLUNo == true)
                    {
                        item_no = this.Right("0000000" + row["item_no"].ToString().Trim(), 7);
                    }
                    record = record + item_no;
                    record = record + "A";
                    goodsString = row["item_no"].ToString().Trim();
                    record = record + this.Right("0000000" + goodsString, 7);
                    // Price, tare and the fixed zero blocks follow the same positions as case E.
                    str = (sale_price * 100).ToString("0");
                    record = record + this.Right("000000" + str, 6);
                    if (row["weighing"].ToString() == "计数") record = record + "1";
                    else record = record + "0";
                    record = record + "000000";
                    goodsString = row["usedate"].ToString().Trim();
                    record = record + this.Right("000" + goodsString, 3);
                    record = record + plufreshno;//保鲜期字母
                    record = record + "00";
                    record = record + "0000000000000";
                    goodsString = SIString.TryDec(row["tare"]).ToString("0").Trim();
                    record = record + this.Right("00000" + goodsString, 5);
                    record = record + "0000000000000000000000000000";
                    // The name is cut to 12 characters, not 16 as in case E, and placed between
                    // "##" and "####".
                    if (item_name.Length > 12)
                    {
                        item_name = item_name.Substring(0, 12);
                    }
                    record = record + "##" + item_name;
                    record = record + "####";
                    #endregion
                    break;
                case "V":
                case "Z":
                    #region
                    sbBuf = new StringBuilder();
                    // This case always uses id as the number. It is followed by item_no, the
                    // freshness code, the name, two empty fields and the price.
                    item_no = row["id"].ToString().Trim();
                    sbBuf.Append(item_no + "\t");
                    sbBuf.Append(row["item_no"].ToString().Trim() + "\t");
                    sbBuf.Append(plufreshno.Trim() + "\t");
                    sbBuf.Append("0\t");
                    sbBuf.Append(item_name + "\t");
                    sbBuf.Append("\t");
                    sbBuf.Append("\t");
                    sbBuf.Append(sale_price.ToString("0.00") + "\t");
                    temp1 = "4";
                    // Counted goods get 9 when weightunit is "7" and 10 otherwise; all others get
                    // 7 or 4 the same way.
                    if (row["weighing"].ToString() == "计数")//计重计数
                    {
                        temp1 = weightunit == "7" ? "9" : "10";
                    }
                    else
                    {
                        temp1 = weightunit == "7" ? "7" : "4";
                    }
                    sbBuf.Append(temp1 + "\t");
                    iValue = 0;
                    // Barcode type, shelf life and package type are each sent as 0 when they do
                    // not parse as integers. Package weight falls back to 0 when it does not parse
                    // as a float and is sent with two decimals.
                    if (!int.TryParse(row["bartype"].ToString().Trim(), out iValue))
                    {
                        iValue = 0;
                    }
                    sbBuf.Append(iValue + "\t");
                    sbBuf.Append("0\t");
                    sbBuf.Append("1\t");
                    sbBuf.Append("0\t");
                    // These timestamps come from DateTime.Now at the time of the call, so records
                    // built a moment apart can differ.
                    sbBuf.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t");
                    sbBuf.Append("0\t");
                    iValue = 0;
                    if (!int.TryParse(row["usedate"].ToString().Trim(), out iValue))
                    {
                        iValue = 0;
                    }
                    sbBuf.Append(iValue + "\t");
                    iValue = 0;
                    if (!int.TryParse(row["packtype"].ToString().Trim(), out iValue))
                    {
                        iValue = 0;
                    }
                    sbBuf.Append(iValue + "\t");
                    fValue = 0f;
                    if (!float.TryParse(row["packweight"].ToString().Trim(), out fValue))
                    {
                        fValue = 0f;
                    }
                    sbBuf.Append(fValue.ToString("0.00") + "\t");
                    for (i = 0; i < 17; i++)
                    {
                        sbBuf.Append("0\t");
                    }
                    fValue = 0f;
                    // Tare falls back to 0 when it does not parse and is sent in the float's
                    // default form. Fixed zero runs and the values 16 and 240 follow.
                    if (!float.TryParse(row["tare"].ToString().Trim(), out fValue))
                    {
                        fValue = 0f;
                    }
                    sbBuf.Append(fValue);
                    sbBuf.Append("\t");
                    for (i = 0; i < 9; i++)
                    {
                        sbBuf.Append("0\t");
                    }
                    sbBuf.Append("16\t");
                    sbBuf.Append("240\t");
                    for (i = 0; i < 5; i++)
                    {
                        sbBuf.Append("0\t");
                    }
                    sbBuf.Append("\t");
                    sbBuf.Append("0\t");
                    sbBuf.Append("\t");
                    sbBuf.Append(DateTime.Now.ToString("yyyy/MM/dd") + "\t");
                    sbBuf.Append(DateTime.Now.ToString("yyyy/MM/dd") + "\t");
                    sbBuf.Append("0\t");
                    sbBuf.Append("0");
                    // Only code Z adds a final tab and the flow value; V ends after the last "0".
                    if (barscale == "Z")
                    {
                        sbBuf.Append("\t");
                        sbBuf.Append(row["flow"].ToString().Trim());
                    }
                    record = sbBuf.ToString();
                    #endregion
                    break;
                case "YJ":
                    #region
                    record = "";
                    // Tab layout: item_no twice, the department number and the raw item_name,
                    // followed by fixed fields, some of which hold a single space.
                    record = record + row["item_no"].ToString().Trim() + "\t";
                    record = record + row["item_no"].ToString().Trim() + "\t";
                    record = record + row["partno"].ToString().Trim() + "\t";
                    record = record + row["item_name"].ToString().Trim() + "\t";
                    record += " \t";
                    record += " \t";
                    record += "0\t";
                    record += "0\t";
                    record += "100\t";
                    record += "0\t";
                    dPrice = 0;
                    // The price is converted from the column as a double and sent with two
                    // decimals.
                    dPrice = Convert.ToDouble(row["sale_price"]);
                    record = record + dPrice.ToString("0.00").Trim() + "\t";
                    record += "0\t";
                    record += "0\t";
                    record += " \t";
                    record += "0\t";
                    record += "0\t";
                    pos = 0;
                    // A shelf life that does not parse as an integer is sent as 0, and fixed
                    // fields fill the rest of the record.
                    if (!int.TryParse(row["usedate"].ToString().Trim(), out pos))
                    {
                        pos = 0;
                    }
                    record = record + pos.ToString() + "\t";
                    record += "0\t";
                    record += "0\t";
                    record += "0\t";
                    record += "0\t";
                    record += "1\t";
                    record += "0\t";
                    record += "0\t";
                    record += "0\t";
                    record += " \t";
                    record += " ";
                    #endregion
                    break;
            }
            // The record is returned without a final line break, except in cases 10, D, G and H,
            // which add their own.
            return record;
        }
    }
    #endregion
}
