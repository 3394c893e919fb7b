/*
 * Sets the Text on its own GameObject to the translation of a configured key, read from the
 * Traduccion component on the Scripter object. Start caches the key list and upper-cases the key
 * so it matches. LateUpdate sets the text again whenever Traduccion reports a different language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Traducir : MonoBehaviour {

    [SerializeField] private string key;
    private GameObject scripter;
    private List<string> keys;
    private Traduccion.idiomas idioma;
    private List<string> traduccion;

	// Use this for initialization
	void Start () {
        scripter = GameObject.Find("Scripter");
        keys = scripter.GetComponent<Traduccion>().getKeys();
        key = key.ToUpper();

        cambiarIdioma();


    }

    private void OnEnable()
    {
        
    }

    private void LateUpdate()
    {
        if (idioma != scripter.GetComponent<Traduccion>().getIdioma())
            cambiarIdioma();
    }

    private void cambiarIdioma()
    {
        traduccion = scripter.GetComponent<Traduccion>().getTraduccion();
        idioma = scripter.GetComponent<Traduccion>().getIdioma();

        for (int i = 0; i < keys.Count; i++)
        {

            // The key's index in the shared key list picks the string. A key with no match leaves
            // the text as it was.
            if (this.key == keys[i])
            {

                this.GetComponent<Text>().text = traduccion[i];
                break;
            }
        }
    }
   
}
