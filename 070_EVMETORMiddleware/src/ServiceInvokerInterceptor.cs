/*
 * Turns each call on a Castle DynamicProxy interface proxy into a remote service call. Castle's
 * StandardInterceptor runs PreProceed, PerformProceed and PostProceed in turn. PreProceed packs
 * the method and its arguments into a ServiceInvokeParameter. PerformProceed sends it either as
 * JSON to a web API or through a WCF ServiceEntry endpoint and keeps the JSON reply. PostProceed
 * unpacks that reply into the return value and any ref/out arguments. The phases hand data on
 * through the _invokeParameter and _jsonResult fields, and a failed call leaves an empty reply
 * that becomes a default return value.
 */
using Castle.DynamicProxy;
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// ServiceProxy.Create makes a new instance for every proxy, so these fields carry only that
    /// proxy's calls from one phase to the next.
    /// </summary>
    public class ServiceInvokerInterceptor : StandardInterceptor
    {
        /// <summary>
        /// 调用服务参数对象
        /// </summary>
        private ServiceInvokeParameter _invokeParameter;

        /// <summary>
        /// 服务端地址
        /// </summary>
        public string ServerAddress { get; private set; }

        /// <summary>
        /// 序列化后的服务调用结果
        /// </summary>
        private string _jsonResult = string.Empty;

        /// <summary>
        /// A trailing slash is added so endpoint paths can be appended directly, e.g. "x" becomes
        /// "x/". A null url throws on EndsWith.
        /// </summary>
        public ServiceInvokerInterceptor(string url)
        {
            if (!url.EndsWith("/"))
                url += "/";
            this.ServerAddress = url;
        }

        protected override void PreProceed(IInvocation invocation)
        {
            // A new parameter object is built for each call, so no arguments carry over from the
            // previous call.
            _invokeParameter = new ServiceInvokeParameter()
            {
                TypeData = SerializationHelper.SerializeObjectToBytes(invocation.Method.DeclaringType),
                InvokeName = invocation.Method.Name
            };

            ParameterInfo[] parameterInfos = invocation.Method.GetParameters();
            // Arguments and parameterInfos are indexed together, one InvokeArgument per declared
            // parameter in declaration order; the server relies on that order.
            for (int i = 0; i <= invocation.Arguments.Length - 1; i++)
            {
                // ArgumentString joins FullName, Namespace, IsByRef and HasElementType with "~"; a
                // ref int gives "System.Int32&~System~True~True".
                InvokeArgument argument = new InvokeArgument()
                {
                    ArgumentType = SerializationHelper.SerializeObjectToBytes(parameterInfos[i].ParameterType),
                    ArgumentData = JsonConvert.SerializeObject(invocation.Arguments[i]),
                    ArgumentString = parameterInfos[i].ParameterType.FullName + "~" + parameterInfos[i].ParameterType.Namespace + "~" + parameterInfos[i].ParameterType.IsByRef.ToString() + "~" + parameterInfos[i].ParameterType.HasElementType.ToString()
                };
                _invokeParameter.Arguments.Add(argument);
            }
            base.PreProceed(invocation);
        }

        /// <summary>
        /// invocation.Proceed is not called here, so no local implementation runs; the remote reply
        /// takes its place.
        /// </summary>
        protected override void PerformProceed(IInvocation invocation)
        {
            this._jsonResult = InvokeService(invocation);
        }

        /// <summary>
        /// 设置返回值
        /// </summary>
        /// <param name="invocation"></param>
        protected override void PostProceed(IInvocation invocation)
        {
            // An empty reply means the call failed or returned nothing. bool, decimal and string
            // get false, 0 and "", other value types get their default instance, and reference
            // types keep a null ReturnValue.
            if (string.IsNullOrEmpty(this._jsonResult))
            {
                if (invocation.Method.ReturnType == typeof(bool))
                    invocation.ReturnValue = false;
                else if (invocation.Method.ReturnType == typeof(decimal))
                    invocation.ReturnValue = decimal.Zero;
                else if (invocation.Method.ReturnType == typeof(string))
                    invocation.ReturnValue = "";
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                return;
            }

            // The reply is reset only after a successful unpack. The empty branch above needs no
            // reset because the field is already empty.
            SetReturnValue(invocation, this._jsonResult);

            //用完后还原
            this._jsonResult = string.Empty;
        }

        /// <summary>
        /// 设置返回值
        /// </summary>
        /// 
        /// <param name="invocation"></param>
        /// <param name="result"></param>
        private void SetReturnValue(IInvocation invocation, string result)
        {
            IList<string> args = null;
            //获取参数类型
            ParameterInfo[] parameters = invocation.Method.GetParameters();

            if (invocation.Method.ReturnType != typeof(void))
            {
                // The reply is a ResponseResult wrapper: for a method returning int the type
                // becomes ResponseResult<int>. Data holds the return value and Args holds the
                // ref/out values as JSON strings.
                Type responResultType = typeof(ResponseResult<>).MakeGenericType(invocation.Method.ReturnType);
                try
                {
                    //反序列化结果
                    object o = JsonConvert.DeserializeObject(result, responResultType, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                    //设置返回值
                    invocation.ReturnValue = responResultType.GetProperty("Data").GetValue(o, null);
                    args = responResultType.GetProperty("Args").GetValue(o, null) as IList<string>;
                }
                catch (Exception ex)
                {
                    Logger.LogBSApiInfo(string.Format("SetReturnValue Error:invocation:{0} \r\r result:{1} \r\n responseDataType:{2} \r\n error:{3}", JsonConvert.SerializeObject(invocation), result, responResultType.FullName, ex.ToString()));
                    // The error is logged with the call, raw reply and expected wrapper type, then
                    // rethrown so the caller sees the failure instead of a silent default.
                    throw;
                }
            }
            else
            {
                //返回空
                args = (JsonConvert.DeserializeObject(result, typeof(ResponseResult<object>)) as ResponseResult<object>).Args;
            }
            //设置返回参数
            if (args == null || args.Count <= 0) return;
            // Runs only when the reply carries ref/out values; void methods still read Args
            // through a ResponseResult<object> wrapper.
            SetArgsValue(invocation, parameters, args);
        }

        /// <summary>
        /// 设置返回参数
        /// </summary>
        /// 
        /// <param name="invocation"></param>
        /// <param name="parameters"></param>
        /// <param name="args"></param>
        private void SetArgsValue(IInvocation invocation, ParameterInfo[] parameters, IList<string> args)
        {
            try
            {
                // argsIndex moves only on by-ref parameters, so Args lines up with the ref/out
                // parameters in order. For (string a, ref int b, out Foo c), b takes args[0] and c
                // takes args[1].
                int argsIndex = 0;
                for (int i = 0; i <= parameters.Length - 1; i++)
                {
                    if (parameters[i].ParameterType.IsByRef)
                    {
                        // A null current argument, such as an unset out value, has no runtime
                        // type, so the element type of the by-ref type is used instead (Int32&
                        // gives Int32).
                        Type itemType = invocation.Arguments[i] == null ? parameters[i].ParameterType.HasElementType ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType : invocation.Arguments[i].GetType();
                        object o = JsonConvert.DeserializeObject(args[argsIndex], itemType, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                        argsIndex++;
                        // Writing into invocation.Arguments is how Castle passes ref/out values
                        // back to the caller's variables.
                        invocation.Arguments[i] = o;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here, including Args holding fewer entries than there are by-ref
                // parameters, are logged and swallowed. Arguments set before the error keep their
                // new values.
                Logger.LogBSApiInfo(string.Format("SetArgsValue Error:invocation:{0} \r\nparameters:{1} \r\n args:{2} \r\n error:{3}", JsonConvert.SerializeObject(invocation), JsonConvert.SerializeObject(parameters), JsonConvert.SerializeObject(args), ex.ToString()));
            }
        }

        /// <summary>
        /// 调用服务
        /// </summary>
        /// <param name="invocation">拦截目标对象</param>
        private string InvokeService(IInvocation invocation)
        {
            #region 1.创建Tcp绑定对象
            //创建Tcp绑定对象
            NetTcpBinding BindingNT = null;
            BindingNT = new NetTcpBinding()
            {
                OpenTimeout = new TimeSpan(0, 0, 30),
                SendTimeout = new TimeSpan(0, 3, 0),
                ReceiveTimeout = new TimeSpan(0, 3, 0),
                CloseTimeout = new TimeSpan(0, 0, 30),
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                TransferMode = TransferMode.Buffered
            };
            #endregion 1.创建Tcp绑定对象

            #region 2.创建Http绑定对象
            //创建Http绑定对象
            WSDualHttpBinding BindingHTTP = new WSDualHttpBinding()
            {
                OpenTimeout = new TimeSpan(0, 1, 0),
                SendTimeout = new TimeSpan(0, 0, 10),
                ReceiveTimeout = new TimeSpan(0, 1, 0),
                CloseTimeout = new TimeSpan(0, 1, 0),
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                TextEncoding = Encoding.UTF8
            };

            BindingNT.Security.Mode = SecurityMode.None;
            BindingHTTP.Security.Mode = WSDualHttpSecurityMode.None;
            BindingHTTP.Security.Message.ClientCredentialType = System.ServiceModel.MessageCredentialType.None;
            BindingHTTP.Security.Message.NegotiateServiceCredential = false;

            TimeSpan basicHttpBindingOpenTimeout = new TimeSpan(0, 10, 10);
            TimeSpan basicHttpBindingSendTimeout = new TimeSpan(0, 10, 30);
            TimeSpan basicHttpBindingReceiveTimeout = new TimeSpan(0, 10, 10);
            TimeSpan basicHttpBindingCloseTimeout = new TimeSpan(0, 10, 10);

            // The timeouts come from ServiceProxy's static properties; if reading them throws, the
            // same fallback values as above are used.
            try
            {
                basicHttpBindingOpenTimeout = ServiceProxy.OpenTime;
                basicHttpBindingSendTimeout = ServiceProxy.SendTime;
                basicHttpBindingReceiveTimeout = ServiceProxy.ReceiveTime;
                basicHttpBindingCloseTimeout = ServiceProxy.CloseTime;
            }
            catch
            {
                basicHttpBindingOpenTimeout = new TimeSpan(0, 10, 10);
                basicHttpBindingSendTimeout = new TimeSpan(0, 10, 30);
                basicHttpBindingReceiveTimeout = new TimeSpan(0, 10, 10);
                basicHttpBindingCloseTimeout = new TimeSpan(0, 10, 10);
            }

            BasicHttpBinding BindingHTTPS = new BasicHttpBinding()
            {
                OpenTimeout = basicHttpBindingOpenTimeout,
                SendTimeout = basicHttpBindingSendTimeout,
                ReceiveTimeout = basicHttpBindingReceiveTimeout,
                CloseTimeout = basicHttpBindingCloseTimeout
            };
            BindingHTTPS.MaxReceivedMessageSize = System.Int32.MaxValue;
            BindingHTTPS.MaxBufferPoolSize = int.MaxValue;
            // The maximum quotas are copied first; the lines below then override single quotas, so
            // MaxDepth ends at 32 while the others stay at int.MaxValue.
            XmlDictionaryReaderQuotas.Max.CopyTo(BindingHTTPS.ReaderQuotas);
            BindingHTTPS.TextEncoding = Encoding.UTF8;
            BindingHTTPS.BypassProxyOnLocal = false;
            BindingHTTPS.MessageEncoding = WSMessageEncoding.Text;

            BindingHTTPS.AllowCookies = false;
            BindingHTTPS.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            BindingHTTPS.MaxBufferSize = int.MaxValue;
            BindingHTTPS.TransferMode = TransferMode.Buffered;
            BindingHTTPS.UseDefaultWebProxy = true;

            BindingHTTPS.ReaderQuotas.MaxDepth = 32;
            BindingHTTPS.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            BindingHTTPS.ReaderQuotas.MaxArrayLength = int.MaxValue;
            BindingHTTPS.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            BindingHTTPS.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;

            BindingHTTPS.Security.Mode = BasicHttpSecurityMode.None;
            BindingHTTPS.Security.Transport.ClientCredentialType = HttpClientCredentialType.None; ;
            BindingHTTPS.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None; ;
            BindingHTTPS.Security.Transport.Realm = "";
            BindingHTTPS.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            BindingHTTPS.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
            #endregion 2.创建Http绑定对象

            #region 3.没有使用wcf的方式走webapi

            // When the WCF transport is switched off in GlobalConfig, the whole parameter object
            // goes as JSON to the web API and the raw reply string is returned.
            if (!GlobalConfig.Current.UseWcfTrans)
            {
                String apiUrl = GetApiUrl();
                try
                {
                    // TypeString ("FullName~Namespace") is set only on this path, giving the web
                    // API a readable type name next to the serialized bytes.
                    _invokeParameter.TypeString = invocation.Method.DeclaringType.FullName + "~" + invocation.Method.DeclaringType.Namespace;
                    var parameter = JsonConvert.SerializeObject(_invokeParameter);
                    return HttpClient.PostApi(apiUrl, parameter, 30000);
                }
                catch (Exception ex)
                {
                    var serviceType = _invokeParameter.GetServiceType();
                    
                    Logger.LogBSApiInfo($"服务端WebApi调用失败：{serviceType.FullName}:{_invokeParameter.InvokeName}, error:{ex.ToString()}");
                    // An empty reply makes PostProceed supply a default return value, so the
                    // caller gets no exception for a failed web API call.
                    return "";
                }
            }

            #endregion

            //获取服务地址:ServerAddress/ServiceEntry.svc
            var isHost = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location).Equals("EVMETOR.Host", (StringComparison.CurrentCultureIgnoreCase));
            
            // The endpoint name is the contract interface name without its first letter plus
            // ".svc": ServerAddress "x/" gives "x/ServiceEntry.svc".
            EndpointAddress address = new EndpointAddress(ServerAddress + typeof(IServiceEntry).Name.Substring(1) + ".svc");

            try
            {
                //声明工厂:ChannelFactory(由地址和绑定创建工厂)
                using (ChannelFactory<IServiceEntry> factory = new ChannelFactory<IServiceEntry>(BindingHTTPS, address))
                {
                    // The using block disposes the factory right after the single call; every call
                    // builds and tears down its own factory.
                    return factory.CreateChannel().InvokeService(_invokeParameter);
                }
            }
            //异常处理
            catch (FaultException ex)
            {
                // FaultException derives from CommunicationException, so this handler must stay
                // ahead of the CommunicationException handler or service faults would be treated
                // as network errors.
                Type serviceType = _invokeParameter.GetServiceType();
                Logger.Error(string.Format("服务端调用失败：{0}:{1}", serviceType.FullName, _invokeParameter.InvokeName), ex, true);
                var form = Application.OpenForms.OfType<Form>().FirstOrDefault();
                if (form != null)
                {
                    // Control.Invoke runs the dialog on the UI thread of the first open form and
                    // waits, so this call does not return until the user closes the ExceptionForm.
                    form.Invoke(new Action(() =>
                    {
                        var fr = new ExceptionForm(ex.Message, ex);
                        fr.ShowDialog();
                    }));
                }

                // Proceed hands the call to the next interceptor, which ServiceProxy.Create sets
                // as ExceptionInterceptor; the empty string then leads PostProceed to default
                // values.
                invocation.Proceed();
                return "";
                
            }
            catch (CommunicationException ex)
            {
                var serviceType = _invokeParameter.GetServiceType();

                var isnotfface = ex.GetType() == typeof(EndpointNotFoundException);

                var t = System.Threading.Thread.CurrentThread.Name;
                // The message box appears only on the thread named "MainThread", when both error
                // switches are on, and never for CheckConnection, so ServiceProxy.Connect probes
                // stay silent.
                if (Logger.IsShowConnectError && t != null && t.Equals("MainThread") && ServiceProxy.ShowNetworkError&&_invokeParameter.InvokeName != "CheckConnection")
                {
                    var form = Application.OpenForms.OfType<Form>().FirstOrDefault();
                    if (form !=null)
                    {
                        form.Invoke(new Action(() =>
                        {
                            MessageBox.Show("当前服务不可用,请检查本地网络连接和总部服务是否正确运行!", "提示", MessageBoxButtons.OK);
                        }));
                    }
                }

                invocation.Proceed();
                return "";
            }
            catch (TimeoutException ex)
            {
                Type serviceType = _invokeParameter.GetServiceType();
                // Unlike the fault case, the timeout is logged with the last argument false; the
                // popup rules match the network case but do not exclude CheckConnection.
                Logger.Error(string.Format("服务端调用失败：{0}:{1}", serviceType.FullName, _invokeParameter.InvokeName), ex, false);
                var t = System.Threading.Thread.CurrentThread.Name;
                if (Logger.IsShowConnectError && t != null && t.Equals("MainThread") && ServiceProxy.ShowNetworkError)
                {
                    var form = Application.OpenForms.OfType<Form>().FirstOrDefault();
                    if (form != null)
                    {
                        form.Invoke(new Action(() =>
                        {
                            MessageBox.Show("服务器执行超时！", "错误", MessageBoxButtons.OK);
                        }));
                    }
                }

                


                invocation.Proceed();
                return "";
            }  
        }


        public string GetApiUrl(string webmethod = "", string control = "")
        {
            // A blank web server address stops the call before any URL is built.
            if (GlobalConfig.Current.ServerWebAddr.TryStr().Trim() == string.Empty)
            {
                throw new Exception("服务器地址不能为空！");
            }

            if (string.IsNullOrEmpty(control))
            {
                // With no controller given, the fixed web API entry path is used; InvokeService
                // always takes this branch.
                return (GlobalConfig.Current.ServerWebAddr + "BranchAPI/InvokeService").TryStr().Trim();
            }
            else
            {
                // With control "Order" and webmethod "Pay" the URL becomes ServerWebAddr +
                // "Order/Pay"; ServerWebAddr must already end with a slash.
                return (GlobalConfig.Current.ServerWebAddr + control + "/" + webmethod).TryStr().Trim();
            }
        }



    }
}
