/*
 * Builds the in-process server once per test class, starts it on port 0 so the system picks a free
 * port, reads the bound address back and points every ConfigInfo address at it; tests reuse Point
 * to restore them. ClosedUrl finds a port that is free at that moment, giving an address where
 * nothing listens.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using OESLibrary;

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts stubs/ApiServer in-process on a free 127.0.0.1 port and points ConfigInfo at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        private readonly WebApplication app;
        public readonly string Url;

        public ServerFixture()
        {
            // The Warning log level keeps per-request logging out of test output.
            app = ApiServer.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            app.StartAsync().GetAwaiter().GetResult();
            Url = app.Urls.First() + "/";
            Point(Url);
        }

        public static void Point(string url)
        {
            ConfigInfo.FunctionalAPIUrl = ConfigInfo.FunctionalAPIUrl2 = ConfigInfo.CDKeyAPIUrl = url;
            ConfigInfo.CSAPIUrl = url + "cs/";
            ConfigInfo.CJAPIUrl1 = url + "cj1/";
            ConfigInfo.CJAPIUrl2 = url + "cj2/";
        }

        public static string ClosedUrl()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
        }
    }
}
