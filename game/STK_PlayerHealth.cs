using System;
using UnityEngine;

/// <summary>
/// Health with a bar whose x scale shrinks in proportion to current over max health; the player
/// object is disabled once health is not above zero.
/// </summary>
[Serializable]
[ExecuteInEditMode]
public class STK_PlayerHealth : MonoBehaviour
{
	public float maxHealth = 100;
	public float currentHealth = 100;
	public GameObject healthGUITexture;
	public bool testMode = true;
	[HideInInspector]
	public float xScaleSlider;
	[HideInInspector]
	public float yScaleSlider;
	[HideInInspector]
	public float xPositionSlider;
	[HideInInspector]
	public float yPositionSlider;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Test mode reapplies the inspector scale and position to the bar every frame so it can be
		// tuned live.
		if (testMode)
		{
			// Health ratio kept between 0 and 1; 30 of 100 health gives 0.3, so the bar is 30
			// percent of its full x scale.
			float healthRatio = Mathf.Clamp01(currentHealth / maxHealth);
			Vector3 scale = healthGUITexture.transform.localScale;
			scale.x = xScaleSlider * healthRatio;
			scale.y = yScaleSlider;
			healthGUITexture.transform.localScale = scale;
			// Position of the health bar.
			Vector3 position = healthGUITexture.transform.position;
			position.x = xPositionSlider;
			position.y = yPositionSlider;
			healthGUITexture.transform.position = position;
		}
	}

	/// <summary>
	/// Damage is not clamped, so health can drop below zero and a negative value heals.
	/// </summary>
	public virtual void ApplyDamage(float damage)
	{
		// To call this function from another script, use the command:
		//	gameObject.SendMessage("ApplyDamage", 20, SendMessageOptions.DontRequireReceiver);
		//	The 20 represents the amount of damage applied to the player.
		currentHealth -= damage;
	}

	public virtual void Die()
	{
		// easy way of disabling our player when health is zero or less.
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Running in LateUpdate means damage applied during Update is shown in the same frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		UpdateGUI();
	}

	// Our update GUI function is called within the LateUpdate( ) function.
	// It updates the scale of the health bar to be representative, with its current health.
	public virtual void UpdateGUI()
	{
		float healthRatio = Mathf.Clamp01(currentHealth / maxHealth);
		Vector3 scale = healthGUITexture.transform.localScale;
		scale.x = xScaleSlider * healthRatio;
		healthGUITexture.transform.localScale = scale;
		// Health of zero or below, as well as a NaN ratio, disables the player.
		if (!(currentHealth > 0))
			Die();
	}
}
