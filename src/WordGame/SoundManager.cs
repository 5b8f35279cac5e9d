/*
 * Plays effect clips through the effects source and starts the music source in Start. Awake stores
 * the component in a static instance so other scripts can call it. Each Play rereads the SOUND
 * flag before the clip starts. The music mute changes only when SetMusic is called.
 */
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// Plays the sound effects on one source and the music on another; the saved SOUND and MUSIC
    /// settings mute them.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so a second SoundManager in the scene replaces the first as the one
        /// others reach.
        /// </summary>
        public static SoundManager instance;
        public AudioSource effects, music;
        public AudioClip click, error, shuffle, win;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            music.Play();
        }

        public void ClickPlay()
        {
            Play(click);
        }

        public void ErrorSFX()
        {
            Play(error);
        }

        public void ShufflePlay()
        {
            Play(shuffle);
        }

        public void WiningSoundPlay()
        {
            Play(win);
        }

        public void SetVolume()
        {
            effects.mute = !GamePlayerPrefs.GetBool(ConstantStrings.SOUND, true);
        }

        public void SetMusic()
        {
            music.mute = !GamePlayerPrefs.GetBool(ConstantStrings.MUSIC, true);
        }

        /// <summary>
        /// Mute is refreshed before every clip, so a changed SOUND setting applies to the next
        /// effect even if SetVolume was never called. Assigning a new clip and calling Play
        /// restarts the single effects source, so a new effect cuts off the one still playing
        /// instead of overlapping it.
        /// </summary>
        void Play(AudioClip clip)
        {
            SetVolume();
            effects.clip = clip;
            effects.Play();
        }
    }
}
