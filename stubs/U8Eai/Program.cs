// Stand-in for the ERP's EAI interface, which can't be had here.
// Usage: mono U8Eai.exe URL|FILE.config   (the URL, or the App.config whose appSettings EAIUrl names it)
using System;
using System.Configuration;
using System.Threading;

namespace Stubs.U8Eai
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: U8Eai.exe URL|FILE.config");
                return 1;
            }
            string prefix = args[0];
            if (prefix.EndsWith(".config", StringComparison.OrdinalIgnoreCase))
            {
                ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = prefix };
                prefix = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["EAIUrl"].Value;
            }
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
