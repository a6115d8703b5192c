/*
 * Flat, non-serializable row that pairs a department with a material, its series and type codes
 * and names, and a branch number. Its two bool flags, checkFlag and hasChanged, start as false,
 * and it has no constructor or logic.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm
{
    public class SubWarehouseModel
    {
        public virtual string Deptno { get; set; }
        public virtual string Deptname { get; set; }
        public virtual string memo { get; set; }
        public virtual string materialNO { get; set; }
        public virtual string materialName { get; set; }
        public virtual bool checkFlag { get; set; }
        public virtual bool hasChanged { get; set; }
        public virtual string seriesNO { get; set; }
        public virtual string typeNO { get; set; }

        public virtual string seriesName { get; set; }

        public virtual string typeName { get; set; }

        public virtual string BranchNo { get; set; }
    }
}
