/*
 * Looks up localized strings by name in an embedded resource table and creates its resource
 * manager on first use; Release clears the cache, and a later lookup rebuilds it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace Vive
{
	internal class Strings: IDisposable
	{
		private static System.Resources.ResourceManager m_resMan;

		public Strings() : base()
		{
		}
	
		public static void Release()
		{
			m_resMan = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public static string GetString(string name)
		{
			// ResourceManager.GetString uses the current UI culture and returns null for a name
			// missing from the table.
			return get_ResourceManager().GetString(name);
		}

		private static ResourceManager get_ResourceManager()
		{
			if (object.ReferenceEquals(Strings.m_resMan, null))
			{
				ResourceManager manager = new ResourceManager("TFlexXR.Strings", typeof(Strings).Assembly);
				Strings.m_resMan = manager;
			}
			return Strings.m_resMan;
		}
	}
}
