// Stand-in for the ERP's EAI interface, which can't be had here.
// Usage: mono U8Eai.exe [prefix]   (default http://127.0.0.1:8889/ASP/)
using System;
using System.Threading;

namespace Stubs.U8Eai
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : EaiServer.DefaultPrefix;
            EaiServer server = new EaiServer();
            server.Start(prefix);
            Console.WriteLine("U8Eai listening on " + prefix);

            // Runs until the process is ended; Ctrl+C stops it cleanly.
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
