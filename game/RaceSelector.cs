using UnityEngine;

public class RaceSelector : MonoBehaviour {
	/// <summary>
	/// No code here reads this array.
	/// </summary>
	public GameObject[] _Races;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
