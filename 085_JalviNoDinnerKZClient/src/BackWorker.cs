/*
 * Runs five independent background polling loops for the client: order notices, daily totals, an
 * optional upload callback, dish-warning notices and daily sales data. StartBackWork reads each
 * interval in seconds from app settings once. It then starts one task per loop and records in
 * ClientContext whether startup succeeded. Each loop method does one round of work and logs any
 * exception instead of letting it escape. It then sleeps for its interval and starts a fresh task
 * running itself, so rounds of one loop never overlap and the interval counts from the end of the
 * previous round.
 */
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService;
using JalviNo.Dinner.WCT3.KZClientService.Notice;
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;

namespace JalviNo.Dinner.KZClient
{
    public class BackWorker
    {
        #region 定义变量
        /// <summary>
        /// Assigned once in StartBackWork and passed to every task the loops create; each round
        /// checks it before doing any work.
        /// </summary>
        private static CancellationToken token;

        //每个方法执行的时间间隔，因为订单消息比较及时，所以等待时间可以缩短一些
        private static int noticeWaitSecond = 300;

        //每个方法执行的时间间隔，事先是5分钟上传一次数据
        private static int uploadData = 300;

        //估清间隔时间
        private static int dishWarnWaitSecond = 300;

        //销售数据间隔时间
        private static int toDaySaleDataWaitSecond = 300;

        #endregion

        #region 启动线程
        public static void StartBackWork()
        {
            try
            {
                
                token = new CancellationToken();
                //获取订单以及状态变化推送的时间间隔（StartBackWork方法只被执行一次）

                //客至订单消息推送间隔时间
                string strNoticeWaitSecond = ConfigurationManager.AppSettings["NoticeWaitSecond"];

                //上传统计数据间隔时间
                string strUploadDataWaitSecond = ConfigurationManager.AppSettings["UploadDataWaitSecond"];

                //客至推送菜品估清数据间隔时间
                string strDishWarnWaitSecond = ConfigurationManager.AppSettings["DishWarnWaitSecond"];

                //销售数据推送间隔时间
                string strToDaySaleDataWaitSecond = ConfigurationManager.AppSettings["ToDaySaleDataWaitSecond"];
                
                // A missing or empty setting keeps the 300-second default. A non-numeric value
                // makes Convert.ToInt32 throw, and that happens before any task is started, so no
                // loop runs and IsCreateWorkJob is set to false. For example "60" gives 60
                // seconds, later slept as 60000 ms.
                if (!string.IsNullOrEmpty(strNoticeWaitSecond))
                {
                    noticeWaitSecond = Convert.ToInt32(strNoticeWaitSecond);
                }

                //上传统计数据间隔时间
                if (!string.IsNullOrEmpty(strUploadDataWaitSecond))
                {
                    uploadData = Convert.ToInt32(strUploadDataWaitSecond);
                }

                //推送菜品估清数据间隔时间
                if (!string.IsNullOrEmpty(strDishWarnWaitSecond))
                {
                    dishWarnWaitSecond = Convert.ToInt32(strDishWarnWaitSecond);
                }

                //推送销售数据间隔时间
                if (!string.IsNullOrEmpty(strToDaySaleDataWaitSecond))
                {
                    toDaySaleDataWaitSecond = Convert.ToInt32(strToDaySaleDataWaitSecond);
                }

                //推送客至订单消息，逐轮不断执行
                Task tPushOrderNotice = new Task(PushOrderNotice, token);//创建任务，第二个参数可将CancellationToken令牌传递给任务
                // Each loop is started once here; every later round is started by the loop method
                // itself.
                tPushOrderNotice.Start();

                // The daily-totals loop has no configurable interval: it runs right away, then
                // again after each 24-hour sleep counted from when the previous round ended, not
                // at a fixed time of day.
                Task daysSumTotal = new Task(GetDaysSumTotal, token);//创建任务，第二个参数可将CancellationToken令牌传递给任务
                daysSumTotal.Start();

                //上传统计数据
                Task tUploadData = new Task(UploadData, token);//创建任务，第二个参数可将CancellationToken令牌传递给任务
                tUploadData.Start();

                //上传菜品估清数据
                Task tPushDishWarn = new Task(PushDishWarnNotice, token);//创建任务，第二个参数可将CancellationToken令牌传递给任务
                tPushDishWarn.Start();

                //上传销售数据
                Task tDaySaleData = new Task(PushToDaySaleDataNotice, token);//创建任务，第二个参数可将CancellationToken令牌传递给任务
                tDaySaleData.Start();
            }
            catch
            {
                ClientContext.Current.IsCreateWorkJob = false;
                return;
            }

            // Reached only when every setting parsed and all five tasks were started.
            ClientContext.Current.IsCreateWorkJob = true;
        }

