using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    /// <summary>
    /// Interace für Dialogmanagement einer CheckBox-Liste
    /// </summary>
    public interface   ICheckboxListDialogService
    {
        /// <summary>
        /// zeigt einen Dialog zum Anlegen einer neuen Checkbox
        /// </summary>
        /// <param name="data">Falls nicht abgebrochen wurde, steht im Parameter data das Data-Objekt mit den Daten der Checkbox</param>
        /// <returns>gibt false zurück, wenn der Dialog mit Cancel beendet wurde</returns>
        bool NewCheckBoxDialog(ref CheckboxData data);

        /// <summary>
        /// Zeigt einen Dialog zum Bearbeiten einer Checkbox
        /// </summary>
        /// <param name="data">
        /// falls nicht mit Cancel beendet wird, dann enthält der Parameter data die geänderten Daten
        /// </param>
        /// <returns>Boolean falls OK, false es Cancel</returns>
        bool EditCheckBoxDialog(ref CheckboxData data);
        /// <summary>
        /// gibt true zurück, wenn wirklich gelöscht werden soll
        /// </summary>
        /// <returns></returns>
        bool DeleteQuery();
    }
}
