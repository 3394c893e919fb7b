using UnityEngine;

//vida que genera más vida al coger
public class Vida : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        //comprueba si con él se ha chocado player, si es asi añade vida y lo destruye
        if(other.gameObject.tag == Config.tagPlayer)
        {
            // Adds one life. The pickup is destroyed, so it counts once.
            other.GetComponent<Player>().aumentarVida(1);
            Destroy(gameObject);
            return;
        }
    }
}
