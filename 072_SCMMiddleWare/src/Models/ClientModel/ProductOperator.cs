/*
 * Operator id and name pair, the item type returned by GetOperators for a shop.
 */
namespace SCM.MiddleWare.Models.ClientModel
{
    public class ProductOperator
    {
        public string OperId { get; set; }
        public string OperName { get; set; }
    }
}
