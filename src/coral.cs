/*
 * Plain data component holding coral ids, a user id, coordinates and further fields.
 */
using UnityEngine;
public class coral : MonoBehaviour
{

    public int codiCoral;
    public int idCoral;
    public int idUser;
    public float x, y, z;
    public int actiu;
    public int edad;
    public string descripcio;

}
