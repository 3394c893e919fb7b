using UnityEngine;

//principal de muerte, al chocar con él se aplica un damage en player y le empuja en una dirección
public class MuerteSimple : MonoBehaviour
{
    [SerializeField]
    private int damage = 1;

    [SerializeField]
    protected float fuerzaEmpuje = 23f;




    public virtual void Start()
    {
       
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Damage applies only while getEstadoChocar is true. The method is virtual so subclasses
        // can change the reaction.
        if (other.gameObject.tag == Config.tagPlayer && other.GetComponent<Player>().getEstadoChocar())
        {
            other.GetComponent<Player>().SimpleDie(damage);
            return;
        }
    }


}
