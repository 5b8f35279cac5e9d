/*
 * Runs a 4x4 sliding-number game whose board state is the Tile array, with one tile GameObject
 * under the "Tiles" child for each filled cell. Tile objects are found only by the position
 * computed from their row and column. A swipe starts one direction coroutine, guarded by isSwipe.
 * That coroutine merges equal neighbours in the array, then compacts it, starting a slide or merge
 * animation for each change. After a short wait it calls GenerateTile to add a tile and test for
 * game over. Taps are raycast and dispatched by the hit object's name, and the static flags in
 * Constants gate both kinds of input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games;
using Games.Lobby;

namespace Games.TwoZeroFourEight
{
	public class Gameplay_Script : MonoBehaviour
	{
		private Ray ray;

		private RaycastHit hit;

		/// <summary>
		/// Board state: the first index is the row (0 is the top row on screen) and the second is
		/// the column (0 is the left column). A 0 marks an empty cell; any other value is the
		/// number shown on that cell's tile.
		/// </summary>
		private int[,] Tile = new int[4, 4];

		private Transform Grid;

		/// <summary>
		/// Cells holding 0, rebuilt by GenerateTile around each spawn; the spawn picks a random
		/// entry and the game-over test reads its count.
		/// </summary>
		private List<Tiles> Empty_Tile_List;

		private List<Tiles> Fill_Tile_List;

		private List<Tiles> TestTileList;

		private int LevelHighScore;

		/// <summary>
		/// Static, so it is shared by every instance; Remove_Tile sets it to 0 and every merge adds
		/// the merged value to it.
		/// </summary>
		public static int LevelScore = 0;

		/// <summary>
		/// Cleared when a swipe coroutine starts and set again at its end, so further swipes are
		/// ignored for the roughly 0.3 s that one move takes.
		/// </summary>
		private bool isSwipe = true;

		/// <summary>
		/// Set by swiftTile and mergeTile whenever a tile slides or merges; GenerateTile spawns
		/// only while it is set and then clears it, so a swipe that changes nothing adds no tile.
		/// </summary>
		private bool isMove = true;

		private bool isTapEnable = true;

		private TextMesh score;

		private TextMesh highscore;

		/// <summary>
		/// Inspector colours applied to a tile's first child sprite: 2 and 4 when a tile spawns, 4
		/// through 2048 when a merge produces that value.
		/// </summary>
		public Color two;

		public Color four;

		public Color eight;

		public Color sixteen;

		public Color thirtyTwo;

		public Color sixtyFour;

		public Color oneTwoEight;

		public Color twoFiveSix;

		public Color fiveOneTwo;

		public Color oneZeroTwoFour;

		public Color twoZeroFourEight;

		/// <summary>
		/// Seconds a swipe coroutine waits after starting its animations before spawning; the
		/// slides and merges last 0.2 s, so they are over by then.
		/// </summary>
		private float waitToGenerateNewTileOffset = 0.25f;

		private void OnEnable()
		{
			// Handlers are added here and removed in OnDisable, so a disabled object receives no
			// swipes or taps.
			Gesture.onSwipeE+=new Gesture.SwipeHandler(this.OnSwipe);
			Gesture.onShortTapE+=new Gesture.ShortTapHandler(this.OnTap);
		}

		private void OnDisable()
		{
			Gesture.onSwipeE-=new Gesture.SwipeHandler(this.OnSwipe);
			Gesture.onShortTapE-=new Gesture.ShortTapHandler(this.OnTap);
		}

		private void Start()
		{
			// Start looks these objects up before calling Remove_Tile, which writes the score
			// texts and empties Grid.
			this.Grid = base.transform.Find("Tiles").transform;
			this.score = base.transform.Find("Score/Score/txt_score").GetComponent<TextMesh>();
			this.highscore = base.transform.Find("Score/Best/txt_bestscore").GetComponent<TextMesh>();
			// isHelp 0 means the help screen has never been shown. It is pushed now and play stays
			// paused; Remove_Tile then sees 1, leaves play mode off and stores 2, so later
			// launches skip this branch.
			if (PlayerPrefs.GetInt("isHelp", 0) == 0)
			{
				UIManager.UIinstance.Push(UIManager.UIinstance.SpawnObjectFromResource("Prefebs", "helpScreen"));
				PlayerPrefs.SetInt("isHelp", 1);
				Constants.isGamePause = true;
				Constants.isGamePlayMode = false;
				UIManager.UIinstance.DisableTouch(0.5f);
			}
			this.Empty_Tile_List = new List<Tiles>();
			this.Fill_Tile_List = new List<Tiles>();
			this.TestTileList = new List<Tiles>();
			this.Remove_Tile();
		}

		/// <summary>
		/// Starts a fresh game: destroys every tile object, zeroes the board and score, reloads the
		/// stored high score, hides the game-over panel and spawns two tiles. Called from Start and
		/// from the play button.
		/// </summary>
		public void Remove_Tile()
		{
			foreach (Transform tile in this.Grid.transform)
			{
				UnityEngine.Object.Destroy(tile.gameObject);
			}
			this.Empty_Tile_List.Clear();
			this.Fill_Tile_List.Clear();
			this.TestTileList.Clear();
			Gameplay_Script.LevelScore = 0;
			this.LevelHighScore = PlayerPrefs.GetInt("HighScore", 0);
			this.score.text = Gameplay_Script.LevelScore.ToString();
			this.highscore.text = this.LevelHighScore.ToString();
			// Every cell is set to 0 just before the test, so all 16 cells go into Empty_Tile_List
			// and the else branch is not reached here.
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					this.Tile[i, j] = 0;
					if (this.Tile[i, j] == 0)
					{
						this.Empty_Tile_List.Add(new Tiles(i, j, this.Tile[i, j], null));
					}
					else
					{
						this.Fill_Tile_List.Add(new Tiles(i, j, this.Tile[i, j], null));
					}
				}
			}
			GameObject gameOver = base.transform.Find("Gameover").gameObject;
			// A tile clone left under the game-over panel from a previous game is removed before
			// the panel is hidden.
			if (gameOver.transform.Find("Tile(Clone)") != null)
			{
				UnityEngine.Object.Destroy(gameOver.transform.Find("Tile(Clone)").gameObject);
			}
			gameOver.SetActive(false);
			this.isMove = true;
			// A value of 1 means Start has just pushed the help screen; play mode then stays off
			// until that screen is tapped.
			if (PlayerPrefs.GetInt("isHelp", 0) != 1)
			{
				Constants.isGamePlayMode = true;
			}
			PlayerPrefs.SetInt("isHelp", 2);
			// isMove was set just above, so the first GenerateTile inside the coroutine is allowed
			// to spawn.
			base.StartCoroutine("generateTileOnStart");
		}

		/// <summary>
		/// Spawns the two opening tiles 0.28 s apart. GenerateTile clears isMove after it spawns,
		/// so isMove is set again before the second call or no second tile would appear.
		/// </summary>
		private IEnumerator generateTileOnStart()
		{
			this.GenerateTile();
			yield return new WaitForSeconds(0.28f);
			this.isMove = true;
			this.GenerateTile();
			yield break;
		}

		/// <summary>
		/// Punches the object to its current scale divided by 0.98 (about 2 % larger) for 0.1 s,
		/// ignoring the time scale so it still plays while time is paused.
		/// </summary>
		public void PunchScale(GameObject go)
		{
			iTween.PunchScale(go, iTween.Hash(new object[]
			{
				"x",
				go.transform.localScale.x / 0.98f,
				"y",
				go.transform.localScale.y / 0.98f,
				"time",
				0.1f,
				"ignoretimescale",
				true
			}));
		}

		private void OnTap(Vector2 pos)
		{
			// The ray starts at the tap's screen point on the main camera and reaches 10 units
			// into the scene.
			this.ray = Camera.main.ScreenPointToRay(pos);
			if (Physics.Raycast(this.ray, out this.hit, 10f))
			{
				// Names are matched by substring and the first matching branch wins, so the order
				// of these checks decides what a name such as "btn_play_x" triggers.
				if (this.hit.transform.name.Contains("btn_play") && UIManager.isTouchAvailable)
				{
					this.PunchScale(this.hit.transform.gameObject);
					this.Remove_Tile();
				}
				else if (this.hit.transform.name.Contains("btn_home") && UIManager.isTouchAvailable)
				{
					this.PunchScale(this.hit.transform.gameObject);
					UIManager.UIinstance.OnBackButtonPressed();
				}
				else if (this.hit.transform.name.Contains("btn_pause") && UIManager.isTouchAvailable)
				{
					// Pausing is allowed only during play and when not already paused. The pause
					// screen appears 0.3 s later through OnPausePress, while touch stays disabled
					// for 0.5 s.
					if (!Constants.isGamePause && Constants.isGamePlayMode)
					{
						this.PunchScale(this.hit.transform.gameObject);
						Constants.isGamePause = true;
						UIManager.UIinstance.DisableTouch(0.5f);
						UIManager.UIinstance.OnBtnClickSound(this.hit.transform.gameObject, true);
						base.Invoke("OnPausePress", 0.3f);
					}
				}
				else if (this.hit.transform.name.Contains("helpScreen") && UIManager.isTouchAvailable)
				{
					this.PunchScale(this.hit.transform.gameObject);
					// Closing the help screen is what turns play mode on during the first launch.
					Constants.isGamePause = false;
					Constants.isGamePlayMode = true;
					UIManager.UIinstance.OnCloseButtonPressed();
				}
				else if (this.hit.transform.name.Contains("Tile") && this.isTapEnable)
				{
				}
				else if (this.hit.transform.name.Contains("btn_rateUs") && UIManager.isTouchAvailable)
				{
					this.PunchScale(this.hit.transform.gameObject);
					UIManager.UIinstance.DisableTouch(0.5f);
					UIManager.UIinstance.OnBtnClickSound(this.hit.transform.gameObject, true);
					base.Invoke("OnRateUs", 0.3f);
				}
				else if (this.hit.transform.name.Contains("Lobby") && UIManager.isTouchAvailable)
				{
					this.PunchScale(this.hit.transform.gameObject);
					GameManager.instance.Lobby();
				}
			}
		}

		private void OnRateUs()
		{
			// Opens the store listing for this app, built from Application.identifier.
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		}

		private void OnPausePress()
		{
			base.transform.Find("Pause_Screen").gameObject.SetActive(true);
		}

		private void OnSwipe(SwipeInfo sw)
		{
			// Swipes count only during play and while not paused.
			if (Constants.isGamePlayMode && !Constants.isGamePause)
			{
				// The larger axis decides the direction, and a tie goes horizontal. For example, a
				// direction of (3, -3) counts as a right swipe, and a zero x counts as right.
				if (Mathf.Abs(sw.direction.x) >= Mathf.Abs(sw.direction.y))
				{
					if (sw.direction.x < 0f)
					{
						if (this.isSwipe)
						{
							this.isSwipe = false;
							base.StartCoroutine("LeftSwipe");
						}
					}
					else if (this.isSwipe)
					{
						this.isSwipe = false;
						base.StartCoroutine("RightSwipe");
					}
				}
				else if (sw.direction.y < 0f)
				{
					if (this.isSwipe)
					{
						this.isSwipe = false;
						base.StartCoroutine("DownSwipe");
					}
				}
				else if (this.isSwipe)
				{
					this.isSwipe = false;
					base.StartCoroutine("UpSwipe");
				}
			}
		}

		/// <summary>
		/// Moves every row toward column 0 in two passes over the array, then waits, spawns a tile
		/// and releases the swipe lock. RightSwipe, UpSwipe and DownSwipe follow the same steps in
		/// other directions.
		/// </summary>
		private IEnumerator LeftSwipe()
		{
			// Merge pass: each tile merges with the nearest non-empty cell to its right if the two
			// values are equal. The emptied cell cannot merge again in the same swipe. Example row
			// [2,2,4,4]: the first 2 absorbs the second, giving [4,0,4,4], and then the 4 at
			// column 2 absorbs column 3, giving [4,0,8,0].
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (this.Tile[i, j] != 0)
					{
						for (int k = j + 1; k < 4; k++)
						{
							if (this.Tile[i, k] != 0)
							{
								if (this.Tile[i, j] == this.Tile[i, k])
								{
									this.Tile[i, j] = this.Tile[i, j] + this.Tile[i, k];
									this.Tile[i, k] = 0;
									base.StartCoroutine(this.mergeTile(i, j, i, k, this.Tile[i, j]));
								}
								// Only the nearest non-empty cell is compared; setting k to 4 and
								// breaking both end the search.
								k = 4;
								break;
							}
						}
					}
				}
			}
			// Compaction pass: each empty cell pulls in the nearest filled cell to its right, and
			// swiftTile animates that tile. Example: [4,0,8,0] becomes [4,8,0,0], and [4,0,0,2]
			// becomes [4,2,0,0].
			for (int l = 0; l < 4; l++)
			{
				for (int m = 0; m < 4; m++)
				{
					if (this.Tile[l, m] == 0)
					{
						for (int n = m + 1; n < 4; n++)
						{
							if (this.Tile[l, n] != 0)
							{
								this.Tile[l, m] = this.Tile[l, n];
								this.Tile[l, n] = 0;
								this.swiftTile(l, m, l, n);
								// Setting n to 4 stops the search after the first tile is pulled
								// in.
								n = 4;
							}
						}
					}
				}
			}
			// GenerateTile spawns only if isMove was set during this swipe. The lock is released
			// 0.05 s after the spawn.
			yield return new WaitForSeconds(this.waitToGenerateNewTileOffset);
			this.GenerateTile();
			yield return new WaitForSeconds(0.05f);
			this.isSwipe = true;
			yield break;
		}

		/// <summary>
		/// Slides the tile shown at cell (x, y) to cell (p, q), using the same cell-to-position
		/// mapping as GenerateTile. For example, from (0,3) to (0,0): column 3 becomes 1, giving x
		/// 2.1; row 0 flips to 3 and then becomes 1, giving y 2.1; column 0 becomes -2, giving x
		/// -2.1. The tile therefore slides from (2.1, 2.1) to (-2.1, 2.1).
		/// </summary>
		private void swiftTile(int p, int q, int x, int y)
		{
			this.isMove = true;
			float fromColumn = y;
			float fromRow = x;
			float toColumn = q;
			float toRow = p;
			fromColumn -= 2f;
			// Rows are flipped (0↔3, 1↔2) so that row 0 ends up at the largest y, the top of the
			// board.
			if (fromRow == 3f)
			{
				fromRow = 0f;
			}
			else if (fromRow == 2f)
			{
				fromRow = 1f;
			}
			else if (fromRow == 1f)
			{
				fromRow = 2f;
			}
			else if (fromRow == 0f)
			{
				fromRow = 3f;
			}
			fromRow -= 2f;
			// (2·c + 1)·0.7 maps the shifted indices -2, -1, 0 and 1 to -2.1, -0.7, 0.7 and 2.1,
			// which are the centres of 1.4-unit cells.
			float fromX = (float)((2f * fromColumn + 1f) * 0.7);
			float fromY = (float)((2f * fromRow + 1f) * 0.7);
			toColumn -= 2f;
			if (toRow == 3f)
			{
				toRow = 0f;
			}
			else if (toRow == 2f)
			{
				toRow = 1f;
			}
			else if (toRow == 1f)
			{
				toRow = 2f;
			}
			else if (toRow == 0f)
			{
				toRow = 3f;
			}
			toRow -= 2f;
			float toX = (float)((2f * toColumn + 1f) * 0.7);
			float toY = (float)((2f * toRow + 1f) * 0.7);
			// The tile is found by exact equality of its world position with values computed the
			// same way GenerateTile set its local position; only the first match is moved.
			foreach (Transform tile in this.Grid.transform)
			{
				if (tile.position.x == fromX && tile.position.y == fromY)
				{
					// When the 0.2 s move ends, iTween calls onComplete on this object with the
					// moved tile.
					iTween.MoveTo(tile.gameObject, iTween.Hash(new object[]
					{
						"x",
						toX,
						"y",
						toY,
						"time",
						0.2f,
						"looptype",
						iTween.LoopType.none,
						"easetype",
						iTween.EaseType.linear,
						"oncomplete",
						"onComplete",
						"oncompletetarget",
						base.transform.gameObject,
						"oncompleteparams",
						tile
					}));
					break;
				}
			}
		}

		/// <summary>
		/// Resets depth by the row a tile has landed in: z 0 for the top row and z -0.01, -0.02 and
		/// -0.03 for each row lower. Tiles in lower rows therefore sit nearer the camera. Rows not
		/// matched exactly keep their z.
		/// </summary>
		private void onComplete(Transform t)
		{
			if (t.localPosition.y == 2.1f)
			{
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, 0f);
			}
			else if (t.localPosition.y == 0.7f)
			{
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, -0.01f);
			}
			else if (t.localPosition.y == -0.7f)
			{
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, -0.02f);
			}
			else if (t.localPosition.y == -2.1f)
			{
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, -0.03f);
			}
		}

		/// <summary>
		/// Merges the tile at source cell (x, y) into the tile at destination cell (p, q). The
		/// source slides to the destination and is destroyed when the slide ends. The destination's
		/// label, colour and the score are updated to final_value. The caller has already written
		/// the new value into Tile.
		/// </summary>
		private IEnumerator mergeTile(int p, int q, int x, int y, int final_value)
		{
			this.isMove = true;
			float x_Position = y;
			float y_Position = x;
			float p1 = q;
			float q1 = p;
			x_Position -= 2f;
			if (y_Position == 3f)
			{
				y_Position = 0f;
			}
			else if (y_Position == 2f)
			{
				y_Position = 1f;
			}
			else if (y_Position == 1f)
			{
				y_Position = 2f;
			}
			else if (y_Position == 0f)
			{
				y_Position = 3f;
			}
			y_Position -= 2f;
			float xPosition = (float)((2f * x_Position + 1f) * 0.7);
			float yPosition = (float)((2f * y_Position + 1f) * 0.7);
			p1 -= 2f;
			if (q1 == 3f)
			{
				q1 = 0f;
			}
			else if (q1 == 2f)
			{
				q1 = 1f;
			}
			else if (q1 == 1f)
			{
				q1 = 2f;
			}
			else if (q1 == 0f)
			{
				q1 = 3f;
			}
			q1 -= 2f;
			float pPosition = (float)((2f * p1 + 1f) * 0.7);
			float qPosition = (float)((2f * q1 + 1f) * 0.7);
			// The first scan finds the source tile by its world position and starts its 0.2 s
			// slide; mergeTileAfterMove destroys it on arrival.
			IEnumerator enumerator = this.Grid.transform.GetEnumerator();
			{
				Transform t;
				while (enumerator.MoveNext())
				{
					t = (Transform)enumerator.Current;
					if (t.position.x == xPosition)
					{
						if (t.position.y == yPosition)
						{
							iTween.MoveTo(t.gameObject, iTween.Hash(new object[]
							{
								"x",
								pPosition,
								"y",
								qPosition,
								"time",
								0.2f,
								"looptype",
								iTween.LoopType.none,
								"easetype",
								iTween.EaseType.linear,
								"oncomplete",
								"mergeTileAfterMove",
								"oncompletetarget",
								base.transform.gameObject,
								"oncompleteparams",
								t
							}));
							break;
						}
					}
				}
			}
			// The second scan finds the destination tile. This happens before the coroutine's
			// first yield, which is still inside the StartCoroutine call in the merge pass, so the
			// compaction pass has not yet moved it.
			IEnumerator enumerator2 = this.Grid.transform.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					Transform t = (Transform)enumerator2.Current;
					if (t.position.x == pPosition)
					{
						if (t.position.y == qPosition)
						{
							// The label reference is taken before the wait, so the text update
							// reaches this tile even if swiftTile has since started sliding it
							// elsewhere.
							TextMesh txtNo = t.Find("txtNo").transform.GetComponent<TextMesh>();
							yield return new WaitForSeconds(0.02f);
							txtNo.text = final_value.ToString();
							// Score grows by the merged value; for example, two 8s merging add 16.
							LevelScore += final_value;
							this.score.text = Gameplay_Script.LevelScore.ToString();
							// Compared with the high score loaded when the game started, so once
							// the score passes it the display and statistics update on every later
							// merge.
							if (Gameplay_Script.LevelScore > LevelHighScore)
							{
								highscore.text = Gameplay_Script.LevelScore.ToString();
								
								Lobby.InventoryManager.instance.gameStatistitcs.UpdateData(GameMode.TwoZeroFourEight,LevelScore);
							
							}
							
							UIManager.UIinstance.Joint_Jelly_Sound();
							string newTileName = string.Empty;
							// Chooses the destination's new colour by value from 4 up to 2048.
							// Values of 4096 and above keep the colour the tile had.
							if (final_value != 4)
							{
								if (final_value != 8)
								{
									if (final_value != 16)
									{
										if (final_value != 32)
										{
											if (final_value != 64)
											{
												if (final_value != 128)
												{
													if (final_value != 256)
													{
														if (final_value != 512)
														{
															if (final_value != 1024)
															{
																if (final_value != 2048)
																{
																	if (final_value != 4096)
																	{
																		if (final_value != 8192)
																		{
																			newTileName = "Blue06";
																		}
																		else
																		{
																			newTileName = "pink3";
																		}
																	}
																	else
																	{
																		newTileName = "pink2";
																	}
																}
																else
																{
																	// 2048
																	
																	t.GetChild(0).GetComponent<tk2dSprite>().color = twoZeroFourEight;
																	if (UIManager.UIinstance.isInternetAvailable())
																	{
																	}
																	newTileName = "pink1";
																}
															}
															else
															{
																//1024
																
																t.GetChild(0).GetComponent<tk2dSprite>().color = oneZeroTwoFour;
																if (UIManager.UIinstance.isInternetAvailable())
																{
																}
																newTileName = "blue3";
															}
														}
														else
														{
															//512
															
															t.GetChild(0).GetComponent<tk2dSprite>().color = fiveOneTwo;
															if (UIManager.UIinstance.isInternetAvailable())
															{
															}
															newTileName = "blue2";
														}
													}
													else
													{
														//256
														
														t.GetChild(0).GetComponent<tk2dSprite>().color = twoFiveSix;
														newTileName = "blue1";
													}
												}
												else
												{
													//128
													t.GetChild(0).GetComponent<tk2dSprite>().color = oneTwoEight;
													newTileName = "green3";
												}
											}
											else
											{
												//64
												t.GetChild(0).GetComponent<tk2dSprite>().color = sixtyFour;
												newTileName = "green2";
											}
										}
										else
										{
											//32
											t.GetChild(0).GetComponent<tk2dSprite>().color = thirtyTwo;
											newTileName = "green1";
										}
									}
									else
									{
										//16
										t.GetChild(0).GetComponent<tk2dSprite>().color = sixteen;
										newTileName = "yellow3";
									}
								}
								else
								{
									//8
									t.GetChild(0).GetComponent<tk2dSprite>().color = eight;
									newTileName = "yellow2";
								}
							}
							else
							{
								//4
								newTileName = "yellow1";
								t.GetChild(0).GetComponent<tk2dSprite>().color = four;
							}
							break;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = (enumerator2 as IDisposable)) != null)
				{
					disposable.Dispose();
				}
			}
			yield break;
		}

		/// <summary>
		/// Called by iTween when a merged source tile finishes sliding; removes that now-hidden
		/// duplicate.
		/// </summary>
		private void mergeTileAfterMove(Transform t)
		{
			UnityEngine.Object.Destroy(t.gameObject);
		}

		private void getGameObjectFromList(int Tile2_i, int Tile2_j)
		{
			for (int i = 0; i < this.Fill_Tile_List.Count; i++)
			{
				if (this.Fill_Tile_List[i].i == Tile2_i && this.Fill_Tile_List[i].j == Tile2_j)
				{
					GameObject go_Tile = this.Fill_Tile_List[i].Go_Tile;
					UnityEngine.Object.Destroy(go_Tile.gameObject);
				}
			}
		}

		/// <summary>
		/// Spawns a 2 or 4 in a random empty cell when the last swipe moved something, then shows
		/// the game-over panel if the board is full and no neighbours match. It also runs on a
		/// no-op swipe, where it only repeats the game-over test.
		/// </summary>
		private void GenerateTile()
		{
			if (this.isMove)
			{
				// The empty-cell list is rebuilt from Tile, because swipes change the board
				// without updating it.
				this.Empty_Tile_List.Clear();
				this.Fill_Tile_List.Clear();
				for (int i = 0; i < 4; i++)
				{
					for (int j = 0; j < 4; j++)
					{
						if (this.Tile[i, j] == 0)
						{
							this.Empty_Tile_List.Add(new Tiles(i, j, this.Tile[i, j], null));
						}
					}
				}
				if (this.Empty_Tile_List.Count > 0)
				{
					// The integer overload excludes the upper bound, so every empty cell is
					// equally likely.
					int index = UnityEngine.Random.Range(0, this.Empty_Tile_List.Count);
					GameObject tile = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefebs/GamePlay/Tile"));
					tile.transform.parent = this.Grid.transform;
					// The tile grows from zero to its final scale of 0.96 × 1.06 over 0.1 s.
					tile.transform.localScale = Vector3.zero;
					iTween.ScaleTo(tile, iTween.Hash(new object[]
					{
						"x",
						0.96f,
						"y",
						1.06f,
						"time",
						0.1f,
						"easetype",
						iTween.EaseType.linear
					}));
					float column = this.Empty_Tile_List[index].j;
					float row = this.Empty_Tile_List[index].i;
					column -= 2f;
					// Spawn depth by row runs from z 0 at the top to -0.3 at the bottom, so lower
					// rows again sit nearer the camera. onComplete later sets a smaller step for
					// the same order.
					if (row == 3f)
					{
						row = 0f;
						tile.transform.localPosition = new Vector3(tile.transform.localPosition.x, tile.transform.localPosition.y, -0.3f);
					}
					else if (row == 2f)
					{
						row = 1f;
						tile.transform.localPosition = new Vector3(tile.transform.localPosition.x, tile.transform.localPosition.y, -0.2f);
					}
					else if (row == 1f)
					{
						row = 2f;
						tile.transform.localPosition = new Vector3(tile.transform.localPosition.x, tile.transform.localPosition.y, -0.1f);
					}
					else if (row == 0f)
					{
						row = 3f;
						tile.transform.localPosition = new Vector3(tile.transform.localPosition.x, tile.transform.localPosition.y, 0f);
					}
					row -= 2f;
					float x = (float)((2f * column + 1f) * 0.7);
					float y = (float)((2f * row + 1f) * 0.7);
					tile.transform.localPosition = new Vector3(x, y, tile.transform.localPosition.z);
					// Random.Range with ints excludes the upper bound, so the roll is 1 to 6. A 4
					// therefore appears 1 time in 6 and a 2 otherwise.
					if (UnityEngine.Random.Range(1, 7) != 1)
					{
						this.Tile[this.Empty_Tile_List[index].i, this.Empty_Tile_List[index].j] = 2;
						tile.transform.Find("txtNo").transform.GetComponent<TextMesh>().text = "2";
						tile.transform.GetChild(0).GetComponent<tk2dSprite>().color = two;
					}
					else
					{
						this.Tile[this.Empty_Tile_List[index].i, this.Empty_Tile_List[index].j] = 4;
						tile.transform.Find("txtNo").transform.GetComponent<TextMesh>().text = "4";
						tile.transform.GetChild(0).GetComponent<tk2dSprite>().color = four;
					}
					this.Empty_Tile_List.Clear();
					this.Fill_Tile_List.Clear();
					// The counter runs 1 to 16 in row-major order, so cell (1,2) gets 7; filled
					// cells store this number and the newly spawned tile object.
					int cellNumber = 0;
					for (int k = 0; k < 4; k++)
					{
						for (int l = 0; l < 4; l++)
						{
							cellNumber++;
							if (this.Tile[k, l] == 0)
							{
								this.Empty_Tile_List.Add(new Tiles(k, l, this.Tile[k, l], null));
							}
							else
							{
								this.Fill_Tile_List.Add(new Tiles(k, l, cellNumber, tile));
							}
						}
					}
				}
				else
				{
					// No empty cell: play mode is turned off and nothing spawns.
					Constants.isGamePlayMode = false;
					this.isMove = false;
				}
				this.isMove = false;
			}
			// Empty_Tile_List here is the one built during this call's spawn or, after a no-op
			// swipe, the one left from the last spawn.
			if (this.Empty_Tile_List.Count <= 0 && this.checkForGameOver())
			{
				this.isMove = false;
				Constants.isGamePlayMode = false;
				base.transform.Find("Gameover").gameObject.SetActive(true);
				// The highest value on the board picks a name for the game-over display; 2 and any
				// value not listed fall to the default.
				int highestTile = 0;
				for (int m = 0; m < 4; m++)
				{
					for (int n = 0; n < 4; n++)
					{
						if (this.Tile[m, n] != 0 && this.Tile[m, n] > highestTile)
						{
							highestTile = this.Tile[m, n];
						}
					}
				}
				string tileName = string.Empty;
				switch (highestTile)
				{
				case 4:
					tileName = "yellow1";
					break;
				case 8:
					tileName = "yellow2";
					break;
				case 16:
					tileName = "yellow3";
					break;
				case 32:
					tileName = "green1";
					break;
				case 64:
					tileName = "green2";
					break;
				case 128:
					tileName = "green3";
					break;
				case 256:
					tileName = "blue1";
					break;
				case 512:
					tileName = "blue2";
					break;
				case 1024:
					tileName = "blue3";
					break;
				case 2048:
					tileName = "pink1";
					break;
				case 4096:
					tileName = "pink2";
					break;
				case 8192:
					tileName = "pink3";
					break;
				default:
					tileName = "Blue06";
					break;
				}
				// With a connection, one counter is raised per game over: first until it reaches
				// 10, then a second until it reaches 20.
				if (UIManager.UIinstance.isInternetAvailable())
				{
					if (PlayerPrefs.GetInt("achive_10", 0) < 10)
					{
						PlayerPrefs.SetInt("achive_10", PlayerPrefs.GetInt("achive_10", 0) + 1);
					}
					else if (PlayerPrefs.GetInt("achive_20", 0) < 20)
					{
						PlayerPrefs.SetInt("achive_20", PlayerPrefs.GetInt("achive_20", 0) + 1);
					}
					int highScore = PlayerPrefs.GetInt("HighScore", 0);
					if (Gameplay_Script.LevelScore > highScore)
					{
						highScore = Gameplay_Script.LevelScore;
					}
				}
			}
			
		}

		/// <summary>
		/// Returns true when no two equal tiles face each other across only empty cells in any row
		/// or column. For example, a row [2,0,2,8] makes it false, and a full board of alternating
		/// 2s and 4s makes it true.
		/// </summary>
		private bool checkForGameOver()
		{
			bool result = true;
			// Four scans: rows from the right, columns from the top, columns from the bottom and
			// rows from the left. Each compares a tile only with its nearest filled neighbour, and
			// any equal pair clears the result.
			for (int i = 0; i < 4; i++)
			{
				int j;
				for (j = 3; j >= 0; j--)
				{
					if (this.Tile[i, j] != 0)
					{
						for (int k = j - 1; k >= 0; k--)
						{
							if (this.Tile[i, k] != 0)
							{
								if (this.Tile[i, j] == this.Tile[i, k])
								{
									result = false;
								}
								k = -1;
								break;
							}
						}
					}
				}
			}
			for (int l = 0; l < 4; l++)
			{
				for (int m = 0; m < 4; m++)
				{
					if (this.Tile[m, l] != 0)
					{
						for (int n = m + 1; n < 4; n++)
						{
							if (this.Tile[n, l] != 0)
							{
								if (this.Tile[m, l] == this.Tile[n, l])
								{
									result = false;
								}
								n = 4;
								break;
							}
						}
					}
				}
			}
			for (int i = 0; i < 4; i++)
			{
				for (int j = 3; j >= 0; j--)
				{
					if (this.Tile[j, i] != 0)
					{
						for (int n = j - 1; n >= 0; n--)
						{
							if (this.Tile[n, i] != 0)
							{
								if (this.Tile[j, i] == this.Tile[n, i])
								{
									result = false;
								}
								n = -1;
								break;
							}
						}
					}
				}
			}
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (this.Tile[i, j] != 0)
					{
						for (int n = j + 1; n < 4; n++)
						{
							if (this.Tile[i, n] != 0)
							{
								if (this.Tile[i, j] == this.Tile[i, n])
								{
									result = false;
								}
								n = 4;
								break;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Mirror of LeftSwipe: merges each tile with the nearest filled cell to its left, then
		/// packs the row toward column 3.
		/// </summary>
		private IEnumerator RightSwipe()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 3; j >= 0; j--)
				{
					if (this.Tile[i, j] != 0)
					{
						for (int k = j - 1; k >= 0; k--)
						{
							if (this.Tile[i, k] != 0)
							{
								if (this.Tile[i, j] == this.Tile[i, k])
								{
									this.Tile[i, j] = this.Tile[i, j] + this.Tile[i, k];
									this.Tile[i, k] = 0;
									base.StartCoroutine(this.mergeTile(i, j, i, k, this.Tile[i, j]));
								}
								k = -1;
								break;
							}
						}
					}
				}
			}
			for (int l = 0; l < 4; l++)
			{
				for (int m = 3; m >= 0; m--)
				{
					if (this.Tile[l, m] == 0)
					{
						for (int n = m - 1; n >= 0; n--)
						{
							if (this.Tile[l, n] != 0)
							{
								this.Tile[l, m] = this.Tile[l, n];
								this.Tile[l, n] = 0;
								this.swiftTile(l, m, l, n);
								n = -1;
							}
						}
					}
				}
			}
			yield return new WaitForSeconds(this.waitToGenerateNewTileOffset);
			this.GenerateTile();
			yield return new WaitForSeconds(0.05f);
			this.isSwipe = true;
			yield break;
		}

		/// <summary>
		/// Works on columns, moving tiles toward row 0, the top row on screen, with the same
		/// merge-then-compact passes as LeftSwipe.
		/// </summary>
		private IEnumerator UpSwipe()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					if (this.Tile[j, i] != 0)
					{
						for (int k = j + 1; k < 4; k++)
						{
							if (this.Tile[k, i] != 0)
							{
								if (this.Tile[j, i] == this.Tile[k, i])
								{
									this.Tile[j, i] = this.Tile[j, i] + this.Tile[k, i];
									this.Tile[k, i] = 0;
									// Passed as row and column pairs: destination (j, i) and
									// source (k, i), in the same order as in the row swipes.
									base.StartCoroutine(this.mergeTile(j, i, k, i, this.Tile[j, i]));
								}
								k = 4;
								break;
							}
						}
					}
				}
			}
			for (int l = 0; l < 4; l++)
			{
				for (int m = 0; m < 4; m++)
				{
					if (this.Tile[m, l] == 0)
					{
						for (int n = m + 1; n < 4; n++)
						{
							if (this.Tile[n, l] != 0)
							{
								this.Tile[m, l] = this.Tile[n, l];
								this.Tile[n, l] = 0;
								this.swiftTile(m, l, n, l);
								n = 4;
							}
						}
					}
				}
			}
			yield return new WaitForSeconds(this.waitToGenerateNewTileOffset);
			this.GenerateTile();
			yield return new WaitForSeconds(0.05f);
			this.isSwipe = true;
			yield break;
		}

		/// <summary>
		/// Mirror of UpSwipe: merges and packs each column toward row 3, the bottom row on screen.
		/// </summary>
		private IEnumerator DownSwipe()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 3; j >= 0; j--)
				{
					if (this.Tile[j, i] != 0)
					{
						for (int k = j - 1; k >= 0; k--)
						{
							if (this.Tile[k, i] != 0)
							{
								if (this.Tile[j, i] == this.Tile[k, i])
								{
									this.Tile[j, i] = this.Tile[j, i] + this.Tile[k, i];
									this.Tile[k, i] = 0;
									base.StartCoroutine(this.mergeTile(j, i, k, i, this.Tile[j, i]));
								}
								k = -1;
								break;
							}
						}
					}
				}
			}
			for (int l = 0; l < 4; l++)
			{
				for (int m = 3; m >= 0; m--)
				{
					if (this.Tile[m, l] == 0)
					{
						for (int n = m - 1; n >= 0; n--)
						{
							if (this.Tile[n, l] != 0)
							{
								this.Tile[m, l] = this.Tile[n, l];
								this.Tile[n, l] = 0;
								// Destination (m, l) and source (n, l); for example, the tile at
								// row 0 falls to row 3 when the cells between are empty.
								this.swiftTile(m, l, n, l);
								n = -1;
							}
						}
					}
				}
			}
			yield return new WaitForSeconds(this.waitToGenerateNewTileOffset);
			this.GenerateTile();
			yield return new WaitForSeconds(0.05f);
			this.isSwipe = true;
			yield break;
		}
	}
}
