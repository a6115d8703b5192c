/*
 * Static helpers for VIP card input. GetCardID reads a card through the reader stored in
 * GVip.CardReadWirter, and ReplaceFix strips the prefix and suffix set in GVip from a card number.
 */
using Newtonsoft.Json.Linq;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;

using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

using System;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.VIP
{
    public static class GFunc
    {
        /// <summary>
        /// Returns an empty string when no reader is set or the read throws, after showing the
        /// reason in a message box.
        /// </summary>
        public static string GetCardID()
        {
            string cardId = string.Empty;
            if (GVip.CardReadWirter == null)
            {
                MsgBox.Show("读卡器参数未设置!");
                return cardId;
            }
            try
            {
                cardId = GVip.CardReadWirter.GetCardId();
            }
            catch (Exception e)
            {
                MsgBox.Show(e.Message);
                return cardId;
            }

            return cardId;
        }

        /// <summary>
        /// The prefix is taken off first, and the suffix is then checked on what remains;
        /// whitespace-only settings count as empty. For example, prefix "VIP", postfix "X" and
        /// "VIP123X" give "123".
        /// </summary>
        public static string ReplaceFix(string cardId)
        {
            //替换卡号前后辍
            if (GVip.VipNoPrefix.TryStr().Trim() != string.Empty && cardId.StartsWith(GVip.VipNoPrefix.TryStr().Trim()))
            {
                cardId = cardId.Substring(GVip.VipNoPrefix.TryStr().Trim().Length);
            }
            if (GVip.VipNoPostfix.TryStr().Trim() != string.Empty && cardId.EndsWith(GVip.VipNoPostfix.TryStr().Trim()))
            {
                cardId = cardId.Substring(0, cardId.Length - GVip.VipNoPostfix.TryStr().Trim().Length);
            }
            return cardId;
        }

        public static bool InitData(bool isConnectServer, string strConn, SqliteDal localDal)
        {
            return true;
        }


        /// <summary>
        /// 初始化APP信息
        /// </summary>
        private static bool InitAppInfo()
        {
            return true;
        }
    }
}
