/*
 * Turns clicks and drags on a rectangle into a normalized pair that goes to the scene's
 * colorPicker through SetSatVal, and moves a marker image to the pointer. Both pointer handlers
 * share one routine that clamps the point to the rectangle, so each value stays between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SVImageControl : MonoBehaviour, IDragHandler, IPointerClickHandler
{
    [SerializeField] private Image pickerImage;
    private RawImage _image;
    private colorPicker _ColorPicker;
    private RectTransform rectTransform, pickerTransform;
    void Awake()
    {
        _image = GetComponent<RawImage>();
        _ColorPicker = FindObjectOfType<colorPicker>();
        rectTransform = GetComponent<RectTransform>();
        pickerTransform = pickerImage.GetComponent<RectTransform>();
        // Places the marker at minus half the size on both axes, which is the bottom-left corner
        // when the pivot is centered.
        pickerTransform.localPosition = new Vector2(-(rectTransform.sizeDelta.x * 0.5f), -(rectTransform.sizeDelta.y * 0.5f));
    }
    void UpdateColor(PointerEventData eventData)
    {
        Vector3 pos = rectTransform.InverseTransformPoint(eventData.position);
        float deltaX = rectTransform.sizeDelta.x * 0.5f;
        float deltaY = rectTransform.sizeDelta.y * 0.5f;
        if (pos.x < -deltaX) pos.x = -deltaX;
        else if (pos.x > deltaX) pos.x = deltaX;

        if (pos.y < -deltaY) pos.y = -deltaY;
        else if (pos.y > deltaY) pos.y = deltaY;

        // Shifts from center-based to corner-based coordinates. On a rect 200 wide, pos.x -100
        // gives xNorm 0 and pos.x 100 gives xNorm 1.
        float x = pos.x + deltaX;
        float y = pos.y + deltaY;

        float xNorm = x / rectTransform.sizeDelta.x;
        float yNorm = y / rectTransform.sizeDelta.y;

        pickerTransform.localPosition = pos;
        // The marker is a gray that darkens toward the top, so yNorm 0.25 gives a brightness of
        // 0.75.
        pickerImage.color = Color.HSVToRGB(0, 0, 1f - yNorm);
        _ColorPicker.SetSatVal(xNorm, yNorm);
    }
    public void OnDrag(PointerEventData eventData)
    {
        UpdateColor(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        UpdateColor(eventData);
    }
}
