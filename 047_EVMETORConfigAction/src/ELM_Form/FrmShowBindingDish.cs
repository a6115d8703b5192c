using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ConfigAction.BLL;

namespace EVMETOR.ConfigAction.ELM_Form
{
    /// <summary>
    /// 查看已绑定的饿了么菜品(全部餐厅)
    /// </summary>
    public class FrmShowBindingDish : Form
    {
        public FrmShowBindingDish()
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
            Load += (s, e) => dgv.DataSource = BindingDataService.Instance.GetELMDishRelation("");
        }
    }
}
