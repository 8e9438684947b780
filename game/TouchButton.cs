using UnityEngine;

/// <summary>
/// Adds touch input on top of mouse clicks.
/// </summary>
internal class TouchButton : ClickButton
{
	private bool m_Pressed;

	public override void Update()
	{
		// Mouse input is checked first, then touches.
		base.Update();

		for (int i = 0; i < Input.touchCount; ++i)
		{
			Touch touch = Input.GetTouch(i);
			// Only a touch that begins inside the rectangle presses; while it is held the button
			// stays pressed and Update returns early.
			if (m_Rect.Contains(touch.position))
			{
				if (m_Pressed)
					return;

				if (touch.phase == TouchPhase.Began)
				{
					m_Button.Pressed();
					m_Pressed = true;
					return;
				}
			}
		}

		// Reached only when no touch inside the rectangle is still held, so lifting or sliding off
		// releases the button.
		if (m_Pressed)
		{
			m_Button.Released();
			m_Pressed = false;
		}
	}
}
