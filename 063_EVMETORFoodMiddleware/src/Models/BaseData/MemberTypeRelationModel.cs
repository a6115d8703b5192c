/*
 * Data carrier mapping a member type code and name to a Z7Typeno code and Z7TypeName; it holds no
 * logic.
 */
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    public class MemberTypeRelationModel : BaseViewModel
    {
        public string Typeno { get; set; }
        public string Z7Typeno { get; set; }
        public string Z7TypeName { get; set; }
        public string TypeName { get; set; }
    }

}
