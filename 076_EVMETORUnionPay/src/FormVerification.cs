/*
 * Lists today's pending-order file, newest first, and returns the row the cashier selects. The
 * constructor builds the same path from the assembly folder and the UTC+8 date, splits each line
 * on '|', and sorts by the third field parsed as a date. It then adds four cells per row, leaving
 * the fourth empty when a line has only three fields. Any exception is swallowed, leaving the grid
 * empty or partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public partial class FormVerification : Form
    {
        /// <summary>
        /// Null until OK is pressed with a row selected; CallMeth treats null or empty as no
        /// choice.
        /// </summary>
        public string retinfo;

        public FormVerification()
        {
            InitializeComponent();
            string[] resultStr = new string[0];
            try
            {
                DateTime timeStampDateTime = DateTime.UtcNow.AddHours(8);
                //今日的异常订单文件
                string fileName = "UnionPayHistoryOrder_" + timeStampDateTime.ToString("yyyy-MM-dd") + ".txt";
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                //今日的异常订单文件全路径
                string hisOrderPath = path + @"\log\UnionPayHistoryOrder\" + fileName;

                StreamReader dReader;
                dReader = new StreamReader(hisOrderPath);
                List<string[]> errOrderList = new List<string[]>();
                while (dReader.Peek() != -1)
                {
                    string tempDataInfo = dReader.ReadLine();
                    resultStr = tempDataInfo.Split('|');
                    errOrderList.Add(resultStr);
                }
                dReader.Close();
                // Sorts on the third field, so a line whose time cannot be parsed throws here,
                // before any row is added.
                errOrderList = errOrderList.OrderByDescending(x => DateTime.Parse(x[2])).ToList();
                foreach (string[] strItem in errOrderList)
                {
                    dataGridView1.Rows.Add(strItem[0], strItem[1], strItem[2], strItem.Length > 3 ? strItem[3] : null);
                }

                dReader.Close();
                dReader = null;
            }
            catch (Exception e)
            {

            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                DataGridViewRow currentRow = dataGridView1.SelectedRows[0];
                // The four cells are joined back with '|'. Convert.ToString turns an empty fourth
                // cell into "", so the string always has four parts for CallMeth to index.
                retinfo = currentRow.Cells["info"].Value.ToString() + "|" + currentRow.Cells["amount"].Value.ToString() + "|" + currentRow.Cells["time"].Value.ToString() + "|" + Convert.ToString(currentRow.Cells["info2"].Value);
            }
            this.Close();
        }
    }
}
