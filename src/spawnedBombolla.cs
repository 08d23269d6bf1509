/*
 * Emits a bubble from its own position every 0.7 to 1 seconds, each moving straight up at two
 * units per second.
 */
using UnityEngine;

public class spawnedBombolla : MonoBehaviour {
    public GameObject bombolla;
    float temps = 1;
	// Use this for initialization
	void Start () {
        spawn();
    }

    void spawn()
    {
        temps = Random.Range(0.7f,1f);
        // Rescheduled before instantiating, so the chain continues even if creating a bubble
        // fails.
        Invoke("spawn",temps);
        GameObject novaBombolla = Instantiate(bombolla, this.GetComponent<Transform>().position, Quaternion.identity) as GameObject;
        novaBombolla.GetComponent<Rigidbody>().velocity = new Vector3(0, 2, 0);
    }
    

   
}
