namespace Vive
{
	/// <summary>
	/// The commands the VR controllers can run. The settings file names them with
	/// Module1.GetCommandName.
	/// </summary>
	internal enum Command
	{
		Move,
		PickUp,
		Transformation,
		RunAction,
		Teleport,
		Section,
		Navigation,
		Manipulator,
		ShowHide,
		Measuring,
		Annotation
	}
}

internal enum MessageType
{
	mtInformation,
	mtWarning,
	mtError
}
