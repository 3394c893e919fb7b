/*
 * Pushes anything tagged as the player along +x while it stays inside this trigger, like a
 * conveyor belt.
 */
using UnityEngine;


//crea el efecto de una cinta transportadora
public class Efector : MonoBehaviour
{
    [SerializeField]
    private float fuerzaMov = 0.5f;

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == Config.tagPlayer)
        {
            // Multiplying by Time.deltaTime turns fuerzaMov into a speed in units per second.
            other.transform.position = new Vector3(other.transform.position.x + fuerzaMov * Time.deltaTime, other.transform.position.y, other.transform.position.z);
        }
    }

}
