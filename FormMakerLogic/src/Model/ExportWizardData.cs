/*
 * Settings of the export wizard steps: the iframe that loads the exported file
 * and the iframe that carries the form itself.
 */
namespace FormMakerLogic.Model
{
    public class ExportWizardData
    {
        public EmbeddedIFrameStep EmbeddedIFrame { get; } = new EmbeddedIFrameStep();
        public StandardIFrameStep StandardIFrame { get; } = new StandardIFrameStep();
    }

    public class EmbeddedIFrameStep
    {
        public string Height { get; set; } = "600";
        public string Width { get; set; } = "100%";
        public string Name { get; set; } = "formframe";
        public bool CompressHtml { get; set; }
        public bool Frameborder { get; set; }
        public bool Responsive { get; set; } = true;
        public bool Transparent { get; set; } = true;
        // 0 no, 1 yes, 2 automatic
        public int Scrollbars { get; set; } = 2;
    }

    public class StandardIFrameStep
    {
        public string Height { get; set; } = "600";
        public string Width { get; set; } = "100%";
        public string Name { get; set; } = "formframe";
        // the exported file the iframe loads
        public string FileName { get; set; } = "";
        public bool Frameborder { get; set; }
        public bool Responsive { get; set; } = true;
        public bool Transparent { get; set; } = true;
        // 0 no, 1 yes, 2 automatic
        public int Scrollbars { get; set; } = 2;
    }
}
