/*
 * Routes member-card queries and updates to one of two data layers held by GConn, ServerDal or
 * LocalDal, and turns result rows into t_rm_vip_info entities. Most reads use the server only when
 * GConn.IsConnectServer is true and AppInfo.EnableWCF is off, and the local store otherwise. A few
 * reads use the server whenever a connection exists. Writes, balance changes and project updates
 * go to ServerDal without that check. Callers typically fetch an entity with one of the GetVipInfo
 * methods, pass it to CheckVipValid or CheckVipValidPay, and only then change balances or
 * projects. With WCF enabled, Insert and Update also mirror records into the local store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 会员信息业务类
    /// </summary>
    public class VipBll
    {
        /// <summary>
        /// 更新会员积分接口
        /// </summary>
        /// <param name="flowno">POS单号</param>
        /// <param name="iTrans">外界数据库事物</param>
        /// <returns></returns>
        public bool RefreshVipPiont(string flowno, IDbTransaction iTrans)
        {
            // Always goes to the server data layer, even when GConn.IsConnectServer is false. It
            // runs inside the caller's transaction, so committing or rolling back stays with the
            // caller.
            return GConn.ServerDal.RefreshVipPiont(flowno, iTrans);
        }
        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="cardId">会员信息表ID</param>
        /// <returns>会员信息表实体类</returns>
        public t_rm_vip_info GetVipInfoForService(string cardId)
        {
            // Reads the server whenever a connection exists and ignores AppInfo.EnableWCF, which
            // is what separates this method from GetVipInfo. When offline it falls back to the
            // local data layer.
            DataTable dt = null;
            t_rm_vip_info vipInfo = null;
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetVipInfoID(cardId);
            }
            else
            {
                dt = GConn.LocalDal.GetVipInfoID(cardId);
            }
            // Only the first row is mapped and any further rows for the same cardId are ignored.
            // An empty table leaves vipInfo null, which CheckVipValid reports as a card that does
            // not exist.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                vipInfo = new t_rm_vip_info();
                // Most text columns are trimmed so that padded values compare equal to plain
                // strings. vip_name and branch_no are assigned without trimming.
                vipInfo.card_id = SIString.TryStr(row["card_id"]).Trim();
                vipInfo.card_type = SIString.TryStr(row["card_type"]).Trim();
                vipInfo.card_no = SIString.TryStr(row["card_no"]).Trim();
                vipInfo.type_name = SIString.TryStr(row["type_name"]).Trim();
                vipInfo.sale_way = SIString.TryStr(row["sale_way"]).Trim();
                vipInfo.price_type = SIString.TryInt(row["price_type"]);
                vipInfo.saving_flag = SIString.TryStr(row["saving_flag"]).Trim();
                vipInfo.discount = SIString.TryDec(row["discount"]);
                // discount2 passes 1 as a second argument to TryDec, while discount passes none.
                vipInfo.discount2 = SIString.TryDec(row["discount2"], 1);
                vipInfo.mobile = SIString.TryStr(row["mobile"]).Trim();
                vipInfo.vip_tel = SIString.TryStr(row["vip_tel"]).Trim();
                vipInfo.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
                vipInfo.dec_num = SIString.TryDec(row["dec_num"]);
                vipInfo.use_num = SIString.TryInt(row["use_num"]);
                vipInfo.vip_name = SIString.TryStr(row["vip_name"]);          
                vipInfo.card_status = SIString.TryStr(row["card_status"]).Trim();
                // A blank status is normalised to "0", which is outside the cases CheckVipValid
                // rejects, so a card with no stored status counts as usable there.
                if (vipInfo.card_status == string.Empty)
                {
                    vipInfo.card_status = "0";
                }
                vipInfo.vip_email = SIString.TryStr(row["vip_email"]).Trim();
                vipInfo.birthday = SIString.TryDateTime(row["birthday"]);
                // The four validity dates pass DateTime.Now as a second argument to TryDateTime,
                // while birthday passes none.
                vipInfo.vip_start_date = SIString.TryDateTime(row["vip_start_date"], System.DateTime.Now);
                vipInfo.vip_end_date = SIString.TryDateTime(row["vip_end_date"], System.DateTime.Now);
                vipInfo.sav_start_date = SIString.TryDateTime(row["sav_start_date"], DateTime.Now);
                vipInfo.sav_end_date = SIString.TryDateTime(row["sav_end_date"], DateTime.Now);
                vipInfo.bth_flag = SIString.TryStr(row["bth_flag"]).Trim();
                vipInfo.pass = SIString.TryStr(row["pass"]).Trim();
                // residual_amt keeps the stored encrypted text. remain_amt is that text decrypted,
                // parsed and divided by 10000, so a decrypted value of 1234500 gives a balance of
                // 123.45. SavCardPlusAmt writes balances back using the inverse scaling.
                vipInfo.residual_amt = SIString.TryStr(row["residual_amt"]).Trim();
                vipInfo.remain_amt = SIString.TryDec(SIEncrypt.Decrypt(vipInfo.residual_amt)) / 10000;
                vipInfo.ralvibex_amt = SIString.TryDec(row["ralvibex_amt"]);
                vipInfo.sale_amt = SIString.TryDec(row["sale_amt"]);
                vipInfo.now_ralvibex_num = SIString.TryDec(row["now_ralvibex_num"]);
                vipInfo.item_flag = SIString.TryStr(row["item_flag"]).Trim();
                vipInfo.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]).Trim();
                vipInfo.ralvibex_amt = SIString.TryDec(row["ralvibex_amt"]);
                vipInfo.memo = SIString.TryStr(row["memo"]).Trim();
                vipInfo.vip_add = SIString.TryStr(row["vip_add"]).Trim();
                vipInfo.father_card = SIString.TryStr(row["father_card"]).Trim();
                vipInfo.consum_amt = SIString.TryDec(row["consum_amt"]);
                vipInfo.consum_count = SIString.TryInt(row["consum_count"]);
                vipInfo.branch_no = SIString.TryStr(row["branch_no"]);
            }
            return vipInfo;
        }

        /// <summary>
        /// 查询会员信息 当连接网络且未启用WCF时 调用服务器数据库 否则调用本地数据库
        /// </summary>
        /// <param name="cardId">会员信息表ID</param>
        /// <returns>会员信息表实体类</returns>
        public t_rm_vip_info GetVipInfo(string cardId)
        {
            DataTable dt = null;
            t_rm_vip_info vipInfo = null;
            // Uses the server only when connected and WCF is off. With WCF enabled it reads the
            // local copy even while online, and Insert and Update keep that copy in step by
            // writing to both stores.
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                dt = GConn.ServerDal.GetVipInfoID(cardId);
            }
            else
            {
                dt = GConn.LocalDal.GetVipInfoID(cardId);
            }
            // The mapping is the same as in GetVipInfoForService, with vip_sex read as well. An
            // empty table returns null.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                vipInfo = new t_rm_vip_info();
                vipInfo.card_id = SIString.TryStr(row["card_id"]).Trim();
                vipInfo.card_type = SIString.TryStr(row["card_type"]).Trim();
                vipInfo.card_no = SIString.TryStr(row["card_no"]).Trim();
                vipInfo.type_name = SIString.TryStr(row["type_name"]).Trim();
                vipInfo.sale_way = SIString.TryStr(row["sale_way"]).Trim();
                vipInfo.price_type = SIString.TryInt(row["price_type"]);
                vipInfo.saving_flag = SIString.TryStr(row["saving_flag"]).Trim();
                vipInfo.discount = SIString.TryDec(row["discount"]);
                vipInfo.discount2 = SIString.TryDec(row["discount2"], 1);
                vipInfo.mobile = SIString.TryStr(row["mobile"]).Trim();
                vipInfo.vip_tel = SIString.TryStr(row["vip_tel"]).Trim();
                vipInfo.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
                vipInfo.dec_num = SIString.TryDec(row["dec_num"]);
                vipInfo.use_num = SIString.TryInt(row["use_num"]);
                vipInfo.vip_name = SIString.TryStr(row["vip_name"]);          
                vipInfo.card_status = SIString.TryStr(row["card_status"]).Trim();
                if (vipInfo.card_status == string.Empty)
                {
                    vipInfo.card_status = "0";
                }
                vipInfo.vip_email = SIString.TryStr(row["vip_email"]).Trim();
                vipInfo.birthday = SIString.TryDateTime(row["birthday"]);
                vipInfo.vip_start_date = SIString.TryDateTime(row["vip_start_date"], System.DateTime.Now);
                vipInfo.vip_end_date = SIString.TryDateTime(row["vip_end_date"], System.DateTime.Now);
                vipInfo.sav_start_date = SIString.TryDateTime(row["sav_start_date"], DateTime.Now);
                vipInfo.sav_end_date = SIString.TryDateTime(row["sav_end_date"], DateTime.Now);
                vipInfo.bth_flag = SIString.TryStr(row["bth_flag"]).Trim();
                vipInfo.pass = SIString.TryStr(row["pass"]).Trim();
                vipInfo.residual_amt = SIString.TryStr(row["residual_amt"]).Trim();
                vipInfo.remain_amt = SIString.TryDec(SIEncrypt.Decrypt(vipInfo.residual_amt)) / 10000;
                vipInfo.ralvibex_amt = SIString.TryDec(row["ralvibex_amt"]);
                vipInfo.sale_amt = SIString.TryDec(row["sale_amt"]);
                vipInfo.now_ralvibex_num = SIString.TryDec(row["now_ralvibex_num"]);
                vipInfo.item_flag = SIString.TryStr(row["item_flag"]).Trim();
                vipInfo.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]).Trim();
                vipInfo.ralvibex_amt = SIString.TryDec(row["ralvibex_amt"]);
                vipInfo.memo = SIString.TryStr(row["memo"]).Trim();
                vipInfo.vip_add = SIString.TryStr(row["vip_add"]).Trim();
                vipInfo.father_card = SIString.TryStr(row["father_card"]).Trim();
                vipInfo.consum_amt = SIString.TryDec(row["consum_amt"]);
                vipInfo.consum_count = SIString.TryInt(row["consum_count"]);
                vipInfo.branch_no = SIString.TryStr(row["branch_no"]);
                vipInfo.vip_sex = SIString.TryStr(row["vip_sex"]);
            }
            return vipInfo;
        }

        
        public string GetTradeTypeBranch(string branchNo)
        {
            // Uses the same rule as GetVipInfo: server only when connected and WCF is off,
            // otherwise the local data layer.
            if(GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetTradeTypeBranch(branchNo);
            }
            else
            {
                return GConn.LocalDal.GetTradeTypeBranch(branchNo);
            }
        }
        public string GetVipBranchClsNo(string cardId)
        {
            // Uses the same connected-and-no-WCF rule to choose where the card's branch class
            // number comes from.
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetVipBranchClsNo(cardId);
            }
            else
            {
                return GConn.LocalDal.GetVipBranchClsNo(cardId);
            }
        }
        public t_rm_vip_info GetVipInfoInBranch(string cardId,string branchNo,string JMVipUsedRange)
        {
            DataTable dt = null;
            t_rm_vip_info vipInfo = null;
            // Only the server query applies branchNo and JMVipUsedRange. Offline, the local lookup
            // is by cardId alone, so while disconnected a card outside the given branch or range
            // can still be returned.
            if (GConn.IsConnectServer)
            {
                dt = GConn.ServerDal.GetVipInfoIDInBranch(cardId, branchNo, JMVipUsedRange);
            }
            else
            {
                dt = GConn.LocalDal.GetVipInfoID(cardId);
            }
            // Unlike the other two lookups, this one tests for a null table before reading rows.
            // It reads neither branch_no nor vip_sex, so those members are not set by this method.
            if (dt != null&&dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                vipInfo = new t_rm_vip_info();
                vipInfo.card_id = SIString.TryStr(row["card_id"]).Trim();
                vipInfo.card_type = SIString.TryStr(row["card_type"]).Trim();
                vipInfo.card_no = SIString.TryStr(row["card_no"]).Trim();
                vipInfo.type_name = SIString.TryStr(row["type_name"]).Trim();
                vipInfo.sale_way = SIString.TryStr(row["sale_way"]).Trim();
                vipInfo.price_type = SIString.TryInt(row["price_type"]);
                vipInfo.saving_flag = SIString.TryStr(row["saving_flag"]).Trim();
                vipInfo.discount = SIString.TryDec(row["discount"]);
                vipInfo.discount2 = SIString.TryDec(row["discount2"], 1);
                vipInfo.mobile = SIString.TryStr(row["mobile"]).Trim();
                vipInfo.vip_tel = SIString.TryStr(row["vip_tel"]).Trim();
                vipInfo.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
                vipInfo.dec_num = SIString.TryDec(row["dec_num"]);
                vipInfo.use_num = SIString.TryInt(row["use_num"]);
                vipInfo.vip_name = SIString.TryStr(row["vip_name"]);          
                vipInfo.card_status = SIString.TryStr(row["card_status"]).Trim();
                if (vipInfo.card_status == string.Empty)
                {
                    vipInfo.card_status = "0";
                }
                vipInfo.vip_email = SIString.TryStr(row["vip_email"]).Trim();
                vipInfo.birthday = SIString.TryDateTime(row["birthday"]);
                vipInfo.vip_start_date = SIString.TryDateTime(row["vip_start_date"], System.DateTime.Now);
                vipInfo.vip_end_date = SIString.TryDateTime(row["vip_end_date"], System.DateTime.Now);
                vipInfo.sav_start_date = SIString.TryDateTime(row["sav_start_date"], DateTime.Now);
                vipInfo.sav_end_date = SIString.TryDateTime(row["sav_end_date"], DateTime.Now);
                vipInfo.bth_flag = SIString.TryStr(row["bth_flag"]).Trim();
                vipInfo.pass = SIString.TryStr(row["pass"]).Trim();
                vipInfo.residual_amt = SIString.TryStr(row["residual_amt"]).Trim();
                vipInfo.remain_amt = SIString.TryDec(SIEncrypt.Decrypt(vipInfo.residual_amt)) / 10000;
                vipInfo.ralvibex_amt = SIString.TryDec(row["ralvibex_amt"]);
                vipInfo.sale_amt = SIString.TryDec(row["sale_amt"]);
                vipInfo.now_ralvibex_num = SIString.TryDec(row["now_ralvibex_num"]);
                vipInfo.item_flag = SIString.TryStr(row["item_flag"]).Trim();
                vipInfo.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]).Trim();
                vipInfo.ralvibex_amt = SIString.TryDec(row["ralvibex_amt"]);
                vipInfo.memo = SIString.TryStr(row["memo"]).Trim();
                vipInfo.vip_add = SIString.TryStr(row["vip_add"]).Trim();
                vipInfo.father_card = SIString.TryStr(row["father_card"]).Trim();
                vipInfo.consum_amt = SIString.TryDec(row["consum_amt"]);
                vipInfo.consum_count = SIString.TryInt(row["consum_count"]);

            }
            return vipInfo;
        }

        /// <summary>
        /// 获取符合查询条件的会员信息列表
        /// </summary>
        /// <param name="input">输入值</param>
        /// <param name="isLike">是否模糊匹配</param>
        /// <returns>一列会员信息列表</returns>
        public DataTable GetVipInfoList(string input,bool isLike)
        {
            DataTable dt=null;
            // isLike selects the exact-match query or the pattern query. Both follow the
            // connected-and-no-WCF rule for choosing the server or the local store.
            if(!isLike)
            {
                if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
                {
                    dt = GConn.ServerDal.GetVipCardID(input);
                }
                else
                {
                    dt = GConn.LocalDal.GetVipCardID(input);
                }
            }
            else
            {
                // 模糊匹配要查全部资料
                if(GConn.IsConnectServer&&!AppInfo.EnableWCF)
                {
                    dt = GConn.ServerDal.GetVipCardIDLike(input);
                }
                else
                {
                    dt = GConn.LocalDal.GetVipCardIDLike(input);
                }
            }


            return dt;
        }
        
        public DataTable GetVipInfoListInBranch(string input, bool isLike, string branchNo, string JMVipUsedRange)
        {
            DataTable dt = null;
            // This is the branch-restricted form of GetVipInfoList. Here the local data layer also
            // receives branchNo and JMVipUsedRange, unlike the offline path of GetVipInfoInBranch.
            if (!isLike)
            {
                if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
                {
                    dt = GConn.ServerDal.GetVipCardIDInBranch(input, branchNo, JMVipUsedRange);
                }
                else
                {
                    dt = GConn.LocalDal.GetVipCardIDInBranch(input, branchNo, JMVipUsedRange);
                }
            }
            else
            {
                // 模糊匹配要查全部资料
                if (GConn.IsConnectServer && !AppInfo.EnableWCF)
                {
                    dt = GConn.ServerDal.GetVipCardIDLikeInBranch(input, branchNo, JMVipUsedRange);
                }
                else
                {
                    dt = GConn.LocalDal.GetVipCardIDLikeInBranch(input, branchNo, JMVipUsedRange);
                }
            }


            return dt;
        }
        /// <summary>
        /// 限手机号
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        public DataTable GetVipInfoByVipTel(string tel)
        {
            DataTable dt = null;

            // Returns the raw DataTable without mapping it to entities, so callers read the
            // columns themselves.
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                dt = GConn.ServerDal.GetVipInfoByVipTel(tel);
            }
            else
            {
                dt = GConn.LocalDal.GetVipInfoByVipTel(tel);
            }
            return dt;
        }
        /// <summary>
        /// 检查VIP合法性
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public bool CheckVipValid(t_rm_vip_info vipInfo, ref string retMsg)
        {
            // A null entity, which is what the lookups return for an unknown card, is reported as
            // a missing card before any other check.
            if (vipInfo == null)
            {
                retMsg = "卡不存在,请检查！";
                return false;
            }

            string strMsg = string.Empty;
            // Statuses "1" to "4" each map to a reason placed in the message. Any other value
            // passes this step, including the "0" assigned for a blank status.
            switch (vipInfo.card_status)
            {
                case "1":
                    strMsg = "无效";
                    break;
                case "2":
                    strMsg = "挂失";
                    break;
                case "3":
                    strMsg = "作废";
                    break;
                case "4":
                    strMsg = "黑名单";
                    break;
            }

            if (strMsg != string.Empty)
            {
                retMsg = string.Format("卡[{0}]的状态为[{1}]！", vipInfo.card_no, strMsg);
                return false;
            }

            // A use count of zero or below rejects the card before the expiry date is looked at.
            if (vipInfo.use_num <= 0)
            {
                retMsg = string.Format("卡[{0}]的使用次数已超过！", vipInfo.card_no);
                return false;
            }

            // Both dates are formatted as fixed-width yyyy-MM-dd strings, so string order matches
            // date order. The card fails only when its end day is before today, so it is still
            // accepted on the end date itself. A null vip_end_date becomes DateTime.MinValue and
            // always fails.
            if (string.Compare(vipInfo.vip_end_date.GetValueOrDefault().ToString("yyyy-MM-dd"), System.DateTime.Now.ToString("yyyy-MM-dd")) < 0)
            {
                retMsg = string.Format("卡[{0}]会员卡有效期已过！", vipInfo.card_no);
                return false;
            }

            return true;

        }
        /// <summary>
        /// 检查 VIP合法性 无效期检查 主要是在结算的时候
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <param name="retMsg"></param>
        /// <returns></returns>
        public bool CheckVipValidPay(t_rm_vip_info vipInfo, ref string retMsg)
        {
            // Runs the same null, status and use-count checks as CheckVipValid but leaves out the
            // expiry test, so an expired card can still pass at checkout.
            if (vipInfo == null)
            {
                retMsg = "卡不存在,请检查！";
                return false;
            }

            string strMsg = string.Empty;
            switch (vipInfo.card_status)
            {
                case "1":
                    strMsg = "无效";
                    break;
                case "2":
                    strMsg = "挂失";
                    break;
                case "3":
                    strMsg = "作废";
                    break;
                case "4":
                    strMsg = "黑名单";
                    break;
            }

            if (strMsg != string.Empty)
            {
                retMsg = string.Format("卡[{0}]的状态为[{1}]！", vipInfo.card_no, strMsg);
                return false;
            }

            if (vipInfo.use_num <= 0)
            {
                retMsg = string.Format("卡[{0}]的使用次数已超过！", vipInfo.card_no);
                return false;
            }
            return true;

        }
        public DataTable GetVipListByOther(string input)
        {
            // Searches by the alternative input handled in the data layer, using the
            // connected-and-no-WCF routing rule.
            if(GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetVipListByOther(input);
            }
            else
            {
                return GConn.LocalDal.GetVipListByOther(input);
            }
            
        }
        public DataTable GetVipListByOtherInBranch(string input, string branchNo,string JMVipUsedRange)
        {
            // Passes branchNo and JMVipUsedRange to whichever data layer is chosen, online or
            // offline.
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetVipListByOtherInBranch(input, branchNo, JMVipUsedRange);
            }
            else
            {
                return GConn.LocalDal.GetVipListByOtherInBranch(input, branchNo, JMVipUsedRange);
            }

        }

        public bool VipExist(string strInput)
        {
            // VipExist and the existence checks after it all choose the store by the
            // connected-and-no-WCF rule. Their InBranch variants pass branchNo and JMVipUsedRange
            // to both data layers.
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.VipExist(strInput);
            }
            else
            {
                return GConn.LocalDal.VipExist(strInput);
            }
        }
        public bool VipExistInBranch(string strInput, string branchNo,string JMVipUsedRange)
        {
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.VipExistInBranch(strInput, branchNo, JMVipUsedRange);
            }
            else
            {
                return GConn.LocalDal.VipExistInBranch(strInput, branchNo, JMVipUsedRange);
            }
        }
        public bool VipOtherExist(string strInput)
        {
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.VipOtherExist(strInput);
            }
            else
            {
                return GConn.LocalDal.VipOtherExist(strInput);
            }
            
        }
        public bool VipOtherExistInBranchNo(string strInput, string branchNo, string JMVipUsedRange)
        {
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.VipOtherExistInBranch(strInput, branchNo, JMVipUsedRange);
            }
            else
            {
                return GConn.LocalDal.VipOtherExistInBranch(strInput, branchNo, JMVipUsedRange);
            }

        }
        public DataTable GetListVipType()
        {
            // The list of card types follows the same routing, so with WCF enabled it comes from
            // the local store.
            if (GConn.IsConnectServer&&!AppInfo.EnableWCF)
            {
                return GConn.ServerDal.GetListVipType();
            }
            else
            {
                return GConn.LocalDal.GetListVipType();
            }
        }

        #region 会员管理应用
        public bool Exists(string cardId)
        {
            // From here on, calls go to ServerDal regardless of GConn.IsConnectServer. Exists is
            // one example, and it never consults the local store.
            return GConn.ServerDal.Exists(cardId);
        }
        public bool Insert(t_rm_vip_info entity)
        {
            bool _isSave = false;
            // With WCF enabled, the record is written to the server first and copied to the local
            // store only after the server reports at least one affected row. The return value is
            // then the local result, so true means both writes reported a row. A failed server
            // write returns false and leaves the local store untouched.
            if (AppInfo.EnableWCF)
            {
                _isSave = GConn.ServerDal.Insert(entity) > 0;
                if (_isSave)
                {
                    return GConn.LocalDal.InsertVip(entity) > 0;
                }
                else
                {
                    return _isSave;
                }
            }
            else
            {
                // Without WCF only the server store is written. This matches GetVipInfo, which
                // reads the server while connected in that mode.
                return GConn.ServerDal.Insert(entity) > 0;
            }
        }
        public bool Update(t_rm_vip_info entity)
        {
            bool _isSave = false;
            if (AppInfo.EnableWCF)
            {
                // Follows the same order as Insert: the server update runs first, and the local
                // UpdateVip runs only when the server count is above zero.
                _isSave = GConn.ServerDal.Update(entity) > 0;
                if (_isSave)
                {
                    return GConn.LocalDal.UpdateVip(entity) > 0;
                }
                else
                {
                    return _isSave;
                }
            }
            else
            {
                return GConn.ServerDal.Update(entity) > 0;
            }
        }
        /// <summary>
        /// 获取今日会员使用次数
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public long GetVipTodayUsenum(string cardId)
        {
            // Reads today's usage count from the server only, with no offline fallback.
            return GConn.ServerDal.GetVipTodayUsenum(cardId);
        }
        /// <summary>
        ///  储值卡充值金额（增值）
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <param name="payAmt"></param>
        /// <param name="vipInfo"></param>
        /// <param name="vipSaleFace"></param>
        /// <returns></returns>
        public bool SavCardPlusAmt(string branchNo, string operId, string sheetNo, decimal payAmt, t_rm_vip_info vipInfo, t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {

            #region 更新会员余额
            // The new balance is remain_amt minus payAmt, so a negative payAmt raises the balance.
            // For example, remain_amt 100 and payAmt 30 give 70.
            decimal dcRemainAmt = vipInfo.remain_amt - payAmt;
            string strResidualAmt = string.Empty;
            // The balance is scaled by 10000 before encryption, the inverse of the division used
            // when reading residual_amt. With no fractional digits, 70 is stored as the encrypted
            // text of 700000.
            strResidualAmt = SIEncrypt.Encrypt((dcRemainAmt * 10000).ToString());
            // The encrypted text is decrypted and rescaled again, then compared with dcRemainAmt.
            // Each branch makes a SavCardAmtUpdate call that receives the encrypted text, the
            // plain balance as a string, vipSaleFace and lstReturnSql.
            if (dcRemainAmt == SIString.TryDec(SIEncrypt.Decrypt(strResidualAmt)) / 10000)
            {
                return GConn.ServerDal.SavCardAmtUpdate(branchNo, sheetNo, vipInfo.card_type, vipInfo.card_id, vipInfo.card_no,  operId, payAmt, strResidualAmt, vipSaleFace, dcRemainAmt.ToString(), lstReturnSql);
            }
            else
            {
                strResidualAmt = SIEncrypt.Encrypt((dcRemainAmt * 10000).ToString());
                return GConn.ServerDal.SavCardAmtUpdate(branchNo, sheetNo, vipInfo.card_type, vipInfo.card_id, vipInfo.card_no,  operId, payAmt, strResidualAmt, vipSaleFace, dcRemainAmt.ToString(), lstReturnSql);
            }
            #endregion
        }
        public DataTable GetVipTypeInfo(string card_type)
        {
            // Card-type details come from the server only.
            return GConn.ServerDal.GetVipTypeInfo(card_type);
        }
        #endregion

        /// <summary>
        /// 是否存在会员满额赠送
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="ralvibexNum"></param>
        /// <returns></returns>
        public bool GetVipGiftForFull(string branchNo, decimal ralvibexNum)
        {
            // Returns true when the server reports a count above zero for the branch and the given
            // amount.
            return GConn.ServerDal.GetVipGiftForFull(branchNo, ralvibexNum) > 0;
        }

        /// <summary>
        /// 获取在指定卡种下的包含指定商品的指定会员的商品项目列表
        /// </summary>
        /// <param name="cardId">卡ID</param>
        /// <param name="listItem">项目编码</param>
        /// <returns></returns>
        public DataTable GetVipProjectList(string cardId, List<string> listItem)
        {
            string strItem = string.Empty;
            // Builds a comma-separated list of quoted literals. Each item is wrapped in single
            // quotes with embedded quotes doubled, and a null item is treated as empty, so ["A01",
            // "O'K"] becomes 'A01','O''K'.
            foreach (var v in listItem)
            {
                strItem += "'" + (v ?? string.Empty).Replace("'", "''") + "'" + ",";
            }
            // Drops the trailing comma. An empty list leaves strItem empty, and it is still passed
            // on to the server query.
            if (strItem != string.Empty)
            {
                strItem = strItem.Substring(0, strItem.Length - 1);
            }
            DataTable dt = GConn.ServerDal.GetVipProjectList(cardId, strItem);
            return dt;
        }

        /// <summary>
        /// 获取指定会员的商品项目列表
        /// </summary>
        /// <param name="cardId">卡ID</param>
        /// <returns></returns>
        public DataTable GetVipProjectDetail(string cardId)
        {
            DataTable dtInfo = null;
            // Offline this returns null rather than an empty table, so callers must test for null
            // before reading rows.
            if (GConn.IsConnectServer)
            {
                dtInfo = GConn.ServerDal.GetVipProjectDetail(cardId);
            }
            else
            {
                dtInfo = null;
            }
            return dtInfo;
        }

        /// <summary>
        /// DataRow转IEntity
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_tend_vip_info DataRowToIEntity(DataRow row)
        {
            // Maps one row to a t_rm_tend_vip_info without trimming, unlike the member mappings
            // above. Every listed column must exist in the row, because the DataRow indexer throws
            // ArgumentException for an unknown column name.
            t_rm_tend_vip_info entity = new t_rm_tend_vip_info()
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
            return entity;
        }
        /// <summary>
        /// 更新卡上服务项目
        /// </summary>
        /// <param name="branchNo">分店代码</param>
        /// <param name="sheetNo">单号</param>
        /// <param name="cardId">卡ID</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="operId">操作员ID</param>
        /// <param name="saleMan">营业员</param>
        /// <param name="listTend">项目商品列表</param>
        /// <param name="itrans">数据库事务</param>
        /// <returns></returns>
        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId, string saleMan,
            List<t_rm_tend_vip_info> listTend, IDbTransaction itrans)
        {
            // This overload runs inside the caller's open transaction, so commit or rollback stays
            // with the caller.
            return GConn.ServerDal.SavCardProjectUpdate(branchNo, sheetNo, cardId, cardNo, operId, saleMan, listTend, itrans);
        }

        public bool SavCardProjectUpdate(string branchNo, string sheetNo, string cardId, string cardNo, string operId, string saleMan,
            List<t_rm_tend_vip_info> listTend, List<PosSqlClass> posSqlList)
        {
            // This overload takes a List<PosSqlClass> in place of a transaction and hands it
            // unchanged to the server data layer.
            return GConn.ServerDal.SavCardProjectUpdate(branchNo, sheetNo, cardId, cardNo, operId, saleMan, listTend, posSqlList);
        }
        /// <summary>
        /// 根据商品和卡获得营业员
        /// </summary>
        /// <param name="item_no"></param>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public t_rm_saleman GetSaleMan(string item_no, string card_id)
        {
            SaleManBll salemanBLL = new SaleManBll();
            t_rm_saleman entity = null;
            // The server returns a salesperson code for the item and card. A null or blank code
            // yields null without calling SaleManBll. Otherwise the full record is fetched through
            // SaleManBll.GetSaleManInfo.
            string saleMan = GConn.ServerDal.GetSaleMan(item_no,card_id);
            if (saleMan != null && saleMan.Trim() != string.Empty)
            {
                entity = salemanBLL.GetSaleManInfo(saleMan);
            }
            return entity;
        }

        public bool IsAlive(string cardId)
        {
            // Queried on the server only, like UpdateAlive below.
            return GConn.ServerDal.IsAlive(cardId);
        }

        /// <summary>
        /// 修改活跃会员为N
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool UpdateAlive(string cardId)
        {
            return GConn.ServerDal.UpdateAlive(cardId);
        }

        /// <summary>
        /// 获取会员宝宝姓名
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public string GetVipBabyName(string cardId)
        {
            string babyName = string.Empty;
            // Offline this returns an empty string rather than null, and the server is not
            // contacted.
            if (GConn.IsConnectServer)
            {
                babyName = GConn.ServerDal.GetVipBabyName(cardId);
            }
            return babyName;
        }


        /// <summary>
        /// 查询储值卡余额
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns></returns>
        public decimal GetResidualAmtByVip(string cardid)
        {
            // Returns the balance exactly as the server data layer gives it. The decryption and
            // division by 10000 used in the entity mappings here are not applied.
            return GConn.ServerDal.GetResidualAmtByVip(cardid);
        }

        /// <summary>
        /// 通过RMB扣曾值卡金额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cardNo"></param>
        /// <param name="decRemainAmt"></param>
        /// <param name="memo"></param>
        /// <param name="objTrans"></param>
        /// <returns></returns>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, IDbTransaction objTrans)
        {
            // This overload works inside the caller's transaction, and the caller controls commit
            // or rollback.
            return GConn.ServerDal.CardSmallAmtByRMB(branchNo, cardNo, decRemainAmt, memo, objTrans);
        }
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, List<PosSqlClass> posSqlList)
        {
            // This overload takes a List<PosSqlClass> instead of a transaction and forwards it
            // unchanged.
            return GConn.ServerDal.CardSmallAmtByRMB(branchNo, cardNo, decRemainAmt, memo, posSqlList);
        }
        public void UpdateResidualAmtBySmall(t_rm_vip_info vip, decimal payAmt, string oper_id, string flow_no, decimal residualAmt, List<PosSqlClass> posSqlList)
        {
            // Forwards the entity, amounts, operator, flow number and list to the server data
            // layer without any local checks.
            GConn.ServerDal.UpdateResidualAmtBySmall(vip, payAmt, oper_id, flow_no, residualAmt, posSqlList);
        }

        /// <summary>
        /// 是否存在储值卡
        /// </summary>
        /// <param name="flowNo"></param>
        /// <param name="remainAmt"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool IsExistStorPay(string flowNo, ref decimal remainAmt, ref string cardId)
        {
            try
            {
                // The ref arguments remainAmt and cardId are filled in by the server data layer.
                // Any exception from that call is passed on to the caller.
                return GConn.ServerDal.IsExistStorPay(flowNo, ref remainAmt, ref cardId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public int ReBackStorPay(string flowNo, string remainAmt, string cardId)
        {
            try
            {
                // remainAmt is passed as a string here, not a decimal. Exceptions reach the caller
                // in the same way as in IsExistStorPay.
                return GConn.ServerDal.ReBackStorPay(flowNo, remainAmt, cardId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool SavCardAmtUpdate2(string cardId, string strResidualAmt, t_rm_vip_info vipSaleFace ,List<PosSqlClass> lstReturnSql)
        {
            // strResidualAmt is forwarded unchanged. No encryption or scaling is applied here,
            // unlike in SavCardPlusAmt.
            return GConn.ServerDal.SavCardAmtUpdate2(cardId, strResidualAmt, vipSaleFace, lstReturnSql);
        }

        public bool SavCardAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId, decimal payAmt, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
           // Takes the card fields separately rather than as an entity, and forwards payAmt and
           // residualAmt without any conversion.
           return GConn.ServerDal.SavCardAmtUpdate2Sql(branchNo, sheetNo, cardType, cardId, cardNo, operId, payAmt,residualAmt, lstReturnSql);
        }

        public bool SavCardSendAmtUpdate2(string cardId, string strResidualAmt, t_rm_vip_info vipSaleFace, List<PosSqlClass> lstReturnSql)
        {
            // Forwards its arguments unchanged, as SavCardAmtUpdate2 does.
            return GConn.ServerDal.SavCardSendAmtUpdate2(cardId, strResidualAmt, vipSaleFace, lstReturnSql);
        }

        public bool SavCardSendAmtUpdate2Sql(string branchNo, string sheetNo, string cardType, string cardId, string cardNo, string operId, decimal payAmt, string residualAmt, List<PosSqlClass> lstReturnSql)
        {
            // Forwards its arguments unchanged, with the same parameter set as
            // SavCardAmtUpdate2Sql.
            return GConn.ServerDal.SavCardSendAmtUpdate2Sql(branchNo, sheetNo, cardType, cardId, cardNo, operId, payAmt, residualAmt, lstReturnSql);
        }
    }
}
