using UnityEngine;

public class StageLooker : MonoBehaviour
{
    public static int kill = 0;
    public static int death = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Entering a stage with zero or less hp sets it to 1 and clears the death flag.
        if (DOOMoperate.hp <= 0)
        {
            DOOMoperate.hp = 1;
            DOOMoperate.hasDied = false;
        }
    }
}
