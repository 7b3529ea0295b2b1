/*
 * Shows or hides nameTag every frame to match isPressed, which ShowName flips; the change appears
 * on the next Update.
 */
using UnityEngine;

public class NameTagToggle : MonoBehaviour
{
    public bool isPressed = true;
    public GameObject nameTag;

    void Start()
    {

    }

    void Update()
    {
        if (isPressed == true)
        {
            nameTag.SetActive(true);
        }

        if (isPressed == false)
        {
            nameTag.SetActive(false);
        }
    }
    
    public void ShowName()
    {
        isPressed = !isPressed;
    }
}
