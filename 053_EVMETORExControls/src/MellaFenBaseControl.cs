/*
 * Serves as a common base for self-painted controls. The constructor turns on user painting,
 * double buffering, resize redraw and transparent back colours, then tries to load a JSON resource
 * chosen by the concrete type name and the primary screen resolution. Subclasses read the parsed
 * object through resource. They also get two helpers: MeasureString, which shortens text to a
 * pixel width and adds a suffix, and GetColor, which shifts each ARGB channel by an offset and
 * clamps it to 0..255.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace EVMETOR.ExControls
{
    public class MellaFenBaseControl : Control
    {
        protected JObject resource;
        /// <summary>
        /// Read once when the type initializes; ScreenRectange likewise holds the primary screen
        /// bounds from that moment, not later display changes.
        /// </summary>
        static readonly string CurrDir = Application.StartupPath;
        protected static readonly string DefaultFamilyName = "微软雅黑";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 字体
        /// </summary>
        private string familyName = DefaultFamilyName;
        /// <summary>
        /// A per-instance cache keyed by type name; it is created empty with each control, so the
        /// constructor's call to LoadLocalResource never finds an entry, and only a later call can
        /// reuse one.
        /// </summary>
        public Dictionary<string, JObject> localResource = new Dictionary<string, JObject>();
        protected static readonly Rectangle ScreenRectange = Screen.PrimaryScreen.Bounds;
        public MellaFenBaseControl()
        {
            InitializeComponent();

            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint,
            // OptimizedDoubleBuffer avoids flicker, ResizeRedraw repaints on resize, and
            // SupportsTransparentBackColor lets subclasses assign Color.Transparent.
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw
                     | ControlStyles.SupportsTransparentBackColor
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer, true);
            LoadLocalResource();
        }

        public void LoadLocalResource()
        {
            string className = this.GetType().Name;
            if (localResource.Keys.Contains<string>(className))
            {
                resource = localResource[className];
            }
            // Any failure, such as an unreadable file or invalid JSON, is swallowed and leaves
            // resource at its previous value; when the file is missing nothing changes either.
            try
            {
                // The file name comes from the runtime type, so a EvmetorButton on a 1366x768
                // primary screen reads Resource\1366_768\EvmetorButton.txt under the startup
                // folder.
                string resourcePath = Path.Combine(CurrDir,"Resource",ScreenRectange.Width.ToString()+"_" + ScreenRectange.Height.ToString(), this.GetType().Name + ".txt");
                if (File.Exists(resourcePath))
                {
                    string resourceContent = File.ReadAllText(resourcePath);
                    resource = Newtonsoft.Json.Linq.JObject.Parse(resourceContent);
                    localResource[className] = resource;
                }
            }
            catch (Exception)
            {
            }
        }
        [DefaultValue("微软雅黑")]
        public virtual string FamilyName
        {
            get
            {
                return this.familyName;
            }
            set
            {
                if (this.familyName != value)
                {
                    this.familyName = value;
                    this.Invalidate();
                }
            }
        }

        protected string MeasureString(Graphics g, string text, Font font, int maxLen, string flag = "...")
        {
            string str = string.Empty;

            // The width of one CJK character serves as a per-character estimate when deciding how
            // many characters to cut.
            float dotLen = g.MeasureString("正", font).Width;
            float textLen = g.MeasureString(text, font).Width;
            // Text that already fits is returned unchanged and without the suffix; only
            // overflowing text is trimmed and suffixed.
            if (maxLen < textLen)
            {
                textLen = g.MeasureString(text + flag, font).Width;

                while (maxLen < textLen && !string.IsNullOrEmpty(text))
                {
                    // Each pass cuts ceil(overflow / dotLen) characters: 10 characters measuring
                    // 130 with the suffix, against maxLen 100 and dotLen 12, lose 3 and keep 7.
                    // The overflow is positive, so each pass removes at least one character, and
                    // the loop remeasures until the text fits or is empty, in which case only the
                    // suffix is returned.
                    int clp = text.Length - (int)Math.Ceiling((textLen - maxLen) / dotLen);

                    if (clp < 0)
                        clp = 0;

                    text = string.IsNullOrEmpty(text)  ? "" : text.Remove(clp);
                    textLen = g.MeasureString(text + flag, font).Width;
                }
                str = text + flag;
            }
            else
            {
                str = text;
            }

            return str;
        }

        /// <summary>
        /// 获得渐进色
        /// </summary>
        /// <param name="colorBase"></param>
        /// <param name="a"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        protected Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int colorA = colorBase.A;
            int colorR = colorBase.R;
            int colorG = colorBase.G;
            int colorB = colorBase.B;
            // Each channel becomes base plus offset clamped to 0..255, e.g. red 100 with offset
            // -150 gives 0, and red 200 with +80 gives 255.
            if ((a + colorA) > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max((a + colorA), 0);
            }
            if ((r + colorR) > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max((r + colorR), 0);
            }
            if ((g + colorG) > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max((g + colorG), 0);
            }
            if ((b + colorB) > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max((b + colorB), 0);

            }
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
