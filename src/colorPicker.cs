/*
 * Builds an HSV colour picker from three small textures: a hue strip, a saturation/value square
 * for the current hue, and a single-colour swatch showing currColor. Start must create the output
 * texture before UpdateOutputImage fills it. UpdateSVImage reads the hue from hueSlider and
 * redraws the square at that hue, and SetSatVal sets saturation and value; both end by refreshing
 * currColor and the swatch.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Text;

public class colorPicker : MonoBehaviour
{
    public float currHue = 0;
    public float currSat = 0;
    public float currVal = 0;

    Texture2D hueTexture;
    Texture2D svTexture;
    Texture2D outputTexture;

    [SerializeField] private RawImage hueImage = null;
    [SerializeField] private RawImage satValImage = null;
    [SerializeField] private RawImage outputImage = null;
    [SerializeField] private Slider hueSlider = null;

    [SerializeField] public Color currColor;

    void Start()
    {
        CreateHueImage();
        CreateSVImage();
        CreateOutputImage();
        UpdateOutputImage();
    }

    void CreateHueImage()
    {
        hueTexture = new Texture2D(1, 16);
        hueTexture.wrapMode = TextureWrapMode.Clamp;
        hueTexture.name = StringTable.cc();

        for (int i = 0; i < hueTexture.height; i++)
        {
            // Row i gets hue i/16 at full saturation and value, e.g. row 8 is hue 0.5; the top row
            // is 15/16, never 1.
            hueTexture.SetPixel(0, i, Color.HSVToRGB((float)i / hueTexture.height, 1, 1));
        }
        hueTexture.Apply();
        currHue = 0;
        hueImage.texture = hueTexture;
    }

    void CreateSVImage()
    {
        svTexture = new Texture2D(16, 16);
        svTexture.wrapMode = TextureWrapMode.Clamp;
        svTexture.name = StringTable.cd();

        for (int y = 0; y < svTexture.height; y++)
        {
            for (int x = 0; x < svTexture.width; x++)
            {
                // x sets saturation and y sets value, each as a fraction of 16, e.g. pixel (8, 4)
                // is saturation 0.5, value 0.25.
                svTexture.SetPixel(x, y, Color.HSVToRGB(currHue, (float)x / svTexture.width, (float)y / svTexture.height));
            }
        }

        svTexture.Apply();
        currSat = 0;
        currVal = 0;
        satValImage.texture = svTexture;
    }

    void CreateOutputImage()
    {
        outputTexture = new Texture2D(1, 16);
        outputTexture.wrapMode = TextureWrapMode.Clamp;
        outputTexture.name = StringTable.ce();
        Color currentColor = Color.HSVToRGB(currHue, currSat, currVal);
        for (int i = 0; i < outputTexture.height; i++)
        {
            outputTexture.SetPixel(0, i, currentColor);
        }
        outputTexture.Apply();
        outputImage.texture = outputTexture;
    }

    void UpdateOutputImage()
    {
        // currColor is recomputed from the stored HSV before the swatch is filled, so it matches
        // the last SetSatVal or hue change.
        currColor = Color.HSVToRGB(currHue, currSat, currVal);
        for (int i = 0; i < outputTexture.height; i++)
        {
            outputTexture.SetPixel(0, i, currColor);
        }
        outputTexture.Apply();
    }

    /// <summary>
    /// S and V go straight to Color.HSVToRGB, which expects values from 0 to 1.
    /// </summary>
    public void SetSatVal(float S, float V)
    {
        currSat = S;
        currVal = V;
        UpdateOutputImage();
    }

    public void UpdateSVImage()
    {
        currHue = hueSlider.value;
        for (int y = 0; y < svTexture.height; y++)
        {
            for (int x = 0; x < svTexture.width; x++)
            {
                svTexture.SetPixel(x, y, Color.HSVToRGB(currHue, (float)x / svTexture.width, (float)y / svTexture.height));
            }
            svTexture.Apply();
            UpdateOutputImage();
        }
    }
}
