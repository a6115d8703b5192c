/*
 * Runs registered actions periodically on one background loop, or all at once on demand. Add
 * registers an action under a key with an interval. Start launches the loop: every 20 seconds it
 * walks a snapshot of TaskList, runs each enabled task whose interval has passed since its last
 * start, and pauses 5 seconds after each run. Stop clears the flag. Run executes every task once
 * on a separate task, ignoring intervals and Enabled. Every execution, from the loop or from Run,
 * takes lockObj, so no two actions overlap.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Common
{
    public class TimingTaskProxy
    {
        public TimingTaskProxy()
        {
        }

        /// <summary>
        /// The loop keeps running while this is true; Start sets it and Stop clears it.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Holds the loop task. The loop resets it to null when it exits, so a later Start can
        /// launch a new loop.
        /// </summary>
        private Task timer;
        public void Add(string key, Action taskAction, TimeSpan timeSpan)
        {
            // An empty key or a null action is ignored without any error.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (taskAction == null)
            {
                return;
            }
            lock (TaskList)
            {
                // Dictionary.Add throws on a duplicate key, so each key can be registered once.
                // Begin and end times start at now, so the first run waits a full interval. For
                // example, a 10-minute task added at 9:00 first runs on the first pass after 9:10.
                TaskList.Add(key, new TimeingTaskData(true, timeSpan, DateTime.Now, DateTime.Now, taskAction));
            }
        }

        /// <summary>
        /// Copies the entries under the TaskList lock, so a pass can iterate while Add inserts on
        /// another thread.
        /// </summary>
        private List<KeyValuePair<string, TimeingTaskData>> SnapshotTasks()
        {
            lock (TaskList)
            {
                return new List<KeyValuePair<string, TimeingTaskData>>(TaskList);
            }
        }

        /// <summary>
        /// Shared by the loop and by Run so task actions never run at the same time.
        /// </summary>
        private object lockObj = new object();
        /// <summary>
        /// 开始对象任务
        /// </summary>
        public void Start()
        {
            enabled = true;
            if (timer == null)
            {
                // Calling Start while the loop is still running only sets the flag again, and Stop
                // takes effect only after the current pass ends. Each pass works on a copy of
                // TaskList, so tasks added during a pass are picked up by the next pass.
                timer = Task.Factory.StartNew(() =>
                {
                    while (enabled)
                    {
                        foreach (var item in SnapshotTasks())
                        {
                            if (item.Value.Enabled)
                            {
                                // The check is strictly greater than. With a 60 s interval and a
                                // last begin at 10:00:00, the task runs on the first pass after
                                // 10:01:00. Because passes are 20 s apart plus 5 s per executed
                                // task, real gaps are often longer than the interval.
                                if (DateTime.Now > item.Value.LastBeginTime.Add(item.Value.IntervalTimeSpan))
                                {
                                    lock (lockObj)
                                    {
                                        // Exceptions from an action are swallowed, so a failing
                                        // task does not end the loop, and finally still records
                                        // LastEndTime.
                                        try
                                        {
                                            // The begin time is stamped before the action runs, so
                                            // intervals are measured start to start and a failed
                                            // run still counts as a run.
                                            item.Value.LastBeginTime = DateTime.Now;
                                            if (item.Value.TaskAction != null)
                                            {
                                                item.Value.TaskAction();
                                            }
                                        }
                                        catch
                                        {
                                            
                                        }
                                        finally
                                        {
                                            item.Value.LastEndTime = DateTime.Now;
                                        }
                                    }
                                    // The 5-second pause happens outside lockObj, so Run can
                                    // execute a task during it.
                                    Thread.Sleep(5000);
                                }
                            }
                        }
                        // There is a 20-second wait between passes, so Stop can take up to that
                        // long to be noticed.
                        Thread.Sleep(20000);
                    }
                    timer = null;
                });
            }
        }

        /// <summary>
        /// 暂停对象任务
        /// </summary>
        public void Stop()
        {
            enabled = false;
        }

        int taskCount = 0;
        /// <summary>
        /// 立即启动对象任务，不影响原来的任务
        /// </summary>
        public void Run()
        {
            // At most two Run passes can be in flight; further calls are dropped. The counter is
            // updated atomically.
            if (Interlocked.Increment(ref taskCount) > 2)
            {
                Interlocked.Decrement(ref taskCount);
                return;
            }
            Task.Factory.StartNew(() =>
            {
                // Runs every task in the snapshot, whatever its interval or Enabled flag. With
                // three tasks, a pass takes at least 15 s because of the 5 s pauses.
                foreach (var item in SnapshotTasks())
                {
                    lock (lockObj)
                    {
                        try
                        {
                            // Stamping LastBeginTime here also pushes back the loop's next
                            // scheduled run of that task by a full interval.
                            item.Value.LastBeginTime = DateTime.Now;
                            if (item.Value.TaskAction != null)
                            {
                                item.Value.TaskAction();
                            }
                        }
                        catch
                        {
                            
                        }
                        finally
                        {
                            item.Value.LastEndTime = DateTime.Now;
                        }
                    }
                    Thread.Sleep(5000);
                }
                // Frees a slot for a later Run call.
                Interlocked.Decrement(ref taskCount);
            });
        }

        /// <summary>
        /// Keyed by task name and public, so callers can read entries or change Enabled and the
        /// intervals.
        /// </summary>
        public Dictionary<string, TimeingTaskData> TaskList = new Dictionary<string, TimeingTaskData>();
    }
}
