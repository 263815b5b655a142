using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Loads the score scene goScore seconds after it appears.
/// </summary>
public class GoScore : MonoBehaviour
{
    public float goScore = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("GoToScore",goScore);
    }
    public void GoToScore()
    {
        SceneManager.LoadScene("New_Score");
    }
}
