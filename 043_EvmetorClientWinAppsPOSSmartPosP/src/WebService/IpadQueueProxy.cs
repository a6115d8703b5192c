/*
 * Keeps a restaurant waiting queue in the local t_qu_queue table. It takes numbers, lists entries
 * and queue types, counts who is waiting, calls, seats or passes an entry, and builds print data.
 * Most methods read the "LottoPara.EffectiveTime" setting as a window in minutes, using 120 when
 * the setting is missing or 0. An entry starts in N when TakeQueuing inserts it, becomes C through
 * CallQueuing, Y through OpernTableToQueuing after a table is opened, or X through PassQueuing.
 * New entries are also posted to a remote endpoint, ToResponseCode turns the reply into a bool,
 * and members get WeChat notices with a category-message fallback.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Collections.Generic;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Lotto;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService
{
    /// <summary>
    /// 排号功能
    /// </summary>
    public class IpadQueueProxy : WebBaseMobileShopProxy
    {
        /// <summary>
        /// Created with each proxy instance. Within this class only OpernTableToQueuing uses it, to
        /// open the dinner table before the entry is marked seated.
        /// </summary>
        WebDinnerTableProxy m_dinnerTableProxy = new WebDinnerTableProxy();
        public IpadQueueProxy()
        {
        }
        /// <summary>
        /// 获取排号记录
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableType"></param>
        /// <returns></returns>
        public SQLResult<List<IpadQueueData>> Select(string uuid, string tableType)
        {
            // Returns each entry of the login tenant and branch in state N, L or C whose dt_send
            // falls inside the effective window. Each entry also gets int_before, a count of
            // same-queue entries sent before it.
            QueueDao m_dao = new QueueDao();

            // The value is applied with AddMinutes, so it counts minutes. A missing row keeps 120
            // and a stored 0 also becomes 120. A non-numeric value makes Convert.ToInt32 throw,
            // and this method has no try block, so the exception reaches the caller.
            var m_settingDao = new SettingsQuery();
            int voidSeconds = 120;
            m_settingDao.KeyId = "LottoPara.EffectiveTime";
            var m_settingModel = m_dao.SelectBySetId(m_settingDao);
            if (m_settingModel.Data != null)
            {
                //有效时间
                voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
            }
            if (voidSeconds == 0)
                voidSeconds = 120;
            // int_before is forced to 0 for a called entry (C). For N and L it counts entries with
            // the same ch_queue, the same tenant, branch, state and window filters, and an earlier
            // dt_send. Example: A1 at 10:05, A2 at 10:07 and A3 at 10:09, all N, give 0, 1 and 2.
            string where = string.Empty;
            //后台统计前面排队人数
            string sql = @"select t.*
                , (case when t.ch_state='C' then 0 else COALESCE((select count(1) from t_qu_queue q 
				where q.tenantid={0} and q.branchid={1} and q.ch_state IN ('N','L','C') and q.dt_send > '{2}' and t.ch_queue=q.ch_queue and q.dt_send<t.dt_send),0) end) as int_before
                from t_qu_queue t where t.tenantid={0} and t.branchid={1} and ch_state IN ('N','L','C') and dt_send >'{2}'";
            where = string.Format(sql, SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, DateTime.Now.AddMinutes(-voidSeconds).ToString("yyyy-MM-dd HH:mm:ss"));

            // Cutoff example: with 120 minutes and now 14:30:00, the placeholder becomes 12:30:00.
            // dt_send is compared as text, which orders correctly only because both sides use the
            // yyyy-MM-dd HH:mm:ss layout.
            return m_dao.Select(where);

        }
        /// <summary>
        /// 取号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="phone">手机号码</param>
        /// <param name="memberNo">会员卡号</param>
        /// <param name="presonNum">就餐人数</param>
        /// <returns></returns>
        public SQLResult<string> TakeQueuing(string uuid, string phone, string memberNo, string presonNum)
        {
            // The steps run in this order: member lookup, phone check, table type by party size,
            // duplicate-phone check, number allocation, local insert, upload, then the WeChat
            // notice. Every early return leaves Data null and ErrMessage set.
            SQLResult<string> m_result = new SQLResult<string>();
            QueueDao m_dao = new QueueDao();
            MemberData memberModel = new MemberData();
            // ch_memberflag stays N unless a lookup returns a member. The member fields of the new
            // entry depend only on this flag.
            string ch_memberflag = "N";
            string getFoodNo = "";
            try
            {
                if (!string.IsNullOrEmpty(memberNo))
                {
                    // A non-empty member number takes priority over the phone. When this lookup
                    // finds nobody, memberModel becomes null and the phone is not tried.
                    memberModel = new MemberService().SelectById(new MemberQuery() { MemberCode = memberNo }).Data;
                    if (memberModel != null)
                        ch_memberflag = "Y";
                }
                else
                {
                    // The same phone string is tried as both Phone and MemberCode. When a member
                    // number is passed instead, the member is looked up by that number.
                    memberModel = new MemberService().SelectById(new MemberQuery() { Phone = phone, MemberCode = phone }).Data;
                    if (memberModel != null)
                        ch_memberflag = "Y";
                }
                // The phone is validated only after the member lookup, so an invalid phone has
                // already been used in a lookup. An empty phone skips both checks and also the
                // duplicate check further down.
                if (!string.IsNullOrEmpty(phone))
                {
                    if (phone.Length != 11)
                    {
                        m_result.ErrMessage = "手机号码可以为空，如果不为空必须为11位!";
                        return m_result;
                    }
                    if (!SysTool.IsMobilePhoneNumber(phone))
                    {
                        m_result.ErrMessage = "手机号码不合法!";
                        return m_result;
                    }
                }
                //根据人数获取对应的餐桌类型
                var m_queTypeResutl= m_dao.GetTableType(presonNum);
                // GetTableType gives a single row for the party size. An error message or a null
                // row both stop here before any number is taken.
                if (!string.IsNullOrEmpty(m_queTypeResutl.ErrMessage))
                {
                     
                    m_result.ErrMessage = m_queTypeResutl.ErrMessage;
                    return m_result;
                }
                if (m_queTypeResutl.Data == null)
                {
                    m_result.ErrMessage = "根据用餐人数找不到合适的餐桌类型,请到后台排队餐桌类型中设置！";
                    return m_result;
                }

                // The defaults A and 0 survive only when the row fields convert to empty strings.
                // An empty id aborts, while an empty type code falls back to A. The type code is
                // upper-cased before it is stored as ch_queue.
                string tableType = "A";
                string tableTypeId = "0";
                var m_dt = m_queTypeResutl.Data;
                if (m_dt != null)
                {
                    tableType = m_dt["ch_typeno"].ToString().ToUpper();
                    tableTypeId = m_dt["id"].ToString();

                }
                if (string.IsNullOrEmpty(tableTypeId))
                {
                    m_result.ErrMessage = "根据用餐人数找不到合适的餐桌类型,请到后台排队餐桌类型中设置！";
                    return m_result;
                }
                if (string.IsNullOrEmpty(tableType))
                    tableType = "A";

                // The same effective-time rule as in Select applies. Here the minutes are passed
                // to ExistTableType with the type id and phone, and they also set the unused end
                // time below.
                int voidSeconds = 120;
                var m_settingDao = new SettingsQuery();
                m_settingDao.KeyId = "LottoPara.EffectiveTime";
                var m_settingModel = m_dao.SelectBySetId(m_settingDao);
                if (m_settingModel.Data != null)
                {
                    //有效时间
                    voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
                }
                if (voidSeconds == 0)
                    voidSeconds = 120;

                //判断当前手机号已排队
                if (!string.IsNullOrEmpty(phone))
                {
                    // When ExistTableType reports the phone as already queued, the request is
                    // rejected before a number is allocated.
                    if (m_dao.ExistTableType(tableTypeId, phone, voidSeconds).Data)
                    {
                        m_result.ErrMessage = "该手机号已排队取号！";
                        return m_result;
                    }
                }
                //获取排队号
                var m_result2 = m_dao.GetFoodNo(tableType, tableTypeId, "3");
                if (!string.IsNullOrEmpty(m_result2.ErrMessage))
                {
                    m_result.ErrMessage = m_result2.ErrMessage;
                    return m_result;
                }
                getFoodNo = m_result2.Data;

                string dt_operdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string dt_end = DateTime.Now.AddMinutes(Convert.ToDouble(voidSeconds)).ToString("yyyy-MM-dd HH:mm:ss");
                // Convert.ToInt16 on presonNum throws for text that is not a number or for values
                // outside the Int16 range. The catch below turns that into ErrMessage.
                // ch_memberflag is "Y" for a found member, and the member fields follow that
                // flag.
                IpadQueueData m_data = new IpadQueueData()
                {
                    ch_type = "R",
                    ch_queue = tableType,
                    vch_queuename = m_dt["vch_name"].ToString(),
                    dt_send = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    typeid = Convert.ToInt32(tableTypeId),
                    vch_operid = "0000",
                    dt_operdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ch_state = "N",
                    vch_tel = phone,
                    int_person = Convert.ToInt16(presonNum),
                    int_number = getFoodNo,
                    ch_memberflag = ch_memberflag,//是否是会员
                    ch_hqflag = "N",
                    MemberId = ch_memberflag == "Y" ? memberModel.MemberId : 0,
                    vch_memberno = ch_memberflag == "Y" ? memberModel.MemberCode.ToString() : "",
                    vch_membernname = ch_memberflag == "Y" ? memberModel.MemberName : "",
                    vch_cardno = ch_memberflag == "Y" ? memberModel.MemberCode : "",
                    int_call = 0,
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                    BranchId = SysEnvironment.LoginData.OperatorData.BranchId
                };
                // The entry is stored with ch_type R, ch_state N, operator 0000, and send and
                // operation times of now. An insert error returns its message before anything is
                // uploaded.
                var m_result1 = m_dao.Insert(m_data);
                if (!string.IsNullOrEmpty(m_result1.ErrMessage))
                {
                    m_result.ErrMessage = m_result1.ErrMessage;
                    return m_result;
                }
                // The upload runs only after a successful local insert. Its SQLResult is
                // discarded, so m_result still carries the number when the remote post fails.
                UpLoadInsert(m_data);
                m_result.Data = getFoodNo;
            }
            catch (Exception ex)
            {
                // The exception text becomes ErrMessage and Data stays null.
                m_result.ErrMessage = ex.Message;
            }

            #region 推送微信
            // This block sits outside the try, so it also runs when taking a number failed above.
            // In that case getFoodNo may still be empty. The ?. handles a lookup that found no
            // member. A member passed by memberNo has MemberId from the member-number lookup.
            GLog.Instance.WriteLog("====取号推送微信_" + memberModel?.MemberId, GLogEnum.ServerService);
            // The lifted comparison is false when memberModel is null, so only a found member with
            // a positive MemberId gets a notice. Example: with a null memberModel, null > 0
            // evaluates to false.
            if (memberModel?.MemberId > 0)
            {
                //发送消息类
                int waitNum = WaitCount(getFoodNo);
                // waitNum comes from WaitCount, which queries again after the insert, so the new
                // entry is already stored. WaitCount gives 0 on any failure.
                WeChatMessage model = new WeChatMessage
                {
                    MemberId = memberModel.MemberId.ToString(),
                    TemplateType = (int)WechatMessageTemplateType.SelfStoreAuxiliaryService,//取号提醒
                    Title = "取号成功通知",
                    First = string.Format("亲，您已取号"),
                    Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,//门店
                    Keyword2 = getFoodNo,//取号编号
                    Keyword3 = waitNum.ToString(),//等待桌数
                    Keyword4 = "已取号",//
                    Keyword5 = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                    Remark = ""
                };

                var sendWeChatMessageResult = new WeChatMessageService().SendWeChatMessage(model);
                // The category message is the fallback. It is sent only when the template call
                // returns a result whose Data is false. A null result, or Data true, sends nothing
                // more.
                if (sendWeChatMessageResult != null && !sendWeChatMessageResult.Data)
                {
                    //发送模板消息，发送类目消息
                    WeChatMessage categoryModel = new WeChatMessage
                    {
                        MemberId = memberModel.MemberId.ToString(),
                        TemplateType = (int)CategoryMessageTemplateType.Queue,
                        thing1 = SysEnvironment.LoginData.OperatorData.BranchName,//门店名称
                        thing2 = getFoodNo,//取号编号
                        short_thing3 = waitNum.ToString(),//目前等待桌数
                        short_thing5 = "已取号",//取号状态
                    };
                    // The category payload is logged as JSON before it is sent. The result of the
                    // second send is not inspected.
                    GLog.Instance.WriteLog(string.Format("排队提醒通知类目消息发送：MemberId:{0}，已取号, weCategorySendModel:{1}", memberModel.MemberId, Newtonsoft.Json.JsonConvert.SerializeObject(categoryModel)), GLogEnum.WeChat);
                    new WeChatMessageService().SendWeChatCategoryMsg(categoryModel);
                }
            }
            #endregion



            // Data holds the number only on full success. The WeChat attempt never changes Data or
            // ErrMessage.
            return m_result;
        }

        /// <summary>
        /// 根据排队号查询前面人数
        /// </summary>
        /// <param name="quequeno"></param>
        /// <returns></returns>
        public int WaitCount(string quequeno)
        {
            // Returns 0 for every failure: a DAO error, no matching row, a blank count or an
            // exception. Callers therefore see the same value for an empty queue and for an error.
            QueueDao m_dao = new QueueDao();
            try
            {
                // The same effective-time rule as in Select applies. Here it limits the dt_send of
                // the entries that are counted.
                int voidSeconds = 120;
                var m_settingDao = new SettingsQuery();
                m_settingDao.KeyId = "LottoPara.EffectiveTime";
                var m_settingModel = m_dao.SelectBySetId(m_settingDao);
                if (m_settingModel.Data != null)
                {
                    //有效时间
                    voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
                }
                if (voidSeconds == 0)
                    voidSeconds = 120;

                string where = string.Empty;
                // The outer query picks the row with this int_number that has the latest
                // dt_operdate, joined to its queue type. The subquery counts entries of that type
                // code that are in state N, were operated today between 00:00:00 and 23:59:59,
                // were sent after the cutoff and have a different number. Send order is not
                // compared. Example: with A1, A2 and A3 all N, a query for A2 gives 2.
                string sql = @"select 
                    (select count(1) from t_qu_queue where ch_queue=tt.ch_typeno and ch_state ='N' and dt_operdate>='{1}'  and  dt_operdate<='{2}' and dt_send >'{3}' and int_number not in ('{0}')) as  int_before                    
                    from  t_qu_queue qn
                    left join  selrofen_bt_queuetype tt on qn.ch_queue=tt.ch_typeno 
                     where qn.int_number='{0}'
                    order by qn.dt_operdate desc
                    limit 1";
                // Single quotes in the number are doubled before it is placed inside the SQL
                // literal. The window start uses the same fixed format as the stored times.
                var m_result = m_dao.GetRow(string.Format(sql, quequeno?.Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59", DateTime.Now.AddMinutes(-voidSeconds).ToString("yyyy-MM-dd HH:mm:ss")));
                // A DAO error is logged and treated as zero.
                if (!string.IsNullOrEmpty(m_result.ErrMessage))
                {
                    GLog.Instance.WriteLog("WaitCount出错了" + m_result.ErrMessage, GLogEnum.ServerService);
                    return 0;
                }
                var m_dr = m_result.Data;
                // No row means the number was not found, and the method falls through to return 0.
                if (m_dr != null)
                {
                    // A DBNull count converts to an empty string and is also treated as 0.
                    var m_num = m_dr["int_before"].ToString();
                    if (!string.IsNullOrWhiteSpace(m_num))
                        return Convert.ToInt32(m_num);
                }

            }
            catch (Exception ex)
            {
                // Exceptions, such as count text that Convert.ToInt32 rejects, are logged and
                // swallowed.
                GLog.Instance.WriteLog("WaitCount报错了" + ex.Message, GLogEnum.ServerService);
            }
            return 0;

        }

        /// <summary>
        /// 叫号
        /// </summary>
        /// <param name="tableType"></param>
        /// <param name="cellNo"></param>
        /// <returns></returns>
        public SQLResult<bool> CallQueuing(string uuid, string tableType, string cellNo)
        {
            // Loads the entry by int_flowid and rejects it when it has expired or is in state L, X
            // or Y. Otherwise it sets C, raises int_call and stamps dt_call. N and C entries can
            // both be called, so each repeated call raises int_call again. Data is true only after
            // a successful update.
            SQLResult<bool> m_result = new SQLResult<bool>();
            QueueDao m_dao = new QueueDao();
            try
            {
                // The same effective-time rule applies. Here the expiry moment is dt_operdate plus
                // this many minutes.
                int voidSeconds = 120;
                var m_settingDao = new SettingsQuery();
                m_settingDao.KeyId = "LottoPara.EffectiveTime";
                var m_settingModel = m_dao.SelectBySetId(m_settingDao);
                if (m_settingModel.Data != null)
                {
                    //有效时间
                    voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
                }
                if (voidSeconds == 0)
                    voidSeconds = 120;
                //判断号码是否存在
                string where = string.Empty;
                where = string.Format("select * from t_qu_queue where int_flowid='{0}'", cellNo?.Replace("'", "''"));
                // Only the first returned row is used. A null list and an empty list are both
                // reported as a missing entry.
                var m_model = m_dao.Select(where).Data;
                if (m_model == null || m_model.Count == 0)
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号不存在";
                    return m_result;
                }
                // Expiry example: dt_operdate 10:00:00 with 120 minutes gives 12:00:00. At
                // 12:00:01 the text comparison below finds now later and rejects the call. An
                // unparseable dt_operdate throws into the catch.
                var m_expireDate = Convert.ToDateTime(m_model[0].dt_operdate).AddMinutes(voidSeconds).ToString("yyyy-MM-dd HH:mm:ss");

                string ch_state = m_model[0].ch_state;
                tableType = m_model[0].ch_type;
                string getFoodNo = m_model[0].int_number;
                //获取会员ID
                long memberId = m_model[0].MemberId;
                // A zero MemberId falls back to the stored member number parsed as a long. A
                // non-numeric number throws, and the call fails in the catch before any state
                // change.
                if (memberId == 0 && !string.IsNullOrWhiteSpace(m_model[0].vch_memberno))
                    memberId = Convert.ToInt64(m_model[0].vch_memberno);

                //判断是否过期
                if (string.Compare(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_expireDate) > 0)
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号因超时已失效";
                    return m_result;
                }

                // The state checks run after the expiry check, so an expired entry always reports
                // expiry whatever its state.
                if (ch_state == "L")
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号在留号状态，不能叫号,请先启用留号";
                    return m_result;
                }

                if (ch_state == "X")
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号已过号，不能再叫号";
                    return m_result;
                }
                if (ch_state == "Y")
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号已就餐，不能再叫号";
                    return m_result;
                }


                //更新队列
                m_model[0].ch_state = "C";
                // A null int_call counts as 0, so the first call stores 1.
                m_model[0].int_call = (m_model[0].int_call ?? 0) + 1;
                m_model[0].dt_call = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // On failure the DAO message is replaced by a fixed database-failure text below.
                // The WeChat notice is sent only when the update succeeded.
                string m_result1 = m_dao.Update(m_model[0]).ErrMessage;
                if (string.IsNullOrEmpty(m_result1))
                {
                    #region 推送微信

                    GLog.Instance.WriteLog("====叫号推送微信_" + memberId, GLogEnum.ServerService);
                    // A positive member id gets the template message with a waiting count of 0,
                    // and the same category fallback as in TakeQueuing.
                    if (memberId > 0)
                    {
                        //发送消息类
                        WeChatMessage model = new WeChatMessage
                        {
                            MemberId = memberId.ToString(),
                            TemplateType = (int)WechatMessageTemplateType.SelfStoreAuxiliaryService,//取号提醒
                            Title = "叫号成功通知",
                            First = string.Format("亲，请您就餐了"),
                            Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,//门店
                            Keyword2 = getFoodNo,//取号编号
                            Keyword3 = "0",//等待桌数
                            Keyword4 = "已叫号",//
                            Keyword5 = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                            Remark = ""
                        };

                        var sendWeChatMessageResult = new WeChatMessageService().SendWeChatMessage(model);
                        if (sendWeChatMessageResult != null && !sendWeChatMessageResult.Data)
                        {
                            //发送模板消息，发送类目消息
                            WeChatMessage categoryModel = new WeChatMessage
                            {
                                MemberId = memberId.ToString(),
                                TemplateType = (int)CategoryMessageTemplateType.Queue,
                                thing1 = SysEnvironment.LoginData.OperatorData.BranchName,//门店名称
                                thing2 = getFoodNo,//取号编号
                                short_thing3 = "0",//目前等待桌数
                                short_thing5 = "已叫号",//取号状态
                            };
                            GLog.Instance.WriteLog(string.Format("排队提醒类目消息发送：MemberId:{0}，已叫号, weCategorySendModel:{1}", memberId, Newtonsoft.Json.JsonConvert.SerializeObject(categoryModel)), GLogEnum.WeChat);
                            new WeChatMessageService().SendWeChatCategoryMsg(categoryModel);
                        }


                    }
                    #endregion

                    m_result.Data = true;
                    m_result.ErrMessage = "";
                }
                else
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "数据库操作失败";
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as a failed setting or date conversion, gives Data false
                // with the exception text.
                m_result.Data = false;
                m_result.ErrMessage = ex.Message;
            }
            return m_result;
        }

        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public SQLResult<bool> OpernTableToQueuing(string uuid, string cellNo, string tableNo,int presonNum, string operId)
        {
            // Data starts as true, but every path sets it again before returning. The checks
            // mirror CallQueuing, expiry first and then L, X and Y, so both N and C entries can be
            // seated.
            SQLResult<bool> m_result = new SQLResult<bool>();
            m_result.Data = true;
            QueueDao m_dao = new QueueDao();
            try
            {
                int voidSeconds = 120;
                var m_settingDao = new SettingsQuery();
                m_settingDao.KeyId = "LottoPara.EffectiveTime";
                var m_settingModel = m_dao.SelectBySetId(m_settingDao);
                if (m_settingModel.Data != null)
                {
                    //有效时间
                    voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
                }
                if (voidSeconds == 0)
                    voidSeconds = 120;
                //判断号码是否存在
                string where = string.Empty;
                where = string.Format("select * from t_qu_queue where int_flowid='{0}'", cellNo?.Replace("'", "''"));
                var m_model = m_dao.Select(where).Data;
                if (m_model == null || m_model.Count == 0)
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号不存在";
                    return m_result;
                }
                // The expiry is dt_operdate plus the effective minutes, compared as formatted text
                // just as in CallQueuing.
                var m_expireDate = Convert.ToDateTime(m_model[0].dt_operdate).AddMinutes(voidSeconds).ToString("yyyy-MM-dd HH:mm:ss");

                string ch_state = m_model[0].ch_state;

                //判断是否过期
                if (string.Compare(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_expireDate) > 0)
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号因超时已失效";
                    return m_result;
                }

                if (ch_state == "L")
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号在留号状态，不能叫号,请先启用留号";
                    return m_result;
                }

                if (ch_state == "X")
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号已过号，不能再叫号";
                    return m_result;
                }
                if (ch_state == "Y")
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号已就餐，不能再叫号";
                    return m_result;
                }

                var m_this = this.m_dinnerTableProxy;
                // operId fills three argument positions, and the remark is the fixed seating text.
                // An error from OpenTable aborts before the queue row is touched.
                var resullt = m_this.OpenTable(uuid, "", tableNo, presonNum, "", operId, operId, operId, "排号开台", "", "0");
                if (!string.IsNullOrEmpty(resullt.ErrMessage))
                {
                    m_result.Data = false;
                    m_result.ErrMessage = resullt.ErrMessage;
                    return m_result;
                }

                //更新队列为已就餐
                m_model[0].int_call = (m_model[0].int_call ?? 0);
                // int_call is kept, with null turned into 0, and the entry becomes Y with dt_call
                // set to now. OpenTable has already run, so a failed update returns false and the
                // OpenTable call is not undone.
                m_model[0].ch_state = "Y";
                m_model[0].dt_call = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                var m_result1 = m_dao.Update(m_model[0]);
                if (!string.IsNullOrEmpty(m_result1.ErrMessage))
                {
                    m_result.Data = false;
                    m_result.ErrMessage = m_result1.ErrMessage;
                }
                else
                {
                    m_result.Data = true;
                }
            }
            catch (Exception ex)
            {
                m_result.Data = false;
                m_result.ErrMessage = ex.Message;
            }
            return m_result;
        }

        /// <summary>
        /// 过号
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="cellNo"></param>
        /// <returns></returns>
        public SQLResult<bool> PassQueuing(string uuid, string cellNo)
        {
            // Unlike calling and seating, passing does no expiry or state check. Any entry found
            // by int_flowid, even one already seated as Y, is set to X. int_call is kept, with
            // null turned into 0.
            SQLResult<bool> m_result = new SQLResult<bool>();
            m_result.Data = true;
            QueueDao m_dao = new QueueDao();
            try
            {

                //判断号码是否存在
                string where = string.Empty;
                where = string.Format("select * from t_qu_queue where int_flowid='{0}'", cellNo?.Replace("'", "''"));
                var m_model = m_dao.Select(where).Data;
                if (m_model == null || m_model.Count == 0)
                {
                    m_result.Data = false;
                    m_result.ErrMessage = "此排号不存在";
                    return m_result;
                }

                //更新队列
                m_model[0].ch_state = "X";
                m_model[0].int_call = (m_model[0].int_call ?? 0);
                m_model[0].dt_call = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // On failure the DAO message is returned as it is.
                var m_result1 = m_dao.Update(m_model[0]);
                if (string.IsNullOrEmpty(m_result1.ErrMessage))
                {
                    m_result.Data = true;
                }
                else
                {
                    m_result.Data = false;
                    m_result.ErrMessage = m_result1.ErrMessage;
                }


            }
            catch (Exception ex)
            {
                m_result.Data = false;
                m_result.ErrMessage = ex.Message;
            }
            return m_result;
        }

        /// <summary>
        /// 获取当前排队和待排队人数
        /// </summary>
        /// <returns></returns>
        public SQLResult<DataTable> GetTableType()
        {
            // Lists the queue types of the login tenant and branch with code, name, int_person1
            // and int_person2, plus the queNum count described below.
            QueueDao m_dao = new QueueDao();
            int voidSeconds = 120;
            var m_settingDao = new SettingsQuery();
            m_settingDao.KeyId = "LottoPara.EffectiveTime";
            var m_settingModel = m_dao.SelectBySetId(m_settingDao);
            if (m_settingModel.Data != null)
            {
                //有效时间
                voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
            }
            if (voidSeconds == 0)
                voidSeconds = 120;
            // Waiting counts are grouped by ch_queue matched against the type code, exclude X and
            // Y, and keep only entries sent after the window start, as WaitCount does. The window
            // start uses the same fixed format as the stored times.
            string where = string.Empty;
            where = string.Format(@"select ch_typeno,vch_name,( select count(1) from t_qu_queue 
                    where ch_queue = selrofen_bt_queuetype.ch_typeno  and ch_state not in('X','Y') and dt_send > '{2}') queNum,int_person1,int_person2 from selrofen_bt_queuetype
                                        where tenantid ={0} and branchid = {1}", 
                                         SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, DateTime.Now.AddMinutes(-voidSeconds).ToString("yyyy-MM-dd HH:mm:ss"));
        

            return m_dao.SelectTableType(where);
        }

        /// <summary>
        /// Posts a newly inserted entry as JSON to SysConfig.API_QUEUE_INSERT. ch_type and ch_state
        /// are sent as fixed R and N instead of being read from the entry. ch_memberflag is
        /// recomputed from MemberId &gt; 0. A transport ErrorMessage returns at once with Data
        /// false; otherwise ToResponseCode reads the reply.
        /// </summary>
        public SQLResult<bool> UpLoadInsert(IpadQueueData _data)
        {
            SQLResult<bool> m_result = new SQLResult<bool>();
            try
            {
                var requesturl = SysConfig.API_QUEUE_INSERT;
                var pushData = new JObject();
                pushData["tenantid"] = _data.TenantId;
                pushData["branchid"] = _data.BranchId;
                pushData["typeid"] = _data.typeid;
                pushData["ch_type"] = "R";
                pushData["ch_state"] = "N";
                pushData["ch_queue"] = _data.ch_queue;
                pushData["vch_queuename"] = _data.vch_queuename;
                pushData["int_number"] = _data.int_number;
                pushData["dt_send"] = _data.dt_send;
                pushData["vch_tel"] = _data.vch_tel;
                pushData["int_person"] = _data.int_person;
                pushData["ch_memberflag"] = _data.MemberId > 0 ? "Y" : "N";
                pushData["MemberId"] = _data.MemberId;
                pushData["vch_memberno"] = _data.vch_memberno;
                pushData["vch_membernname"] = _data.vch_membernname;
                pushData["vch_cardno"] = _data.vch_cardno;
                pushData["int_flowid"] = _data.int_flowid;
                pushData["ch_hqflag"] = _data.ch_hqflag;
                pushData["vch_operid"] = _data.vch_operid;
                pushData["AppName"] = "美食家云";
                pushData["PKV"] = CloudUtil.PKV();
                pushData["TenantCode"] = CloudUtil.RequestTenantCode();
                pushData["AppVersion"] = SysConfig.Version;

                var requestResult = SysHttpHelper.Post(requesturl, pushData.ToString(), true, false);
                if (!string.IsNullOrEmpty(requestResult.ErrorMessage)) { m_result.ErrMessage = requestResult.ErrorMessage; return m_result; }

                m_result = ToResponseCode(requestResult);
            }
            catch (Exception ex)
            {
                m_result.ErrMessage = "error from MemberService.AddMember():" + ex.Message;
            }

            return m_result;
        }


        /// <summary>
        /// Sends only the state change of an entry to SysConfig.API_QUEUE_UPDATE, keyed by
        /// int_flowid, with tenant and branch taken from the login rather than from the entry. The
        /// object passes through RequestService.SetApiRequst before it is serialised, so any fields
        /// that call adds end up in the body.
        /// </summary>
        public SQLResult<bool> UpLoadUpdate(IpadQueueData _data)
        {
            SQLResult<bool> m_result = new SQLResult<bool>();
            try
            {
                var requesturl = SysConfig.API_QUEUE_UPDATE;
                var pushData = new JObject();
                pushData["int_flowid"] = _data.int_flowid;
                pushData["tenantid"] = SysEnvironment.LoginData.OperatorData.TenantId;
                pushData["branchid"] = SysEnvironment.LoginData.OperatorData.BranchId;
                pushData["ch_state"] = _data.ch_state;
                pushData["dt_call"] = _data.dt_call;
                RequestService.SetApiRequst(pushData);

                var requestResult = SysHttpHelper.Post(requesturl, pushData.ToString(),true,false);
                if (!string.IsNullOrEmpty(requestResult.ErrorMessage)) { m_result.ErrMessage = requestResult.ErrorMessage; return m_result; }

                m_result = ToResponseCode(requestResult);
            }
            catch (Exception ex)
            {
                m_result.ErrMessage = "error from MemberService.AddMember():" + ex.Message;
            }
            return m_result;
        }

        /// <summary>
        /// Builds print data for a number using the same row selection and waiting count as
        /// WaitCount. Unlike WaitCount, a DAO error comes back as ErrMessage. A missing row leaves
        /// Data null with no error.
        /// </summary>
        public SQLResult<object> PrintNo(string quequeno)
        {
            SQLResult<object> m_result = new SQLResult<object>();
            QueueDao m_dao = new QueueDao();
            try
            {
                int voidSeconds = 120;
                var m_settingDao = new SettingsQuery();
                m_settingDao.KeyId = "LottoPara.EffectiveTime";
                var m_settingModel = m_dao.SelectBySetId(m_settingDao);
                if (m_settingModel.Data != null)
                {
                    //有效时间
                    voidSeconds = Convert.ToInt32(m_settingModel.Data.KeyValue);
                }
                if (voidSeconds == 0)
                    voidSeconds = 120;
                string where = string.Empty;
                // Besides the count, the row carries the number, the party size cast to int, the
                // type name and code, the phone, int_flowid and dt_operdate.
                string sql = @"select 
                    qn.int_number as  ch_getfoodNo,
                    cast(qn.int_person as int) as num_preson,
                    tt.vch_name as vch_queuename,
                    tt.ch_typeno as ch_queue,
                    qn.vch_tel as ch_mobile,
                    (select count(1) from t_qu_queue where ch_queue=tt.ch_typeno and ch_state ='N' and dt_operdate>='{1}'  and  dt_operdate<='{2}' and dt_send >'{3}' and int_number not in ('{0}')) as  int_before,
                    tt.ch_typeno,
                    qn.int_flowid,
                    dt_operdate
                    from  t_qu_queue qn
                    left join  selrofen_bt_queuetype tt on qn.ch_queue=tt.ch_typeno 
                     where qn.int_number='{0}'
                    order by qn.dt_operdate desc
                    limit 1";
                var m_result2 = m_dao.GetRow(string.Format(sql, quequeno?.Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59", DateTime.Now.AddMinutes(-voidSeconds).ToString("yyyy-MM-dd HH:mm:ss")));
                if (!string.IsNullOrEmpty(m_result2.ErrMessage))
                {
                    m_result.ErrMessage = m_result2.ErrMessage;
                    return m_result;
                }
                var m_dr = m_result2.Data;
                if (m_dr != null)
                {
                    // Every value is turned into a string, so DBNull columns, such as a left-join
                    // miss on the queue type, become empty strings. tt and yy are always empty.
                    var m_dr1 = new
                    {
                        vch_branchname = SysEnvironment.LoginData.OperatorData.BranchName,//门店名称
                        ch_getfoodNo = m_dr["ch_getfoodNo"].ToString(),//排队号码
                        num_preson = m_dr["num_preson"].ToString(),//就餐人数
                        vch_queuename = m_dr["vch_queuename"].ToString(),//餐桌类型
                        ch_queue = m_dr["ch_queue"].ToString(),//餐桌编号
                        ch_mobile = m_dr["ch_mobile"].ToString(),//手机号码
                        dt_operdate = m_dr["dt_operdate"].ToString(),//排队时间
                        int_before = m_dr["int_before"].ToString(),//前面人数
                        tt = "",
                        yy = ""
                    };
                    m_result.Data = m_dr1;
                }


            }
            catch (Exception ex)
            {
                m_result.ErrMessage = ex.Message;
            }
            return m_result;


        }



        /// <summary>
        /// Maps an HttpResult to SQLResult&lt;bool&gt;. A set Error gives its message. A JSON
        /// object whose Code reads 0 gives true, and any other Code gives false with the reply's
        /// Message. Example: {"Code":0} and {"Code":"0"} both give true, and
        /// {"Code":1,"Message":"x"} gives false with "x".
        /// </summary>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            var m_result = new SQLResult<bool>();
            try
            {
                if (_result.Error != null) { m_result.ErrMessage = _result.Error.Message; return m_result; }
                // A reply that is not a JSON object, or one that lacks Code or Message, throws
                // here. The catch then returns the exception text with Data false.
                JObject resultCode = (JObject)JsonConvert.DeserializeObject(_result.Data);
                if (resultCode["Code"].ToString().Equals("0")) { m_result.Data = true; }
                else
                {
                    m_result.Data = false;
                    m_result.ErrMessage = resultCode["Message"].ToString();
                }
                return m_result;
            }
            catch (Exception ex)
            {
                m_result.ErrMessage = ex.Message;
            }
            return m_result;
        }
    }

}
