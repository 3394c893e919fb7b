using UnityEngine;

public class OcultarBotones : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Each named object must exist and be active at Start, or Find returns null and throws.
        GameObject.Find("Botones").SetActive(false);
        GameObject.Find("Aviso").SetActive(false);
        GameObject.Find("DatosSave").SetActive(false);
        GameObject.Find("DatosLoad").SetActive(false);
        GameObject.Find("DatosErase").SetActive(false);
        GameObject.Find("VisibilidadAvisos").SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
