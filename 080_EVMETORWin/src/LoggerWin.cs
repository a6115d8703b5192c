/*
 * Writes timestamped entries to per-day log files under the application's Log folder, reads hidden
 * parameters from an INI file, and shows message boxes. Every write goes through LogBase under one
 * shared lock, which appends the entry, rolls the file over at 5 MB and prunes the oldest files
 * beyond a kept count. GetHideParaValue sends its read failures to the error log. MsgBox builds
 * titles with a version suffix and, where it can, runs the dialog on the UI thread of an open
 * form. It also keeps one shared FrmMsg for timed messages.
 */
using EVMETOR.Core.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace EVMETOR.Win
{
    public static class LoggerWin
    {
        /// <summary>
        /// Serializes every LogBase call so that rollover, appending and pruning from different
        /// threads never interleave on the same files.
        /// </summary>
        private static object _lock_log = new object();

        /// <summary>
        /// Error entries go to Log\ErrorLog, in files named ErrorLog followed by the day's eight
        /// date digits, and at most 15 such files are kept.
        /// </summary>
        public static void LogError(string str)
        {
            LogBase(str, "ErrorLog", "ErrorLog", 15, null);
        }


        /// <summary>
        /// Board input has its own folder and prefix and keeps at most 60 files.
        /// </summary>
        public static void LogBoardInput(string str)
        {
            LogBase(str, "board", "logboardwind", 60, null);
        }


        /// <summary>
        /// The count argument caps how many files matching the name prefix are kept: 0 disables
        /// pruning and a negative value becomes 10. The catch below swallows every failure, so
        /// logging never throws to the caller and a failed entry is simply lost.
        /// </summary>
        public static void LogBase(string str, string dic, string name, int count, System.Exception ex = null)
        {
            lock (_lock_log)
            {
                try
                {
                    if (count < 0)
                    {
                        count = 10;
                    }
                    string dirname = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", dic);
                    if (!Directory.Exists(dirname))
                    {
                        Directory.CreateDirectory(dirname);
                    }
                    // One file per calendar day: the prefix plus yyyyMMdd, so entries from the
                    // same day share a file until it rolls over.
                    string fname = string.Format("{0}\\{2}{1}.log", dirname, System.DateTime.Now.ToString("yyyyMMdd"), name);
                    if (File.Exists(fname))
                    {
                        float length = (float)new FileInfo(fname).Length;
                        float sizeInMb = length / 1048576f;
                        // At 5 MB or more (5 × 1048576 bytes) the day's file is copied to a
                        // millisecond-stamped name and removed, so this write starts a fresh file; a
                        // second rollover in the same minute keeps the earlier copy.
                        if (sizeInMb >= 5f)
                        {
                            string destFileName = string.Format("{0}\\{2}{1}.log", dirname, System.DateTime.Now.ToString("yyyyMMddHHmmssfff"), name);
                            File.Copy(fname, destFileName, true);
                            File.Delete(fname);
                        }
                    }


                    // Append opens at the end of the file and creates it if it is missing,
                    // including just after a rollover deleted it; disposing the writer also closes
                    // this stream.
                    FileStream fileStream = File.Open(fname, FileMode.Append, FileAccess.Write);
                    // Each entry is a millisecond timestamp, two spaces and the message, then the
                    // exception text on following lines when one is given, and finally a blank
                    // line that separates it from the next entry.
                    string line = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  ";
                    line = line + string.Format("{0}", str);

                    if (ex != null)
                    {
                        line = line + "\r\n" + ex.ToString();
                    }
                    using (StreamWriter s = new StreamWriter(fileStream))
                    {
                        s.Write(line + "\r\n\r\n");
                        s.Flush();
                        s.Close();
                    }

                    if (count > 0)
                    {
                        DirectoryInfo folder = new DirectoryInfo(dirname);
                        // The pattern matches both the daily files and their rolled-over copies,
                        // sorted oldest first by creation time, so pruning removes the oldest
                        // regardless of kind.
                        List<FileInfo> _static_fils = folder.GetFiles(string.Format("{0}*.Log", name)).OrderBy<FileInfo, System.DateTime>((FileInfo p) => p.CreationTime).ToList<FileInfo>();


                        // With count 15 and 18 matching files, Take(3) selects the three
                        // earliest-created files, which are deleted, leaving 15.
                        if (_static_fils != null && _static_fils.Count > count)
                        {
                            foreach (FileInfo file in _static_fils.Take<FileInfo>(_static_fils.Count - count).ToList<FileInfo>())
                            {
                                file.Delete();
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads key paraid from the given section (default "para") of Data\HidePara.ini under the
        /// startup path.
        /// </summary>
        public static string GetHideParaValue(string paraid, string defaultval = "", string section = "para")
        {
            try
            {
                return IniFileHelper.GetLocalSysParam(section, paraid, defaultval, Application.StartupPath + "\\Data\\HidePara.ini");
            }
            catch (Exception ex)
            {
                // On failure the caller gets defaultval.
                LoggerWin.LogError(ex.ToString());
                return defaultval;
            }
        }







    }

    /// <summary>
    /// Static dialog helpers; every title except ShowTimer's carries a version suffix.
    /// </summary>
    public class MsgBox
    {
        /// <summary>
        /// The timed-message form, created on the first ShowTimer call and reused afterwards.
        /// </summary>
        private static FrmMsg _frm = null;

        /// <summary>
        /// Default title with the version suffix, built once when the type initializes.
        /// </summary>
        public static string Title = "消息" + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";

        /// <summary>
        /// Forms with these names are never chosen as the form whose thread shows Information's
        /// dialog.
        /// </summary>
        public static List<string> LstNotExistName = new List<string>
        {
            "FrmPosDoubleScreen",
            "FrmCallDoubleScreen",
            "FrmCallDoubleScreenForNoAd"
        };



        /// <summary>
        /// Picks the last open form that is not excluded by name, not disposed and whose text
        /// contains neither of two fixed markers. An empty title gets the default; a title already
        /// containing "Ver" is left alone, so the suffix is not doubled.
        /// </summary>
        public static void Information(string msg, string title = "")
        {
            Form form = new List<Form>(Application.OpenForms.OfType<Form>()).FindAll(delegate (Form x)
            {
                return !LstNotExistName.Contains(x.Name) && !x.IsDisposed && !x.Text.Contains("微餐厅3") && !x.Text.Contains("客至");
            }).LastOrDefault<Form>();
            // Invoke needs a created handle; without a suitable form the box is shown on the
            // calling thread instead.
            if (form != null && form.IsHandleCreated)
            {
                form.Invoke((Action)delegate
                {
                    if (string.IsNullOrEmpty(title))
                    {
                        title = "消息" + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
                    }
                    if (!title.Contains("Ver"))
                    {
                        title = title + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
                    }
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                });
            }
            else
            {
                if (string.IsNullOrEmpty(title))
                {
                    title = "消息" + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
                }
                if (!title.Contains("Ver"))
                {
                    title = title + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
                }
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Unlike Information, a given title always gets the suffix appended, even if it already
        /// contains "Ver".
        /// </summary>
        public static void Error(string msg, string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = "错误" + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
            }
            else
            {
                title = title + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
            }
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Returns true only when the user answers Yes.
        /// </summary>
        public static bool Confirm(string msg, string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = "提示" + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
            }
            else
            {
                title = title + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
            }
            return MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns the raw result, so the caller must distinguish Yes, No and Cancel.
        /// </summary>
        public static DialogResult ShowYesNoCancel(string msg, string title = "")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = "提示" + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
            }
            else
            {
                title = title + "[Ver: " + EVMETOR.Core.AppVersion.CurrentVersion.Version + "]";
            }
            return MessageBox.Show(msg, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Uses the last open form with no filtering and no handle check, does not add a version
        /// suffix, and passes time on to FrmMsg.
        /// </summary>
        public static void ShowTimer(string msg, string title = "", int time = 5)
        {
            Form form = new List<Form>(Application.OpenForms.OfType<Form>()).LastOrDefault<Form>();
            if (form != null)
            {
                form.Invoke((Action)delegate
                {
                    if (string.IsNullOrEmpty(title))
                    {
                        title = "消息";
                    }
                    // One FrmMsg instance is reused across calls; later calls only reset its text,
                    // timeout and title before showing it again modally unless it is already open.
                    if (_frm == null)
                    {
                        _frm = new FrmMsg(msg, time, title);
                    }
                    else
                    {
                        _frm.ShowMessge(msg, time, title);
                    }
                    // ShowDialog blocks until the form closes; if it is already showing from an
                    // earlier call, only its content is updated.
                    if (!_frm.Visible)
                    {
                        _frm.ShowDialog();
                    }
                });
            }
            else
            {
                if (string.IsNullOrEmpty(title))
                {
                    title = "消息";
                }
                if (_frm == null)
                {
                    _frm = new FrmMsg(msg, time, title);
                }
                else
                {
                    _frm.ShowMessge(msg, time, title);
                }
                if (!_frm.Visible)
                {
                    _frm.ShowDialog();
                }
            }
        }
    }






}
