/*
 * Start instantiates spawnObject spawnTotal times, every copy at spawnPoint's position and
 * rotation; a spawnTotal of zero or less creates nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class STK_Spawner : MonoBehaviour
{
	/* Spawns objects at a point, spawnTotal times */
	public  Transform spawnPoint;
	public  Transform spawnObject;
	public int spawnTotal = 0;	

	public virtual void Start()
	{
		spawnGameObject();
	}
	
	public virtual void Update()
	{
	}

	public virtual void spawnGameObject()
	{
		for( int i = 0; i < spawnTotal; i++)
			Instantiate(spawnObject , spawnPoint.transform.position , spawnPoint.transform.rotation);
	}
} 
