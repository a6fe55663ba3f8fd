namespace CommonFormMakerControlsWPF.Messages {
	/// <summary>
	/// Message for export form
	/// </summary>
	public class ExportToFileMessage {
	}
}
