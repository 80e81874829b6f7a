using UnityEngine;

namespace Assets.Scripts.Localizer
{
    /// <summary>
    /// The language of the game's texts: it holds values for Russian and defaults to English.
    /// </summary>
    public class AppLocalizer : MonoBehaviour
    {
        public SystemLanguage GetCurrentLanguage()
        {
            return UnityEngine.Application.systemLanguage;
        }

        /// <summary>
        /// True while only the default (English) values are held, that is for any language but
        /// Russian.
        /// </summary>
        public bool IsDefaultValues()
        {
            return GetCurrentLanguage() != SystemLanguage.Russian;
        }
    }
}
