/*
 * Holds IISWebServer items with lookup by position or by ServerComment, and keeps IISManagement in
 * step: public Add and Remove also call IISManagement for the server, while Add_ only fills the
 * list.
 */
using System;

using System.Collections;

namespace PRILELIN
{
	public enum IISServerState : int
	{
		Starting	= 1,
		Started		= 2,
		Stopping	= 3,
		Stopped		= 4,
		Pausing		= 5,
		Paused		= 6,
		Continuing	= 7
	}

	public class IISWebServerCollection : System.Collections.CollectionBase
	{
		public IISWebServer this[int Index]
		{
			get
			{
				return (IISWebServer)List[Index];
			}
		}
	public IISWebServer this[string ServerComment]
		{
			get
			{
				// Case and surrounding spaces are ignored on both sides, so " Site " matches
				// "site"; the first match wins, null means none.
				ServerComment = ServerComment.ToLower().Trim();
				for(int i=0;i<List.Count;i++)
				{
					IISWebServer Item = (IISWebServer)List[i];
				if (Item.ServerComment.ToLower().Trim() == ServerComment)
						return Item;
				}
				return null;
			}
		}

		internal void Add_(IISWebServer WebServer)
		{
			List.Add(WebServer);
		}
	public  void Add(IISWebServer WebServer)
		{
		    try
		    {
			List.Add(WebServer);
			IISManagement.CreateIISWebServer(WebServer);
		     }
		    
		    catch (Exception ex)
		    {
			// The server is taken out through InnerList before rethrowing wrapped, so a failed
			// creation leaves no entry behind.
			InnerList.Remove(WebServer);
			throw new Exception("发生意外错误，可能是某节点将该节点的上级节点作为它自己的子级插入", ex);    	
		    }		

		}

	public bool Contains(string ServerComment)
		{
			ServerComment = ServerComment.ToLower().Trim();
			for(int i=0;i<List.Count;i++)
			{
			if (this[i].ServerComment.ToLower().Trim() == ServerComment)
					return true;
			}
			return false;
		}

	public bool Contains(int index)
		{			
			for(int i=0;i<List.Count;i++)
			{
			// Matches each server's index field, not its list position.
			if (this[i].index == index)
					return true;
			}
			return false;
		}

		public void AddRange(IISWebServer[] WebServers)
		{
			for(int i = 0;i<=WebServers.GetUpperBound(0);i++)
			{
				this.Add(WebServers[i]);
			}
		}


		public void Remove(IISWebServer WebServer)
		{
            for (int i = 0; i < List.Count; i++)
            {
				// Reference comparison: only the instance that was added is removed; any other
				// object leaves everything unchanged.
				if (List[i] == WebServer)
				{
					List.RemoveAt(i);
					IISManagement.RemoveIISWebServer(WebServer.index);
					return;
				}
			}
		}
	}
}
