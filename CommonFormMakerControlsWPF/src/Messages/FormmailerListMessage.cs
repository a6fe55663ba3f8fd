namespace CommonFormMakerControlsWPF.Messages {
	/// <summary>
	/// Message for type of Formmailer
	/// </summary>
	public class FormmailerListMessage {
	}
}
