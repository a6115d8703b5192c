using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 标签打印机设置: the label-printer settings kept in the local system parameters (the
    /// LabelPrint keys SQLiteCreateDb files under category 3), read when the proxy is made.
    /// ModelId "0" is the plain layout LabelPrinter draws from LabelData; 1 to 3 are the
    /// GHTemplate layouts.
    /// </summary>
    public class PrintLabelProxy
    {
        private static readonly string[] m_sizes = { "40X30", "38X30", "50X30", "60X40" };

        public PrintLabelProxy()
        {
            SystemParmQuery qry = new SystemParmQuery();
            qry.KeyIds = "LabelPrinterName,LabelPrinterSize,LabelPrinterModel,LabelPrinterContent,LabelPrinterOpen,LabelPrinterWay,LabelPrinterLeftMargin,LabelPrinterTopMargin,PrintLabelSelfdefine,LabelPrintOrderFromData";
            qry.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            Dictionary<string, string> dic = new SQLiteSystemParmProxy().Select(qry).Data ?? new Dictionary<string, string>();
            PrintName = Get(dic, "LabelPrinterName", "");
            PrintSize = Get(dic, "LabelPrinterSize", m_sizes[0]);
            ModelId = Get(dic, "LabelPrinterModel", "0");
            LabelData = JsonConvert.DeserializeObject<List<PrintLabelStyleData>>(Get(dic, "LabelPrinterContent", "")) ?? GetPrintLabelStyleDatas(0);
            IsEnabled = Get(dic, "LabelPrinterOpen", "N") == "Y";
            isNewPrint = Get(dic, "LabelPrinterWay", "N") == "Y";
            int value;
            LeftMargin = int.TryParse(Get(dic, "LabelPrinterLeftMargin", "0"), out value) ? value : 0;
            TopMargin = int.TryParse(Get(dic, "LabelPrinterTopMargin", "0"), out value) ? value : 0;
            SelfDefine = Get(dic, "PrintLabelSelfdefine", "");
            LabelPrintOrderFrom = int.TryParse(Get(dic, "LabelPrintOrderFromData", ""), out value) ? value : (int)LabelPrintOrderFromType.AllType;
        }

        public string PrintName { get; set; }

        /// <summary>
        /// 纸张尺寸，如 "40X30"（毫米，长X宽）
        /// </summary>
        public string PrintSize { get; set; }

        public string ModelId { get; set; }

        public List<PrintLabelStyleData> LabelData { get; set; }

        public bool IsEnabled { get; set; }

        public bool isNewPrint { get; set; }

        public int LeftMargin { get; set; }

        public int TopMargin { get; set; }

        public string SelfDefine { get; set; }

        /// <summary>
        /// 打印的单据来源（LabelPrintOrderFromType 的组合）
        /// </summary>
        public int LabelPrintOrderFrom { get; set; }

        /// <summary>
        /// 每行字符宽度，0 为不限
        /// </summary>
        public int CharSize { get; set; }

        public bool Save()
        {
            bool ok = true;
            ok &= Set("LabelPrinterName", PrintName);
            ok &= Set("LabelPrinterSize", PrintSize);
            ok &= Set("LabelPrinterModel", ModelId);
            ok &= Set("LabelPrinterContent", JsonConvert.SerializeObject(LabelData));
            ok &= Set("LabelPrinterOpen", IsEnabled ? "Y" : "N");
            ok &= Set("LabelPrinterWay", isNewPrint ? "Y" : "N");
            ok &= Set("LabelPrinterLeftMargin", LeftMargin.ToString());
            ok &= Set("LabelPrinterTopMargin", TopMargin.ToString());
            ok &= Set("PrintLabelSelfdefine", SelfDefine);
            ok &= Set("LabelPrintOrderFromData", LabelPrintOrderFrom.ToString());
            return ok;
        }

        /// <summary>
        /// 本机已安装的打印机
        /// </summary>
        public List<string> GetPrintNameList()
        {
            var list = new List<string>();
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                list.Add(name);
            }
            return list;
        }

        public List<string> GetPrintSizeList()
        {
            return new List<string>(m_sizes);
        }

        /// <summary>
        /// 标签模板：0 普通，1 到 3 为 GHTemplate 的样式
        /// </summary>
        public object GetPrintModelList()
        {
            return new List<object>
            {
                new { Id = 0, Name = "普通模板" },
                new { Id = 1, Name = "模板一" },
                new { Id = 2, Name = "模板二" },
                new { Id = 3, Name = "模板三" }
            };
        }

        /// <summary>
        /// 模板的默认打印项：普通模板为 LabelPrinter 认得的各项，其余取模板自带的默认项。
        /// </summary>
        public List<PrintLabelStyleData> GetPrintLabelStyleDatas(int modelId)
        {
            if (modelId == 0)
            {
                var list = new List<PrintLabelStyleData>();
                string[] names = { "序号", "名称", "口味", "加料", "售价", "牌号", "取餐号", "时间", "门店电话", "门店地址", "自定义" };
                for (int i = 0; i < names.Length; i++)
                {
                    list.Add(new PrintLabelStyleData { Name = names[i], Check = true, SortNo = i, FontSize = "小", TextAlign = "居左" });
                }
                return list;
            }
            float width = float.Parse((PrintSize ?? m_sizes[0]).Split('X')[0]);
            GHTemplate template = GHTemplateFactory.GetGHTemplate(modelId, width);
            return template == null ? new List<PrintLabelStyleData>() : template.GetDefaultParams();
        }

        private static string Get(Dictionary<string, string> dic, string key, string def)
        {
            return dic.ContainsKey(key) && dic[key] != null ? dic[key] : def;
        }

        private static bool Set(string key, string value)
        {
            return SQLiteSystemParmProxy.SetValue(key, value ?? "", -1L, 0, SysParmsCategory.LabelPrint);
        }
    }
}
