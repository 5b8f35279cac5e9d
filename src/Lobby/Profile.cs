using UnityEngine;

namespace Games.Lobby
{
    public enum ProfileLevel
    {
        NEWBIE,
        BEGINNER,
        AMATEUR,
        SKILLED,
        TALENTED
    }

    /// <summary>
    /// The player's profile level, saved and read back at start.
    /// </summary>
    public class Profile : MonoBehaviour
    {
        public static Profile instance;
        public ProfileLevel profileLevel;

        public const string profileKey = "ProfileLevel";

        private void Awake()
        {
            instance = this;
            profileLevel = (ProfileLevel)PlayerPrefs.GetInt(profileKey, (int)profileLevel);
        }

        /// <summary>
        /// The tasks check the saved statistics at start, as on each return from a game.
        /// </summary>
        private void Start()
        {
            InventoryManager.instance.LoadTask();
        }

        /// <summary>
        /// The level after the current one; TALENTED stays TALENTED.
        /// </summary>
        public ProfileLevel NextProfile()
        {
            if (profileLevel == ProfileLevel.TALENTED)
            {
                return profileLevel;
            }
            return profileLevel + 1;
        }

        public void SetProfileLevel(ProfileLevel level)
        {
            profileLevel = level;
            PlayerPrefs.SetInt(profileKey, (int)level);
        }
    }
}
