// Stand-ins for the vehicle package's components that the scripts use: the opponents' driving
// component (LevelSettings enables it at the start) and a wheel's spring travel (read by
// Suspension). Neither drives anything here.
using UnityEngine;

public class CarAIControl : MonoBehaviour { }

public class Wheel : MonoBehaviour
{
	public float suspensionSpringPos;
}
