/*
 * Exposes business reports and shift handover over ASP.NET Web API, passing each request to an
 * IBusinessReportService created in the constructor and returning its APIResult. The report
 * actions take a date range and a uuid from the query string. GetHandoverData and Handover cover
 * shift handover, and Handover takes its data from the request body.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System;
using System.Net.Http.Headers;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// Implements IBusinessReport and ISocketServiceBase, so these signatures, dev_id included,
    /// must match those interfaces.
    /// </summary>
    public class ReportController : ApiController,IBusinessReport,ISocketServiceBase
    {
        IBusinessReportService _businessReportService = null;

        public ReportController()
        {
            this._businessReportService = ServiceFactory.CreateService<IBusinessReportService>();
        }

        [HttpGet]
        public APIResult ReportDishSale(string dataType, DateTime dtBegin, DateTime dtEnd, string dev_id, string uuid)
        {
            // dtBegin and dtEnd are parsed from the query string as DateTime, and dataType is
            // passed on as free text.
            return this._businessReportService.ReportDishSale(dataType, dtBegin, dtEnd, uuid);
        }

        [HttpGet]
        public APIResult ReportCheckout(string dataType, DateTime dtBegin, DateTime dtEnd, string dev_id, string uuid)
        {
            return this._businessReportService.ReportCheckout(dataType, dtBegin, dtEnd, uuid);
        }

        [HttpGet]
        public APIResult QuerySummaryInfo(DateTime dtBegin, DateTime dtEnd, string dev_id, string uuid)
        {
            return this._businessReportService.QuerySummaryInfo(dtBegin, dtEnd, uuid);
        }

        [HttpGet]
        public APIResult GetBusinessSheetList(DateTime dtBegin, DateTime dtEnd, string filter, string dev_id, string uuid, string queryType)
        {
            // filter and queryType are passed on as text, and the service takes queryType last,
            // after uuid.
            return this._businessReportService.GetBusinessSheetList(dtBegin, dtEnd, filter, uuid, queryType);
        }

        [HttpGet]
        public APIResult GetBusinessSheetDishList(string payno)
        {
            // The dish lines for one payment are looked up by payno alone, with no uuid.
            return this._businessReportService.GetBusinessSheetDishList(payno);
        }

        [HttpGet]
        public APIResult GetHandoverData(string dev_id, string uuid, string handoverType, string isAllowInputCash, double inputCash, string memo)
        {
            // isAllowInputCash is a string flag passed beside inputCash, a double read from the
            // query.
            return this._businessReportService.GetHandoverData(uuid, handoverType, isAllowInputCash, inputCash, memo);
        }

        [HttpPost]
        public APIResult Handover(object handoverData, string dev_id, string uuid)
        {
            // handoverData is typed object, so with the JSON formatter Web API deserializes the
            // body into a loosely typed value such as a JObject, and the service must interpret
            // its shape.
            return this._businessReportService.Handover(handoverData, uuid);
        }
    }
}
