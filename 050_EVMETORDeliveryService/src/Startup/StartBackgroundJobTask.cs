using EVMETOR.Core;
using System;

namespace EVMETOR.DeliveryService.Startup
{
    /// <summary>
    /// Represents a task to run all background jobs
    /// </summary>
    public class StartBackgroundJobTask : IStartupTask
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating the order of the task
        /// </summary>
        public int Order
        {
            // The highest order, so jobs start after configuration and database updates.
            get { return 9999; }
        }

        /// <summary>
        /// Gets a value indicating the task description
        /// </summary>
        public string Description
        {
            get { return "启动后台工作任务"; }
        }

        #endregion  

        #region Methods

        /// <summary>
        /// Executes a task
        /// </summary>
        public void Execute()
        {
            var finder = new AppDomainTypeFinder();
            foreach (var type in finder.FindClassesOfType<IJob>(true))
            {
                // Any found type without a public parameterless constructor makes CreateInstance
                // throw and stops the rest from starting.
                var job = System.Activator.CreateInstance(type) as IJob;
                job?.Start();
            }
        }

        #endregion 
    }
}
