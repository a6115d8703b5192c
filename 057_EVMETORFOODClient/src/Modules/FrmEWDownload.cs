/*
 * Edits a list of message rows, each an id in mid plus eight text lines m1 to m8, kept in a DBF
 * file in the application base directory and shown in the grid. The constructor builds the grid
 * columns and binds an empty table. On load, if the file exists, the table read from it replaces
 * that table and becomes the grid's data source. Add, delete and save all work on the current
 * table. The check box only shows the stored app_env setting; nothing here writes it back.
 */
using System;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Comm;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmEWDownload : FrmSetting
    {
        private string ls_barscale;
        private string filename;
        private DataRow[] dataSource;
        private DataTable mWeighterSet;
        /// <summary>
        /// Path of the DBF file that Load reads and the save button rewrites.
        /// </summary>
        string initFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "AclasMsg.dbf";
        public FrmEWDownload()
        {
            InitializeComponent();
            InitWeighters();
            this.Load += new EventHandler(FrmElectronicWeigher_Load);
        }

        /// <summary>
        /// Built on first use with mid and m1 to m8 as string columns. After Load assigns a table
        /// read from the file, this returns that table instead, so add and delete act on the loaded
        /// data.
        /// </summary>
        private DataTable weighterSet
        {
            get
            {
                if (mWeighterSet == null)
                {
                    mWeighterSet = new DataTable();
                    mWeighterSet.Columns.Add("mid", typeof(string));
                    mWeighterSet.Columns.Add("m1", typeof(string));
                    mWeighterSet.Columns.Add("m2", typeof(string));
                    mWeighterSet.Columns.Add("m3", typeof(string));
                    mWeighterSet.Columns.Add("m4", typeof(string));
                    mWeighterSet.Columns.Add("m5", typeof(string));
                    mWeighterSet.Columns.Add("m6", typeof(string));
                    mWeighterSet.Columns.Add("m7", typeof(string));
                    mWeighterSet.Columns.Add("m8", typeof(string));
                }
                return mWeighterSet;
            }
        }

        private void FrmElectronicWeigher_Load(object sender, EventArgs e)
        {
            if (File.Exists(initFile))
            {
                mWeighterSet = DBFUility.ReadTableFDBF(initFile);
                dgv1.DataSource = mWeighterSet;
            }
            // Checked only when the stored value is exactly "1"; a missing setting falls back to
            // "0", which leaves it unchecked.
            this.checkBox1.Checked = GetParmValue("app_env", "Aclas_down_msg", "0")=="1";
        }

        /// <summary>
        /// Each column name must match a column of weighterSet for the grid to bind it. Every
        /// column is 60 wide and left aligned.
        /// </summary>
        public List<object> GetBalanceItemColums()
        {
            return new List<object>()
            {
                new DataColumnParm("mid","信息号",60,AlignmentMethod.Left,true),
                new DataColumnParm("m1","行1",60,AlignmentMethod.Left,true),
                new DataColumnParm("m2","行2",60,AlignmentMethod.Left,true),
                new DataColumnParm("m3","行3",60,AlignmentMethod.Left,true),
                new DataColumnParm("m4","行4",60,AlignmentMethod.Left,true),        
                new DataColumnParm("m5","行5",60,AlignmentMethod.Left,true),
                                 new DataColumnParm("m6","行6",60,AlignmentMethod.Left,true),        
                new DataColumnParm("m7","行7",60,AlignmentMethod.Left,true),
                new DataColumnParm("m8","行8",60,AlignmentMethod.Left,true)
            };
        }

        /// <summary>
        /// Must run after InitializeComponent, which creates dgv1. Reading weighterSet here creates
        /// the empty table.
        /// </summary>
        private void InitWeighters()
        {
            dgv1.ListColumn = GetBalanceItemColums();
            dgv1.SetDataGridViewColumns();
            dgv1.DtSource = weighterSet;
            dgv1.DataBind();
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            DataRow row = weighterSet.NewRow();
            // Starting at -1 gives id 0 on an empty table, and mid values that are not numbers are
            // skipped. For example, mids "3", "7" and "x" give maxId 7, so the new id is "8".
            int maxId = -1;
            foreach (DataRow item in weighterSet.Rows)
            {
                int id;
                if (int.TryParse(item["mid"].ToString(), out id) && id > maxId)
                {
                    maxId = id;
                }
            }
            // The eight text cells get empty strings rather than DBNull.
            row[0] = (maxId + 1).ToString();
            row[1] = "";
            row[2] = "";
            row[3] = "";
            row[4] = "";
            row[5] = "";
            row[6] = "";
            row[7] = "";
            row[8] = "";
            weighterSet.Rows.Add(row);
        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected or when the user answers No.
            if (dgv1.SelectedRows.Count > 0 && MessageBox.Show("是否删除选中行的数据!", AppInfo.AppName, MessageBoxButtons.YesNo)== DialogResult.Yes)
            {
                for (int i = 0; i < dgv1.SelectedRows.Count; i--, i++)
                {
                    weighterSet.Rows.Remove((dgv1.SelectedRows[i].DataBoundItem as DataRowView).Row);
                }
            }
        }
        private void buttonEx4_Click(object sender, EventArgs e)
        {
            if (mWeighterSet!=null&&mWeighterSet.Rows.Count > 0)
            {
                
                // Only rows with a non-empty mid are written.
                DataRow[] drs = mWeighterSet.Select(" mid <> '' ");
                if (drs.Length > 0)
                { 
                    // The file is cleared only when at least one row qualifies. Each row's values
                    // are then appended in column order.
                    DBFUility.DeletedData(initFile);
                }
                foreach (var item in drs)
                {
                    DBFUility.WriteRowData(initFile, item.ItemArray);
                }
            }
        }        

        private void buttonEx6_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }
    }
}
