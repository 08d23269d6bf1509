using UnityEngine;

public class destruirBombolla : MonoBehaviour
{

	public destruirBombolla()
	{
		
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Any collision at all removes the bubble, whatever it hits.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        Destroy(this.gameObject);
        Debug.Log(other.gameObject.name + "destruit");
    }
}
