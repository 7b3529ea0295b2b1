/*
 * Keeps a width by height colour array and displays it as a sprite on a SpriteRenderer that it
 * adds to its own GameObject. Start fills the array with defaultColor and draws it once. Each of
 * the four setters writes one in-range cell and then calls RedrawTexture, which rebuilds the whole
 * texture and sprite. Coordinates outside the grid are ignored without any error.
 */
using UnityEngine;

public class PixelGrid : MonoBehaviour
{
    public int width = 10;
    public int height = 10;
    public Color defaultColor = Color.white;

    /// <summary>
    /// Indexed [x, y] to match texture coordinates, where y = 0 is the bottom row.
    /// </summary>
    private Color[,] pixelColors;
    private SpriteRenderer gridRenderer;

    void Start()
    {
        
        // Width and height are read once here to size the array; the setters and RedrawTexture
        // assume they stay the same afterwards.
        pixelColors = new Color[width, height];
        
        
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                pixelColors[x, y] = defaultColor;
            }
        }
        
        
        // Must be added before RedrawTexture, which reads gridRenderer.sprite.
        gridRenderer = gameObject.AddComponent<SpriteRenderer>();

        RedrawTexture();
    }

    public void SetPixelAt(int x, int y, Color newColor)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixelColors[x, y] = newColor;
            RedrawTexture();
        }
    }
    
    public void PaintPixel(int x, int y, Color newColor)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixelColors[x, y] = newColor;
            RedrawTexture();
        }
    }

    public void DrawPixel(int x, int y, Color newColor)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixelColors[x, y] = newColor;
            RedrawTexture();
        }
    }

    public void RedrawTexture()
    {
        // The old texture and sprite are destroyed by hand because replacing the reference does
        // not free them. On the first call from Start there is no sprite yet.
        if (gridRenderer.sprite != null)
        {
            Destroy(gridRenderer.sprite.texture);
            Destroy(gridRenderer.sprite);
        }
        Texture2D gridTexture = new Texture2D(width, height);

        
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                gridTexture.SetPixel(x, y, pixelColors[x, y]);
            }
        }
        
        gridTexture.Apply();

        
        // At the default 100 pixels per unit, a 10 by 10 grid appears as 0.1 by 0.1 world units,
        // centred on the object by the (0.5, 0.5) pivot.
        gridRenderer.sprite = Sprite.Create(gridTexture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        
        gridRenderer.transform.localScale = new Vector3(1, 1, 1);
    }
    
    public void ApplyPixel(int x, int y, Color newColor)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            pixelColors[x, y] = newColor;
            RedrawTexture();
        }
    }
}
