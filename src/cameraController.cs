/*
 * Mouse-look controller that locks and hides the cursor, then each frame adds the "look" action's
 * delta to yaw and pitch. Both angles rotate this transform, while orientation gets only the yaw,
 * so it stays level.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class cameraController : MonoBehaviour
{
    public float sensX;
    public float sensY;

    public InputActionAsset map;

    public Transform orientation;

    private float xRot;
    private float yRot;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = map.FindAction("look").ReadValue<Vector2>().x * Time.deltaTime * sensX;
        float mouseY = map.FindAction("look").ReadValue<Vector2>().y * Time.deltaTime * sensY;

        yRot += mouseX;
        xRot -= mouseY;
        // Pitch is limited to ±90 degrees so the view cannot flip over the top.
        xRot = Mathf.Clamp(xRot, -90f, 90f);

        transform.rotation = Quaternion.Euler(xRot, yRot, 0);

        orientation.rotation = Quaternion.Euler(0, yRot, 0);
    }
}
