// Stand-in for I2 Localization's LocalizationManager: English terms read from Resources/I2Languages.json (term -> text); a term not in the file gives its own name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private const string English = "English";
        private const string LanguagePrefsKey = "I2 Language";
        private const string TermsFile = "I2Languages.json";

        private static Dictionary<string, string> _terms;
        private static string _currentLanguage;

        public static string CurrentLanguage
        {
            get
            {
                if (_currentLanguage == null)
                {
                    string saved = PlayerPrefs.GetString(LanguagePrefsKey, English);
                    _currentLanguage = GetAllLanguages(true).Contains(saved) ? saved : English;
                }
                return _currentLanguage;
            }
            set
            {
                // Only a language the terms are written in can be chosen; I2 keeps the choice for the next start.
                if (GetAllLanguages(true).Contains(value))
                {
                    _currentLanguage = value;
                    PlayerPrefs.SetString(LanguagePrefsKey, value);
                }
            }
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            return new List<string> { English };
        }

        public static string GetTranslation(string Term)
        {
            if (_terms == null)
            {
                _terms = LoadTerms();
            }
            string text;
            return _terms.TryGetValue(Term, out text) ? text : Term;
        }

        private static Dictionary<string, string> LoadTerms()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", TermsFile);
            if (!File.Exists(path))
            {
                return new Dictionary<string, string>();
            }
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }
    }
}
