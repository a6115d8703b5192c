/*
 * Runs registered actions on one background loop, each at most once per its interval, and can also
 * run all of them once on demand. Every action runs under one shared lock, so no two actions
 * execute at the same time. Exceptions thrown by actions are swallowed.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common
{
	public class TimingTaskProxy
	{
		object lockObj = new object();

		bool enabled;

		Task timer;

		public Dictionary<string, TimeingTaskData> TaskList = new Dictionary<string, TimeingTaskData>();

		public TimingTaskProxy() { }

		public void Add(string key,Action taskAction,TimeSpan timeSpan) {
			if (string.IsNullOrEmpty(key)) {
				return;
			}
			if (taskAction == null) {
				return;
			}
			//build timeTaskData
			TimeingTaskData _taskData = new TimeingTaskData(true,timeSpan,DateTime.Now, DateTime.Now, taskAction);
			lock (TaskList) {
				// Dictionary.Add throws on a duplicate key, so each key can be registered only
				// once.
				TaskList.Add(key, _taskData);
			}
		}

		// Each pass works on a copy, so a task added during a pass is picked up by the next pass.
		List<KeyValuePair<string, TimeingTaskData>> SnapshotTasks() {
			lock (TaskList) {
				return new List<KeyValuePair<string, TimeingTaskData>>(TaskList);
			}
		}

		public void Start() {
			enabled = true;
			// Only one loop task exists, so calling Start while it still runs just keeps it
			// enabled.
			if (timer == null) {
				timer = Task.Factory.StartNew(() => {
					while (enabled) {
						foreach (KeyValuePair<string, TimeingTaskData> item in SnapshotTasks()) {
							if (item.Value.Enabled) {
								// Due checks happen once per pass, and a pass lasts at least 20
								// seconds plus 5 for each run. A 1-minute task last started at
								// 10:00:00 and checked at 10:00:50 therefore waits for the next
								// pass, near 10:01:10.
								if (DateTime.Now > item.Value.LastBeginTime.Add(item.Value.IntervalTimeSpan)) {
									lock (lockObj) {
										try {
											item.Value.LastBeginTime = DateTime.Now;
											if (item.Value.TaskAction!=null) {
												item.Value.TaskAction();
											}
										} catch {
										} finally {
											item.Value.LastEndTime = DateTime.Now;
										}
									}
									//配置项的执行间隔
									System.Threading.Thread.Sleep(5000);
								}
							}
						}
						//task轮询间隔
						System.Threading.Thread.Sleep(20000);
					}

					timer = null;
				});
			}
		}

		public void Stop() {
			// The loop notices only at the top of its next pass, then sets timer back to null.
			this.enabled = false;
		}

		//执行一次
		int taskCount = 0;
		public void Run() {
			// The counter, updated atomically, lets at most two one-off runs overlap; the shared
			// lock still runs the actions one at a time.
			if (System.Threading.Interlocked.Increment(ref taskCount) > 2) {
				System.Threading.Interlocked.Decrement(ref taskCount);
				return;
			}
			Task.Factory.StartNew(() => {
				// Ignores Enabled and the intervals, and resets LastBeginTime, which postpones
				// each task's next periodic run.
				foreach (KeyValuePair<string, TimeingTaskData> item in SnapshotTasks()) {
					lock (lockObj) {
						try {
							item.Value.LastBeginTime = DateTime.Now;
							if (item.Value.TaskAction != null) {
								item.Value.TaskAction();
							}
						} catch {
						} finally {
							item.Value.LastEndTime = DateTime.Now;
						}
					}
					//配置项的执行间隔
					System.Threading.Thread.Sleep(5000);
				}
				System.Threading.Interlocked.Decrement(ref taskCount);
			});
		}
	}
}
