/*
 * Shows the settings dialog and edits, through a raw pointer, the one LoadMenuOptions struct it
 * was given: background and text colours, light mode, and one bit per command. The constructor
 * copies the struct's values into the controls. It then lets Module1.AdjustFormControlSizes
 * measure the label column width w, and lays out every row from w. OnOk reverses the copy into the
 * same struct, then has Module1 write the settings file. The struct must stay valid for as long as
 * the form exists, since nothing is copied out of it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Vive
{
	/// <summary>
	/// The VR settings dialog of command 100115. OK stores the choices in the options and writes the
	/// user's settings file; Cancel changes nothing. F1 opens the settings help topic.
	/// </summary>
	internal unsafe class SettingsForm : Form
	{
		/// <summary>
		/// Not owned by the form. Both the constructor and OnOk read and write through it, so it
		/// must point at live memory that does not move until the form is gone.
		/// </summary>
		private readonly LoadMenuOptions* options;
		internal readonly Button BackgroundButton = new Button();
		internal readonly Button TextButton = new Button();
		internal readonly ComboBox LightModeBox = new ComboBox();
		internal readonly CheckedListBox CommandList = new CheckedListBox();

		public SettingsForm(LoadMenuOptions* options)
		{
			this.options = options;
			Text = Module1.GetCommandTitle(100115);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			// Without this, F1 pressed while a child control has focus would go to that control
			// and never reach OnKeyDown below.
			KeyPreview = true;

			// The background is kept as 0xRRGGBB, so 0x404040 gives R = G = B = 64. The text
			// colour is a Win32 COLORREF with red in the low byte, hence the two different
			// conversions.
			int color = options->BackgroundColor;
			BackgroundButton.BackColor = Color.FromArgb((color >> 16) & 255, (color >> 8) & 255, color & 255);
			TextButton.BackColor = ColorTranslator.FromWin32(options->TextColor);
			BackgroundButton.Click += Module1.OnColorButtonClick;
			TextButton.Click += Module1.OnColorButtonClick;
			LightModeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// The list index must equal the mode value 0–2, because SelectedIndex is set straight
			// from LightMode and OnOk maps the selected name back through GetLightModeByName.
			for (sbyte mode = 0; mode < 3; mode++)
			{
				LightModeBox.Items.Add(Module1.GetLightModeName(mode));
			}
			LightModeBox.SelectedIndex = options->LightMode;
			CommandList.CheckOnClick = true;
			CommandList.Height = 180;
			foreach (Command command in Enum.GetValues(typeof(Command)))
			{
				var item = new CommandListItem(Module1.GetStringForCommand(command), command);
				// The bit number is the enum value, so a command whose value is 3 is on when mask
				// 8 is set. A command whose bit is clear starts unchecked and marked Disable.
				item.Disable = (options->Commands & (1 << (int)command)) == 0;
				CommandList.Items.Add(item, !item.Disable);
			}
			// The OK click runs OnOk before the DialogResult closes the form. Cancel has no
			// handler, so the struct is left as it was.
			var ok = new Button { Text = Strings.GetString("VRSettings_OK"), DialogResult = DialogResult.OK };
			var cancel = new Button { Text = Strings.GetString("VRSettings_Cancel"), DialogResult = DialogResult.Cancel };
			ok.Click += OnOk;
			AcceptButton = ok;
			CancelButton = cancel;

			string[] labelNames = { "VRSettings_BackgroundColor", "VRSettings_TextColor", "VRSettings_LightMode", "VRSettings_Commands" };
			Control[] fields = { BackgroundButton, TextButton, LightModeBox, CommandList };
			var labels = new Label[labelNames.Length];
			// The labels set the width of the first column; the fields keep their own sizes, and
			// the buttons fit their text without widening the column.
			var exclusions = new Dictionary<Control, int> { { ok, 1 }, { cancel, 1 } };
			for (int k = 0; k < labels.Length; k++)
			{
				labels[k] = new Label { Text = Strings.GetString(labelNames[k]) };
				// Each field gets -1, while the OK and Cancel buttons get 1.
				exclusions[fields[k]] = -1;
			}
			Controls.AddRange(labels);
			Controls.AddRange(fields);
			Controls.Add(ok);
			Controls.Add(cancel);
			int w = 0, h = 0;
			using (Graphics graphics = CreateGraphics())
			{
				// Fills w with the label column width through its pointer. All positions below are
				// offsets from it.
				Module1.AdjustFormControlSizes(graphics, this, &w, &h, exclusions);
			}
			// Labels sit at x = 10 and fields at 20 + w, each 200 wide. Rows advance by the taller
			// of the label and the field, plus 8. With w = 100 the fields span 120–320, Cancel
			// ends at 320, and the client area is 330 wide.
			int y = 10;
			for (int k = 0; k < labels.Length; k++)
			{
				labels[k].Location = new Point(10, y);
				fields[k].SetBounds(20 + w, y, 200, fields[k].Height);
				y += Math.Max(labels[k].Height, fields[k].Height) + 8;
			}
			cancel.Location = new Point(220 + w - cancel.Width, y);
			ok.Location = new Point(cancel.Left - 8 - ok.Width, y);
			ClientSize = new Size(230 + w, y + ok.Height + 10);
		}

		/// <summary>
		/// Commands is rebuilt from zero, so only the items checked now end up set. Each item's
		/// Disable flag is brought in line with its check box at the same time.
		/// </summary>
		internal void OnOk(object sender, EventArgs e)
		{
			Color background = BackgroundButton.BackColor;
			// Packs the colour back as 0xRRGGBB. For example, 10, 20, 30 gives 0x0a141e.
			options->BackgroundColor = (background.R << 16) | (background.G << 8) | background.B;
			options->TextColor = ColorTranslator.ToWin32(TextButton.BackColor);
			options->LightMode = Module1.GetLightModeByName((string)LightModeBox.SelectedItem);
			options->Commands = 0;
			for (int k = 0; k < CommandList.Items.Count; k++)
			{
				var item = (CommandListItem)CommandList.Items[k];
				item.Disable = !CommandList.GetItemChecked(k);
				if (!item.Disable)
				{
					options->Commands |= 1 << (int)item.Command;
				}
			}
			// Runs after every field of the struct is updated, so the written file matches the
			// dialog.
			Module1.WriteLoadMenuOptions(options);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				HelpPathInfo.HelpState = 2;
				TFlex.Application.ShowHelp();
				// Marked handled, yet still passed on to the base handler.
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}
	}
}
