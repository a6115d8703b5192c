/*
 * Business layer for member (VIP) cards, built on a single RMVipInfoDal instance that every query,
 * update and card operation is handed to. On top of that forwarding it does three jobs itself. It
 * reversibly encodes and decodes card amounts as text: Encrypt scales, reverses and shifts
 * characters, and Decrypt undoes those steps in reverse order. It strips a configured reader
 * prefix and suffix from a swiped card number. It maps DataRows into t_rm_vip_info and the
 * per-trade extension models. Insert, Update and Delete report success whenever the data layer
 * reports at least one affected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class RMVipInfoBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Created with the instance and shared by every method, so all calls on one RMVipInfoBll
        /// go through the same data-layer object.
        /// </summary>
        private RMVipInfoDal _dal = new RMVipInfoDal();

        #region 业务函数

        /// <summary>
        /// 卡金额的解密函数
        /// </summary>
        /// <param name="source">需要解密的字符串</param>
        /// <returns>返回解密后的decimal类型金额</returns>
        public decimal Decrypt(string source)
        {
            // Trimming happens before the empty check, so a whitespace-only string is treated as
            // empty and yields 0.
            source = source.Trim();

            // A literal "0" short-circuits to 0 without decoding, so a plain zero stored in place
            // of encoded text still reads as zero.
            if (string.IsNullOrEmpty(source) || source == "0")
            {
                return 0;
            }

            char[] chars = source.ToCharArray();
            int charlen = chars.Length;
            StringBuilder message = new StringBuilder();

            // Undoes Encrypt's per-position shift: the character at index i moves down by (n - i -
            // 3) * 2, where n is the length. For n = 5 the shifts are 4, 2, 0, -2, -4, so "420.-"
            // becomes "00001".
            for (int i = 0; i < charlen; i++)
            {
                char cha = System.Convert.ToChar(System.Convert.ToInt16(chars[i]) - (charlen - (i + 1) - 2) * 2);
                message.Append(cha);       //i不同，其加密方式也不同
            }

            chars = message.ToString().ToCharArray();

            // Reverses the array in place by swapping index j with n-1-j for the first half. With
            // an odd length the middle character stays put, so "00001" becomes "10000".
            for (int j = 0; j < chars.Length; j++)
            {
                if (j <= chars.Length / 2 - 1)
                {
                    //交换前后位置的字符
                    char cha = chars[j];
                    chars[j] = chars[chars.Length - 1 - j];
                    chars[chars.Length - 1 - j] = cha;
                }
            }

            decimal temp = 0;
            // If the decoded text is not a valid number under the current culture, TryParse leaves
            // temp at 0, so bad input yields 0 rather than an exception.
            decimal.TryParse(new string(chars), out temp);

            // Reverses the scale by 10000 applied in Encrypt. Continuing the example, 10000 /
            // 10000 = 1.
            temp = temp / 10000;

            return temp;

        }

        /// <summary>
        /// 对获取到的会员卡去掉头尾设备给的特殊字符
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="_dicSys">系统参数</param>
        /// <returns>返回处理后的卡号</returns>
        public string ReplaceFix(string cardId, Dictionary<string, string> _dicSys)
        {
            // The header comes from the "pos_vipcard_header" entry, and the dictionary indexer
            // throws if that key is absent. An empty or whitespace header skips stripping, and a
            // prefix is removed only when the card number actually starts with it, e.g. header ";"
            // turns ";123?" into "123?".
            if (SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim() != string.Empty && cardId.StartsWith(SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim()))
            {
                cardId = cardId.Substring(SIString.TryStr(_dicSys["pos_vipcard_header"]).Trim().Length);
            }

            // Runs after the header is removed, so it checks the already shortened number. A
            // footer "?" turns "123?" into "123". The "pos_vipcard_footer" key must exist in the
            // dictionary.
            if (SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim() != string.Empty && cardId.EndsWith(SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim()))
            {
                cardId = cardId.Substring(0, cardId.Length - SIString.TryStr(_dicSys["pos_vipcard_footer"]).Trim().Length);
            }

            return cardId;
        }

        /// <summary>
        /// 金额的加密函数
        /// </summary>
        /// <param name="source">需要加密的字符串</param>
        /// <returns>返回加密后的字符串</returns>
        public string Encrypt(string source)
        {
            decimal amt = 0;

            source = source.Trim();

            // Empty or non-numeric input both yield an empty string, which Decrypt then maps back
            // to 0.
            if (string.IsNullOrEmpty(source))
            {
                return "";
            }

            if (!decimal.TryParse(source, out amt))
            {
                return "";
            }

            // Scaling by 10000 keeps four decimal places as digits before encoding. Decimal keeps
            // its scale, so "12.5" becomes 125000.0 and is formatted as "125000.0".
            amt = amt * 10000;

            source = amt.ToString().Trim();

            char[] chars = source.ToCharArray();
            // The same first-half swap as in Decrypt, applied before the shift here, so Decrypt
            // must unshift first and reverse second. "10000" becomes "00001".
            for (int j = 0; j < chars.Length; j++)
            {
                if (j <= chars.Length / 2 - 1)
                {
                    //交换前后位置的字符
                    char cha = chars[j];
                    chars[j] = chars[chars.Length - 1 - j];
                    chars[chars.Length - 1 - j] = cha;
                }
            }

            StringBuilder message = new StringBuilder();

            // Shifts each character up by (n - i - 3) * 2. Reversal does not change the length, so
            // Decrypt computes the same shift for every index. For "00001" this gives "420.-",
            // which is the encoding of 1.
            for (int i = 0; i < chars.Length; i++)
            {
                char cha = System.Convert.ToChar(System.Convert.ToInt16(chars[i]) + (chars.Length - (i + 1) - 2) * 2);
                message.Append(cha);       //i不同，其加密方式也不同
            }

            return message.ToString();
        }

         /// <summary>
        /// 根据查询参数查询返回datatable
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <param name="cardId">卡号</param>
        /// <param name="cardStatus">卡状态</param>
        /// <returns></returns>
        public DataTable GetListData(string cardType, string cardId, string cardStatus)
        {
            return _dal.GetListData(cardType,cardId, cardStatus);
        }

        #endregion


        public DataTable Select(ListParams listParms, PagingDataModel dataModel)
        {

            return _dal.Select(listParms, dataModel);
        }

        public IEntity GetEntity(string cardId)
        {
            ListParams listParm = new ListParams();
            // Looks the card up by exact card_id match, and only the first returned row is mapped.
            listParm.Add("card_id", ComparOperators.Equal, ParamDataType.String, cardId);
            DataTable listResult = _dal.Select(listParm);

            // Returns null when no card matches, so callers must check for null before casting to
            // t_rm_vip_info.
            if (listResult.Rows.Count > 0)
            {
                return DataRowToIEntity(listResult.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public bool CheckTypeExist(string cardType)
        {
            int temp = _dal.CheckTypeExist(cardType);
            // Any positive count from the data layer means the card type exists; zero or a
            // negative value means it does not.
            if (temp > 0)
                return true;
            return false;
        }

        public bool ExistCardNum(string cardNum)
        {
            int temp = _dal.ExistCardNum(cardNum);
            // Any positive count means the card number is already in use.
            if (temp > 0)
                return true;
            return false;
        }

        public bool CanDelete(string cardId)
        {
            return _dal.CanDelete(cardId);
        }

        public DataTable GetExtendInfo()
        {
            return _dal.GetExtendInfo();
        }

        public DataTable GetCardVipInfo(string cardId)
        {
            return _dal.GetCardVipInfo(cardId);
        }

        /// <summary>
        /// 生成新卡
        /// </summary>
        /// <param name="oldModel"></param>
        /// <param name="newModel"></param>
        /// <returns></returns>
        public bool GetNewCard(t_rm_vip_info oldModel, t_rm_vip_info newModel, bool transItemSaving, out string mess)
        {
            return _dal.GetNewCard(oldModel, newModel, transItemSaving, out mess);
        }

        /// <summary>
        /// 补卡、换卡、换卡时掉用，，用于把旧卡中的一部分信息复制到新卡中
        /// </summary>
        /// <param name="oldCardId">旧卡卡号</param>
        /// <param name="newCardId">新卡卡号</param>
        /// <returns></returns>
        public bool CopyOldCardInfoToNewCard(string oldCardId, string newCardId)
        {
            return _dal.CopyOldCardInfoToNewCard(oldCardId, newCardId);
        }

        /// <summary>
        /// 积分兑换
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <param name="addScore"></param>
        /// <param name="mess"></param>
        /// <returns></returns>
        public int ScoreDec(t_rm_vip_info model, List<t_rm_vip_good> list, decimal addScore, out string mess)
        {
            return _dal.ScoreDec(model, list, addScore, out mess);
        }

        /// <summary>
        /// 积分清零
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
        /// 预付金充值更新卡余额
        /// </summary>
        /// <param name="payWay">付款方式</param>
        /// <param name="cardNo">充值卡号</param>
        /// <param name="model">会员信息</param>
        /// <param name="flow_no">流水单号</param>
        /// <param name="favAmt">共享卡赠送业绩</param>
        /// <param name="lastAmt">扣减预付卡的充值金额</param>
        /// <param name="errMsg">返回消息提醒</param>
        /// <returns></returns>
        public bool UpdateResidualAmt(string payWay, string cardNo, t_rm_vip_info model, string flow_no, decimal favAmt, decimal lastAmt, out string errMsg)
        {
            string mess = "";
            bool flag = false;
            // The data layer's message is copied to errMsg whether the update succeeds or fails.
            flag = _dal.UpdateResidualAmt(payWay, cardNo, model, flow_no, favAmt, lastAmt, out mess);

            errMsg= mess;
            return flag;
            
        }

        /// <summary>
        /// 积分兑换(数据库操作执行)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="flow_no"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool ScoreToSaveAmt(t_rm_vip_info model, string flow_no, out string errMsg)
        {
            string mess = "";
            bool flag = false;
            flag = _dal.ScoreToSaveAmt(model, flow_no, out mess);
            errMsg = mess;
            return flag;
        }

        /// <summary>
        /// 卡充值获取赠送金额
        /// </summary>
        /// <param name="savMoney"></param>
        /// <returns></returns>
        public decimal GetGifMoney(decimal savMoney,string branch_no)
        {
            return _dal.GetGifMoney(savMoney, branch_no);
        }

        /// <summary>
        /// 会员类型中卡充值配置
        /// </summary>
        /// <returns></returns>
        public DataTable GetvipSaveset()
        {
            return _dal.GetvipSaveset();
        }

        /// <summary>
        /// 获取会员卡是否允许充值
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        public string GetVipSavingflag(string vipType)
        {
            return _dal.GetVipSavingflag(vipType);
        }

        public bool IsExistCard(string cardId)
        {
            return _dal.IsExistCard(cardId);
        }

        public bool IsAlive(string cardId)
        {
            return _dal.IsAlive(cardId);
        }

        public bool UpdateAlive(string cardId)
        {
            return _dal.UpdateAlive(cardId);
        }

        public bool UpdateVipStatus(t_rm_vip_info mode, CardStatus status, out string errMsg)
        {
            return _dal.UpdateVipStatus(mode,  status, out errMsg);
        }
        public bool UpdateVipStatus(t_rm_vip_info mode, CardStatus status,bool bQuit,bool bRebackAmt,string flow_no,out string errMsg)
        {
            return _dal.UpdateVipStatus(mode, status, bQuit, bRebackAmt, flow_no, out errMsg);
        }

        #region 扩展信息及其他信息的DAL（有些是关联表的操作）

        #region NEW 获取会员扩展属性 GetHZYP等以及其他DAL（相关操作）        
        public t_rm_vip_cosmetic_identity GetHZYP(string card_id)
        {
            t_rm_vip_cosmetic_identity HZYP = null;

            // Only the first row of the result is used. card_id is taken from the argument, not
            // from the row.
            DataTable data = _dal.GetHZYP(card_id);

            // Returns null when the data layer returns no table or no rows, meaning the card has
            // no record of this kind.
            if (data != null && data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                HZYP = new t_rm_vip_cosmetic_identity();
                HZYP.card_id = card_id;
                HZYP.is_dermatosis = SIString.TryStr(row["is_dermatosis"]);
                // The date is converted only when the column value is not null; otherwise the
                // property is set to null.
                HZYP.dermatosis_date = ((row["dermatosis_date"] != null) ? SIString.TryDateTime(row["dermatosis_date"]) : null);
                HZYP.dermatosis_cause = SIString.TryStr(row["dermatosis_cause"]);
                HZYP.dermatosis_symptom = SIString.TryStr(row["dermatosis_symptom"]);
                HZYP.is_hospital = SIString.TryStr(row["is_hospital"]);
                HZYP.bother = SIString.TryStr(row["bother"]);
                HZYP.attention = SIString.TryStr(row["attention"]);
            }
            return HZYP;
        }

        public t_rm_vip_motherhood_identity GetMYYP(string card_id)
        {
            t_rm_vip_motherhood_identity MYYP = null;
            DataTable data = _dal.GetMYYP(card_id);
            if (data != null && data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                MYYP = new t_rm_vip_motherhood_identity();
                MYYP.card_id = card_id;
                MYYP.baby_name = SIString.TryStr(row["baby_name"]);
                MYYP.baby_rem = SIString.TryStr(row["baby_rem"]);
                MYYP.baby_sex = SIString.TryStr(row["baby_sex"]);
                MYYP.baby_birthday_date = ((row["baby_birthday_date"] != null) ? SIString.TryDateTime(row["baby_birthday_date"]) : null);
                // The property brand2 is filled from the column named brand_2.
                MYYP.brand2 = SIString.TryStr(row["brand_2"]);
                MYYP.baby_property1 = SIString.TryStr(row["baby_property1"]);
                MYYP.baby_property2 = SIString.TryStr(row["baby_property2"]);
                MYYP.baby_property3 = SIString.TryStr(row["baby_property3"]);
                MYYP.Yc_date = ((row["yc_date"] != null) ? SIString.TryDateTime(row["yc_date"]) : null);
            }
            return MYYP;
        }

        public t_rm_vip_accessories_identity GetSPYP(string card_id)
        {
            t_rm_vip_accessories_identity SPYP = null;
            DataTable data = _dal.GetSPYP(card_id);
            if (data != null && data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                SPYP = new t_rm_vip_accessories_identity();
                SPYP.card_id = card_id;
                SPYP.novelty = SIString.TryStr(row["novelty"]);
                SPYP.service = SIString.TryStr(row["service"]);
                SPYP.is_speciality = SIString.TryStr(row["is_speciality"]);
            }
            return SPYP;
        }

        public t_rm_vip_health_identity GetBJYP(string card_id)
        {
            t_rm_vip_health_identity BJYP = null;
            DataTable data = _dal.GetBJYP(card_id);
            if (data != null && data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                BJYP = new t_rm_vip_health_identity();
                BJYP.card_id = card_id;
                BJYP.health_status = SIString.TryStr(row["health_status"]);
                BJYP.now_eat_1 = SIString.TryStr(row["now_eat_1"]);
                BJYP.now_eat_2 = SIString.TryStr(row["now_eat_2"]);
                BJYP.now_eat_3 = SIString.TryStr(row["now_eat_3"]);
                BJYP.before_eat_1 = SIString.TryStr(row["before_eat_1"]);
                BJYP.before_eat_2 = SIString.TryStr(row["before_eat_2"]);
                BJYP.before_eat_3 = SIString.TryStr(row["before_eat_3"]);
                BJYP.like_buy_1 = SIString.TryStr(row["like_buy_1"]);
                BJYP.like_buy_2 = SIString.TryStr(row["like_buy_2"]);
                BJYP.like_buy_3 = SIString.TryStr(row["like_buy_3"]);
                BJYP.forbid_eat_1 = SIString.TryStr(row["forbid_eat_1"]);
                BJYP.forbid_eat_2 = SIString.TryStr(row["forbid_eat_2"]);
                BJYP.forbid_eat_3 = SIString.TryStr(row["forbid_eat_3"]);
                BJYP.attention = SIString.TryStr(row["attention"]);
            }
            return BJYP;
        }

        public t_rm_vip_agricultural_identity GetNZYP(string card_id)
        {
            t_rm_vip_agricultural_identity NZYP = null;
            DataTable data = _dal.GetNZYP(card_id);
            if (data != null && data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                NZYP = new t_rm_vip_agricultural_identity();
                NZYP.card_id = card_id;
                // acreage and breading are read as decimals through TryDec; all the other fields
                // here are read as text.
                NZYP.acreage = SIString.TryDec(row["acreage"]);
                NZYP.crop1 = SIString.TryStr(row["crop1"]);
                NZYP.crop2 = SIString.TryStr(row["crop2"]);
                NZYP.crop3 = SIString.TryStr(row["crop3"]);
                NZYP.crop4 = SIString.TryStr(row["crop4"]);
                NZYP.crop5 = SIString.TryStr(row["crop5"]);
                NZYP.breading = SIString.TryDec(row["breading"]);
                NZYP.species1 = SIString.TryStr(row["species1"]);
                NZYP.species2 = SIString.TryStr(row["species2"]);
                NZYP.species3 = SIString.TryStr(row["species3"]);
                NZYP.species4 = SIString.TryStr(row["species4"]);
                NZYP.species5 = SIString.TryStr(row["species5"]);
            }
            return NZYP;
        }
        #endregion

        #region 补卡管理及换卡管理
        public int Change_Card(string old_card_id, string new_card_id, string branchNo, string operId,decimal old_remain_amt,string new_residual_amt,string amtzearo)
        {
            try
            {
                // Exceptions from the data layer are caught and thrown again, so they still reach
                // the caller.
                return _dal.Change_Card(old_card_id, new_card_id, branchNo, operId, old_remain_amt, new_residual_amt, amtzearo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int Change_Card_TransData(string old_card_id, string new_card_id)
        {
            try
            {
                return _dal.Change_Card_TransData(old_card_id, new_card_id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion


        public DataTable GetSavingGrant(string branch_no)
        {
            return _dal.GetSavingGrant(branch_no);
        }

        /// <summary>
        ///续存会员
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable GetSavAmt(string branch_no, DateTime BeginDate, DateTime EndDate)
        {
            return _dal.GetSavAmt(branch_no,BeginDate,EndDate);
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public int selectSys()
        {
            return _dal.SelectSys();
        }

        public bool Insert(IEntity entity, object expandModel, Sys_Version version)
        {
            // expandModel and version are passed through unchanged; the call succeeds when at
            // least one row is affected.
            return _dal.Insert(entity, expandModel, version) > 0;
        }

        public bool Update(IEntity entity, object expandModel, Sys_Version version)
        {
            return _dal.Update(entity, expandModel, version) > 0;
        }

        public bool Delete(IEntity entity, Sys_Version version)
        {
            return _dal.Delete(entity, version) > 0;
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
            // Every column below is read by name, and the DataRow indexer throws if a column is
            // absent. The source table must therefore carry all of these columns, not just the
            // ones a caller needs.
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
            // The start and end dates fall back to 1900-01-01 when the value cannot be converted.
            // The other dates use the single-argument TryDateTime.
            model.vip_start_date = SIString.TryDateTime(row["vip_start_date"], Convert.ToDateTime("1900-01-01"));
            model.vip_end_date = SIString.TryDateTime(row["vip_end_date"], Convert.ToDateTime("1900-01-01"));
            model.use_num = SIString.TryInt(row["use_num"]);
            model.birthday = SIString.TryDateTime(row["birthday"]);
            model.social_id = SIString.TryStr(row["social_id"]);
            model.save_amt = SIString.TryDec(row["save_amt"]);
            // residual_amt is kept as text, unlike save_amt and consum_amt, which are converted to
            // decimal.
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
            model.oper_date_make = SIString.TryDateTime(row["oper_date_make"]);
            model.oper_date_gi = SIString.TryDateTime(row["oper_date_gi"]);
            model.oper_id_gi = SIString.TryStr(row["oper_id_gi"]);
            model.is_makecard = SIString.TryStr(row["is_makecard"]);
            return model;
        }

        public bool Insert(IEntity entity)
        {
            // Both Insert overloads treat any positive affected-row count from the data layer as
            // success.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
    }
}
