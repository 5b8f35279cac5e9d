/*
 * Drives the lobby screens: several UIView screens, each reachable through a static instance, and
 * a popup listing the tasks for the current profile level. ViewController hides the welcome,
 * service-loader and game-loader views at start, then shows the debug view or the welcome view,
 * and hides the old view whenever it shows a new one. ViewWelcome starts each game the same way:
 * it sets GameManager's current game, logs a start event, asks GameManager to start the matching
 * scene and records a play in the game statistics. It also computes how many of the profile
 * level's tasks are complete. Both ViewWelcome and the popup use the profile level as an index
 * into InventoryManager's levelAchievementLists. ViewGameLoader hides itself one second after any
 * scene finishes loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace Games.Lobby
{
    /// <summary>
    /// Rows are created on each Show and destroyed on each Hide, so the row list holds entries only
    /// while the popup is open.
    /// </summary>
    public class ProfileDescriptionUIPopup : UIPopUpMenu
    {
        /// <summary>
        /// Assigned in Awake. ViewWelcome.OpenTaskInformationPopup reaches the popup through this
        /// field, so it is null until this object has awoken.
        /// </summary>
        public static ProfileDescriptionUIPopup instance;
        /// <summary>
        /// Holds the rows that FillData instantiates. ResetData destroys each row and clears the
        /// list.
        /// </summary>
        public List<TaskInformation> taskInformationList;
        public ScrollRect scrollRect;
        public LayoutGroup layoutGroup;
        /// <summary>
        /// Template that FillData clones once per task. The template itself is never added to the
        /// list.
        /// </summary>
        public TaskInformation taskInformation;
        public Transform parentInfo;
        public Text profileName;
        public override void Awake()
        {
            instance = this;
            base.Awake();
        }
            /// <summary>
            /// Runs the base Show first, then builds the rows. It then re-enables the scroll rect
            /// and layout group, which ResetData turns off.
            /// </summary>
            public override void Show(bool animated)
            {
                base.Show(animated);
                FillData();
                scrollRect.enabled = true;
                layoutGroup.enabled = true;
            }

            /// <summary>
            /// Rows are destroyed right after the base hide. The next Show therefore rebuilds them
            /// from the current task states instead of showing stale ones.
            /// </summary>
            public override void Hide(bool animated)
            {
                base.Hide(animated);
                ResetData();
            }
            public override void PopUpAppeared()
            {
                base.PopUpAppeared();
            }
            public override void PopUpDisappeared()
            {
                base.PopUpDisappeared();
            }

            /// <summary>
            /// Unity's Destroy takes effect at the end of the frame, but the list is cleared at
            /// once. A FillData call in the same frame therefore starts from an empty list.
            /// </summary>
            public void ResetData()
            {
            foreach(TaskInformation row in taskInformationList)
            {
                Destroy(row.gameObject);
            }
            taskInformationList.Clear();
            scrollRect.enabled = false;
            layoutGroup.enabled = false;
            }
            public void FillData()
            {
            // The profile level enum is cast to int and used as the index, so a level past the end
            // of levelAchievementLists throws here.
            int profileLevel = (int)Profile.instance.profileLevel;
            LevelAchievement levelAchievement = InventoryManager.instance.levelAchievementLists[profileLevel];
            // The header shows the entry's profile value as text, not the profile level that was
            // used as the index.
            profileName.text = levelAchievement.profile.ToString();
            // Creates one row per task, in list order. An empty task list leaves the popup with no
            // rows.
            foreach(Task task in levelAchievement.taskList)
            {
                // Each row is tracked so ResetData can destroy it.
                TaskInformation row = Instantiate(taskInformation, parentInfo);
                taskInformationList.Add(row);
                // Each row receives the task's completion flag and its text.
                row.SetData(task.isTaskCompleted, task.taskInfo);
            }
            }

        /// <summary>
        /// Close action for the popup: animates the hide and leaves the rows destroyed, with
        /// scrolling and layout disabled.
        /// </summary>
        public void ClosePopUp()
        {
            Hide(true);
            ResetData();
            scrollRect.enabled = false;
            layoutGroup.enabled = false;
        }
    }
        /// <summary>
        /// Tracks a single current view so that only one of the views it switches between is shown
        /// at a time.
        /// </summary>
        public class ViewController : MonoBehaviour
        {
            // Singletone
            public static ViewController instance;
            public UIView viewServiceLoader;
            public UIView viewWelcome;
            public UIView viewGameLoader;
            public UIView debugView;
            /// <summary>
            /// Null until the first ChangeView, so that first call has nothing to hide.
            /// </summary>
            private UIView currentView;
            private void Awake()
            {
                instance = this;
            }
            void Start()
            {
                // All three views start hidden. A debugView assigned in the inspector then takes
                // priority over the welcome view.
                viewWelcome.Hide();
                viewServiceLoader.Hide();
                viewGameLoader.Hide();
            if (debugView != null)
                ChangeView(debugView);
            else
                ChangeView(viewWelcome);
        }

            /// <summary>
            /// Hides the previous view, then shows the target. Passing the current view hides it
            /// and shows it again. A null target throws at Show.
            /// </summary>
            public void ChangeView(UIView targetView)
            {
                if (currentView != null)
                {
                    currentView.Hide();
                }
                currentView = targetView;
                currentView.Show();
            }
        }
        public class ViewGameLoader : UIView
        {
            // singletone
            public static ViewGameLoader instance;
            public Image progress;
            public Text loadingText;

            /// <summary>
            /// The instance is set in Start, not Awake, so callers that run before this object's
            /// first Start see null. The sceneLoaded handler stays subscribed for every later scene
            /// load.
            /// </summary>
            void Start()
            {
                instance = this;
                SceneManager.sceneLoaded += OnSceneLoaded;
            }
            public override void Show()
            {
                base.Show();
            }
            public override void Hide()
            {
                // Resets the bar to empty so the next loading screen starts at zero.
                progress.fillAmount = 0;
                base.Hide();
            }
            public override void ShowAnimated(AnimationDirection sourceDirection)
            {
                base.ShowAnimated(sourceDirection);
            }
            public override void HideAnimated(AnimationDirection getAwayDirection)
            {
                base.HideAnimated(getAwayDirection);
            }
            /// <summary>
            /// Clears the current game and makes the Lobby scene active before unloading the game
            /// scene. The unload is asynchronous, so the game scene may remain loaded briefly after
            /// this returns.
            /// </summary>
            public void LobbyButton(string sceneName)
            {
                GameManager.instance.currentGame = GameMode.None;
                SceneManager.SetActiveScene(SceneManager.GetSceneByName("Lobby"));
                ViewWelcome.instance.Show();
                SceneManager.UnloadSceneAsync(sceneName);
            }
            IEnumerator ReloadScene(string sceneName)
            {
                SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene());
                AsyncOperation AO = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
                while (!AO.isDone)
                    yield return null;
                SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            }
            /// <summary>
            /// Expects a value from 0 to 100. For example, 45 shows the text "45" and sets
            /// fillAmount to 0.45.
            /// </summary>
            public void SetProgress(float progress)
            {
                loadingText.text = progress.ToString();
                this.progress.fillAmount = progress / 100;
            }
            /// <summary>
            /// Fires for every loaded scene, including additive ones, and each load starts its own
            /// delayed hide.
            /// </summary>
            public void OnSceneLoaded(Scene scene, LoadSceneMode mode)
            {
                StartCoroutine(HideLoadingPage());
            }

            IEnumerator HideLoadingPage()
            {
                // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the loader stays
                // visible until time resumes.
                yield return new WaitForSeconds(1);
                Hide();
            }

        }
        /// <summary>
        /// Every override forwards to UIView. The class adds only a static instance, set in Start,
        /// and a canGameLoad flag that starts as true.
        /// </summary>
        public class ViewGameOver : UIView
        {
            // singletone
            public static ViewGameOver instance;
            public bool canGameLoad = true;
            void Start()
            {
                instance = this;
            }
            public override void Show()
            {
                base.Show();
            }
            public override void Hide()
            {
                base.Hide();
            }
            public override void ShowAnimated(AnimationDirection sourceDirection)
            {
                base.ShowAnimated(sourceDirection);
            }
            public override void HideAnimated(AnimationDirection getAwayDirection)
            {
                base.HideAnimated(getAwayDirection);
            }
        }
        /// <summary>
        /// The overrides forward to UIView. The class adds only a static instance, set in Start.
        /// </summary>
        public class ViewGamePlay : UIView
        {
            public static ViewGamePlay instance;
            void Start()
            {
                instance = this;
            }
            public override void Show()
            {
                base.Show();
            }
            public override void Hide()
            {
                base.Hide();
            }
            public override void ShowAnimated(AnimationDirection sourceDirection)
            {
                base.ShowAnimated(sourceDirection);
            }
            public override void HideAnimated(AnimationDirection getAwayDirection)
            {
                base.HideAnimated(getAwayDirection);
            }
        }
        /// <summary>
        /// The overrides forward to UIView. The class adds only a static instance, set in Start.
        /// </summary>
        public class ViewServiceLoader : UIView
        {
            // singletone
            public static ViewServiceLoader instance;
            void Start()
            {
                instance = this;
            }
            public override void Show()
            {
                base.Show();
            }
            public override void Hide()
            {
                base.Hide();
            }
            public override void ShowAnimated(AnimationDirection sourceDirection)
            {
                base.ShowAnimated(sourceDirection);
            }
            public override void HideAnimated(AnimationDirection getAwayDirection)
            {
                base.HideAnimated(getAwayDirection);
            }
        }
            public class ViewWelcome : UIView
        {
            // singletone
            public static ViewWelcome instance;
            private bool isGameClickable = true;
            public Text profileName;
            public Text totalTaskCompletedInPercent;
            public Image filledImageTotalTaskCompleted;
            public GameInventoryManager gameInventoryManager;
            public ScrollRect scroll;

            void Start()
            {
                instance = this;
            }
            /// <summary>
            /// Enables scrolling, reloads inventory data and starts the animators before the base
            /// Show, so the view appears already up to date.
            /// </summary>
            public override void Show()
            {
                scroll.enabled = true;
                gameInventoryManager.LoadData();
                gameInventoryManager.EnableAnimators();
                base.Show();
            }
            public override void Hide()
            {
                // Reverses Show: stops scrolling and the animators, then hides.
                scroll.enabled = false;
                gameInventoryManager.DisableAnimators();
                base.Hide();
            }
            public override void ShowAnimated(AnimationDirection sourceDirection)
            {
                base.ShowAnimated(sourceDirection);
            }
            public override void HideAnimated(AnimationDirection getAwayDirection)
            {
                base.HideAnimated(getAwayDirection);
            }
            /// <summary>
            /// Each game handler runs the same four steps: set the current game, log the start,
            /// call StartGame with the SceneName member's name as text, then update the played
            /// count for that mode.
            /// </summary>
            public void HexaPuzzleGameClicked()
            {
                GameManager.instance.currentGame = GameMode.HexaPuzzle;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.HexaPuzzle);
                GameManager.instance.StartGame(GameMode.HexaPuzzle, SceneName.HomeHexaPuzzle.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.HexaPuzzle);
            }
            public void RollTheBallClicked()
            {
                GameManager.instance.currentGame = GameMode.RollTheBall;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.RollTheBall);
                GameManager.instance.StartGame(GameMode.RollTheBall, SceneName.HomeRollTheBall.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.RollTheBall);
            }
            public void HappyGlassClicked()
            {
                GameManager.instance.currentGame = GameMode.HappyGlass;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.HappyGlass);
                GameManager.instance.StartGame(GameMode.HappyGlass, SceneName.MainMenuHappyGlass.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.HappyGlass);
            }
            public void WordGameClicked()
            {
                GameManager.instance.currentGame = GameMode.WordGame;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.WordGame);
                GameManager.instance.StartGame(GameMode.WordGame, SceneName.WORDGAME_Game.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.WordGame);
            }
            /// <summary>
            /// Despite its name, this handler starts the TwoZeroFourEight mode and scene.
            /// </summary>
            public void Game5Clicked()
            {
                GameManager.instance.currentGame = GameMode.TwoZeroFourEight;
               FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.TwoZeroFourEight);
                GameManager.instance.StartGame(GameMode.TwoZeroFourEight, SceneName.TwoZeroFourEight.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.TwoZeroFourEight);
        }
            public void Game6Clicked()
            {
                GameManager.instance.currentGame = GameMode.Game6;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.Game6);
                GameManager.instance.StartGame(GameMode.Game6, SceneName.Game6.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.Game6);
        }
            public void Game7Clicked()
            {
                GameManager.instance.currentGame = GameMode.Game7;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.Game7);
                GameManager.instance.StartGame(GameMode.Game7, SceneName.Game7.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.Game7);
            }
            public void Game8Clicked()
            {
                GameManager.instance.currentGame = GameMode.Game8;
                FirebaseManager.instance.SubmitGameStartedLogFireBaseEvent(GameMode.Game8);
                GameManager.instance.StartGame(GameMode.Game8, SceneName.Game8.ToString());
                InventoryManager.instance.gameStatistitcs.UpdateGamePlayedEntry(GameMode.Game8);
        }
            /// <summary>
            /// Counts the completed tasks for the current profile level and shows them as a rounded
            /// percentage and a fill amount. For example, 3 of 4 gives "75%" and 0.75, while 1 of 3
            /// gives "33%" and about 0.333.
            /// </summary>
            public void LoadProfileView()
            {
            gameInventoryManager.LoadData();

            // Shows the profile level's own name, whereas the popup header shows the achievement
            // entry's profile value.
            profileName.text = Profile.instance.profileLevel.ToString();
            int profileLevel = (int)Profile.instance.profileLevel;
            LevelAchievement levelAchievement = InventoryManager.instance.levelAchievementLists[profileLevel];
            int total = levelAchievement.taskList.Count;
            int count = 0;
            foreach (Task task in levelAchievement.taskList)
            {
                if(task.isTaskCompleted)
                count++;
            }
            Debug.Log(count);
            // With no tasks, count is also 0, and 0f/0 would give NaN. The else branch shows a
            // blank label and an empty bar instead.
            if (total != 0)
            {
                float percentage = ((float)count / total) * 100;
                totalTaskCompletedInPercent.text = percentage.ToString("0") + "%";
                filledImageTotalTaskCompleted.fillAmount = percentage / 100;
            }
            else
            {
                totalTaskCompletedInPercent.text = string.Empty;
                filledImageTotalTaskCompleted.fillAmount = 0;
            }
            
            }
            /// <summary>
            /// Depends on ProfileDescriptionUIPopup.instance, which exists only after the popup has
            /// run Awake.
            /// </summary>
            public void OpenTaskInformationPopup()
            {
                ProfileDescriptionUIPopup.instance.Show(true);
            }
        public void OpenPrivacyPolicy()
        {
            // Opens the privacy policy page outside the app through Application.OpenURL.
            Application.OpenURL("http://studio.example/privacy-policy.html");
        }
    }
}
