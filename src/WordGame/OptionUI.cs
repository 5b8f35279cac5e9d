/*
 * Keeps the sound and music toggles in sync with two stored boolean preferences, each defaulting
 * to true. Each button flips its stored flag, plays a click and applies the change through
 * SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.WordGame
{
    public class OptionUI : MonoBehaviour
    {
        public Toggle soundToggle, musicToggle;
        private void Awake()
        {
            SetSoundUI();

        }
        public void OnSoundButton()
        {
            // Reads the current value, using true when nothing is stored, and writes back its
            // negation.
            GamePlayerPrefs.SetBool(ConstantStrings.SOUND, !GamePlayerPrefs.GetBool(ConstantStrings.SOUND, true));
            SoundManager.instance.ClickPlay();
            SoundManager.instance.SetVolume();
        }
        public void OnMusicButton()
        {
            GamePlayerPrefs.SetBool(ConstantStrings.MUSIC, !GamePlayerPrefs.GetBool(ConstantStrings.MUSIC, true));
            SoundManager.instance.ClickPlay();
            SoundManager.instance.SetMusic();
        }
        public void SetSoundUI()
        {

            soundToggle.isOn = GamePlayerPrefs.GetBool(ConstantStrings.SOUND, true);
            musicToggle.isOn = GamePlayerPrefs.GetBool(ConstantStrings.MUSIC, true);

            // Writing each flag back with its own value stores the default true when nothing was
            // saved before. SoundManager is then applied from these stored values.
            GamePlayerPrefs.SetBool(ConstantStrings.SOUND, GamePlayerPrefs.GetBool(ConstantStrings.SOUND, true));
            GamePlayerPrefs.SetBool(ConstantStrings.MUSIC, GamePlayerPrefs.GetBool(ConstantStrings.MUSIC, true));
            SoundManager.instance.SetMusic();
            SoundManager.instance.SetVolume();


        }
    }
}
