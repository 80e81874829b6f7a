using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Media;
using Assets.Scripts.Pages.Settings;

namespace Assets.Scripts
{
    /// <summary>
    /// The program's start: the stored options and the media player of the game.
    /// </summary>
    public class Application : ApplicationBase
    {
        public static readonly OptionsProvider AppOptions = new OptionsProvider();

        /// <summary>
        /// The media player on the application's object.
        /// </summary>
        public static MediaPlayer AppMediaPlayer
        {
            get { return Current.GetComponent<MediaPlayer>(); }
        }
    }
}
