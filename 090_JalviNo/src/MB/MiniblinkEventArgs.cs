/*
 * Defines the argument objects that carry data from miniblink native callbacks to .NET event
 * handlers. Most derive from MiniblinkEventArgs, which holds the webview handle, and keep the raw
 * pointers they are given. Their string properties decode those pointers on each read: either
 * MBApi.wkeGetStringW fetches a wkeString's text and MB_Common.UnicodePtrToStr decodes it, or
 * MB_Common.UTF8PtrToStr reads a UTF-8 pointer directly. Settable members such as Result, Cancel,
 * SaveFilePath, NewWebViewHandle and ResultString hold the handler's answer. Two classes copy a
 * native struct once in their constructor, and WindowProcEventArgs wraps a plain Windows message.
 */
using System;
using System.Runtime.InteropServices;

namespace MB
{
    /// <summary>
    /// Miniblink事件参数基类
    /// </summary>
    public class MiniblinkEventArgs:EventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        public MiniblinkEventArgs(IntPtr webView)
        {
            // Every derived class passes its webView through here, and Handle cannot change after
            // construction.
            this.Handle = webView;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 获取事件关联的WebView控件句柄
        /// </summary>
        public IntPtr Handle { get; private set; }
        #endregion
    }
    /// <summary>
    /// 鼠标悬停事件参数基类
    /// </summary>
    public class MouseOverUrlChangedEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">鼠标指向的链接Url</param>
        public MouseOverUrlChangedEventArgs(IntPtr webView, IntPtr url ) 
            : base(webView)
        {
            // Only the pointer is stored. The URL text is produced anew each time URL is read.
            m_url = url;
        }

       
        #endregion

        #region 属性
      
