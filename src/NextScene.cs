using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Loads New_Stage3 gofinal seconds after it appears.
/// </summary>
public class NextScene : MonoBehaviour
{
    public float gofinal=1.5f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("GoFinal", gofinal);
    }
    public void GoFinal()
    {
        SceneManager.LoadScene("New_Stage3");
    }
}
