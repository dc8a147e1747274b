/*
 * Checks that the gbx transport refuses a server whose greeting names another protocol. A bare
 * listener on a free loopback port sends the length-prefixed greeting "GBXRemote 1", and the proxy
 * call must fail with an IOException that names it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CookComputing.XmlRpc;
using GameControler.XmlRpcInterface;
using Xunit;

namespace GameControler.Tests
{
    public class GbxTransportTests
    {
        [Fact]
        public void RefusesAServerThatGreetsWithAnotherProtocol()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        byte[] greeting = Encoding.UTF8.GetBytes("GBXRemote 1");
                        client.GetStream().Write(BitConverter.GetBytes(greeting.Length), 0, 4);
                        client.GetStream().Write(greeting, 0, greeting.Length);
                        // Blocks until the client sends or closes, so the connection stays open
                        // while the client checks the greeting.
                        client.GetStream().ReadByte();
                    }
                });
                WebRequest.RegisterPrefix("gbx", new GbxRequestCreator());
                GameboxRemote remote = XmlRpcProxyGen.Create<GameboxRemote>();
                ((IXmlRpcProxy)remote).Url = "gbx://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                IOException refused = Assert.Throws<IOException>(() => remote.GetVersion());
                Assert.Contains("GBXRemote 1", refused.Message);
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }
    }
}
