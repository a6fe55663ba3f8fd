namespace CommonFormMakerControlsWPF.Messages {
	/// <summary>
	/// Message for opening extended settings
	/// </summary>
	public class ExtendedSettingsDialogMessage {
	}
}
