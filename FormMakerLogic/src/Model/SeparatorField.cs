/*
 * Horizontal separator line.
 */
namespace FormMakerLogic.Model
{
    public class SeparatorField : AFormFieldData
    {
        /// <summary>
        /// Width starts at 100 and both margins at 0. The class sets no bounds on them.
        /// </summary>
        public int Width { get; set; } = 100;
        public int MarginTop { get; set; }
        public int MarginBottom { get; set; }
    }
}
