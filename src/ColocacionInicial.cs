using UnityEngine;
using UnityEngine.SceneManagement;

public class ColocacionInicial : MonoBehaviour 
{
   // Start is called before the first frame update
    void Start()
    {
        transform.position = GameObject.FindGameObjectWithTag(Config.tagRespawn).transform.position;
        
    }
    /// <summary>
    /// Also runs on every re-enable, returning the object to the Respawn-tagged object.
    /// </summary>
    private void OnEnable()
    {
        transform.position = GameObject.FindGameObjectWithTag(Config.tagRespawn).transform.position;
    }

}
