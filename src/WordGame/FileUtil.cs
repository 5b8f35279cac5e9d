using System;
using System.IO;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// An object saved as JSON in a file under the game's data folder.
    /// </summary>
    public static class FileUtil<T> where T : class
    {
        /// <summary>
        /// The saved object, or null when the file is missing or unreadable.
        /// </summary>
        public static T LoadFile(string fileName)
        {
            try
            {
                return JsonUtility.FromJson<T>(File.ReadAllText(FilePath(fileName)));
            }
            catch (Exception e) when (e is IOException || e is ArgumentException)
            {
                return null;
            }
        }

        public static void SaveFile(string fileName, T data)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath(fileName), JsonUtility.ToJson(data));
        }

        static string FilePath(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, fileName);
        }
    }
}
