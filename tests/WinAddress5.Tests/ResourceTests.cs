/*
 * Checks that every string caption of Resource has a non-empty text in the neutral set and in each
 * of five translations.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using WinAddress5.Languages;
using Xunit;

namespace WinAddress5
{
    public class ResourceTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("de")]
        [InlineData("es")]
        [InlineData("fr")]
        [InlineData("it")]
        [InlineData("tr")]
        public void EveryCaptionHasATextInTheLanguage(string language)
        {
            // Only the language's own set, with no fall-back to the English text.
            ResourceSet set = Resource.ResourceManager.GetResourceSet(new CultureInfo(language), true, false);
            // With tryParents false, GetResourceSet returns null when the culture has no set of
            // its own, so a missing language fails here.
            Assert.NotNull(set);
            string[] keys = typeof(Resource).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToArray();
            // 119 is the count of static non-public string properties on Resource, so adding or
            // removing a caption fails here until this number changes.
            Assert.Equal(119, keys.Length);
            Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(set.GetString(key)), key));
        }
    }
}
