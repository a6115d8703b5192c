/*
 * Handles Meituan takeaway pushes by overriding the message entry point and doing its own work;
 * the three item hooks are empty. With MeituanHelper.AutoConfirm on, each order in an Add push is
 * confirmed by its orderId and printed, then sound 4 plays once for the batch. With it off, the
 * message is only logged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    /// <summary>
    /// 美团外卖订单推送
    /// </summary>
    public class PushMeituanOrderProxy : BasePushProxy
    {
        public override bool Handle(string data, RabbitClientArgs _rabbitClientArgs)
        {
            GLog.Instance.WriteLog("美团推送,接收到消息" + data, GLogEnum.Push);
            TakeawayMtProxy mtProxy = new TakeawayMtProxy();
            if (MeituanHelper.AutoConfirm)
            {
                try
                {
                    // The raw message is parsed as a PushEntity of JObjects; any operation other
                    // than Add is ignored.
                    var order = JsonConvert.DeserializeObject<PushEntity<JObject>>(data);
                    if (order != null && order.Operation == OperationType.Add)
                    {
                        foreach (var item in order.Data)
                        {
                            // Each order has its own try, so one failed confirmation does not stop
                            // the others. An order is printed only if its confirm call did not
                            // throw. The sound after the loop plays even if every order failed.
                            try
                            {
                                mtProxy.ConfirmOrder(item["orderId"].ToString());
                                mtProxy.PrintOrder(item);//自动打印单据
                            }
                            catch (Exception ex)
                            {
                                GLog.Instance.WriteLog("自动确认单据失败，原因:" + ex.Message, GLogEnum.Push);
                            }
                            
                        }
                        //音效提示
                        SysTool.playSound(4);
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog("美团自动确认单据失败，原因:" + ex.Message, GLogEnum.Push);
                }
            }
            // True is returned in every case, including parse failures and auto-confirm being off.
            return true;
        }

        protected override void AddItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void DeleteItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }

        protected override void UpdateItem(List<JObject> items, RabbitClientArgs _rabbitClientArgs)
        {
        }
    }
}
