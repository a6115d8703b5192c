/*
 * Sheet business logic that reuses the shared sheet base class and points its data access at
 * IMCheckInitDal.
 */
using System.Data.SqlClient;

using EVMETOR.Renbenor.BLL.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.BLL
{
    public class IMCheckPDBll : BaseSheetBll
    {
        public IMCheckPDBll()
        {
            this.CommDal = new IMCheckInitDal();
        }
    }
}
