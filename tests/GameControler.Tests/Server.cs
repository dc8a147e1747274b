using System;
using System.IO;
using System.Net;
using CookComputing.XmlRpc;
using GameControler.XmlRpcInterface;
using GameServer;
using Xunit;

namespace GameControler.Tests
{
    /// <summary>The stand-in server on a free port, in a folder of its own, with three players,
    /// and a proxy connected to it through the gbx transport.</summary>
    public sealed class Server : IDisposable
    {
        public readonly string Directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly StandInServer Host;
        public readonly GameboxRemote Remote;

        public Server(bool signIn = true)
        {
            WebRequest.RegisterPrefix("gbx", new GbxRequestCreator());
            Host = new StandInServer(0, "Admin", "secret", new[] { "alice", "bob", "carol" }, Directory);
            Remote = XmlRpcProxyGen.Create<GameboxRemote>();
            ((IXmlRpcProxy)Remote).Url = Url;
            if (signIn)
                Remote.Authenticate("Admin", "secret");
        }

        public string Url { get { return "gbx://127.0.0.1:" + Host.Port; } }

        public static XmlRpcFaultException Fails(Func<object> call)
        {
            return Assert.Throws<XmlRpcFaultException>(call);
        }

        public void Dispose()
        {
            Host.Dispose();
            System.IO.Directory.Delete(Directory, true);
        }
    }
}
