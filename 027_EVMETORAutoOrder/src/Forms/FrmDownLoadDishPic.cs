using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Middleware;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 下载总部菜品图片: fetches the head office's dish pictures (the list the server names, each an
    /// address or a path on the head-office server) into the default picture folder "dishphoto"
    /// beside the program, and closes with Yes once every picture has been tried.
    /// </summary>
    public class FrmDownLoadDishPic : EVMETOR.Win.FrmBase
    {
        private readonly List<string> _files;
        private readonly Label _lblState;
        private readonly Label _lblFailed;
        private volatile bool _cancel;

        public FrmDownLoadDishPic(List<string> files)
        {
            _files = files ?? new List<string>();
            var body = KioskDialog.Setup(this, "下载菜品图片", new System.Drawing.Size(560, 300));
            _lblState = KioskDialog.AddLine(body, "准备下载...");
            _lblFailed = KioskDialog.AddLine(body, "");
            KioskDialog.AddButton(this, "取消", (s, e) => { _cancel = true; DialogResult = DialogResult.Cancel; Close(); });
            Shown += (s, e) => new Thread(DownLoad) { IsBackground = true }.Start();
        }

        private void DownLoad()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dishphoto");
            Directory.CreateDirectory(dir);
            int failed = 0;
            using (var client = new WebClient())
            {
                for (int i = 0; i < _files.Count && !_cancel; i++)
                {
                    string file = _files[i].TryStr().Trim();
                    try
                    {
                        Uri uri = Uri.IsWellFormedUriString(file, UriKind.Absolute) ? new Uri(file) : new Uri(new Uri(GlobalConfig.Current.ServerWebAddr), file.TrimStart('/', '\\'));
                        client.DownloadFile(uri, Path.Combine(dir, Path.GetFileName(uri.LocalPath)));
                    }
                    catch (Exception ex)
                    {
                        failed++;
                        Logger.AutoOrderLog(string.Format("下载菜品图片[{0}]失败：{1}", file, ex.Message));
                    }
                    ShowState(string.Format("已下载 {0}/{1}", i + 1, _files.Count), failed);
                }
            }
            if (!_cancel)
            {
                BeginInvoke(new Action(() => { DialogResult = DialogResult.Yes; Close(); }));
            }
        }

        private void ShowState(string text, int failed)
        {
            if (_cancel)
            {
                return;
            }
            BeginInvoke(new Action(() =>
            {
                _lblState.Text = text;
                _lblFailed.Text = failed > 0 ? string.Format("失败 {0} 张(见日志)", failed) : "";
            }));
        }
    }
}
