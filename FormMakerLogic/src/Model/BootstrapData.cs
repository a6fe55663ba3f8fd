/*
 * Design settings of the Bootstrap form (colours hex without '#').
 */
namespace FormMakerLogic.Model
{
    public class BootstrapData
    {
        // optimise for 0 small (sm), 1 medium (md), 2 large (lg), 3 extra large (xl) devices
        public int ResponsiveOptimization { get; set; } = 1;
        public string FontHeading { get; set; } = "";
        public string FontText { get; set; } = "";
        public int FontSize { get; set; } = 16;
        public int FontSizeHeading { get; set; } = 24;
        public string HeadingColor { get; set; } = "000000";
        public string BackgroundColor { get; set; } = "FFFFFF";
        public bool Transparent { get; set; } = true;
        // form fields
        public int VerticalSpacing { get; set; } = 16;
        public string BorderStyle { get; set; } = "solid";
        public string BorderColor { get; set; } = "CED4DA";
        public int BorderWidth { get; set; } = 1;
        public int BorderRadius { get; set; } = 4;
        public string ActiveBorderColor { get; set; } = "80BDFF";
        public bool OuterGlow { get; set; } = true;
        // 0 small, 1 standard, 2 large
        public int FormFieldSize { get; set; } = 1;
        // buttons: which the form shows, and whether the colours below apply
        public bool ButtonSend { get; set; } = true;
        public bool ButtonReset { get; set; }
        public bool ButtonPrint { get; set; }
        public bool ButtonCustom { get; set; }
        public string ButtonBackgroundColor { get; set; } = "007BFF";
        public string ButtonBackgroundColorMouseOver { get; set; } = "0069D9";
        public string ButtonFontColor { get; set; } = "FFFFFF";
        public string ButtonFontColorMouseOver { get; set; } = "FFFFFF";
    }
}
