/*
 * Host-facing factory that creates the plug-in Application and reports a fixed GUID as its
 * identity; the name comes from Application.GetName.
 */
using System;

namespace Vive
{
	public class Factory: TFlex.PluginFactory
	{
		public override TFlex.Plugin CreateInstance()
		{
			return new Application(this);
		}

		public override Guid ID
		{
			get
			{
				Guid guid = new Guid("{193F74F1-EDC2-48B1-BCB4-3C4A3A970F24}");
				GC.KeepAlive(this);
				return guid;
			}
		}

		public override string Name
		{
			get
			{
				string result = Application.GetName();
				GC.KeepAlive(this);
				return result;
			}
		}
	} 
}
