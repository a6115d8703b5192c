/*
 * A Label that the parameterless constructor makes transparent. It carries a free-form
 * UserProperty string and its own component container, which is disposed with the label.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EVMETOR.Win.Controls
{
    public class LabelEx : Label
    {
        private IContainer components;
        private string _userProperty = "";

        public LabelEx() : base()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Designer-composition constructor; unlike the parameterless one, it leaves BackColor at
        /// its inherited value.
        /// </summary>
        public LabelEx(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();      
        }

        /// <summary>
        /// Arbitrary string payload for callers; it starts empty and is stored without checks.
        /// </summary>
        public string UserProperty
        {
            get
            {
                return _userProperty;
            }
            set
            {
                _userProperty = value;
            }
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
            components = new Container();
        }
    }


}
