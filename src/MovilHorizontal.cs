using UnityEngine;

//movimiento horizontal, no hace falta llamarla
public class MovilHorizontal : MonoBehaviour
{
    [Header("Movimiento")]
    [SerializeField]
    protected Vector3 posini;
    [SerializeField]
    protected Vector3 posfinal;
    public bool volviendo;
    private Vector3 posTemp;
    private float tiempo;

    [SerializeField]
    protected float distanciaMovimiento = -0.95f;
    [SerializeField]
    private float velocidad = 1f;

    void Awake()
    {
        //cojer la posicion inicial
        posini = gameObject.transform.position;

        // posfinal = start minus (0,0,distanciaMovimiento). With -0.95 it lies 0.95 units further
        // along +z.
        posfinal = new Vector3(0, 0, distanciaMovimiento);
        posfinal = transform.position - posfinal;
    }


    public virtual void Update()
    {
        // Direction is judged by x against the last frame's position. posTemp starts at zero.
        if (transform.position.x < posTemp.x)
        {
            volviendo = true; //para saber cuando se esta moviendo a la izquierda
        }
        else if (transform.position.x > posTemp.x)
        {
            volviendo = false; //para saber cuanso se mueve a la derecha
        }
        posTemp = transform.position;

        /*Este metodo es como el update, pero modificado para un uso de MovilX, coge posini, posifinal y de estos crea un 
         * una forma de sin cos con la velocidad y marca una distancia entre la que esta existiendo no puede ir más
         */
        tiempo += Time.deltaTime; //hace la funcion sin pasada por el tiempo
        // (sin+1)/2 stays within 0..1, so the object swings between posini and posfinal. At t = 0
        // the factor is 0.5, so it starts halfway. With velocidad 1, a full round trip takes about
        // 6.28 s.
        transform.position = Vector3.Lerp(posini, posfinal, (Mathf.Sin(velocidad * tiempo) + 1) / 2);
    }


    void OnDisable()
    {

        // Resetting on disable and on enable makes a re-enabled object restart its cycle from t =
        // 0.
        transform.position = posini; //al deshabilitarlo se resetea las variables para al siguiente reaparecemiento esté bien
        tiempo = 0;

        if (GetComponent<SpriteRenderer>())
        {
            GetComponent<SpriteRenderer>().flipX = false;
        }
    }

    void OnEnable()
    {

        transform.position = posini;
        tiempo = 0;
    }



}
