/*
 * Business layer for member cards. Most methods pass their arguments to one RMVipInfoDal instance
 * and return its result, turning the DAL's counts into booleans where a yes/no is wanted. The
 * logic that stays local is of three kinds. Encrypt and Decrypt are a reversible pair that scales
 * a balance by 10000, reverses its characters and shifts each code point. ReplaceFix strips a
 * configured prefix and suffix from a card number. The remaining methods map DataRows into
 * t_rm_vip_info and the category identity models. Card lookups run a DAL select and map only the
 * first row, so a card with no row comes back as null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class RMVipInfoBll : BaseSheetBll,IBaseBll
    {
        /// <summary>
        /// Every data-access call in this class goes through this single DAL instance, created
        /// together with the BLL; no caching or transaction handling is added around it here.
        /// </summary>
        RMVipInfoDal _dal = new RMVipInfoDal();

        /// <summary>
        /// 金密卡会员余额解密
        /// </summary>
        /// <param name="source">金密算法加密后余额</param>
        public decimal Decrypt(string source)
        {
            // Trim runs before the empty check, so source must not be null; blank input or a plain
            // "0" decodes to zero without further work.
            source = source.Trim();
            if (string.IsNullOrEmpty(source) || source == "0")
            {
                return 0;
            }
            char[] charSource = source.ToCharArray();
            int len = charSource.Length;
            StringBuilder result = new StringBuilder();
            // Undo the position shift. Encrypt raised character i by (len - i - 3) * 2, so for
            // length 6 the offsets are 6, 4, 2, 0, -2 and -4, and "64200-" comes back as "000021".
            for (int i = 0; i < len; i++)
            {
                char a = System.Convert.ToChar(System.Convert.ToInt16(charSource[i]) - (len - (i + 1) - 2) * 2);
                result.Append(a);
            }

            // Reverse the unshifted characters to restore the original order, e.g. "000021"
            // becomes "120000".
            charSource = result.ToString().ToCharArray();

            //倒序
            for (int i = 0; i < charSource.Length; i++)
            {
                // Only the first half swaps with its mirror, which reverses the array; swapping in
                // the second half as well would undo the reversal. For odd lengths the middle
                // character stays in place.
                if (i <= charSource.Length / 2 - 1)
                {
                    char a = charSource[i];
                    charSource[i] = charSource[charSource.Length - 1 - i];
                    charSource[charSource.Length - 1 - i] = a;
                }
            }
            decimal dec = 0;
            // If the text does not parse as a decimal, dec keeps 0, so malformed input decodes to
            // zero instead of throwing.
            decimal.TryParse(new string(charSource), out dec);
            // Undo the ×10000 scaling applied by Encrypt: "120000" gives 12.
            dec /= 10000m;
            return dec;
        }

        /// <summary>
        /// 解密（去掉前缀和后缀）
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public String ReplaceFix(String cardId, Dictionary<string, string> _dicSys)
        {
            //去掉前缀
            if (SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim() != string.Empty)
                if (cardId.StartsWith(SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim()))
                    cardId = cardId.Substring(SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim().Length);
            //去掉后缀
            if (SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim() != string.Empty)
                if (cardId.EndsWith(SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim()))
                    cardId = cardId.Substring(0, cardId.Length - SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim().Length);
            // The prefix and the suffix are each removed at most once, and only when the trimmed
            // setting is non-empty and the card number really starts or ends with it. For example,
            // header "VIP" turns "VIP123" into "123" but leaves "X123" unchanged. Both keys must
            // exist in _dicSys, because the indexer is used directly.
            return cardId;
        }

        /// <summary>
        /// 金密卡会员余额加密
        /// </summary>
        /// <param name="source">源数据</param>
        public string Encrypt(string source)
        {
            decimal dSource = 0;
            // As in Decrypt, source must not be null. Empty or non-numeric text yields an empty
            // string, which Decrypt maps back to 0.
            source = source.Trim();
            //空或非数字返回
            if (string.IsNullOrEmpty(source))
            {
                return "";
            }
            if (!decimal.TryParse(source, out dSource))
            {
                return "";
            }
            // Scale by 10000 so that up to four decimal places become integer digits, e.g. 12
            // becomes 120000. The text keeps the decimal's scale, so 1.5 becomes "15000.0", and
            // the separator is shifted like any other character.
            dSource *= 10000;
            source = dSource.ToString().Trim();
            
            char[] charSource = source.ToCharArray();

            //倒序
            for (int i=0; i<charSource.Length; i++)
            {
                // Reverse first, then shift; Decrypt performs the inverse steps in the opposite
                // order.
                if (i <= charSource.Length / 2 - 1)
                {
                    char a = charSource[i];
                    charSource[i] = charSource[charSource.Length - 1 - i];
                    charSource[charSource.Length - 1 - i] = a;
                }
            }
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < charSource.Length; i++)
            {
                // Shift character i by (len - i - 3) * 2 code points. For "000021" (length 6) the
                // offsets are +6, +4, +2, 0, -2 and -4, which gives "64200-". Because the offsets
                // depend on the length, Decrypt needs the whole encoded string unchanged.
                char a = System.Convert.ToChar(System.Convert.ToInt16(charSource[i]) + (charSource.Length - (i+1) - 2) * 2);
                result.Append(a);
            }
            return result.ToString();
        }


        /// <summary>
        /// 获取会员数据列表
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="cardId"></param>
        /// <param name="cardStatus"></param>
        /// <returns></returns>
        public DataTable GetListData(string cardType, string cardId, string cardStatus)
        {
            return _dal.GetListData(cardType, cardId, cardStatus);
        }

        /// <summary>
        /// 查询会员数据，支持分页
        /// </summary>
        /// <param name="listParms"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms, PagingDataModel dataModel, string JMVipUsedRange)
        {
            // Filtering and any paging happen in the DAL; JMVipUsedRange is forwarded exactly as
            // received.
            return _dal.Select(listParms, dataModel, JMVipUsedRange);
        }

        /// <summary>
        /// 获取一张会员卡信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public IEntity GetEntity(string cardId)
        {
            ListParams listParm=new ListParams();
            listParm.Add("card_id", ComparOperators.Equal, cardId);
            // Exact match on card_id through the generic select. If several rows match, only the
            // first is mapped; if none match, null is returned.
            DataTable dtCardInfo = _dal.Select(listParm);
            if (dtCardInfo.Rows.Count > 0)
            {
                return DataRowToIEntity(dtCardInfo.Rows[0]);
            }
            return null;
        }

        /// <summary>
        ///  获取一张会员卡信息，若是账套会员根据设置进行门店判断。
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public IEntity GetEntityInBranch(string cardId, string branchNo, String isUseVipInJM)
        {
            ListParams listParm = new ListParams();
            listParm.Add("card_id", ComparOperators.Equal, cardId);
            // Same pattern as GetEntity, but the DAL's branch-aware select also receives the card
            // id, the branch number and isUseVipInJM, so whether a row comes back depends on those
            // as well.
            DataTable dtCardInfo = _dal.SelectInBranch(listParm, cardId, branchNo, isUseVipInJM);
            if (dtCardInfo.Rows.Count > 0)
            {
                return DataRowToIEntity(dtCardInfo.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 判断会员类别是否存在
        /// </summary>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public bool CheckTypeExist(string cardType)
        {
            int flag = _dal.CheckTypeExist(cardType);
            // The DAL returns a count; any positive value means the type exists, and zero or less
            // means it does not.
            if (flag > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断会员卡号是否存在
        /// </summary>
        /// <param name="cardNum"></param>
        /// <returns></returns>
        public bool ExistCardNum(string cardNum)
        {
            int flag = _dal.ExistCardNum(cardNum);
            // Same count-to-boolean rule as CheckTypeExist.
            if (flag > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断会员卡是否能被删除,true：可以删除，false：不能删除
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool CanDelete(string cardId)
        {
            return _dal.CanDelete(cardId);
        }

        /// <summary>
        /// 获取会员卡扩展信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetExtendInfo()
        {
            return _dal.GetExtendInfo();
        }

        /// <summary>
        /// 获取会员卡信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetCardVipInfo(String cardId)
        {
            return _dal.GetCardVipInfo(cardId);
        }

        /// <summary>
        /// 获取会员卡信息（账套匹配门店）
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetCardVipInfoInBranch(String cardId, String branchNo, String isUseVipInJM)
        {
            return _dal.GetCardVipInfoInBranch(cardId, branchNo, isUseVipInJM);
        }

        /// <summary>
        /// 退卡
        /// </summary>
        /// <param name="oldModel"></param>
        /// <param name="newModel"></param>
        /// <param name="transItemSaving"></param>
        /// <param name="mess"></param>
        /// <returns></returns>
        public Boolean GetNewCard(t_rm_vip_info oldModel, t_rm_vip_info newModel, bool transItemSaving, out String mess)
        {
            // Both card models and the transItemSaving flag go straight to the DAL, which also
            // sets mess.
            return _dal.GetNewCard(oldModel, newModel, transItemSaving, out mess);
        }

        /// <summary>
        /// 添加新会员卡并把旧会员卡资料迁移过来
        /// </summary>
        /// <param name="oldCardId"></param>
        /// <param name="newCardId"></param>
        /// <returns></returns>
        public Boolean CopyOldCardInfoToNewCard(string oldCardId, string newCardId)
        {
            return _dal.CopyOldCardInfoToNewCard(oldCardId, newCardId);
        }

        /// <summary>
        /// 积分换储值;积分兑换：扣减卡的累计积分，更新卡的累计积分，记录累计积分日志，如果需要积分兑换余额更新卡余额，记录卡的储值兑换记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回-1：表示积分与换储值异常；返回1：表示积分与换储值成功；返回2或者3表示其他异常</returns>
        public int ScoreDec(t_rm_vip_info model, List<t_rm_vip_good> list, decimal addScore, out string mess)
        {
            // The return codes are the DAL's as listed above; the goods list and addScore are
            // passed through unchanged.
            return _dal.ScoreDec(model, list, addScore, out mess);
        }

        /// <summary>
        /// 更改卡积分
        /// </summary>
        /// <param name="model"></param>
        /// <param name="addScore"></param>
        /// <param name="mess"></param>
        /// <returns></returns>
        public int AddScore(t_rm_vip_info model, decimal addScore, out string mess)
        {
            return _dal.AddScore(model, addScore, out mess);
        }

        /// <summary>
        /// 刷卡金额与积分
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="cardNo"></param>
        /// <param name="model"></param>
        /// <param name="flow_no"></param>
        /// <param name="favAmt"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateResidualAmt(String payWay, String cardNo, t_rm_vip_info model, String flow_no, decimal favAmt, out String errMsg)
        {
            string sErrMsg = "";
            bool bRet = false;
            // The DAL writes into a local message first, which is then copied to errMsg, so the
            // caller receives whatever text the DAL produced, whether the call succeeded or not.
            bRet = _dal.UpdateResidualAmt(payWay, cardNo, model, flow_no, favAmt, out sErrMsg);
            errMsg = sErrMsg;
            return bRet;
        }

        /// <summary>
        /// 刷卡金额回滚
        /// </summary>
        /// <param name="com_no">公司</param>
        /// <param name="flow_id">流水号</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool RollbackResidualAmt(string flow_id, string com_no, out String errMsg)
        {
            string sErrMsg = "";
            bool bRet = false;
            // Same message hand-off as UpdateResidualAmt; flow_id comes before com_no in both this
            // signature and the DAL call.
            bRet = _dal.RollbackResidualAmt(flow_id, com_no, out sErrMsg);
            errMsg = sErrMsg;
            return bRet;
        }

        /// <summary>
        /// 积分转换储值金额
        /// </summary>
        /// <param name="model"></param>
        /// <param name="flow_no"></param>
        /// <param name="amt"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool ScoreToSaveAmt(t_rm_vip_info model, string flow_no, decimal amt, out string errMsg)
        {
            string sErrMsg = "";
            bool bRet = false;
            // Same message hand-off as UpdateResidualAmt, with amt forwarded unchanged.
            bRet = _dal.ScoreToSaveAmt(model, flow_no, amt, out sErrMsg);
            errMsg = sErrMsg;
            return bRet;
        }

        /// <summary>
        /// 根据充值金额获取赠送金额
        /// </summary>
        /// <param name="savMoney">充值金额</param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public decimal GetGifMoney(decimal savMoney, string branch_no)
        {
            return _dal.GetGifMoney(savMoney, branch_no);
        }

        public DataTable GetvipSaveset()
        {
            return _dal.GetvipSaveset();
        }

        /// <summary>
        /// 获得充值规则标志：是储值规则（t_rm_vip_type）还是充值规则（t_rm_vip_saveset）
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public string GetVipSavingflag(string vipType)
        {
            return _dal.GetVipSavingflag(vipType);
        }

        /// <summary>
        /// 是否存在对应卡的数据
        /// </summary>
        /// <returns></returns>
        public Boolean IsExistCard(String cardId)
        {
            return _dal.IsExistCard(cardId);
        }

        /// <summary>
        /// 能否能写卡
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public Boolean IsCanWirteCard(String cardId)
        {
            return _dal.IsCanWirteCard(cardId);
        }

        /// <summary>
        ///  更新卡的写状态
        /// </summary>
        /// <param name="cardId"></param>
        public void UpdCardWriteState(String cardId)
        {
            _dal.UpdCardWriteState(cardId);
        }

        /// <summary>
        /// 判断卡是否有效
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public Boolean IsAlive(String cardId)
        {
            return _dal.IsAlive(cardId);
        }

        /// <summary>
        /// 更新会员卡有效期
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public Boolean UpdateAlive(String cardId)
        {
            return _dal.UpdateAlive(cardId);
        }

        /// <summary>
        /// 更新卡状态
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public Boolean UpdateVipStatus(t_rm_vip_info mode, CardStatus status, out String errMsg)
        {
            return _dal.UpdateVipStatus(mode, status, out errMsg);
        }

        /// <summary>
        /// 更新卡状态
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public Boolean UpdateVipStatus(t_rm_vip_info mode, CardStatus status, bool bQuit, bool bRebackAmt, string flow_no, out String errMsg)
        {
            // This overload also passes the bQuit and bRebackAmt flags and a flow number on to the
            // DAL.
            return _dal.UpdateVipStatus(mode, status, bQuit, bRebackAmt, flow_no, out errMsg);
        }

        /// <summary>
        /// 会员卡化妆品品类属性
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public t_rm_vip_cosmetic_identity GetHZYP(string card_id)
        {
            t_rm_vip_cosmetic_identity model = null;
            DataTable dt = _dal.GetHZYP(card_id);
            // Null is returned when the DAL gives no table or an empty one. Otherwise only the
            // first row is mapped, and card_id is taken from the argument rather than from the
            // row.
            if (dt != null && dt.Rows.Count > 0)
            {
                model = new t_rm_vip_cosmetic_identity();
                DataRow row = dt.Rows[0];
                model.card_id = card_id;
                model.is_dermatosis = SIString.TryStr(row["is_dermatosis"]);
                // The date column is converted through SIString.TryDateTime; all the other columns
                // are read as strings.
                model.dermatosis_date = row["dermatosis_date"] == null ? (DateTime?)null : SIString.TryDateTime(row["dermatosis_date"]);
                model.dermatosis_cause = SIString.TryStr(row["dermatosis_cause"]);
                model.dermatosis_symptom = SIString.TryStr(row["dermatosis_symptom"]);
                model.is_hospital = SIString.TryStr(row["is_hospital"]);
                model.bother = SIString.TryStr(row["bother"]);
                model.attention = SIString.TryStr(row["attention"]);
            }
            return model;
        }

        /// <summary>
        /// 会员卡孕婴用品品类属性
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public t_rm_vip_motherhood_identity GetMYYP(string card_id)
        {
            t_rm_vip_motherhood_identity model = null;
            DataTable dt = _dal.GetMYYP(card_id);
            // Same first-row-or-null mapping as GetHZYP.
            if (dt != null && dt.Rows.Count > 0)
            {
                model = new t_rm_vip_motherhood_identity();
                DataRow row = dt.Rows[0];
                model.card_id = card_id;
                model.baby_name = SIString.TryStr(row["baby_name"]);
                model.baby_rem = SIString.TryStr(row["baby_rem"]);
                model.baby_sex = SIString.TryStr(row["baby_sex"]);
                model.baby_birthday_date = row["baby_birthday_date"] == null ? (DateTime?)null : SIString.TryDateTime(row["baby_birthday_date"]);
                // The model's brand2 property is filled from the column named brand_2.
                model.brand2 = SIString.TryStr(row["brand_2"]);
                model.baby_property1 = SIString.TryStr(row["baby_property1"]);
                model.baby_property2 = SIString.TryStr(row["baby_property2"]);
                model.baby_property3 = SIString.TryStr(row["baby_property3"]);
            }
            return model;
        }

        /// <summary>
        /// 会员卡饰品品类属性
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public t_rm_vip_accessories_identity GetSPYP(string card_id)
        {
            t_rm_vip_accessories_identity model = null;
            DataTable dt = _dal.GetSPYP(card_id);
            // Same first-row-or-null mapping; only three string attributes are read.
            if (dt != null && dt.Rows.Count > 0)
            {
                model = new t_rm_vip_accessories_identity();
                DataRow row = dt.Rows[0];
                model.card_id = card_id;
                model.novelty = SIString.TryStr(row["novelty"]);
                model.service = SIString.TryStr(row["service"]);
                model.is_speciality = SIString.TryStr(row["is_speciality"]);
            }
            return model;
        }

        /// <summary>
        /// 会员卡保健品宝宝属性
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public t_rm_vip_health_identity GetBJYP (string card_id)
        {
            t_rm_vip_health_identity model = null;
            DataTable dt = _dal.GetBJYP(card_id);
            // Same first-row-or-null mapping; each string column is copied to the property of the
            // same name.
            if (dt != null && dt.Rows.Count > 0)
            {
                model = new t_rm_vip_health_identity();
                DataRow row = dt.Rows[0];
                model.card_id = card_id;
                model.health_status = SIString.TryStr(row["health_status"]);
                model.now_eat_1 = SIString.TryStr(row["now_eat_1"]);
                model.now_eat_2 = SIString.TryStr(row["now_eat_2"]);
                model.now_eat_3 = SIString.TryStr(row["now_eat_3"]);
                model.before_eat_1 = SIString.TryStr(row["before_eat_1"]);
                model.before_eat_2 = SIString.TryStr(row["before_eat_2"]);
                model.before_eat_3 = SIString.TryStr(row["before_eat_3"]);
                model.like_buy_1 = SIString.TryStr(row["like_buy_1"]);
                model.like_buy_2 = SIString.TryStr(row["like_buy_2"]);
                model.like_buy_3 = SIString.TryStr(row["like_buy_3"]);
                model.forbid_eat_1 = SIString.TryStr(row["forbid_eat_1"]);
                model.forbid_eat_2 = SIString.TryStr(row["forbid_eat_2"]);
                model.forbid_eat_3 = SIString.TryStr(row["forbid_eat_3"]);
                model.attention = SIString.TryStr(row["attention"]);
            }
            return model;
        }

        /// <summary>
        /// 会员卡农资属性
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public t_rm_vip_agricultural_identity GetNZYP(string card_id)
        {
            t_rm_vip_agricultural_identity model = null;
            DataTable dt = _dal.GetNZYP(card_id);
            if (dt != null && dt.Rows.Count > 0)
            {
                model = new t_rm_vip_agricultural_identity();
                DataRow row = dt.Rows[0];
                model.card_id = card_id;
                // acreage and breading are read as decimals through SIString.TryDec; the five crop
                // and five species slots are strings.
                model.acreage = SIString.TryDec(row["acreage"]);
                model.crop1 = SIString.TryStr(row["crop1"]);
                model.crop2 = SIString.TryStr(row["crop2"]);
                model.crop3 = SIString.TryStr(row["crop3"]);
                model.crop4 = SIString.TryStr(row["crop4"]);
                model.crop5 = SIString.TryStr(row["crop5"]);
                model.breading = SIString.TryDec(row["breading"]);
                model.species1 = SIString.TryStr(row["species1"]);
                model.species2 = SIString.TryStr(row["species2"]);
                model.species3 = SIString.TryStr(row["species3"]);
                model.species4 = SIString.TryStr(row["species4"]);
                model.species5 = SIString.TryStr(row["species5"]);
            }
            return model;
        }

        /// <summary>
        /// 获取会员储值利益
        /// </summary>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable GetSavingGrant(string branch_no)
        {
            return _dal.GetSavingGrant(branch_no);
        }

        /// <summary>
        /// 会员充值查询
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable GetSavingAmt(string branch_no, DateTime BeginDate, DateTime EndDate)
        {
            return _dal.GetSavingAmt(branch_no, BeginDate, EndDate);
        }

        /// <summary>
        /// 返回POS支付方式对应关系
        /// </summary>
        public DataTable GetPayWay()
        {
            return _dal.GetPayWay();
        }

        /// <summary>
        /// 是否是有效的支付方式
        /// </summary>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public bool IsPayWayAvailable(string payWay)
        {
            // Any status other than "2", including null, is treated as available.
            return _dal.GetPayWayStatus(payWay) != "2";
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 得到会员卡最大ID
        /// </summary>
        /// <returns></returns>
        public int selectSys()
        {
            return _dal.SelectSys();
        }

        public Boolean Insert(IEntity entity, object expandModel, Sys_Version version)
        {
            // The DAL returns a count, and success means a count above zero; the extension model
            // and version are forwarded untouched. Update and Delete below follow the same rule.
            return _dal.Insert(entity, expandModel, version) > 0;
        }

        public Boolean Update(IEntity entity, object expandModel, Sys_Version version)
        {
            return _dal.Update(entity, expandModel, version) > 0;
        }

        public bool Delete(IEntity entity, Sys_Version version)
        {
            return _dal.Delete(entity, version) > 0;
        }

        /// <summary>
        /// 获得会员卡的类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetListVipTypeName()
        {
            return _dal.GetListVipTypeName();
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every column is read by name, so the row must contain all of them, or the DataRow
            // indexer throws; values are converted through the SIString helpers.
            t_rm_vip_info model = new t_rm_vip_info();
            model.card_id = SIString.TryStr(row["card_id"]);
            model.card_no = SIString.TryStr(row["card_no"]);
            model.card_type = SIString.TryStr(row["card_type"]);
            model.vip_name = SIString.TryStr(row["vip_name"]);
            model.vip_sex = SIString.TryStr(row["vip_sex"]);
            model.vip_add = SIString.TryStr(row["vip_add"]);
            model.vip_zip = SIString.TryStr(row["vip_zip"]);
            model.vip_tel = SIString.TryStr(row["vip_tel"]);
            model.vip_email = SIString.TryStr(row["vip_email"]);
            model.vip_tax = SIString.TryDec(row["vip_tax"]);
            model.card_status = SIString.TryStr(row["card_status"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            // Both the validity dates and the saving dates pass 1900-01-01 to TryDateTime as a
            // second argument, while the other date columns use the one-argument form.
            model.vip_start_date = SIString.TryDateTime(row["vip_start_date"], Convert.ToDateTime("1900-01-01")); 
            model.vip_end_date = SIString.TryDateTime(row["vip_end_date"], Convert.ToDateTime("1900-01-01")); 
            model.use_num = SIString.TryInt(row["use_num"]);
            model.birthday = SIString.TryDateTime(row["birthday"]);
            model.social_id = SIString.TryStr(row["social_id"]);
            model.save_amt = SIString.TryDec(row["save_amt"]);
            // residual_amt is held as a string, unlike save_amt and consum_amt, which are
            // converted to decimals.
            model.residual_amt = SIString.TryStr(row["residual_amt"]);
            model.consum_amt = SIString.TryDec(row["consum_amt"]);
            model.consum_count = SIString.TryInt(row["consum_count"]);
            model.company = SIString.TryStr(row["company"]);
            model.duty = SIString.TryStr(row["duty"]);
            model.degree = SIString.TryStr(row["degree"]);
            model.mobile = SIString.TryStr(row["mobile"]);
            model.homeplace = SIString.TryStr(row["homeplace"]);
            model.reg_place = SIString.TryStr(row["reg_place"]);
            model.live_place = SIString.TryStr(row["live_place"]);
            model.marriage = SIString.TryStr(row["marriage"]);
            model.salary_level = SIString.TryStr(row["salary_level"]);
            model.nation = SIString.TryStr(row["nation"]);
            model.height = SIString.TryDec(row["height"]);
            model.weight = SIString.TryDec(row["weight"]);
            model.blood_type = SIString.TryStr(row["blood_type"]);
            model.favor = SIString.TryStr(row["favor"]);
            model.now_ralvibex_num = SIString.TryDec(row["now_ralvibex_num"]);
            model.ralvibex_num = SIString.TryDec(row["ralvibex_num"]);
            model.dec_num = SIString.TryDec(row["dec_num"]);
            model.pass = SIString.TryStr(row["pass"]);
            model.modify_date = SIString.TryDateTime(row["modify_date"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.photo = SIString.TryStr(row["photo"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.father_card = SIString.TryStr(row["father_card"]);
            model.item_amt = SIString.TryDec(row["item_amt"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.sav_start_date = SIString.TryDateTime(row["sav_start_date"], Convert.ToDateTime("1900-01-01"));
            model.sav_end_date = SIString.TryDateTime(row["sav_end_date"], Convert.ToDateTime("1900-01-01")); 
            model.source_card_id = SIString.TryStr(row["source_card_id"]);
            model.vip_add1 = SIString.TryStr(row["vip_add1"]);
            model.vip_add2 = SIString.TryStr(row["vip_add2"]);
            model.annex_property1 = SIString.TryStr(row["annex_property1"]);
            model.annex_property2 = SIString.TryStr(row["annex_property2"]);
            model.annex_property3 = SIString.TryStr(row["annex_property3"]);
            model.annex_property4 = SIString.TryStr(row["annex_property4"]);
            model.annex_property5 = SIString.TryStr(row["annex_property5"]);
            model.annex_property6 = SIString.TryStr(row["annex_property6"]);
            model.annex_property7 = SIString.TryStr(row["annex_property7"]);
            model.annex_property8 = SIString.TryStr(row["annex_property8"]);
            model.annex_property9 = SIString.TryStr(row["annex_property9"]);
            model.annex_property10 = SIString.TryStr(row["annex_property10"]);
            model.picture_type = SIString.TryStr(row["picture_type"]);
            model.vip_spec_date1 = SIString.TryDateTime(row["vip_spec_date1"]);
            model.vip_spec_date2 = SIString.TryDateTime(row["vip_spec_date2"]);
            model.vip_spec_date3 = SIString.TryDateTime(row["vip_spec_date3"]);
            model.bth_flag = SIString.TryStr(row["bth_flag"]);
            model.vip_credentials = SIString.TryStr(row["vip_credentials"]);
            model.vip_work = SIString.TryStr(row["vip_work"]);
            model.vip_intent = SIString.TryStr(row["vip_intent"]);
            model.pur_hobbies = SIString.TryStr(row["pur_hobbies"]);
            model.characteristics = SIString.TryStr(row["characteristics"]);
            model.vip_trade = SIString.TryStr(row["vip_trade"]);
            model.vip_rem = SIString.TryStr(row["vip_rem"]);
            model.oper_id_make = SIString.TryStr(row["oper_id_make"]);
            model.oper_date_make= SIString.TryDateTime(row["oper_date_make"]);
            model.oper_date_gi = SIString.TryDateTime(row["oper_date_gi"]);
            model.oper_id_gi = SIString.TryStr(row["oper_id_gi"]);
            model.is_makecard = SIString.TryStr(row["is_makecard"]);
            return model;
        }


        #region 弃用， 屏蔽

        /// <summary>
        /// These one-argument overloads call the DAL without an extension model or version, and
        /// each reports success when the DAL returns a positive count.
        /// </summary>
        public Boolean Insert(IEntity entity)
        {
            return this._dal.Insert(entity) > 0;
        }

        public Boolean Update(IEntity entity)
        {
            return this._dal.Update(entity) > 0;
        }

        public Boolean Delete(IEntity entity)
        {
            return this._dal.Delete(entity) > 0;
        }

        #endregion
    }
}
