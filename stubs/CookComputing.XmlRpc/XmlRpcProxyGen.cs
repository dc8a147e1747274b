// Stands in for XML-RPC.NET: makes an object that implements an XML-RPC interface and
// IXmlRpcProxy, and sends each call through WebRequest.Create(Url).
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;

namespace CookComputing.XmlRpc
{
    public static class XmlRpcProxyGen
    {
        public static T Create<T>()
        {
            return (T)new Proxy(typeof(T)).GetTransparentProxy();
        }

        class Proxy : RealProxy, IRemotingTypeInfo
        {
            readonly Type contract;
            string url;

            public Proxy(Type contract) : base(contract)
            {
                this.contract = contract;
                url = contract.GetCustomAttribute<XmlRpcUrlAttribute>()?.Uri;
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                return fromType.IsAssignableFrom(contract) || fromType == typeof(IXmlRpcProxy);
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                try
                {
                    if (method.DeclaringType == typeof(IXmlRpcProxy))
                    {
                        if (method.Name == "set_Url")
                            url = (string)call.Args[0];
                        object value = method.ReturnType == typeof(void) ? null : url;
                        return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
                    }
                    WebRequest request = WebRequest.Create(url);
                    request.Method = "POST";
                    // The C# method name is sent as written. XML-RPC.NET sends the name given in
                    // XmlRpcMethod when one is set, but this stub's attribute carries no name.
                    byte[] body = Encoding.UTF8.GetBytes(XmlRpcSerializer.WriteCall(method.Name, call.Args));
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                    string answer;
                    using (WebResponse response = request.GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        answer = reader.ReadToEnd();
                    object result = XmlRpcSerializer.ReadResponse(answer, method.ReturnType);
                    return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e, call);
                }
            }
        }
    }
}
