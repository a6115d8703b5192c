/*
 * Base form that turns a DataGridViewEx column list into a displayed grid, passes paging and
 * column totals to and from a PagingDataModel, and copies values between a model object and the
 * controls that implement IBindingControl. SetDataGridViewColumns first applies the operator's
 * saved column layout, then enforces price rights and the global number and date formats, and only
 * then asks the grid to build its columns. The binding helpers walk the control tree recursively
 * and match each control's BindingName to a model property, ignoring case. When a
 * ModelBindAttribute is present on the form, its ModelType must match the bound model type.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using IBindingControl = EVMETOR.Win.IBindingControl;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Report;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;
using System.Drawing;
using EVMETOR.Renbenor.Common.UI;
using ModelBindingException = EVMETOR.Win.ModelBindingException;
using ControlHelper = EVMETOR.Win.Extensions;

namespace EVMETOR.Renbenor.Client.FormBase
{
	public class FrmBase : Form
	{
		/// <summary>
		/// Supplies GrantChangePrice; when null, price columns stay editable.
		/// </summary>
		private FuncMode _menuModel;
		private IContainer components;

		public FuncMode MenuModel
		{
			get { return _menuModel; }
			set { _menuModel = value; }
		}

		public FrmBase()
		{
			InitializeComponent();
		}

		public virtual void SetDataGridViewColumns(DataGridViewEx grid, string frmId, int tableId)
		{
			if (!this.DesignMode)
			{
				// The grid's column definitions must be filled before this call; this is checked
				// ahead of the DesignMode-free work so no columns get cleared for an empty list.
				if (grid.ListColumn.Count <= 0)
				{
					throw new ArgumentNullException("还没有初始化列表！");
				}

				grid.Columns.Clear();
				grid.AutoGenerateColumns = false;
				grid.RowHeadersVisible = grid.RowNoVisible;

                // These search, select and sheet-list forms skip the saved per-operator layout and
                // use the grid's default column list with only formats and price rights applied.
                if (frmId == "FrmSearchCode" || frmId == "FrmSearchCodeNew" || frmId == "FrmItemSelect" ||
                    frmId.StartsWith("FrmSheetList") || frmId == "FrmSheetCFMge" || frmId == "FrmWsmCustomerInput" || frmId == "FrmItemChoose")
                {
                    SetColumnsFormatAndPermission(grid);
                    grid.SetDataGridViewColumns();
                    return;
                }

                // Any exception while reading saved settings is caught, so the grid falls back to
                // its default columns.
                try
				{
					DataTable dtSetData = new DataTable();

					SYSColumnsBll setBll = new SYSColumnsBll();
					dtSetData = setBll.SelectTableColumn(Global.GOper.OperId, frmId, 0);

					if (dtSetData != null && dtSetData.Rows.Count > 0)
					{
						LoadUserSettings(grid, dtSetData);
					}
				}
				catch (Exception)
				{
				}
				// Runs after LoadUserSettings so price rights win. A column the operator saved as
				// visible is still hidden when PriceRight denies it.
				SetColumnsFormatAndPermission(grid);

				grid.SetDataGridViewColumns();
			}
		}

		/// <summary>
		/// 设置DataGridViewEx的Columns
		/// 设置列的字体格式，和列的价格权限
		/// </summary>
		/// <param name="grid">DataGridViewEx的实例</param>
		private void SetColumnsFormatAndPermission(DataGridViewEx grid)
		{
			// Changes each DataColumnParm in place; grid.SetDataGridViewColumns reads these flags
			// afterwards.
			foreach (DataColumnParm column in grid.ListColumn)
			{
				if (column.PriceGrant != PriceGrantType.None && !column.IsReadonly)
				{
					// A priced column stays editable unless the menu entry exists and lacks
					// GrantChangePrice.
					if (MenuModel != null && !MenuModel.GrantChangePrice)
					{
						column.IsReadonly = true;
					}
				}
                // PriceRight holds one flag character per price grade: position 0 serves A1 and
                // A2, then B, C and D use positions 1 to 3. For example, "1011" hides only the B
                // columns. PriceRight must be long enough for each position checked, or Substring
                // throws.
                switch (column.PriceGrant)
                {
                    case PriceGrantType.A1:
                        if (!Global.GOper.PriceRight.Substring(0, 1).Equals("1"))
                            column.IsVisiable = false;
                        break;
                    case PriceGrantType.A2:
                        if (!Global.GOper.PriceRight.Substring(0, 1).Equals("1"))
                            column.IsVisiable = false;
                        break;
                    case PriceGrantType.B:
                        if (!Global.GOper.PriceRight.Substring(1, 1).Equals("1"))
                            column.IsVisiable = false;
                        break;
                    case PriceGrantType.C:
                        if (!Global.GOper.PriceRight.Substring(2, 1).Equals("1"))
                            column.IsVisiable = false;
                        break;
                    case PriceGrantType.D:
                        if (!Global.GOper.PriceRight.Substring(3, 1).Equals("1"))
                            column.IsVisiable = false;
                        break;
                    default:
                        break;
                }

				// Date and number columns take their format strings from the global settings.
				// PERCENT uses the standard "p" percent format, and INTERGER uses RateFormat.
				switch(column.GlobalFormat)
				{
					case GlobalFormatType.DATE:
						column.GlobalFormatString = Global.GVar.DateFormat;
						break;
					case GlobalFormatType.DATETIME:
						column.GlobalFormatString = Global.GVar.DateTimeFormat;
						break;
                    case GlobalFormatType.QTY:
                        column.GlobalFormatString = Global.GVar.NumberFormat;
						break;
					case GlobalFormatType.PRICE:
						column.GlobalFormatString = Global.GVar.PriceFormat;
						break;
					case GlobalFormatType.AMOUNT:
						column.GlobalFormatString = Global.GVar.AmountFormat;
						break;
					case GlobalFormatType.PERCENT:
						column.GlobalFormatString = "p";
						break;
                    case GlobalFormatType.INTERGER:
                        column.GlobalFormatString = Global.GVar.RateFormat;
						break;
				}
			}
		}

		/// <summary>
		/// 加载用户设置的列表数据，设置列是正常显示还是隐藏
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="dtSetData"></param>
		private void LoadUserSettings(DataGridViewEx grid, DataTable dtSetData)
		{
			// Only the first settings row is used. Each field is a comma-separated list, and
			// position i in every list describes the column named at position i of col_id.
			string[] printFlag = dtSetData.Rows[0]["col_print"].ToString().Split(',');
			string[] showFlag = dtSetData.Rows[0]["col_visible"].ToString().Split(',');
			string[] colName = dtSetData.Rows[0]["col_name"].ToString().Split(',');
			string[] colId = dtSetData.Rows[0]["col_id"].ToString().Split(',');
			string[] colWith = dtSetData.Rows[0]["col_width"].ToString().Split(',');
			// If any list has fewer entries than col_id, the saved layout is treated as unusable
			// and the grid keeps its defaults.
			if (showFlag.Length < colId.Length || printFlag.Length < colId.Length ||
				colName.Length < colId.Length || colWith.Length < colId.Length)
			{
				return;
			}
			int i = 0;
			List<DataColumnParm> listsortcolumn = new List<DataColumnParm>();

			foreach (string item in colId)
			{
				// SingleOrDefault throws if two grid columns share a name. Ids with no matching
				// column are skipped, but i still advances so the lists stay aligned.
				var c = grid.ListColumn.SingleOrDefault(m => m.ColumnName.Equals(item));
				if (c != null)
				{
					c.IsVisiable = showFlag[i] == "Y" ? true : false;
					c.IsPrint = printFlag[i] == "Y" ? true : false;
					c.HeadText = colName[i];
					int width = c.Width;
					// For example, "120" sets the width to 120, while "1500" or text that Is
					// cannot read keeps the current width.
					if (!colWith[i].Is(out width) || width > 1000)
					{
						width = c.Width;//如果>1000，说明有问题，保持原宽度不变。
					}
					c.Width = width;
					listsortcolumn.Add(c);
				}
				i++;
			}
			// The list is replaced by only the matched columns, in col_id order. Grid columns
			// missing from the saved ids are dropped from display.
			grid.ListColumn = listsortcolumn;
		}

		/// <summary>
		/// Maps the grid's alignment enum to vertically centered cell alignment. Any value other
		/// than Right or Center gives MiddleLeft.
		/// </summary>
		private DataGridViewContentAlignment GetAlignment(AlignmentMethod direction)
		{
			if (direction == AlignmentMethod.Right)
			{
				return DataGridViewContentAlignment.MiddleRight;
			}
			else if (direction == AlignmentMethod.Center)
			{
				return DataGridViewContentAlignment.MiddleCenter;
			}
			else
			{
				return DataGridViewContentAlignment.MiddleLeft;
			}
		}

		/// <summary>
		/// Prepares a paging query from the grid state. PageIndex 0 becomes page 1, and summed
		/// columns are registered in DicSum so the query can fill their totals.
		/// </summary>
		protected void SetPagingDataModelBeforeExecute(PagingDataModel dataModel, DataGridViewEx dataGrid)
		{
			dataModel.GeAllData = true;

			if (dataModel.PageIndex == 0)
			{
				dataModel.PageIndex = 1;
			}
			dataModel.DicSum = FrmBase.GetDicSum(dataGrid.ListColumn);

			if (!string.IsNullOrEmpty(dataGrid.SortName))
			{
				if (String.IsNullOrEmpty(dataGrid.Direction))
				{
					dataModel.OrderStr = dataGrid.SortName + " asc";
				}
				else
				{
					// With a recorded direction of "asc" the query sorts " desc", and with any
					// other value it sorts " asc", so the order is the reverse of the grid's
					// recorded direction.
					dataModel.OrderStr = dataGrid.SortName + (dataGrid.Direction.Equals("asc") ? " desc" : " asc");
				}
			}
		}
		/// <summary>
		/// Call after the query runs, so the totals it wrote into DicSum reach the grid's columns.
		/// </summary>
		protected void SetPagingDataModelAfterExecute(PagingDataModel dataModel, DataGridViewEx dataGrid)
		{
			FrmBase.SetDicSum(dataGrid.ListColumn, dataModel.DicSum);
		}
		/// <summary>
		/// Builds a zeroed total for each IsSum column, keyed by ColumnName. Duplicate names make
		/// Add throw. Returns null when no column is summed, which SetDicSum treats as nothing to
		/// copy.
		/// </summary>
		public static Dictionary<string, decimal> GetDicSum(List<DataColumnParm> dfColumns)
		{
			Dictionary<string, decimal> dicSum = new Dictionary<string, decimal>();
			DataColumnParm curColumn;
			foreach (object temp in dfColumns)
			{
				curColumn = (DataColumnParm)temp;
				if (curColumn.IsSum)
				{
					dicSum.Add(curColumn.ColumnName, 0);// all set 0
				}
			}
			if (dicSum.Count <= 0)
			{
				return null;
			}
			return dicSum;
		}
		/// <summary>
		/// Copies each total onto the column of the same name. Columns without an entry keep their
		/// previous SumDec.
		/// </summary>
		public static void SetDicSum(List<DataColumnParm> dfColumns, Dictionary<string, decimal> dictionary)
		{
			if (dictionary == null)
			{
				return;
			}
			DataColumnParm curColumn;
			foreach (object temp in dfColumns)
			{
				curColumn = (DataColumnParm)temp;
				if (dictionary.ContainsKey(curColumn.ColumnName))
				{
					curColumn.SumDec = dictionary[curColumn.ColumnName];
				}
			}
		}

		public virtual void CustomFunction(object sender)
		{
			
		}

		private void FrmBase_Load(object sender, EventArgs e)
		{
			try
			{
                string formTitle = "";
                // One of two title strings is chosen by the product flag.
                if (AppInfo.ProductFlag == ProductType.PRODUCFLAG_GOOD)
                {
                    formTitle = "专卖店管理专家";
                }
                else
                {
                    formTitle = "烘焙之星门店管理系统 9";
                }
                // 在子类中，还有FrmSheet与FrmRptQuery，它们都是基于该父类，故这里需要过滤掉
                if (!GetType().IsSubclassOf(typeof(FrmSheet)) &&
                    !GetType().IsSubclassOf(typeof(FrmRptQuery)))
                {
                    Text = formTitle;
                }
			}
			catch (Exception ex)
			{
				string error=ex.Message;
			}
		}

        /// <summary>
        /// Sets captions from the properties of the attribute's ModelType. Unlike BindControl, it
        /// also descends into the children of a binding control.
        /// </summary>
        protected void DisplayBindingControlCaption(Control control, ModelBindAttribute bindAttribute)
        {
            bool isBingControl = typeof(IBindingControl).IsAssignableFrom(control.GetType());
            if (isBingControl)
            {
                IBindingControl bindingCtl = control as IBindingControl;
                // Matches only read-write properties by name, ignoring case. Two properties
                // differing only in case make SingleOrDefault throw.
                var propInfo = bindAttribute.ModelType.GetProperties().Where(prop => prop.CanRead && prop.CanWrite && prop.Name.Equals(bindingCtl.BindingName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                if (propInfo != null)
                {
                    ControlHelper.SetCaptionFromBindingProperty(bindingCtl, propInfo);
                }
            }

            foreach (Control c in control.Controls)
            {
                DisplayBindingControlCaption(c, bindAttribute);
            }
        } 

        protected void AutoControlBinding<T>(T model)
        {
            if (model == null)
            {
                throw new ArgumentException("model can not be null...");
            }

            var modelType = typeof(T);
            var bindAttribute = this.GetType().GetCustomAttribute<ModelBindAttribute>();
            // T may equal the configured type or be a base type or interface of it. Any other type
            // is rejected before any control is touched.
            if (bindAttribute != null && bindAttribute.ModelType != modelType && !modelType.IsAssignableFrom(bindAttribute.ModelType))
            {
                throw new ModelBindingException("绑定的模型和配置的模型类型不一致.");
            }

            BindControl(this, model);
        }

        /// <summary>
        /// 绑定控件和属性
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="dataSource">数据源</param>
        protected virtual void BindControl(Control control, object dataSource, Action<Control> afterBinding = null)
        {
            if (control == null || dataSource == null)
            {
                return;
            }

            bool isBingControl = typeof(IBindingControl).IsAssignableFrom(control.GetType());
            if (isBingControl)
            {
                IBindingControl bindingCtl = control as IBindingControl;
                if (bindingCtl != null)
                {
                    bindingCtl.DataBinding(dataSource);
                    if (afterBinding != null)
                    {
                        afterBinding(control);
                    }
                }
                return;
            }
            
            foreach (Control c in control.Controls)
            {
                BindControl(c, dataSource, afterBinding);
            }
        }

        /// <summary>
        /// 自动从定制模型到Model
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model">是否使用指定的模型进行绑定，如果不给这个参数，则系统会尝试通过ModelBind特性的属性创建模型（注意：T只有在ModelBindAttribute特性没配置的情况下才会忽略不计）</param>
        protected T AutoModelBinding<T>(T model=null) where T : class
        {
            // T is the fallback type. A non-null model that is not an Entity Framework proxy uses
            // its runtime type instead, so derived models bind all their properties.
            var modelType = typeof(T);
            // 这个判断 Namespace.Equals("System.Data.Entity.DynamicProxies") 是由于 type为model.GetType()时因加载EF上下文会生成自身类。
            // 由于自身类的class.name与namespace没有实际意义，故这里无法用typeof(T)获得.由于entity的类型都统一放在System.Data.Entity.DynamicProxies下，故这里直接用此项判断。
            if (model != null && !model.GetType().Namespace.Equals("System.Data.Entity.DynamicProxies"))
            {
                modelType = model.GetType();
            }
            ModelBindAttribute bindAttribute = this.GetType().GetCustomAttribute<ModelBindAttribute>();

            if (bindAttribute != null && bindAttribute.ModelType != modelType && !modelType.IsAssignableFrom(bindAttribute.ModelType))
            {
                throw new ModelBindingException("绑定的模型和配置的模型类型不一致.");
            }

            if (model == null)
            {
                // create instance.
                model = AppDomain.CurrentDomain.CreateInstanceAndUnwrap(modelType.Assembly.FullName, modelType.FullName) as T;
            }
            if (model == null)
            {
                throw new ModelBindingException("不能创建模型的实例:" + modelType.FullName);
            }

            // Control values are written first. Oper_id and Oper_date are then filled with the
            // current operator and the current time only when they are still null or empty after
            // binding.
            BindModel<T>(this, model, modelType);
            var operIdProperty = modelType.GetProperties().Where(p => p.Name.Equals("Oper_id", StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            if (operIdProperty != null)
            {
                object operId = operIdProperty.GetValue(model, null);
                if (operId == null || string.IsNullOrEmpty(operId.ToString()))
                {
                    operIdProperty.SetValue(model, Global.GOper.OperId, null);
                }
            }
            var operDateProperty = modelType.GetProperties().Where(p => p.Name.Equals("Oper_date", StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
            if (operDateProperty != null)
            {
                object operDate = operDateProperty.GetValue(model, null);
                if (operDate == null || string.IsNullOrEmpty(operDate.ToString()))
                {
                    operDateProperty.SetValue(model, DateTime.Now, null);
                }
            }
            return model;
        }

        /// <summary>
        /// Reads each binding control's Value, converts it to the matching property's type with
        /// TryConvert, and writes it to the model. Unlike BindControl, it walks every child
        /// control.
        /// </summary>
        private void BindModel<T>(Control control, T model, Type modelType)
        {
            bool isBingControl = typeof(IBindingControl).IsAssignableFrom(control.GetType());
            if (isBingControl)
            {
                IBindingControl bindingCtl = control as IBindingControl;
                var propInfo = modelType.GetProperties().Where(prop => prop.CanRead && prop.CanWrite && prop.Name.Equals(bindingCtl.BindingName, StringComparison.CurrentCultureIgnoreCase)).SingleOrDefault();
                if (propInfo != null)
                {
                    var value = bindingCtl.Value.TryConvert(propInfo.PropertyType);
                    propInfo.SetValue(model, value, null);
                }
            }

            foreach (Control c in control.Controls)
            {
                BindModel<T>(c, model, modelType);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts. It is disposed only on explicit disposal,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.SuspendLayout();
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 583);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBase";
            this.ShowInTaskbar = false;
            this.Text = "FrmFather";
            this.Load += new System.EventHandler(this.FrmBase_Load);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
