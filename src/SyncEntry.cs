/*
 * Describes one synced source path: the path, its name and its parent, each paired with a key from
 * YE.A, plus a counter, a finished flag and a list of FileDescriptorInt items. Writes to Finished
 * and calls to AddItem run under the private syncRoot lock, so several threads can add items to
 * one entry. Reading Items or Finished takes no lock.
 */
using System.Collections.Generic;

namespace A
{
	internal sealed class SyncEntry
	{
		public string Source
		{
			get
			{
				return this.source;
			}
		}

		public string SourceKey
		{
			get
			{
				return this.sourceKey;
			}
		}

		public string NameKey
		{
			get
			{
				return this.nameKey;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string Parent
		{
			get
			{
				return this.parent;
			}
		}

		public string ParentKey
		{
			get
			{
				return this.parentKey;
			}
		}

		public int Counter
		{
			get
			{
				return this.counter;
			}
			set
			{
				// Counter is written through ZW.A by reference instead of by plain assignment.
				ZW.A(ref this.counter, value);
			}
		}

		public bool Finished
		{
			get
			{
				return this.finished;
			}
			set
			{
				object obj = this.syncRoot;
				bool gotLock = VD.A(53008) != 0;
				try
				{
					// gotLock starts from a constant and is passed by reference to CF.A. AF.A in
					// finally runs only if gotLock ended up set, so a failure before the lock is
					// held does not release it.
					CF.A(obj, ref gotLock);
					this.finished = value;
				}
				finally
				{
					if (gotLock)
					{
						AF.A(obj);
					}
				}
			}
		}

		public List<FileDescriptorInt> Items
		{
			get
			{
				return this.items;
			}
		}

		public bool AddItem(FileDescriptorInt item)
		{
			object obj = this.syncRoot;
			bool gotLock = VD.A(53012) != 0;
			try
			{
				CF.A(obj, ref gotLock);
				this.items.Add(item);
			}
			finally
			{
				if (gotLock)
				{
					AF.A(obj);
				}
			}
			// The result is a fixed constant; it does not depend on the Add call.
			return VD.A(53016) != 0;
		}

		private string source;

		private string sourceKey;

		private string nameKey;

		private string name;

		private string parent;

		private string parentKey;

		private bool finished;

		private int counter;

		private object syncRoot;

		private List<FileDescriptorInt> items;

		internal SyncEntry(string source)
		{
			this.source = source;
			// The name comes from DI.A and the parent from WG.A on the source. Each of the three
			// strings gets its key from YE.A with the same ZE.A argument.
			this.sourceKey = YE.A(source, ZE.A());
			this.name = DI.A(source);
			this.nameKey = YE.A(this.name, ZE.A());
			this.parent = WG.A(source);
			this.parentKey = YE.A(this.parent, ZE.A());
			this.counter = VD.A(53020);
			this.finished = (VD.A(53024) != 0);
			this.syncRoot = new object();
			this.items = new List<FileDescriptorInt>();
		}
	}
}
