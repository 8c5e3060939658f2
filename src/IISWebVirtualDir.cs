/*
 * Settings for one virtual directory, with defaults that hold when a caller sets nothing.
 */
using System;

namespace PRILELIN
{
	public class IISWebVirtualDir
    {
		public IISWebServer Parent;
		
		public string Name = "Way";
		public bool AccessRead = true;
		public bool AccessScript = true;
		public string Path = "c://";
		public string DefaultDoc = "index.aspx";
		public bool EnableDefaultDoc = true;
		public string WebServer="";
        public IISWebVirtualDir(string WebServerName)
        {
            // An empty name is rejected; a null name throws NullReferenceException from ToString
            // instead.
            if(WebServerName.ToString() == "")
            {
                throw new Exception("WebServerName不能为空!");
            }
            WebServer=WebServerName;
        }
        public IISWebVirtualDir()
        {

        }
    }
}
