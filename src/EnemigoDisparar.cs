using UnityEngine;

//Hace que el enemigo dispare además de moverse
public class EnemigoDisparar : Enemigo
{

    [Header("Disparar")]
    [SerializeField]
    protected Transform baseDisparo;

    [SerializeField]
    protected Transform disparo;

    [SerializeField]
    protected float Tiempoentredisparos;

    private float tiempoactual;

    private AudioSource sonidoDisparo;


    public override void Update()
    {
        base.Update();
        //comprueba el tiempo del reloj global con el tiempo actual(util para futuras funcionalidades, para que solo pueda disparar en el puntual que deberia)
        if (Time.time >= tiempoactual)
        {
            disparar();
            tiempoactual = Time.time + Tiempoentredisparos; //calcula el tiempo que debe esperar para disparar
        }

    }

    private void disparar()
    {
        // (0,-1,0,0) is a 180 degree turn around y, so the shot faces the reverse of the default
        // direction.
        Instantiate(disparo, baseDisparo.transform.position, new Quaternion(0, -1, 0, 0));

    }
}
