/*
 * Turns one item row into a single text record whose layout depends on the scale type chosen in
 * the form, and adds picked goods to the item grid. writeToLocal branches on the first character
 * of the scale-type box. Each branch reads the row's columns plus form controls such as the
 * name-style radio button, the PLU checkbox and the fresh-code text box, and form fields such as
 * isdownload, ib_chag_price and _defaultUnit. The "P" branch also writes pformat and pType. The
 * two SpaceN helpers supply padding and fixed-width cuts. The selection button opens an item
 * picker whose callback adds new rows to dgItem.DtSource using the same column names writeToLocal
 * reads.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : FrmSetting
    {
        #region 越打秤系列

        /// <summary>
        /// 根据commInfo表中数据格式写文件
        /// </summary>
        /// <param name="row">记录commInfo表中数据格式的行</param>
        /// <returns></returns>
        private string writeToLocal(System.Data.DataRow row)
        {
            // The first character of the selected scale-type text picks the record layout below.
            // An empty box makes Substring throw, and a character with no matching case leaves
            // strInfo empty, so "" is returned.
            string str = cbBBarscale.Text.Trim().Substring(0, 1);
            string strInfo = "";
            string strItemName;
            // The full name or the short name is used depending on the radio button. Several
            // branches still read item_name or item_subname directly and ignore this choice.
            if (rBnFullname.Checked)
                strItemName = row["item_name"].ToString().Trim();
            else
                strItemName = row["item_subname"].ToString().Trim();
            string strPLU;
            // The PLU is the item number when the PLU checkbox is set, otherwise the row's id. The
            // selection callback sets id to either the item number or the flow.
            if (cBxPlu.Checked)
                strPLU = row["item_no"].ToString().Trim();
            else strPLU = row["id"].ToString().Trim();

            // The price is parsed once with the current culture. An empty or non-numeric
            // sale_price throws FormatException before any branch runs.
            decimal salePrice = Convert.ToDecimal(row["sale_price"].ToString());

            string strWeiging = "";
            string strFreshno = "";
            string strInt = "";
            string strTmp = "";
            string strPrice = "";
            string strTare = "0";
            string strUnit = "";
            decimal decWeight = 0;
            decimal dec;

            switch (str)
            {

                case "1": //晟元标
                    strInfo = "";
                    // This branch builds fixed-width fields, each right-aligned by SpaceN so its
                    // width is counted in encoded bytes, and each followed by one space.
                    strInfo = strInfo + SpaceN(4, 4, row["flow"].ToString()) + SpaceN(1);
                    strInfo = strInfo + SpaceN(36, 36, strItemName) + SpaceN(1);
                    strInfo = strInfo + SpaceN(6, 6, strPLU) + SpaceN(1);
                    strInfo = strInfo + SpaceN(10, 10, row["item_no"].ToString().Trim()) + SpaceN(1);
                    // A bar type of "07" is kept to its last character in a one-wide field. Any
                    // other bar type fills two characters.
                    if (row["bartype"].ToString() == "07")
                    {
                        strInfo = strInfo + SpaceN(2, 1, row["bartype"].ToString()) + SpaceN(1);
                    }
                    else
                        strInfo = strInfo + SpaceN(2, 2, row["bartype"].ToString()) + SpaceN(1);

                    // Eight spaces are put in front so at least six characters come before the
                    // decimal point. For 12.5, "        12.50" yields "    12" plus "50", an
                    // eight-character price with no point. An integer part longer than six digits
                    // loses its leading digits.
                    strTmp = SpaceN(8) + salePrice.ToString("0.00");
                    int pos = strTmp.IndexOf(".");
                    strInfo = strInfo + strTmp.Substring(pos - 6, 6) + strTmp.Substring(pos + 1, 2) + SpaceN(1);


                    // The flag is chosen by whether the item is counted (计数) or weighed. strUnit
                    // is set to "" above and not changed in this method.
                    if (row["weighing"].ToString() == "计数")
                    {
                        if (strUnit == "7")
                            strInfo = strInfo + "9" + SpaceN(1);
                        else
                            strInfo = strInfo + "A" + SpaceN(1);
                    }
                    else
                    {
                        if (strUnit == "7")
                            strInfo = strInfo + "7" + SpaceN(1);
                        else
                            strInfo = strInfo + "4" + SpaceN(1);
                    }
                    strInfo = strInfo + SpaceN(2, 2, row["partno"].ToString().Trim()) + SpaceN(1);
                    // An empty tare is treated as zero. The value gets three decimals and is then
                    // cut to its last six characters, e.g. 0.5 → "      0.500" → " 0.500".
                    if (string.IsNullOrEmpty(row["tare"].ToString()))
                        decWeight = 0;
                    else
                        decWeight = Convert.ToDecimal(row["tare"].ToString());
                    strTare = SpaceN(6) + decWeight.ToString("0.000");
                    strInfo = strInfo + strTare.Substring(strTare.Length - 6, 6) + SpaceN(1);
                    strInfo = strInfo + SpaceN(3, 3, row["usedate"].ToString()) + SpaceN(1);

                    // Counted items always get pack type "0". Weighed items use the row's packtype
                    // cut to one character.
                    if (row["weighing"].ToString() == "计数")
                        strInfo = strInfo + "0" + SpaceN(1);
                    else
                        strInfo = strInfo + SpaceN(1, 1, row["packtype"].ToString()) + SpaceN(1);
                    // The pack weight uses the same six-character, three-decimal layout as the
                    // tare above. An empty value becomes 0.000.
                    if (string.IsNullOrEmpty(row["packweight"].ToString()))
                        decWeight = 0;
                    else
                        decWeight = Convert.ToDecimal(row["packweight"].ToString());
                    strTare = SpaceN(6) + decWeight.ToString("0.000");
                    strInfo = strInfo + strTare.Substring(strTare.Length - 6, 6) + SpaceN(1);
                    strInfo = strInfo + SpaceN(2, 2, row["packerror"].ToString()) + SpaceN(1);
                    strInfo = strInfo + SpaceN(3, 3, row["other1"].ToString()) + SpaceN(1);
                    strInfo = strInfo + SpaceN(3, 3, row["other2"].ToString()) + SpaceN(1);
                    strInfo = strInfo + SpaceN(10, 10, row["account"].ToString()) + SpaceN(1);
                    strInfo = strInfo + SpaceN(3, 3, row["other3"].ToString()) + SpaceN(1);
                    strInfo = strInfo + SpaceN(3, 3, row["other4"].ToString()) + SpaceN(1);
                    break;
                case "2": //德利
                    strInfo = "";
                    // This branch builds one run of fixed-width fields with no separators. The PLU
                    // is zero-padded and its last six characters are kept, e.g. "42" → "000042".
                    strFreshno = "000000" + strPLU.ToString();
                    strInfo += strFreshno.Substring(strFreshno.Length - 6, 6);
                    if (row["weighing"].ToString() == "计重")
                        strWeiging = "0";
                    else
                        strWeiging = "1";
                    strInfo += strWeiging;
                    // The price is forced to four integer digits and two decimals, and the point
                    // is dropped: 12.5 → "0012.50" → "001250". This slicing only lines up for
                    // prices below 10000.
                    strTmp = salePrice.ToString("0000.00");
                    strInfo = strInfo + strTmp.Substring(0, 4) + strTmp.Substring(5, 2);
                    // The part number is zero-padded to its last two characters.
                    strPrice = "00" + row["partno"].ToString().Trim();
                    strInfo += strPrice.Substring(strPrice.Length - 2, 2);
                    // The fresh-code prefix and the item number are padded on the right with zeros
                    // and cut to 13 characters, e.g. "2" + "12345" → "2123450000000".
                    strInt = tBxFreshno.Text.Trim() + row["item_no"].ToString().Trim() + "0000000000";
                    strInfo += strInt.Substring(0, 13);
                    // The shelf-life days are zero-padded to three digits. The item name follows
                    // with no width limit, so it ends the record.
                    strTmp = "000" + row["usedate"].ToString().Trim();
                    strInfo += strTmp.Substring(strTmp.Length - 3, 3);
                    strInfo += strItemName.ToString();
                    break;
                case "3": //电兵
                    strInfo = "";
                    // This branch is comma-separated. Empty other2 and other1 values become "0" so
                    // the field count stays fixed.
                    strInfo = strInfo + strPLU + ",";
                    if (row["weighing"].ToString() == "计数")
                        strWeiging = "1";
                    else
                        strWeiging = "0";
                    strInfo = strInfo + strWeiging + ",";
                    strInt = row["other2"].ToString();
                    if (string.IsNullOrEmpty(strInt)) strInt = "0";
                    strInfo = strInfo + strInt + ",";
                    strInt = row["other1"].ToString();
                    if (string.IsNullOrEmpty(strInt)) strInt = "0";
                    strInfo = strInfo + strInt + ",";
                    strInfo = strInfo + tBxFreshno.Text.Trim() + ",";
                    strInfo = strInfo + row["tare"].ToString() + ",";
                    strInfo = strInfo + row["usedate"].ToString() + ",";
                    // The price has four integer digits and two decimals with the point removed,
                    // and is wrapped in quotes like the later text fields: 12.5 → "\"001250\"".
                    strTmp = salePrice.ToString("0000.00");
                    strInfo = strInfo + "\"" + strTmp.Substring(0, 4) + strTmp.Substring(5, 2) + "\",";
                    strInfo = strInfo + "\"" + row["item_no"].ToString() + "\",";
                    strInfo = strInfo + "\"" + row["item_no"].ToString() + "\",";
                    strInfo += "2,";
                    strInfo = strInfo + "\"" + strItemName + "\"";
                    break;
                case "4": //维拓
                    strInfo = "";
                    // This branch is comma-separated with several constant zero fields. It always
                    // uses item_name, whatever the name style, and ends with a trailing comma.
                    strInfo = strInfo + strPLU + ",";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",0,";
                    strTmp = salePrice.ToString("0.00");
                    strInfo = strInfo + strTmp + ",0,0,0," + row["usedate"].ToString().Trim() + ",0,0,";
                    if (row["weighing"].ToString() == "计重")
                        strWeiging = "0";
                    else
                        strWeiging = "1";
                    strInfo = strInfo + strWeiging + ",";
                    strInfo += "0,0,";
                    strInfo = strInfo + row["item_name"].ToString() + ",";
                    break;
                case "5": //佛称
                    strInfo = "";
                    // This branch is comma-separated: PLU, name, price without its point, weighing
                    // flag, item number, a constant, two-digit part number and shelf life.
                    strInfo += strPLU;
                    strInfo = strInfo + "," + strItemName;
                    // The price is padded to seven so the first four characters hold the integer
                    // part; trimming then drops the padding, e.g. 5.75 → "   5.75" → "575" and
                    // 12.50 → "  12.50" → "1250".
                    strTmp = salePrice.ToString("0.00").PadLeft(7);
                    strInfo = strInfo + "," + strTmp.Substring(0, 4).Trim() + strTmp.Substring(5, 2);
                    // Here weighed items are flagged "1" and counted items "0", the reverse of
                    // several other branches.
                    if (row["weighing"].ToString() == "计重")
                        strWeiging = "1";
                    else
                        strWeiging = "0";
                    strInfo = strInfo + "," + strWeiging;
                    strInfo = strInfo + "," + row["item_no"].ToString();
                    strInfo += ",15";
                    // The part number is zero-padded and its last two characters are kept, so an
                    // empty part number becomes "00".
                    strPrice = "00" + row["partno"].ToString();
                    strInfo = strInfo + "," + strPrice.Substring(strPrice.Length - 2, 2);
                    strInfo = strInfo + "," + row["usedate"].ToString();
                    break;
                case "6": //双利
                    strInfo = "";
                    // This branch is tab-separated, with constant unit-type and "kg" columns.
                    // Every field, the last one included, is followed by a tab.
                    strInfo = strInfo + row["item_no"].ToString().Trim() + "\t";
                    strInfo = strInfo + row["partno"].ToString().Trim() + "\t";
                    strInfo = strInfo + strItemName.Trim() + "\t";
                    strInfo += "散称\t" ;
                    strInfo += "kg\t";
                    strInfo = strInfo + salePrice.ToString("0.00") + "\t";
                    // An empty shelf-life value is written as "0" so the column is never blank.
                    strTmp = row["usedate"].ToString();
                    if (string.IsNullOrEmpty(strTmp)) strTmp = "0";
                    strInfo = strInfo + strTmp + "\t";
                    break;
                case "7":
                    // isdownload is a form field that selects between two space-separated layouts
                    // for this scale type.
                    if (isdownload == true)  //下载
                    {

                        strInfo = "";
                        strInfo = strInfo + row["item_no"].ToString().Trim() + " ";
                        strInfo = strInfo + row["item_no"].ToString().Trim() + " ";
                        // The short name is cut to 24 encoded bytes by SpaceN and then trimmed, so
                        // the record carries no padding.
                        strInfo = strInfo + SpaceN(24, 24, row["item_subname"].ToString()).Trim() + " ";
                        // The price is written in whole cents, e.g. 12.5 → "1250".
                        strInfo = strInfo + (salePrice * 100).ToString("#####0").Trim() + " ";
                        strInfo += "0 4 ";

                        string weighday = row["usedate"].ToString().Trim();
                        long weighday1 = 0;
                        // A shelf life that does not parse as a whole number, including an empty
                        // one, is written as "0".
                        if (long.TryParse(weighday, out weighday1))
                            strInfo += weighday1.ToString("0").Trim();
                        else
                            strInfo += "0";
                        if (row["weighing"].ToString().Trim() == "计重")
                            strInfo += " 0 ";
                        else
                            strInfo += " 1 ";
                        string tare = "0";
                        if (string.IsNullOrEmpty(tare.Trim()))
                        {
                            tare = "0";
                        }
                        strInfo += tare + " ";
                        strInfo += row["partno"].ToString().Trim() + " 0 0 0 0 ";
                        // An empty en_dis value becomes "0", so the record always ends with a
                        // value.
                        string coin = row["en_dis"].ToString().Trim();
                        coin = coin.Length == 0 ? "0" : coin;
                        strInfo += coin;
                    }

                    else  //传送
                    {
                        strInfo = "";
                        // With the cBxTh box checked, the record is comma-separated with
                        // fixed-width, space-padded fields. Otherwise it is space-separated with
                        // mostly unpadded values.
                        if (cBxTh.Checked)
                        {
                            strInfo = strInfo + SpaceN(6, 6, strPLU) + ",";
                            // The item number is cut to 12 characters before the part number is
                            // put in front. SpaceN then keeps the rightmost 12, so an overlong
                            // pair loses characters from the part-number end, e.g. "21" +
                            // "1234567890" fits exactly as "211234567890".
                            string strMemo = row["item_no"].ToString().Trim();
                            if (strMemo.Length > 12)
                                strMemo = strMemo.Substring(0, 12);
                            strMemo = row["partno"].ToString().Trim() + strMemo;
                            strInfo = strInfo + SpaceN(12, 12, strMemo) + ",";
                            strInfo = strInfo + SpaceN(24, 24, row["item_subname"].ToString().Trim()) + ",";
                            // The price keeps at most its last seven characters and is
                            // right-aligned in seven, e.g. 12.5 → "  12.50".
                            strTmp = salePrice.ToString("0.00").Trim();
                            if (strTmp.Length > 7)
                                strTmp = strTmp.Substring(strTmp.Length - 7, 7);
                            strInfo = strInfo + SpaceN(7, 7, strTmp) + ",";
                            strInfo += "4,";
                            strInfo = strInfo + SpaceN(4, 4, row["usedate"].ToString().Trim()) + ",";
                            if (row["weighing"].ToString().Trim() == "计重")
                                strWeiging = "0";
                            else
                                strWeiging = "1";
                            strInfo = strInfo + strWeiging + ",";
                            strInfo = strInfo + SpaceN(4, 4, "0") + ",";
                            strInfo = strInfo + SpaceN(4, 4, row["tare"].ToString().Trim()) + ",";
                            strInfo = strInfo + SpaceN(4, 4, row["partno"].ToString().Trim()) + ",";
                            strInfo += "   0,  0,0,    0,0";

                        }
                        else
                        {
                            // The price is in whole cents here. Tare and part number are written
                            // as stored, and the record ends with constant zeros.
                            strTmp = (salePrice * 100).ToString("#####0").Trim();
                            strInfo = strInfo + SpaceN(6, 6, strPLU) + SpaceN(1);
                            strInfo = strInfo + row["item_no"].ToString().Trim() + SpaceN(1);
                            strInfo = strInfo + SpaceN(24, 24, row["item_subname"].ToString()).Trim() + SpaceN(1);
                            strInfo = strInfo + strTmp + SpaceN(1);
                            strInfo += "0 4 ";

                            if (row["weighing"].ToString().Trim() == "计重")
                                strWeiging = "0";
                            else
                                strWeiging = "1";
                            strInfo = strInfo + row["usedate"].ToString().Trim() + SpaceN(1) + strWeiging + SpaceN(1);

                            strInfo = strInfo + row["tare"].ToString().Trim() + SpaceN(1);
                            strInfo = strInfo + row["partno"].ToString().Trim() + " 0 0 0 0 ";
                            strInfo += "0";
                        }
                    }
                    break;
                case "8": //百识条码秤
                    strInfo = "";
                    // This branch is comma-separated. Weighed items are flagged "1", and the
                    // fresh-code prefix is added to the item number only when its checkbox is set.
                    strInfo = strInfo + strPLU + ",";
                    strInfo = strInfo + strItemName + ",";
                    strTmp = salePrice.ToString("0.00");
                    strInfo = strInfo + strTmp + ",";
                    if (row["weighing"].ToString() == "计重")
                        strWeiging = "1";
                    else
                        strWeiging = "0";
                    strInfo = strInfo + strWeiging + ",";
                    if (cBxFreshno.Checked)
                        strInfo = strInfo + tBxFreshno.Text.Trim() + row["item_no"].ToString().Trim() + ",";
                    else
                        strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo = strInfo + row["usedate"].ToString().Trim() + ",";
                    strInfo += row["partno"].ToString().Trim();
                    break;
                case "9":
                    // This branch is fixed-width with no separators. strInfo is still "" here
                    // because it is only set inside other cases. The PLU is zero-padded to its
                    // last four characters.
                    strFreshno = "0000" + strPLU.ToString();
                    strInfo += strFreshno.Substring(strFreshno.Length - 4, 4);
                    // The item number is padded on the right with zeros and cut to six characters,
                    // e.g. "123" → "123000".
                    strTmp = row["item_no"].ToString() + "000000";
                    strInfo += strTmp.Substring(0, 6);
                    // The price is turned into cents, parsed as Int32, and zero-padded to its last
                    // five digits: 12.5 → "1250" → "01250". A price of 1000 or more loses its
                    // leading digit.
                    strTmp = (salePrice * 100).ToString("#####0");
                    strTmp = "00000" + Convert.ToInt32(strTmp).ToString();
                    strInfo += strTmp.Substring(strTmp.Length - 5, 5);
                    if (row["weighing"].ToString() == "计重")
                        strWeiging = "0";
                    else
                        strWeiging = "1";
                    strInfo += strWeiging;
                    strInt = "000" + row["usedate"].ToString();
                    strInfo += strInt.Substring(strInt.Length - 3, 3);
                    // A single-character fresh code gets a leading zero so it fills two
                    // characters. Longer codes are copied as they are.
                    strFreshno = tBxFreshno.Text.Trim();
                    if (strFreshno.Length == 1)
                        strFreshno = '0' + strFreshno;
                    strInfo += strFreshno;
                    // The tare is zero-padded to its last five characters as a raw string. It is
                    // not scaled or reformatted.
                    strFreshno = "00000" + row["tare"].ToString();
                    strInfo += strFreshno.Substring(strFreshno.Length - 5, 5);
                    strInfo += "0";
                    // "A" and 18 spaces are wrapped around the name and it is cut to 18
                    // characters, so at most 17 name characters remain before trimming. "B" closes
                    // the record.
                    strItemName = "A" + strItemName + SpaceN(18);
                    strInfo += strItemName.Substring(0, 18).Trim();
                    strInfo += "B";
                    break;
                case "A": //安徽产条码秤
                    strInfo = "";
                    strInfo = strInfo + strPLU + ",";
                    if (row["weighing"].ToString() == "计重")
                        strWeiging = "0";
                    else
                        strWeiging = "1";
                    strInfo = strInfo + strWeiging + ",";
                    // Cents are formatted with two decimals and then cut at the point, leaving a
                    // whole number, e.g. 12.5 → "1250.00" → "1250".
                    strTmp = (salePrice * 100).ToString("0.00");
                    pos = strTmp.IndexOf(".");
                    if (pos > 0)
                        strTmp = strTmp.Substring(0, pos);
                    strInfo = strInfo + strTmp.ToString() + ",";
                    strInfo = strInfo + row["tare"].ToString().Trim() + ",";
                    strInfo = strInfo + row["packweight"].ToString().Trim() + ",";
                    strInfo += "1,";
                    strInfo = strInfo + row["usedate"].ToString().Trim() + ",";
                    strInfo += "11,";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo += "1,";
                    strInfo += "4,";
                    strInfo = strInfo + tBxFreshno.Text.Trim() + ",";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo += "15000,";
                    strInfo += "1,";
                    strInfo += "0,";
                    strInfo += "0,";
                    strInfo += strItemName.Trim();
                    break;
                case "P":
                    strInfo = "";
                    // This branch is comma-separated. It also sets the form fields pformat and
                    // pType, which other code can read after the call.
                    strInfo = strInfo + strPLU + ",";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo += "0,";
                    strInfo = strInfo + row["usedate"].ToString().Trim() + ",";
                    strInfo = strInfo + tBxFreshno.Text.Trim() + ",";
                    strTmp = (salePrice * 100).ToString("0");
                    strInfo = strInfo + strTmp + ",";
                    string _itemNo = row["item_no"].ToString().Trim();
                    pformat = "0";
                    // A five-character item number writes "0" and a six-character one writes "1".
                    // Any other length writes no field at all, so the record has one field fewer,
                    // and pformat stays "0".
                    if (_itemNo.Length == 5)
                    {
                        strInfo += "0,";
                        pformat = "0";
                    }
                    if (_itemNo.Length == 6)
                    {
                        strInfo += "1,";
                        pformat = "1";
                    }
                    // The code-format checkbox decides both this field and pType. The record ends
                    // with six empty trailing fields.
                    if (CBxCodefmt.Checked)
                    {
                        strInfo += "1,";
                        pType = "1";
                    }
                    else
                    {
                        strInfo += "0,";
                        pType = "0";
                    }
                    strInfo += "1,";
                    strInfo += strItemName;
                    strInfo += ",,,,,,";
                    break;
                case "M":
                    strInfo = "";
                    string itemNo = row["item_no"].ToString().Trim();
                    // An item with no item number yields an empty record, so the caller gets ""
                    // for this row.
                    if (itemNo.Length == 0)
                        return "";
                    // The item number and full name are joined with no separator between them. The
                    // id, shelf life (0 when empty), bar type and change price (0 when empty)
                    // follow.
                    strInfo = itemNo;
                    strInfo += row["item_name"].ToString().Trim();
                    strInfo += ",";
                    strInfo = strInfo + salePrice.ToString("0.00") + ",";
                    if (row["weighing"].ToString() == "计数")
                        strInfo += "1,";
                    else
                        strInfo += "0,";
                    strInfo = strInfo + row["id"].ToString().Trim() + ",";
                    var day = row["usedate"].ToString().Trim();
                    strInfo = strInfo + (day.Length == 0 ? "0" : day) + ",";
                    strInfo = strInfo + row["bartype"].ToString() + ",";
                    var cp = row["change_price"].ToString();
                    strInfo += cp.Length == 0 ? "0" : cp;
                    break;   
                
                case "N":
                    // An empty item number yields "" here as well. The price is parsed again and
                    // written in whole cents with "###0", e.g. 12.5 → "1250".
                    string itemNo2 = row["item_no"].ToString().Trim();
                    if (itemNo2.Length == 0)
                        return "";
                    strInfo = "0,";
                    strInfo = strInfo + row["id"].ToString().Trim() + ",";
                    strInfo = strInfo + row["item_name"].ToString().Trim() + ",";
                    var salePrice2 = Convert.ToDecimal(row["sale_price"].ToString());
                    strInfo = strInfo + (salePrice2 * 100).ToString("###0") + ",";
                    string wtype = "";
                    string codefmt = "";
                    // Counted items get type "1" and code format "02". Any other weighing value
                    // gets "0" and "01".
                    if (string.Equals(row["weighing"].ToString(), "计数"))
                    {
                        wtype = "1";
                        codefmt = "02";
                    }
                    else
                    {
                        wtype = "0";
                        codefmt = "01";
                    }
                    strInfo = strInfo + wtype + ",";
                    var utype = "0";
                    // _defaultUnit is a form field. Only the value "7" changes the unit type, from
                    // "0" to "6".
                    if (_defaultUnit == "7") { utype = "6"; }
                    strInfo = strInfo + utype + ",";
                    strInfo +="0,";
                    var date = row["usedate"].ToString().Trim();
                    strInfo = strInfo + (date.Length == 0 ? "0" : date) + ",";
                    strInfo += "0,";
                    strInfo = strInfo + codefmt + ",";
                    strInfo += "0,0,";
                    strInfo += itemNo2;
                    break;
                case "Q":
                    // This branch is tab-separated and starts with a literal PLU tag. The price
                    // uses the decimal's default current-culture formatting, so its number of
                    // decimals follows the stored value.
                    strInfo = "PLU\t";
                    strInfo = strInfo + strPLU + "\t";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + "\t";
                    strInfo += "\t";
                    strInfo = strInfo + strItemName + "\t"; 
                    strInfo = strInfo + salePrice.ToString() + "\t"; 
                    if (row["weighing"].ToString() == "计数")
                    {
                        strInfo += "2\t";
                    }
                    else
                        strInfo += "1\t";
                    strInfo += "1\t"; 
                    strInfo += row["usedate"].ToString().Trim();

                    break;
                case "D":
                    strInfo = "";
                    // Fixed-width layout: the PLU is zero-padded to its last four characters, and
                    // the item number to its last six.
                    strInfo = strInfo + strPLU.PadLeft(4, '0').Substring(strPLU.Length > 4 ? strPLU.Length - 4 : 0);
                    string itemNoD = row["item_no"].ToString().Trim();
                    strInfo += itemNoD.PadLeft(6, '0').Substring(itemNoD.Length > 6 ? itemNoD.Length - 6 : 0);
                    // The price is zero-padded to seven characters with two decimals and the point
                    // removed, keeping three integer digits: 12.5 → "0012.50" → "012" + "50" =
                    // "01250".
                    strTmp = salePrice.ToString("0.00").PadLeft(7, '0');
                    pos = strTmp.IndexOf(".");
                    if (strTmp.Length <= pos + 1)
                        strInfo = strInfo + strTmp.Substring(pos - 4, 4) + strTmp.Substring(pos + 1);
                    else
                        strInfo = strInfo + strTmp.Substring(pos - 3, 3) + strTmp.Substring(pos + 1, 2);
                    if (row["weighing"].ToString() == "计数")
                        strInfo += "0";
                    else
                        strInfo += "1";
                    // The shelf life is zero-padded to its last three characters. Four zeros and
                    // one zero follow, and the name ends with a carriage return.
                    string useDay = row["usedate"].ToString().Trim().PadLeft(3, '0');
                    strInfo += useDay.Substring(useDay.Length - 3);
                    strInfo += "0000";
                    strInfo += "0";
                    strInfo = strInfo + strItemName + "\r";
                    break;
                case "B": //豪迈
                    strInfo = "";
                    // The first field is the item number when the PLU box is checked, otherwise
                    // the flow number. The price is reparsed and written in whole cents.
                    if (cBxPlu.Checked)
                        strInfo = row["item_no"].ToString().Trim() + ",";
                    else
                        strInfo = row["flow"].ToString().Trim() + ",";
                    if (row["weighing"].ToString() == "计数")
                    {
                        strInfo += "1,";
                    }
                    else
                        strInfo += "0,";
                    dec = Convert.ToDecimal(row["sale_price"].ToString());
                    strInfo = strInfo + (dec * 100).ToString("###0") + ",";
                    strInfo = strInfo + row["tare"].ToString().Trim() + ",";
                    strInfo = strInfo + row["packweight"].ToString().Trim() + ",";
                    strInfo += "1,";
                    strInfo = strInfo + row["usedate"].ToString().Trim() + ",";
                    // An empty field follows the shelf life. The rest mixes constants with the
                    // fresh code and the item number written twice.
                    strInfo += ",";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo += "0,";
                    strInfo += "4,";
                    strInfo = strInfo + tBxFreshno.Text.Trim() + ",";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo += "15000,";
                    strInfo += "1,";
                    strInfo += "0,";
                    strInfo += "0,";
                    strInfo += strItemName;
                    break;
                case "C":
                case "L":
                    // The "0\t" assigned here is replaced at once by the first field below. That
                    // field ends with a comma, while the rest of the record is tab-separated.
                    strInfo = "0\t";
                    if (cBxPlu.Checked)
                        strInfo = row["item_no"].ToString().Trim() + ",";
                    else
                        strInfo = row["flow"].ToString().Trim() + ",";
                    // The part number is written three times: its first character, the full value,
                    // and its first three characters. The name is cut to 18 characters.
                    strInfo = strInfo + row["partno"].ToString().Trim().PadLeft(1).Substring(0, 1).Trim() + "\t";
                    strInfo = strInfo + row["partno"].ToString().Trim() + "\t";
                    strInfo = strInfo + strItemName.PadRight(18).Substring(0, 18).Trim() + "\t";
                    strInfo = strInfo + row["partno"].ToString().PadRight(3).Substring(0, 3).Trim() + "\t";
                    strInfo = strInfo + salePrice.ToString("0.00") + "\t";
                    if (row["weighing"].ToString() == "计数")
                        strInfo += "1\t";
                    else
                        strInfo += "0\t";
                    strInfo += "\t";
                    strInfo += "0\t";
                    strInfo = strInfo + row["usedate"].ToString().Trim() + "\t";
                    strInfo += "0\t";
                    strInfo += "0\t";
                    // The other3, other4 and other5 texts are each cut to 18 characters. An empty
                    // result becomes "*" so the column is never blank.
                    string sFreTr = row["other3"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (sFreTr.Length == 0) sFreTr = "*";
                    strInfo = strInfo + sFreTr + "\t";
                    sFreTr = row["other4"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (sFreTr.Length == 0) sFreTr = "*";
                    strInfo = strInfo + sFreTr + "\t";
                    sFreTr = row["other5"].ToString().Trim().PadRight(18).Substring(0, 18).Trim();
                    if (sFreTr.Length == 0) sFreTr = "*";
                    strInfo = strInfo + sFreTr + "\t";
                    strInfo += "1\t";
                    strInfo += "*\t";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + "\t";
                    break;
                case "F": // FuXing Wenbiao
                    // Fixed-width layout: the fresh code is padded to two characters, and the PLU,
                    // item number and price in cents each keep their last five characters
                    // zero-padded, e.g. 12.5 → "01250".
                    string strFreshno1 = tBxFreshno.Text.Trim();
                    if (strFreshno1.Length == 1)
                        strFreshno1 = "0" + strFreshno1;
                    strInfo = strPLU.PadLeft(5, '0').Substring(strPLU.Length > 5 ? strPLU.Length - 5 : 0);
                    string strPlu_ = row["item_no"].ToString().Trim();
                    strInfo += strPlu_.PadLeft(5, '0').Substring(strPlu_.Length > 5 ? strPlu_.Length - 5 : 0);
                    strTmp = (salePrice * 100).ToString("0");
                    strInfo += strTmp.PadLeft(5, '0').Substring(strTmp.Length > 5 ? strTmp.Length - 5 : 0);
                    if (row["weighing"].ToString() == "计数")
                        strInfo += "1";
                    else
                        strInfo += "0";
                    string day2 = row["usedate"].ToString().Trim();
                    strInfo += day2.PadLeft(3, '0').Substring(day2.Length > 3 ? day2.Length - 3 : 0);
                    strInfo += strFreshno1;
                    // The tare is read with SIString.TryDec, turned into hundredths and
                    // zero-padded to five characters. The name is wrapped in "A" … "B".
                    string tps = (SIString.TryDec(row["tare"]) * 100).ToString("0").Trim();
                    strInfo += tps.PadLeft(5, '0').Substring(tps.Length > 5 ? tps.Length - 5 : 0);
                    strInfo += "0";
                    strInfo += ("A" + strItemName).Trim();
                    strInfo += "B";
                    break;
                case "I":
                    strInfo = "";
                    // Comma-separated layout: the PLU comes from item_no or flow, followed by the
                    // item number and a run of constant fields around the price and shelf life.
                    if (cBxPlu.Checked)
                        strInfo = row["item_no"].ToString().Trim() + ",";
                    else
                        strInfo = row["flow"].ToString().Trim() + ",";

                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",0,";
                    strInfo = strInfo + salePrice.ToString("#####0.00") + ",0,0,0," + row["usedate"].ToString().Trim() + ",0,0,";
                    if (row["weighing"].ToString() == "计数")
                    {
                        strInfo += "1,";
                    }
                    else
                        strInfo += "0,";
                    // When the form field ib_chag_price is set, both the price-change and en_dis
                    // fields are forced to "1". Otherwise the row values are used, with "0" for
                    // empty ones.
                    if (ib_chag_price)
                    {
                        strInfo += "1,1,";
                    }
                    else
                    {
                        string sChgPrice = row["change_price"].ToString().Trim();
                        sChgPrice = sChgPrice.Length == 0 ? "0" : sChgPrice;
                        string sCoin = row["en_dis"].ToString().Trim();
                        sCoin = sCoin.Length == 0 ? "0" : sCoin;
                        strInfo = strInfo + sChgPrice + "," + sCoin + ",";
                    }

                    strInfo += "0,0,";
                    // The chosen name is written twice, followed by nine constant zero fields and
                    // a trailing comma.
                    strInfo = strInfo + strItemName + "," + strItemName + ",";
                    strInfo += "0,0,0,0,0,0,0,0,0,";
                    break;
                case "K":
                    strInfo = "";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    // An empty id or an id of "0" leaves the PLU field empty, but the comma is
                    // kept.
                    string Plu = row["id"].ToString();
                    if (Plu.Trim().Length == 0 || Plu.Trim() == "0")
                        strInfo += ",";
                    else
                        strInfo = strInfo + Plu.Trim() + ",";
                    // sale_price is copied as stored text, not taken from the parsed salePrice.
                    strInfo = strInfo + row["sale_price"].ToString().Trim() + ",";
                    strInfo = strInfo + row["item_name"].ToString().Trim() + ",";
                    if (row["weighing"].ToString() == "计数")
                        strInfo += "1,";
                    else
                        strInfo += "0,";
                    strInfo = strInfo + row["partno"].ToString().Trim() + ",";
                    strInfo = strInfo + row["usedate"].ToString().Trim() + ",";
                    // A change_price of "0" writes "1" and any other value writes "0". The last
                    // field is always the same literal text, whatever the item's weighing mode.
                    if (row["change_price"].ToString().Trim() == "0")
                        strInfo += "1,";
                    else
                        strInfo += "0,";
                    strInfo = strInfo + row["item_no"].ToString().Trim() + ",";
                    strInfo += "0,";
                    strInfo += "计重商品";

                    break;
                case "R":
                    string Pricess = salePrice.ToString("##0.00");
                    // The six-character PLU is the right-aligned last six of item_no when the PLU
                    // box is checked, otherwise of id.
                    string itemNoss = row["item_no"].ToString().Trim().PadLeft(6);
                    if (cBxPlu.Checked)
                        strInfo = itemNoss.Substring(itemNoss.Length - 6);
                    else
                    {
                        string PluCode = row["id"].ToString().Trim().PadLeft(6);
                        strInfo = PluCode.Substring(PluCode.Length - 6);
                    }

                    string freshNo = row["partno"].ToString().Trim();

                    // The part number is put before the first 12 characters of the item number,
                    // then right-aligned in 12 with the leftmost characters dropped on overflow,
                    // e.g. "21" + "123456" → "    21123456".
                    strInfo = strInfo + (freshNo + itemNoss.Trim().PadRight(12).Substring(0, 12).Trim()).PadLeft(12).Substring(freshNo.Length + itemNoss.Trim().Length > 12 ? freshNo.Length + itemNoss.Trim().Length - 12 : 0) + ",";
                    string subName = row["item_subname"].ToString().Trim();
                    // The short name is padded or cut to exactly 24 characters. The price is
                    // right-aligned in seven, and the shelf life in four.
                    strInfo = strInfo + subName.PadRight(24).Substring(0, 24) + ",";
                    strInfo = strInfo + Pricess.PadLeft(7).Substring(Pricess.Length > 7 ? Pricess.Length - 7 : 0) + ",";
                    strInfo += "4,";
                    string useDate = row["usedate"].ToString().Trim().PadLeft(4);
                    useDate = useDate.Substring(useDate.Length - 4);
                    strInfo = strInfo + useDate + ",";
                    if (row["weighing"].ToString() == "计数")
                        strInfo += "1,";
                    else
                        strInfo += "0,";
                    strInfo += "2,";
                    strInfo += "   0,";
                    // An empty tare becomes "0". Tare and part number are then right-aligned to
                    // their last four characters.
                    string Tares = row["tare"].ToString().Trim();
                    if (Tares.Length == 0)
                        Tares = "0";
                    strInfo = strInfo + Tares.PadLeft(4).Substring(Tares.Length > 4 ? Tares.Length - 4 : 0) + ",";
                    strInfo = strInfo + freshNo.PadLeft(4).Substring(freshNo.Length > 4 ? freshNo.Length - 4 : 0) + ",";
                    strInfo += "   0,  0,0,    0,";
                    // The last field is "0" when ib_chag_price is set or en_dis is empty,
                    // otherwise en_dis.
                    if (ib_chag_price)
                    {
                        strInfo += "0";
                    }
                    else if (row["en_dis"].ToString().Trim().Length == 0)
                    {
                        strInfo += "0";
                    }
                    else
                    {
                        strInfo += row["en_dis"].ToString().Trim();
                    }
                    break;
            }
            return strInfo;
        }

        #endregion

        /// <summary>
        /// 定长化字符串(左对齐加空格)
        /// </summary>
        /// <param name="nums">字符串总长度</param>
        /// <param name="souceStr">原始字符串</param>
        /// <returns></returns>
        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            // Right-aligns souceStr to a width counted in Encoding.Default bytes. It puts nums
            // spaces in front and keeps the last cutNum characters, less one for each extra byte.
            // With ASCII, SpaceN(6,6,"123") gives "   123", and overlong text loses its leftmost
            // characters. Where a Chinese character takes two bytes, SpaceN(4,4,"鱼") keeps "  鱼",
            // which is four bytes. The start index goes negative, and Substring throws, when nums
            // plus the text length is less than the characters to keep.
            string newStr = "";
            for (int i = 0; i < nums; i++)
            {
                newStr += " ";
            }
            newStr += souceStr;
            Encoding.Default.GetByteCount(newStr);
            int cutNumLen = Encoding.Default.GetByteCount(newStr) - newStr.Length;    //汉字所占的字节数
            newStr = newStr.Substring(newStr.Length - cutNum + cutNumLen, cutNum - cutNumLen);
            return newStr;
        }
        /// <summary>
        /// 指定长度字符串
        /// </summary>
        /// <param name="nums"></param>
        /// <returns></returns>
        private string SpaceN(int nums)
        {
            // Builds a string of nums spaces. Zero or a negative count returns "".
            string newStr = "";
            for (int i = 0; i < nums; i++)
            {
                newStr += " ";
            }
            return newStr;
        }
        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemSelect_Click(object sender, EventArgs e)
        {
            // The picker is shown modally, so its selection callback runs before ShowDialog
            // returns. The form is disposed once the dialog closes.
            t_rm_balance_branch model = new t_rm_balance_branch();
            //数据来源
            FrmItemSelect frm1 = new FrmItemSelect(SheetTransNo.Mutex, model, FilterMode.Cls, string.Empty,false);
            frm1.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
            frm1.ShowDialog();
            frm1.Dispose();
        }
        /// <summary>
        /// 选择之后的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection changes nothing.
            if (e.DataGridViewRows.Count <= 0) return;
            // A trailing row with an empty item number is the grid's blank new row. It is removed
            // so new items are not added after it. This relies on grid row indexes matching
            // DtSource row indexes.
            if (dgItem.Rows.Count > 0)
            {
                // 是否为新行
                if (dgItem.DtSource.Rows[dgItem.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    dgItem.DtSource.Rows.RemoveAt(dgItem.Rows.Count - 1);
                    dgItem.DtSource.AcceptChanges();
                }
            }
            string itemNo = string.Empty;
            decimal price = 0;
            RMBalanceBranchBll bllRMBalanceBranch = new RMBalanceBranchBll();
            int iFlow = 0;
            // Compute returns DBNull on an empty table, so iFlow stays 0 and the first added item
            // gets flow 1.
            if (dgItem.DtSource.Compute("Max(flow)", "") != DBNull.Value)
                int.TryParse(dgItem.DtSource.Compute("Max(flow)", "").ToString(), out iFlow);
            // Each added row gets flow iFlow + 1 + i. Because i also counts skipped duplicates,
            // flow numbers can have gaps.
            for (int i = 0; i < e.DataGridViewRows.Count; i++)
            {
                itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                // Items already in the table are skipped, so a duplicate selection adds nothing.
                // Single quotes are doubled so the item number stays a valid filter literal.
                if (dgItem.DtSource.Select(string.Format(" item_no = '{0}'", itemNo.Replace("'", "''"))).Length <= 0)
                {
                    DataRow nRow = dgItem.DtSource.NewRow();
                    nRow = dgItem.DtSource.NewRow();
                    nRow["flow"] = iFlow + 1 + i;
                    nRow["item_no"] = e.DataGridViewRows[i].Cells["item_no"].Value.ToString();
                    // An empty measure_flag stores "0", "2" stores counted (计数), and any other
                    // value stores weighed (计重). writeToLocal compares against these words.
                    string sMode = SIString.TryStr(e.DataGridViewRows[i].Cells["measure_flag"].Value);
                    if (string.IsNullOrEmpty(sMode))
                        nRow["weighing"] = "0";
                    else if (sMode == "2")
                        nRow["weighing"] = "计数";
                    else
                        nRow["weighing"] = "计重";
                    nRow["item_subno"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_subno"].Value);
                    nRow["unit"] = SIString.TryStr(e.DataGridViewRows[i].Cells["unit_no"].Value);
                    nRow["partno"] = cbBPartNo.Text.Trim();
                    nRow["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value);
                    nRow["item_subname"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_subname"].Value);
                    nRow["price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                    nRow["sale_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                    nRow["change_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["change_price"].Value);
                    nRow["en_dis"] = SIString.TryDec(e.DataGridViewRows[i].Cells["en_dis"].Value);
                    nRow["usedate"] = SIString.TryStr(e.DataGridViewRows[i].Cells["usedate"].Value);
                    // The id, which writeToLocal uses as the PLU when the PLU box is off, is the
                    // item number only when the PLU box is checked and _bDibaoQingFeng is false.
                    // Otherwise it is the flow.
                    if ((cBxPlu.Checked) && !_bDibaoQingFeng)
                        nRow["id"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                    else
                        nRow["id"] = nRow["flow"];
                    nRow["bartype"] = comboBoxBarType.Text;
                    // Pack, tare and extra columns start at zero so the fixed-width layouts in
                    // writeToLocal find values rather than empty cells.
                    nRow["packtype"] = "0";
                    nRow["tare"] = 0;
                    nRow["packweight"] = 0;
                    nRow["packerror"] = "0";
                    nRow["account"] = "0";
                    nRow["other1"] = "0";
                    nRow["other2"] = "0";
                    nRow["other3"] = "0";
                    nRow["other4"] = "0";
                    nRow["other5"] = "0";
                    nRow["other6"] = "0";
                    nRow["other7"] = "0";
                    nRow["other8"] = "0";
                    // 取调价信息
                    price = bllRMBalanceBranch.GetPSPrice(GVar.StockNo, SIString.TryStr(nRow["item_no"]));
                    if (price > 0)
                    {
                        nRow["sale_price"] = price;
                    }
                    dgItem.DtSource.Rows.Add(nRow);
                }
            }
            // Accepting changes marks the whole table, new rows included, as unchanged.
            dgItem.DtSource.AcceptChanges();
        }
    }
}
