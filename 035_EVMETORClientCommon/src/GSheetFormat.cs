/*
 * Holds the number format strings used for weighed quantities, ordinary quantities, prices and
 * amounts, with defaults set by the constructor. GetGSheetFormat starts from those defaults and
 * replaces the quantity, amount and price formats with patterns built by floatnum from the store's
 * decimal-place system parameters. The weighed-quantity format always keeps its three-decimal
 * default.
 */
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common
{
   public class GSheetFormat
    {
       public GSheetFormat()
       {
          QtyWeighingFormat = ",##0.000";
          QtyFormat = ",##0.00";
          AmountFormat = ",##0.00";
          PriceFormat = ",##0.00";
       }
       /// <summary>
       /// 计价秤数量格式化
       /// </summary>
       public string QtyWeighingFormat
       {
           get;
           set;
       }
       /// <summary>
       /// 家常菜数量格式化
       /// </summary>
       public string QtyFormat
       {
           get;
           set;
       }
       /// <summary>
       /// 单价格式化
       /// </summary>
       public string PriceFormat
       {
           get;
           set;
       }
       /// <summary>
       /// 金额格式化
       /// </summary>
       public string AmountFormat
       {
           get;
           set;
       }
       /// <summary>
       /// 获取值保留小数参数
       /// </summary>
       public static GSheetFormat GetGSheetFormat()
       {
           GSheetFormat format = new GSheetFormat();
           // The three parameters are read through one proxy, and each one goes through floatnum
           // independently.
           ISysParameterService ISysParameterService_sdo = ServiceProxy.Create<ISysParameterService>();
           string store_amtbit = ISysParameterService_sdo.GetSysParmsValue("store_amtbit");
           string store_numbit = ISysParameterService_sdo.GetSysParmsValue("store_numbit");
           string store_pricebit = ISysParameterService_sdo.GetSysParmsValue("store_pricebit");
           
           format.QtyFormat= floatnum(store_numbit);
           format.AmountFormat = floatnum(store_amtbit);
           format.PriceFormat = floatnum(store_pricebit);
           return format;
       }
       /// <summary>
       /// Maps a decimal-place count of "1" to "4" to a pattern with that many zero placeholders
       /// after the decimal point. Any other value, including null, "0" or "5", keeps the
       /// two-decimal default. For example, "3" gives three decimals and "7" gives two.
       /// </summary>
       public static string floatnum(string num)
       {
           string strFormat = ",##0.00";
           switch (num)
           {
               case "1":
                   strFormat = ",##0.0";
                   break;
               case "2":
                   strFormat = ",##0.00";
                   break;
               case "3":
                   strFormat = ",##0.000";
                   break;
               case "4":
                   strFormat = ",##0.0000";
                   break;
           }
           return strFormat;
       }
    }
}
