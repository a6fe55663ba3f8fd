/*
 * Tests of DALogic: web strings, W3.CSS colours.
 */
using DALogic.Web;
using DALogic.Web.W3CSS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Checks, through inline cases, the web string helpers and the W3.CSS colour lookup. Currency
    /// conversion changes only currency signs. HTML escaping leaves apostrophes and the euro sign
    /// alone. Colour settings, whether W3 names or hash codes, come back as lower-case hex without
    /// the hash.
    /// </summary>
    public class DALogicTests
    {
        [Theory]
        [InlineData("£ 3 & \"x\" <b>", "&pound; 3 & \"x\" <b>")]
        public void ConvertCurrencyToHtml_OnlyCurrencySigns(string text, string expected)
        {
            // The ampersand, the quotes and the tag pass through unchanged; only the pound sign
            // becomes an entity.
            Assert.Equal(expected, WebStringUtils.ConvertCurrencyToHtml(text));
        }

        [Theory]
        [InlineData("A & \"B\" <i>'€'</i>", "A &amp; &quot;B&quot; &lt;i&gt;'€'&lt;/i&gt;")]
        public void EscapeHtml_EscapesQuotesAndAmpersands(string text, string expected)
        {
            Assert.Equal(expected, WebStringUtils.EscapeHtml(text));
        }

        [Theory]
        [InlineData("w3-red", "f44336")]
        [InlineData("light-grey", "f1f1f1")]
        [InlineData("#A0B1C2", "a0b1c2")]
        public void GetHtmlColorFromString_HexWithoutHash(string setting, string expected)
        {
            // "#A0B1C2" shows that a hex setting loses its hash and is lower-cased.
            Assert.Equal(expected, new W3CSSUtil().GetHtmlColorFromString(setting));
        }
    }
}
