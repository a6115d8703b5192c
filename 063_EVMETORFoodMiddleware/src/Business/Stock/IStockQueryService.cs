/*
 * Stock query contract that builds a list either from a whole web request or from a list of
 * condition rules.
 */
using NPOI.SS.Formula.Functions;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Web;

namespace EVMETOR.Food.Middleware.Business.Stock
{
	public interface IStockQueryService
    {
        object GetList(WebRequestModel request);

        /// <summary>
        /// Overload for callers that already hold CondictionRule filters instead of a request; both
        /// overloads return object, so callers must know the concrete shape.
        /// </summary>
        object GetList(IList<CondictionRule> rules);
    }
}
