/*
 * Loads mini-game scenes additively on top of the lobby, returns to the lobby by unloading the
 * active scene, and pauses or resumes through Time.timeScale. StartGame records the mode and runs
 * LoadGame, and canGameLoad blocks a second start until that load finishes. GameOver and Lobby
 * pass the recorded mode to AdManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

// it will be used in game
namespace Games.Lobby
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;
        public GameMode currentGame = GameMode.None;
        public bool canGameLoad = true;
       
        private void Awake()
        {
            instance = this;
        }

        public void StartGame(GameMode mode, string sceneName)
        {
            if(canGameLoad == false)
            {
                return;
            }
            // Cleared before the coroutine starts, so a second tap during loading returns early;
            // only the end of LoadGame sets it back to true.
            canGameLoad = false;
            currentGame = mode;
            StartCoroutine(LoadGame(sceneName));
        }

   

        public void GameOver()
        {
            AdManager.instance.ShowInterstitial(currentGame);
        }

        public void Pause()
        {
            Time.timeScale = 0;
        }

        public void Resume()
        {
            Time.timeScale = 1;
        }

        public IEnumerator LoadGame(string sceneName)
        {
            // The WaitForSeconds below uses scaled time, so a paused timeScale of 0 would stall
            // the load.
            Time.timeScale = 1;
            ViewWelcome.instance.Hide();
            ViewGameLoader.instance.Show();

            yield return new WaitForSeconds(0.25f);
            // this will load new scene asynchronous
            AsyncOperation AO = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            while (!AO.isDone)
            {
                // Unity's load progress reaches 0.9 when loading finishes before activation, so
                // dividing by 0.9 maps it onto 0 to 100; for example, 0.45 shows as 50.
                ViewGameLoader.instance.SetProgress((AO.progress / .9f) * 100);
                yield return null;
            }
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            ViewGameLoader.instance.SetProgress(100);
            canGameLoad = true;
        }

        public void Lobby()
        {
            InventoryManager.instance.LoadTask();
            // The name is read before SetActiveScene, because afterwards the active scene would be
            // the lobby itself.
            var current = SceneManager.GetActiveScene().name;
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(SceneName.Lobby.ToString()));
            ViewWelcome.instance.Show();
            SceneManager.UnloadSceneAsync(current);

            instance.currentGame = GameMode.None;
            MediationManager.instance.RequestRewardBasedVideo();
            AdManager.instance.ShowInterstitial(GameMode.None);
        }


        // Reload 
        IEnumerator ReloadScene(string sceneName)
        {
            SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene());
            AsyncOperation AO = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            while (!AO.isDone)
            {

                yield return null;
            }
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
        }

        public void Reload(string sceneName)
        {
            StartCoroutine(ReloadScene(sceneName));
        }

        public void SwitchScene(string sceneName)
        {
            StartCoroutine(ReloadScene(sceneName));

        }


    }
}
