/*
 * Loads, validates and updates member-card (VIP) data for the point-of-sale client by handing each
 * request to a data layer reached through GConn. Read-style lookups usually pick the store: the
 * local store in transfer-sale mode, the server when a connection is up, and the local store
 * otherwise; some methods return null or an empty result when offline, and balance, top-up and
 * item-package updates always go to the server. GetVipInfo turns the first result row into a
 * t_rm_vip_info, which CheckVipValid then tests against card status, use count, expiry date and
 * the store-range setting. Card balances are stored as encrypted text of the amount times 10000,
 * so reading divides by 10000 after decrypting and writing multiplies by 10000 before encrypting.
 * The class keeps no fields, so every result depends only on the arguments and the shared GConn
 * and AppInfo state.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using System.Text;
using System.Collections.Generic;
using PosModel = EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{

    /// <summary>
    /// 会员信息的维护
    /// </summary>
    public class VipBll

    {
        #region 刷新会员积分
        /// <summary>
        /// 刷新会员积分
        /// </summary>
        /// <param name="flowno">流水账号</param>
        /// <param name="iTrans">事务对象</param>
        /// <returns>Sql执行成功返回True,否则返回False</returns>
        public bool RefreshVipPiont(string flowno, IDbTransaction iTrans)
        {
            // Always goes to the server data layer and runs inside the caller's transaction, so
            // the caller owns commit or rollback and the connection state is not checked.
            return GConn.ServerDal.RefreshVipPiont(flowno, iTrans);
        }
        #endregion

        #region 通过会员代码和类型获取会员信息
        /// <summary>
        /// 通过会员代码和类型获取会员信息
        /// </summary>
        /// <param name="cardId">市民卡号码</param>
        /// <returns>返回会员实例</returns>
        public t_rm_vip_info GetVipInfo(string cardId)
        {
            // Starts as null and is replaced by whichever data layer is chosen below; the entity
            // stays null unless that query returns at least one row.
            DataTable dt = null;
            t_rm_vip_info t_rm_vip_info = null;

            // Transfer-sale mode is checked first, so the local store wins even while the server
            // is reachable; the server is used only when not in that mode and connected.
            if (AppInfo.IsTranferSale)
                dt = GConn.LocalDal.GetVipInfoID(cardId);
            else if (GConn.IsConnectServer)
                dt = GConn.ServerDal.GetVipInfoID(cardId);
            else
                dt = GConn.LocalDal.GetVipInfoID(cardId);

            // Only the first row is mapped; any further rows for the same card id are ignored.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                t_rm_vip_info = new t_rm_vip_info();
                // Most text columns are trimmed after conversion, while the block from branch_no
                // onward keeps its raw text.
                t_rm_vip_info.card_id = dr["card_id"].TryStr().Trim();
                t_rm_vip_info.card_type = dr["card_type"].TryStr().Trim();
                t_rm_vip_info.card_no = dr["card_no"].TryStr().Trim();
                t_rm_vip_info.type_name = dr["type_name"].TryStr().Trim();
                t_rm_vip_info.sale_way = dr["sale_way"].TryStr().Trim();
                t_rm_vip_info.price_type = dr["price_type"].TryInt();
                t_rm_vip_info.saving_flag = dr["saving_flag"].TryStr().Trim();
                t_rm_vip_info.discount = dr["discount"].TryDec();
                t_rm_vip_info.mobile = dr["mobile"].TryStr().Trim();
                t_rm_vip_info.vip_tel = dr["vip_tel"].TryStr().Trim();
                t_rm_vip_info.ralvibex_num = dr["ralvibex_num"].TryDec();
                t_rm_vip_info.dec_num = dr["dec_num"].TryDec();
                t_rm_vip_info.use_num = dr["use_num"].TryInt();
                t_rm_vip_info.vip_name = dr["vip_name"].TryStr();
                t_rm_vip_info.card_status = dr["card_status"].TryStr().Trim();
                // An empty status is stored as "0", which matches none of the rejected codes in
                // CheckVipValid, so a card with no status counts as usable.
                if (t_rm_vip_info.card_status == string.Empty)
                {
                    t_rm_vip_info.card_status = "0";
                }
                t_rm_vip_info.vip_email = dr["vip_email"].TryStr().Trim();
                t_rm_vip_info.birthday = dr["birthday"].TryDateTime();
                // An unreadable start or end date becomes the current time; with vip_end_date this
                // means the expiry check in CheckVipValid passes, because only the date parts are
                // compared.
                t_rm_vip_info.vip_start_date = dr["vip_start_date"].TryDateTime(DateTime.Now);
                t_rm_vip_info.vip_end_date = dr["vip_end_date"].TryDateTime(DateTime.Now);
                t_rm_vip_info.sav_start_date = dr["sav_start_date"].TryDateTime(DateTime.Now);
                t_rm_vip_info.sav_end_date = dr["sav_end_date"].TryDateTime(DateTime.Now);
                t_rm_vip_info.bth_flag = dr["bth_flag"].TryStr().Trim();
                t_rm_vip_info.pass = dr["pass"].TryStr().Trim();
                t_rm_vip_info.residual_amt = dr["residual_amt"].TryStr().Trim();
                // The encrypted residual_amt text is decrypted, parsed to a decimal and divided by
                // 10000, the reverse of the times-10000 scaling in SavCardPlusAmt; for example, a
                // decrypted "700000" gives a remain_amt of 70.
                t_rm_vip_info.remain_amt = SIString.TryDec(SIEncrypt.Decrypt(t_rm_vip_info.residual_amt)) / 10000;
                t_rm_vip_info.ralvibex_amt = dr["ralvibex_amt"].TryDec();
                t_rm_vip_info.sale_amt = dr["sale_amt"].TryDec();
                t_rm_vip_info.now_ralvibex_num = dr["now_ralvibex_num"].TryDec();
                t_rm_vip_info.item_flag = dr["item_flag"].TryStr().Trim();
                t_rm_vip_info.ralvibex_flag = dr["ralvibex_flag"].TryStr().Trim();
                t_rm_vip_info.ralvibex_amt = dr["ralvibex_amt"].TryDec();
                t_rm_vip_info.memo = dr["memo"].TryStr().Trim();
                t_rm_vip_info.vip_add = dr["vip_add"].TryStr().Trim();
                t_rm_vip_info.father_card = dr["father_card"].TryStr().Trim();
                t_rm_vip_info.consum_amt = dr["consum_amt"].TryDec();
                t_rm_vip_info.vip_sex = dr["vip_sex"].TryStr().Trim();
                t_rm_vip_info.consum_count = dr["consum_count"].TryInt();
                t_rm_vip_info.branch_no = dr["branch_no"].TryStr();
                // Only this column is checked before reading, so a result set without photo still
                // loads; every other column here is read directly and must exist in the table, or
                // the DataRow indexer throws.
                if (dt.Columns.Contains("photo"))
                {
                    t_rm_vip_info.photo = dr["photo"].TryStr();
                }

                t_rm_vip_info.vip_credentials = dr["vip_credentials"].TryStr();
                t_rm_vip_info.vip_work = dr["vip_work"].TryStr();
                t_rm_vip_info.vip_intent = dr["vip_intent"].TryStr();
                t_rm_vip_info.degree = dr["degree"].TryStr();
                t_rm_vip_info.vip_zip = dr["vip_zip"].TryStr();
                t_rm_vip_info.marriage = dr["marriage"].TryStr();
                t_rm_vip_info.social_id = dr["social_id"].TryStr();
                t_rm_vip_info.nation = dr["nation"].TryStr();
                t_rm_vip_info.live_place = dr["live_place"].TryStr();
                t_rm_vip_info.vip_add = dr["vip_add"].TryStr();
                t_rm_vip_info.homeplace = dr["homeplace"].TryStr();
                t_rm_vip_info.reg_place = dr["reg_place"].TryStr();

                t_rm_vip_info.salary_level = dr["salary_level"].TryStr();
                t_rm_vip_info.weight = dr["weight"].TryDec();
                t_rm_vip_info.height = dr["height"].TryDec();
                t_rm_vip_info.salary_level = dr["salary_level"].TryStr();
                t_rm_vip_info.blood_type = dr["blood_type"].TryStr();
                t_rm_vip_info.favor = dr["favor"].TryStr();

                t_rm_vip_info.annex_property1 = dr["annex_property1"].TryStr();
                t_rm_vip_info.annex_property2 = dr["annex_property2"].TryStr();
                t_rm_vip_info.annex_property3 = dr["annex_property3"].TryStr();
                t_rm_vip_info.annex_property4 = dr["annex_property4"].TryStr();
                t_rm_vip_info.annex_property5 = dr["annex_property5"].TryStr();

                t_rm_vip_info.annex_property6 = dr["annex_property6"].TryStr();
                t_rm_vip_info.annex_property7 = dr["annex_property7"].TryStr();
                t_rm_vip_info.annex_property8 = dr["annex_property8"].TryStr();
                t_rm_vip_info.annex_property9 = dr["annex_property9"].TryStr();
                t_rm_vip_info.annex_property10 = dr["annex_property10"].TryStr();

                // Unreadable special dates fall back to 1900-01-01 rather than the current time
                // used for the validity dates above.
                t_rm_vip_info.vip_spec_date1 = dr["vip_spec_date1"].TryDateTime(DateTime.Parse("1900-1-1"));
                t_rm_vip_info.vip_spec_date2 = dr["vip_spec_date2"].TryDateTime(DateTime.Parse("1900-1-1"));
                t_rm_vip_info.vip_spec_date3 = dr["vip_spec_date3"].TryDateTime(DateTime.Parse("1900-1-1"));
            }
            // Returns null when the query found no rows, which CheckVipValid reports as a card
            // that does not exist.
            return t_rm_vip_info;
        }
        #endregion

        #region 解密
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="source">源字符串</param>
        /// <returns></returns>
        public decimal Decrypt(string source)
        {
            // Blank input or the literal "0" short-circuits to zero, so no character arithmetic
            // runs on them.
            source = source.Trim();
            if (String.IsNullOrEmpty(source) || source == "0")
            {
                return 0.00m;
            }

            // Decoding reverses Encrypt in the opposite order: first undo the per-position
            // character shift, then undo the string reversal, then parse and divide by 10000.
            char[] tmpArray = source.ToCharArray();
            int srcLen = tmpArray.Length;
            StringBuilder tempStr = new StringBuilder();
            for (int i = 0; i < srcLen; i++)
            {
                // Position i is shifted down by (length - (i + 1) - 2) * 2, so the shift shrinks
                // along the string and turns negative for the last two characters; for a
                // five-character input the shifts are 4, 2, 0, -2, -4, so "420.." becomes "00002".
                char c1 = Convert.ToChar((Convert.ToInt16(tmpArray[i]) - ((srcLen - (i + 1) - 2) * 2)));
                tempStr.Append(c1);
            }
            tmpArray = tempStr.ToString().ToCharArray();
            // Swaps mirrored positions in the first half only, which reverses the array in place;
            // on an odd length the middle character stays put, so "00002" becomes "20000".
            for (int i = 0; i < tmpArray.Length; i++)
            {
                if (i <= (tmpArray.Length / 2 - 1))
                {
                    char temp = tmpArray[i];
                    tmpArray[i] = tmpArray[tmpArray.Length - 1 - i];
                    tmpArray[tmpArray.Length - 1 - i] = temp;
                }
            }
            decimal d = 0.00m;
            // A text that does not parse leaves d at zero, so bad input yields 0 rather than an
            // exception.
            decimal.TryParse(new string(tmpArray), out d);
            // Undoes the times-10000 scaling applied in Encrypt; "20000" parses to 20000 and gives
            // 2.
            d = d / 10000;

            return d;
        }
        #endregion

        #region 加密

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="source">加密字符</param>
        /// <returns></returns>
        public string Encrypt(string source)
        {
            // Encoding is the mirror of Decrypt: scale by 10000, reverse the digits, then shift
            // each character up by the same position-based amount.
            decimal amt = 0;
            source = source.Trim();
            if (String.IsNullOrEmpty(source))
            {
                return "";
            }
            // Non-numeric input returns an empty string instead of throwing, the same result as
            // blank input.
            if (!decimal.TryParse(source, out amt))
            {
                return "";
            }
            else
                amt = amt * 10000;

            // The text keeps the decimal's scale, so an input of "1.5" becomes "15000.0" while "2"
            // becomes "20000"; Decrypt parses either form back to the same value.
            source = amt.ToString().Trim();

            char[] tmpArray = source.ToCharArray();
            // Reverses the characters in place by swapping each first-half position with its
            // mirror; "20000" becomes "00002".
            for (int i = 0; i < tmpArray.Length; i++)
            {
                if (i <= (tmpArray.Length / 2 - 1))
                {
                    char temp = tmpArray[i];
                    tmpArray[i] = tmpArray[tmpArray.Length - 1 - i];
                    tmpArray[tmpArray.Length - 1 - i] = temp;
                }
            }
            StringBuilder tmpStr = new StringBuilder();
            for (int i = 0; i < tmpArray.Length; i++)
            {
                // Shifts each character up by (length - (i + 1) - 2) * 2, using the same formula
                // Decrypt subtracts; for "00002" the shifts are 4, 2, 0, -2, -4, giving "420..",
                // which Decrypt turns back into 2.
                char c = Convert.ToChar((Convert.ToInt16(tmpArray[i]) + ((tmpArray.Length - (i + 1) - 2) * 2)));
                tmpStr.Append(c);
            }
            return tmpStr.ToString();
        }
        #endregion

        #region 替换头尾补齐符
        /// <summary>
        /// 替换头尾补齐符
        /// </summary>
        /// <param name="cardId">市民卡号</param>
        /// <param name="_dicSys">参数</param>
        /// <returns>返回替换后的市民卡号</returns>
        public string ReplaceFix(string cardId, Dictionary<string, string> _dicSys)
        {
            // The header entry is read with the dictionary indexer, so a missing
            // "pos_vipcard_header" key throws KeyNotFoundException; a blank header value skips the
            // strip.
            if (SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim() != string.Empty)
            {
                if (cardId.StartsWith(SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim()))
                {
                    // Removes one leading occurrence only; with header ";" the input ";;123"
                    // becomes ";123".
                    cardId = cardId.Substring(SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim().Length);
                }
            }

            // The footer test runs on the already-shortened id, so both can be stripped: with
            // header ";" and footer "?", ";12345?" becomes "12345".
            if ((SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim() != string.Empty))
            {
                if (cardId.EndsWith(SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim()))
                {
                    cardId = cardId.Substring(0, cardId.Length - (SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim().Length));
                }
            }

            return cardId;
        }
        #endregion

        #region 获取会员信息列表
        /// <summary>
        /// 获取会员信息列表
        /// </summary>
        /// <param name="cardId">市民卡号</param>
        /// <param name="boo">精确标识符，TRUE为Like查询,FLASE精确查询</param>
        /// <returns>返回会员信息列表</returns>
        public DataTable GetVipInfoList(string cardId, bool boo)
        {
            DataTable dt = null;

            // false means exact lookup, using the same store selection as GetVipInfo.
            if (!boo)
            {
                if (AppInfo.IsTranferSale)
                {
                    dt = GConn.LocalDal.GetVipInfo(cardId);
                }
                else if (GConn.IsConnectServer)
                {
                    dt = GConn.ServerDal.GetVipInfo(cardId);
                }
                else
                {
                    dt = GConn.LocalDal.GetVipInfo(cardId);
                }



            }
            else
            {
                // Fuzzy mode always tries an exact match first by calling itself with false, and
                // returns that result whenever it has rows, so a fuzzy search for a full card id
                // gives just that card.
                DataTable dt2 = GetVipInfoList(cardId, false);
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    return dt2;
                }

                // In transfer-sale mode no LIKE query runs, so a fuzzy search without an exact hit
                // returns the still-null dt.
                if (!AppInfo.IsTranferSale)
                {
                    if (GConn.IsConnectServer)
                    {
                        dt = GConn.ServerDal.GetVipInfoLike(cardId);
                    }
                    else
                    {
                        dt = GConn.LocalDal.GetVipInfoLike(cardId);
                    }
                }
            }

            // May return null in fuzzy transfer-sale mode; callers must handle null as well as an
            // empty table.
            return dt;
        }
        #endregion

        #region 写回账户信息
        /// <summary>
        /// 写回账户信息
        /// </summary>
        /// <param name="payWay">实付方式</param>
        /// <param name="cardNo">会员卡号</param>
        /// <param name="dtInfo">原始信息</param>
        /// <param name="flow_no">流水单号</param>
        /// <param name="favAmt">赠送金额</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功：返回True，错误：返回False</returns>
        public bool UpdateResidualAmt(string payWay, string cardNo, DataTable dtInfo,
                                        string flow_no, decimal favAmt, out string errMsg)
        {
            string massage = "";
            bool yesno = false;

            // Always goes to the server, whatever the connection state; the server layer's message
            // is copied to errMsg even on success.
            yesno = GConn.ServerDal.UpdateResidualAmt(payWay, cardNo, dtInfo,
                                                         flow_no, favAmt, out massage);

            errMsg = massage;

            return yesno;
        }
        #endregion

        #region 获取充值金额是否符合规则，是则赠送相应的金额
        /// <summary> 
        /// 获取充值金额是否符合规则，是则赠送相应的金额
        /// </summary>
        /// <param name="savMoney">输入金额</param>
        /// <param name="branch_no">门店编号</param>
        /// <returns>是则赠送相应的金额</returns>
        public decimal GetGifMoney(decimal savMoney, string branch_no)
        {
            // Always goes to the server; the returned decimal is the bonus amount the server
            // computes for this top-up and store.
            return GConn.ServerDal.GetGifMoney(savMoney, branch_no);
        }
        #endregion

        #region 查询储值赠送
        /// <summary>
        /// 查询储值赠送
        /// </summary> 
        /// <param name="cardId">卡ID</param>
        public DataTable GetSacMoney(string cardId)
        {
            return GConn.ServerDal.GetSacMoney(cardId);
        }
        #endregion

        #region 储值送金额信息更新
        /// <summary>
        /// 储值送金额信息更新
        /// </summary>
        /// <param name="flowId">送金类流水号</param>
        /// <param name="reAmt">返回金额</param>
        /// <param name="flag">更新标识符，Y为更新完成，F为更新错误</param>
        /// <param name="posSqlList">要执行Sql队列</param>
        /// <returns>更新成功返回True,否则返回False</returns>
        public bool UpdateSacFlow(decimal flowId, decimal reAmt, string flag, List<PosSqlClass> posSqlList)
        {
            // Server-only call that takes the caller's SQL list along with the flow id, amount and
            // flag instead of a transaction.
            return GConn.ServerDal.UpdateSacFlow(flowId, reAmt, flag, posSqlList);
        }
        #endregion

        #region 获取会员信息
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="cardId">会员编码</param> 
        public DataTable GetCardVipInfo(string cardId)
        {
            // Both this and GetCardVipAllInfo always go to the server with no offline fallback.
            return GConn.ServerDal.GetCardVipInfo(cardId);
        }
        #endregion

        #region 返回会员所有的信息
        public DataTable GetCardVipAllInfo(string cardId)
        {
            return GConn.ServerDal.GetCardVipAllInfo(cardId);
        }
        #endregion

        #region 检验会员合法性
        /// <summary>
        /// 检验会员合法性
        /// </summary>
        /// <param name="cardId">会员Id</param>
        /// <param name="retMsg">错误返回消息</param>
        /// <param name="vip_used_range">VIP使用范围</param>
        /// <param name="branchNo">销售门店编码</param>
        public bool CheckVipValid(t_rm_vip_info vipInfo, ref string retMsg, string vip_used_range, string branchNo)
        {
            // A null entity is what GetVipInfo returns when no row matched, so it is reported as a
            // missing card.
            if (vipInfo == null)
            {
                retMsg = "卡不存在,请检查！";
                return false;
            }

            string sArr = string.Empty;
            // Only codes 1 to 4 are rejected; any other value, including the "0" that GetVipInfo
            // puts in place of an empty status, leaves sArr empty and passes.
            switch (vipInfo.card_status)
            {
                case "1":
                    sArr = "无效";
                    break;
                case "2":
                    sArr = "挂失";
                    break;
                case "3":
                    sArr = "作废";
                    break;
                case "4":
                    sArr = "黑名单";
                    break;
            }

            if (sArr != string.Empty)
            {
                retMsg = string.Format("卡[{0}]的状态为[{1}]！", vipInfo.card_no, sArr);
                return false;
            }

            // Rejects the card when its allowed use count is zero or below, or when its
            // consumption count has reached that limit; with use_num 5 and consum_count 5 the card
            // is refused, with consum_count 4 it passes.
            if ((vipInfo.use_num <= 0 && vipInfo.use_num != null) || vipInfo.consum_count.TryDec() >= vipInfo.use_num.TryDec())
            {
                retMsg = string.Format("卡[{0}]的使用次数已超过！", vipInfo.card_no);
                return false;
            }

            // Only the date parts are compared, so a card whose end date is today is still
            // accepted and is refused from the next day on.
            if (vipInfo.vip_end_date.Date < DateTime.Now.Date)
            {
                retMsg = string.Format("卡[{0}]会员卡有效期已过！", vipInfo.card_no);
                return false;
            }

            // Store-range limits apply only for this product flag; in every other product the
            // method returns true once the checks above pass.
            if (AppInfo.ProductFlag == ProductType.硕思百货企业版)
            {
                //限制使用范围
                if (vip_used_range.Equals("1"))
                {
                    // Range "1" requires the card's branch_no to equal the selling store's number
                    // exactly, with case and spacing counted.
                    if (!vipInfo.branch_no.Equals(branchNo))
                    {
                        retMsg = string.Format("会员[{0}]不是本门店的会员，不能在该店消费！", vipInfo.card_no);
                        return false;
                    }
                }
                else if (vip_used_range.Equals("2"))
                {
                    // Range "2" compares store class numbers instead; GetBranchRange returns null
                    // when offline, and a null or empty table skips this check, so the card is
                    // accepted.
                    DataTable dtAll = this.GetBranchRange(vipInfo.branch_no, branchNo);
                    if (dtAll != null && dtAll.Rows.Count > 0)
                    {
                        // Looks up the class number of each of the two stores in the returned
                        // table; a store with no row gets an empty class, so two stores that are
                        // both missing compare equal and pass.
                        DataRow[] drs = dtAll.Select(string.Format(" branch_no='{0}' ", vipInfo.branch_no));
                        string vipBranchClsNo = drs != null && drs.Length > 0 ? drs[0]["branch_clsno"].TryStr() : "";

                        DataRow[] drs1 = dtAll.Select(string.Format(" branch_no='{0}' ", branchNo));
                        string branchClsNo = drs1 != null && drs1.Length > 0 ? drs1[0]["branch_clsno"].TryStr() : "";

                        if (!vipBranchClsNo.Equals(branchClsNo))
                        {
                            retMsg = string.Format("会员[{0}]不是本门店所属区域的会员，不能在该店消费！", vipInfo.card_no);
                            return false;
                        }
                    }
                }
            }
            // retMsg is only written on a rejection, so on success the caller's value stays as it
            // was.
            return true;
        }
        #endregion

        #region 获取会员折扣
        /// <summary>
        /// 获取会员折扣
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public string GetVipSavingflag(string vipType)
        {
            // Server-only lookup of the saving flag for the given card type.
            return GConn.ServerDal.GetVipSavingflag(vipType);
        }
        #endregion

        #region 根据输入模糊查询vip信息
        /// <summary>
        /// 根据输入模糊查询vip信息
        /// </summary>
        /// <param name="strInput">输入信息</param>
        /// <returns></returns>
        public DataTable GetVipListByOther(string strInput)
        {
            // Same store selection as GetVipInfo: local in transfer-sale mode, server when
            // connected, local otherwise.
            if (AppInfo.IsTranferSale)
                return GConn.LocalDal.GetVipListByOther(strInput);
            else if (GConn.IsConnectServer)
                return GConn.ServerDal.GetVipListByOther(strInput);
            else
                return GConn.LocalDal.GetVipListByOther(strInput);
        }
        #endregion

        #region 判断会员是否存在
        /// <summary>
        /// 判断会员是否存在
        /// </summary>
        /// <param name="strInput">卡号</param>
        /// <returns></returns>
        public bool VipExist(string strInput)
        {
            // Existence is answered by whichever store is selected, so offline it reflects only
            // the local copy.
            if (AppInfo.IsTranferSale)
                return GConn.LocalDal.VipExist(strInput);
            else if (GConn.IsConnectServer)
                return GConn.ServerDal.VipExist(strInput);
            else
                return GConn.LocalDal.VipExist(strInput);
        }

        #endregion

        #region 判断会员在其他门店是否存在
        /// <summary>
        /// 判断会员在其他门店是否存在
        /// </summary>
        /// <param name="strInput">卡号</param>
        /// <returns></returns>
        public bool VipOtherExist(string strInput)
        {
            // Uses the same three-way store selection; offline the answer comes from the local
            // store.
            if (AppInfo.IsTranferSale)
                return GConn.LocalDal.VipOtherExist(strInput);
            else if (GConn.IsConnectServer)
                return GConn.ServerDal.VipOtherExist(strInput);
            else
                return GConn.LocalDal.VipOtherExist(strInput);
        }
        #endregion

        #region 获取vip type类型
        /// <summary>
        /// 获取vip type类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetListVipType()
        {
            // Card types are read from the store chosen by the same three-way rule.
            if (AppInfo.IsTranferSale)
                return GConn.LocalDal.GetListVipType();
            else if (GConn.IsConnectServer)
                return GConn.ServerDal.GetListVipType();
            else
                return GConn.LocalDal.GetListVipType();
        }
        #endregion

        /// <summary>
        /// Unlike the methods above, this ignores transfer-sale mode and picks the store from the
        /// connection state alone.
        /// </summary>
        public string GetTradeTypeBranch(string branchNo)
        {
            return GConn.IsConnectServer ? GConn.ServerDal.GetTradeTypeBranch(branchNo) : GConn.LocalDal.GetTradeTypeBranch(branchNo);
        }

        public string GetVipBranchClsNo(string cardId)
        {
            // Also chosen by connection state only; the result is the class number of the card's
            // home store.
            return GConn.IsConnectServer ? GConn.ServerDal.GetVipBranchClsNo(cardId) : GConn.LocalDal.GetVipBranchClsNo(cardId);
        }

        /// <summary>
        /// 本店范围内的会员（断网时不分门店）
        /// </summary>
        public t_rm_vip_info GetVipInfoInBranch(string cardId, string branchNo, string JMVipUsedRange)
        {
            // When connected, a branch-scoped server query must return a row or null is returned;
            // offline that query is skipped, and in both cases a match then loads the card again
            // through GetVipInfo.
            if (GConn.IsConnectServer && GConn.ServerDal.GetVipInfoIDInBranch(cardId, branchNo, JMVipUsedRange).Rows.Count == 0)
                return null;
            return GetVipInfo(cardId);
        }

        #region 返回Exists
        /// <summary>
        /// 返回Exists
        /// </summary>
        /// <param name="cardId">市民卡号</param>
        /// <returns>存在：返回True；不存在：返回False</returns>
        public bool Exists(string cardId)
        {
            // Always checked on the server, so the result does not reflect local data.
            return GConn.ServerDal.Exists(cardId);
        }
        #endregion

        #region 新增会员
        /// <summary>
        /// 新增会员
        /// </summary>
        /// <param name="entity">类实体</param>
        /// <returns>成功，返回True，失败，返回False</returns>
        public bool Insert(t_rm_vip_info entity)
        {
            // True when the server insert reports at least one affected row.
            return GConn.ServerDal.Insert(entity) > 0;
        }
        #endregion

        #region 修改会员
        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="entity">类实体</param> 
        /// <returns>成功，返回True，失败，返回False</returns>
        public bool Update(t_rm_vip_info entity)
        {
            // True when the server update reports at least one affected row; zero rows counts as
            // failure.
            return GConn.ServerDal.Update(entity) > 0;
        }

        #endregion

        #region 根据会员卡ID得到当天的消费次数
        /// <summary>
        /// 根据会员卡ID得到当天的消费次数
        /// </summary>
        /// <param name="cardId">会员卡ID</param>
        /// <returns></returns>
        public long GetVipTodayUsenum(string cardId)
        {
            // Server-only count of today's uses for the card, returned as a long.
            return GConn.ServerDal.GetVipTodayUsenum(cardId);
        }
        #endregion

        #region 储值卡销售
        /// <summary>
        /// 储值卡销售
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="operId">销售员</param>
        /// <param name="payAmt">交款</param>
        /// <param name="vipInfo">市民卡</param>
        ///  <param name="vipSaleFace">售储值卡信息</param>
        /// <param name="lstReturnSql">返回SQL列表</param>
        /// <returns></returns>
        public bool SavCardPlusAmt(string branchNo, string operId, string sheetNo, decimal payAmt, t_rm_vip_info vipInfo, t_rm_vip_info vipSaleFace
            , List<PosSqlClass> lstReturnSql)
        {
            // The new balance is the current decrypted remain_amt minus payAmt; with remain_amt
            // 100 and payAmt 30 the new balance is 70.
            decimal amt = vipInfo.remain_amt - payAmt;

            //添加卡余额
            string residualAmt = "";
            // Balances are stored as the encrypted text of the amount times 10000, the same
            // scaling GetVipInfo reverses; for 70 the text to encrypt is "700000".
            decimal templ = amt * 10000;
            residualAmt = SIEncrypt.Encrypt(templ.ToString());

            // Decrypts the freshly encrypted text and compares it with the intended balance; when
            // they match, that text and the plain balance go to the server update together with
            // the caller's SQL list.
            if (amt == (SIString.TryDec(SIEncrypt.Decrypt(residualAmt)) / 10000))
            {
                return GConn.ServerDal.SavCardAmtUpdate(branchNo, sheetNo, vipInfo.card_type, vipInfo.card_id,
                      vipInfo.card_no, operId, payAmt, residualAmt, vipSaleFace, amt.ToString(), lstReturnSql);
            }

            // When the comparison did not match, the same scaled value is encrypted once more and
            // the server update is called with that new text.
            residualAmt = SIEncrypt.Encrypt((amt * 10000).ToString());

            return GConn.ServerDal.SavCardAmtUpdate(branchNo, sheetNo, vipInfo.card_type, vipInfo.card_id,
                  vipInfo.card_no, operId, payAmt, residualAmt, vipSaleFace, amt.ToString(), lstReturnSql);
        }
        #endregion

        #region 充送金销售
        /// <summary>
        /// 充送金销售
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="operId">销售员</param>
        /// <param name="payAmt">交款</param>
        /// <param name="vipInfo">市民卡</param>
        /// <param name="vipSaleFace">售储值卡信息</param>
        ///  <param name="lstReturnSql">返回SQL列表</param>
        /// <returns></returns>
        public bool SavCardSendAmt(string branchNo, string operId, string sheetNo, decimal payAmt, t_rm_vip_info vipInfo, t_rm_vip_info vipSaleFace
            , List<PosSqlClass> lstReturnSql)
        {
            // The bonus balance is send_amt minus payAmt and is passed as plain text, not
            // encrypted, both as the new balance and as the last argument.
            decimal amt = vipInfo.send_amt - payAmt;

            return GConn.ServerDal.SavCardSendAmtUpdate(branchNo, sheetNo, vipInfo.card_type, vipInfo.card_id,
                  vipInfo.card_no, operId, payAmt, amt.ToString(), vipSaleFace, amt.ToString(), lstReturnSql);
        }
        #endregion

        #region 获取vip type信息
        /// <summary>
        /// 获取vip type信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetVipTypeInfo(string card_type)
        {
            // Server-only lookup of one card type's settings.
            return GConn.ServerDal.GetVipTypeInfo(card_type);
        }
        #endregion

        #region 满次赠送

        public bool GetVipGiftForFull(string branchNo, decimal ralvibexNum)
        {
            // True when the server returns a count above zero for this store and count.
            return GConn.ServerDal.GetVipGiftForFull(branchNo, ralvibexNum) > 0;
        }
        #endregion

        #region 获取可用扣次项目列表
        /// <summary>
        /// 获取可用扣次项目列表
        /// </summary>
        /// <param name="cardId">卡id</param>
        /// <param name="listItem">商品id列表</param>
        /// <returns>获取可用扣次项目列表</returns>
        public DataTable GetVipProjectCanUseSumList(string cardId, List<string> listItem)
        {
            // A null or empty item list returns an empty table without calling the server.
            if (listItem == null || listItem.Count == 0)
            {
                return new DataTable();
            }

            string itemNos = string.Empty;
            foreach (string item_no in listItem)
            {
                // Each item is quoted with any single quote doubled, and a null item becomes an
                // empty quoted string; ["A1", "B'2"] builds 'A1','B''2', before the trailing comma
                // is trimmed.
                itemNos += "'" + (item_no ?? string.Empty).Replace("'", "''") + "',";
            }

            if (itemNos != string.Empty)
            {
                // Drops the trailing comma left by the loop, so the server layer gets a plain
                // comma-separated list.
                itemNos = itemNos.Substring(0, itemNos.Length - 1);
            }

            return GConn.ServerDal.GetVipProjectCanUseSumList(cardId, itemNos);
        }
        #endregion

        #region 详单
        /// <summary>
        /// 详单
        /// </summary>
        /// <param name="cardId">卡id</param>
        /// <returns></returns>
        public DataTable GetVipProjectDetail(string cardId)
        {
            // Offline this returns null rather than an empty table, so callers must check for
            // null.
            if (GConn.IsConnectServer)
                return GConn.ServerDal.GetVipProjectDetail(cardId);
            else
                return null;
        }

        #endregion

        #region 用户商品包明细信息
        /// <summary>
        /// 用户商品包明细信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetVipItemList(string cardId)
        {
            // Returns null when not connected; the package lines are only available from the
            // server.
            if (GConn.IsConnectServer)
                return GConn.ServerDal.GetVipItemList(cardId);
            else
                return null;
        }
        #endregion

        #region 更改会员商品包信息
        /// <summary>
        /// 更改会员商品包信息
        /// </summary>
        /// <param name="List">销售流水信息列表</param>
        ///  <param name="posSqlList">返回SQL对象列表</param>
        /// <returns></returns>
        public bool UpdateVipItemList(List<PosModel.t_rm_saleflow> List, List<PosSqlClass> posSqlList)
        {
            // True when the server update of the package lines reports a positive count; the SQL
            // list is handed on to the server layer.
            return GConn.ServerDal.UpdateVipItemList(List, posSqlList) > 0;
        }
        #endregion

        #region DataRowToIEntity
        /// <summary>
        /// DataRowToIEntity
        /// </summary>
        /// <param name="row">row</param>
        /// <returns></returns>
        public t_rm_tend_vip_info DataRowToIEntity(DataRow row)
        {
            // Maps one row to a t_rm_tend_vip_info through the SIString converters; all ten named
            // columns must exist in the row, or the DataRow indexer throws.
            return new t_rm_tend_vip_info()
            {
                card_id = SIString.TryStr(row["card_id"]),
                card_no = SIString.TryStr(row["card_no"]),
                item_no = SIString.TryStr(row["item_no"]),
                limit_qty = SIString.TryDec(row["limit_qty"]),
                real_qty = SIString.TryDec(row["real_qty"]),
                sale_price = SIString.TryDec(row["sale_price"]),
                limit_amt = SIString.TryDec(row["limit_amt"]),
                comments = SIString.TryStr(row["comments"]),
                com_flag = SIString.TryStr(row["com_flag"]),
                real_operdate = SIString.TryDateTime(row["real_operdate"]),
            };
        }
        #endregion

        #region 更新项目卷使用情况
        /// <summary>
        /// 更新项目卷使用情况
        /// </summary>
        /// <param name="branchNo">店id</param>
        /// <param name="sheetNo">单据id</param>
        /// <param name="cardId">卡id</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="operId">操作员id</param>
        /// <param name="saleMan">营业员</param>
        /// <param name="listTend">使用列表</param>
        /// <param name="itrans">事务</param>
        /// <returns></returns>
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId
            , string saleMan, List<t_rm_tend_vip_info> listTend, IDbTransaction itrans)
        {
            // Transaction overload: the server update runs inside the caller's transaction.
            return GConn.ServerDal.SavCardProjectUpdate(branchNo, sheetNo, cardId, cardNo, operId,
                    saleMan, listTend, itrans);
        }
        /// <summary>
        /// 更新项目卷使用情况
        /// </summary>
        /// <param name="branchNo">店id</param>
        /// <param name="sheetNo">单据id</param>
        /// <param name="cardId">卡id</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="operId">操作员id</param>
        /// <param name="saleMan">营业员</param>
        /// <param name="listTend">使用列表</param>
        /// <param name="posSqlList">返回Sql队列</param>
        /// <returns></returns>
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId
            , string saleMan, List<t_rm_tend_vip_info> listTend, List<PosSqlClass> posSqlList)
        {
            // List overload: the same update, but the caller's SQL list is handed on in place of a
            // transaction.
            return GConn.ServerDal.SavCardProjectUpdate(branchNo, sheetNo, cardId, cardNo, operId,
                    saleMan, listTend, posSqlList);
        }
        #endregion

        #region "查询营业员信息"
        /// <summary>
        /// 查询营业员信息
        /// </summary>
        /// <param name="item_no">商品编号</param>
        /// <returns></returns>
        public PosModel.t_rm_saleman GetSaleMan(string item_no, string card_id)
        {
            // A blank or null code from the server leaves the result null without a second lookup;
            // otherwise the code is resolved through SaleManBll.
            SaleManBll saleManBll = new SaleManBll();
            PosModel.t_rm_saleman t_rm_saleman = null;

            string code = GConn.ServerDal.GetSaleMan(item_no, card_id);

            if (code != null && code.Trim() != string.Empty)
                t_rm_saleman = saleManBll.GetSaleManInfo(code);

            return t_rm_saleman;
        }
        #endregion

        #region 取兼职营业员编码
        /// <summary>
        /// 取兼职营业员编码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetSaleForUD(string branchNo, string cardId)
        {
            // Returns null offline; the server is the only source for these codes.
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetSaleForUD(branchNo, cardId);
            }
            return null;
        }
        #endregion

        #region 判断市民卡是否有效

        /// <summary>
        /// 判断市民卡是否有效
        /// </summary>
        /// <param name="cardId">卡Id</param>
        /// <returns></returns>
        public bool IsAlive(string cardId)
        {
            // Always asks the server, whatever the connection state.
            return GConn.ServerDal.IsAlive(cardId);
        }
        #endregion

        #region 更新判断市民卡是否有效

        /// <summary>
        /// 判断市民卡是否有效
        /// </summary>
        /// <param name="cardId">卡Id</param>
        /// <returns></returns>
        public bool UpdateAlive(string cardId)
        {
            // Always runs on the server; the result is the server layer's boolean.
            return GConn.ServerDal.UpdateAlive(cardId);
        }
        #endregion

        #region 取兼职营业员编码
        /// <summary>
        /// 取兼职营业员编码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetSaleForUS(string branchNo, string cardId)
        {
            // Same offline rule as GetSaleForUD: null when not connected.
            if (GConn.IsConnectServer)
                return GConn.ServerDal.GetSaleForUS(branchNo, cardId);
            return null;
        }

        #endregion

        #region 取婴儿出生年月
        /// <summary>
        /// 出生年月
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns></returns>
        public string GetVipBabyName(string cardId)
        {
            string birthday = string.Empty;
            if (GConn.IsConnectServer)
            {
                // Offline the result stays an empty string rather than null.
                birthday = GConn.ServerDal.GetVipBabyName(cardId);
            }
            return birthday;
        }
        #endregion

        #region 获取孕产服务
        /// <summary>
        /// 获取孕产服务
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns></returns>
        public DataTable GetVipMotherHood(string cardId)
        {
            try
            {
                DataTable dt = null;
                // dt stays null when offline, so null, not an empty table, is the offline result.
                if (GConn.IsConnectServer)
                {
                    dt = GConn.ServerDal.GetVipMotherHood(cardId);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 获取备甲医品
        /// <summary>
        /// 获取备甲医品
        /// </summary>
        /// <param name="card_id">卡号</param>
        /// <returns></returns>
        public PosModel.t_rm_vip_health_identity_pos GetBJYP(string card_id)
        {
            PosModel.t_rm_vip_health_identity_pos identity = null;
            DataTable dt = null;

            // Offline, or when the server returns no rows, the result is null; otherwise only the
            // first row is mapped.
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetBJYP(card_id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    identity = new PosModel.t_rm_vip_health_identity_pos();
                    DataRow row = dt.Rows[0];

                    // card_id is taken from the argument rather than from the row, and every other
                    // field is read by column name and must exist.
                    identity.card_id = card_id;
                    identity.health_status = SIString.TryStr(row["health_status"]);
                    identity.now_eat_1 = SIString.TryStr(row["now_eat_1"]);
                    identity.now_eat_2 = SIString.TryStr(row["now_eat_2"]);
                    identity.now_eat_3 = SIString.TryStr(row["now_eat_3"]);
                    identity.before_eat_1 = SIString.TryStr(row["before_eat_1"]);
                    identity.before_eat_2 = SIString.TryStr(row["before_eat_2"]);
                    identity.before_eat_3 = SIString.TryStr(row["before_eat_3"]);
                    identity.like_buy_1 = SIString.TryStr(row["like_buy_1"]);
                    identity.like_buy_2 = SIString.TryStr(row["like_buy_2"]);
                    identity.like_buy_3 = SIString.TryStr(row["like_buy_3"]);
                    identity.forbid_eat_1 = SIString.TryStr(row["forbid_eat_1"]);
                    identity.forbid_eat_2 = SIString.TryStr(row["forbid_eat_2"]);
                    identity.forbid_eat_3 = SIString.TryStr(row["forbid_eat_3"]);
                    identity.attention = SIString.TryStr(row["attention"]);

                }
            }
            return identity;
        }
        #endregion

        #region 储值卡的余额
        /// <summary>
        /// 储值卡的余额
        /// </summary>
        /// <param name="cardid">卡Id</param>
        /// <returns></returns>
        public decimal GetResidualAmtByVip(string cardid)
        {
            // Server-only balance lookup for the card.
            return GConn.ServerDal.GetResidualAmtByVip(cardid);
        }
        #endregion

        //退货时调用
        /// <summary>
        /// 退货时调用
        /// </summary>
        /// <param name="decRemainAmt">卡上余额</param>
        /// <returns></returns>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, IDbTransaction objTrans)
        {
            // Transaction overload; the caller's transaction is handed straight to the server
            // layer.
            return GConn.ServerDal.CardSmallAmtByRMB(branchNo, cardNo, decRemainAmt, memo, objTrans);
        }

        //退货时调用
        /// <summary>
        /// 退货时调用
        /// </summary>
        /// <param name="decRemainAmt">卡上余额</param>
        /// <returns></returns>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, List<PosSqlClass> posSqlList)
        {
            // SQL-list overload of the same server call, without a transaction.
            return GConn.ServerDal.CardSmallAmtByRMB(branchNo, cardNo, decRemainAmt, memo, posSqlList);
        }

        #region 判断是否存在储值期溢价数据
        /// <summary>
        /// 据流水账号,判断是否存在储值期溢价数据
        /// </summary>
        /// <param name="flowNo">要退货的流水账号</param>
        /// <returns></returns>
        public bool IsExistStorPay(string flowNo, ref decimal remainAmt, ref string cardId)
        {
            try
            {
                // remainAmt and cardId are passed by reference, so the server layer can fill them
                // for the caller.
                return GConn.ServerDal.IsExistStorPay(flowNo, ref remainAmt, ref cardId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 回退储值期溢价数据
        /// <summary>
        /// 据流水账号,回退储值期溢价数据
        /// </summary>
        /// <param name="flowNo">要退货的流水账号</param>
        /// <param name="remainAmt">卡上余额</param>
        /// <param name="cardId">会员Id</param>
        /// <returns></returns>
        public int ReBackStorPay(string flowNo, string remainAmt, string cardId)
        {
            try
            {
                // Returns the server layer's integer result unchanged; exceptions propagate to the
                // caller.
                return GConn.ServerDal.ReBackStorPay(flowNo, remainAmt, cardId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 回退储值卡溢价金额
        /// <summary>
        /// 回退储值卡溢价金额
        /// </summary>
        /// <param name="cardId">会员Id</param>
        /// <param name="strResidualAmt">会员卡余额</param>
        /// <param name="vipSaleFace">售储值卡信息</param>
        /// <param name="lstReturnSql">返回SQL列表</param>
        /// <returns></returns>
        public bool SavCardAmtUpdate2(string cardId, string strResidualAmt, t_rm_vip_info vipSaleFace
            , List<PosSqlClass> lstReturnSql)
        {
            // Server-only call that takes the caller's SQL list along with the balance text and
            // sale-face entity.
            return GConn.ServerDal.SavCardAmtUpdate2(cardId, strResidualAmt, vipSaleFace, lstReturnSql);
        }

        /// <summary>
        /// 回退储值卡溢价金额
        /// </summary>
        /// <param name="cardId">会员Id</param>
        /// <param name="residualAmt">会员卡余额</param>
        /// <param name="lstReturnSql">返回SQL列表</param>
        /// <returns></returns>
        public bool SavCardAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId
            , string cardNo, string operId, decimal payAmt, string residualAmt, decimal lastamt
            , List<PosSqlClass> lstReturnSql)
        {
            // Same pattern as above, with the full set of sheet and operator fields plus lastamt
            // passed through.
            return GConn.ServerDal.SavCardAmtUpdate2Sql(branchNo, sheetNo, cardType, cardId, cardNo, operId, payAmt, residualAmt, lastamt, lstReturnSql);
        }

        /// <summary>
        /// Bonus-balance counterpart of SavCardAmtUpdate2; always calls the server.
        /// </summary>
        public bool SavCardSendAmtUpdate2(string cardId, string strResidualAmt, t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {
            return GConn.ServerDal.SavCardSendAmtUpdate2(cardId, strResidualAmt, vipSaleFace, lstReturnSql);
        }

        /// <summary>
        /// Bonus-balance counterpart of SavCardAmtUpdate2Sql, without the lastamt argument.
        /// </summary>
        public bool SavCardSendAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId, decimal payAmt, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            return GConn.ServerDal.SavCardSendAmtUpdate2Sql(branchNo, sheetNo, cardType, cardId, cardNo, operId, payAmt, residualAmt, lstReturnSql);
        }

        #endregion

        /// <summary>
        /// 查询vip使用范围的处理
        /// </summary>
        /// <param name="vipBranchNo">vip用户所属店铺</param>
        /// <param name="saleBranchNo">发生销售的店铺</param>
        /// <returns></returns>
        public DataTable GetBranchRange(string vipBranchNo, string saleBranchNo)
        {
            try
            {
                // Offline this returns null, which CheckVipValid treats as "no range data" and
                // accepts the card.
                if (GConn.IsConnectServer)
                {
                    return GConn.ServerDal.GetBranchRange(vipBranchNo, saleBranchNo);
                }

                return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 会员帐单
        /// </summary>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtEnd">结束时间</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cardId">卡编码</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示几条</param>
        /// <param name="dicSum">统计项</param>
        /// <param name="count">查询出来的数据总记录数</param>
        /// <returns></returns>
        public DataTable GetQueryVipBill(DateTime dtStart, DateTime dtEnd, string branchNo, string cardId
            , int pageIndex, int pageSize, Dictionary<string, decimal> dicSum, out int count)
        {
            // When connected, the server fills count and the sums dictionary for the requested
            // page.
            if (GConn.IsConnectServer)
            {
               return GConn.ServerDal.GetQueryVipBill(dtStart, dtEnd, branchNo, cardId
                    ,pageIndex,pageSize,dicSum,out count);
            }

            // Offline, count is set to 0 because it is an out parameter, and null is returned
            // instead of a table.
            count = 0;
            return null;
        }

        /// <summary>  
        /// 数据查询
        /// </summary>
        /// <param name="listParms">自定义实体（自定义查询条件）</param>
        /// <returns></returns>        
        public DataTable Select(ListParams listParms)
        {
            // Always queries the server with the caller's condition object.
            return GConn.ServerDal.Select(listParms);
        }
    }
}