        /// <summary>
        /// 客至订单推送
        /// </summary>
        public static void PushOrderNotice()
        {
            //判断线程是否取消
            token.ThrowIfCancellationRequested();
            // The finally block runs whether or not WorkOnce throws. It blocks this task's thread
            // for noticeWaitSecond seconds (the default 300 gives 300000 ms, five minutes), then
            // starts a new task running this method, which is how the loop repeats.
            try
            {
                OrderNotice.WorkOnce();
            }
            catch (Exception ex)
            {
                ClientLogger.Error("推送客至订单状态消息失败！", ex);
            }
            finally
            {
                //线程暂停秒
                Thread.Sleep((noticeWaitSecond * 1000));

                //启动下一轮任务
                new Task(PushOrderNotice, token).Start();
            }
        }

        /// <summary>
        /// 营业数据日结
        /// </summary>
        public static void GetDaysSumTotal()
        {
            //判断线程是否取消
            token.ThrowIfCancellationRequested();
            try
            {
                DaySumNotice.WorkOnce();
            }
            catch (Exception ex)
            {
                ClientLogger.Error("推送日结数据失败！", ex);
            }
            finally
            {
                //线程暂停一天
                Thread.Sleep(TimeSpan.FromDays(1));

                //启动下一轮任务
                new Task(GetDaysSumTotal, token).Start();
            }
        }

        /// <summary>
        /// 定时上传数据(状态数据)
        /// </summary>
        public static void UploadData()
        {
            //判断线程是否取消
            token.ThrowIfCancellationRequested();
            try
            {
                // UploadAction is read on every round, so a callback assigned after startup is
                // used from the next round on; while it is null a round does nothing but still
                // sleeps and reschedules.
                if (UploadAction != null)
                {
                    UploadAction.Invoke();
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("食通天8定时上传数据失败！！", ex);
            }
            finally
            {
                //线程暂停秒
                Thread.Sleep(uploadData * 1000);

                //启动下一轮任务
                new Task(UploadData, token).Start();
            }
        }

        /// <summary>
        /// Callback run by each UploadData round; this class never assigns it, so it must be set
        /// from outside for anything to be uploaded.
        /// </summary>
        public static Action UploadAction = null;

        /// <summary>
        /// 定时上传估清数据
        /// </summary>
        public static void PushDishWarnNotice()
        {
            // Same round pattern as the other loops, paced by dishWarnWaitSecond from the
            // DishWarnWaitSecond setting.
            token.ThrowIfCancellationRequested();
            try
            {
                DishWarnNotice.WorkOnce();
            }
            catch (Exception ex)
            {
                ClientLogger.Error("估清定时上传数据失败！！", ex);
            }
            finally
            {
                //线程暂停秒
                Thread.Sleep(dishWarnWaitSecond * 1000);

                //启动下一轮任务
                new Task(PushDishWarnNotice, token).Start();
            }
        }

        /// <summary>
        /// 销售数据推送
        /// </summary>
        public static void PushToDaySaleDataNotice()
        {
            // Same round pattern again, paced by toDaySaleDataWaitSecond from the
            // ToDaySaleDataWaitSecond setting.
            token.ThrowIfCancellationRequested();
            try
            {
                DaySalesStatisticsNotice.WorkOnce();
            }
            catch (Exception ex)
            {
                ClientLogger.Error("销售数据定时上传数据失败！！", ex);
            }
            finally
            {
                //线程暂停秒
                Thread.Sleep(toDaySaleDataWaitSecond * 1000);

                //启动下一轮任务
                new Task(PushToDaySaleDataNotice, token).Start();
            }
        }

        #endregion
    }
}
