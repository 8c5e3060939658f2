/*
 * Holds the virtual directories of one IISWebServer: Add stamps each with this collection's Parent
 * and calls IISManagement before listing it, Remove unlists then calls IISManagement, and Add_
 * only lists.
 */
using System;

using System.Collections;

namespace PRILELIN
{
	public class IISWebVirtualDirCollection : System.Collections.CollectionBase
	{
		public IISWebServer Parent;
		
		public IISWebVirtualDir this[int Index]
		{
			get
			{
				return (IISWebVirtualDir)List[Index];
			}
		}

		public IISWebVirtualDir this[string Name]
		{
			get
			{
				// Only case is ignored here, not surrounding spaces; a null Name throws.
				Name = Name.ToLower();
				for(int i=0;i<List.Count;i++)
				{
					IISWebVirtualDir Item = (IISWebVirtualDir)List[i];
					if (Item.Name.ToLower() == Name)
						return Item;
				}
				return null;
			}
		}

		internal void Add_(IISWebVirtualDir WebVirtualDir)
		{
		    try
		    {
			    List.Add(WebVirtualDir);
		    }
		    catch{
				throw new Exception("发生意外错误，可能是某节点将该节点的上级节点作为它自己的子级插入");    	
			}
		}

		public  void Add(IISWebVirtualDir WebVirtualDir)
		{
			WebVirtualDir.Parent = Parent;
			// Creation runs before the list is touched, so if it throws the collection stays
			// unchanged.
			IISManagement.CreateIISWebVirtualDir(WebVirtualDir,true);
			try
			{
				List.Add(WebVirtualDir);
			}
			catch
			{
				throw new Exception("发生意外错误，可能是某节点将该节点的上级节点作为它自己的子级插入");    	
			}
		}

		public void AddRange(IISWebVirtualDir[] WebVirtualDirs)
		{
			// Each item goes through Add, so a failure midway keeps those already added.
			for(int i = 0;i<=WebVirtualDirs.GetUpperBound(0);i++)
			{
				this.Add(WebVirtualDirs[i]);
			}
		}

		public void Remove(IISWebVirtualDir WebVirtualDir)
		{
            for (int i = 0; i < List.Count; i++)
            {
				if (List[i] == WebVirtualDir)
				{
					List.RemoveAt(i);
					IISManagement.RemoveIISWebVirtualDir(WebVirtualDir);
					return;
				}
			}
		}

		public IISWebVirtualDirCollection(IISWebServer Parent)
		{
			this.Parent = Parent;
		}
	}
}
