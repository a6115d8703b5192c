using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ConfigAction.BLL;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 查看已绑定的美团菜品(全部门店)
    /// </summary>
    public class Frm_MT_ShowBindingDish : Form
    {
        public Frm_MT_ShowBindingDish()
        {
            Text = "已绑定菜品";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 420);
            var dgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false
            };
            Controls.Add(dgv);
            Load += (s, e) => dgv.DataSource = BindingDataService.Instance.GetDishRelation("");
        }
    }
}
