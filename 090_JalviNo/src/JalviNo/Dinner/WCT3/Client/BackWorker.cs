/*
 * Runs the client's periodic background jobs. Each job is a loop on its own Task that does one
 * pass of work, logs any exception and sleeps before the next pass. Init must run first, because
 * every start method and every loop reads the one static CancellationTokenSource. CloseBackWorker
 * cancels that source, which ends every loop started by the start methods at its next check. The
 * start methods only choose which loops run together.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.ClientService.Wx;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 自动执行任务
    /// </summary>
    public class BackWorker
    {
        /// <summary>
        /// The loops read this field again on every pass instead of keeping a captured token.
        /// Calling Init again therefore makes loops that are still running follow the new,
        /// uncancelled source.
        /// </summary>
        static CancellationTokenSource tokenSource;


        /// <summary>
        /// 关闭worker
        /// </summary>
        public static void CloseBackWorker()
        {
			// A sleeping loop notices the cancellation only after its current Thread.Sleep ends,
			// which can take up to the full interval. This throws NullReferenceException if Init
			// has not run.
			tokenSource.Cancel();
			
		}
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Init()
        {
            tokenSource = new CancellationTokenSource();
		}

        /// <summary>
        /// 微信推送消息
        /// </summary>
        public static void StartBackWorkZB()
        {
			//动线程
			var reTask = new Task(ScanPushMessage, tokenSource.Token);
            // A token given to the Task constructor only keeps the task from starting when it is
            // already cancelled. Once a loop is running, it checks the token itself.
            var reTask1 = new Task(ScanRedPack, tokenSource.Token);

			reTask.Start();
			reTask1.Start();
		}

		/// <summary>   
		/// 微信推送消息
		/// </summary>
		public static void StartBackWorkBranch()
		{
			var reTask = new Task(ScanRedPack, tokenSource.Token);
            reTask.Start();
			var reTask1 = new Task(ScanPushMessage, tokenSource.Token);
			reTask1.Start();
			var reTask2 = new Task(ScanItemWarn, tokenSource.Token);
			reTask2.Start();
		}
        /// <summary>
        /// 上传菜品数据
        /// </summary>
        public static void StartBackUpload()
        {
			var reTask1 = new Task(ScanUpload, tokenSource.Token);
			reTask1.Start();
		}

		/// <summary>
		/// 扫描消息
		/// </summary>
		static void ScanPushMessage()
        {
			while (!tokenSource.Token.IsCancellationRequested)
			{
			try
			{
				// A cancellation seen here throws OperationCanceledException, which the catch
				// below logs as an error. The loop still sleeps once before the while condition
				// ends it.
				tokenSource.Token.ThrowIfCancellationRequested();
				WxSendMsgMgr.DoWork();
            }
            catch (Exception ex)
            {
                ClientLogger.Error($"消息推送失败！",ex);
             }
			finally
			{
				// Because the sleep is in finally, a failed pass is logged and retried after the
				// same 60 seconds as a successful one. The loop repeats until the worker is
				// cancelled.
				Thread.Sleep(1000 * 60);
			}
			}
		}

        /// <summary>
        /// 微信红包
        /// </summary>
        static void ScanRedPack()
        {
			while (!tokenSource.Token.IsCancellationRequested)
			{
			try
			{
				tokenSource.Token.ThrowIfCancellationRequested();
				// DoWorkEmp runs before DoWorkNormal on each pass. An exception from DoWorkEmp
				// skips DoWorkNormal until the next pass.
				WxRedPackMgr.DoWorkEmp();
			    WxRedPackMgr.DoWorkNormal();
            }
			catch (Exception ex)
			{
				ClientLogger.Error($"红包发放失败！", ex);
			}
			finally
			{
				Thread.Sleep(1000 * 60);
			}
			}
		}
        /// <summary>
        /// 微信红包
        /// </summary>
        static void ScanRedPackBranch()
        {
            try
            {
                tokenSource.Token.ThrowIfCancellationRequested();
                WxRedPackMgr.DoWorkNormal();
            }
            catch (Exception ex)
            {
                ClientLogger.Error($"红包发放失败！", ex);
            }
            finally
            {
                // This method repeats by calling itself after each sleep instead of looping.
                // Because the cancellation exception is caught and logged, cancelling the token
                // does not end the repetition.
                Thread.Sleep(1000 * 60);
                //递归
                ScanRedPackBranch();
            }
        }
        
        /// <summary>
        /// 扫描估清
        /// </summary>
        public static void ScanItemWarn()
        {
			while (!tokenSource.Token.IsCancellationRequested)
			{
			try
			{
				tokenSource.Token.ThrowIfCancellationRequested();
                APIUtil.Instance.UploadWran();
            }
			catch (Exception ex)
			{
                ClientLogger.Error($"估清数据上传失败！", ex);
			}
			finally
			{
                // The interval is in milliseconds: 30000 by default, or the ScanItemWarn app
                // setting, so "5000" sleeps 5 seconds. A non-numeric setting makes Convert.ToInt32
                // throw out of the finally block, which ends this loop.
                int time = 30000;
                string timeStr = ConfigurationManager.AppSettings["ScanItemWarn"]?.ToString();
                if (!string.IsNullOrEmpty(timeStr))
                {
                    time = Convert.ToInt32(timeStr);
                }
                Thread.Sleep(time);
			}
			}
		}
        /// <summary>
        ///  上传菜品数据
        /// </summary>
        public static void ScanUpload()
        {
            while (!tokenSource.Token.IsCancellationRequested)
            {
            try
            {
                tokenSource.Token.ThrowIfCancellationRequested();
                UpLoadDataMgr.Upload();
            }
            catch (Exception ex)
            {
                ClientLogger.Error($"菜品数据上传失败！", ex);
            }
            finally
            {
                // The interval is in minutes: 10 by default, or the ScanUpload setting, so "2"
                // sleeps two minutes.
                int interval = 10;
                var intervalStr = ConfigurationManager.AppSettings["ScanUpload"]?.ToString();
                if (!string.IsNullOrEmpty(intervalStr))
                {
                    interval = Convert.ToInt32(intervalStr);
                }
                Thread.Sleep(TimeSpan.FromMinutes(interval));
            }
            }
        }
        /// <summary>
        /// 扫优惠券发放
        /// </summary>
        public static void ScanTicket()
        {
            try
            {
                tokenSource.Token.ThrowIfCancellationRequested();
                var svc = ClientServiceContainer.Instance.GetService<IOrderClientService>();
                svc.SaleSendTicketProd();
            }
            catch (Exception ex)
            {
                ClientLogger.Error($"优惠券发放失败！", ex);
            }
            finally
            {
                // The interval is in seconds: 120 by default, or the ScanTicket setting. After the
                // sleep the method calls itself, so a cancelled token is logged and does not stop
                // it.
                int time = 120;
                string sleepTimeStr = ConfigurationManager.AppSettings["ScanTicket"]?.ToString();
                if (!string.IsNullOrEmpty(sleepTimeStr))
                {
                    time = Convert.ToInt32(sleepTimeStr);
                }
                Thread.Sleep(TimeSpan.FromSeconds(time));
                ScanTicket();
            }
        }
    }  
}
