using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Media
{
    /// <summary>
    /// Plays the clips under Resources/Sounds through the AudioSource on its object.
    /// </summary>
    public class MediaPlayer : MonoBehaviour
    {
        private const string SoundsPath = "Sounds/";

        /// <summary>
        /// Plays the named clip; with stopCurrent it replaces what plays, else it plays over it.
        /// </summary>
        public void PlaySound(string soundName, bool stopCurrent = true)
        {
            var clip = Resources.Load<AudioClip>(SoundsPath + soundName);
            if (clip == null)
            {
                Debug.LogError("MediaPlayer can`t find sound " + soundName + ".");
                return;
            }
            var audioSource = GetComponent<AudioSource>();
            if (stopCurrent)
            {
                audioSource.Stop();
                audioSource.clip = clip;
                audioSource.Play();
            }
            else
            {
                audioSource.PlayOneShot(clip);
            }
        }
    }
}
