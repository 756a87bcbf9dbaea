/*
 * Builds the list of selectable UI languages. LangList first applies the saved lang setting to the
 * resource culture. It then adds six fixed entries (de, en, es, fr, it, tr), each labelled with
 * its culture's native name, and returns them sorted by that label.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WinAddress5.Properties;

namespace WinAddress5.Languages
{
    class LanguageList
    {
        public int Id { get; set; }
        public string Language { get; set; }
        public string Kod { get; set; }
        public static List<LanguageList> LangList()
        {
            // Runs on every call. A saved lang that is not a valid culture name makes the
            // CultureInfo constructor throw before any list is built.
            Resource.Culture = new CultureInfo(Settings.Default.lang);
            var lang = new List<LanguageList>();
            var culture = new CultureInfo("de");
            lang.Add(new LanguageList { Id = 0, Language = culture.NativeName, Kod = "de" });
            culture = new CultureInfo("en");
            lang.Add(new LanguageList { Id = 1, Language = culture.NativeName, Kod ="en" });
            culture = new CultureInfo("es");
            lang.Add(new LanguageList { Id = 2, Language = culture.NativeName, Kod = "es" });
            culture = new CultureInfo("fr");
            lang.Add(new LanguageList { Id = 3, Language = culture.NativeName, Kod = "fr" });
            culture = new CultureInfo("it");
            lang.Add(new LanguageList { Id = 4, Language = culture.NativeName, Kod = "it" });
            culture = new CultureInfo("tr");
            lang.Add(new LanguageList { Id = 5, Language = culture.NativeName, Kod = "tr" });
            // Each Id stays with its entry after sorting, so a list position need not equal the
            // Id. Look entries up by Id or Kod, not by index.
            return lang.OrderBy(language => language.Language).ToList();
        }
    }
}
