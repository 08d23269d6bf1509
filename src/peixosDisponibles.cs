/*
 * Component with two arrays of ten slots for fish and coral objects.
 */
using UnityEngine;

public class peixosDisponibles : MonoBehaviour {

	public GameObject[] peixos = new GameObject[10];
	public GameObject[] corals = new GameObject[10];

	public peixosDisponibles()
	{

	}

}
