/*
 * When spawn is called, scatters food around this object with random launch velocities.
 */
using UnityEngine;

public class spawnerMenjar : MonoBehaviour {
    public GameObject menjar;

    // Use this for initialization
    void Start () {
		
	}
	

    public void spawn()
    {
        // The integer Random.Range(1, 10) adds 1 to 9, so 5 fish give between 6 and 14 pieces.
        int contador = controlInici.contadorPeixos + Random.Range(1, 10);
        for (int i = 0; i < contador; i++)
        {
            Vector3 position = this.GetComponent<Transform>().position + new Vector3(Random.Range(1, -20), 0, Random.Range(1, 20));
            GameObject nouMenjar = Instantiate(menjar, position, Quaternion.identity) as GameObject;
            // Each axis gets an integer speed from -20 to 19.
            nouMenjar.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-20, 20), Random.Range(-20, 20), Random.Range(-20, 20));
        }
    }

}
