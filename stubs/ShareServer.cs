// Stand-in for the share services (Facebook, MSN, MSN Spaces), which can't be reached from here.
// Saves the body of each POST to <folder>/<the URL's path> and prints a line per file.
// Build: mcs -out:stubs/ShareServer.exe stubs/ShareServer.cs
// Run:   mono stubs/ShareServer.exe [prefix, default http://localhost:8080/] [folder, default outbox]
using System;
using System.IO;
using System.Net;

public static class ShareServer
{
    public static void Main(string[] args)
    {
        string prefix = args.Length > 0 ? args[0] : "http://localhost:8080/", folder = args.Length > 1 ? args[1] : "outbox";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/')));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream file = File.Create(path))
                context.Request.InputStream.CopyTo(file);
            Console.WriteLine("saved " + path);
            context.Response.Close();
        }
    }
}
