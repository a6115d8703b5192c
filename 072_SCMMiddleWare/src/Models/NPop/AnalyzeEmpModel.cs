/*
 * Row holding one employee's sales amount for analysis reports.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeEmpModel
    {
        public string EmpNo { get; set; }

        public string EmpName { get; set; }

        public double SaleAmt { get; set; }

    }
}
