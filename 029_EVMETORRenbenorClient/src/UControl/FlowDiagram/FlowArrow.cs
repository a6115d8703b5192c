/*
 * An arrow picture box that stores one of eight directions and is sized 40 by 40. Assigning
 * Direction stores the value and then calls SetImage. The two constructors differ: the
 * parameterless one calls SetImage and centres the background image, while the container one
 * registers the control with the container and stretches the background image.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    public class FlowArrow : PictureBox
    {
        private System.ComponentModel.IContainer components;

        public enum ArrowDirection
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 of this enum is not a named direction.
            /// </summary>
            Up = 1,/// 上

            Down,/// 下

            Left,/// 左

            Right,/// 右

            UpRight,/// 右上

            DownRight,/// 右下

            UpLeft,/// 左上

            DownLeft/// 左下
        }

        /// <summary>
        /// Starts as Right; neither constructor changes it.
        /// </summary>
        private ArrowDirection _direction = ArrowDirection.Right;
        /// <summary>
        /// 获取或设置箭头的指向类型
        /// </summary>
        [Browsable(true)]
        public ArrowDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
                // Runs on every assignment, even when the new value equals the old one.
                SetImage();
            }
        }

        public FlowArrow()
        {
            InitializeComponent();

            SetImage();

            this.BackgroundImageLayout = ImageLayout.Center;
            this.Size = new Size(40, 40);
        }

        private void SetImage()
        {
        }

        public FlowArrow(IContainer container)
        {
            // The control is added to the container before InitializeComponent; a null container
            // throws NullReferenceException here.
            container.Add(this);
            InitializeComponent();
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Size = new Size(40, 40);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // FlowArrow
            // 
            this.SizeMode =  PictureBoxSizeMode.AutoSize;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }        
    }
}
