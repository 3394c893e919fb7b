/*
 * Runs the in-game HUD: a start countdown, pause, the lives row, the level counter and the death
 * panel. Update advances a timer through Ready, Steady and Go windows, each diferencia seconds
 * long, and turns on the player and the Limite object during Go. Player calls modificarVidaUI and
 * lose, and sumarPuntuacion raises the number shown. Pausing and losing both freeze the game by
 * setting Time.timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUI : MonoBehaviour {

    [Header ("Player")]
    [SerializeField] private Transform Vida;
    [SerializeField] private Transform padreVidas;

    [SerializeField] private GameObject player;
    [Header ("Pause")]
    [SerializeField] private GameObject menu;

    [Header ("EsperaInicio")]
    [SerializeField] private Text textoEspera;
    [SerializeField] private float diferencia = 0.5f;
    private float contador;

    [Header ("Puntuacion")]
    [SerializeField] private Text textoPuntuacion;
    private int puntuacion;
    private int maxPuntuacion;

    [Header ("Muerte")]
    [SerializeField] private Text texto;
    [SerializeField] private GameObject panelMuerte;
    
    GameObject scripter;

    private void Awake()
    {
        scripter = GameObject.Find("Scripter");

        // Time.timeScale is global and survives scene loads, so a scene entered after a pause or a
        // loss would otherwise stay frozen.
        Time.timeScale = 1;
        if (GameObject.Find("Limite"))
            GameObject.Find("Limite").GetComponent<SubirLimite>().enabled = false;
    }

    // Use this for initialization
    void Start () {

        textoPuntuacion.text = "Nivel " + puntuacion.ToString();
    }

	// Update is called once per frame
	void Update () {
      

        if (Input.GetKeyDown(KeyCode.Escape))
            pausar();

        

        contador += Time.deltaTime;

        // With diferencia 0.5 the text shows Ready from 0.5 to 1.0 s, Steady from 1.0 to 1.5 s and
        // Go from 1.5 to 2.0 s, and it is cleared from 2.0 s on. The Go block runs on every frame
        // inside its window. Because contador grows with scaled time, the countdown stops while
        // the game is paused.
        if (contador >= diferencia && contador < 2 * diferencia)
            textoEspera.text = "Ready!";

        if(contador >= 2*diferencia && contador < 3 * diferencia)
            textoEspera.text = "Steady!";

        if (contador >= 3*diferencia && contador < 4 * diferencia)
        {
            activarPlayer(true);

            if (GameObject.Find("Limite"))
                GameObject.Find("Limite").GetComponent<SubirLimite>().enabled = true;

            textoEspera.text = "Go!";
          
          
        }

        if (contador >= 4 * diferencia)
        {
            textoEspera.text = string.Empty;
        }

        textoPuntuacion.text = scripter.GetComponent<Traduccion>().DarTraduccion("gam1") + " " + puntuacion.ToString();


    }

    //Menu Pausa
    public void pausar()
    {
        if (!menu.activeSelf)
        {
            menu.SetActive(true);
            Time.timeScale = 0;
        }       
        else
        {
            menu.SetActive(false);
            Time.timeScale = 1;
        }        
    }

    //Mensaja de Perdida
    public void lose()
    {
        //Controlador de tiempo
        Time.timeScale = 0;

        panelMuerte.SetActive(true);

        // The best score is stored as a float. GetFloat returns 0 when the key is missing, so the
        // first score above 0 is saved.
        if (puntuacion > PlayerPrefs.GetFloat(Config.prefPuntuacion))
        {
            PlayerPrefs.SetFloat(Config.prefPuntuacion, puntuacion);

            PlayerPrefs.Save();
        }
           

        maxPuntuacion = (int)PlayerPrefs.GetFloat(Config.prefPuntuacion);

        texto.text = scripter.GetComponent<Traduccion>().DarTraduccion("gam2")+": "+ puntuacion + "\r\n" + scripter.GetComponent<Traduccion>().DarTraduccion("gam3")+ ": "+ maxPuntuacion;
    }

    //Activar al Player
    private void activarPlayer(bool activar)
    {
        player.SetActive(activar);
    }

    //Recargar la UI
    public void modificarVidaUI(int nVidas)
    {
        // Rebuilds the row of icons. Destroy takes effect at the end of the frame, so removing
        // children inside this loop does not disturb it. Then nVidas copies of Vida are created,
        // and zero or a negative count leaves the row empty.
        foreach (Transform child in padreVidas)
        {
            Destroy(child.gameObject);
        }

        for(int i = 0; i<nVidas; i++)
        {
            Instantiate(this.Vida, padreVidas);
        }
    }

    public void sumarPuntuacion()
    {
        puntuacion++;
    }


}
