/*
 * Runs a garage store menu drawn with immediate-mode GUI: arrows cycle through six vehicle slots,
 * and a button buys a locked one. Awake and OnActive restore the saved vehicle index from
 * PlayerPrefs and show only that model. Setting changedView makes the next Update reread gold,
 * show the chosen model, and pick the button label and price. OnGUI reads those values and sets
 * changedView after a purchase or an arrow press. ExpandWindow resets the animated positions off
 * screen, and Update then eases them on while fading the text in.
 */
using UnityEngine;

public class BuyVehicle : MonoBehaviour
{
	public GameObject inventory;
	public GameObject _garageMenu;

	/// <summary>
	/// _vehicles, vehicleNames and vehiclePrices share slot indexes; the arrows and Update branches
	/// cover slots 0 to 5, so each array needs at least six entries.
	/// </summary>
	public GameObject[] _vehicles; //holds all vehicle objects
	public string[] vehicleNames; //holds the names of the vehicles
	public int[] vehiclePrices; //holds the price of the items.
	
	/// <summary>
	/// Label for the main button; OnGUI compares it with "Buy" to decide whether a purchase is
	/// allowed and whether the price is drawn.
	/// </summary>
	private string buttonString;
	
	private int playersMoney;
	private int vehiclePrice;
	private string vehicleName;
	
	public GUISkin backButtonSkin;
	public GUISkin selectButtonSkin;
	
	public GUIStyle arrowBoxStyle;
	public GUIStyle leftArrowStyle;
	public GUIStyle rightArrowStyle;
	public GUIStyle infoBoxStyle;
	public GUIStyle infoTextStyle; //text field style
	public GUIStyle infoStatsTextStyle; //text field style
	public GUIStyle moneyBoxStyle;
	public GUIStyle moneyStyle;
	/// <summary>
	/// Slot shown in the store, starting from the saved "_playerVehicle"; browsing changes it
	/// without writing it back, and ExitMenu reloads the saved value.
	/// </summary>
	private int _currentVehicle;
	/// <summary>
	/// When true, the next Update refreshes gold, the visible model, the label, the price and the
	/// name, then clears it.
	/// </summary>
	private bool changedView;
	public float smooth;
	
	#region ANIMATE
	public bool expandingWindow;
	public float detailsPosition;
	public float detailsPosition_Off;
	public float detailsPosition_On;
	
	public float arrowPosition;
	public float arrowPosition_Off;
	public float arrowPosition_On;
	
	public float arrowLeftPosition;
	public float arrowLeftPosition_Off;
	public float arrowLeftPosition_On;
	
	public float textPosition;
	public float textPosition_Off;
	public float textPosition_On;
	
	public float text1Position;
	public float text1Position_Off;
	public float text1Position_On;
	
	public float text2Position;
	public float text2Position_Off;
	public float text2Position_On;
	
	public float alphaTextFade;
	#endregion
	
	void Awake()
	{
		changedView = true;
		playersMoney = PlayerPrefs.GetInt("gold");
		
		// Defaults to 0 when nothing is saved; the value indexes _vehicles directly, so it must be
		// below _vehicles.Length.
		_currentVehicle = PlayerPrefs.GetInt("_playerVehicle",0);
		
		for(int i = 0; i < _vehicles.Length; i++)
		{_vehicles[i].SetActive(false);}
		
		_vehicles[_currentVehicle].SetActive(true);
		
		// Font sizes scale with screen height using integer division, e.g. 1080 pixels gives
		// 1080/20 = 54 for the info text and 1080/16 = 67 for the money box.
		infoTextStyle.fontSize = Screen.height/20;
		selectButtonSkin.button.fontSize = Screen.height/20;
		moneyBoxStyle.fontSize = Screen.height/16;
		// Each animated element gets an off value outside the screen and an on value where it
		// rests; the details panel starts one full screen width to the left.
		detailsPosition_Off = -Screen.width;
		detailsPosition_On  = 0.0f;
		detailsPosition = detailsPosition_Off;
		
		arrowPosition_Off = Screen.height;
		arrowPosition_On  = 0.0f;
		arrowPosition = arrowPosition_Off;
		
		// The arrow buttons rest at 79 percent of the height and start one screen height lower,
		// e.g. 853.2 and 1933.2 at 1080 pixels.
		arrowLeftPosition_Off = Screen.height*0.79f + Screen.height;
		arrowLeftPosition_On = Screen.height*0.79f;
		arrowLeftPosition = arrowLeftPosition_Off;
		
		textPosition_Off = -Screen.width + Screen.width*0.03f;
		textPosition_On = 0.0f + Screen.width*0.03f;
		textPosition = textPosition_Off;
		
		text1Position_Off = -Screen.width + Screen.width*0.02f;
		text1Position_On = 0.0f + Screen.width*0.02f;
		text1Position = textPosition_Off;
		
		text2Position_Off = -Screen.width;
		text2Position_On = 0.0f;
		text2Position = textPosition_Off;
	}
	
