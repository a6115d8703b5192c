/*
 * Static helpers used around the invoicing code, none keeping state between calls. HttpReq sends a
 * blocking POST with a UTF-8 JSON body and returns the body of the reply as a string. Four message
 * boxes share one title and display option. GED formats an exception together with its first inner
 * exception, and DownLoadFile copies a GET reply into a local file.
 */
using System.Windows.Forms;
using System;
using System.IO;
using System.Net;

namespace EvmeTor.Einvoice
{
    public class WebHelper
    {
        #region 发送HTTP请求 带超时
        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStr"></param>
        /// <returns></returns>
        public static string HttpReq(string url, string postStr)
        {
            // Takes its timeout from GParam.httpTimeOut, which the other overload treats as
            // seconds.
            return HttpReq(url, postStr, GParam.httpTimeOut);
        }
        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStr"></param>
        /// <param name="htimeout"></param>
        /// <returns></returns>
        public static string HttpReq(string url, string postStr, int htimeout)
        {
            // ContentLength below is the UTF-8 byte count, not the character count; a CJK
            // character usually takes three bytes.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postStr);
            HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url);
            // htimeout is in seconds: 30 becomes 30000 ms, both for getting the request stream and
            // response and for each stream read.
            request.Timeout = htimeout * 1000; //设置同意响应的超时时间
            request.ReadWriteTimeout = htimeout * 1000;//响应思俄达边长内容时候的超时时间 

            request.Method = "POST";
            // KeepAlive false closes the connection after each request, so every call opens a new
            // one.
            request.KeepAlive = false;
            request.ContentType = "application/json;charset=utf-8"; //URL参数编码(不能为"",如果为""浏览器就会提示错误)
            request.ContentLength = bytes.Length;
            using (System.IO.Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }
            // GetResponse throws a WebException for an error status code, so callers get an
            // exception instead of the error body.
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            {
                byte[] buffer1 = new byte[800]; //800
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    // Reads the whole reply into memory in 1024-byte chunks until Read returns 0;
                    // writing zero bytes on the last pass changes nothing.
                    int len = 1024;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] buffer = new byte[len];
                        int size;
                        do
                        {
                            size = stream.Read(buffer, 0, len);
                            ms.Write(buffer, 0, size);
                        } while (size > 0);
                        buffer1 = ms.ToArray();
                    }

                }
                // Decodes as UTF-8 whatever charset the server declares.
                return System.Text.Encoding.UTF8.GetString(buffer1);
            }
        }




        /// <summary>
        /// 避免消息窗口阻止连接
        /// </summary>
        /// <returns></returns>
        #region 消息框 显示在顶部
        public static DialogResult ShowYNtop(string msg)
        {
            // MessageBoxOptions.ServiceNotification shows the box on the active desktop with no
            // owner window; all four helpers use the same title and make the first button the
            // default.
            return MessageBox.Show(msg, "确定", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }

        public static DialogResult ShowOKCancel_top(string msg)
        {
            return MessageBox.Show(msg, "确定", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }

        public static DialogResult ShowYesNoCancel_top(string msg)
        {
            return MessageBox.Show(msg, "确定", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }

        public static DialogResult ShowOK_top(string msg)
        {
            return MessageBox.Show(msg, "确定", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }

        #endregion



        /// <summary>
        /// 返回异常信息的字符串形式
        /// 不区分是否是主线程还UI线程。严格说不是线程安全。只是一个临时的简单的方法
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <returns>异常类型，异常消息，异常堆栈跟踪和引发异常的源代码行</returns>
        public static string GED(Exception ex)
        {
            string strException = string.Empty;

            // Null gives an empty string. If formatting throws, the error is swallowed and the
            // text built so far is returned, which is empty when the first Format fails.
            if (ex == null) return strException;
            try
            {
                strException = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);

                if (ex.InnerException != null)
                {
                    // Only one level of inner exception is included; deeper inner exceptions are
                    // not walked.
                    strException += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }

            }
            catch
            {

            }
            return strException;
        }

        #endregion





        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="URL">下载地址</param>
        /// <param name="FileFullName">保存路径：绝路</param>
        public static void DownLoadFile(string URL, string FileFullName)
        {
            // Downloads with a GET and overwrites the target file through FileMode.Create, copying
            // the stream in 1024-byte chunks and flushing after each one.
            HttpWebRequest Myrq = (HttpWebRequest)System.Net.WebRequest.Create(URL);
            Myrq.Method = "GET";
            using (HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse())
            using (Stream st = myrp.GetResponseStream())
            using (Stream so = new FileStream(FileFullName, FileMode.Create, FileAccess.Write))
            {
            long totalBytes = myrp.ContentLength;
            long totalDownloadedByte = 0;
            byte[] by = new byte[1024];
            int osize = st.Read(by, 0, (int)by.Length);
            while (osize > 0)
            {
                totalDownloadedByte = osize + totalDownloadedByte;
                // DoEvents pumps the calling thread's message queue between chunks, so UI events,
                // re-entrant ones included, can run while the download is in progress.
                System.Windows.Forms.Application.DoEvents();
                so.Write(by, 0, osize);
                so.Flush();
                osize = st.Read(by, 0, (int)by.Length);
            }
            // Streams are closed here on success; the using blocks also close them on an exception.
            so.Close();
            st.Close();
            }
            System.Threading.Thread.Sleep(6);
        }




    }
}
