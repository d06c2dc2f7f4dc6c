/*
 * Serves embedded icon images as streams and creates the resource manager on first use; Release
 * drops the cached manager, so a later GetIcon builds a new one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace Vive
{
	internal class Icons: IDisposable
	{
		private static System.Resources.ResourceManager m_resMan;

		public Icons() : base()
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

		public static System.IO.Stream GetIcon(string name)
		{
			// The named resource must be a byte array; a missing name yields null, and
			// MemoryStream throws ArgumentNullException on null.
			return new System.IO.MemoryStream((byte[])get_ResourceManager().GetObject(name));
		}

		private static ResourceManager get_ResourceManager()
		{
			if (object.ReferenceEquals(Icons.m_resMan, null))
			{
				ResourceManager manager = new ResourceManager("TFlexXR.Icons", typeof(Icons).Assembly);
				Icons.m_resMan = manager;
			}
			return Icons.m_resMan;
		}
	}
}
