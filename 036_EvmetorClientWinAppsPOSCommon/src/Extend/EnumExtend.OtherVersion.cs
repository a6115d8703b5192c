using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey;

namespace Evmetor.Client.WinApps.POS.Common.Extend
{
    // Other version: the OrderFromType/PayFromType members named here stand in no enum of the
    // tree; 042's OrderFromTypeExtension.ConvertToPayFrom is the one built.
    public static partial class EnumExtend
    {
        public static PayFromType ConvertToPayFrom(OrderFromType from)
        {
            PayFromType payFrom = PayFromType.MisPos;
            switch (from)
            {
                case OrderFromType.Web:
                    payFrom = PayFromType.WxPgj;
                    break;
                case OrderFromType.WxApppay:
                    payFrom = PayFromType.Wx;
                    break;
                case OrderFromType.Wx:
                    payFrom = PayFromType.MisPos;
                    break;
                case OrderFromType.WxAppPgj:
                case OrderFromType.WxAppPgjApppay:
                    payFrom = PayFromType.WxPlatform;
                    break;
                case OrderFromType.Ssao:
                    payFrom = PayFromType.Evmetor;
                    break;
                case OrderFromType.CalledDish:
                    payFrom = PayFromType.CalledDish;
                    break;
                case OrderFromType.ShopDetection:
                    //餐厅检测 
                    payFrom = PayFromType.ShopDetection;
                    break;
                case OrderFromType.Monk:
                    //MONK系统
                    payFrom = PayFromType.Monk;
                    break;
                case OrderFromType.Cesuan:
                    //测算模式单
                    payFrom = PayFromType.Cesuan;
                    break;
                case OrderFromType.TabStoreStandard:
                    //TabStore
                    payFrom = PayFromType.TabStore;
                    break;
                case OrderFromType.Eleme:
                    payFrom = PayFromType.Eleme;
                    break;
                case OrderFromType.Meituan:
                    payFrom = PayFromType.Meituan;
                    break;
                case OrderFromType.Koubei:
                    payFrom = PayFromType.Koubei;
                    break;
                case OrderFromType.MealBooking:
                    //预定
                    payFrom = PayFromType.MealBooking;
                    break;
            }
            return payFrom;
        }
    }
}
