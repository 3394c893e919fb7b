using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player body driven by a small state machine: input picks the state in LateUpdate, then
/// ComprobarEstado turns the state into a fixed velocity and an animator integer.
/// </summary>
public class Player : MonoBehaviour {

    //Numero de Vidas
    [Header ("Datos Player")]
    [SerializeField] private int maxVidas = 3;
    /// <summary>
    /// Counts down from maxVidas; Update calls FullDie on every frame while it is zero or less.
    /// </summary>
    private int vidasActuales;

    //Componentes
    Rigidbody rb;
    [Header ("Animacion")]
    Animator playerAnimator;
    SpriteRenderer sprite;

    [Header ("Movimiento")]
    //SensorSuelo
    [SerializeField] private Transform posPies;
    /// <summary>
    /// Height at which a jump turns into a fall, set as the current y plus alturaDeSalto when a
    /// jump starts.
    /// </summary>
    private float limite;
    [SerializeField] private LayerMask suelo;

    //Velocidad
    [SerializeField] private float velocidadHorizontal = 15f;
    [SerializeField] private float velocidadVertical = 7.5f;
    [SerializeField] private float alturaDeSalto = 3f;

    //Gravedad Player
    private float gravedad;
    private float resistencia;

    //Movimiento
    private float xPos;
    /// <summary>
    /// Public so it can be seen in the inspector; overwritten every frame from the vertical axis.
    /// </summary>
    public float yPos;

    //Coordenadas de Posicion de Respawn
    [SerializeField] private Vector3 posRespawn;

    //Estados del Personaje
    public enum estadoPlayer { idle, run, jump, fall, hit }
    [Header ("Estado")]
    [SerializeField] private estadoPlayer estado = estadoPlayer.fall;
    /// <summary>
    /// State saved before a hit so cambiarEstadoChocar can restore it when invulnerability ends.
    /// </summary>
    private estadoPlayer lastEstado;
    private Color32 naranja = new Color32(255, 174, 0, 255);

    //Control de sonido      
    [Header("Sonidos")]
    [SerializeField] AudioClip audioWin;
    [SerializeField] AudioClip audioLose;
    [SerializeField] AudioClip audioSalto;
    [SerializeField] AudioClip audioHit;
    AudioSource altavoz;

    //Tiempo de Invencibilidad
    [SerializeField] public float tiempoInvencibilidad = 1.0f;
    [SerializeField] private bool puedeChocar = true;
    [Header ("Invulnerabilidad")]
    private float tiempoCambioColor;
    /// <summary>
    /// Method name used by Invoke; it has to match cambiarEstadoChocar exactly or the
    /// invulnerability never ends.
    /// </summary>
    private string cambioEstadoChocar = "cambiarEstadoChocar";
    [SerializeField] GameObject ui;

    //Obteber el boton
    public bool existeBotones;

    private void Awake()
    {

        // The respawn object is looked up twice; without one the player keeps its serialized
        // posRespawn.
        if (GameObject.FindGameObjectWithTag(Config.tagRespawn))
            posRespawn = (GameObject.FindGameObjectWithTag(Config.tagRespawn).transform.position);

        colocacionInicial();

        vidasActuales = maxVidas;

    }

    private void OnEnable()
    {
        colocacionInicial();

        MostrarBotones();

    }

    private void OnDisable()
    {
        // Snaps the position to whole units so the body reappears aligned when it is enabled
        // again.
        this.transform.position = new Vector3(Mathf.Round(transform.position.x), Mathf.Round(transform.position.y), 0);
    }
    void Start()
    {
        

        if (GameObject.FindGameObjectWithTag(Config.tagUI))
        {
            ui = GameObject.FindGameObjectWithTag(Config.tagUI);
            ui.GetComponent<PlayerUI>().modificarVidaUI(vidasActuales);
        }
            

        rb = GetComponent<Rigidbody>();
        playerAnimator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();

        // A respawn moved by MoverRespawn wins over the one found in Awake, so later starts
        // continue from the last checkpoint.
        if (MoverRespawn.currentRespawn != null)
        {
            transform.position = MoverRespawn.currentRespawn.transform.position;
            posRespawn = MoverRespawn.currentRespawn.transform.position;
        }

        // Assumes an object named "Scripter" exists whose first child holds the effects
        // AudioSource.
        altavoz = GameObject.Find("Scripter").transform.GetChild(0).GetComponent<AudioSource>();

    }

