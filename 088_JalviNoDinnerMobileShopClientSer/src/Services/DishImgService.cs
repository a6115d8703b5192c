/*
 * Serves dish images from a folder on disk, either as an HTTP response that carries a file stream
 * or as a raw byte array. Both public methods share one static lock and wait up to 10 seconds for
 * it. They then resolve the image folder from GlobalSettings.PadDishImageDirectory, falling back
 * to a 菜品图片 folder under the application base directory when that setting is blank. Candidate file
 * names are built from the dish number and checked with IsInsideDirectory before use, so a number
 * that resolves outside the folder is treated as missing. If the lock cannot be taken in time,
 * each method falls through to its final failure result.
 */
using JalviNo.Dinner.MobileShop.ClientService.Util;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;

namespace JalviNo.Dinner.MobileShop.ClientService.Services
{
    public class DishImgService
    {
        /// <summary>
        /// Serializes all image lookups across both methods and all threads.
        /// </summary>
        private static readonly object _lockObj = new object();

        /// <summary>
        /// Tries dishNo.jpg, then .png, then .gif, and returns 200 with the first file that exists
        /// and a matching content type. It returns 404 when the folder or all three files are
        /// missing, and 500 on an exception or a lock timeout.
        /// </summary>
        public static HttpResponseMessage GetDishImageByNo(string uuid, string dishNo)
        {
            bool bGetLocked = false;
            try
            {
                // bGetLocked becomes true only if the lock is actually acquired within 10000 ms,
                // and the finally block releases the lock only in that case; the lock message
                // below is logged either way.
                Monitor.TryEnter(_lockObj, 10000, ref bGetLocked);
                ClientLogger.Info("【#0】平板图片下载---加锁");
                if (bGetLocked)
                {
                    HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);

                    string dishImgDir = GlobalSettings.PadDishImageDirectory;

                    // 没有设置目录
                    if (string.IsNullOrWhiteSpace(dishImgDir))
                    {
                        ClientLogger.Info("【#1】平板图片下载：服务端未设置平板图片路径");
                        // 1. 默认从exe路径，菜品图片中，获得图片
                        dishImgDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "菜品图片");


                        ClientLogger.Info(string.Format("【#2】平板图片下载, 默认路径：{0}", dishImgDir));
                    }

                    ClientLogger.Info(string.Format("【#3】平板图片下载图片路径：{0}", dishImgDir));

                    // 文件夹不存在
                    if (!Directory.Exists(dishImgDir))
                    {
                        ClientLogger.Info("【#4】平板图片下载图片目录不存在");
                        result.StatusCode = HttpStatusCode.NotFound;
                        result.Content = new StringContent("找不到图片下载目录", Encoding.UTF8, "application/json");
                        return result;
                    }

                    // 检查是否有对应图片
                    string dishImgPath = Path.Combine(dishImgDir, string.Format("{0}.jpg", dishNo));
                    ClientLogger.Info(string.Format("【#5】平板图片下载图片路径：{0}", dishImgPath));
                    // 文件不存在
                    if (!IsInsideDirectory(dishImgDir, dishImgPath) || !File.Exists(dishImgPath))
                    {
                        dishImgPath = Path.Combine(dishImgDir, string.Format("{0}.png", dishNo));
                        if (!IsInsideDirectory(dishImgDir, dishImgPath) || !File.Exists(dishImgPath))
                        {
                            dishImgPath = Path.Combine(dishImgDir, string.Format("{0}.gif", dishNo));
                            if (!IsInsideDirectory(dishImgDir, dishImgPath) || !File.Exists(dishImgPath))
                            {
                                ClientLogger.Info("【#6】对应品项图片不存在");
                                result.StatusCode = HttpStatusCode.NotFound;
                                result.Content = new StringContent("找不到品项图片", Encoding.UTF8, "application/json");
                                return result;
                            }
                        }
                    }

                    // 文件存在，返回流数据
                    FileStream fileStream = new FileStream(dishImgPath, FileMode.Open, System.IO.FileAccess.Read);
                    result.StatusCode = HttpStatusCode.OK;
                    result.Content = new StreamContent(fileStream);
                    // The extension checks are ordinal and case-sensitive, matching the lowercase
                    // names built above; any other name is labelled image/jpeg.
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue(dishImgPath.EndsWith(".png", StringComparison.Ordinal) ? "image/png" : dishImgPath.EndsWith(".gif", StringComparison.Ordinal) ? "image/gif" : "image/jpeg");
                    return result;
                }
            }
            catch (Exception e)
            {
                ClientLogger.Info(string.Format("【#8】图片下载时发生异常：{0}", e.Message));
                return new HttpResponseMessage(HttpStatusCode.InternalServerError)
                {
                    Content = new StringContent(e.Message, Encoding.UTF8, "application/json")
                };
            }
            finally
            {
                if (bGetLocked) Monitor.Exit(_lockObj);
                ClientLogger.Info("【#100】平板图片下载---解锁");
            }
            // Reached only when the lock was not acquired within the timeout, since every path
            // inside the locked block returns.
            ClientLogger.Info("【#999】平板图片下载---需详查");
            return new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                Content = new StringContent("获取图片失败", Encoding.UTF8, "application/json")
            };
        }

        /// <summary>
        /// 通过菜品编号获取菜品图片byte[]数据
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        public static byte[] GetDishImageBytesArrByNo(string uuid, string dishNo)
        {
            // Unlike GetDishImageByNo, only dishNo.png is looked up, and every failure (missing
            // folder or file, exception, lock timeout) yields null rather than an error response.
            bool bGetLocked = false;
            try
            {
                Monitor.TryEnter(_lockObj, 10000, ref bGetLocked);
                ClientLogger.Info("【#0】平板图片下载---加锁");
                if (bGetLocked)
                {

                    string dishImgDir = GlobalSettings.PadDishImageDirectory;

                    // 没有设置目录
                    if (string.IsNullOrWhiteSpace(dishImgDir))
                    {
                        ClientLogger.Info("【#1】平板图片下载：服务端未设置平板图片路径");
                        // 1. 默认从exe路径，菜品图片中，获得图片
                        dishImgDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "菜品图片");


                        ClientLogger.Info(string.Format("【#2】平板图片下载, 默认路径：{0}", dishImgDir));
                    }

                    ClientLogger.Info(string.Format("【#3】平板图片下载图片路径：{0}", dishImgDir));

                    // 文件夹不存在
                    if (!Directory.Exists(dishImgDir))
                    {
                        ClientLogger.Info("【#4】平板图片下载图片目录不存在");
                        return null;
                    }

                    // 检查是否有对应图片
                    string dishImgPath = Path.Combine(dishImgDir, string.Format("{0}.png", dishNo));
                    ClientLogger.Info(string.Format("【#5】平板图片下载图片路径：{0}", dishImgPath));
                    // 文件不存在
                    if (!IsInsideDirectory(dishImgDir, dishImgPath) || !File.Exists(dishImgPath))
                    {
                        ClientLogger.Info("【#6】对应品项图片不存在");
                        return null;
                    }

                    // 文件存在，返回流数据
                    using (FileStream fileStream = new FileStream(dishImgPath, FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The whole file is loaded into one array sized from the stream length,
                        // and the using block closes the file before the bytes are returned.
                        byte[] bys = new byte[(int)fileStream.Length];
                        fileStream.Read(bys, 0, bys.Length);
                        return bys;
                    }
                }
            }
            catch (Exception e)
            {
                ClientLogger.Info(string.Format("【#8】图片下载时发生异常：{0}", e.Message));
                return null;
            }
            finally
            {
                if (bGetLocked) Monitor.Exit(_lockObj);
                ClientLogger.Info("【#100】平板图片下载---解锁");
            }
            // Reached only when the 10-second wait for the lock fails.
            ClientLogger.Info("【#999】平板图片下载---需详查");
            return null;
        }

        /// <summary>
        /// Normalizes dir to a full path ending in exactly one separator before the prefix test, so
        /// C:\img\ does not accept C:\img2\a.jpg; the comparison ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string dir, string path)
        {
            string baseFull = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

    }
}
