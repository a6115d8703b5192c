/*
 * Declares the parameterless constructor of DatabaseInitTask, which sets up nothing.
 */
using System.Windows.Forms;

using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.PGSQLServer;

namespace EVMETOR.PGSwitch.Preparation
{
    public partial class DatabaseInitTask
    {
        public DatabaseInitTask()
        {
        }
    }
}
