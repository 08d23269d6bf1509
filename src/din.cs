/*
 * Each frame it raises this object by one unit and lowers its CanvasRenderer alpha by 0.01, so it
 * is fully faded after 100 frames; it also schedules destroying canvas five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class din : MonoBehaviour {

	private float velocitat = 1;
	public GameObject canvas;
	private float alfa = 1;
	private float baixadaAlfa = 0.01f;


	void Update () {
		alfa = alfa - baixadaAlfa;
		this.GetComponent<Transform>().position -= new Vector3(0, -velocitat, 0);
		this.GetComponent<CanvasRenderer>().SetColor(new Color(1, 1, 1, alfa));
		Invoke("destruir", 5f);
	}
	void destruir()
	{
		Destroy(canvas);
	}
}
