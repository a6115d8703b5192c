/*
 * Edits the message lines kept in a DBF file in the application folder and writes them back to it.
 * The constructor binds the grid to an empty in-memory table with a message-number column and
 * eight line columns. The Load handler then replaces that table with the file's contents when the
 * file exists. The add and delete buttons change the table that the grid shows. Save rewrites the
 * file from the rows that have a message number, and exit closes the form with an OK result.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmEWDownload : FrmSetting
    {
        System.Data.DataTable mWeighterSet;

        /// <summary>
        /// The DBF file in the application base directory, used both for loading and for saving.
        /// </summary>
        string initFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "AclasMsg.dbf";

        /// <summary>
        /// Creates the empty nine-column table on first use. After Load has read the file, this
        /// returns the table read from the DBF instead.
        /// </summary>
        System.Data.DataTable weighterSet
        {
            get
            {
                if (mWeighterSet == null)
                {
                    mWeighterSet = new System.Data.DataTable();
                    mWeighterSet.Columns.Add("mid", typeof(string));//信息号
                    mWeighterSet.Columns.Add("m1", typeof(string));//行1
                    mWeighterSet.Columns.Add("m2", typeof(string));//行2
                    mWeighterSet.Columns.Add("m3", typeof(string));//行3
                    mWeighterSet.Columns.Add("m4", typeof(string));//行4
                    mWeighterSet.Columns.Add("m5", typeof(string));//行5
                    mWeighterSet.Columns.Add("m6", typeof(string));//行6
                    mWeighterSet.Columns.Add("m7", typeof(string));//行7
                    mWeighterSet.Columns.Add("m8", typeof(string));//行8
                }

                return mWeighterSet;
            }
        }

        public FrmEWDownload()
        {
            InitializeComponent();
            this.InitWeighters();
            this.Load += new EventHandler(FrmElectronicWeigher_Load);
        }

        void FrmElectronicWeigher_Load(object sender, EventArgs e)
        {
            if (File.Exists(this.initFile))
            {
                // Replaces the table built in the constructor, so later adds, deletes and the save
                // act on the file's rows.
                this.mWeighterSet = DBFUility.ReadTableFDBF(this.initFile);
                dgv1.DataSource = this.mWeighterSet;
            }
            this.checkBox1.Checked = false;
        }

        public List<DataColumnParm> GetBalanceItemColums()
        {
            // Each column is 60 wide, and its field name matches a column of the table.
            return new List<DataColumnParm>() {
                new DataColumnParm("mid", "信息号", 60, AlignmentMethod.None, true),
                new DataColumnParm("m1", "行1", 60, AlignmentMethod.None, true),
                new DataColumnParm("m2", "行2", 60, AlignmentMethod.None, true),
                new DataColumnParm("m3", "行3", 60, AlignmentMethod.None, true),
                new DataColumnParm("m4", "行4", 60, AlignmentMethod.None, true),
                new DataColumnParm("m5", "行5", 60, AlignmentMethod.None, true),
                new DataColumnParm("m6", "行6", 60, AlignmentMethod.None, true),
                new DataColumnParm("m7", "行7", 60, AlignmentMethod.None, true),
                new DataColumnParm("m8", "行8", 60, AlignmentMethod.None, true)
            };
        }

        private void InitWeighters()
        {
            this.dgv1.ListColumn = this.GetBalanceItemColums();
            this.dgv1.SetDataGridViewColumns();
            this.dgv1.DataSource = this.weighterSet;
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            DataRow dr = this.weighterSet.NewRow();

            // With no numbered rows, numbering starts at "0". Otherwise the new number is the
            // largest mid plus one, e.g. 4 gives 5. int.Parse throws if a mid is not a whole
            // number.
            int maxMid = -1;
            foreach (DataRow row in this.weighterSet.Rows)
            {
                string mid = row["mid"].ToString();
                if (mid != "" && int.Parse(mid) > maxMid) maxMid = int.Parse(mid);
            }
            if (maxMid < 0)
            {
                // The value goes into column 0 and the other eight columns start empty, so a new
                // row shows as blank lines under its number.
                dr[0] = "0";
            }
            else
            {
                dr[0] = maxMid + 1;
            }
            dr[1] = "";
            dr[2] = "";
            dr[3] = "";
            dr[4] = "";
            dr[5] = "";
            dr[6] = "";
            dr[7] = "";
            dr[8] = "";

            this.weighterSet.Rows.Add(dr);
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            if (this.dgv1.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("是否删除选中行的数据!", AppInfo.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Because ii-- and ii++ cancel, ii stays 0. Each pass removes the first
                    // selected row, which drops it from SelectedRows, and the loop ends once no
                    // selected rows remain.
                    for (int ii = 0; ii < this.dgv1.SelectedRows.Count; ii--, ii++)
                    {
                        this.weighterSet.Rows.Remove((this.dgv1.SelectedRows[ii].DataBoundItem as DataRowView).Row);
                    }
                }
            }
        }

        private void buttonEx4_Click(object sender, EventArgs e)
        {
            string fileName = "AclasMsg.dbf";
            // Save only overwrites an existing file. Without the file, nothing is written.
            if (!File.Exists(this.initFile))
            {
                MsgBox.Show( fileName + "不存在，无法保存！");
                return;
            }
            if (this.mWeighterSet.Rows.Count > 0)
            {
                // 获取后保存

                DataRow[] drs = this.mWeighterSet.Select(" mid <> '' ");
                if (drs.Length > 0)
                {
                    // Existing records are cleared before the kept rows are appended in table
                    // order. Each row's ItemArray is written in column order.
                    DBFUility.DeletedData(this.initFile);
                }

                foreach (DataRow dr in drs)
                {
                    DBFUility.WriteRowData(this.initFile, dr.ItemArray);
                }
            }
        }
        private void buttonEx6_Click(object sender, EventArgs e)
        {
            // For a form shown modally, setting DialogResult closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
