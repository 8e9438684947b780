/*
 * Runs one race scene. Start picks the RaceSettings entry whose raceName matches the loaded scene,
 * copies its prizes and countdown, and loads cash, best time and stars from PlayerPrefs. Update
 * counts down to StartRace and, once the race is over, slows the player car and saves a better
 * time. The finish handlers fill the three finalStandings slots in arrival order, and PlayerFinish
 * pays the player's prize. OnGUI draws the countdown and then the results panel, whose Continue
 * button loads the Garage scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSettings : MonoBehaviour
{
		public PlayerDetails playerDetails;
		public RaceDetails raceDetails;
		public RaceComponents raceComponents;
		/// <summary>
		/// Indexed by race number: the position of the entry found in Start is later used to fetch
		/// the intro audio and the race object, so the list order must stay fixed.
		/// </summary>
		public List<RaceSettings> raceSettings;
		public PlayerPrefsString playerPrefsString;

		void Start ()
		{
				// Font sizes scale with screen height; at 720 pixels the results text is 40 and
				// the countdown 60.
				raceComponents.starSkin.box.fontSize = Screen.height / 18;
				raceDetails.timeToStartSkin.box.fontSize = Screen.height / 12;

				// Only the first entry whose name equals the scene name is used; with no match,
				// raceDetails keeps its previous values and no race object is activated.
				for (int i = 0; i < raceSettings.Count; i++) {
						if (Application.loadedLevelName == raceSettings [i].raceName) {
								raceDetails.raceName = raceSettings [i].raceName;
								raceDetails.raceNumber = i;
								raceDetails.firstPlace = raceSettings [i].firstPlace;
								raceDetails.secondPlace = raceSettings [i].secondPlace;
								raceDetails.thirdPlace = raceSettings [i].thirdPlace;
								raceDetails.timeToStart = raceSettings [i].timeToStart;
								raceSettings [i].race.SetActive (true);
								break;
						}
				}
				playerDetails.cash = PlayerPrefs.GetInt ("gold");
				// Per-race keys are built from the index, so race 2 reads bestTime2 and
				// starCount2, and the same keys are used for the saves made when the race ends.
				playerPrefsString.bestTime = "bestTime" + raceDetails.raceNumber.ToString ();
				playerPrefsString.starCount = "starCount" + raceDetails.raceNumber.ToString ();
				// With no stored time the default 999 is returned, so the first real finish time
				// is lower and gets saved.
				playerDetails.bestTime = PlayerPrefs.GetFloat (playerPrefsString.bestTime, 999f);
				playerDetails.starCount = PlayerPrefs.GetInt (playerPrefsString.starCount);
				raceComponents.startGate = GameObject.Find ("Start Gate");
				raceComponents.playerCar = GameObject.Find ("Player Car");
				raceComponents.opponentCar = GameObject.Find ("Opponent 1");
				raceComponents.opponentCar2 = GameObject.Find ("Opponent 2");
		}


		void Update ()
		{
				// The countdown runs in every scene except one named Level, and it stops once
				// raceStarted is set.
				if (Application.loadedLevelName != "Level" && raceDetails.raceStarted == false) {
						raceDetails.timeToStart -= Time.deltaTime;
						// The number appears from 2.3 seconds and is rounded with F0, so 2.3 shows
						// 2 and 1.4 shows 1; from 0.5 down, the GO! check below overwrites it each
						// frame.
						if (raceDetails.timeToStart <= 2.3) {
								raceDetails.timeToStartString = raceDetails.timeToStart.ToString ("F0");
						}		
						// playIntroAudio makes this race's clip play once, not on every frame
						// below 2 seconds.
						if (raceDetails.timeToStart <= 2f && raceDetails.playIntroAudio == false) {
								gameObject.audio.clip = raceSettings [raceDetails.raceNumber].introAudio;
								audio.Play ();
								raceDetails.playIntroAudio = true;
						}
						if (raceDetails.timeToStart <= .5) {
								raceDetails.timeToStartString = "GO!";
						}		
						// raceStarted is set before StartRace, so the countdown branch is skipped
						// from the next frame on.
						if (raceDetails.timeToStart <= 0) {
								raceDetails.raceStarted = true;
								StartRace ();
						}
				}
		
				// Runs every frame after the finish: drag keeps growing, angular by 2 and linear
				// by 0.1 per frame, to bring the car to rest, and the finish time is read again
				// from the timer's GameTime.
				if (raceDetails.raceIsOver == true) {
						raceComponents.playerCar.rigidbody.angularDrag += 2;
						raceComponents.playerCar.rigidbody.drag += .1f;
						playerDetails.finishTime = raceComponents.timer.GetComponent<GameTime> ().finishTime;
						// Only a lower time is written, so the saved best never gets worse.
						if (playerDetails.bestTime > playerDetails.finishTime) {
								playerDetails.bestTime = playerDetails.finishTime;
								PlayerPrefs.SetFloat (playerPrefsString.bestTime, playerDetails.finishTime);
						}
				}
		}


		void OnGUI ()
		{
		
				if (raceDetails.raceStarted == false) {
						GUI.skin = raceDetails.timeToStartSkin;
						GUI.Box (new Rect (Screen.width * .35f, Screen.height * .25f, Screen.width * .3f, Screen.height * .2f), raceDetails.timeToStartString);
				}
		
				// Continue sets loading, which hides the whole results panel while the Garage
				// scene loads.
				if (raceDetails.loading == false) {
						if (raceDetails.raceIsOver == true) {
				
								GUI.skin = raceComponents.raceOverSkin;
								GUI.Box (new Rect (Screen.width * .275f, Screen.height * .2f, Screen.width * .45f, Screen.height * .7f), "");
				
				
								GUI.skin = raceComponents.starSkin;
				
								// Only the slot that holds Player produces a box, so at most one
								// of these three place boxes is drawn.
								if (raceDetails.finalStandings [0] == "Player") {
										
										GUI.Box (new Rect (Screen.width * .32f, Screen.height * .32f, Screen.width * .36f, Screen.height * .36f),
			                 	"First Place\n" + raceDetails.raceName 
						         	+ "\nYou Won:  " + "$" + raceDetails.firstPlace.ToString ("n0")
						     	+ "\nFinish Time: " + playerDetails.finishTime.ToString ("F3") + "\nBest Time: " + playerDetails.bestTime.ToString ("F3"));
										

								}
								
								if (raceDetails.finalStandings [1] == "Player") {
										GUI.Box (new Rect (Screen.width * .32f, Screen.height * .32f, Screen.width * .36f, Screen.height * .36f),
			                 	"2nd Place: \n" + raceDetails.raceName 
						         	+ "\nYou Won:  " + "$" + raceDetails.secondPlace.ToString ("n0")
						     	+ "\nFinish Time: " + playerDetails.finishTime.ToString ("F3") + "\nBest Time: " + playerDetails.bestTime.ToString ("F3"));
						

								}
								
								if (raceDetails.finalStandings [2] == "Player") {
										GUI.Box (new Rect (Screen.width * .32f, Screen.height * .32f, Screen.width * .36f, Screen.height * .36f),
			                 	"3rd Place: \n" + raceDetails.raceName 
						         	+ "\nYou Won:  " + "$" + raceDetails.thirdPlace.ToString ("n0")
						     	+ "\nFinish Time: " + playerDetails.finishTime.ToString ("F3") + "\nBest Time: " + playerDetails.bestTime.ToString ("F3"));
						

								}
				
				GUI.skin = raceComponents.raceOverSkin;
								GUI.Label (new Rect (Screen.width * .25f, Screen.height * .21f, Screen.width * .5f, Screen.height * .1f), "");
								
								// Stars are drawn as empty-text labels in starSkin: three for
								// first place, two for second and one for third.
								if (raceDetails.finalStandings [0] == "Player") {

										GUI.skin = raceComponents.starSkin;
										GUI.Label (new Rect (Screen.width * .38f, Screen.height * .18f, Screen.width * .06f, Screen.height * .0825f), "");
										GUI.Label (new Rect (Screen.width * .46f, Screen.height * .18f, Screen.width * .08f, Screen.height * .11f), "");
										GUI.Label (new Rect (Screen.width * .56f, Screen.height * .18f, Screen.width * .06f, Screen.height * .0825f), "");
								}
								
								if (raceDetails.finalStandings [1] == "Player") {
										GUI.skin = raceComponents.starSkin;
										GUI.Label (new Rect (Screen.width * .42f, Screen.height * .18f, Screen.width * .06f, Screen.height * .0825f), "");
										GUI.Label (new Rect (Screen.width * .52f, Screen.height * .18f, Screen.width * .06f, Screen.height * .0825f), "");
								}
								
								if (raceDetails.finalStandings [2] == "Player") {
										GUI.skin = raceComponents.starSkin;
										GUI.Label (new Rect (Screen.width * .47f, Screen.height * .18f, Screen.width * .06f, Screen.height * .0825f), "");
								}
				
								GUI.skin = raceComponents.raceOverSkin;

								if (GUI.Button (new Rect (Screen.width * .375f, Screen.height * .7f, Screen.width * .25f, Screen.height * .15f), "Continue")) {
										raceDetails.loading = true;
										raceComponents.loadingTexture.enabled = true;
										raceComponents.loadingText.enabled = true;
										Application.LoadLevel ("Garage");
					
								}



						}
				}
		}

		/// <summary>
		/// Releases the race: removes the start gate, activates the timer, clears all rigidbody
		/// constraints on the player car and turns on the AI of both opponents.
		/// </summary>
		void StartRace ()
		{
				raceComponents.startGate.SetActive (false);
				raceComponents.timer.SetActive (true);
				raceComponents.playerCar.rigidbody.constraints = RigidbodyConstraints.None;
				raceComponents.opponentCar.GetComponent<CarAIControl> ().enabled = true;
				raceComponents.opponentCar2.GetComponent<CarAIControl> ().enabled = true;
		}

		/// <summary>
		/// Stops the timer and the race object with RaceOver messages that require a receiver,
		/// deactivates disableAtEnd, then takes the first free standings slot and pays the prize
		/// for it; raceIsOver is set in every case.
		/// </summary>
		void PlayerFinish ()
		{
				raceComponents.timer.SendMessage ("RaceOver", SendMessageOptions.RequireReceiver);
				for (int i = 0; i < raceComponents.disableAtEnd.Length; i++) {
						raceComponents.disableAtEnd [i].SetActive (false);
				}
				raceSettings [raceDetails.raceNumber].race.SendMessage ("RaceOver", SendMessageOptions.RequireReceiver);
				if (raceDetails.finalStandings [0] == string.Empty) {
						raceDetails.finalStandings [0] = "Player";
						PlayerFirst ();
			
				} else {
						// A slot counts as free only when it holds string.Empty, and the checks
						// against Player keep one racer from taking two places; for example, with
						// Opponent1 in slot 0 the player takes slot 1 and the second prize.
						if (raceDetails.finalStandings [1] == string.Empty && raceDetails.finalStandings [0] != "Player") {
								raceDetails.finalStandings [1] = "Player";
								PlayerSecond ();
				
						} else {
								if (raceDetails.finalStandings [2] == string.Empty && raceDetails.finalStandings [0] != "Player" && raceDetails.finalStandings [1] != "Player") {
										raceDetails.finalStandings [2] = "Player";
										PlayerThird ();
					
								}
						}
				}
				raceDetails.raceIsOver = true;
		}

		/// <summary>
		/// Fills the standings slots the same way as PlayerFinish, for the first opponent and with
		/// no payout.
		/// </summary>
		void Opponent_1Finish ()
		{
				if (raceDetails.finalStandings [0] == string.Empty) {
						raceDetails.finalStandings [0] = "Opponent1";
			
				} else {
						if (raceDetails.finalStandings [1] == string.Empty && raceDetails.finalStandings [0] != "Opponent1") {
								raceDetails.finalStandings [1] = "Opponent1";
				
						} else {
								if (raceDetails.finalStandings [2] == string.Empty && raceDetails.finalStandings [0] != "Opponent1" && raceDetails.finalStandings [1] != "Opponent1") {
										raceDetails.finalStandings [2] = "Opponent1";
					
								}
						}
				}
		}

		void Opponent_2Finish ()
		{
				if (raceDetails.finalStandings [0] == string.Empty) {
						raceDetails.finalStandings [0] = "Opponent2";
			
				} else {
						if (raceDetails.finalStandings [1] == string.Empty && raceDetails.finalStandings [0] != "Opponent2") {
								raceDetails.finalStandings [1] = "Opponent2";
				
						} else {
								if (raceDetails.finalStandings [2] == string.Empty && raceDetails.finalStandings [0] != "Opponent2" && raceDetails.finalStandings [1] != "Opponent2") {
										raceDetails.finalStandings [2] = "Opponent2";
					
								}
						}
				}
		}

		/// <summary>
		/// Adds the first-place prize to cash and saves it under gold; the star count for this race
		/// is raised to 3 but never lowered, because it is written only when the loaded count is
		/// below 3.
		/// </summary>
		void PlayerFirst ()
		{
				playerDetails.cash += raceDetails.firstPlace;					//add to the players money
				PlayerPrefs.SetInt ("gold", playerDetails.cash);		//save it 
		
				if (playerDetails.starCount < 3f) {
						PlayerPrefs.SetInt ("starCount" + raceDetails.raceNumber.ToString (), 3);			//save it
				}
		
				raceDetails.finalStandings [0] = "Player";
		}

		/// <summary>
		/// Works like PlayerFirst with the second prize and at most 2 stars, so a stored 3 is kept.
		/// </summary>
		void PlayerSecond ()
		{
				playerDetails.cash += raceDetails.secondPlace;					//add to the players money
				PlayerPrefs.SetInt ("gold", playerDetails.cash);		//save it 
		
				if (playerDetails.starCount < 2f) {
						PlayerPrefs.SetInt ("starCount" + raceDetails.raceNumber.ToString (), 2);			//save it
				}
		
				raceDetails.finalStandings [1] = "Player";
		
		
		}

		/// <summary>
		/// Works like PlayerFirst with the third prize; 1 star is saved only when the loaded count
		/// is 0.
		/// </summary>
		void PlayerThird ()
		{
				playerDetails.cash += raceDetails.thirdPlace;					//add to the players money
				PlayerPrefs.SetInt ("gold", playerDetails.cash);		//save it
		
				if (playerDetails.starCount < 1f) {
						PlayerPrefs.SetInt ("starCount" + raceDetails.raceNumber.ToString (), 1);			//save it
				}
		
				raceDetails.finalStandings [2] = "Player";
		
		}
}
