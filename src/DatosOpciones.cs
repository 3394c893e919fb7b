/*
 * A serializable record of music volume, effects volume and a buttons flag. The parameterless
 * constructor leaves both volumes at 0 and the flag false, and only the music value has a setter.
 */
using UnityEngine;

[System.Serializable]
public class DatosOpciones  {

    private float musica;
    private float efectos;
    private bool botones;

    public DatosOpciones() { }

    public DatosOpciones(float musica, float efectos, bool botones)
    {
        this.musica = musica;
        this.efectos = efectos;
        this.botones = botones;
    }

    public float getMusica()
    {
        return musica;
    }
    public float getEfectos()
    {
        return efectos;
    }
    public bool getBotones()
    {
        return botones;
    }

    public void setMusica(float musica){ this.musica = musica; }
}
