// Stand-in for Tobii.EyeX.Integration.Framework (UI-automation library): listens on 127.0.0.1 at the port of the app setting
// "IntegrationTestPort" (none: does not listen); each line received is a command, answered with one line.
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Tobii.EyeX.Integration.Framework.TestModule;

namespace Tobii.EyeX.Integration.Framework
{
    public class CommandMessenger : ICommandMessenger
    {
        private readonly CommandRouter _router = new CommandRouter();
        private TcpListener _listener;

        public void RegisterTestModule(ITestModule testModule)
        {
            _router.Register(testModule);
        }

        public void Run()
        {
            var port = ConfigurationManager.AppSettings["IntegrationTestPort"];
            if (string.IsNullOrEmpty(port))
            {
                return;
            }

            _listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
            _listener.Start();
            _ = AcceptAsync();
        }

        public void Dispose()
        {
            _listener?.Stop();
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                _ = ServeAsync(await _listener.AcceptTcpClientAsync());
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
            {
                string line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    await writer.WriteLineAsync(_router.Answer(line));
                }
            }
        }
    }
}
