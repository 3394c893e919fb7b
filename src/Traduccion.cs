/*
 * Loads a CSV translation table from Resources at start into three parallel lists: upper-cased
 * keys, Spanish strings and English strings. It then points traduccion at the list for the current
 * language. The language starts from the saved preference, and CambiarIdioma sets it from a
 * dropdown. LateUpdate notices the change and swaps the list, and lookups use a key's index into
 * these lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI ;

public class Traduccion : MonoBehaviour {

    [SerializeField] private TextAsset csvFile;
    public List<string> traduccion;
    private List<string> keys = new List<string>();
    private List<string> spanish = new List<string>();
    private List<string> english = new List<string>();

    [SerializeField] idiomas idioma;
    [SerializeField] private Dropdown listaIdiomas;
    private idiomas lateIdioma;

    public enum idiomas {english, spanish}

    // Use this for initialization
    void Start () {

        lateIdioma = idioma;
        //Leer .csv
        csvFile = Resources.Load("Traduccion") as TextAsset;
        string[] data = csvFile.text.Split(new char[] { '\n' });
        // Row 0 is skipped as a header, and the last piece from the split is skipped too, so a
        // file that ends in a newline adds no empty row. Each row needs at least four
        // comma-separated fields, with the key in column 1.
        for (int i = 1; i < data.Length-1; i++)
        {
            string [] row = data[i].Split(new char[] { ',' });
            keys.Add(row[1].ToUpper());
            spanish.Add(row[2]);
            english.Add(row[3]);
        }

        //Idioma guardado
        idioma = (idiomas)(int)PlayerPrefs.GetFloat(Config.prefIdioma);

        BuscarTraduccion();
    }

    private void LateUpdate()
    {
        if (lateIdioma != idioma)
        {
            BuscarTraduccion();
            lateIdioma = idioma;
        }

    }

    //Cambiar la lista de traducciones
    private void BuscarTraduccion()
    {
        switch (idioma)
        {
            case (idiomas.spanish):
                traduccion = spanish;
                break;

            case (idiomas.english):
                traduccion = english;
                break;

            default:
                traduccion = english;
                break;
        }
    }

    public string DarTraduccion(string key)
    {
        key = key.ToUpper();
        // A key that is not found returns the literal "Error". The match ignores case because both
        // sides are upper-cased.
        string cadena = "Error";
        for (int i = 0; i < keys.Count; i++)
        {
            if(key == keys[i])
            {
                cadena = traduccion[i];
                break;
            }
        }
        return cadena;
    }

    public List<string> getTraduccion()
    {
        return traduccion;
    }

    public List<string> getKeys()
    {
        return keys;
    }
    public idiomas getIdioma()
    {
        return idioma;
    }

    public void CambiarIdioma()
    {
        idioma = (idiomas)listaIdiomas.value;
    }

}
