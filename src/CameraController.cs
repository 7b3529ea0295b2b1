using UnityEngine;
using App.Text;

public class CameraController : MonoBehaviour
{
    private Vector3 ct;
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
            Vector3 ad = new Vector3(Input.GetAxis(StringTable.ah()), Input.GetAxis(StringTable.b()), 0);
            transform.position += ad * moveSpeed * Time.deltaTime;

            // Zoom in/out on mouse scroll
            float xc = Input.GetAxis(StringTable.c());
            Camera.main.orthographicSize -= xc * scrollSpeed;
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
                ct = Input.mousePosition;
            }
            if (Input.GetMouseButton(2))
            {
                Vector3 zc = Input.mousePosition - ct;
                Vector3 zcxzccz = new Vector3(-zc.x * panSpeed, -zc.y * panSpeed, 0);
                transform.position += zcxzccz;
                ct = Input.mousePosition;
            }
        }
    }
}
