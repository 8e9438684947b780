using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static, like the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine: no scene, time 0, no input, no PlayerPrefs.</summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		EngineHost.Reset();
	}

	public void Dispose()
	{
		EngineHost.Reset();
	}

	/// <summary>Builds a scene the way the engine loads one: Awake runs once the build is done.</summary>
	protected static void Load(Action build)
	{
		EngineHost.AddScene("Test", build);
		Application.LoadLevel("Test");
	}

	/// <summary>The example's scenes, with this one loaded.</summary>
	protected static void LoadScene(string name)
	{
		Scenes.Register();
		Application.LoadLevel(name);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>The tagged object drives into the trigger, as the physics engine reports it.</summary>
	protected static void Enter(string trigger, string tag = "Player")
	{
		Find(trigger).SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag(tag).GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		EngineHost.Frame();
	}

	protected static EngineHost.Drawing Drawn(string text)
	{
		return EngineHost.Drawn.Find(d => d.text == text);
	}

	/// <summary>Clicks the centre of what the last frame drew with this text, and runs that frame.</summary>
	protected static void Click(string text, int index = 0)
	{
		Rect r = EngineHost.Drawn.FindAll(d => d.text == text)[index].rect;
		EngineHost.Click(r.x + r.width / 2, r.y + r.height / 2);
		EngineHost.Frame();
	}
}
