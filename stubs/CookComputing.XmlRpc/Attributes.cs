// Stands in for XML-RPC.NET: the attributes, the proxy interface and the fault exception that
// GameControler uses.
using System;

namespace CookComputing.XmlRpc
{
    public enum MappingAction { Error, Ignore }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public class XmlRpcUrlAttribute : Attribute
    {
        public XmlRpcUrlAttribute(string uri) { Uri = uri; }
        public string Uri { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute { }

    /// <summary>With Ignore, a struct member missing from an answer leaves the field as it is,
    /// and a null field is left out when sent.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class XmlRpcMissingMappingAttribute : Attribute
    {
        public XmlRpcMissingMappingAttribute(MappingAction action) { Action = action; }
        public MappingAction Action { get; }
    }

    public interface IXmlRpcProxy
    {
        string Url { get; set; }
    }

    [Serializable]
    public class XmlRpcFaultException : Exception
    {
        public XmlRpcFaultException(int faultCode, string faultString) : base(faultString)
        {
            FaultCode = faultCode;
            FaultString = faultString;
        }
        public int FaultCode { get; }
        public string FaultString { get; }
    }
}
