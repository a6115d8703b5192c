/*
 * Builds a card reader/writer from per-machine system parameters and uses it to read card IDs,
 * write card IDs and set up member cards. InitCard looks up this machine's POS id and then the
 * reader port and card chip type, and picks the device class from them. The chosen device is kept
 * in a private static field, separate from GVip.CardReadWirter. GetCardID rebuilds the device on
 * every call. SetCardId and WriteMemeberCardId build it only if none exists yet. Every failure is
 * reported to the user with a message box rather than thrown.
 */
using System;
using IReadWriter = EVMETOR.Renbenor.Device.IReadWriter;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Hardware;

namespace EVMETOR.FOOD.VIP
{
    /// <summary>
    /// 读卡器工具
    /// </summary>
    public static class GReader
    {
        /// <summary>
        /// Device chosen by InitCard; null until InitCard succeeds, or after InitCard finds no
        /// matching reader type.
        /// </summary>
        private static IReadWriter _devReadWirter;

        /// <summary>
        /// Maps the pos_vip_card_type parameter to a code: "IC卡" gives 1, "磁卡或条码卡" gives 2, and any
        /// other text gives 0. The value "磁卡或条码卡" is passed as the fallback argument.
        /// </summary>
        public static int VipCardType
        {
            get
            {
                string value = GCommonBll.GetSysParm("000", "pos_vip_card_type", "磁卡或条码卡");
                if (value == "IC卡")
                {
                    return 1;
                }
                if (value == "磁卡或条码卡")
                {
                    return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Same mapping as VipCardType, applied to the pos_sav_card_type parameter for stored-value
        /// cards.
        /// </summary>
        public static int VipSavCardType
        {
            get
            {
                string value = GCommonBll.GetSysParm("000", "pos_sav_card_type", "磁卡或条码卡");
                if (value == "IC卡")
                {
                    return 1;
                }
                if (value == "磁卡或条码卡")
                {
                    return 2;
                }
                return 0;
            }
        }


        /// <summary>
        /// Returns true only when a device object was created and its Init call returned without
        /// throwing.
        /// </summary>
        public static bool InitCard()
        {
            string vip_reader_viptype;
            string vip_reader_com;
            SYSSystemBll parmBll = new SYSSystemBll();
            string posId = parmBll.GetMachinePosId(SysEnvironment.ComputerName);
            // An empty POS id returns false before the cached device is cleared, so any device
            // from an earlier call stays in place.
            if (posId == string.Empty)
            {
                return false;
            }
            vip_reader_viptype = GCommonBll.GetSysParm(posId, "reader_vip_viptype", "NONE");
            vip_reader_viptype = vip_reader_viptype.ToUpper();
            // The type is uppercased first, so "none" or "None" in the settings also disables the
            // reader.
            if (vip_reader_viptype == "NONE")
            {
                return false;
            }
            vip_reader_com = GCommonBll.GetSysParm(posId, "reader_vip_com", "NONE");
            vip_reader_com = vip_reader_com.ToUpper();
            GCommonBll.GetSysParm(posId, "reader_vip_baud", "9600");

            vip_reader_com = vip_reader_com.ToUpper();
            // The chip type defaults to "M1". It decides which serial reader class is built in the
            // COM branch.
            string sav_reader_ictype = GCommonBll.GetSysParm(posId, "reader_sav_ictype", "M1");
            sav_reader_ictype = sav_reader_ictype.ToUpper();
            // The cached device is cleared here, so the final return false leaves no device
            // behind.
            _devReadWirter = null;
            if (vip_reader_com.StartsWith("COM"))
            {
                // Both SLE classes get the "agentid" system parameter as the third Init argument.
                if (sav_reader_ictype.ToUpper() == "SLE4442")
                {
                    string agent_id = GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new RW_SLE4442();
                    _devReadWirter.Init(vip_reader_com, 9600, agent_id);
                    return true;
                }
                if (sav_reader_ictype.ToUpper() == "SLE4428")
                {
                    string agent_id = GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new RW_SLE4428();
                    _devReadWirter.Init(vip_reader_com, 9600, agent_id);
                    return true;
                }
                // Any other chip type, the default "M1" included, uses the M1 reader class. Its
                // third Init argument is the "M1" system parameter.
                string PassStr = GCommonBll.GetSysParm("000", "M1", "");
                _devReadWirter = new RW_X86_MW_RF35LT_M1();
                _devReadWirter.Init(vip_reader_com, 9600, PassStr);
                return true;
            }
            // A USB port is accepted only for this one reader type, and its Init always opens
            // "COM1" instead of the configured port.
            if (vip_reader_com.StartsWith("USB") && vip_reader_viptype == "天宝TBOX")
            {
                string PassStr = GCommonBll.GetSysParm("000", "M1", "");
                _devReadWirter = new TBOX();
                _devReadWirter.Init("COM1", 9600, PassStr);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 读取卡号
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string GetCardID()
        {
            // InitCard runs on every call, so a new device object is built for each read and
            // parameter changes take effect at once.
            string cardId = string.Empty;
            try
            {
                if (!InitCard())
                {
                    MsgBox.Show("读卡器参数未设置,请到POS销售中的外设设置中设置!");
                    return cardId;
                }
                try
                {
                    // Lets pending window messages be handled before the card read, which may
                    // block.
                    Application.DoEvents();
                    cardId = _devReadWirter.GetCardId();
                }
                catch (Exception e)
                {
                    // A failure inside the read itself shows the raw exception message.
                    MsgBox.Show(e.Message);
                    return cardId;
                }
            }
            catch (Exception e)
            {
                // This outer handler catches exceptions from InitCard, such as a failing parameter
                // lookup or device Init, and adds a reader-error heading.
                MsgBox.Show("读卡器异常：\r\n" + e.Message);
            }
            return cardId;
        }

        /// <summary>
        /// 写入卡号
        /// </summary>
        /// <param name="cardId"></param>
        public static bool SetCardId(string cardId)
        {
            try
            {
                // Unlike GetCardID, this reuses an existing device and calls InitCard only when
                // none has been built.
                if (_devReadWirter == null && !InitCard())
                {
                    MsgBox.Show("读卡器参数未设置,请到POS销售中的外设设置中设置!");
                    return false;
                }

                // Devices that implement IUserInfo get ShowUserInfo, so they can ask the operator
                // yes/no questions during the write.
                if (_devReadWirter is IUserInfo)
                {
                    ((IUserInfo)_devReadWirter).SetUserInfos(ShowUserInfo);
                }
                _devReadWirter.SetCardId(cardId);
            }
            catch (Exception e)
            {
                MsgBox.Show("读卡器异常：\r\n" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the operator's Yes or No to the device that asked.
        /// </summary>
        private static DialogResult ShowUserInfo(string MsgInfo)
        {
            return MsgBox.Show(MsgInfo, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">金额</param>
        /// <param name="pass">密码</param>
        public static void WriteMemeberCardId(string cardId, decimal amount, string pass)
        {
            // The steps must run in this order: set up the device, set the reader password, call
            // MakCard, check for an existing ID, then write the ID, password, amount and number.
            // Any exception shows the failure text plus its message and skips the success message.
            try
            {
                if (_devReadWirter == null && !InitCard())
                {
                    MsgBox.Show("读卡器参数未设置,请到POS销售中的外设设置中设置!");
                    return;
                }
                // If the reader password cannot be set, the method stops before anything is
                // written.
                if (!_devReadWirter.SetIcrwPass())
                {
                    MsgBox.Show("写卡失败");
                    return;
                }
                if (_devReadWirter is IUserInfo)
                {
                    ((IUserInfo)_devReadWirter).SetUserInfos(ShowUserInfo);
                }

                string cardId_exit = "";
                _devReadWirter.MakCard(cardId);
                // After MakCard, the ID already on the card is read back to find out whether the
                // card is in use. A null ID counts as empty.
                cardId_exit = _devReadWirter.GetCardId();

                // The write continues when the card is blank or the operator chooses to overwrite
                // it. A No answer returns without any message.
                if ((cardId_exit ?? "").Trim().Length > 0 && MsgBox.Show("当前卡已被使用，卡号是:" + cardId_exit + ",是否覆盖当前信息？", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                _devReadWirter.SetCardId(cardId);
                _devReadWirter.SetCardPass(cardId, pass);
                // A zero or negative amount is not written, so only positive opening balances
                // reach the card.
                if (amount > 0)
                {
                    _devReadWirter.SetCardAmt(cardId, amount);
                }
                // The last write passes 0 to SetCardNumber for the new card.
                _devReadWirter.SetCardNumber(cardId, 0);
            }
            catch (Exception e)
            {
                MsgBox.Show("写卡失败" + e.Message);
                return;
            }
            // Reached only when no step threw and the operator did not refuse to overwrite.
            MessageBox.Show("写卡成功!");
        }
    }
}
