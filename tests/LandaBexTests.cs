/*
 * Checks that TelerikThemeFactory.GetTheme maps each of its name constants to the matching Telerik
 * theme class, and that a name it does not know falls back to FluentTheme; each InlineData row
 * pairs one name with the type the returned object must have.
 */
using LandaBex.Logic;
using Telerik.Windows.Controls;
using Xunit;

namespace Tests
{
    public class LandaBexTests
    {
        [Theory]
        [InlineData(TelerikThemeFactory.Fluent, typeof(FluentTheme))]
        [InlineData(TelerikThemeFactory.Windows7, typeof(Windows7Theme))]
        [InlineData(TelerikThemeFactory.Windows8, typeof(Windows8Theme))]
        [InlineData(TelerikThemeFactory.Vista, typeof(VistaTheme))]
        [InlineData(TelerikThemeFactory.Material, typeof(MaterialTheme))]
        [InlineData(TelerikThemeFactory.Crystal, typeof(CrystalTheme))]
        [InlineData(TelerikThemeFactory.Office, typeof(Office2016Theme))]
        [InlineData(TelerikThemeFactory.VisualStudio, typeof(VisualStudio2019Theme))]
        [InlineData("Unknown", typeof(FluentTheme))]
        public void ThemeFactoryGivesTheClassForEachName(string name, System.Type expected)
        {
            Assert.IsType(expected, TelerikThemeFactory.GetTheme(name));
        }
    }
}
