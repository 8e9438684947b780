/*
 * Delegates to a button implementation from ButtonFactory: enabling passes it the name, pairing
 * flag and this GUIElement's screen rectangle, and Update and disabling are forwarded to it.
 */
using UnityEngine;

[RequireComponent(typeof(GUIElement))]
public class Button : MonoBehaviour
{
	public bool pairedWithInputManager;

	private AbstractButton m_Button;

	public string buttonName = "Fire1";

	void OnEnable()
	{
		m_Button = ButtonFactory.GetPlatformSpecificButtonImplementation();
		m_Button.Enable(buttonName, pairedWithInputManager, GetComponent<GUIElement>().GetScreenRect());
	}

	void OnDisable()
	{
		m_Button.Disable();
	}

	void Update()
	{
		m_Button.Update();
	}
}
