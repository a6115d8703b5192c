/*
 * Serializable department record with number, name, stock flag, branch, type, parent, area and
 * brand fields. The constructor gives the four core fields non-null defaults, with Stockflag set
 * to "N", while the other string properties start as null.
 */
using System;
namespace EVMETOR.Middleware.Models.Stm
{
    [Serializable]
    public class TSysDeptModel
    {
        public TSysDeptModel()
        {
            Deptno = "";
            Deptname = "";
            Stockflag = "N";
            BranchNo = "";
        }

        public virtual string Deptno { get; set; }
        public virtual string Deptname { get; set; }
        public virtual string Stockflag { get; set; }
        public virtual string BranchNo { get; set; }

        public string DepType { get; set; }
        public string DepParentNo { get; set; }
        public string DepParentName { get; set; }
        public string ch_areano { get; set; }
        public string ch_area_typeno { get; set; }
        public string BrandNo { get; set; }
    }
}
