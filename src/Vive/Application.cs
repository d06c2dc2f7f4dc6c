/*
 * Hooks the VR module into the host application. OnInitialize sets up the custom license and the
 * controller actions. OnCreateTools registers the commands and builds a ribbon tab, and OnCommand
 * sends command IDs to Module1 calls that start or stop VR, edit settings or open help. Menu items
 * and command enable states depend on the license, on whether VR is running and on whether a
 * camera is selected. OnCommand sets HelpPathInfo.HelpState, and the help handler reads and clears
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace Vive
{
	public partial class Application: TFlex.Plugin, IDisposable
	{
		/// <summary>
		/// Set in OnCreateTools; until then it is Guid.Empty, which makes isActiveVRRibbon return
		/// false.
		/// </summary>
		private Guid ribbonGUID;
		/// <summary>
		/// Set by OnExited so ClosingDocumentEventHandler stops calling StopVive once the module
		/// has been torn down.
		/// </summary>
		private bool _destroyed;

		private static bool IsLicenseValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Queried on each access, so a license change is seen by the next menu or update
				// callback.
				bool result = TFlex.Application.GetCustomLicenseStatus(LicenseID);
				return result;
			}
		}

		public Application(TFlex.PluginFactory pFactory): base(pFactory)
		{
			this._destroyed = false;
		}

		private static uint LicenseID = 15;

		protected void _RegisterCommand(int id, string name)
		{
			TFlex.Command.CommandParameters param = new TFlex.Command.CommandParameters();
			{
				param.Prompt = name;
				// IDs 100116 and 100117 are registered without an icon; they appear in the context
				// menu but not on the ribbon.
				switch (id)
				{
					case 100102:
						param.IconStream = Icons.GetIcon("StopVR");
						break;
					case 100115:
						param.IconStream = Icons.GetIcon("VR_Settings");
						break;
					case 100118:
					case 100119:
						param.IconStream = Icons.GetIcon("StartVR");
						break;
					case 100121:
						param.IconStream = Icons.GetIcon("VR_Help");
						break;
				}
			}

			base.RegisterCommand(id, param);
		}

		protected void ShowHelpWindow()
		{
			TFlex.Application.ShowHelp();
			GC.KeepAlive(this);
		}

		private void createRibbonGroup(TFlex.RibbonTab tab)
		{
			// The first group has an empty title; every button ID here must be one registered in
			// OnCreateTools.
			var firstGroup = tab.AddGroup("");
			firstGroup.AddButton(100115, Strings.GetString("VRRibbon_Settings"), this, TFlex.RibbonButtonStyle.ImageAboveText);

			var secondGroup = tab.AddGroup(Strings.GetString("VRRibbon_Commands"));
			secondGroup.AddButton(100119, Module1.GetCommandTitle(100119), this, TFlex.RibbonButtonStyle.ImageAboveText);
			secondGroup.AddButton(100102, Module1.GetCommandTitle(100102), this, TFlex.RibbonButtonStyle.ImageAboveText);

			var thirdGroup = tab.AddGroup(Strings.GetString("VRRibbon_HelpInfo"));
			thirdGroup.AddButton(100121, Module1.GetCommandTitle(100121), this, TFlex.RibbonButtonStyle.ImageAboveText);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool isActiveVRRibbon()
		{
			var isActive = ribbonGUID != Guid.Empty && 
				TFlex.Application.ActiveMainWindow.RibbonBar.ActiveTab != null && 
				TFlex.Application.ActiveMainWindow.RibbonBar.ActiveTab.GUID == ribbonGUID;
			GC.KeepAlive(this);

			return isActive;
		}

		private static string GetHelpPath()
		{
			return HelpPathInfo.GetHelpPath();
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Uses the same LicenseID that IsLicenseValid queries, and runs before controller
			// actions and module setup.
			TFlex.Application.InitializeCustomLicense(LicenseID);
			initXRControllersActions();
			Module1.OnInitApplication();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Declares one controller action for each Vive.Command to the VR runtime.
		/// </summary>
		private void initXRControllersActions()
		{
			foreach (Command command in Enum.GetValues(typeof(Command)))
			{
				Module1.AddXRControllerAction(Module1.GetCommandName(command));
			}
			GC.KeepAlive(this);
		}

		protected override unsafe void OnCommand(TFlex.Model.Document document, int id)
		{
			switch (id)
			{
				case 100102:
					Module1.StopVive((CTfw32Doc*)TFlex.Container.Manager.GetDocumentPtr(document).ToPointer());
					break;
				case 100115:
					// SettingsForm gets the same load-menu options that command 100118 passes to
					// ReloadSettingsIfChanged.
					using (var form = new SettingsForm(Module1.GetLoadMenuOptions()))
					{
						form.ShowDialog();
					}
					break;
				case 100116:
					Module1.ResetVRSettings();
					break;
				case 100117:
					using (var dialog = new System.Windows.Forms.OpenFileDialog())
					{
						dialog.Filter = Strings.GetString("VRSettings_FileFilter");
						if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							Module1.LoadVRSettings(dialog.FileName);
						}
					}
					break;
				case 100118:
					// Settings are reloaded before StartVive, so a run uses the current options.
					Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
					Module1.StartVive((CTfw32Doc*)TFlex.Container.Manager.GetDocumentPtr(document).ToPointer());
					break;
				case 100119:
					// Rather than starting VR directly, this shows a camera context menu at the
					// mouse position.
					Module1.CreateCameraContextMenu(document, "StartVRSceneMenu").Show(System.Windows.Forms.Cursor.Position);
					break;
				case 100121:
					// HelpWindowOpeningEventHandler reads state 1 to choose topic 100 and then
					// clears it.
					HelpPathInfo.HelpState = 1;
					ShowHelpWindow();
					break;
			}
			GC.KeepAlive(this);
		}

		protected override void OnExited()
		{
			this._destroyed = true;
			Module1.OnDestroyApplication();
			Strings.Release();
			Icons.Release();
			GC.KeepAlive(this);
		}

		protected override void OnCreateTools()
		{
			_RegisterCommand(100102, Module1.GetCommandTitle(100102));
			_RegisterCommand(100115, Module1.GetCommandTitle(100115));
			_RegisterCommand(100116, Module1.GetCommandTitle(100116));
			_RegisterCommand(100117, Module1.GetCommandTitle(100117));
			_RegisterCommand(100118, Module1.GetCommandTitle(100118));
			_RegisterCommand(100119, Module1.GetCommandTitle(100119));
			_RegisterCommand(100121, Module1.GetCommandTitle(100121));

			// The tab's GUID is stored so isActiveVRRibbon can compare it with the active ribbon
			// tab.
			Guid tabMetaGUID = Guid.Parse("ccefd07e-d395-42a7-8f2e-c6c2a533d95a");
			var tab = new TFlex.RibbonTab(Strings.GetString("VRRibbon_TabName"), base.ID, this, tabMetaGUID, true);
			this.ribbonGUID = tab.GUID;
			createRibbonGroup(tab);
		}

		protected override unsafe void ClosingDocumentEventHandler(TFlex.DocumentEventArgs args)
		{
			// Skipped after OnExited, once Module1.OnDestroyApplication has run.
			if (this._destroyed == false)
			{
				Module1.StopVive((CTfw32Doc*)TFlex.Container.Manager.GetDocumentPtr(args.Document).ToPointer());
			}
			GC.KeepAlive(this);
		}

		protected override void DocumentOpenEventHandler(TFlex.DocumentEventArgs args)
		{
			args.Document.AttachPlugin(this);
		}

		protected override unsafe void TrackingContextPopupMenuEventHandler(TFlex.TrackingContextPopupMenuEventArgs args)
		{
			// Without a license, no VR items are added to the menu.
			if (IsLicenseValid == false)
			{
				GC.KeepAlive(this);
				return;
			}

			// When the VR system is ready, only the stop item is added; otherwise the start item
			// also needs a selected camera.
			if (Module1.IsViveSystemReady(Module1.GetViveSystem()))
			{
				args.Menu.Append(100102, Module1.GetCommandTitle(100102), this);
			}
			else
			{
				var document = (CTfw32Doc*)TFlex.Container.Manager.GetDocumentPtr(args.Document).ToPointer();
				if (Module1.IsCameraSelected(document))
				{
					args.Menu.Append(100118, Module1.GetCommandTitle(100118), this);
				}
			}

			// Settings items follow a separator and appear only while VR is not working and a
			// camera is selected.
			if (!Module1.IsVRWork())
			{
				var document = (CTfw32Doc*)TFlex.Container.Manager.GetDocumentPtr(args.Document).ToPointer();
				if (Module1.IsCameraSelected(document))
				{
					args.Menu.AppendSeparator();
					args.Menu.Append(100115, Module1.GetCommandTitle(100115), this);
					args.Menu.Append(100116, Module1.GetCommandTitle(100116), this);
					args.Menu.Append(100117, Module1.GetCommandTitle(100117), this);
				}
			}
		}

		protected override void OnUpdateCommand(TFlex.Command.CommandUI command)
		{
			// Without a license, every command is disabled, help included.
			if (IsLicenseValid == false)
			{
				command.Enable(false);
				GC.KeepAlive(this);
				return;
			}

			// With no active document, commands outside 100115–100117 are disabled except help.
			// IDs inside that range reach no branch and keep their state.
			if ((TFlex.Application.ActiveDocument == null) && 
				(command.ID < 100115 || 
				command.ID > 100117))
			{
				command.Enable(command.ID == 100121);
			}
			else if (command.ID == 100102)
			{
				// Stop is enabled only while VR works; the start commands 100118 and 100119 are
				// the reverse.
				command.Enable(Module1.IsVRWork());
			}
			else if (command.ID == 100118 || 
				command.ID == 100119)
			{
				command.Enable(!Module1.IsVRWork());
			}
			else if (command.ID == 100121)
			{
				command.Enable(true);
			}

			GC.KeepAlive(this);
		}

		protected override void HelpWindowOpeningEventHandler(TFlex.HelpWindowOpeningEventArgs args)
		{
			// A pending HelpState takes priority over the ribbon check. State 2 picks topic 300,
			// and any other nonzero state leaves the topic unset.
			if (IsLicenseValid && HelpPathInfo.HelpState != 0)
			{
				args.HelpFilePath = GetHelpPath();

				switch (HelpPathInfo.HelpState)
				{
					case 1:
						args.HelpTopic = (System.IntPtr)100;
						break;

					case 2:
						args.HelpTopic = (System.IntPtr)300;
						break;
				}

				// Clearing the flag sends later help requests to the ribbon check or the host
				// default.
				HelpPathInfo.HelpState = 0;
				GC.KeepAlive(this);
			}
			else if (IsLicenseValid && this.isActiveVRRibbon())
			{
				// Help opened while the VR ribbon tab is active shows topic 200 of the same file.
				args.HelpFilePath = GetHelpPath();
				args.HelpTopic = (System.IntPtr)200;
				GC.KeepAlive(this);
			}
			else
			{
				base.HelpWindowOpeningEventHandler(args);
			}
		}

		protected internal static string GetName()
		{
			return null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManagedResources();
			}
		}

		public override sealed void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		private void DisposeManagedResources()
		{
		}
	}
}
