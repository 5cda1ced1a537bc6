// Stand-in for Update.exe, the separate updater that the login screen starts for a forced update:
// it downloads each URL given on its command line into its own folder.
using System;
using System.IO;
using System.Net;

namespace Update
{
    static class Program
    {
        static int Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            using (WebClient client = new WebClient())
            {
                foreach (string url in args)
                {
                    string file = Path.Combine(folder, Path.GetFileName(new Uri(url).LocalPath));
                    client.DownloadFile(url, file);
                    Console.WriteLine("Update: " + url + " -> " + file);
                }
            }
            return 0;
        }
    }
}
