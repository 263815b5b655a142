using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ResetScene()
    {
        // Restores values saved in the temp fields so a retry starts from the stage's saved state.
        DOOMoperate.hp = DOOMoperate.tempHp;
        DOOMoperate.armor = DOOMoperate.tempArmor;
        DOOMoperate.handAmmo = DOOMoperate.tempHandAmmo;
        DOOMoperate.bigAmmo = DOOMoperate.tempBigAmmo;
        StageLooker.death++;
        // Pause flag is cleared here because static fields outlive the scene reload.
        TimeStoper.hasPoue = false;
        DOOMoperate.hasDied = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
