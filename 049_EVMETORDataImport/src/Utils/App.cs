using System;
using System.Windows;
using EVMETOR.Core;
using EVMETOR.DataImport.Startup;
using EVMETOR.DataImport.Views;

namespace EVMETOR.DataImport.Utils
{
    /// <summary>
    /// The data import tool: its settings (DataImport.xml), the start-up task, the database
    /// settings while none are saved, then the import window.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Stays null until something assigns ApiUrl.
        /// </summary>
        private static string _url = null;
        public static string ApiUrl
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        [STAThread]
        public static void Main()
        {
            Singleton<Config>.Instance = new Config();
            new CheckUpdateTask().Execute();
            var app = new App { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            if (string.IsNullOrWhiteSpace(Singleton<Config>.Instance.DbConnectionString))
            {
                new DatabaseConfig().ShowDialog();
                // what the dialog saved; a failed try leaves no setting
                Singleton<Config>.Instance = new Config();
                if (string.IsNullOrWhiteSpace(Singleton<Config>.Instance.DbConnectionString))
                {
                    return;
                }
            }
            app.ShutdownMode = ShutdownMode.OnMainWindowClose;
            app.Run(new ImportData());
        }
    }
}
