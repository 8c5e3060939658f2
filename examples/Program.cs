/*
 * Creates an IIS site from the command line's name, port and folder, adds one virtual dir pointing
 * at the same folder, then prints every site with its virtual dirs.
 */
using System;
using PRILELIN;

// Usage: example.exe <site name> <port> <folder>
class Program
{
    static void Main(string[] args)
    {
        IISWebServer WebServer = new IISWebServer();
        WebServer.ServerComment = args[0];
        WebServer.Port = int.Parse(args[1]);
        WebServer.Path = args[2];
        IISManagement.GetIISWebServers().Add(WebServer);

        IISWebVirtualDir WebVirtualDir = new IISWebVirtualDir(args[0]);
        // Trailing slashes are trimmed first so the last folder name is kept: "/srv/shop/" gives
        // "shop", not an empty name.
        WebVirtualDir.Name = System.IO.Path.GetFileName(args[2].TrimEnd('/', '\\'));
        WebVirtualDir.Path = args[2];
        WebServer.WebVirtualDirs.Add(WebVirtualDir);

        foreach (IISWebServer Site in IISManagement.GetIISWebServers())
        {
            Console.WriteLine("{0} {1} {2} :{3} {4}", Site.index, Site.ServerComment, Site.ServerState, Site.Port, Site.Path);
            foreach (IISWebVirtualDir Dir in Site.WebVirtualDirs)
            {
                Console.WriteLine("    {0} {1}", Dir.Name, Dir.Path);
            }
        }
    }
}
