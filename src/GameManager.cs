using UnityEngine;

public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        LockCursor();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape frees the cursor for menus; right click locks it again.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            UnlockCursor();
        }
        if (Input.GetMouseButton(1)) {
            LockCursor();
        }
    }
    private void LockCursor() {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
    private void UnlockCursor() {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
