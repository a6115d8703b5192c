/*
 * Forwards the weighed-item query and the balance save unchanged to the local data layer and
 * returns their results.
 */
using System.Data;

namespace EVMETOR.FOOD.Base
{
    public class BalanceBll
    {
        public DataTable GetItemOfWgt()
        {
            return GConn.LocalDal.GetItemOfWgt();
        }
        public int SaveBalance(DataTable dt)
        {
            return GConn.LocalDal.SaveBalance(dt);
        }
    }
}
