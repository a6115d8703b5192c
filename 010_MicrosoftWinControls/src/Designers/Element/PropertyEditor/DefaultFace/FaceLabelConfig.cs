/*
 * Property-grid face for a text label. It hides TextLength, Image and FieldName with
 * Browsable(false) and keeps their values in its own fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor;
using Microsoft.WinControls.Designers.PropertyGrid;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FaceLabelConfig : FaceElementBase
    {
        /// <summary>
        /// These fields shadow the base storage, so the base default of 13 for TextLength does not
        /// apply; these start at zero or null.
        /// </summary>
        private int _textLength;
        private Image _image;
        private string _fieldName;

        public FaceLabelConfig()
        {
        }

        [Browsable(false)]
        public override int TextLength
        {
            get { return _textLength; }
            set { _textLength = value; }
        }

        [Browsable(false)]
        public override Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
        [Browsable(false)]

        public override string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }
    }
}
