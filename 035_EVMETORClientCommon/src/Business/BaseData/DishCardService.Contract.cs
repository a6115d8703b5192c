using System.Collections.Generic;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// The contract's forms of the dish-card members name a branch and an operator; the till keeps
    /// only its own branch's cards, so they do what the members above do.
    /// </summary>
    public partial class DishCardService
    {
        public IList<DishCardModel> GetAllDishCards(string branchno = "")
        {
            return GetAllDishCards();
        }

        public bool SaveDishCard(DishCardModel model, string operid = "")
        {
            return SaveDishCard(model);
        }

        public bool DeleteDishCard(string cardNo, string branchno = "")
        {
            return DeleteDishCard(cardNo);
        }

        public bool IfExistDishCard(string cardNo, string branchno = "")
        {
            return IfExistDishCard(cardNo);
        }

        public bool SaveDishForCard(string cardNo, List<DishModel> lst, string branchno = "", string operid = "")
        {
            return SaveDishForCard(cardNo, lst);
        }

        public bool DeleteDishForCard(string cardNo, string dishNo, string spec, string branchno = "")
        {
            return DeleteDishForCard(cardNo, dishNo, spec);
        }
    }
}
