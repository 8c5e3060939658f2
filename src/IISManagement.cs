using System;
using System.DirectoryServices;

namespace PRILELIN
{
	public class IISManagement
	{
		static DirectoryEntry W3SVC()
		{
			return new DirectoryEntry("IIS://localhost/W3SVC");
		}

		/// <summary>
		/// Compares names lowercased, so "root" finds ROOT; gives the first match, or null when no
		/// child has the name.
		/// </summary>
		static DirectoryEntry Child(DirectoryEntry Parent, string Name)
		{
			foreach (DirectoryEntry Entry in Parent.Children)
			{
				if (Entry.Name.ToLower() == Name.ToLower())
					return Entry;
			}
			return null;
		}

		public static IISWebServerCollection GetIISWebServers()
		{
			IISWebServerCollection WebServers = new IISWebServerCollection();
			foreach (DirectoryEntry Site in W3SVC().Children)
			{
				if (Site.SchemaClassName != "IIsWebServer")
					continue;
				IISWebServer WebServer = new IISWebServer();
				WebServer.index = int.Parse(Site.Name);
				WebServer.ServerComment = (string)Site.Properties["ServerComment"].Value;
				// ServerBindings has the form address:port:host; ":8080:" splits into "", "8080",
				// "", so element 1 is the port.
				WebServer.Port = int.Parse(((string)Site.Properties["ServerBindings"].Value).Split(':')[1]);
				WebServer.ServerState = (IISServerState)Convert.ToInt32(Site.Properties["ServerState"].Value);
				DirectoryEntry Root = Child(Site, "ROOT");
				WebServer.Path = (string)Root.Properties["Path"].Value;
				foreach (DirectoryEntry Dir in Root.Children)
				{
					if (Dir.SchemaClassName != "IIsWebVirtualDir")
						continue;
					IISWebVirtualDir WebVirtualDir = new IISWebVirtualDir();
					// Both the parent object and the site's comment are kept, so SiteRoot can find
					// the site either from the object or by name.
					WebVirtualDir.Parent = WebServer;
					WebVirtualDir.WebServer = WebServer.ServerComment;
					WebVirtualDir.Name = Dir.Name;
					WebVirtualDir.Path = (string)Dir.Properties["Path"].Value;
					WebVirtualDir.AccessRead = (bool)Dir.Properties["AccessRead"].Value;
					WebVirtualDir.AccessScript = (bool)Dir.Properties["AccessScript"].Value;
					WebVirtualDir.DefaultDoc = (string)Dir.Properties["DefaultDoc"].Value;
					WebVirtualDir.EnableDefaultDoc = (bool)Dir.Properties["EnableDefaultDoc"].Value;
					WebServer.WebVirtualDirs.Add_(WebVirtualDir);
				}
				WebServers.Add_(WebServer);
			}
			return WebServers;
		}

		public static void CreateIISWebServer(IISWebServer WebServer)
		{
			IISWebServerCollection WebServers = GetIISWebServers();
			int index = 1;
			// Takes the lowest index no site uses: with sites 1, 2 and 4, the new site gets 3.
			while (WebServers.Contains(index))
				index++;
			DirectoryEntry Site = W3SVC().Children.Add(index.ToString(), "IIsWebServer");
			Site.Properties["ServerComment"].Value = WebServer.ServerComment;
			Site.Properties["ServerBindings"].Value = ":" + WebServer.Port + ":";
			Site.CommitChanges();
			// Written back so the caller's object can address the site later, as SiteRoot does.
			WebServer.index = index;
			IISWebVirtualDir Root = new IISWebVirtualDir();
			Root.Path = WebServer.Path;
			Write(Site.Children.Add("ROOT", "IIsWebVirtualDir"), Root);
			Site.Invoke("Start");
		}

		public static void RemoveIISWebServer(int index)
		{
			DirectoryEntry Service = W3SVC();
			Service.Children.Remove(Child(Service, index.ToString()));
		}

		static DirectoryEntry SiteRoot(IISWebVirtualDir WebVirtualDir)
		{
			IISWebServer WebServer = WebVirtualDir.Parent;
			// Without a parent object, the site is looked up by the name held in WebServer,
			// through a fresh GetIISWebServers call.
			if (WebServer == null)
				WebServer = GetIISWebServers()[WebVirtualDir.WebServer];
			return Child(Child(W3SVC(), WebServer.index.ToString()), "ROOT");
		}

		public static void CreateIISWebVirtualDir(IISWebVirtualDir WebVirtualDir, bool Replace)
		{
			DirectoryEntry Root = SiteRoot(WebVirtualDir);
			DirectoryEntry Dir = Child(Root, WebVirtualDir.Name);
			// An existing dir of the same name, in any case, is overwritten only when Replace is
			// set; otherwise a plain Exception naming it is thrown.
			if (Dir == null)
				Dir = Root.Children.Add(WebVirtualDir.Name, "IIsWebVirtualDir");
			else if (!Replace)
				throw new Exception("虚拟目录" + WebVirtualDir.Name + "已存在!");
			Write(Dir, WebVirtualDir);
		}

		public static void RemoveIISWebVirtualDir(IISWebVirtualDir WebVirtualDir)
		{
			DirectoryEntry Root = SiteRoot(WebVirtualDir);
			Root.Children.Remove(Child(Root, WebVirtualDir.Name));
		}

		static void Write(DirectoryEntry Dir, IISWebVirtualDir WebVirtualDir)
		{
			Dir.Properties["Path"].Value = WebVirtualDir.Path;
			Dir.Properties["AccessRead"].Value = WebVirtualDir.AccessRead;
			Dir.Properties["AccessScript"].Value = WebVirtualDir.AccessScript;
			Dir.Properties["DefaultDoc"].Value = WebVirtualDir.DefaultDoc;
			Dir.Properties["EnableDefaultDoc"].Value = WebVirtualDir.EnableDefaultDoc;
			Dir.CommitChanges();
		}
	}
}
