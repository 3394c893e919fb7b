using UnityEngine;


//trigger para final de nivle que pasa de nivel, destruye el skate, gestiona la actualizacion de vidad y de puntuaciones
public class GestionFinal : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Config.tagPlayer) //solo hay colider en player cabeza, lo comprobamos
        {

            //si no hemos printado el nivel generado tan solo en el menu ini, pasamos de nivel
            if (GameObject.FindGameObjectWithTag(Config.tagUI))
            {
                GameObject.FindGameObjectWithTag(Config.tagUI).GetComponent<PlayerUI>().sumarPuntuacion();

                GameObject.FindGameObjectWithTag(Config.tagGenerador).GetComponent<GeneralLvl>().GenerarLvl();

                GameObject.FindGameObjectWithTag(Config.tagLimite).GetComponent<SubirLimite>().resetLimite();

            }

           
            GameObject.FindGameObjectWithTag(Config.tagPlayer).GetComponent<Player>().PasarNivel();




        }
    }
}
