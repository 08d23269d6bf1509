/*
 * Moves a fish Rigidbody by setting its velocity each physics step, using the first behaviour that
 * applies. When auto is set it does nothing. Otherwise, in order, it dashes to a fixed point while
 * extra1 is 1, chases a food-tagged object while menjar is set, or else dives or rises on a
 * diagonal. The timers goPujar and goBaixar call themselves again and raise the rise and dive
 * flags, and treurePujarBaixar clears those flags four seconds later.
 */
using UnityEngine;

public class mourePeixos : MonoBehaviour
{
    int hihaMenjar;
    int pujant;
    float velocitat = 1;
    Rigidbody rb;
    int parar;
    bool rotar;
    public bool auto;
	public bool baixar;
    public bool pujar;
    public bool menjar;
    public GameObject menjadora;
    Transform posicioMenjar;
    int uncop;
    int rodar1;
    int rodar2;
    int posicioAgafada;
    GameObject instancia;
    Transform posicioInicial;
    public int extra1;
    int contador;



    // Use this for initialization
    void Start()
    {
        rb = this.GetComponent<Rigidbody>();
        // goPujar runs first, so pujar is set; goBaixar then sees pujar true and only reschedules
        // itself, so the fish starts by rising.
        goPujar();
        goBaixar();
    }

    void FixedUpdate()
    {

        if(auto)
        {

        }
        else
        {
            if (!(parar == 1))
            {
                // A speed of exactly zero on every axis is taken as blocked, so the fish turns 45
                // degrees, dives and clears the flags after two seconds.
                if (rb.velocity.y == 0 && rb.velocity.x == 0 && rb.velocity.z == 0)
                {

                    this.GetComponent<Transform>().Rotate(new Vector3(0, 45, 0));
                    baixar = true;
                    Invoke("treurePujarBaixar", 2f);
                }
            }

            // The dash overrides eating and drifting. Velocity equals the full offset to (25, 8,
            // 0), so a fish at (5, 8, 0) moves at 20 units per second and slows as it nears. After
            // 200 steps (four seconds at Unity's default 0.02 s step) the dash ends.
            if (extra1 == 1)
            {
                Vector3 direccio = new Vector3(25, 8, 0) - this.GetComponent<Transform>().position;
                Quaternion rot = Quaternion.LookRotation(direccio);
                this.GetComponent<Transform>().rotation = rot;
                rb.velocity = direccio;
                contador++;
                if (contador == 200)
                {
                    contador = 0;
                    extra1 = 0;
                    this.GetComponent<Transform>().rotation = Quaternion.identity;
                }


            }
            else
            {

                if (menjar)
                {


                    // A target is picked only when none is held. Each food object has a one-in-two
                    // chance, because the integer Random.Range(1, 3) gives 1 or 2. If food exists
                    // but none is chosen, control falls to the null-target branch below, which
                    // retries on the next step.
                    if (posicioAgafada == 0)
                    {
                        hihaMenjar = 0;
                        GameObject[] aux = FindObjectsOfType<GameObject>();

                        foreach (GameObject g in aux)
                        {

                            if (g.tag == "menjar")
                            {
                                hihaMenjar = 1;
                                int random = Random.Range(1, 3);
                                if (random == 1)
                                {
                                    posicioAgafada = 1;
                                    instancia = g.gameObject;
                                    posicioMenjar = instancia.transform;
                                    return;
                                }

                            }
                        }
                        if (hihaMenjar == 0)
                        {
                            posicioAgafada = 0;
                            menjar = false;
                            this.GetComponent<Transform>().rotation = Quaternion.identity;
                            return;
                        }
                    }
                    // A destroyed Unity object converts to false, so food eaten by another fish
                    // also leads to the retry branch.
                    if (posicioMenjar)
                    {





                        Vector3 direccio = posicioMenjar.position - this.GetComponent<Transform>().position;
                        Quaternion rot = Quaternion.LookRotation(direccio);
                        this.GetComponent<Transform>().rotation = rot;
                        // Speed is twice the distance: food 3 units away gives 6 units per second,
                        // slowing as the fish closes in.
                        rb.velocity = direccio * 2;

                    }
                    else
                    {
                        posicioAgafada = 0;
                        menjar = true;
                        this.GetComponent<Transform>().rotation = Quaternion.identity;
                    }


                }
                else
                {
                    // Both flags can be true at once; pujar is assigned last, so rising wins.
                    if (baixar)
                    {

                        Vector3 direccio = -transform.up + transform.forward;

                        rb.velocity = direccio * velocitat;
                    }

                    if (pujar)
                    {

                        Vector3 direccio = transform.up + transform.forward;

                        rb.velocity = direccio * velocitat;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Any contact drops the target so the next step rescans. Touching food destroys it and sets
    /// menjar again if the scan finds any food-tagged object.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        posicioAgafada = 0;
        if (other.gameObject.tag == "menjar")
        {
            menjar = false;
            Destroy(other.gameObject);
            this.GetComponent<Transform>().rotation = Quaternion.identity;
            GameObject[] aux = FindObjectsOfType<GameObject>();
            foreach (GameObject g in aux)
            {
                if (g.tag == "menjar")
                {
                    menjar = true;
                }
            }

        }
    }
    /// <summary>
    /// The integer Random.Range(1, 5) gives 1 to 4, so the timer fires again after whole seconds in
    /// every branch. A dive starts only while the fish is neither eating nor rising.
    /// </summary>
    void goBaixar()
    {
        if (!menjar)
        {
            if (!pujar)
            {

                baixar = true;
                Invoke("treurePujarBaixar", 4f);
                pujant = 0;
                float aleatori = Random.Range(1, 5);
                Invoke("goBaixar", aleatori);
            }
            else
            {
                float aleatori = Random.Range(1, 5);
                Invoke("goBaixar", aleatori);
            }
        }
        else
        {
            float aleatori = Random.Range(1, 5);
            Invoke("goBaixar", aleatori);
        }

    }
    /// <summary>
    /// Mirrors goBaixar for rising and is blocked while eating or diving.
    /// </summary>
    void goPujar()
    {
        if (!menjar)
        {
            if (!baixar)
            {
                pujar = true;
                Invoke("treurePujarBaixar", 4f);
                pujant = 1;
                float aleatori = Random.Range(1, 5);
                Invoke("goPujar", aleatori);
            }
            else
            {
                float aleatori = Random.Range(1, 5);
                Invoke("goPujar", aleatori);
            }
        }
        else
        {
            float aleatori = Random.Range(1, 5);
            Invoke("goPujar", aleatori);
        }
    }
    void treurePujarBaixar()
    {
        pujar = false;
        baixar = false;
        parar = 0;

    }
    void treureMenjar()
    {
        menjar = false;
        parar = 0;
        uncop = 0;
    }
    /// <summary>
    /// Opens a 15-second eating window, which treureMenjar closes.
    /// </summary>
    void goMenjar()
    {
        menjar = true;
        Invoke("treureMenjar", 15);
    }
    void goExtra1()
    {
        extra1 = 1;
        Invoke("treureExtra1", 3);
    }
    void treureExtra1()
    {
        extra1 = 0;
        contador = 0;
        this.GetComponent<Transform>().rotation = Quaternion.identity;
    }
}
