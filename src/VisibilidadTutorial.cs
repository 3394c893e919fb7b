/*
 * Shows one of three tutorial pages inside a panel. cambiarVisibilidad opens the panel if it is
 * hidden and activates only page n. ocultar hides all three pages but leaves the panel active.
 */
using UnityEngine;

public class VisibilidadTutorial : MonoBehaviour
{
   [SerializeField] private GameObject panel;
   [SerializeField] private GameObject tut1;
   [SerializeField] private GameObject tut2;
   [SerializeField] private GameObject tut3;
   // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void cambiarVisibilidad(int n){
        if(!panel.activeSelf){
            panel.SetActive(true);
        }

        // For any n other than 1, 2 or 3, the panel opens but the pages stay as they were.
        if(n == 1){
            tut1.SetActive(true);
            tut2.SetActive(false);
            tut3.SetActive(false);
        }else if(n == 2){
            tut1.SetActive(false);
            tut2.SetActive(true);
            tut3.SetActive(false);
        }else if(n == 3){
            tut1.SetActive(false);
            tut2.SetActive(false);
            tut3.SetActive(true);
        }
    }
    public void ocultar(){
            tut1.SetActive(false);
            tut2.SetActive(false);
            tut3.SetActive(false);
       
    }
    
}