    void Update()
    {
        
        // Runs on every frame while at zero lives or less, so the lose sound and lose() repeat until
        // something stops the player.
        if(vidasActuales <= 0)
        {
            FullDie();
        }
    }

    private void FixedUpdate()
    {
        ComprobarDireccion();
    }

    private void LateUpdate()
    {
        // Input and state run in LateUpdate, after Update, and the velocity is set in the same
        // pass.
        ControlMovimiento();
        ComprobarEstado();
        ComprobacionColorInvulnerable();
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Touching a level object forces a fall, which ends a jump early when the head hits a
        // ceiling.
        if(collision.gameObject.tag == Config.tagNivel)
        {
            estado = estadoPlayer.fall;
        }
    }

    //Color Invencibilidad
    private void ComprobacionColorInvulnerable()
    {
        if (!puedeChocar)
        {
            tiempoCambioColor += Time.deltaTime;
            // Sin maps to 0..1 through (sin+1)/2, giving a yellow-orange pulse with a period of
            // about 6.28 seconds.
            GetComponent<SpriteRenderer>().color = Color.Lerp(Color.yellow, naranja, (Mathf.Sin(tiempoCambioColor) + 1) / 2);
        }
    }

    //Controles de Mover el Personaje
    private void ControlMovimiento()
    {

         // With on-screen buttons, xPos comes only from Mover, so the keyboard axis can't reset it
         // to zero.
         if(!existeBotones)
             xPos = Input.GetAxis(Config.controlHorizontal);

        yPos = Input.GetAxis(Config.controlVertical);

        // A hit is left for ComprobarEstado to show in this LateUpdate.
        if (estado == estadoPlayer.hit)
            return;

        if (EstaEnSuelo())
        {
            // A dead zone of 0.01 keeps stick noise from counting as running.
            if (Mathf.Abs(xPos) > 0.01f)
                estado = estadoPlayer.run;
            else if (estado != estadoPlayer.jump)
                estado = estadoPlayer.idle;
            
            // Jump fires on the jump button or any positive vertical axis, once per landing,
            // because the state is already jump.
            if (Input.GetButton(Config.controlSalto) || yPos > 0) 
            {
                if (estado != estadoPlayer.jump)
                {
                    Saltar();
                }
                    
            }

        }
        else
        {
            // In the air the jump state only lasts until y reaches limite; then, or when airborne
            // without jumping, the player falls.
            if (estado != estadoPlayer.jump || transform.position.y >= limite)
                estado = estadoPlayer.fall;
        }

    }

    //Comprobacion de si esta tocando el suelo
    private bool EstaEnSuelo()
    {
        // The box is as wide as the player's x scale minus 0.01, so side walls touching the edge
        // don't count as ground.
        Collider[] cols = Physics.OverlapBox(posPies.position, new Vector3(transform.localScale.x - 0.01f, 0.1f, 0.2f), transform.rotation, suelo);
        return cols.Length > 0;
    }

    //Muerte Completa
    public void FullDie()
    {
        altavoz.PlayOneShot(audioLose);
        ui.GetComponent<PlayerUI>().lose();
    }

    //Muerte simple
    public void SimpleDie(int damage)
    {
        // lastEstado is saved even when the hit is ignored, so a hit during invulnerability still
        // changes what is restored.
        lastEstado = estado;
        if (puedeChocar)
        {
            estado = estadoPlayer.hit;
            // Damage is subtracted without a floor, so a damage of 2 with 1 life leaves -1, which
            // Update also treats as no lives left.
            vidasActuales -= damage;

            ui.GetComponent<PlayerUI>().modificarVidaUI(vidasActuales);

            puedeChocar = false;
            altavoz.PlayOneShot(audioHit);  
            Invoke(cambioEstadoChocar, tiempoInvencibilidad);
            // Sends the player back to the respawn point at once; the blink and invulnerability
            // keep running there.
            colocacionInicial();
        }   
    }

    //Cambiar estado
    private void cambiarEstadoChocar()
    {
        tiempoCambioColor = 0;
        puedeChocar = true;
        estado = lastEstado;
        Debug.Log(estado);
        GetComponent<SpriteRenderer>().color = Color.white;


    }

    public void cambiarEstadoPlayer(estadoPlayer estado)
    {
        this.estado = estado;
    }

    //Respawn player
    public void colocacionInicial()
    {
        if (GameObject.FindGameObjectWithTag(Config.tagRespawn))
            transform.position = posRespawn;
    }

