using System;
using UnityEngine;

/// <summary>
/// Mouse handler: a left click inside the rectangle presses, and letting go releases.
/// </summary>
internal class ClickButton : AbstractButton
{
	private bool pressed;

	public override void Update()
	{
		//Check for button press first for quick reaction.
		if (m_Rect.Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && !pressed)
		{
			pressed = true;
			m_Button.Pressed();
			return;
		}

		// Releasing anywhere counts, even outside the rectangle, so the button never stays stuck
		// down.
		if (Input.GetMouseButtonUp(0) && pressed)
		{
			pressed = false;
			m_Button.Released();
		}
	}
}
