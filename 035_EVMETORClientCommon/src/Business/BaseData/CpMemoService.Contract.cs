using System.Collections.Generic;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// The recipe codes of a dish and its memos (ch_recipeCode) stand only in the head office's
    /// tables; the branch's dish and memo tables have no such column, so there are none here.
    /// </summary>
    public partial class CpMemoService
    {
        public List<string> GetCpRecipeCode(string dishNo, string nos)
        {
            return new List<string>();
        }
    }
}
