using UnityEngine;

[System.Serializable]
public class AIFinishPoint : MonoBehaviour {

	public GameObject raceController; // drag reference to the Level Settings (that has the Race Controller component in NewNetworkRace demo version)
	public GameObject car1; // drag here your AI Opponent 1 object (with RCC Settings script attached)
	public GameObject car2; // drag here your AI Opponent 2 object (with RCC Settings script attached)
	public bool raceIsOver1 = false; // dont touch
	public bool raceIsOver2 = false; // dont touch

	public virtual void Start()
	{
		// Found by tag only when nothing was assigned in the Inspector.
		if (raceController == null) raceController = GameObject.FindGameObjectWithTag("LevelSettings");
	}

	public virtual void OnTriggerEnter (Collider col)
	{
	// Every entry by a tagged car sends its finish message again. RequireReceiver logs an error if
	// nothing handles it.
	if(col.gameObject.tag == "Opponent 1")
		{
	        raceIsOver1 = true;
			raceController.SendMessage("Opponent_1Finish", SendMessageOptions.RequireReceiver);
		}
	if(col.gameObject.tag == "Opponent 2")
		{
	        raceIsOver2 = true;
			raceController.SendMessage("Opponent_2Finish", SendMessageOptions.RequireReceiver);
		}
	}
	/// <summary>
	/// Once a flag is set, drag keeps growing every frame with no upper limit. The slowdown
	/// therefore depends on the frame rate.
	/// </summary>
	public virtual void Update()
	{
	    if (raceIsOver1)
		{
			car1.rigidbody.angularDrag = car1.rigidbody.angularDrag + 2;
			car1.rigidbody.drag = car1.rigidbody.drag + 0.1f;
		}
	    if (raceIsOver2)
		{
			car2.rigidbody.angularDrag = car2.rigidbody.angularDrag + 2;
			car2.rigidbody.drag = car2.rigidbody.drag + 0.1f;
		}
	}
}
