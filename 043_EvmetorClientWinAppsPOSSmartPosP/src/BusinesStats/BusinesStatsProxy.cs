/*
 * Stores the business-statistics print settings, exports a formatted report to an Excel file, and
 * hands every statistics query to one BusinesDao. Settings are stored as JSON under a single
 * system-parameter key. InitParamData reads them back and merges them with defaults built from the
 * current category data, so stale subcategories drop out and new ones appear selected. ExportExcel
 * flattens the print blocks into lines, writes them as one rich-text string into a single merged
 * cell, and applies each block's font to its own span of characters.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BusinesStats;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using System.IO;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BusinesStats
{
    public class BusinesStatsProxy
    {
        /// <summary>
        /// System-parameter key shared by SaveParamData and InitParamData; changing it leaves
        /// settings already saved under the old key unread.
        /// </summary>
        private static string BUSINESSTATSPARAMSTR = "BUSINESSTATSPARAMS";
        /// <summary>
        /// One DAO per proxy instance, reused by all the Get* query methods below.
        /// </summary>
        private BusinesDao _businesDao = new BusinesDao();
        /// <summary>
        /// 保存营业统计打印参数
        /// </summary>
        /// <param name="businesStatsParam"></param>
        public void SaveParamData(BusinesStatsParam businesStatsParam)
        {
            // The whole object, including both lists, is stored as one JSON string; InitParamData
            // later rebuilds it from this text.
            string str = JsonConvert.SerializeObject(businesStatsParam);
            SystemParmProxy.SetValue(BUSINESSTATSPARAMSTR, str);
        }
        /// <summary>
        /// 初始化 营业统计打印参数
        /// </summary>
        /// <returns></returns>
        public BusinesStatsParam InitParamData()
        {
            var strData = SystemParmProxy.GetValue(BUSINESSTATSPARAMSTR, "");
            BusinesStatsParam businesStatsParam = null;
            // A parse failure is logged and treated like having no saved settings, so the defaults
            // are returned instead of the exception reaching the caller.
            try
            {
                businesStatsParam = JsonConvert.DeserializeObject<BusinesStatsParam>(strData);
            }
            catch (Exception ex)
            {
                businesStatsParam = null;
                GLog.Instance.WriteLog("Designer.BusinesStats.InitParamData():" + ex.ToString(), GLogEnum.DataBase);
            }
            //默认参数
            BusinesStatsParam defaultparam = GetDefaultParamData();
            if (businesStatsParam == null)
            {
                return defaultparam;
            }
           

            // Each top-level entry falls back to its default object when missing. Its Text is
            // always reset to the built-in label, so stored values other than Text, such as
            // IsSelect, are the only ones kept from storage.
            businesStatsParam.Integrative = businesStatsParam.Integrative ?? defaultparam.Integrative;
            businesStatsParam.Integrative.Text = defaultparam.Integrative.Text;
            businesStatsParam.ItemCategory = businesStatsParam.ItemCategory ?? defaultparam.ItemCategory;
            businesStatsParam.ItemCategory.Text = defaultparam.ItemCategory.Text;
            businesStatsParam.SaleRanking = businesStatsParam.SaleRanking ?? defaultparam.SaleRanking;
            businesStatsParam.SaleRanking.Text = defaultparam.SaleRanking.Text;
            businesStatsParam.SubdCategoryRanking = businesStatsParam.SubdCategoryRanking ?? defaultparam.SubdCategoryRanking;
            businesStatsParam.SubdCategoryRanking.Text = defaultparam.SubdCategoryRanking.Text;
            businesStatsParam.MemberTrade = businesStatsParam.MemberTrade ?? defaultparam.MemberTrade;
            businesStatsParam.MemberTrade.Text = defaultparam.MemberTrade.Text;

            #region 分类排行
            // Reconciles the saved subcategory list with the current one by Name. Saved entries
            // with no matching default are removed, defaults missing from the saved list are
            // appended, and entries present in both stay as saved. Example: defaults named 12, 15,
            // -1 and saved 12, 20 give 12 (as saved), 15, -1. A null or empty saved list is
            // replaced by the defaults outright.
            if (businesStatsParam.SubdCategoryRankingList != null && businesStatsParam.SubdCategoryRankingList.Count > 0)
            {
                List<string> idList = defaultparam.SubdCategoryRankingList.Select(x => x.Name.ToString()).ToList();
                businesStatsParam.SubdCategoryRankingList.RemoveAll(x => !idList.Exists(f => f == x.Name));
                foreach (StatsParam item in defaultparam.SubdCategoryRankingList)
                {
                    var list = businesStatsParam.SubdCategoryRankingList.Where(x => x.Name == item.Name).FirstOrDefault();
                    if (list == null)
                    {
                        businesStatsParam.SubdCategoryRankingList.Add(item);
                    }
                    else
                    {
                        item.Text = list.Text = list.Text;
                    }
                }
            }
            else
            {
                businesStatsParam.SubdCategoryRankingList = defaultparam.SubdCategoryRankingList;
            }
            #endregion

            #region 综合统计
            // Same reconciliation for the four fixed integrated-statistics entries, so entries
            // added to or removed from GetDefaultParamData also take effect on settings saved
            // earlier.
            if (businesStatsParam.IntegrativeList != null && businesStatsParam.IntegrativeList.Count > 0)
            {
                List<string> idList = defaultparam.IntegrativeList.Select(x => x.Name.ToString()).ToList();
                businesStatsParam.IntegrativeList.RemoveAll(x => !idList.Exists(f => f == x.Name));
                foreach (StatsParam item in defaultparam.IntegrativeList)
                {
                    var list = businesStatsParam.IntegrativeList.Where(x => x.Name == item.Name).FirstOrDefault();
                    if (list == null)
                    {
                        businesStatsParam.IntegrativeList.Add(item);
                    }
                    else
                    {
                        list.Text = item.Text = list.Text;
                    }
                }
            }
            else
            {
                businesStatsParam.IntegrativeList = defaultparam.IntegrativeList;
            }
            #endregion
            return businesStatsParam;
        }

        /// <summary>
        /// Builds settings with every entry selected. It creates five top-level sections and one
        /// subcategory entry for each subcategory of every loaded category, plus a -1 entry for
        /// temporary items. It also adds four integrated-statistics entries.
        /// </summary>
        private BusinesStatsParam GetDefaultParamData()
        {
            BusinesStatsParam param = new BusinesStatsParam();
            param.Integrative = new StatsParam() { Name = "Integrative", IsSelect = true, Text = "综合" };
            param.ItemCategory = new StatsParam() { Name = "ItemCategory", IsSelect = true, Text = "菜品分类" };
            param.SaleRanking = new StatsParam() { Name = "SaleRanking", IsSelect = true, Text = "销售排行" };
            param.SubdCategoryRanking = new StatsParam() { Name = "SubdCategoryRanking", IsSelect = true, Text = "分类排行" };
            param.MemberTrade = new StatsParam() { Name = "MemberTrade", IsSelect = true, Text = "会员交易汇总" };

            #region 分类排行 --小类
            param.SubdCategoryRankingList = new List<StatsParam>();
            // Reads the shared category cache; subcategories appear in category order, and within
            // each category in its Subds order, with the id as text in Name.
            foreach (SubdData subdData in SystemParmProxy.itemCategoryDataList.SelectMany(x => x.Subds))
            {
                StatsParam subdModel = new StatsParam() { Name = subdData.SubdId.ToString(), Text = subdData.SubdName, IsSelect = true};
                param.SubdCategoryRankingList.Add(subdModel);
            }
            var sublinshi = new StatsParam() { Name = "-1", Text = "临时菜小类", IsSelect = true };
            param.SubdCategoryRankingList.Add(sublinshi);
            #endregion

            #region 综合统计
            if (param.IntegrativeList == null || param.IntegrativeList.Count <= 0)
            {
                param.IntegrativeList = new System.Collections.Generic.List<StatsParam>();
                var billOffers = new StatsParam() { Name = "BillOffers", IsSelect = true, Text = "账单优惠"};
                var billTypeRatio = new StatsParam() { Name = "BillTypeRatio", IsSelect = true, Text = "订单类型占比" };
                var BillTypeAmount = new StatsParam() { Name = "BillTypeAmount", IsSelect = true, Text = "订单类型金额" };
                var BillPayType = new StatsParam() { Name = "BillPayType", IsSelect = true, Text = "结账科目" };
                param.IntegrativeList.Add(billOffers);
                param.IntegrativeList.Add(billTypeRatio);
                param.IntegrativeList.Add(BillTypeAmount);
                param.IntegrativeList.Add(BillPayType);
            }
            #endregion

            return param;
        }

        /// <summary>
        /// 导出数据为EXCEL
        /// </summary>
        /// <param name="printContentData">打印内容</param>
        /// <param name="path">保存路径,扩展名为XLS</param>
        /// <returns></returns>
        public SQLResult<bool> ExportExcel(PrintContentData printContentData, string path)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            // A null or empty ListPrint returns at once with an error message and no file written.
            if (printContentData.ListPrint == null || printContentData.ListPrint.Count <= 0)
            {
                result.ErrMessage = "导出数据不能为空";
                return result;
            }
            try
            {
                IWorkbook workbook = new HSSFWorkbook();
                ISheet sheet1 = workbook.CreateSheet();
                List<string> listPrint = new List<string>();
                string line = "";
                StringBuilder sBuilder = new StringBuilder();
                // The first block's font name is reused for the two inserted lines, at 14 points.
                var font = printContentData.ListPrint[0].Font;
                // Both inserts go before the current last block, so the blank line and then the
                // timestamp sit just above the final block. Example: with blocks 0..4, the blank
                // line lands at index 4, the timestamp at 5, and the old last block moves to 6.
                // The caller's list is changed in place, so each call adds two more blocks to it.
                printContentData.ListPrint.Insert(printContentData.ListPrint.Count - 1, new PrintBlockData() { Font = new Font(font.Name, 14), Text = "", NewLine = true});
                printContentData.ListPrint.Insert(printContentData.ListPrint.Count - 1, new PrintBlockData() { Font = new Font(font.Name, 14), Text = "制表时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),NewLine = true});
                // Joins block texts into lines: text accumulates until a block with NewLine set,
                // then the line is recorded and the builder gets it followed by a newline
                // character.
                foreach (var PrintBlockData in printContentData.ListPrint)
                {
                    line = line + PrintBlockData.Text;
                    if (PrintBlockData.NewLine == true)
                    {
                        listPrint.Add(line );
                        sBuilder.Append(line + "\n");
                        line = "";
                    }
                }
                // Creates rows for the number of lines plus 19, e.g. 10 lines give rows 0 to 28,
                // each with a wrapping, top-left aligned cell in column 0.
                int num = listPrint.Count - 1 + 20;
                //生成所需要的行
                for (int i = 0; i < num; i++)
                {
                    var cell1 = sheet1.CreateRow(i).CreateCell(0);
                    var style1 = workbook.CreateCellStyle();
                    style1.WrapText = true;//是否自动换行   
                    style1.VerticalAlignment = VerticalAlignment.Top;//顶对齐   
                    style1.Alignment = HorizontalAlignment.Left;//水平左对齐   
                    style1.IsHidden = false;//格式隐藏 
                    cell1.CellStyle = style1;
                }
                // All report text goes into cell A1; the other rows are there to be covered by the
                // merged region.
                var cell = sheet1.GetRow(0).GetCell(0);
                // Column width is counted in 1/256ths of a character width, so this is about 80
                // characters wide.
                sheet1.SetColumnWidth(0, 256* 80);
                string printTxt = sBuilder.ToString();
                HSSFRichTextString richTextString = new HSSFRichTextString(printTxt);
                // startIndex walks the rich text in the same order the text was built, so each
                // block's font covers exactly its own characters. Example: blocks "A" (NewLine),
                // "BC", "D" (NewLine) form A, newline, BCD, newline; fonts go on ranges 0–1, 2–4
                // and 4–5, and startIndex ends at 6.
                int startIndex = 0;
                foreach (PrintBlockData item in printContentData.ListPrint)
                {

                    // A new font is created for each block, taking its name and size from the
                    // block's Font and its boldness from FontBold.
                    IFont fontStyle = workbook.CreateFont();
                    fontStyle.FontName = item.Font.Name;
                    fontStyle.IsBold = item.FontBold;
                    fontStyle.FontHeightInPoints = item.Font.Size;
                    int EndIndex = startIndex + item.Text.Length;
                    // Empty blocks, such as the inserted blank line, get no font, since their
                    // range would contain no characters.
                    if (!string.IsNullOrEmpty(item.Text))
                    {
                        richTextString.ApplyFont(startIndex, EndIndex, fontStyle);
                        
                    }
                    startIndex = EndIndex;
                    if (item.NewLine == true)
                    {
                        // Skips the newline character appended after this block's line, so the
                        // next block starts at its own first character.
                        startIndex++;
                       
                    }
                }
                cell.SetCellType(CellType.String);
                cell.SetCellValue(richTextString);
                //合并单元格
                CellRangeAddress caddress = new CellRangeAddress(0, num, 0, 0);
                sheet1.AddMergedRegion(caddress);
               
                // FileMode.Create overwrites any existing file at path.
                using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
                {
                    workbook.Write(fileStream);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or writing the workbook is returned as the exception
                // text in ErrMessage instead of being thrown.
                result.ErrMessage = ex?.ToString();
            }
            return result;
        }
        /// <summary>
        /// 获取综合统计数据
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<IntegratedSummaryData> GetIntegratedSummary(BusinesQuery query)
        {
            // This and the other Get* methods pass the query straight to the shared _businesDao
            // and return its result unchanged.
            return _businesDao.GetIntegratedSummary(query);
        }
        /// <summary>
        /// 获取结算统计数据表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<List<PaySummaryData>> GetPaySummary(BusinesQuery query)
        {
            return _businesDao.GetPaySummary(query);
        }
        /// <summary>
        /// 获取订单类别统计数据表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<List<OrderTypeSummaryData>> GetOrderTypeSummary(BusinesQuery query)
        {
            return _businesDao.GetOrderTypeSummary(query);
        }
        /// <summary>
        /// 获取菜品分类统计
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<List<ItemCategoryData>> GetItemCategoryData(BusinesQuery query)
        {
            return _businesDao.GetItemCategoryData(query);
        }
        /// <summary>
        /// 获取分类菜品排行
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<List<CategoryRanking>> GetCategoryRankingData(BusinesQuery query)
        {
            return _businesDao.GetCategoryRankingData(query);
        }
        /// <summary>
        /// 获取销售排行
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<List<SaleRankingData>> GetSaleRanking(BusinesQuery query)
        {
            return _businesDao.GetSaleRanking(query);
        }
        /// <summary>
        /// 获取会员交易汇总
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<MemberSummaryData> GetMemberSummary(BusinesQuery query)
        {
            return _businesDao.GetMemberSummary(query);
        }

        /// <summary>
        /// 应付税统计
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public SQLResult<TaxesData> GetTaxes(BusinesQuery query)
        {
            return _businesDao.GetTaxes(query);
        }
    }
}
