/*
 * Configures a component that is shown as a property label in the property editor. It hides the
 * inherited Text, TextLength and Image from the property list with Browsable(false), while still
 * keeping them readable and writable through its own backing fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.FieldFace
{
    /// <summary>
    /// 将组件作为属性标签显示的配置。
    /// </summary>
    [Serializable, TypeConverter(typeof(PropertySorter))]
    public class FieldLabelConfig : FaceElementBase
    {
        #region 不允许设置的字段属性
        /// <summary>
        /// The overridden properties store their values here and return them, so values written in
        /// code are kept; because the class is Serializable, they also become part of its
        /// serialized state.
        /// </summary>
        string m_text;//文本不能设置
        int m_textLen;//字符长度不能设置
        Image m_image;//图片字段不能设置
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FieldLabelConfig() : base() { }
        #endregion

        #region 公共属性
        /// <summary>
        /// 文本，不在属性列表中显示。
        /// </summary>
        [Browsable(false)]
        public override string Text {
            get {
                return m_text;
            }
            set {
                m_text = value;
            }
        }

        ///<summary>
        ///字符长度，不在属性列表中显示。
        ///</summary>
        [Browsable(false)]
        public override int TextLength {
            get {
                return m_textLen;
            }
            set {
                m_textLen = value;
            }
        }
        /// <summary>
        /// 图片，不在属性列表中显示。
        /// </summary>
        [Browsable(false)]
        public override System.Drawing.Image Image {
            get {
                return m_image;
            }
            set {
                m_image = value;
            }
        }
        #endregion
    }
}
