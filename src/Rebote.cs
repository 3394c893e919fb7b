using UnityEngine;


//sistema de rebote a lo geometry dash
public class Rebote : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == Config.tagPlayer) {
            // Only objects tagged as the player bounce, and the pad itself stays in place.
            other.GetComponent<Player>().SaltoForzado();
            return;
        }
    }
}
