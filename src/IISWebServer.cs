/*
 * Plain data for one IIS site; index is -1 until a site number is set, and WebVirtualDirs is bound
 * to this site.
 */
using System;

namespace PRILELIN
{
	public class IISWebServer
	{
		public int index = -1;
		public string ServerComment = "Way";
		public int Port = 80;
		public string Path = "c://";
		public IISServerState ServerState = IISServerState.Stopped;
		public IISWebVirtualDirCollection WebVirtualDirs;

		public IISWebServer()
		{
			WebVirtualDirs = new IISWebVirtualDirCollection(this);
		}
	}
}
