// A stand-in for the car kit's follow camera: it only names the car it follows.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public static VehicleCamera instance;

	public MonoBehaviour carScript;

	void Awake()
	{
		instance = this;
	}
}
