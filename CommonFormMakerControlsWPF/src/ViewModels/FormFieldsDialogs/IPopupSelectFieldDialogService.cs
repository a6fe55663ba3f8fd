using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    /// <summary>
    /// Interface für Dialogmanagement eines Popup-Auswahlfeldes
    /// </summary>
    public interface   IPopupSelectFieldDialogService
    {
        /// <summary>
        /// zeigt einen Dialog zum Anlegen eines neuen Eintrages im Popup-Auswahlfeld
        /// </summary>
        /// <param name="data">Falls nicht abgebrochen wurde, steht im Parameter data das Data-Objekt mit den Daten des Eintrages</param>
        /// <returns>gibt false zurück, wenn der Dialog mit Cancel beendet wurde</returns>
        bool NewItemDialog(ref PopupSelectItem data);

        /// <summary>
        /// Zeigt einen Dialog zum Bearbeiten eines Eintrages
        /// </summary>
        /// <param name="data">
        /// falls nicht mit Cancel beendet wird, dann enthält der Parameter data die geänderten Daten
        /// </param>
        /// <returns>Boolean falls OK, false es Cancel</returns>
        bool EditItemDialog(ref PopupSelectItem data);
        /// <summary>
        /// gibt true zurück, wenn wirklich gelöscht werden soll
        /// </summary>
        /// <returns></returns>
        bool DeleteQuery();
    }
}