    //Seleccionador Punto de Respawn
    public void PasarNivel()
    {
        if (GameObject.FindGameObjectWithTag(Config.tagRespawn))
        {
            altavoz.PlayOneShot(audioWin);
            // Needs MoverRespawn.currentRespawn to be set whenever a respawn-tagged object exists.
            posRespawn = (MoverRespawn.currentRespawn.transform.position);
            transform.position = posRespawn;
        }
    }

    //Cambios del estado del Personaje
    public void ComprobarEstado()
    {
        switch (estado)
        {
            //Estas en idle
            case estadoPlayer.idle:
                playerAnimator.SetInteger(Config.nAnimacion, 0);
                // Idle zeroes all velocity, including y, so the body sits still on the ground.
                rb.velocity = Vector3.zero;
                break;
            
            //Estas en Caminando
            case estadoPlayer.run:
                playerAnimator.SetInteger(Config.nAnimacion, 1);
                rb.velocity = new Vector3(xPos * velocidadHorizontal, rb.velocity.y, 0);
                break;
            
            //Estas en salto
            case estadoPlayer.jump:
            
                playerAnimator.SetInteger(Config.nAnimacion, 2);
                // The jump rises at a fixed speed instead of using physics gravity; its height is
                // capped by limite.
                rb.velocity = new Vector3(xPos * velocidadHorizontal, velocidadVertical, 0);

                break;

            //Estas en Cayendo
            case estadoPlayer.fall:
                playerAnimator.SetInteger(Config.nAnimacion, 3);
                rb.velocity = new Vector3(xPos * velocidadHorizontal, -velocidadVertical, 0);
                break;

            //Estas chocando
            case estadoPlayer.hit:
                playerAnimator.SetInteger(Config.nAnimacion, 4);
                // Hit leaves the velocity as it was; only the animation changes, and the state
                // before the hit goes on from the next LateUpdate.
                estado = lastEstado;
                break;

        }
    }

    //Control Orientacion Player
    private void ComprobarDireccion()
    {
        // Zero input keeps facing right, so releasing the stick while facing left turns the sprite
        // right.
        if(xPos >= 0)
            sprite.flipX = false;
        else
            sprite.flipX = true;
    }

    public void aumentarVida(int vidaAniadida)
    {
        vidasActuales += vidaAniadida;
        ui.GetComponent<PlayerUI>().modificarVidaUI(vidasActuales);
    }

    public estadoPlayer getEstado()
    {
        return estado;
    }

    /// <summary>
    /// Outside invulnerability, such as a power-up; it shares cambiarEstadoChocar, so it also
    /// restores lastEstado and white.
    /// </summary>
    public void hacerInvulnerable(float duracion)
    {
        puedeChocar = false;
        Invoke(cambioEstadoChocar, duracion);
    }

    public void setEstadoChocar(bool puedeChocar)
    {
        this.puedeChocar = puedeChocar;
    }

    public bool getEstadoChocar()
    {
        return puedeChocar;
    }

    //Mover Player desde los botones
    public void Mover(int n)
    {
        // Buttons pass a direction, usually -1 or 1, scaled to 0.8 of full axis speed.
        xPos = n * 0.8f;
    }

    //Hace saltar al player desde los botones
    public void Saltar()
    {
        if(EstaEnSuelo())
        {
            limite = this.transform.position.y + alturaDeSalto;
            estado = estadoPlayer.jump;
            altavoz.PlayOneShot(audioSalto);
            print("dd");
        }
        
    }

    
    //Salto de player desde las plataformas
    public void SaltoForzado()
    {
        // Skips the ground check and the sound, so platforms can launch the player in mid-air.
        limite = this.transform.position.y + alturaDeSalto;
        estado = estadoPlayer.jump;
    }
    
    //Cambiar si existe los botones desde las opciones
    public void setExisteBotones(bool existe)
    {
        existeBotones = existe;
    }

    //Mostrar o no los botones de movimiento
    private void MostrarBotones()
    {
        // OnEnable overrides any value set from the options, based only on the platform.
        if (Application.isMobilePlatform)
            setExisteBotones(true);
        else
            setExisteBotones(false);
    }
    public void setPosIni(Vector3 v)
    {
        posRespawn = v;
    }

    public void setEstado(estadoPlayer estado)
    {
        this.estado = estado;
    }

}
