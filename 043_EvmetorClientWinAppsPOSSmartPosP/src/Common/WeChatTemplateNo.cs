/*
 * Maps template names to integers. The first six names carry explicit values.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
    public enum WeChatTemplateNo
    {
        储值成功 = 48571,
        消费成功 = 47974,
        消费成功_美食家在线 = 42830,
        储值成功_美食家在线 = 47067,
        排队提醒 = 44535,
        下单成功通知 = 48132,
        /// <summary>
        /// This member resets the numbering to 0. Each later member with no value takes the
        /// previous value plus one, so they run from 1 through 16.
        /// </summary>
        OPENTM412445405 = 0,
        OPENTM405628250,
        OPENTM203366326,
        OPENTM414214805,
        OPENTM411244264,
        OPENTM410715306,
        OPENTM411793443,
        TM00865,
        OPENTM405456156,
        OPENTM200898560,
        OPENTM417440100,
        OPENTM417984500,
        OPENTM417774100,
        OPENTM410691202,
        OPENTM417774054,
        OPENTM401627560,
        OPENTM401075189,
    }
}
