/*
 * Holds shared names and settings as statics: tag strings, preference keys, the animator parameter
 * name, input axis names, and the level folder and extension used to build file paths.
 */
using UnityEngine;

public class Config
{
    //TAGS
    public static string tagPlayer = "Player";
    public static string tagRespawn = "Respawn";
    public static string tagNivel = "Nivel";
    public static string tagUI = "UI";
    public static string tagGenerador = "Generador";
    public static string tagLimite = "Limite";
    public static string tagControlesMovil = "ControlesMovil"; 
    public static string tagLocalizador = "Localizador";

    //GESTION PLAYERS PREFS
    public const string prefMusica = "efecto";
    public const string prefEffecto = "musica";
    public const string prefBotones = "botones";
    public const string prefPuntuacion = "puntuacion";
    public const string prefIdioma = "idioma";

    //ANIMACIONES
    public static string nAnimacion = "EstadoAnim";

    //GESTION DE ARCHIVOS
    public static string rutaLevels;
    /// <summary>
    /// Appended to level names when saving, and used after "*" as the search pattern when listing.
    /// </summary>
    public static string extension = ".smq";
    public static string nombreArchivoCero = "oreZero";

    //INPUTS JUEGO
    public static string controlHorizontal = "Horizontal";
    public static string controlVertical = "Vertical"; 
    public static string controlSalto = "Jump";

    public static bool existePlayer; 
}
