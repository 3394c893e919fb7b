using UnityEngine;
using UnityEngine.UI;


public class ControlOpciones : MonoBehaviour {

    [Header ("Musica")]
    [SerializeField] private AudioSource musica;
    [SerializeField] private Scrollbar ScrollbarMusica;
    [SerializeField] private Text textoMusica;

    [Header ("Efecto")]
    [SerializeField] private AudioSource efecto;
    [SerializeField] private Scrollbar ScrollbarEfecto;
    [SerializeField] private Text textoEfecto;
    [SerializeField] private AudioClip Sound;
    private float volMusic = 0.5f;
    private float volEffect = 0.5f;

    [Header("Movil")]
    [SerializeField] private GameObject controlBotones;
    private bool visibleButtons;

    [Header("Idioma")]
    [SerializeField] private Dropdown seleccionIdiomas;
    private float idioma;

    void Awake () {

        // Sets the levels folder path early so other scripts' Start can use it.
        Config.rutaLevels = System.IO.Path.Combine(Application.persistentDataPath, "Levels");

        abrirDatos();
        // Pushes the loaded values into the scrollbars; this runs before the actualizar calls
        // below read them back.
        ponerDatos();

        actualizarEfecto();
        actualizarMusica();
    }


    void Start () {

        // On mobile the buttons are shown and the player's flag is set from visibleButtons.
        if (controlBotones != null && Application.isMobilePlatform)
        {
            controlBotones.SetActive(true);
            visibleButtons = true;
            GameObject.FindGameObjectWithTag(Config.tagPlayer).GetComponent<Player>().setExisteBotones(visibleButtons);
        }
    }

    //Cambiar Musica
    public void actualizarMusica()
    {
        volMusic = ScrollbarMusica.value;
        textoMusica.text = ((int)(volMusic  * 100)).ToString();
        musica.volume = ScrollbarMusica.value;
    }

    //Cambiar Efecto
    public void actualizarEfecto()
    {
        volEffect = ScrollbarEfecto.value;
        textoEfecto.text = ((int)(volEffect * 100)).ToString();
        efecto.volume = ScrollbarEfecto.value;

    }

    //Sonido del Efecto
    public void SonidoEfecto()
    {
        efecto.PlayOneShot(Sound, volEffect);
    }

    //Poner los datos guardados
    public void ponerDatos()
    {
        ScrollbarMusica.value = volMusic;
        ScrollbarEfecto.value = volEffect;

        musica.volume = volMusic;
        efecto.volume = volEffect;

        seleccionIdiomas.value = (int)idioma;
    }

    //Guardar Datos
    public void guardarDatos()
    {
        // The stored keys are swapped: Config.prefMusica is "efecto" and Config.prefEffecto is
        // "musica"; abrirDatos reads them through the same names, so the values still line up.
        PlayerPrefs.SetFloat(Config.prefMusica, volMusic);
        PlayerPrefs.SetFloat(Config.prefEffecto, volEffect);
        PlayerPrefs.SetFloat(Config.prefIdioma, seleccionIdiomas.value);
        PlayerPrefs.Save();
    }

    public void abrirDatos()
    {
        // All three values load only when the music key exists, so the first run keeps the 0.5
        // defaults.
        if (PlayerPrefs.HasKey(Config.prefMusica))
        {
            volMusic = PlayerPrefs.GetFloat(Config.prefMusica);
            volEffect = PlayerPrefs.GetFloat(Config.prefEffecto);
            idioma = PlayerPrefs.GetFloat(Config.prefIdioma);
        }
    }

    private void OnApplicationQuit()
    {
        guardarDatos();
        PlayerPrefs.Save();
    }


}
