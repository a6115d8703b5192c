/*
 * Serializable order and payment result with amounts, ids, delivery address, payment details and
 * lists of order lines and extra payments, all plain properties with no logic.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    [Serializable]
    public class ReturnPayOrder
    {
       public decimal intducamt { get; set; }
       public string intducid { get; set; }
       public string sk { set; get; }
       public decimal num_buyprice { set; get; }
       public decimal mlje { set; get; }
       /// <summary>
       /// Nested address object; it stays null until assigned, as do both lists, so readers must
       /// check before walking them.
       /// </summary>
       public OrderAddRess orderAddRess { set; get; }
       public string dt_deliver { set; get; }
       public int address_id { set; get; }
       public decimal ticketamt { set; get; }
       public string ticketno { set; get; }
       public List<wct3.ReturnOrderDetailInfo> Details { set; get; }
       public decimal num_point_remain { set; get; }
       public string payno { set; get; }
       public string billno { set; get; }
       public decimal intducpoint { set; get; }
       public string on_linepayno { set; get; }
       public decimal card_remain { set; get; }
       public string card_id { set; get; }
       public string paymode { set; get; }
       public string payflag { set; get; }
       public string tableno { set; get; }
       /// <summary>
       /// The only DateTime here, while dt_deliver is text; it reads DateTime.MinValue if never
       /// set.
       /// </summary>
       public DateTime operdate { set; get; }
       public decimal total_cost { set; get; }
       public string wx_sub_openid { set; get; }
       public string openid { set; get; }
       public string branchno { set; get; }
       public string shopid { set; get; }
       public int personnum { set; get; }
       public string orderno { set; get; }
       public string memo { set; get; }
       public decimal card_realremain { set; get; }
       /// <summary>
       /// Each entry is an OtherPayMode with its own code, name, cost amount and memo.
       /// </summary>
       public List<OtherPayMode> otherPayInfo { set; get; }
    }
}
