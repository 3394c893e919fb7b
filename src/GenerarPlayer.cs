/*
 * Places the player in the editor and switches between editing and play-testing. Generar shows or
 * hides the player together with the locator, the placement grid and the button tint. While
 * placement is on, LateUpdate moves the player to the clicked point, snapped to whole units.
 * ProvarLvl starts a test run by enabling the player script, its physics and the first script of
 * each direct block child, or stops it by turning them back off.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenerarPlayer : MonoBehaviour
{
    [SerializeField] private Camera camara;
    [SerializeField] private GameObject player;
    [SerializeField] private Transform padreBloques;        //Necesitan el creador de componentes para pasarlos
    [SerializeField] private GameObject botonesMovil;
    [SerializeField] private LayerMask capaLocalizacion;

    private Vector3 pto;
    /// <summary>
    /// True while holding the primary button drags the player; set by Generar and CambiaMovPlayer.
    /// </summary>
    [SerializeField] private bool moviendoPlayer;

    [SerializeField] private GameObject rejillaCreacion;
    [SerializeField] private GameObject localizador;
    [SerializeField] private GameObject botonGenerar;
    [SerializeField] private GameObject botonProvar;

    private void LateUpdate()
    {
        // Vector3.zero means no usable point yet, because PuntoClickado starts from zero and only
        // changes its result on a hit.
        if (moviendoPlayer && Input.GetMouseButton(0) && PuntoClickado(capaLocalizacion) != Vector3.zero)
        {
            player.transform.position = PuntoClickado(capaLocalizacion);
        }
    }


    //Accion del boton Generar
    public void Generar()
    {
        if (!player.activeSelf)
        {
            player.SetActive(true);
            localizador.SetActive(true);
            moviendoPlayer = true;
            rejillaCreacion.SetActive(false);
            HacerAvisos.avisar("Seleccione cualquier punto para mover al jugador");
            botonGenerar.GetComponent<Image>().color = Color.grey;
            botonGenerar.transform.GetChild(0).GetComponent<Image>().color = Color.grey;
        }else if(player.activeSelf)
        {
            player.SetActive(false);
            localizador.SetActive(false);
            moviendoPlayer = false;
            rejillaCreacion.SetActive(true);
            botonGenerar.GetComponent<Image>().color = Color.white;
            botonGenerar.transform.GetChild(0).GetComponent<Image>().color = Color.white;
        }        
    }

    //Accion del boton Probar
    public void ProvarLvl()
    {

        // FindGameObjectsWithTag returns only active objects, so nothing happens while Generar has
        // the player hidden and no other active object has the player tag.
        if (GameObject.FindGameObjectsWithTag(Config.tagPlayer).Length >= 1)
        {
            // An enabled Player script means a test is running, so this branch stops it: state
            // back to idle, script off, and a kinematic body so physics no longer moves it.
            if (player.GetComponent<Player>().enabled)
            {
                player.GetComponent<Player>().setEstado(Player.estadoPlayer.idle);
                player.GetComponent<Player>().ComprobarEstado();
                player.GetComponent<Player>().enabled = false;
                player.GetComponent<Rigidbody>().isKinematic = true;
                localizador.SetActive(true);
                botonProvar.GetComponent<Image>().color = Color.white;

                // Only direct children of padreBloques are visited, and only the first
                // MonoBehaviour on each is switched.
                foreach (Transform child in padreBloques)
                {
                    if (child.GetComponent<MonoBehaviour>())
                    {
                        child.GetComponent<MonoBehaviour>().enabled = false;
                    }
                }

            }
            else if(! player.GetComponent<Player>().enabled) {
                player.GetComponent<Player>().enabled = true;
                localizador.SetActive(false);
                player.GetComponent<Rigidbody>().isKinematic = false;
                botonProvar.GetComponent<Image>().color = Color.grey;

                foreach (Transform child in padreBloques)
                {
                    if (child.GetComponent<MonoBehaviour>())
                    {
                        child.GetComponent<MonoBehaviour>().enabled = true;
                    }
                }
            }
        }
                
    }

    private Vector3 PuntoClickado( LayerMask capa)
    {
        Ray cliqueRay;
        if (Application.platform == RuntimePlatform.Android)
        {
            cliqueRay = camara.ScreenPointToRay(Input.GetTouch(0).position);
        }
        else
        {
            cliqueRay = camara.ScreenPointToRay(Input.mousePosition);
        }
        RaycastHit hit;
        // A miss, or a hit on an object without the locator tag, leaves pto unchanged, so the last
        // good point is returned again; a hit at (3.6, -1.2) gives (4, -1, 0).
        if(Physics.Raycast(cliqueRay, out hit, Mathf.Infinity)  && hit.transform.gameObject.tag == Config.tagLocalizador)
        {
            //se encarga de poner el jugador siempre en un punto exacto entero
            pto = new Vector3(Mathf.Round(hit.point.x), Mathf.Round(hit.point.y), 0);
        }

        return pto;
    }

    public void CambiaMovPlayer(bool b)
    {
        moviendoPlayer = b;
    }
}
