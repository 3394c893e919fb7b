/*
 * A serializable record of one placed block: its number, X and Y position and Z rotation. The
 * constructor sets them once, and they can only be read through getters.
 */
using UnityEngine;

[System.Serializable]
public class DatosJuego {

    int NBloque;
    float posX;
    float posY;
    float rotZ;

    public DatosJuego(int NBloque, float posX, float posY, float rotZ)
    {
        this.NBloque = NBloque;
        this.posX = posX;
        this.posY = posY;
        this.rotZ = rotZ;
    }

    public int getNBloque()
    {
        return NBloque;
    }

    public float getposX()
    {
        return posX;
    }

    public float getposY()
    {
        return posY;
    }

    public float getRotZ()
    {
        return rotZ;
    }
}