        /// <summary>
        /// 获取鼠标指向的链接Url
        /// </summary>
        public string URL
        {
            get
            {
                // Each read repeats the native wkeGetStringW call on the stored handle and builds
                // a new string from the result.
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_url ) );
            }
            
        }
        #endregion

        #region 字段
        private IntPtr m_url;
        #endregion
    }
    /// <summary>
    /// 页面标题改变事件参数基类
    /// </summary>
    public class TitleChangeEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="title">页面标题</param>
        public TitleChangeEventArgs(IntPtr webView, IntPtr title)
            : base(webView)
        {
            m_title = title;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取页面标题
        /// </summary>
        public string Title
        {
            get
            {
                // The title is decoded in the same way as URL above, on every read.
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_title ) );
            }

        }
        #endregion

        #region 字段
        private IntPtr m_title;
        #endregion
    }
    /// <summary>
    /// URL改变事件参数基类
    /// </summary>
    public class UrlChangeEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">URL</param>
        /// <param name="webFrame">主框架句柄</param>
        public UrlChangeEventArgs(IntPtr webView, IntPtr url, IntPtr webFrame)
            : base(webView)
        {
            m_url = url;
            // WebFrame keeps the frame pointer as received and, unlike URL, is never decoded.
            this.WebFrame = webFrame;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 主框架句柄
        /// </summary>
        public IntPtr WebFrame{ get; private set; }

        /// <summary>
        /// 获取URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_url ) );
            }

        }
        #endregion

        #region 字段
        private IntPtr m_url;
        #endregion
    }
    /// <summary>
    /// 警告框事件参数基类
    /// </summary>
    public class AlertBoxEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="msg">弹出的文本</param>
        public AlertBoxEventArgs(IntPtr webView, IntPtr msg)
            : base(webView)
        {
            // The alert text is not copied here; Msg decodes it on demand.
            m_msg = msg;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 消息框弹出的文本
        /// </summary>
        public string Msg
        {
            get
            {
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_msg ) );
            }

        }

        #endregion

        #region 字段
        /// <summary>
        /// 弹出文本句柄
        /// </summary>
        private IntPtr m_msg;
        #endregion
    }
    /// <summary>
    /// 确认框事件参数基类
    /// </summary>
    public class ConfirmBoxEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="msg">确认框弹出的文本</param>
        public ConfirmBoxEventArgs(IntPtr webView, IntPtr msg)
            : base(webView)
        {
            // Result starts as false, so a handler that never sets it leaves the confirm answer as
            // false.
            m_msg = msg;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 确认框弹出的文本
        /// </summary>
        public string Msg
        {
            get
            {
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_msg ) );
            }

        }
        /// <summary>
        /// 点击确认框返回的值 true为点击确定按钮
        /// </summary>
        public bool Result { get; set; }
        #endregion

        #region 字段
        private IntPtr m_msg;
        #endregion
    }
    /// <summary>
    /// 提示框事件参数基类
    /// </summary>
    public class PromptBoxEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="msg">提示语</param>
        /// <param name="defaultResult">默认值</param>
        /// <param name="result">返回提示框中输入的值</param>
        public PromptBoxEventArgs(IntPtr webView, IntPtr msg, IntPtr defaultResult, IntPtr result)
            : base(webView)
        {
            // All three pointers stay raw. msg and defaultResult are only read, and result is only
            // written, through ResultString.
            m_msg = msg;
            m_defaultStr = defaultResult;
            m_resultStr = result;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 提示框时点击确定返回true，否则返回false
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 提示框中的提示语
        /// </summary>
        public string Msg
        {
            get
            {
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_msg ) );
            }

        }
        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultResultString
        {
            get
            {
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_defaultStr ) );
            }
        }
        /// <summary>
        /// 传入提示框中值
        /// </summary>
        public string ResultString
        {
            set
            {
                // This copies the text into the native result string with its length in UTF-16
                // code units, so "abc" passes 3. A null value throws NullReferenceException at
                // value.Length. There is no getter, so the written text cannot be read back
                // through this object.
                MBApi.wkeSetStringW( m_resultStr, value, value.Length );
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// 提示语句柄
        /// </summary>
        private IntPtr m_msg;
        /// <summary>
        /// 默认值句柄
        /// </summary>
        private IntPtr m_defaultStr;
        /// <summary>
        /// 返回值句柄
        /// </summary>
        private IntPtr m_resultStr;
        #endregion
    }
    /// <summary>
    /// 创建新页面事件参数基类
    /// </summary>
    public class CreateViewEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="navigationType">页面跳转类型</param>
        /// <param name="url">将要跳转的URL</param>
        /// <param name="windowFeatures">新窗口样式</param>
        public CreateViewEventArgs(IntPtr webView, wkeNavigationType  navigationType, IntPtr url, IntPtr windowFeatures)
            : base(webView)
        {
            this.NavigationType = navigationType;
            m_url = url;
            m_windowFeatures = windowFeatures;
            // NewWebViewHandle starts as the view that raised the event. A handler that supplies
            // no new view leaves that originating handle in place.
            this.NewWebViewHandle = webView;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 页面跳转类型
        /// </summary>
        public wkeNavigationType NavigationType { get; private set; }
        /// <summary>
        /// 新WebView的句柄，打开多窗口为开发人员任意构造一个窗口，返回给MiniBlink
        /// </summary>
        public IntPtr NewWebViewHandle { get; set; }

        /// <summary>
        /// 将要跳转的URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UnicodePtrToStr( MBApi.wkeGetStringW( m_url ) );
            }

        }
        /// <summary>
        /// 新窗口样式 参考wkeWindowFeatures
        /// </summary>
        public wkeWindowFeatures WindowFeatures
        {
            get
            {
                // The structure is converted from the stored pointer through
                // MB_Common.UTF8PtrToStruct on every read, not once in the constructor.
                return (wkeWindowFeatures)MB_Common.UTF8PtrToStruct(m_windowFeatures, typeof(wkeWindowFeatures));
            }

        }
        #endregion

        #region 字段
        private IntPtr m_url;
        private IntPtr m_windowFeatures;
        #endregion
    }
    /// <summary>
    /// 文档加载完成事件参数基类
    /// </summary>
    public class DocumentReadyEventArgs : MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="frame">主框架句柄</param>
        public DocumentReadyEventArgs(IntPtr webView,IntPtr frame)
            : base(webView)
        {
            this.Frame = frame;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 主框架句柄
        /// </summary>
        public IntPtr Frame { get; private set; }

        #endregion


    }
    /// <summary>
    /// Holds the arguments of a download callback. It keeps the URL, MIME, disposition and
    /// data-bind pointers for UTF-8 decoding on read, and stores the handler's choices in
    /// SaveFilePath, Cancel and ContentLength. It also exposes Progress and Finish events that are
    /// raised through OnProgress and OnFinish on this same object.
    /// </summary>
    public class DownloadEventArgs2:MiniblinkEventArgs
    {
        private IntPtr m_url;
        private IntPtr m_mime;
        private IntPtr m_disposition;
        private IntPtr m_dataBind;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="param">外部参数，对应wkeSetDownloadCallback最后一个参数</param>
        /// <param name="expectedContentLength">资源大小，-1为未知</param>
        /// <param name="url">URL</param>
        /// <param name="mime">资源MIME</param>
        /// <param name="disposition">下载相关的信息</param>
        /// <param name="job">和OnLoadUrlEnd中的Job相同，用来判断这个资源是通过哪个路径加载来的</param>
        /// <param name="dataBind">如果是通过CreateWebByData方式加载的资源，这个返回databind对象，否则为NULL</param>
        public DownloadEventArgs2(IntPtr webView, IntPtr param, 
            uint expectedContentLength, IntPtr url, IntPtr mime, IntPtr disposition, 
            IntPtr job, IntPtr dataBind)
            : base(webView)
        {
            this.m_url = url;
            this.m_mime = mime;
            this.m_disposition = disposition;
            this.m_dataBind = dataBind;
            // ContentLength starts as the callback's expected length and stays writable by
            // handlers.
            this.ContentLength = expectedContentLength;
            // Job is kept so a handler can match this download to the same job seen in the
            // load-end arguments.
            this.Job = job;
        }

        /// <summary>
        /// 可自行指定下载资源的存储路径
        /// </summary>
        public string SaveFilePath { get; set; }

        /// <summary>
        /// 返回True时停止此资源加载，返回False时让miniblink自动处理此资源的加载
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// 资源大小 改大或改小为请求的Content-Length
        /// </summary>
        public long ContentLength { get; set; }
        /// <summary>
        /// 下载的Job
        /// </summary>
        public IntPtr Job { get; private set; }
        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                // This decodes straight from a UTF-8 pointer with no wkeGetStringW step, unlike
                // the URL properties of the page-event classes above.
                return MB_Common.UTF8PtrToStr(this.m_url);

            }

        }
        /// <summary>
        /// 资源MIME
        /// </summary>
        public string Mime
        {
            get
            {
                return MB_Common.UTF8PtrToStr(this.m_mime);

            }

        }
        /// <summary>
        /// 资源setContentDisposition 部分URL 会通过setContentDisposition重定向到一个真实URL
        /// </summary>
        public string Disposition
        {
            get
            {
                return MB_Common.UTF8PtrToStr(this.m_disposition);

            }

        }
        /// <summary>
        /// 资源通过CreateWebByData数据绑定的对象
        /// </summary>
        public string DataBind
        {
            get
            {
                return MB_Common.UTF8PtrToStr(this.m_dataBind);

            }

        }



        #region //下载中事件
        /// <summary>
        /// 下载中事件
        /// </summary>
        public event EventHandler<DownloadProgressEventArgs> Progress;
        /// <summary>
        /// 触发下载中事件
        /// </summary>
        /// <param name="e">事件参数</param>
        public void OnProgress(DownloadProgressEventArgs e)
        {
            // Progress is raised only when a handler is subscribed. The sender is this
            // download-arguments object, not the webview.
            if(Progress != null)
            {
                Progress(this, e);
            }
        }
        #endregion
        #region //下载完成事件
        /// <summary>
        /// 下载完成事件
        /// </summary>
        public event EventHandler<DownloadFinishEventArgs> Finish;
        /// <summary>
        /// 触发下载完成事件
        /// </summary>
        /// <param name="e">事件参数</param>
        public void OnFinish(DownloadFinishEventArgs e)
        {
            // Finish follows the same rule: it is raised only with subscribers, and this object is
            // the sender.
            if(Finish != null)
            {
                Finish(this, e);
            }
        }
        #endregion
    }
    /// <summary>
    /// 下载完成事件
    /// </summary>
    public class DownloadFinishEventArgs : EventArgs
    {
        /// <summary>
        /// 异常
        /// </summary>
        public Exception Error { get; set; }
        /// <summary>
        /// 是否下载完成
        /// </summary>
        public bool IsCompleted { get; set; }
    }

    #region //请求开始事件参数
    /// <summary>
    /// 视图加载URL开始事件参数
    /// </summary>
    public class LoadUrlBeginEventArgs : MiniblinkEventArgs
    {
        private IntPtr m_url;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">URL</param>
        /// <param name="job">加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程</param>
        public LoadUrlBeginEventArgs(IntPtr webView, IntPtr url, IntPtr job)
            : base(webView)
        {
            m_url = url;
            // Job is stored unchanged; per its own comment, the callback arrives on a miniblink
            // worker thread.
            Job = job;
        }
        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UTF8PtrToStr(m_url);

            }

        }
        /// <summary>
        /// 加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程
        /// </summary>
        public IntPtr Job { get; private set; }

        /// <summary>
        /// 如果要停止加载此资源，这个参数设置为True
        /// </summary>
        public bool Cancel { get; set; }
    }
    #endregion
    #region //加载URL结束事件参数
    /// <summary>
    /// 视图加载URL结束事件参数
    /// </summary>
    public class LoadUrlEndEventArgs : MiniblinkEventArgs
    {
        private IntPtr m_url;
        private IntPtr m_buf;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">URL</param>
        /// <param name="job">加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程</param>
        /// <param name="buf">数据开始位置</param>
        /// <param name="len">数据长度</param>
        public LoadUrlEndEventArgs(IntPtr webView, IntPtr url, IntPtr job, IntPtr buf, int len)
            : base(webView)
        {
            m_url = url;
            Job = job;
            m_buf = buf;
            // Len is the byte count from the callback and stays fixed even after Data is replaced.
            Len = len;
        }
        /// <summary>
        /// 加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程
        /// </summary>
        public IntPtr Job { get; private set; }
        /// <summary>
        /// 数据长度
        /// </summary>
        public int Len { get; private set; }

        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UTF8PtrToStr(m_url);
            }
        }
        /// <summary>
        /// 数据结构
        /// </summary>
        public byte[] Data
        {
            get
            {
                // Each read converts the current buffer pointer through MB_Common.StructToBytes,
                // so it returns a fresh array every time.
                return MB_Common.StructToBytes(m_buf);
            }
            set
            {
                //可自行修改网页加载过来的数据
                m_buf = MB_Common.ByteToUtf8Ptr(value);
            }
        }
    }
    #endregion
    #region //加载URL失败事件参数
    /// <summary>
    /// 视图加载URL失败事件参数
    /// </summary>
    public class LoadUrlFailEventArgs : MiniblinkEventArgs
    {
        private IntPtr m_url;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">URL</param>
        /// <param name="job">加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程</param>
        public LoadUrlFailEventArgs(IntPtr webView, IntPtr url, IntPtr job)
            : base(webView)
        {
            m_url = url;
            Job = job;
        }
        /// <summary>
        /// 加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程
        /// </summary>
        public IntPtr Job { get; private set; }
        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UTF8PtrToStr(m_url);

            }
        }
    }
    #endregion
    /// <summary>
    /// Holds the arguments of the script-context release callback. The frame, context and world id
    /// are stored as received and never decoded.
    /// </summary>
    public class WillReleaseScriptContextEventArgs : MiniblinkEventArgs
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="frame">JSapi所在的frame</param>
        /// <param name="context">脚本上下文</param>
        public WillReleaseScriptContextEventArgs(IntPtr webView, IntPtr frame, IntPtr context, int worldId)
            : base(webView)
        {
            this.Frame = frame;
            this.Context = context;
            this.WorldId = worldId;
        }

        /// <summary>
        /// JSapi所在的frame
        /// </summary>
        public IntPtr Frame { get; private set; }

        /// <summary>
        /// 脚本上下文
        /// </summary>
        public IntPtr Context { get; private set; }

        /// <summary>
        /// WorldId == 536870913时，为业务相关js的world。 WorldId == 0或者WorldId == 1时，为页面内置js相关的world
        /// </summary>
        public int WorldId { get; private set; }
    }

    #region //请求响应事件参数
    /// <summary>
    /// 请求响应事件参数
    /// </summary>
    public class NetResponseEventArgs : MiniblinkEventArgs
    {
        private IntPtr m_url;
        #region //构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">URL</param>
        /// <param name="job">加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程</param>
        public NetResponseEventArgs(IntPtr webView, IntPtr url, IntPtr job)
            : base(webView)
        {
            m_url = url;
            // This mirrors the load-begin arguments: the URL is decoded from UTF-8 on read, and
            // Cancel starts as false.
            Job = job;
        }
        #endregion
        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UTF8PtrToStr(m_url);

            }
        }
        /// <summary>
        /// 加载资源的ID，传递时需要注意，是MiniBlink工作线程回调过来，非UI线程
        /// </summary>
        public IntPtr Job { get; private set; }
        /// <summary>
        /// 如果要停止加载此资源，这个参数设置为True
        /// </summary>
        public bool Cancel { get; set; }
    }
    #endregion
    /// <summary>
    /// 多媒体请求资源事件参数基类
    /// </summary>
    public class WillMediaLoadEventArgs:MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="url">URL</param>
        /// <param name="info">多媒体信息</param>
        public WillMediaLoadEventArgs(IntPtr webView, IntPtr url, IntPtr info )
            : base(webView)
        {
            m_url = url;
            // Marshal.PtrToStructure builds a managed wkeMediaLoadInfo from the native data once,
            // here. Info therefore reflects the data at event time, while URL is decoded from its
            // pointer on each read.
            m_info =(wkeMediaLoadInfo) System.Runtime.InteropServices.Marshal.PtrToStructure( info, typeof( wkeMediaLoadInfo ) );
        }


        #endregion

        #region 属性
        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                return MB_Common.UTF8PtrToStr( m_url );
            }

        }
        /// <summary>
        /// 多媒体信息
        /// </summary>
        public wkeMediaLoadInfo Info
        {
            get { return m_info; }

        }
        #endregion

        #region 字段
        private IntPtr m_url;
        private wkeMediaLoadInfo m_info;
        #endregion
    }
    /// <summary>
    /// 其他加载事件参数第二版
    /// </summary>
    public  class OtherLoadEventArgs:MiniblinkEventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webView">事件关联的WebView控件句柄</param>
        /// <param name="type">回调类型</param>
        /// <param name="info">包含了多种事件需要的数据，根据回调类型来取相应的数据</param>
        public OtherLoadEventArgs(IntPtr webView, wkeOtherLoadType type, IntPtr info)
            : base(webView)
        {
            this.LoadType = type;
            // The callback info is copied once here. Size, Frame and the will-send-request pointer
            // all come from this copy, not from live native memory.
            m_info = (wkeTempCallbackInfo)Marshal.PtrToStructure( info, typeof( wkeTempCallbackInfo ) );
        }

        #endregion

        #region 属性
        /// <summary>
        /// 回调类型
        /// </summary>
        public wkeOtherLoadType LoadType { get; private set; }
        /// <summary>
        /// 保留
        /// </summary>
        public int Size
        {
            get { return m_info.size; }

        }
        /// <summary>
        /// Frame
        /// </summary>
        public IntPtr Frame
        {
            get { return m_info.frame; }

        }
        /// <summary>
        /// 触发重定向事件的情况
        /// </summary>
        public wkeWillSendRequestInfo WillSendRequestInfo
        {
            get
            {
                wkeWillSendRequestInfo info = new wkeWillSendRequestInfo();
                // A zero pointer yields a freshly constructed wkeWillSendRequestInfo with default
                // field values. Otherwise the fields are read by fixed byte offsets.
                if ( m_info.willSendRequestInfo != IntPtr.Zero )
                {
                    // Every field, pointers included, is spaced 4 bytes apart, which matches a
                    // layout where IntPtr is 4 bytes, as in a 32-bit process. The offsets are
                    // isHolded 0, url 4, newUrl 8, resourceType 12, httpResponseCode 16, method
                    // 20, referrer 24 and headers 28. Any nonzero int at offset 0 counts as true.
                    info.isHolded = Marshal.ReadInt32( m_info.willSendRequestInfo ) != 0;


                    IntPtr url = Marshal.ReadIntPtr( m_info.willSendRequestInfo, 4 );
                    // Each string field is a wkeString handle: wkeGetStringW fetches its text
                    // pointer, and MB_Common.UTF8PtrToStr decodes that pointer.
                    info.url = MB_Common.UTF8PtrToStr( MBApi.wkeGetStringW( url ) );

                    url = Marshal.ReadIntPtr( m_info.willSendRequestInfo, 8 );
                    info.newUrl = MB_Common.UTF8PtrToStr( MBApi.wkeGetStringW( url ) );

                    // Casting an int to wkeResourceType does not check the value, so a number with
                    // no named member is kept as it is.
                    info.resourceType = (wkeResourceType)Marshal.ReadInt32( m_info.willSendRequestInfo, 12 );

                    info.httpResponseCode = Marshal.ReadInt32( m_info.willSendRequestInfo, 16 );


                    url = Marshal.ReadIntPtr( m_info.willSendRequestInfo, 20 );
                    info.method = MB_Common.UTF8PtrToStr( MBApi.wkeGetStringW( url ) );

                    url = Marshal.ReadIntPtr( m_info.willSendRequestInfo, 24 );
                    info.referrer = MB_Common.UTF8PtrToStr( MBApi.wkeGetStringW( url ) );

                    // headers stays a raw pointer and is not decoded.
                    info.headers = Marshal.ReadIntPtr( m_info.willSendRequestInfo, 28 );
                }
                // A new value is built on every read, so nothing set on the returned info reaches
                // native memory. WillSendRequestInfoPtr exposes the native address itself.
                return info;

            }

        }
        /// <summary>
        /// 触发重定向事件的情况指针
        /// </summary>
        public IntPtr WillSendRequestInfoPtr
        {
            get { return m_info.willSendRequestInfo; }
          
        }
        #endregion

        #region 字段
        private wkeTempCallbackInfo m_info;
        #endregion
    }
    /// <summary>
    /// WindowProc事件参数基类
    /// </summary>
    public class WindowProcEventArgs : EventArgs
    {
        #region 构造、挂构
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="hWnd">响应Windows消息的窗口句柄</param>
        /// <param name="msg">响应Windows消息类型</param>
        /// <param name="wParam">Windows消息参数</param>
        /// <param name="lParam">Windows消息参数</param>
        public WindowProcEventArgs(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // This class derives from EventArgs rather than MiniblinkEventArgs, so Handle here is
            // the window that received the message, not a webview.
            this.Handle = hWnd;
            this.Msg = msg;
            this.wParam = wParam;
            // Result and bHand start at IntPtr.Zero and false until a handler sets them.
            this.lParam = lParam;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取响应Windows消息的窗口句柄
        /// </summary>
        public IntPtr Handle { get; private set; }

        /// <summary>
        /// 获取响应Windows消息类型
        /// </summary>
        public int Msg { get; private set; }
        /// <summary>
        /// 获取响应Windows消息参数 
        /// </summary>
        public IntPtr wParam { get; private set; }

        /// <summary>
        /// 获取响应Windows参数
        /// </summary>
        public IntPtr lParam { get; private set; }
        /// <summary>
        /// 则指定由事件处理程序处理执行消息并返回一个处理结果 是
        /// </summary>
        public IntPtr Result { get; set; }

        /// <summary>
        /// 是否处理响应 是
        /// </summary>
        public bool bHand { get; set; }
        #endregion


    }

}
