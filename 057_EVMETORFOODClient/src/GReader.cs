/*
 * Drives one shared card reader/writer for the client. InitCard reads per-POS system parameters,
 * then creates and initialises a device in _devReadWirter; the other methods read a card number,
 * write one, or issue a member card through that device. GetCardID re-initialises on every call,
 * while SetCardId and WriteMemeberCardId call InitCard only when no device is held yet. The three
 * card methods catch exceptions and show them in message boxes. VipCardType and VipSavCardType
 * turn parameter strings into the codes 0, 1 or 2.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using Microsoft.Office.Interop.Excel;

namespace EVMETOR.FOOD.Client
{
    public static class GReader
    {
        /// <summary>
        /// InitCard sets this to null only after the reader-type checks pass. A false return before
        /// that point leaves any device created earlier in place.
        /// </summary>
        private static EVMETOR.Renbenor.Device.IReadWriter _devReadWirter = null;

        /// <summary>
        /// 0 其他
        /// 1 IC卡
        /// 2 磁卡或条码卡
        /// </summary>
        public static int VipCardType
        {
            get
            {
                // This is an exact string match: "IC卡" gives 1, "磁卡或条码卡" (also the default passed
                // to GetSysParm) gives 2, and any other text gives 0.
                string cardType = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "pos_vip_card_type", "磁卡或条码卡");
                if (cardType=="IC卡")
                {
                    return 1;
                }
                else if (cardType == "磁卡或条码卡")
                {
                    return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// 0 其他
        /// 1 IC卡
        /// 2 磁卡或条码卡
        /// </summary>
        public static int VipSavCardType
        {
            get
            {
                // This follows the same mapping as VipCardType, but reads the pos_sav_card_type
                // parameter.
                string cardType = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "pos_sav_card_type", "磁卡或条码卡");
                if (cardType == "IC卡")
                {
                    return 1;
                }
                else if (cardType == "磁卡或条码卡")
                {
                    return 2;
                }
                return 0;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public static bool InitCard()
        {

            string strVipReaderType, strVipCom, strSavReaderType;
            EVMETOR.FOOD.BLL.SYSSystemBll SYSSystemBll = new EVMETOR.FOOD.BLL.SYSSystemBll();
            // Parameters are kept per POS id, and the id is looked up by this machine's computer
            // name. With no id there is nothing to configure, so the method returns false.
            string posId = SYSSystemBll.GetMachinePosId(SysEnvironment.ComputerName);

            if (posId == string.Empty)
            {
                return false;
            }
            #region 会员卡
            //读卡器类型
            strVipReaderType = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm(posId, "reader_vip_viptype", "NONE");
            // Upper-casing lets a stored "none" match the NONE check as well.
            strVipReaderType = strVipReaderType.ToUpper();
            //未设置读卡器类型
            if(strVipReaderType=="NONE")
                return false;

            strVipCom = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm(posId, "reader_vip_com", "NONE");
            strVipCom = strVipCom.ToUpper();
            string strVipBaud = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm(posId, "reader_vip_baud", "9600");
            #endregion

            #region 储值卡
            strSavReaderType = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm(posId, "reader_sav_ictype", "M1");
            strSavReaderType = strSavReaderType.ToUpper();
            #endregion

            _devReadWirter = null;

            // On a COM port, the device class is chosen by the IC type parameter, which defaults
            // to "M1". Any value other than the two named types, M1 included, falls to the last
            // branch. The third Init argument comes from a parameter under POS id "000".
            if (strVipCom.StartsWith("COM"))
            {
                if (strSavReaderType.ToUpper() == "SLE4442")
                {
                    string vipcode= EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new EVMETOR.FOOD.Device.RW_SLE4442();
                    _devReadWirter.Init(strVipCom, 9600, vipcode);
                    return true;
                }
                else if (strSavReaderType.ToUpper() == "SLE4428")
                {
                    string vipcode = EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "agentid", "");
                    _devReadWirter = new EVMETOR.FOOD.Device.RW_SLE4428();
                    _devReadWirter.Init(strVipCom, 9600, vipcode);
                        return true;
                }
                else {
                    string vipWriteCode= EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "M1", "");
                    _devReadWirter = new EVMETOR.FOOD.Device.RW_X86_MW_RF35LT_M1();
                    _devReadWirter.Init(strVipCom, 9600, vipWriteCode);
                    return true;
              
                }

            }
            else if (strVipCom.StartsWith("USB"))
            {
                // On a USB value, only this one reader type is handled, and it is initialised on
                // COM1. The literal matches the upper-cased type because its Latin letters are
                // already upper case.
                if (strVipReaderType == "天宝TBOX")
                {
                    string code= EVMETOR.FOOD.BLL.GCommonBll.GetSysParm("000", "M1", "");

                    _devReadWirter = new EVMETOR.FOOD.Device.TBOX();
                    _devReadWirter.Init("COM1", 9600,code);
                    return true;
                }
            }



            // Any other combination returns false and leaves _devReadWirter null, for example a
            // port of NONE (the default when unset) or an unknown USB reader type.
            return false;
        }

        /// <summary>
        /// 取得卡号
        /// </summary>
        /// <returns></returns>
        public static string GetCardID()
        {
            string strCardID =string.Empty;
            try
            {

                // Because InitCard runs on every read, each call builds a new device object from
                // the current parameters.
                if (InitCard() == false)
                {
                    MsgBox.Show("读卡器参数未设置,请到POS销售中的外设设置中设置!");
                    return strCardID;
                }

                try
                {
                    // DoEvents lets pending window messages be handled before the device read,
                    // which may block.
                    System.Windows.Forms.Application.DoEvents();
                    strCardID = _devReadWirter.GetCardId();
                }
                catch (Exception e)
                {
                    // Device errors are shown with their bare message, while errors from InitCard
                    // reach the outer catch and get the 读卡器异常 prefix. Either way the method
                    // returns an empty string.
                    MsgBox.Show(e.Message); 
                    return strCardID;

                }
             
             }
                catch(Exception e )
                {
                    MsgBox.Show("读卡器异常：\r\n" + e.Message);
                }
                return strCardID;  
        }

        /// <summary>
        ///  写卡
        /// </summary>
        public static bool SetCardId(string cardId)
        {
            try
            {
                // Because of short-circuit evaluation, InitCard runs only when no device is held.
                if ((_devReadWirter == null) && (!InitCard()))
                {
                    MsgBox.Show("读卡器参数未设置,请到POS销售中的外设设置中设置!");
                    return false ;
                }

                // A device that implements IUserInfo gets ShowUserInfo as a callback, so it can
                // ask the user yes/no questions during the write.
                if (_devReadWirter is EVMETOR.Hardware.IUserInfo)
                {
                   ( _devReadWirter as EVMETOR.Hardware.IUserInfo).SetUserInfos(ShowUserInfo);
                }
                
                _devReadWirter.SetCardId(cardId);
            }
            catch (Exception e)
            {
                MsgBox.Show("读卡器异常：\r\n" + e.Message);
                return false;
            }
            // True means no exception was raised while the card number was written.
            return true;
        }

        static DialogResult ShowUserInfo(string MsgInfo)
        {
            // The callback shows a question box and returns the user's Yes or No to the device.
            return MsgBox.Show(MsgInfo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        /// <summary>
        /// 写入会员卡信息
        /// </summary>
        /// <param name="cardId"></param>
        public static void WriteMemeberCardId(string cardId,decimal amount,string pass)
        {
            string strCardId;
            try
            {
                if ((_devReadWirter == null) && (!InitCard()))
                {
                    MsgBox.Show("读卡器参数未设置,请到POS销售中的外设设置中设置!");
                    return ;
                }
                // If SetIcrwPass returns false, the method stops before anything is written to the
                // card.
                if (_devReadWirter.SetIcrwPass() == false)
                {
                    MsgBox.Show("写卡失败");
                    return ;
                }
                if (_devReadWirter is EVMETOR.Hardware.IUserInfo)
                {
                    (_devReadWirter as EVMETOR.Hardware.IUserInfo).SetUserInfos(ShowUserInfo);
                }
                
                strCardId = "";
                _devReadWirter.MakCard(cardId);

                // After MakCard, a non-empty id read back (null counts as empty) means the card
                // already holds a number, so the user is asked whether to overwrite it. Answering
                // No returns without writing.
                strCardId = _devReadWirter.GetCardId();
                if ((strCardId??"").Trim().Length > 0)
                {
                    if (MsgBox.Show("当前卡已被使用，卡号是:" + strCardId + ",是否覆盖当前信息？", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return ;
                    }
                }
                // The write order is card id, then password, then the amount (skipped when the
                // amount is zero or negative), then a card number of 0.
                _devReadWirter.SetCardId(cardId);
              
                _devReadWirter.SetCardPass(cardId, pass);
                if (amount > 0)
                    _devReadWirter.SetCardAmt(cardId, amount);
     
                _devReadWirter.SetCardNumber(cardId, 0);
          
            }

            catch (Exception e)
            {
                // Every failure, like the early returns above, leaves before UpdCardWriteState, so
                // the write state is recorded only after the whole sequence succeeds.
                MsgBox.Show("写卡失败" + e.Message);
                return;
            }
            MessageBox.Show("写卡成功!");
            EVMETOR.FOOD.BLL.RMVipInfoBll bll = new EVMETOR.FOOD.BLL.RMVipInfoBll();
            bll.UpdCardWriteState(cardId);
        }

    }
}
