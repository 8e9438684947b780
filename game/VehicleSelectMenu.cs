/*
 * Garage screen for choosing among six vehicle objects. The arrow buttons cycle an index from 0 to
 * 5 with wraparound, and Update then shows the matching vehicle, its name and a Select or Locked
 * label once per change. Selecting an unlocked vehicle saves the index under _playerVehicle, sends
 * EnableSelection to the garage menu and deactivates this object. ExpandWindow moves the panels
 * off screen, and Update then slides them in and fades in the text.
 */
using UnityEngine;

public class VehicleSelectMenu : MonoBehaviour
{

		public GameObject _garageMenu;
		/// <summary>
		/// Indexes 0 to 5 are used directly here and in vehicleNames, so both arrays need at least
		/// six entries.
		/// </summary>
		public GameObject[] _vehicles;
		
		[Multiline(5)]
		public string[] vehicleNames;
		//current values for player prefs
		private int _currentVehicle;
		string buttonString;
		string vehicleName;
		/// <summary>
		/// Set whenever the index may have changed; Update consumes it by refreshing the shown
		/// vehicle and labels, then clears it.
		/// </summary>
		bool changedView;
		//guiStyle stuff
		public GUISkin backButtonSkin;
		public GUISkin selectButtonSkin;
		public GUIStyle arrowBoxStyle;
		public GUIStyle leftArrowStyle;
		public GUIStyle rightArrowStyle;
		public GUIStyle infoBoxStyle;
		public GUIStyle infoTextStyle;
		public GUIStyle infoStatsTextStyle;
		
		//for animation purposes
		public float smooth;
		public bool expandingWindow = false;
		/// <summary>
		/// Each _On and _Off pair holds a panel's resting and hidden coordinate, computed from the
		/// screen size in Awake; the plain value is the current one, eased toward _On while
		/// expandingWindow is true.
		/// </summary>
		public float detailsPosition = 0;
		public float detailsPosition_Off = 0;
		public float detailsPosition_On = 0;
		public float arrowPosition = 0;
		public float arrowPosition_Off = 0;
		public float arrowPosition_On = 0;
		public float arrowLeftPosition = 0;
		public float arrowLeftPosition_Off = 0;
		public float arrowLeftPosition_On = 0;
		public float textPosition = 0;
		public float textPosition_Off = 0;
		public float textPosition_On = 0;
		public float text1Position = 0;
		public float text1Position_Off = 0;
		public float text1Position_On = 0;
		public float text2Position = 0;
		public float text2Position_Off = 0;
		public float text2Position_On = 0;
		public float alphaTextFade;
		
		void Awake ()
		{
				changedView = true;
		
				_currentVehicle = PlayerPrefs.GetInt ("_playerVehicle", 0);
		
				for (int i = 0; i < _vehicles.Length; i++) {
						_vehicles [i].SetActive (false);
				}
				_vehicles [_currentVehicle].SetActive (true);
				
				// Text scales with screen height: at 720 pixels the labels and select button use
				// size 36 and the stats use 24.
				infoTextStyle.fontSize = Screen.height / 20;
				selectButtonSkin.button.fontSize = Screen.height / 20;
				infoStatsTextStyle.fontSize = Screen.height / 30;
		
		
				// Hidden positions lie one screen away: the details panel a full width to the
				// left, the arrow box a full height down.
				detailsPosition_Off = -Screen.width;
				detailsPosition_On = 0;
				detailsPosition = detailsPosition_Off;
		
				arrowPosition_Off = Screen.height;			
				arrowPosition_On = 0;
				arrowPosition = arrowPosition_Off;

				// The arrows rest at 79% of the screen height and start one height below that; at
				// 1080 pixels that is 853.2 on and 1933.2 off.
				arrowLeftPosition_Off = (Screen.height * .79f) + (Screen.height);			
				arrowLeftPosition_On = (Screen.height * .79f);
				arrowLeftPosition = arrowLeftPosition_Off;
				
				// The heading keeps a left margin of 3% of the width and starts one width to the
				// left of it.
				textPosition_Off = -Screen.width + Screen.width * .03f;
				textPosition_On = Screen.width * .03f;
				textPosition = textPosition_Off;
				
				
				text1Position_Off = -Screen.width + Screen.width * .02f;
				text1Position_On = Screen.width * .02f;
				text1Position = textPosition_Off;
										
				text2Position_Off = -Screen.width;
				text2Position_On = 0;
				text2Position = textPosition_Off;
						
										
		}
	 
