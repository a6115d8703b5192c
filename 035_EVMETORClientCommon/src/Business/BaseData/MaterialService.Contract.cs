using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Stm;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// The contract members the local service did not hold. The material query with a row limit
    /// is the local query, cut to that many rows (0: all); the purchase, delivery and stock prices,
    /// tax rates and downloads are head-office stock work that the till does not keep: they answer
    /// nothing, as GetPurPricePart does, and the voucher lines come back as given, as the other
    /// ZB members hand them back.
    /// </summary>
    public partial class MaterialService
    {
        public IList<MaterialModel> QueryMaterial(string seriesNo, string typeNo, string condiction, string branchNo, bool isSelectByMaterialNo = false, string providerNo = "", string priceFlag1 = "", string priceFlag2 = "", bool showAllMaterial = true, int topRows = 0)
        {
            var list = QueryMaterial(seriesNo, typeNo, condiction, branchNo, isSelectByMaterialNo, providerNo, priceFlag1, priceFlag2, showAllMaterial);
            return topRows > 0 && list != null ? list.Take(topRows).ToList() : list;
        }

        public IList<MaterialModel> GetExistsMaterial()
        {
            return QueryMaterial("", "", "", "", false, "", "", "", true);
        }

        public IList<VoucherDetailModel> GetMaterialDataZBE2(IList<VoucherDetailModel> list, string providerNo, string branchNo)
        {
            return list;
        }

        public IList<MaterialModel> GetBranchDeliveryPrice(string branchNO) { return null; }

        public DataTable GetLatestPurPrice(string MaterialScope, string BranchNO, string ProviderNO) { return null; }

        public IList<MaterialDownloadModel> GetMaterialDownloadList(string branchno) { return null; }

        public IList<MaterialModel> GetMaterialPrice1() { return null; }

        public IList<MaterialModel> GetMaterialPrice2(string branchNo, string flag = "F") { return null; }

        public IList<MaterialModel> GetMaterialTaxRateList(string materialNos) { return null; }

        public IList<MaterialModel> GetMaterialTaxRateList2(string materialNos, string providerNO) { return null; }

        public decimal GetPurPriceSingle(string materialNO, string providerNO, string branchNO) { return 0m; }

        public IList<MaterialModel> GetStockPriceList(string branchNo) { return null; }

        public IList<MaterialModel> QueryMaterialSection(string branchNO, DateTime beginDate, DateTime endDate) { return null; }
    }
}
