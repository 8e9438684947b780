/*
 * Builds small scenes with Load to check single components one at a time. These are the frame-rate
 * readout, the text scalers, a fade-in overlay, rotators, texture animators, an on-screen fire
 * button, and the ad and analytics controllers. The asserted timings match a 0.02 s step per frame
 * unless a step is given, and the screen is 1280 by 720.
 */
using UnityEngine;
using Xunit;

public class ScreenInputAdsTests : EngineTest
{
	static T Add<T>(string name = "Object") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static Color FpsColour()
	{
		return EngineHost.Drawn.Find(d => d.text.Contains(" fps ")).style.normal.textColor;
	}

	/// <summary>
	/// At frames of 1/60 s the readout shows 60.0 fps and 1000 / 60 = 16.7 ms, in green.
	/// </summary>
	[Fact]
	public void FpsReadoutShowsSixtyInGreen()
	{
		Load(() => Add<FSPDisplay>());
		EngineHost.Frames(150, 1 / 60f);
		Assert.NotNull(Drawn("60.0 fps (16.7 ms)"));
		Assert.Equal(new Color(0, 1, 0, 1), FpsColour());
	}

	/// <summary>
	/// At 20 fps the readout is yellow and at 8 fps it is red. With timeScale 0 its alpha is 0,
	/// which hides it.
	/// </summary>
	[Fact]
	public void FpsColourBandsAndHiddenWhilePaused()
	{
		Load(() => Add<FSPDisplay>());
		EngineHost.Frames(150, 1 / 20f);
		Assert.Equal(new Color(1, 0.92f, 0.016f, 1), FpsColour());
		EngineHost.Frames(150, 1 / 8f);
		Assert.Equal(new Color(1, 0, 0, 1), FpsColour());
		Time.timeScale = 0;
		EngineHost.Frame();
		Assert.Equal(0, FpsColour().a);
	}

	/// <summary>
	/// B's size is 0.05 of the 720-pixel height, which gives 36.
	/// </summary>
	[Fact]
	public void FontScalersSetSizeFromScreen()
	{
		GUIText a = null, b = null;
		Load(() =>
		{
			GameObject go = new GameObject("A");
			a = go.AddComponent<GUIText>();
			go.AddComponent<FontScaler>();
			go = new GameObject("B");
			b = go.AddComponent<GUIText>();
			go.AddComponent<STK_GUITextScaler>().textScaleSlider = 0.05f;
		});
		EngineHost.Frame();
		Assert.Equal(76, a.fontSize);
		Assert.Equal(36, b.fontSize);
	}

	/// <summary>
	/// Partway through the fade the texture covers the full 1280 by 720 screen at alpha 0.5. Forty
	/// frames later the alpha holds at 1.
	/// </summary>
	[Fact]
	public void FadeInOverlayFadesInFullScreen()
	{
		Load(() =>
		{
			FadeInOverlay fade = Add<FadeInOverlay>();
			fade.fadeInTexture = new Texture2D { name = "Fade" };
			fade.fadeSpeedIn = 1;
		});
		EngineHost.Frames(26);
		EngineHost.Drawing d = Drawn("Fade");
		Assert.Equal(new Rect(0, 0, 1280, 720), d.rect);
		Assert.Equal(0.5f, d.color.a, 3);
		EngineHost.Frames(40);
		Assert.Equal(1f, Drawn("Fade").color.a);
	}

