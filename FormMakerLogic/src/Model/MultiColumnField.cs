/*
 * Row of up to four fields side by side (the fields are SubFields).
 */
namespace FormMakerLogic.Model
{
    public class MultiColumnField : AFormFieldData
    {
    }
}
