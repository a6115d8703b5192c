/*
 * Creates designer elements placed on a Paper and keeps them in step with their configs.
 * CreateElement fills missing sizes through InitConfig, builds a LabelElement or PictureElement by
 * ElementType, sets default colors and attaches the config. It then calls SyncToFace, which copies
 * the config's position, size, font, text and image onto the control. SyncToConfig copies those
 * values back from the control. A Paper is handled by both sync methods through its PaperConfig
 * instead. CopyElement builds a new element from the config returned by Serial.Copy.
 */
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Designers.Element;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace Microsoft.WinControls.Designers.Common
{
    public class ElementAssistor
    {

        /// <summary>
        /// 创建对象
        /// </summary>
        public static DesignerElementBase CreateElement(Paper _paper, DesignerElementConfig _cfg)
        {
            _cfg = InitConfig(_cfg);
            //
            DesignerElementBase ctl = null;
            // Only the five listed types are handled; for any other ElementType ctl stays null and
            // the next line throws NullReferenceException, so callers must pass one of them.
            switch (_cfg.ElementType)
            {
                case DesignerElementType.Picture:
                case DesignerElementType.FieldBarCode:
                case DesignerElementType.FieldQRCode:
                    ctl = CreateElement_Picture(_paper, _cfg);
                    break;
                case DesignerElementType.Label:
                case DesignerElementType.FieldLabel:
                    ctl = CreateElement_Label(_paper, _cfg);
                    break;
            }
            ctl.ForeColor = Color.Black;
            ctl.BackColor = Color.Transparent;
            // Set before SyncToFace, which reads every face value from this config, so sizes
            // forced inside CreateElement_Picture reach the control there.
            ctl.Config = _cfg;
            SyncToFace(ctl);
            //
            return ctl;
        }

        /// <summary>
        /// 复制对象
        /// </summary>
        public static DesignerElementBase CopyElement(Paper _paper, DesignerElementBase _src)
        {
            // The new element goes through the same path as CreateElement, so InitConfig defaults
            // apply to the copied config too.
            DesignerElementConfig cfg = Serial.Copy(_src.Config) as DesignerElementConfig;
            DesignerElementBase ctl = CreateElement(_paper, cfg);
            return ctl;
        }

        /// <summary>
        /// 同步修改的数据到配置项
        /// </summary>
        public static void SyncToConfig(DesignerElementBase _element)
        {
            // A Paper stores only its size and background image; other elements store position,
            // size, font, text, AutoSize and background image in their Config.
            if (_element is Paper)
            {
                PaperConfig p = ((Paper)_element).PaperConfig;

                p.Width = _element.Width;
                p.Height = _element.Height;
                p.Background.Image = _element.BackgroundImage;
            }
            else
            {
                DesignerElementConfig cfg = _element.Config;
                //
                cfg.AutoSize = _element.AutoSize;
                //
                cfg.Left = _element.Left;
                cfg.Top = _element.Top;
                cfg.Width = _element.Width;
                cfg.Height = _element.Height;
                cfg.Font = _element.Font;
                cfg.Text = _element.Text;
                cfg.Image = _element.BackgroundImage;

            }

        }

        /// <summary>
        /// 将配置项配置到对象
        /// </summary>
        public static void SyncToFace(DesignerElementBase _element)
        {


            if (_element is Paper)
            {
                PaperConfig conf = ((Paper)_element).PaperConfig;
                _element.Width = conf.Width;
                _element.Height = conf.Height;
                _element.BackgroundImage = conf.Background.Image;
            }
            else
            {
                // AutoSize and Font are applied before position and size, and ResetAutoSize runs
                // last, once text and image are set.
                DesignerElementConfig cfg = _element.Config;
                //
                _element.AutoSize = cfg.AutoSize;
                //
                _element.Font = cfg.Font;
                _element.Left = cfg.Left;
                _element.Top = cfg.Top;
                _element.Width = cfg.Width;
                _element.Height = cfg.Height;
                _element.Text = cfg.Text;
                _element.BackgroundImage = cfg.Image;
                //
                _element.ResetAutoSize();
            }
            //
            _element.RefreshAnchors();
        }





        /// <summary>
        /// 初始化配置
        /// </summary>
        private static DesignerElementConfig InitConfig(DesignerElementConfig _cfg)
        {
            // A null config is replaced by a new one.
            if (_cfg == null)
            {
                _cfg = new DesignerElementConfig();
            }
            // Widths or heights under 10 count as unset: a Label gets 75×20 and a Picture 60×60.
            // Example: Width 5 becomes 75, while Width 12 stays.
            switch (_cfg.ElementType)
            {
                case DesignerElementType.Label:
                    if (_cfg.Width < 10) _cfg.Width = 75;
                    if (_cfg.Height < 10) _cfg.Height = 20;
                    break;
                case DesignerElementType.Picture:
                    if (_cfg.Width < 10) _cfg.Width = 60;
                    if (_cfg.Height < 10) _cfg.Height = 60;
                    break;
            }

            return _cfg;
        }

        /// <summary>
        /// 标签
        /// </summary>
        private static DesignerElementBase CreateElement_Label(Paper _paper, DesignerElementConfig _cfg)
        {
            // Repeats the Label minimum so that FieldLabel, which InitConfig does not cover, also
            // gets 75×20.
            if (_cfg.Width < 10) _cfg.Width = 75;
            if (_cfg.Height < 10) _cfg.Height = 20;
            //
            DesignerElementBase ctl = new LabelElement(_paper.Designer);
            ctl.AutoSize = _cfg.AutoSize;
            ctl.Config = _cfg;
            ctl.Text = _cfg.Text;
            //
            return ctl;
        }



        /// <summary>
        ///  图片
        /// </summary>
        private static DesignerElementBase CreateElement_Picture(Paper _paper, DesignerElementConfig _cfg)
        {
            // Likewise gives FieldBarCode and FieldQRCode the 60×60 minimum before their
            // type-specific values.
            if (_cfg.Width < 10) _cfg.Width = 60;
            if (_cfg.Height < 10) _cfg.Height = 60;

            DesignerElementBase ctl = new PictureElement(_paper.Designer);
            ctl.BorderStyle = BorderStyle.None;
            ctl.BackgroundImageLayout = ImageLayout.Stretch;
            // ctl.Config refers to _cfg, so the changes below are what SyncToFace later applies.
            ctl.Config = _cfg;

            switch (_cfg.ElementType)
            {
                case DesignerElementType.FieldBarCode:
                    {
                        // Bar code elements always get a fixed 199×49 size and text length 13,
                        // overriding any size in the config.
                        _cfg.Width = 199;
                        _cfg.Height = 49;
                        _cfg.TextLength = 13;
                        _cfg.Image = Microsoft.WinControls.Properties.Resources.barcode;
                        break;
                    }
                case DesignerElementType.FieldQRCode:
                    {
                        _cfg.Image = Microsoft.WinControls.Properties.Resources.QRcode;
                        break;
                    }
                default:
                    {
                        // Plain pictures keep their own image and get a placeholder only when none
                        // is set.
                        if (_cfg.Image == null) _cfg.Image = Microsoft.WinControls.Properties.Resources.empty;
                        break;
                    }

            }

            return ctl;
        }




    }
}
