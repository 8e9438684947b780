/// <summary>
/// Provides the in-race pause menu. Escape or the on-screen Menu button calls PauseGame, which
/// records the playing audio sources, hides the car GUI object, stops time and shows the menu
/// texture. While paused, OnGUI offers restarting the current scene, loading the scene named
/// "Garage", quitting, and Back. Back and a second Escape undo each pause step. The pause flag
/// decides both what is drawn and which way the toggle goes.
/// </summary>
[System.Serializable]
public class InGameMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject carGUI;
	public UnityEngine.GUIStyle bottomBannerStyle;
	public UnityEngine.GUIStyle topBannerStyle;
	public UnityEngine.GUISkin backButtonSkin;
	public UnityEngine.GUIStyle buttonStyle;
	public UnityEngine.GUITexture menuTexture;
	private bool pause;
	/// <summary>
	/// Filled only by PauseGame with the sources playing at that moment. It is null until the first
	/// pause, so resuming depends on a pause having happened first.
	/// </summary>
	private UnityEngine.AudioSource[] allAudioSources;
	/// <summary>
	/// Sets timeScale to 1 because timeScale carries over between scenes, and Start Over and Garage
	/// load a scene while it is still 0.
	/// </summary>
	public virtual void Awake()
	{
		this.menuTexture.enabled = false;
		this.buttonStyle.fontSize = UnityEngine.Screen.height / 12;
		this.backButtonSkin.button.fontSize = (int)(UnityEngine.Screen.height * 0.06F);
		UnityEngine.Time.timeScale = 1F;
		// carGUI is looked up by name here and again in Start, replacing any inspector value. If
		// no object is named "Car GUI", it becomes null.
		this.carGUI = UnityEngine.GameObject.Find("Car GUI");
	}
	public virtual void Start()
	{
		this.carGUI = UnityEngine.GameObject.Find("Car GUI");
	}
	public virtual void PauseAllAudio()
	{
		foreach (var source in this.allAudioSources)
		{
			source.Pause();
		}
	}
	/// <summary>
	/// Acts on the sources that were playing at pause time; any source created while paused is not
	/// touched.
	/// </summary>
	public virtual void ResumeAllAudio()
	{
		foreach (var source in this.allAudioSources)
		{
			source.Play();
		}
	}
	public virtual void Update()
	{
		// GetKeyUp is true only on the frame the key is released, so one press toggles the pause
		// once.
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
		{
			if (!this.pause)
			{
				this.PauseGame();
			}
			else
			{
				// Undoes PauseGame: shows the car GUI again, restores time, replays the recorded
				// sources and hides the menu texture.
				if (this.pause)
				{
					this.carGUI.SetActive(true);
					this.pause = false;
					UnityEngine.Time.timeScale = 1F;
					this.ResumeAllAudio();
					this.menuTexture.enabled = false;
				}
			}
		}
	}
	public virtual void OnGUI()
	{
		if (!this.pause)
		{
			UnityEngine.GUI.skin = this.backButtonSkin;
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.005F, UnityEngine.Screen.height * 0.01F, UnityEngine.Screen.width * 0.125F, UnityEngine.Screen.height * 0.16F), "Menu"))
			{
				if (!this.pause)
				{
					this.PauseGame();
				}
				else
				{
					if (this.pause)
					{
						this.carGUI.SetActive(true);
						this.pause = false;
						UnityEngine.Time.timeScale = 1F;
						this.ResumeAllAudio();
						this.menuTexture.enabled = false;
					}
				}
			}
		}
		if (this.pause)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35F, UnityEngine.Screen.height * 0.25F, UnityEngine.Screen.width * 0.3F, UnityEngine.Screen.height * 0.2F), "Start Over", this.buttonStyle))
			{
				// Reloads the current scene by index. Awake in the reloaded scene restores
				// timeScale.
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35F, UnityEngine.Screen.height * 0.45F, UnityEngine.Screen.width * 0.3F, UnityEngine.Screen.height * 0.2F), "Garage", this.buttonStyle))
			{
				UnityEngine.Application.LoadLevel("Garage");
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.35F, UnityEngine.Screen.height * 0.65F, UnityEngine.Screen.width * 0.3F, UnityEngine.Screen.height * 0.2F), "Quit Game", this.buttonStyle))
			{
				UnityEngine.Application.Quit();
			}
			UnityEngine.GUI.skin = this.backButtonSkin;
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.005F, UnityEngine.Screen.height * 0.01F, UnityEngine.Screen.width * 0.125F, UnityEngine.Screen.height * 0.16F), "Back"))
			{
				if (!this.pause)
				{
					this.PauseGame();
				}
				else
				{
					if (this.pause)
					{
						this.carGUI.SetActive(true);
						this.pause = false;
						UnityEngine.Time.timeScale = 1F;
						this.ResumeAllAudio();
						this.menuTexture.enabled = false;
					}
				}
			}
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.005F, 0, UnityEngine.Screen.width * 0.13F, UnityEngine.Screen.height * 0.16F), string.Empty);
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height * 0.18F), string.Empty, this.topBannerStyle);
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, UnityEngine.Screen.height * 0.95F, UnityEngine.Screen.width, UnityEngine.Screen.height * 0.05F), string.Empty, this.bottomBannerStyle);
		}
	}
	/// <summary>
	/// The playing sources are captured before pausing, so ResumeAllAudio later resumes only them. A
	/// timeScale of 0 stops Time.deltaTime, but OnGUI keeps running, so the menu stays usable.
	/// </summary>
	public virtual void PauseGame()
	{
		this.allAudioSources = System.Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource[], source => source.isPlaying);
		this.pause = true;
		this.carGUI.SetActive(false);
		UnityEngine.Time.timeScale = 0;
		this.PauseAllAudio();
		this.menuTexture.enabled = true;
	}
}
