/*
 * On Awake, spawns the vehicle prefab at the index saved under "_playerVehicle" (0 if never
 * saved), using spawnPoint's position and rotation.
 */
using UnityEngine;
using System;

[Serializable]
public class VehicleSelector : MonoBehaviour {
	public Transform			spawnPoint;
	public GameObject[]			_vehicles;
	public int					_currentVehicle;
	
	
	
	
	public virtual void Awake () {
		_currentVehicle = PlayerPrefs.GetInt("_playerVehicle",0);
		spawnGameObject();
	}
	
	
	public virtual void spawnGameObject () {
		Instantiate(_vehicles[_currentVehicle], spawnPoint.transform.position, spawnPoint.transform.rotation);
	}
}
