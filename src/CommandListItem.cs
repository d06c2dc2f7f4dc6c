/*
 * Pairs a display string with a Vive.Command and an enabled flag, so a list control that shows
 * items through ToString displays the text while the caller reads back the command.
 */
using System.Runtime.InteropServices;

class CommandListItem
{
	private Vive.Command command;
	private bool disable;
	private string text;

	public CommandListItem(string commandText, Vive.Command command)
	{
		this.command = command;
		this.text = commandText;
		// Items start enabled; callers set Disable afterwards.
		this.disable = false;
	}

	public bool Disable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.disable;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.disable = value;
		}
	}

	public string Text
	{
		get
		{
			return this.text;
		}
		set
		{
			this.text = value;
		}
	}

	public Vive.Command Command
	{
		get
		{
			return this.command;
		}
		set
		{
			this.command = value;
		}
	}

	public override string ToString()
	{
		return this.text;
	}
}
