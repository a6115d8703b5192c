using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接入设置：所用银行接口编码与签购单打印联数（程序目录 UnionPaySetting.xml）
    /// </summary>
    public class BankSetting
    {
        public string BankCode { get; set; } = string.Empty;
        public int PrintNum { get; set; } = 1;

        public static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UnionPaySetting.xml"); }
        }

        public static BankSetting Load()
        {
            try
            {
                if (File.Exists(FilePath))
                    using (StreamReader reader = new StreamReader(FilePath, Encoding.UTF8))
                        return (BankSetting)new XmlSerializer(typeof(BankSetting)).Deserialize(reader);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog("读取银行接入设置失败", ex);
            }
            return new BankSetting();
        }

        public void Save()
        {
            using (StreamWriter writer = new StreamWriter(FilePath, false, Encoding.UTF8))
                new XmlSerializer(typeof(BankSetting)).Serialize(writer, this);
        }
    }

    /// <summary>
    /// 银行接入入口：收银程序以 XML 传入 BankParm，按设置选用银行接口（BankNNN）交易，再以 XML 回传
    /// </summary>
    public class Bank
    {
        /// <summary>
        /// 签购单打印联数
        /// </summary>
        public int printNum;

        public Bank()
        {
            printNum = BankSetting.Load().PrintNum;
        }

        /// <summary>
        /// 本程序集中的全部银行接口，按编码排序
        /// </summary>
        public static List<BankBase> GetBanks()
        {
            List<BankBase> banks = new List<BankBase>();
            foreach (Type type in typeof(Bank).Assembly.GetTypes())
            {
                if (!type.IsAbstract && typeof(BankBase).IsAssignableFrom(type) && type != typeof(BankBase) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    try
                    {
                        banks.Add((BankBase)Activator.CreateInstance(type));
                    }
                    catch (Exception ex)
                    {
                        LogWriter.WriteErrLog("银行接口初始化失败：" + type.Name, ex);
                    }
                }
            }
            return banks.OrderBy(b => b.BankCode).ThenBy(b => b.GetType().Name).ToList();
        }

        /// <summary>
        /// 按编码取银行接口，没有时返回 null
        /// </summary>
        public static BankBase GetBank(string bankCode)
        {
            if (string.IsNullOrEmpty(bankCode))
                return null;
            Type type = typeof(Bank).Assembly.GetType(typeof(Bank).Namespace + ".Bank" + bankCode.Trim());
            if (type != null && typeof(BankBase).IsAssignableFrom(type))
                return (BankBase)Activator.CreateInstance(type);
            return GetBanks().FirstOrDefault(b => b.BankCode == bankCode.Trim());
        }

        /// <summary>
        /// BankParm 转为 XML（发往银行接口）
        /// </summary>
        public string ParseOutput(BankParm parm)
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter writer = new StringWriter(sb))
                new XmlSerializer(typeof(BankParm)).Serialize(writer, parm);
            return sb.ToString();
        }

        /// <summary>
        /// XML 转为 BankParm（银行接口的回传）
        /// </summary>
        public BankParm ParseInput(string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (BankParm)new XmlSerializer(typeof(BankParm)).Deserialize(reader);
        }

        /// <summary>
        /// 交易：按设置的银行接口处理请求，回传结果 XML
        /// </summary>
        public string Request(string inXml)
        {
            BankParm input = ParseInput(inXml);
            BankSetting setting = BankSetting.Load();
            printNum = setting.PrintNum;
            BankBase bank = GetBank(setting.BankCode);
            BankParm output;
            if (bank == null)
            {
                output = new BankParm { TransType = input.TransType, Response = 0, MessageText = "未设置银行接口，请先进行银联设置！" };
            }
            else
            {
                input.bankcode = bank.BankCode;
                try
                {
                    output = bank.Request(input) ?? new BankParm { TransType = input.TransType, MessageText = "银行接口无返回" };
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog("银行接口交易异常：" + bank, ex);
                    output = new BankParm { TransType = input.TransType, Response = 0, MessageText = ex.Message };
                }
            }
            return ParseOutput(output);
        }

        /// <summary>
        /// 银联设置：选择银行接口与打印联数
        /// </summary>
        public void Setup()
        {
            BankSetting setting = BankSetting.Load();
            using (Form frm = new Form())
            {
                frm.Text = "银联设置";
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.MaximizeBox = false;
                frm.MinimizeBox = false;
                frm.ClientSize = new Size(420, 140);
                ComboBox cbBank = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 20), Width = 300 };
                NumericUpDown numPrint = new NumericUpDown { Minimum = 0, Maximum = 9, Location = new Point(100, 55), Width = 60, Value = Math.Max(0, Math.Min(9, setting.PrintNum)) };
                List<BankBase> banks = GetBanks();
                cbBank.Items.AddRange(banks.Cast<object>().ToArray());
                cbBank.SelectedItem = banks.FirstOrDefault(b => b.BankCode == setting.BankCode);
                Button btnOk = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(230, 95) };
                Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(320, 95) };
                frm.Controls.Add(new Label { Text = "银行接口：", Location = new Point(20, 23), AutoSize = true });
                frm.Controls.Add(new Label { Text = "打印联数：", Location = new Point(20, 58), AutoSize = true });
                frm.Controls.AddRange(new Control[] { cbBank, numPrint, btnOk, btnCancel });
                frm.AcceptButton = btnOk;
                frm.CancelButton = btnCancel;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BankBase bank = cbBank.SelectedItem as BankBase;
                    setting.BankCode = bank == null ? string.Empty : bank.BankCode;
                    setting.PrintNum = (int)numPrint.Value;
                    setting.Save();
                    printNum = setting.PrintNum;
                }
            }
        }
    }
}
