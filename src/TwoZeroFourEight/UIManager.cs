using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games.Lobby;

namespace Games.TwoZeroFourEight
{
	/// <summary>
	/// The board's screens, taps and sounds: screens pushed over the board, a hold on taps, the back
	/// step and the button and merge sounds.
	/// </summary>
	public class UIManager : MonoBehaviour
	{
		public static UIManager UIinstance;

		public static bool isTouchAvailable = true;

		public GameObject pauseScreen;

		public AudioSource clickSound;

		public AudioSource jellySound;

		private Stack<GameObject> screens = new Stack<GameObject>();

		/// <summary>
		/// A new board starts unpaused with taps on, whatever the last board left behind.
		/// </summary>
		void Awake()
		{
			UIinstance = this;
			isTouchAvailable = true;
			Constants.isGamePause = false;
		}

		/// <summary>
		/// Makes the prefab at folder/name, under this object so that it leaves with the scene.
		/// </summary>
		public GameObject SpawnObjectFromResource(string folder, string name)
		{
			GameObject go = (GameObject)Instantiate(Resources.Load(folder + "/" + name), transform);
			go.name = name;
			return go;
		}

		public void Push(GameObject screen)
		{
			screens.Push(screen);
			screen.SetActive(true);
		}

		public void OnCloseButtonPressed()
		{
			Destroy(screens.Pop());
		}

		public void DisableTouch(float seconds)
		{
			isTouchAvailable = false;
			StartCoroutine(EnableTouch(seconds));
		}

		IEnumerator EnableTouch(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			isTouchAvailable = true;
		}

		/// <summary>
		/// While paused the pause screen closes and play goes on; otherwise back to the lobby.
		/// </summary>
		public void OnBackButtonPressed()
		{
			if (Constants.isGamePause)
			{
				pauseScreen.SetActive(false);
				Constants.isGamePause = false;
			}
			else
			{
				GameManager.instance.Lobby();
			}
		}

		public void OnBtnClickSound(GameObject button, bool play)
		{
			if (play)
			{
				clickSound.Play();
			}
		}

		public void Joint_Jelly_Sound()
		{
			jellySound.Play();
		}

		public bool isInternetAvailable()
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}
}
