/*
 * Spins at speed degrees per second, starting from a random fraction of speed.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {
	public Vector3 speed;
	public virtual void Start() {
		transform.Rotate ( speed * Random.Range(0f,1f) );
	}
	public virtual void Update() {
		transform.Rotate ( speed * Time.deltaTime );
	}
}
