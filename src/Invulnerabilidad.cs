using UnityEngine;

//objeto para hacer el personaje invencible
public class Invulnerabilidad : MonoBehaviour
{

    [SerializeField]
    private float tiempoInvunerable = 2f;


    private void OnTriggerEnter(Collider other)
    {
        //si el player la coge se hace invulnerable y destruye el objeto(no hace falta reaparecer en este caso)
        if (other.gameObject.tag == Config.tagPlayer)
        {
            // The duration is passed in seconds. The pickup is destroyed, so it works once.
            other.GetComponent<Player>().hacerInvulnerable(tiempoInvunerable);
            Destroy(gameObject);
            return;
        }

    }
}
