using UnityEngine;

/// <summary>
/// Plain record for one server entry.
/// </summary>
public class servidors : MonoBehaviour {

	public int idServidor;
	public string nomServidor;
	public string url;
	public string ple;
	public int numPlayers;



}
