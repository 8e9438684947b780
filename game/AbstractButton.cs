using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the platform input handlers: holds the screen rectangle and the named virtual button
/// that a press and a release drive.
/// </summary>
public abstract class AbstractButton
{
	// Buttons paired with the input manager, by name.
	private static readonly Dictionary<string, VirtualButton> s_PairedButtons = new Dictionary<string, VirtualButton>();

	protected Rect m_Rect;
	protected VirtualButton m_Button;

	/// <summary>
	/// The held state of the paired button with this name; false when none is paired.
	/// </summary>
	public static bool GetButton(string name)
	{
		VirtualButton button;
		return s_PairedButtons.TryGetValue(name, out button) && button.GetButton;
	}

	public void Enable(string buttonName, bool pairedWithInputManager, Rect rect)
	{
		m_Rect = rect;
		m_Button = new VirtualButton(buttonName);
		if (pairedWithInputManager)
			s_PairedButtons[buttonName] = m_Button;
	}

	public void Disable()
	{
		VirtualButton button;
		if (s_PairedButtons.TryGetValue(m_Button.name, out button) && button == m_Button)
			s_PairedButtons.Remove(m_Button.name);
	}

	public abstract void Update();

	public class VirtualButton
	{
		public readonly string name;

		public VirtualButton(string name)
		{
			this.name = name;
		}

		public bool GetButton { get; private set; }

		public void Pressed()
		{
			GetButton = true;
		}

		public void Released()
		{
			GetButton = false;
		}
	}
}
