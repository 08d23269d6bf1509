/*
 * Tints a placement preview while posicionant is set. It starts red, then each frame turns white
 * only while touching a terra-tagged object and no coral-tagged one, and red otherwise. Contact
 * flags are set by collision enter and exit events and are static, so every posicionar instance
 * reads and writes the same two flags.
 */
using UnityEngine;

public class posicionar : MonoBehaviour
{
    public bool posicionant;
    public static int tocantTerra = 0;
    public static int tocantCoral;

    // Use this for initialization
    void Start()
    {
        if (posicionant)
        {
            // The MeshRenderer must sit on this same object; the lookup does not search children.
            this.GetComponent<Transform>().GetComponent<MeshRenderer>().material.SetColor("_Color", Color.red);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (posicionant)
        {
            if(tocantTerra == 1  && tocantCoral == 0)
            {
                this.GetComponent<Transform>().GetComponent<MeshRenderer>().material.SetColor("_Color", Color.white);

            }
            else
            {
                this.GetComponent<Transform>().GetComponent<MeshRenderer>().material.SetColor("_Color", Color.red);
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

            // The flags are 0 or 1, not counts, so leaving any one coral clears tocantCoral even
            // if another coral is still touching.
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
