// Stands in for XML-RPC.NET: writes and reads methodCall and methodResponse documents. The same
// value mapping serves the client (proxy) and the server side (the stand-in game server).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CookComputing.XmlRpc
{
    public static class XmlRpcSerializer
    {
        struct Fault
        {
            public int faultCode;
            public string faultString;
        }

        public static string WriteCall(string methodName, object[] args)
        {
            return new XElement("methodCall", new XElement("methodName", methodName), Params(args)).ToString();
        }

        /// <summary>Reads a methodCall, finds the method of <paramref name="contract"/> it names and
        /// types its parameters by that method's.</summary>
        public static MethodInfo ReadCall(string xml, Type contract, out object[] args)
        {
            XElement call = XElement.Parse(xml);
            string name = (string)call.Element("methodName");
            MethodInfo method = contract.GetMethod(name);
            if (method == null)
                throw new XmlRpcFaultException(-32601, "unknown method " + name);
            XElement[] values = call.Elements("params").Elements("param").Elements("value").ToArray();
            ParameterInfo[] parameters = method.GetParameters();
            if (values.Length != parameters.Length)
                throw new XmlRpcFaultException(-32602, name + " takes " + parameters.Length + " parameters");
            args = parameters.Select((p, i) => FromValue(values[i], p.ParameterType)).ToArray();
            return method;
        }

        public static string WriteResponse(object result)
        {
            return new XElement("methodResponse", Params(new[] { result })).ToString();
        }

        public static string WriteFault(int faultCode, string faultString)
        {
            var fault = new Fault { faultCode = faultCode, faultString = faultString };
            return new XElement("methodResponse", new XElement("fault", ToValue(fault))).ToString();
        }

        /// <summary>Maps a methodResponse to <paramref name="type"/>; a fault throws XmlRpcFaultException.</summary>
        public static object ReadResponse(string xml, Type type)
        {
            XElement response = XElement.Parse(xml);
            XElement fault = response.Element("fault");
            if (fault != null)
            {
                var f = (Fault)FromValue(fault.Element("value"), typeof(Fault));
                throw new XmlRpcFaultException(f.faultCode, f.faultString);
            }
            return FromValue(response.Element("params").Element("param").Element("value"), type);
        }

        static XElement Params(object[] args)
        {
            return new XElement("params", (args ?? new object[0]).Select(a => new XElement("param", ToValue(a))));
        }

        /// <summary>
        /// This stub has no case for DateTime, which XML-RPC.NET writes as dateTime.iso8601.
        /// </summary>
        static XElement ToValue(object o)
        {
            switch (o)
            {
                case null:
                    throw new ArgumentNullException(nameof(o), "XML-RPC has no null value");
                case int i:
                    return Value("i4", i.ToString(CultureInfo.InvariantCulture));
                case bool b:
                    return Value("boolean", b ? "1" : "0");
                case string s:
                    return Value("string", s);
                case double d:
                    return Value("double", d.ToString("R", CultureInfo.InvariantCulture));
                case byte[] bytes:
                    return Value("base64", Convert.ToBase64String(bytes));
                case Array array:
                    return Value("array", new XElement("data", array.Cast<object>().Select(ToValue)));
            }
            return Value("struct", o.GetType().GetFields()
                .Where(f => f.GetValue(o) != null || !Ignored(f))
                .Select(f => new XElement("member", new XElement("name", f.Name), ToValue(f.GetValue(o)))));
        }

        static XElement Value(string tag, object content)
        {
            return new XElement("value", new XElement(tag, content));
        }

        static bool Ignored(FieldInfo field)
        {
            var mapping = field.GetCustomAttribute<XmlRpcMissingMappingAttribute>();
            return mapping != null && mapping.Action == MappingAction.Ignore;
        }

        static object FromValue(XElement value, Type type)
        {
            XElement typed = value.Elements().FirstOrDefault();
            string tag = typed == null ? "string" : typed.Name.LocalName;
            string text = (typed ?? value).Value;
            // A dateTime.iso8601 value matches no expected tag here and throws
            // InvalidCastException. XML-RPC.NET reads it as a DateTime.
            string expected = type == typeof(int) ? "i4" : type == typeof(bool) ? "boolean"
                : type == typeof(string) ? "string" : type == typeof(double) ? "double"
                : type == typeof(byte[]) ? "base64" : type.IsArray ? "array" : "struct";
            if (tag != expected && !(tag == "int" && expected == "i4"))
                throw new InvalidCastException("expected " + expected + ", got " + tag);
            switch (expected)
            {
                case "i4":
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case "boolean":
                    return text.Trim() == "1";
                case "string":
                    return text;
                case "double":
                    return double.Parse(text, CultureInfo.InvariantCulture);
                case "base64":
                    return Convert.FromBase64String(text);
                case "array":
                    XElement[] items = typed.Elements("data").Elements("value").ToArray();
                    Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                    for (int i = 0; i < items.Length; i++)
                        array.SetValue(FromValue(items[i], type.GetElementType()), i);
                    return array;
            }
            object result = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields())
            {
                // Members are matched to field names exactly as written. XML-RPC.NET can also map
                // a renamed member through its XmlRpcMember attribute, which this stub lacks.
                XElement member = typed.Elements("member").FirstOrDefault(m => (string)m.Element("name") == field.Name);
                if (member != null)
                    field.SetValue(result, FromValue(member.Element("value"), field.FieldType));
                else if (!Ignored(field))
                    throw new InvalidCastException(type.Name + " answer lacks member " + field.Name);
            }
            return result;
        }
    }
}