	/// <summary>
	/// Rotate is measured from after the first frame, so 50 frames of 0.02 s at 40 degrees per
	/// second add 40. RotateObject counts all 51 frames from zero: 1.02 s at 60 gives 61.2.
	/// </summary>
	[Fact]
	public void RotatorsTurnAtTheirSpeed()
	{
		Rotate a = null;
		RotateObject b = null;
		Load(() =>
		{
			a = Add<Rotate>();
			a.speed = new Vector3(0, 40, 0);
			b = Add<RotateObject>();
			b.rotateSpeed = 60;
		});
		EngineHost.Frame();
		float start = a.transform.rotation.eulerAngles.y;
		EngineHost.Frames(50);
		Assert.Equal(start + 40, a.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(61.2f, b.transform.rotation.eulerAngles.y, 2);
	}

	/// <summary>
	/// Forty frames are 0.8 s, so the asserted offset of 0.2 is 0.25 per second.
	/// </summary>
	static Material Scroll(bool x, bool y)
	{
		Renderer r = null;
		Load(() =>
		{
			r = Add<Renderer>();
			TextureScroll s = r.gameObject.AddComponent<TextureScroll>();
			s.scrollX_Axis = x;
			s.scrollY_Axis = y;
		});
		EngineHost.Frames(40);
		return r.material;
	}

	[Fact]
	public void TextureScrollMovesOffsetWithTime()
	{
		Assert.Equal(0.2f, Scroll(false, true).mainTextureOffset.y, 4);
	}

	/// <summary>
	/// With both axes set, only x moves.
	/// </summary>
	[Fact]
	public void TextureScrollXWinsWithBothAxes()
	{
		Vector2 offset = Scroll(true, true).mainTextureOffset;
		Assert.Equal(0.2f, offset.x, 4);
		Assert.Equal(0, offset.y);
	}

	/// <summary>
	/// After StopScript the offset stays at 0.2 through 40 more frames.
	/// </summary>
	[Fact]
	public void StopScriptFreezesTheOffset()
	{
		Material m = Scroll(true, false);
		Find("Object").SendMessage("StopScript");
		EngineHost.Frames(40);
		Assert.Equal(0.2f, m.mainTextureOffset.x, 4);
	}

	/// <summary>
	/// Four columns by two rows give a vertical tile scale of 1/2. An x offset of 0.5 is the third
	/// of the four columns.
	/// </summary>
	[Fact]
	public void TiledTextureAnimationStepsThroughTheSheet()
	{
		Renderer r = null;
		Load(() =>
		{
			r = Add<Renderer>();
			TiledTextureAnimation t = r.gameObject.AddComponent<TiledTextureAnimation>();
			t.uvAnimationTileX = 4;
			t.uvAnimationTileY = 2;
		});
		EngineHost.Frames(29, 0.05f);
		Vector2 offset = r.material.GetTextureOffset("_MainTex");
		Assert.Equal(0.5f, offset.x, 4);
		Assert.Equal(0, offset.y, 4);
		Assert.Equal(0.5f, r.material.GetTextureScale("_MainTex").y);
	}

	/// <summary>
	/// Only material 1 is animated. Its normal map moves twice as far as its main texture: -0.5
	/// against -0.25.
	/// </summary>
	[Fact]
	public void AnimateUvScrollsTextureAndNormalMap()
	{
		Renderer r = null;
		Load(() =>
		{
			r = Add<Renderer>();
			r.materials = new[] { new Material(), new Material() };
			r.gameObject.AddComponent<animate_uv>().material_index = 1;
		});
		EngineHost.Frames(50);
		Material m = r.materials[1];
		Assert.Equal(-0.25f, m.GetTextureOffset("_MainTex").y, 4);
		Assert.Equal(-0.5f, m.GetTextureOffset("_BumpMap").y, 4);
	}

	// A 256x144 button at the centre of the screen (GUI points 512..768, 288..432).
	static void LoadButton()
	{
		Load(() =>
		{
			GameObject go = new GameObject("Fire");
			go.transform.position = new Vector3(0.5f, 0.5f, 0);
			go.transform.localScale = new Vector3(0.2f, 0.2f, 1);
			go.AddComponent<GUITexture>();
			go.AddComponent<Button>().pairedWithInputManager = true;
		});
		EngineHost.Frame();
	}

	static bool Fire { get { return AbstractButton.GetButton("Fire1"); } }

	static void Touch(float x, float y, TouchPhase phase)
	{
		EngineHost.Touches(new Touch { position = new Vector2(x, y), phase = phase });
		EngineHost.Frame();
	}

	/// <summary>
	/// A click at the centre, (640, 360), presses the button for one frame, and the next frame
	/// without the mouse lets it go.
	/// </summary>
	[Fact]
	public void ButtonClickPressesUntilLetGo()
	{
		LoadButton();
		EngineHost.Click(640, 360);
		EngineHost.Frame();
		Assert.True(Fire);
		EngineHost.Frame();
		Assert.False(Fire);
	}

	/// <summary>
	/// A press has to begin on the button. A click outside does not set Fire1, and neither does a
	/// touch that starts outside and moves onto it.
	/// </summary>
	[Fact]
	public void PressStartingOutsideDoesNothing()
	{
		LoadButton();
		EngineHost.Click(100, 100);
		EngineHost.Frame();
		Assert.False(Fire);
		Touch(100, 100, TouchPhase.Began);
		Touch(640, 360, TouchPhase.Moved);
		Assert.False(Fire);
	}

	[Fact]
	public void MouseReleaseAnywhereReleases()
	{
		LoadButton();
		EngineHost.Click(640, 360, true);
		EngineHost.Frames(3);
		Assert.True(Fire);
		EngineHost.Release(10, 10);
		EngineHost.Frame();
		Assert.False(Fire);
	}

	/// <summary>
	/// A frame with no touches releases the button, and so does a touch that moves off it.
	/// </summary>
	[Fact]
	public void TouchLiftedOrMovedOffReleases()
	{
		LoadButton();
		Touch(640, 360, TouchPhase.Began);
		Touch(640, 360, TouchPhase.Stationary);
		Assert.True(Fire);
		EngineHost.Frame();
		Assert.False(Fire);
		Touch(640, 360, TouchPhase.Began);
		Assert.True(Fire);
		Touch(10, 10, TouchPhase.Moved);
		Assert.False(Fire);
	}

	/// <summary>
	/// Resets the host first so the log holds only this controller's calls, then checks the logged
	/// calls and that Escape requests a quit.
	/// </summary>
	static void AdsThenEscape<T>(params string[] log) where T : Component
	{
		EngineHost.Reset();
		Load(() => Add<T>());
		EngineHost.Frame();
		Assert.Equal(log, EngineHost.Log);
		EngineHost.Key(KeyCode.Escape);
		EngineHost.Frame();
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void AdControllersAskForAdsAndEscapeQuits()
	{
		AdsThenEscape<AdControllerInGame>("AdMob: HideAds");
		AdsThenEscape<Demo_Admob>("AdMob: StartAds", "AdMob: ShowAds");
	}

	/// <summary>
	/// Garage is the screen flagged as current, and it is logged both as a screen and as an app
	/// view. Store is not logged. The interstitial request comes first.
	/// </summary>
	[Fact]
	public void AnalyticsLogsTheCurrentScreens()
	{
		Load(() =>
		{
			Analytics a = Add<Analytics>();
			a.googleAnalytics = a.gameObject.AddComponent<GoogleAnalyticsV3>();
			a.screens.Add(new Screens { screenName = "Garage", currentScreen = true });
			a.screens.Add(new Screens { screenName = "Store" });
		});
		EngineHost.Frame();
		Assert.Equal(new[] { "AdMob: StartInterstitial ca-app-pub-0000000000000000/0000000000", "Analytics: screen Garage", "Analytics: app view Garage" }, EngineHost.Log);
	}
}
