/*
 * Holds serialized settings only, with meshName defaulting to "Combined_Meshes"; it has no
 * behavior of its own.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Simple Mesh Combine")]
public class SimpleMeshCombine : MonoBehaviour {
	public string						meshName = "Combined_Meshes";
	
	public GameObject[]					combinedGameOjects;
	public bool							_advanced;
	public GameObject					combined;
	public bool							_savedPrefab;
	public bool							_generateLightmapUV;
}
