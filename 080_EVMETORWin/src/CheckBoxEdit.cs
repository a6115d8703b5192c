/*
 * A WinForms check box that exposes its checked state as an object Value and its text as Caption,
 * and binds Checked to a named model property. DataBinding finds that property by reflection,
 * ignoring case and requiring a getter and a setter, and throws ModelBindingException when none
 * matches.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// 复选框
    /// </summary>
    public class CheckBoxEdit : CheckBox, IBindingControl
    {
        /// <summary>
        /// 绑定属性名
        /// </summary>
        public  string BindingName { get; set; }
        /// <summary>
        /// 是否选择项
        /// </summary>
        public object Value
        {
            get { return this.Checked; }
            set
            {
                // A null value yields false; a string that is not a boolean throws
                // FormatException.
                this.Checked = Convert.ToBoolean(value);
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return this.Text; }
            set
            {
                this.Text = value;
            }
        }
        /// <summary>
        /// 进行绑定
        /// </summary>
        /// <param name="model">数据源</param>
        public void DataBinding(object model)
        {
            // Returning here leaves any earlier bindings in place, since clearing happens only
            // afterwards.
            if (string.IsNullOrEmpty(BindingName) || model == null)
                return;
            var type = model.GetType();
            // Removes earlier bindings so that repeated calls do not bind Checked twice.
            this.DataBindings.Clear();
            // If two properties differ only by case, SingleOrDefault throws
            // InvalidOperationException.
            var property = type.GetProperties().Where(prop => prop.Name.Equals(BindingName, StringComparison.CurrentCultureIgnoreCase)
                && prop.CanRead && prop.CanWrite ).SingleOrDefault();
            if (property == null)
                throw new ModelBindingException(string.Format("在模型[{0}]上找不到可操作的属性:{1}", type.FullName, BindingName));
            var binding = new Binding("Checked", model, BindingName);
            this.DataBindings.Add(binding);
        }
    }
}
