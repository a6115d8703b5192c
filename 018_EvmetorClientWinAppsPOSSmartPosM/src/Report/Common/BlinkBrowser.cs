using System;
using System.Windows.Forms;
using Miniblink;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common
{
    /// <summary>
    /// 内嵌浏览器（后台网页：报表、酒水寄存）：在 Miniblink 浏览器控件上打开 Url，页面脚本可调用
    /// GlobalObjectJs 上标了 JSFunctin 的方法。页面载入完成时由浏览器引擎引发 DocumentReadyCallback，
    /// 引擎给出 Title，InvokeJSW 在页面中执行脚本。此处的引擎是 stubs/MB 的替身（不渲染页面），
    /// 所以没有页面载入完成、没有标题，也没有可执行脚本的页面。
    /// </summary>
    public class BlinkBrowser : UserControl
    {
        private readonly MiniblinkBrowser m_browser = new MiniblinkBrowser();
        private string m_html = "";

        public BlinkBrowser()
        {
            m_browser.Dock = DockStyle.Fill;
            this.Controls.Add(m_browser);
        }

        /// <summary>
        /// 页面载入完成
        /// </summary>
        public event Action DocumentReadyCallback;

        /// <summary>
        /// 页面脚本可调用其 JSFunctin 方法的对象
        /// </summary>
        public object GlobalObjectJs { get; set; }

        public float ZoomFactor { get; set; }

        public float _ZoomFactor { get; set; }

        /// <summary>
        /// 打开的网址（设置即载入）
        /// </summary>
        public string Url
        {
            get { return m_browser.Url ?? ""; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    m_browser.LoadUri(value);
            }
        }

        /// <summary>
        /// 直接显示的网页内容
        /// </summary>
        public string HTML
        {
            get { return m_html; }
            set { m_html = value ?? ""; }
        }

        /// <summary>
        /// 当前页面的标题（引擎载入页面后给出）
        /// </summary>
        public string Title
        {
            get { return ""; }
        }

        /// <summary>
        /// 在当前页面中执行脚本；没有载入的页面时不执行
        /// </summary>
        public void InvokeJSW(string js)
        {
        }
    }
}
