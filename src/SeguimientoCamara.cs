using UnityEngine;

public class SeguimientoCamara : MonoBehaviour
{

    [SerializeField]
    private Vector3 OffSet = new Vector3(8.3f, 5f, -15f);

    private Vector3 Posicion;
    public GameObject player;


    [SerializeField]
    private float distanciaAbajo = 5f;
    [SerializeField]
    private float distanciaArriba = 16f;


    void Start()
    {
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the camera uses the position the player reached this
    /// frame.
    /// </summary>
    void LateUpdate()
    {
        if(player != null)
        {
            Posicion = player.transform.position;

            //si esta en la altura correcta, no hace falta comprobar el resto de condiciones
            if (Posicion.y < distanciaArriba && Posicion.y > distanciaAbajo)
            {
                // This method only follows y. x and z always come from OffSet.
                transform.position = new Vector3(OffSet.x, Posicion.y, OffSet.z);
            }
            else if (Posicion.y <= distanciaAbajo) //comprueba si el objetivo esta por debajo de la base, y se frena la camara
            {
                transform.position = new Vector3(OffSet.x, distanciaAbajo, OffSet.z); //Deja de seguirlo
            }
            else if (Posicion.y >= distanciaArriba) //comprueba si el objetivo esta por encima de la altura y se paran lso valores
            {
                transform.position = new Vector3(OffSet.x, distanciaArriba, OffSet.z);

            }
            
        }

    }

    public float GetDistanciaAbajo()
    {
        return distanciaAbajo;
    }

    public float GetDistanciaArriba()
    {
        return distanciaArriba;
    }
}
