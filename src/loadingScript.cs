using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene's script: loads the scene that staticScript.loadSceneName names.
/// </summary>
public class loadingScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.LoadScene(staticScript.loadSceneName);
    }
}