		/// <summary>
		/// Repeats Awake's reset of the shown vehicle to the saved choice, without recomputing
		/// positions.
		/// </summary>
		void OnActive ()
		{
				changedView = true;
		
				_currentVehicle = PlayerPrefs.GetInt ("_playerVehicle", 0);
		
				for (int i = 0; i < _vehicles.Length; i++) {
						_vehicles [i].SetActive (false);
				}
		
				_vehicles [_currentVehicle].SetActive (true);
		}
		void Update ()
		{
				if (expandingWindow == true) {							 
						// Lerp with smooth * deltaTime moves each value a fixed fraction of the
						// remaining distance per frame; with smooth 5 and a 0.02 s frame it covers
						// 10% each step, easing out.
						detailsPosition = Mathf.Lerp (detailsPosition, detailsPosition_On, smooth * Time.deltaTime);
						arrowPosition = Mathf.Lerp (arrowPosition, arrowPosition_On, smooth * Time.deltaTime);
						arrowLeftPosition = Mathf.Lerp (arrowLeftPosition, arrowLeftPosition_On, smooth * Time.deltaTime);
						textPosition = Mathf.Lerp (textPosition, textPosition_On, smooth * Time.deltaTime);
						text1Position = Mathf.Lerp (text1Position, text1Position_On, smooth * Time.deltaTime);
						text2Position = Mathf.Lerp (text2Position, text2Position_On, smooth * Time.deltaTime);

						// Alpha rises by 0.005 a frame from the 0 set in ExpandWindow and reaches
						// 1 after about 200 frames; Color is a struct, so the changed copy must be
						// written back to take effect.
						if (alphaTextFade <= .995f) {
								alphaTextFade += .005f;
								Color	  temp = infoStatsTextStyle.normal.textColor;	//used temp for consistency when setting colors like this to avoid confusion.
								temp.a = alphaTextFade;	//add temp so that changing this does not increase the alpha with each frame.
								infoStatsTextStyle.normal.textColor = temp;
								Color	  temp2 = infoTextStyle.normal.textColor;	//used temp (temporary) for consistency when setting colors like this to avoid confusion.
								temp2.a = alphaTextFade;	//add temp so that changing this does not increase the alpha with each frame.
								infoTextStyle.normal.textColor = temp2;
						}
				}
				
				// Each branch does the same work for one index: show only that vehicle, take its
				// name, and label the button Locked when its unlockedCar_N key is 0 or missing;
				// vehicle 0 has no such key and is always selectable.
				if (changedView == true) {
						if (_currentVehicle == 0) {
								for (int i = 0; i < _vehicles.Length; i++) {
										_vehicles [i].SetActive (false);
								}
								_vehicles [0].SetActive (true);
								changedView = false;
								buttonString = "Select\nVehicle";
								vehicleName = vehicleNames [0];
						}
				
						if (_currentVehicle == 1) {
								for (int i = 0; i < _vehicles.Length; i++) {
										_vehicles [i].SetActive (false);
								}
								_vehicles [1].SetActive (true);
								changedView = false;
								if (PlayerPrefs.GetInt ("unlockedCar_1", 0) == 0) {
										buttonString = "Locked";
								} else {
										buttonString = "Select\nVehicle";
								}
								vehicleName = vehicleNames [1];
						}
			
						if (_currentVehicle == 2) {
								for (int i = 0; i < _vehicles.Length; i++) {
										_vehicles [i].SetActive (false);
								}
								_vehicles [2].SetActive (true);
								changedView = false;
								if (PlayerPrefs.GetInt ("unlockedCar_2", 0) == 0) {
										buttonString = "Locked";
								} else {
										buttonString = "Select\nVehicle";
								}
								vehicleName = vehicleNames [2];
						}
			
						if (_currentVehicle == 3) {
								for (int i = 0; i < _vehicles.Length; i++) {
										_vehicles [i].SetActive (false);
								}
								_vehicles [3].SetActive (true);
								changedView = false;
								if (PlayerPrefs.GetInt ("unlockedCar_3", 0) == 0) {
										buttonString = "Locked";
								} else {
										buttonString = "Select\nVehicle";
								}
								vehicleName = vehicleNames [3];
						}
			
						if (_currentVehicle == 4) {
								for (int i = 0; i < _vehicles.Length; i++) {
										_vehicles [i].SetActive (false);
								}
								_vehicles [4].SetActive (true);
								changedView = false;
								if (PlayerPrefs.GetInt ("unlockedCar_4", 0) == 0) {
										buttonString = "Locked";
								} else {
										buttonString = "Select\nVehicle";
								}
								vehicleName = vehicleNames [4];
						}
			
						if (_currentVehicle == 5) {
								for (int i = 0; i < _vehicles.Length; i++) {
										_vehicles [i].SetActive (false);
								}
								_vehicles [5].SetActive (true);
								changedView = false;
								if (PlayerPrefs.GetInt ("unlockedCar_5", 0) == 0) {
										buttonString = "Locked";
								} else {
										buttonString = "Select\nVehicle";
								}
								vehicleName = vehicleNames [5];
						}
				}
		}
		
