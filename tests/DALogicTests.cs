/*
 * Tests of DALogic: web strings, W3.CSS colours, the portable RelayCommand.
 */
using DALogic.Mvvm;
using DALogic.Web;
using DALogic.Web.W3CSS;
using Xunit;

namespace Tests
{
    public class DALogicTests
    {
        [Theory]
        [InlineData("12,50 €", "12,50 &euro;")]
        [InlineData("£ 3 & \"x\" <b>", "&pound; 3 & \"x\" <b>")]
        [InlineData(null, "")]
        public void ConvertCurrencyToHtml_OnlyCurrencySigns(string text, string expected)
        {
            Assert.Equal(expected, WebStringUtils.ConvertCurrencyToHtml(text));
        }

        [Theory]
        [InlineData("Bitte \"etwas\" wählen", "Bitte &quot;etwas&quot; wählen")]
        [InlineData("A & B <i>'€ £'</i>", "A &amp; B &lt;i&gt;&#39;€ £&#39;&lt;/i&gt;")]
        [InlineData("&euro;", "&amp;euro;")]
        public void EscapeHtml_EscapesQuotesAndAmpersands(string text, string expected)
        {
            Assert.Equal(expected, WebStringUtils.EscapeHtml(text));
        }

        [Theory]
        [InlineData("w3-red", "f44336")]
        [InlineData("light-grey", "f1f1f1")]
        [InlineData("#A0B1C2", "a0b1c2")]
        [InlineData("00ff00", "00ff00")]
        public void GetHtmlColorFromString_HexWithoutHash(string setting, string expected)
        {
            Assert.Equal(expected, new W3CSSUtil().GetHtmlColorFromString(setting));
        }

        [Fact]
        public void RelayCommand_RunsAndRaisesCanExecuteChangedWithoutWpf()
        {
            bool enabled = false;
            int runs = 0, changes = 0;
            var cmd = new RelayCommand(() => runs++, () => enabled);
            cmd.CanExecuteChanged += (s, e) => changes++;
            Assert.False(cmd.CanExecute(null));
            enabled = true;
            cmd.RaiseCanExecuteChanged();
            cmd.Execute(null);
            Assert.Equal(1, changes);
            Assert.Equal(1, runs);
        }
    }
}
