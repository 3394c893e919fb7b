using UnityEngine;

//donde revive el personaje al hacer el respawn. Solo puede haber uno activo a la vez
public class MoverRespawn : MonoBehaviour
{
    /// <summary>
    /// Static, so there is one active respawn shared by every instance.
    /// </summary>
    public static MoverRespawn currentRespawn;
    [SerializeField]
    private bool isInitialRespawn;

    private SpriteRenderer spriteR;

    [SerializeField]
    private Sprite active;
    [SerializeField]
    private Sprite noActive;

    void Awake()
    {
        spriteR = gameObject.GetComponent<SpriteRenderer>();

        // The initial respawn becomes current in Awake, before any trigger can run.
        if (isInitialRespawn)
        {
            SetActive();
            spriteR.sprite = active;
            spriteR.color = new Color32(255, 255, 255, 50); //lo hace visible cuando esta activado
        }
    }
    
    //cuando esta activado se pone del color de fondo para que se camufle
    private void SetActive() {
        currentRespawn = this;
        spriteR.color = new Color32(255, 255, 255, 50);
        spriteR.sprite = active;
    }

    //si no esta activado, cuando entras en contacto se hace visible
    private void SetInactive() {
        currentRespawn = null;
        spriteR.sprite = noActive;
        spriteR.color = new Color32(255, 255, 255, 255);

    }

    //si esta activado, guarda la nueva posiciones y se la pasa al player
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != Config.tagPlayer) { 
        return;
        }
        if (currentRespawn != this)
        {
            // Relies on currentRespawn already being set, which requires a respawn marked
            // isInitialRespawn in the scene.
            currentRespawn.SetInactive();
            SetActive();
            other.GetComponent<Player>().setPosIni(transform.position);
        }
    }
}