	/// <summary>
	/// Puts every animated element back at its off position with the text fully transparent, and
	/// starts the slide-in that Update performs.
	/// </summary>
	void ExpandWindow()
	{
		alphaTextFade = 0.0f;
		textPosition= textPosition_Off;
		text1Position= textPosition_Off;
		text2Position = textPosition_Off;
		
		arrowPosition = arrowPosition_Off;
		arrowLeftPosition = arrowLeftPosition_Off;
		
		detailsPosition = detailsPosition_Off;
		expandingWindow = true;
	}
	
	/// <summary>
	/// Repeats the restore from Awake for each reopening of the menu, and also sizes the stats
	/// text, which Awake leaves alone.
	/// </summary>
	void OnActive()
	{
		changedView = true;
		playersMoney = PlayerPrefs.GetInt("gold");
		
		_currentVehicle = PlayerPrefs.GetInt("_playerVehicle",0);
		
		for(int i = 0; i < _vehicles.Length; i++)
		{_vehicles[i].SetActive(false);}
		
		_vehicles[_currentVehicle].SetActive(true);
		
		infoTextStyle.fontSize = Screen.height/20;
		infoStatsTextStyle.fontSize = Screen.height/30;
	}
	
	void Update()
	{
		#region ANIMATE
		if(expandingWindow)
		{
			// A Lerp with t = smooth * deltaTime covers a fixed fraction of the remaining distance
			// each frame, so motion slows near the target: with smooth 5 at 0.02 s per frame, t is
			// 0.1, and a panel 1920 pixels away moves 192 pixels on the first frame.
			detailsPosition = Mathf.Lerp(detailsPosition, detailsPosition_On, smooth*Time.deltaTime);
			
			arrowPosition = Mathf.Lerp(arrowPosition, arrowPosition_On, smooth*Time.deltaTime);
			arrowLeftPosition = Mathf.Lerp(arrowLeftPosition, arrowLeftPosition_On, smooth*Time.deltaTime);
			
			textPosition = Mathf.Lerp(textPosition, textPosition_On, smooth*Time.deltaTime);
			text1Position = Mathf.Lerp(text1Position, text1Position_On, smooth*Time.deltaTime);
			text2Position = Mathf.Lerp(text2Position, text2Position_On, smooth*Time.deltaTime);
			
			// Alpha rises by 0.005 per frame regardless of frame time, so the text fades from 0 to
			// about 1 over roughly 200 frames; this check stops it once it passes 0.995.
			if(alphaTextFade <= 0.995f)
			{
				alphaTextFade += 0.005f;
				infoStatsTextStyle.normal.textColor = new Color(infoStatsTextStyle.normal.textColor.r, infoStatsTextStyle.normal.textColor.g, infoStatsTextStyle.normal.textColor.b, alphaTextFade);
				infoTextStyle.normal.textColor = new Color(infoTextStyle.normal.textColor.r, infoTextStyle.normal.textColor.g, infoTextStyle.normal.textColor.b, alphaTextFade);
			}
		}
		#endregion
		
		// Only slots 0 to 5 have branches; any other index leaves changedView set and nothing
		// refreshed.
		if(changedView)
		{
			// Rereads the stored balance so the affordability check in OnGUI uses the current
			// value after a purchase.
			playersMoney = PlayerPrefs.GetInt("gold");
			
			//FIRST CAR
			if(_currentVehicle ==0)
			{
				// Slot 0 has no unlock key and is always labelled "In\nGarage"; each branch hides
				// every model, shows the selected one and clears changedView.
				for(int i = 0; i < _vehicles.Length; i++) {_vehicles[i].SetActive(false);}
				_vehicles[0].SetActive(true);
				changedView = false;
				buttonString = "In\nGarage";
				
				vehiclePrice = vehiclePrices[0];
				vehicleName = vehicleNames[0];
			}
			if(_currentVehicle ==1)
			{
				for(int i = 0; i < _vehicles.Length; i++) {_vehicles[i].SetActive(false);}
				_vehicles[1].SetActive(true);
				changedView = false;
				
				// A missing or zero unlockedCar_N key means locked: the label becomes "Buy" and
				// the slot's own price is used. Once the slot is unlocked, the price falls back to
				// vehiclePrices[0]; it is not displayed, because the money box only draws for
				// "Buy".
				if(PlayerPrefs.GetInt("unlockedCar_1",0) == 0)
				{
					buttonString = "Buy";
					vehiclePrice = vehiclePrices[1];
				}
				else
				{
					buttonString = "In\nGarage";
					vehiclePrice = vehiclePrices[0];
				}
				
				vehicleName = vehicleNames[1];
			}
			if(_currentVehicle ==2)
			{
				for(int i = 0; i < _vehicles.Length; i++) {_vehicles[i].SetActive(false);}
				_vehicles[2].SetActive(true);
				changedView = false;
				if(PlayerPrefs.GetInt("unlockedCar_2",0) == 0)
				{
					buttonString = "Buy";
					vehiclePrice = vehiclePrices[2];
				}
				else
				{
					buttonString = "In\nGarage";
					vehiclePrice = vehiclePrices[0];
				}
				vehicleName = vehicleNames[2];
			}
			if(_currentVehicle ==3)
			{
				for(int i = 0; i < _vehicles.Length; i++) {_vehicles[i].SetActive(false);}
				_vehicles[3].SetActive(true);
				changedView = false;
				if(PlayerPrefs.GetInt("unlockedCar_3",0) == 0)
				{
					buttonString = "Buy";
					vehiclePrice = vehiclePrices[3];
				}
				else
				{
					buttonString = "In\nGarage";
					vehiclePrice = vehiclePrices[0];
				}
				vehicleName = vehicleNames[3];
			}
			if(_currentVehicle ==4)
			{
				for(int i = 0; i < _vehicles.Length; i++) {_vehicles[i].SetActive(false);}
				_vehicles[4].SetActive(true);
				changedView = false;
				if(PlayerPrefs.GetInt("unlockedCar_4",0) == 0)
				{
					buttonString = "Buy";
					vehiclePrice = vehiclePrices[4];
				}
				else
				{
					buttonString = "In\nGarage";
					vehiclePrice = vehiclePrices[0];
				}
				vehicleName = vehicleNames[4];
			}
			if(_currentVehicle ==5)
			{
				for(int i = 0; i < _vehicles.Length; i++) {_vehicles[i].SetActive(false);}
				_vehicles[5].SetActive(true);
				changedView = false;
				if(PlayerPrefs.GetInt("unlockedCar_5",0) == 0)
				{
					buttonString = "Buy";
					vehiclePrice = vehiclePrices[5];
				}
				else
				{
					buttonString = "In\nGarage";
					vehiclePrice = vehiclePrices[0];
				}
				vehicleName = vehicleNames[5];
			}
				
		}
	}
	
