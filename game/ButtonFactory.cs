/*
 * Every platform gets a TouchButton, which checks mouse clicks through ClickButton before it
 * checks touches.
 */
using UnityEngine;

public class ButtonFactory
{
	public static AbstractButton GetPlatformSpecificButtonImplementation()
	{
		return new TouchButton();
	}
}
