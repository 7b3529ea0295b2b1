/*
 * Holds card weights and a drawing strength edited by ten UI sliders, then pushes them into the
 * game when confirmed. Each slider handler only copies its slider's value into a private field,
 * and nothing changes elsewhere until confirmWeights runs, which rebuilds NationManager.allCards
 * and sets the NationPainter powers. Sliders never moved keep the field defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Text;

public class CardWeightMenu : MonoBehaviour
{
    public NationManager card;
    public NationPainter brush;
    public GameMenu escapeState;

    public Slider leSlider;
    public Slider meSlider;
    public Slider seSlider;
    public Slider sSlider;
    public Slider ssSlider;
    public Slider nnSlider;
    public Slider uSlider;
    public Slider nlSlider;
    public Slider bcSlider;
    public Slider drawSlider;

    public Scrollbar scroll;

    /// <summary>
    /// Defaults used by confirmWeights for any slider not moved, e.g. confirming at once gives
    /// weights 4, 4, 4, 2, 2, 1, 1, 1, 1 and power 4500.
    /// </summary>
    float drawStrength = 4500f;
    float largeExpand = 4f;
    float mediumExpand = 4f;
    float smallExpand = 4f;
    float split = 2f;
    float smallSplit = 2f;
    float union = 1f;
    float newNation = 1f;
    float newLeader = 1f;
    float buildCastle = 1f;

    public void drawingSlider()
    {
        drawStrength = drawSlider.value;
    }

    public void splitSlider()
    {
        split = sSlider.value;
    }

    public void smallSplitSlider()
    {
        smallSplit = ssSlider.value;
    }

    public void newNationSlider()
    {
        newNation = nnSlider.value;
    }

    public void newLeaderSlider()
    {
        newLeader = nlSlider.value;
    }

    public void buildCastleSlider()
    {
        buildCastle = bcSlider.value;
    }

    public void smallExpandSlider()
    {
        smallExpand = seSlider.value;
    }

    public void mediumExpandSlider()
    {
        mediumExpand = meSlider.value;
    }

    public void largeExpandSlider()
    {
        largeExpand = leSlider.value;
    }

    public void unionSlider()
    {
        union = uSlider.value;
    }

    public void confirmWeights()
    {
        // The list is cleared first so repeated confirms replace the nine cards instead of
        // appending duplicates; card names come from StringTable and their order is fixed.
        card.allCards.Clear();
        card.allCards.Add(new Card { cardName = StringTable.s(), weight = largeExpand });
        card.allCards.Add(new Card { cardName = StringTable.t(), weight = mediumExpand });
        card.allCards.Add(new Card { cardName = StringTable.u(), weight = smallExpand });
        card.allCards.Add(new Card { cardName = StringTable.v(), weight = split });
        card.allCards.Add(new Card { cardName = StringTable.w(), weight = smallSplit });
        card.allCards.Add(new Card { cardName = StringTable.x(), weight = union });
        card.allCards.Add(new Card { cardName = StringTable.y(), weight = newNation });
        card.allCards.Add(new Card { cardName = StringTable.z(), weight = newLeader });
        card.allCards.Add(new Card { cardName = StringTable.ba(), weight = buildCastle });
        // Both powers get the same value, so any difference between them is reset on confirm.
        brush.maxPower = drawStrength;
        brush.normalPower = drawStrength;
        escapeState.hitEscape = false;
    }

    // Use this for initialization
    void Start()
    {
        scroll.value = 1f;
    }

    void Update()
    {
    }
}