	/// <summary>
	/// Discards browsing: restores the saved vehicle, marks the view for refresh and hides the menu
	/// object, so the visible model matches the saved choice.
	/// </summary>
	void ExitMenu()
	{
		
		_currentVehicle =PlayerPrefs.GetInt("_playerVehicle",0);
		changedView = true;
		//Set All On Vehicle
		for(int i = 0; i < _vehicles.Length; i++)
		{_vehicles[i].SetActive(false);}
		_vehicles[_currentVehicle].SetActive(true);
		gameObject.SetActive(false); ///CLOSE MENU
	}
	
	/// <summary>
	/// Boxes drawn first appear beneath the buttons and labels drawn after them, so the sliding
	/// panels act as backgrounds.
	/// </summary>
	void OnGUI ()
	{
		GUI.skin = selectButtonSkin;
		
		//Arrow Box *****FIRST THING TO SHOW
		GUI.Box (new Rect (0,arrowPosition,Screen.width,Screen.height), string.Empty, arrowBoxStyle);
		
		//Info Box
		GUI.Box (new Rect (detailsPosition,0, Screen.width, Screen.height), string.Empty, infoBoxStyle);
		
		if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.73f, Screen.width*0.2f, Screen.height*0.2f),buttonString))
		{
			// A purchase needs the "Buy" label and enough stored gold; for example, 1,500 gold
			// against a 2,000 price does nothing. On success the slot's unlock key is set to 1,
			// GoldDrop is sent to the inventory object with the price, and changedView makes the
			// next Update switch the label to "In\nGarage". The saved "_playerVehicle" is not
			// changed.
			if(buttonString == "Buy" && playersMoney >= vehiclePrice)
			{
				
				if(_currentVehicle ==1)
				{
					PlayerPrefs.SetInt("unlockedCar_1",1);
					inventory.SendMessage("GoldDrop", vehiclePrice);
					changedView = true;
				}
				if(_currentVehicle ==2)
				{
					PlayerPrefs.SetInt("unlockedCar_2",1);
					inventory.SendMessage("GoldDrop", vehiclePrice);
					changedView = true;
				}
				if(_currentVehicle ==3)
				{
					PlayerPrefs.SetInt("unlockedCar_3",1);
					inventory.SendMessage("GoldDrop", vehiclePrice);
					changedView = true;
				}
				
				if(_currentVehicle ==4)
				{
					PlayerPrefs.SetInt("unlockedCar_4",1);
					inventory.SendMessage("GoldDrop", vehiclePrice);
					changedView = true;
				}
				
				if(_currentVehicle ==5)
				{
					PlayerPrefs.SetInt("unlockedCar_5",1);
					inventory.SendMessage("GoldDrop", vehiclePrice);
					changedView = true;
				}
			}
			
			if(buttonString == "Upgrade")
			{	
			}
		}
		
		//Info Box
		GUI.Box (new Rect (Screen.width*0.07f, Screen.height*0.723f, Screen.width*0.21f, Screen.height*0.2f), string.Empty);
		
			
		//Infobox Text
		GUI.Label(new Rect(textPosition,Screen.height*0.17f, Screen.width*0.23f, Screen.height*0.135f), "Store", infoTextStyle);
		
		//Infobox Text
		GUI.Label(new Rect(text1Position,Screen.height*0.32f, Screen.width*0.23f, Screen.height*0.135f), vehicleName, infoTextStyle);
		
		GUI.Label(new Rect(text2Position,Screen.height*0.43f, Screen.width*0.21f, Screen.height*0.135f), "Top Speed\n\n\n      Acceleration", infoStatsTextStyle);
		//Money
		if(buttonString == "Buy")
		{
			// n0 formats the price with group separators and no decimals, e.g. 25000 as 25,000
			// under an English culture; the leading spaces leave room for the moneyStyle box drawn
			// over the left edge.
			GUI.Box (new Rect (Screen.width*0.07f, Screen.height*0.64f, Screen.width*0.169f, Screen.height*0.08f), "      " + vehiclePrice.ToString("n0") , moneyBoxStyle);
			GUI.Box (new Rect (Screen.width*0.07f, Screen.height*0.66f, Screen.width*0.05f, Screen.height*0.05f), string.Empty , moneyStyle);
		}
	
		//Upgrades
		if(buttonString == "Upgrade")
		{	
			GUI.Label(new Rect(Screen.width*0.01f, Screen.height*0.45f, Screen.width*0.23f, Screen.height*0.135f), "Level: 1", infoTextStyle);
		}
		
		//Left ARROW
		if(GUI.Button(new Rect(Screen.width*0.47f, arrowLeftPosition, Screen.width*0.13f, Screen.height*0.12f), " ", leftArrowStyle))
		{
			audio.Play();
			// The left arrow wraps from slot 0 to slot 5.
			if(_currentVehicle >0)
			{
				_currentVehicle --;
			}
			else  if(_currentVehicle == 0)
			{
				_currentVehicle = 5;
			}
			
			changedView = true;
		}
		
		//Right ARROW
		if(GUI.Button(new Rect(Screen.width*0.65f, arrowLeftPosition, Screen.width*0.13f, Screen.height*0.12f), " ", rightArrowStyle))
		{
			audio.Play();
			// The right arrow wraps from slot 5 to slot 0, so browsing cycles through exactly six
			// slots.
			if(_currentVehicle == 5)
			{
				_currentVehicle = 0;
			}
			else if (_currentVehicle <5)
			{
				_currentVehicle ++;
			}
			
			changedView = true;
		}
	}
}
