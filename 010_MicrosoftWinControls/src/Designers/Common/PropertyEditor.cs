/*
 * Property panel that shows an editable face object built from either a Paper's PaperConfig or the
 * first selected designer element's Config, and writes the edits back. RefreshData picks the path
 * by type, remembers the source in m_curObject and hands the new face to the PropertyGridEx. When
 * the grid reports a change, SetDesignerData copies every face property back into the remembered
 * object's config and then raises PropertyChanged. Paper margins are divided by
 * DesignerEnvironment.PixelScale for display and multiplied by it on the way back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Common
{
    public class PropertyEditor : UserControl
    {
        private object m_curObject = null;

        private Panel icc;
        public PropertyGridEx property;
        /// <summary>
        /// Public delegate field, raised with the grid as sender and its
        /// PropertyValueChangedEventArgs after the config has been updated.
        /// </summary>
        public EventHandler PropertyChanged;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PropertyEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only pass-through of the grid's own flag.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return property.IsProcessing;
            }
        }

        /// <summary>
        /// Write-back is tied to a subscriber: when PropertyChanged has no handler, the edited face
        /// values are not copied into the config at all. With a handler, the config is updated
        /// first, so the handler already sees the new values.
        /// </summary>
        private void property_propertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                SetDesignerData();
                this.PropertyChanged(sender,e);
            }

        }

        protected override void OnLoad(EventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
          
            // The grid is undocked and placed at -1,-1 with 2 pixels extra in each direction, so
            // its outermost pixel on every side falls outside icc; with icc at 319 by 556 the grid
            // becomes 321 by 558.
            property.Dock = DockStyle.None;
            property.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            property.Left = -1;
            property.Top = -1;
            property.Height = icc.Height + 2;
            property.Width = icc.Width + 2;
        }

        public void RefreshData(object _designerObject)
        { 
            // Clearing SelectedObject first makes the grid drop the old face even when the new
            // branch ends up showing nothing; anything that is not a Paper goes to the list
            // overload through as.
            property.SelectedObject = null;
            if (_designerObject is Paper)
            {
                RefreshData(_designerObject as Paper);
            }
            else
            {
                RefreshData(_designerObject as List<DesignerElementBase>);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            property.Enabled = this.Enabled;
            property.ForeColor=this.Enabled?Color.Black:Color.Silver;
        }

        private void RefreshData(Paper _paper)
        {
            m_curObject = _paper;
            property.SelectedObject = GetFaceData_Paper(_paper);
            property.Refresh();
        }

        private void RefreshData(List<DesignerElementBase> _elements)
        {
            // Only the first element is shown and edited, even when several are selected; an empty
            // list leaves the grid blank and m_curObject still pointing at the previous object.
            object editor=null;
            if (_elements.Count >= 1)
            {
                editor = GetFaceData_Element(_elements[0]);
                m_curObject = _elements[0];
            }
            
            property.SelectedObject=editor;
            property.Refresh();
        }

        /// <summary>
        /// 获取纸张的属性显示数据
        /// </summary>
        /// <returns></returns>
        private object GetFaceData_Paper(Paper _paper)
        {
            PaperConfig config = _paper.PaperConfig;
            // A paper with no PaperConfig yields null, so the grid stays empty.
            if (config == null) return null;

            Element.PropertyEditor.DefaultFace.FacePaperConfig fc = new Element.PropertyEditor.DefaultFace.FacePaperConfig();

            int pixelScale = DesignerEnvironment.PixelScale;

            fc.Width=config.mmWidth;
            fc.Height=config.mmHeight;

            // Margins are kept scaled by PixelScale and shown divided by it with integer division;
            // with a scale of 4, a stored left margin of 10 shows as 2.
            fc.BackgroundImageMarginLeft=config.Background.Margin.Left/pixelScale;
            fc.BackgroundImageMarginTop=config.Background.Margin.Top/pixelScale;
            fc.BackgroundImageMarginRight=config.Background.Margin.Right/pixelScale;
            fc.BackgroundImageMarginBottom=config.Background.Margin.Bottom/pixelScale;

            fc.BackgroundImage = config.Background.Image;

            return fc;
        }

        /// <summary>
        /// 获取元素的属性显示数据
        /// </summary>
        /// <returns></returns>
        private object GetFaceData_Element(DesignerElementBase _element)
        {
            DesignerElementConfig config = _element.Config;
            if (config == null) return null;

            Element.PropertyEditor.DefaultFace.FaceElementBase editor = null;
            // The face class follows ElementType: Label and Picture use DefaultFace classes, the
            // three field types use FieldFace classes, and all share the FaceElementBase members
            // filled below.
            switch (config.ElementType)
            {
                case DesignerElementType.Label:
                    editor = new Element.PropertyEditor.DefaultFace.FaceLabelConfig();
                    break;
                case DesignerElementType.Picture:
                    editor = new Element.PropertyEditor.DefaultFace.FacePictureConfig();
                    break;
                case DesignerElementType.FieldLabel:
                    editor=new Element.PropertyEditor.FieldFace.FieldLabelConfig();
                    break;
                case DesignerElementType.FieldBarCode:
                    editor = new Element.PropertyEditor.FieldFace.FieldBarCodeConfig();
                    break;
                case DesignerElementType.FieldQRCode:
                    editor = new Element.PropertyEditor.FieldFace.FieldQRCodeConfig();
                    break;
            }

            // config.AutoSize true is shown as EnumBoolSize.固定 and false as 可调整;
            // SetDesignerData_Element maps them back the other way round.
            editor.AutoSize = config.AutoSize ? Element.PropertyEditor.DefaultFace.EnumBoolSize.固定 : Element.PropertyEditor.DefaultFace.EnumBoolSize.可调整;
            editor.Top = config.Top;
            editor.Left = config.Left;
            editor.Width = config.Width;
            editor.Height = config.Height;

            editor.Text = config.Text;
            editor.Bold = config.Bold ? Element.PropertyEditor.DefaultFace.EnumBoolEx.是 : Element.PropertyEditor.DefaultFace.EnumBoolEx.否;
            // The size is truncated for display, so 10.5 shows as 10.
            editor.FontSize = (int)config.Font.Size;
            editor.TextLength = config.TextLength;

            editor.Image = config.Image;

            editor.FieldName = config.FieldName;
            
            return editor;
        }


        void SetDesignerData()
        {
            // The branch follows the object remembered by the last RefreshData, which must match
            // the face currently in the grid for the casts below to work.
            if (m_curObject is Paper)
            {
                SetDesignerData_Paper();
            }
            else
            {
                SetDesignerData_Element();
            }
           
        }

        /// <summary>
        /// 设置Paper的配置值
        /// </summary>
        private void SetDesignerData_Paper()
        {
            Element.PropertyEditor.DefaultFace.FacePaperConfig fc = property.SelectedObject as Element.PropertyEditor.DefaultFace.FacePaperConfig;
            PaperConfig paperConfig = (m_curObject as Paper).PaperConfig;
            int pixelScale= DesignerEnvironment.PixelScale;

            paperConfig.mmWidth = (int)fc.Width;
            paperConfig.mmHeight = (int)fc.Height;

            int left=(int)fc.BackgroundImageMarginLeft;
            int top=(int)fc.BackgroundImageMarginTop;
            int right=(int)fc.BackgroundImageMarginRight;
            int bottom=(int)fc.BackgroundImageMarginBottom;

            // Shown margins are multiplied back by PixelScale, so 2 at a scale of 4 is stored as
            // 8.
            paperConfig.Background.Margin = new Padding(left * pixelScale, top * pixelScale, right * pixelScale, bottom * pixelScale);

            paperConfig.Background.Image = fc.BackgroundImage;
        }

        /// <summary>
        /// 设置Element的配置值
        /// </summary>
        private void SetDesignerData_Element()
        {
            Element.PropertyEditor.DefaultFace.FaceElementBase fc = property.SelectedObject as Element.PropertyEditor.DefaultFace.FaceElementBase;
            DesignerElementConfig config = (m_curObject as DesignerElementBase).Config;
            // Reverses the mapping from GetFaceData_Element: 可调整 becomes false and anything else
            // true.
            config.AutoSize=fc.AutoSize==Element.PropertyEditor.DefaultFace.EnumBoolSize.可调整?false:true;
            config.Top = fc.Top;
            config.Left = fc.Left;
            config.Width = fc.Width;
            config.Height = fc.Height;

            config.Text = fc.Text;
            config.Bold = (fc.Bold==Element.PropertyEditor.DefaultFace.EnumBoolEx.是?true:false);
            // A new Font is built from the edited size and bold flag. The family, unit and other
            // styles (such as italic) come from the old font, and so does the size while the
            // shown whole size is not changed, so 10.5 stays 10.5 when another property is edited.
            config.Font = new System.Drawing.Font(config.Font.FontFamily, fc.FontSize == (int)config.Font.Size ? config.Font.Size : fc.FontSize,
                (config.Font.Style & ~FontStyle.Bold) | (fc.Bold==Element.PropertyEditor.DefaultFace.EnumBoolEx.是?FontStyle.Bold:FontStyle.Regular), config.Font.Unit);
            config.TextLength = (int)fc.TextLength;
            config.Image = fc.Image;
            config.FieldName = fc.FieldName;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.icc = new System.Windows.Forms.Panel();
            this.property = new PropertyGridEx();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.Controls.Add(this.property);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(319, 556);
            this.icc.TabIndex = 1;
            // 
            // property
            // 
            this.property.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.property.IsProcessing = false;
            this.property.Location = new System.Drawing.Point(-2, 0);
            this.property.Name = "property";
            this.property.Size = new System.Drawing.Size(322, 557);
            this.property.TabIndex = 0;
            this.property.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.property_propertyValueChanged);
            // 
            // PropertyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "PropertyEditor";
            this.Size = new System.Drawing.Size(319, 556);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