		/// <summary>
		/// Restarts the intro: puts every animated value back at a hidden position, zeroes the text
		/// alpha and starts the easing in Update.
		/// </summary>
		void ExpandWindow ()
		{
				alphaTextFade = 0.0f;
				textPosition = textPosition_Off;
				text1Position = textPosition_Off;
				text2Position = textPosition_Off;
				arrowPosition = arrowPosition_Off;
				arrowLeftPosition = arrowLeftPosition_Off;
				detailsPosition = detailsPosition_Off;
				expandingWindow = true;
		}
		
		
		/// <summary>
		/// Leaves without choosing: the shown vehicle goes back to the saved one, and changedView
		/// refreshes the labels when the object is next active.
		/// </summary>
		void ExitMenu ()
		{
				
		
				_currentVehicle = PlayerPrefs.GetInt ("_playerVehicle", 0);
				changedView = true;

				for (int i = 0; i < _vehicles.Length; i++) {
						_vehicles [i].SetActive (false);
				}
		
				_vehicles [_currentVehicle].SetActive (true);
		
				this.gameObject.SetActive (false);
		}
	 
	 
		void OnGUI ()
		{
		
				// Panels are drawn at their current animated positions, so they slide in as Update
				// eases them.
				GUI.Box (new Rect (0, arrowPosition , Screen.width, Screen.height), "", arrowBoxStyle);
				GUI.Box (new Rect (detailsPosition, 0 , Screen.width, Screen.height), "", infoBoxStyle);				
				GUI.Label (new Rect (textPosition, Screen.height * .17f, Screen.width * .23f , Screen.height * .135f), "Garage", infoTextStyle);		
				GUI.Label (new Rect (text1Position, Screen.height * .32f, Screen.width * .23f , Screen.height * .135f), vehicleName, infoTextStyle);
				GUI.Label (new Rect (text2Position, Screen.height * .43f, Screen.width * .21f , Screen.height * .135f), "Top Speed\n\n\n      Acceleration", infoStatsTextStyle);
				
				GUI.skin = selectButtonSkin;
				
				if (GUI.Button (new Rect (Screen.width * .07f, Screen.height * .73f, Screen.width * .20f, Screen.height *.20f), buttonString)) {
						// The lock state is read back from the button text, so a click on a Locked
						// vehicle does nothing.
						if (buttonString != "Locked") {
								PlayerPrefs.SetInt ("_playerVehicle", _currentVehicle);
								// The garage menu does not have to handle EnableSelection; this
								// object is deactivated after the message.
								_garageMenu.SendMessage ("EnableSelection", SendMessageOptions.DontRequireReceiver);
								this.gameObject.SetActive (false);

						}
				}
				
				
				GUI.Box (new Rect (Screen.width * .07f, Screen.height * .723f, Screen.width * .21f, Screen.height * .20f), "");
				
		
				if (GUI.Button (new Rect (Screen.width * .47f, arrowLeftPosition, Screen.width * .13f, Screen.height * .12f), " ", leftArrowStyle)) {
						audio.Play ();
			
						// Left steps down and wraps from 0 to 5; it plays this object's audio clip
						// and sets changedView so Update shows the new vehicle.
						if (_currentVehicle > 0)
								_currentVehicle--;
						
						else if (_currentVehicle == 0)
								_currentVehicle = 5;
						changedView = true;
				}
				
				
				if (GUI.Button (new Rect (Screen.width * .65f, arrowLeftPosition, Screen.width * .13f, Screen.height * .12f), " ", rightArrowStyle)) {
						audio.Play ();
			
						// Right steps up and wraps from 5 to 0, with the same sound and refresh as
						// the left arrow.
						if (_currentVehicle == 5)
								_currentVehicle = 0;
			
						else if (_currentVehicle < 5)
								_currentVehicle++;
						
			
						changedView = true;
				}
		}
}
