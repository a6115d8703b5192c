/*
 * Supplies the interface choices as anonymous objects whose No and Name the payment form's combo
 * box binds as value and display.
 */
using EVMETOR.FOOD.Base.Model;
using System.Collections.Generic;
namespace EVMETOR.FOOD.Client.UnionPay {
    public class UnionPayWay {
        public static List<object> GetUnionPayList() {
            List<object> cmbList = new List<object>(){                
                new { No = "00", Name = "NONE" },
                new { No = "27", Name = "银联商务接口"} 
            };
            return cmbList;
        }
    }
}
