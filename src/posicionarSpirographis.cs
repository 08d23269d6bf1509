/*
 * Placement tint like posicionar, but for a model whose SkinnedMeshRenderer is on a child object.
 * While posicionant is set, it shows white only when touching a terra-tagged object and no
 * coral-tagged one, and red otherwise. Contact is tracked through collision enter and exit events
 * in static fields shared by all instances of this class.
 */
using UnityEngine;

public class posicionarSpirographis : MonoBehaviour {
    public bool posicionant;
    /// <summary>
    /// These statics belong only to this class and are separate from posicionar's fields of the
    /// same names.
    /// </summary>
    public static int tocantTerra = 0;
    public static int tocantCoral;

    // Use this for initialization
    void Start()
    {
        if (posicionant)
        {
            this.GetComponent<Transform>().GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Color", Color.red);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (posicionant)
        {
            if (tocantTerra == 1 && tocantCoral == 0)
            {
                this.GetComponent<Transform>().GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Color", Color.white);

            }
            else
            {
                this.GetComponent<Transform>().GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Color", Color.red);
            }

        }

    }
    void OnCollisionEnter(Collision other)
    {
        if (posicionant)
        {
            if (other.gameObject.tag == "terra")
            {
                tocantTerra = 1;
            }
            if (other.gameObject.tag == "coral")
            {
                Debug.Log("***********************Collided :" + other.gameObject.name);

                tocantCoral = 1;
            }
        }

    }
    void OnCollisionExit(Collision other)
    {
        if (posicionant)
        {
            Debug.Log("***********************Exited Collided :" + other.gameObject.name);

            // Leaving any one coral resets the flag to 0, even if other corals are still in
            // contact.
            if (other.gameObject.tag == "coral")
            {
                tocantCoral = 0;
            }
            if (other.gameObject.tag == "terra")
            {
                tocantTerra = 0;
            }
        }

    }
}
