/*
 * Moves the camera from keyboard axes, zooms the main camera's orthographic size with the scroll
 * wheel and the = and - keys, and pans it by middle-mouse drag, all skipped while
 * escapeState.isTyping is true.
 */
using UnityEngine;
using App.Text;

public class CameraController : MonoBehaviour
{
    private Vector3 lastMousePosition;
    public GameMenu escapeState;
    public float moveSpeed = 10f;
    public float scrollSpeed = 5f;
    public float panSpeed = 0.5f;

    void Start()
    {
    }

    void Update()
    {
        if (escapeState.isTyping == false)
        {
            // GetAxis values are scaled by deltaTime so movement is per second, not per frame.
            Vector3 move = new Vector3(Input.GetAxis(StringTable.ah()), Input.GetAxis(StringTable.b()), 0);
            transform.position += move * moveSpeed * Time.deltaTime;

            // Zoom in/out on mouse scroll
            float scroll = Input.GetAxis(StringTable.c());
            Camera.main.orthographicSize -= scroll * scrollSpeed;
            if(Camera.main.orthographicSize < 1.0f)
            {
                Camera.main.orthographicSize = 2f;
            }

            if (Input.GetKeyDown(KeyCode.Equals))
            {
                Camera.main.orthographicSize -= 10;
            }

            if (Input.GetKeyDown(KeyCode.Minus))
            {
                Camera.main.orthographicSize += 10;
            }

            if (Input.GetMouseButtonDown(2))
            {
                lastMousePosition = Input.mousePosition;
            }
            if (Input.GetMouseButton(2))
            {
                // Delta is taken from the previous frame's position, so each frame pans only the
                // new movement, inverted so the scene follows the drag.
                Vector3 mouseDelta = Input.mousePosition - lastMousePosition;
                Vector3 pan = new Vector3(-mouseDelta.x * panSpeed, -mouseDelta.y * panSpeed, 0);
                transform.position += pan;
                lastMousePosition = Input.mousePosition;
            }
        }
    }
}
