/*
 * Plain data component holding a fish's identifiers, name, description and several integer
 * counters.
 */
using UnityEngine;

public class peix : MonoBehaviour
{
    public int idPeix, codiPeix, gana, tempHora;
    public int edad;
    public string nom;
    public string descripcio;
    public int edadHora,ganaHora, tempDeMort, temp, valorActual, reval;

    


}
