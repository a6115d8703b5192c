/*
 * Queues voice announcements and plays them one at a time on a background task, through one
 * process-wide instance. Callers add one or more SoundParam items. Each add starts a worker unless
 * one is already running, and the worker drains the queue, invoking each item's callbacks and
 * pausing 200 ms after each item. The _isRun flag is guarded by the same lock as instance creation
 * and keeps at most one worker running.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 语音播报的任务  线程安全
    /// </summary>
    public class SoundTask
    {
        private static readonly object _lockHelper = new object();

        private static volatile SoundTask _instance;

        private readonly ConcurrentQueue<SoundParam> _soundTaskQueue = new ConcurrentQueue<SoundParam>();

        private volatile bool _isRun;

        /// <summary>
        /// 播报延迟时间
        /// </summary>
        private int _runDelay = 200;

        private SoundTask()
        {
        }

        public static SoundTask Instance
        {
            get
            {
                // Double-checked locking: the volatile field lets the unlocked first check skip
                // the lock once the instance exists.
                if (_instance == null)
                {
                    lock (_lockHelper)
                    {
                        if (_instance == null)
                        {
                            _instance = new SoundTask();
                        }
                    }
                }
                return _instance;
            }
        }

        public void AddSoundTask(SoundParam soundParam)
        {
            _soundTaskQueue.Enqueue(soundParam);
            RunSound();
        }

        public void AddSoundTask(List<SoundParam> soundParamList)
        {
            // A null list throws here. All items are queued before a single call that starts the
            // worker.
            foreach (var item in soundParamList)
            {
                _soundTaskQueue.Enqueue(item);
            }
            RunSound();
        }

        /// <summary>
        /// 执行该方法 免得忽略标记任务
        /// </summary>
        private void RunSound()
        {
            lock (_lockHelper)
            {
                // A worker that is already draining the queue will reach the newly added items, so
                // no second worker is started.
                if (_isRun)
                {
                    return;
                }

                _isRun = true;
            }

            new TaskFactory().StartNew(() =>
            {
                while (_soundTaskQueue.Count > 0)
                {
                    try
                    {
                        SoundParam soundParam;
                        // If TryDequeue finds nothing, soundParam stays null and the
                        // null-conditional calls below skip it.
                        _soundTaskQueue.TryDequeue(out soundParam);
                        soundParam?.ActionOne?.Invoke(soundParam.Type);
                        // ActionOne gets only the type, and ActionTwo gets the type and the text.
                        // An exception in ActionOne skips ActionTwo for that item, and the
                        // exception is logged.
                        soundParam?.ActionTwo?.Invoke(soundParam.Type, soundParam.Text);
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog($"语音播报异常：{ex.Message}", GLogEnum.Error);
                    }
                    //睡眠  防止一下子播放太快
                    Thread.Sleep(_runDelay);
                }
                // An item enqueued after the loop's last empty check but before this reset is
                // picked up by the check below, which starts a new worker.
                lock (_lockHelper)
                {
                    _isRun = false;
                }
                if (_soundTaskQueue.Count > 0)
                {
                    RunSound();
                }
            });
        }
    }
}
