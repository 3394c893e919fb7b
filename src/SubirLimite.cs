using UnityEngine;

//escena limite que comienza desde abajo y cada x segundos se mueve hacia arriba + aumenta en velocidad gradualmente
public class SubirLimite : MonoBehaviour
{
    public float contador;
    public int timer;

    [SerializeField]
    private float velocidad = 0.5f;

    [SerializeField]
    private float aumento = 0.1f; //acumula por cada nivel

    [SerializeField]
    private float limitetiempo = 4.5f;

    /// <summary>
    /// Static, so every instance shares one rising flag.
    /// </summary>
    public static bool subiendo;
    private Vector3 posinicio; //guarda la posicion inicial de la zona limite para resetearla

    void Start()
    {
        subiendo = false;
        posinicio = transform.position;
    }


    void LateUpdate()
    {
        contador += Time.deltaTime;
        timer = (int)contador;

        // After limitetiempo seconds the limit starts rising. contador keeps wrapping every 4.5 s,
        // but subiendo stays true until resetLimite.
        if (contador >= limitetiempo)
        {
            contador = 0;
            subiendo = true; //activa la subida, mientras esta subiendo no resetea el tiempo
        }

        if (subiendo)
        {
            // velocidad is in units per second.
            transform.Translate(0f, velocidad * Time.deltaTime, 0f);
        }
    }


    //si el player entra en trigger llama a su metodo para morir, kill dir y muere
    private void OnTriggerEnter(Collider other)  {
        // Uses the "PlayerCabeza" tag, and the Player component must sit on that object's parent.
        if (other.tag == "PlayerCabeza")
        {
            other.transform.parent.GetComponent<Player>().FullDie();
        }
    }

    //resetea la subida
    public void resetLimite()
    {
        // Speed grows with every level: 0.5, then 0.6, then 0.7 with the defaults. It is never
        // reset.
        velocidad = velocidad + aumento;

        transform.position = posinicio; //vuelve a la posicion inicial
        contador = 0;
        subiendo = false;
    }
}
