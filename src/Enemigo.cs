using UnityEngine;
using UnityEngine.Rendering;

//mueerte a un enemigo que se mueva in game
public class Enemigo : MovilHorizontal
{

    [Header("Hacer Daño")]
    [SerializeField]
    private int damage = 1;

    public GameObject player;
    protected SpriteRenderer sprite;

    /// <summary>
    /// The player is found once here and replaced by whichever player object touches this enemy.
    /// </summary>
    public void Start()
    {
        player = GameObject.FindGameObjectWithTag(Config.tagPlayer);
        sprite = GetComponent<SpriteRenderer>();
        //añade la posición fianl de posición
        posfinal = posini + transform.right * distanciaMovimiento;
    }

    public override void Update()
    {
        base.Update();
        //al acabar el Update comprueba si tiene que girar en espejo o no la animacion
        if (volviendo)
        {
           
            sprite.flipX = false;
        }
        else
        {
            sprite.flipX = true;
        }
    }


    private void OnCollisionEnter(Collision collision)
    {
        return;
    }

    //Si toca a player
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Config.tagPlayer)
        {
            player = other.gameObject;
            //y este no está en caida, le hace danyo, si esta en caída o en estado invulnerable destruye ala entidad(añadido lo de invulnerable para que no de por saco)
            if (player.GetComponent<Player>().getEstadoChocar())
            {
                if (player.GetComponent<Player>().getEstado() != Player.estadoPlayer.fall)
                {
                    player.GetComponent<Player>().SimpleDie(damage);
                    player.GetComponent<Player>().colocacionInicial();

                }
                else if (player.GetComponent<Player>().getEstado() == Player.estadoPlayer.fall)
                {
                    player.GetComponent<Player>().SaltoForzado();
                    Destroy(gameObject);
                }
            }
        }
    }
    private void cambio()
    {
        player.GetComponent<Player>().enabled = true;
        return;
    }
}
