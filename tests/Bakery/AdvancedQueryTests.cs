using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.ExControls;
using EVMETOR.Renbenor.Client.FormCommon;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// The advanced query of a report (FrmQueryConEx, opened by FrmRptQuery's 高级查询 with the
    /// grid's columns): a text column takes 含有, and the condition becomes a like clause.
    /// </summary>
    public class AdvancedQueryTests
    {
        [Fact]
        public void TextColumnTakesContainsAndBuildsALikeCondition()
        {
            List<DataColumnParm> columns = new List<DataColumnParm> { new DataColumnParm("item_name", "品名", 100, AlignmentMethod.Left, GlobalFormatType.Text) };
            FrmQueryConEx form = new FrmQueryConEx("FrmTest", columns);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // A refusing message box is closed, so the form goes on and the condition stays empty.
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) f.Close(); };
            form.Shown += (s, e) =>
            {
                DataGridView list = (DataGridView)typeof(FrmQueryConEx).GetField("dgvColList", flags).GetValue(form);
                list.Rows[0].Selected = true;
                typeof(FrmQueryConEx).GetMethod("btnSelect_Click", flags).Invoke(form, new object[] { null, null });
                DataGridView conditions = (DataGridView)typeof(FrmQueryConEx).GetField("dgvCondition", flags).GetValue(form);
                DataRow row = ((DataTable)conditions.DataSource).Rows[0];
                row["colOper"] = "含有";
                row["colValue"] = "面包";
                row["colRela"] = "并且";
                closer.Start();
                typeof(FrmQueryConEx).GetMethod("btnOK_Click", flags).Invoke(form, new object[] { null, null });
                closer.Stop();
                form.Close();
            };
            Application.Run(form);
            closer.Dispose();

            Assert.Equal("(item_name like '%面包%')", form.StrCondition);
        }
    }
}
