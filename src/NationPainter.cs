/*
 * Turns the mouse into a brush cursor on a Unity tilemap and drives nation inspection, painting,
 * trait-costed conquest and city placement against the tile data and per-nation arrays held by
 * MapController. Update runs every frame. It moves and tints the cursor and the power bar, and it
 * keeps maxPower and nationSelected in step with colorPower and selectedNation. Mouse input is
 * handled by coroutines. SelectionRoutine reads clicks while card.nextTurn is true. The painting
 * routines spend colorPower only while it is false. When power runs out they set nextTurn, clear
 * the selection and replace currCoroutine with SelectionRoutine. The inspector edit buttons write
 * names, rulers and colors into MapController arrays indexed by pickedNation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using System.Linq;
using App.Text;

public class NationPainter : MonoBehaviour {
    /// <summary>
    /// selectedNation indexes tileMan.kingdomColors every frame in Update, so it must stay inside
    /// that array's range; the painting routines reset it to 0 when power runs out.
    /// </summary>
    public int selectedNation; //0 = nothing, 1+ = kingdom types
    public int selectedOrigin;
    public int selectedLeader;
    public int unitingOrigin; //0 = default, 1+ = origin types
    public int pickedLeader;
    public bool nationSelected;
    /// <summary>
    /// pickedNation is the nation last clicked in SelectionRoutine, and every inspector edit below
    /// reads and writes MapController arrays at this index.
    /// </summary>
    public int pickedNation = 1;
    /// <summary>
    /// colorPower is the budget for the current painting turn: PaintRoutine spends 1 per tile,
    /// TraitPaintRoutine a trait-dependent amount, and reaching 0 ends the turn.
    /// </summary>
    public float colorPower;
    public float maxPower;
    public float normalPower = 1000;
    /// <summary>
    /// brushSize is the brush diameter in tiles; the painting routines use floor(brushSize / 2) as
    /// the loop radius and brushSize / 2 as the circle test.
    /// </summary>
    public float brushSize = 1;
    public NationManager card;
    public Image colorBar;
    public Vector3 mousePos;
    public Tilemap tilemap;
    public MapController tileMan;
    public Camera cam;
    public Vector3 mouseWorldPos;
    public Vector3Int tilePos;
    /// <summary>
    /// PaintRoutine only converts tiles whose kingdomIndex equals splitNation.
    /// </summary>
    public int splitNation;
    public bool isUniting;
    public Image[] inspectorColor;
    public TMP_Text inspectorName;
    public TMP_Text inspectorOrigin;
    public TMP_Text tileCountInspector;
    public TMP_Text inspectorLeader; 
    public GameObject inspectorObject;
    public int tileCount;
    public TMP_Text traitText;
    public GameObject uniteButton;
    public TMP_InputField editNameInput;
    public TMP_InputField editLeaderInput;
    public GameObject colorEditor;
    public colorPicker colPic;
    public bool isEditingName;
    public bool isEditingLeader;
    public bool isEditingColor;
    /// <summary>
    /// The painting routines stop the coroutine held here when power runs out, so it should hold
    /// whichever input routine is currently running.
    /// </summary>
    public Coroutine currCoroutine;

    /// <summary>
    /// The button toggles between two states. Opening copies the stored ruler name into the field
    /// and swaps the label for the input. Closing writes the typed text back to leaderNames,
    /// refreshes the label and empties the field.
    /// </summary>
    public void editLeaderButton() {
        isEditingLeader = !isEditingLeader;
        if (isEditingLeader) {
            editLeaderInput.text = tileMan.leaderNames[pickedNation]; //loading save
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = "Ruler: " + tileMan.leaderNames[pickedNation]; //displaying ruler
            editLeaderInput.text = null;
        }
    }

    /// <summary>
    /// Opening only shows the picker; closing commits colPic.currColor for pickedNation, updates
    /// the inspector swatches and asks MapController to recolor that nation's tiles.
    /// </summary>
    public void editColorButton() {
        isEditingColor = !isEditingColor;
        if (isEditingColor) {
            colorEditor.SetActive(true);
        }
        else {
            colorEditor.SetActive(false);
            tileMan.kingdomColors[pickedNation] = colPic.currColor;
            //Set alpha of color to 0.8
            Color col = tileMan.kingdomColors[pickedNation];
            col.a = 0.8f;
            for (int i = 0; i < inspectorColor.Length; i++) {
                inspectorColor[i].color = col; //displaying player kingdom color
            }
            tileMan.RecolorKingdom(pickedNation, tileMan.kingdomColors[pickedNation]);
        }
    }

    /// <summary>
    /// Works like editLeaderButton but for kingdomNames, and the label shows the bare name without
    /// a prefix.
    /// </summary>
    public void editNationNameButton() {
        isEditingName = !isEditingName;
        if (isEditingName) {
            editNameInput.text = tileMan.kingdomNames[pickedNation]; //loading save
            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);
        }
        else {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);
            tileMan.kingdomNames[pickedNation] = editNameInput.text;
            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;
        }
    }

    /// <summary>
    /// Right-click selection goes through here. Update keeps nationSelected true for as long as
    /// selectedNation stays above 0.
    /// </summary>
    public void selectNation() {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;
        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// The call must come before the resets below, because they zero selectedNation and
    /// unitingOrigin. Clearing card.isUniting re-enables right-click selection in SelectionRoutine.
    /// </summary>
    public void uniteNations() {
        tileMan.UniteKingdoms(pickedNation, selectedNation, unitingOrigin, selectedLeader);
        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;
        card.isUniting = false;
    }

    /// <summary>
    /// Brush presets pair a size with a cursor scale: 1 uses scale 5, medium 5 uses 15, and big 10
    /// uses 25.
    /// </summary>
    public void smallBrush() {
        brushSize = 1;
        this.gameObject.transform.localScale = new Vector3(5, 5, 1);
    }

    /// <summary>
    /// Performs the closing half of editNationNameButton directly and forces isEditingName false,
    /// so the next press of the edit button opens the field again.
    /// </summary>
    public void ConfirmNameChange() {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }

    /// <summary>
    /// The leader counterpart of ConfirmNameChange; it leaves isEditingLeader false so the toggle
    /// button reopens the field next time.
    /// </summary>
    public void ConfirmLeaderChange() {
        tileMan.leaderNames[pickedNation] = editLeaderInput.text;
        editLeaderInput.text = null;
        inspectorLeader.text = "Ruler: " + tileMan.leaderNames[pickedNation];
        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);
    }

    private void Update() {
        mouseWorldPos = cam.ScreenToWorldPoint(Input.mousePosition);
        tilePos = tilemap.WorldToCell(mouseWorldPos);
        Vector3 pos = tilemap.GetCellCenterWorld(tilePos);
        transform.position = pos;
        GetComponent<SpriteRenderer>().color = tileMan.kingdomColors[selectedNation];
        // Fill is the fraction of the budget left, e.g. colorPower 250 with maxPower 1000 gives
        // 0.25.
        colorBar.fillAmount = colorPower / maxPower;
        mousePos = Input.mousePosition;
        // This overwrites the cell-centred position set above, so the cursor follows the raw mouse
        // point with z forced to 0; tilePos still holds the hovered cell, which SelectionRoutine
        // reads.
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        transform.position = mousePos;
        colorBar.color = tileMan.kingdomColors[selectedNation];

        //power bar restoration
        if (colorPower > maxPower) {
            // If power rises above maxPower, e.g. to 1500, maxPower follows so the bar shows full
            // rather than overflowing. When power is spent, any negative overrun is clamped to 0
            // and the scale returns to normalPower.
            maxPower = colorPower;
        }
        if (colorPower <= 0f) {
            colorPower = 0f;
            maxPower = normalPower;
        }

        //automatic nation selection setup
        if (selectedNation > 0) {
            // nationSelected is recomputed each frame from selectedNation, so any other write to
            // it lasts at most until the next Update.
            nationSelected = true;
        }
        else {
            nationSelected = false;
        }

        //shortcuts!!!
        if (Input.GetKey(KeyCode.Alpha1)) {
            // GetKey is true on every frame the key is held; the brush setters just reassign the
            // same values, so repeating them is harmless.
            smallBrush();
        }
        if (Input.GetKey(KeyCode.Alpha2)) {
            mediumBrush();
        }
        if (Input.GetKey(KeyCode.Alpha3)) {
            bigBrush();
        }
    }

    private void Start() {
    }

    //left click = pick kingdom, right click = select kingdom
    public IEnumerator SelectionRoutine() {

        // Runs one pass per frame. Left click fills the inspector for the clicked nation, and
        // right click makes the clicked nation the painting selection.
        while (true) {
            // Check if the pointer is over a UI element
            if (EventSystem.current.IsPointerOverGameObject()) {
                // Ignore mouse input if over UI
                yield return null;
                continue;
            }
            TileData tileData;

            print("Coroutine 2 (pick) is running");

            // Uses tilePos computed in Update for the hovered cell, and only acts between turns,
            // while card.nextTurn is true.
            if (Input.GetMouseButtonDown(0) && card.nextTurn) {
                if (tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out tileData)) {
                    if (tileData.kingdomIndex != 0) { //player has picked a non-barbarian nation to select
                        pickedNation = tileData.kingdomIndex; //we can point this out
                        selectedOrigin = tileData.originIndex;
                        pickedLeader = tileData.leaderIndex;
                        // selectedLeader takes the previously selected nation's index, not the
                        // tile's leader; uniteNations later passes it to UniteKingdoms.
                        selectedLeader = selectedNation; //if something was picked
                        inspectorObject.SetActive(true);
                        // The tile count is recomputed from MapController on every click rather
                        // than cached.
                        tileCount = tileMan.CountTilesOfKingdom(pickedNation);
                        tileCountInspector.text = "Tiles: " + tileCount.ToString();
                        Color col = tileData.tileColor;
                        //Set alpha of color to 0.8
                        col.a = 0.8f;
                        for (int i = 0; i < inspectorColor.Length; i++) {
                            inspectorColor[i].color = col; //displaying player kingdom color
                        }
                        inspectorName.text = tileMan.kingdomNames[pickedNation];
                        // Origin and ruler labels index by the clicked tile's originIndex and
                        // leaderIndex, while the trait line indexes by the nation itself.
                        inspectorOrigin.text = "Originally from: " + tileMan.originNames[selectedOrigin];
                        inspectorLeader.text = "Ruler: " + tileMan.leaderNames[pickedLeader];
                        traitText.text = "Leader: " + tileMan.leaderTraits[pickedNation] + " - Terrain: " + tileMan.terrainTraits[pickedNation];
                    }
                    else { //clicking on a barbarian nation
                        // Clicking a kingdom-0 tile hides the inspector and abandons any name edit
                        // in progress, discarding the typed text.
                        inspectorObject.SetActive(false); //deselecting kingdom, resetting name text
                        inspectorName.gameObject.SetActive(true);
                        editNameInput.gameObject.SetActive(false);
                        editNameInput.text = null;
                        isEditingName = false;
                    }
                }
            }

            // Right click skips the inspector and goes straight to selectNation; it is ignored
            // while card.isUniting is set.
            if (Input.GetMouseButtonDown(1) && card.nextTurn && !card.isUniting) { //player has picked a non-barbarian nation to unite
                if (tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out tileData)) {
                    if (tileData.kingdomIndex != 0) {
                        pickedNation = tileData.kingdomIndex;
                        selectedOrigin = tileData.originIndex;
                        pickedLeader = tileData.leaderIndex;
                        selectedLeader = selectedNation; //if something was picked
                        selectNation();
                    }
                }
            }
            yield return null; // Wait until next frame to check for next mouse click
        }

    }


    //left click & DRAG = paint kingdom (generation and changeover)
    public IEnumerator PaintRoutine() {
        while (true) {
            // Check if the pointer is over a UI element
            if (EventSystem.current.IsPointerOverGameObject()) {
                // Ignore mouse input if over UI
                yield return null;
                continue;
            }

            print("Coroutine 3 (paint) is running");

            if (Input.GetMouseButton(0) && colorPower > 0f && (!card.nextTurn) && nationSelected) { //could be click and drag, but most free
                Vector3Int pos = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));
                // Example: brushSize 5 gives radius 2 and a circle test of 2.5, so the 5x5 square
                // minus its four corners (distance about 2.83) is 21 cells. brushSize 1 gives
                // radius 0, so only the centre cell is painted.
                int radius = Mathf.FloorToInt(brushSize / 2);
                TileData tileData;

                //Circle Collider Calculations
                for (int i = -radius; i <= radius; i++) {
                    for (int j = -radius; j <= radius; j++) {
                        Vector3Int offset = new Vector3Int(pos.x + i, pos.y + j, pos.z);
                        float distToPos = Mathf.Sqrt(i * i + j * j);
                        // Power is rechecked per cell, so a stamp stops partway through the brush
                        // once the budget reaches 0.
                        if (colorPower > 0f && distToPos <= brushSize / 2 && tilemap.HasTile(offset) && tileMan.tileDataDict.TryGetValue(offset, out tileData) && (splitNation == tileData.kingdomIndex)) {
                            tileMan.AssignTileKingdom(offset, selectedNation, selectedOrigin, pickedLeader);
                            colorPower--;
                        }
                    }
                }
            }

            // This check runs every frame, not just after a click, so starting the routine with no
            // power ends the turn at once. The yield break is needed because StopCoroutine alone
            // does not stop the code still executing in this frame.
            if (colorPower <= 0) {
                card.nextTurn = true;
                nationSelected = false;
                selectedNation = 0; //resetting back to nothing selected
                StopCoroutine(currCoroutine);
                currCoroutine = StartCoroutine(SelectionRoutine());
                yield break;
            }

            yield return null;
        }
    }

    //left click & DRAG = conquer tiles, cost depends on origin, leader and terrain traits
    public IEnumerator TraitPaintRoutine() {
        while (true) {
            // Check if the pointer is over a UI element
            if (EventSystem.current.IsPointerOverGameObject()) {
                // Ignore mouse input if over UI
                yield return null;
                continue;
            }

            print("Coroutine 4 (conquer) is running");

            if (Input.GetMouseButton(0) && colorPower > 0f && (!card.nextTurn) && nationSelected) { //could be click and drag, but most free
                Vector3Int pos = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));
                int radius = Mathf.FloorToInt(brushSize / 2);
                TileData tileData;

                //Circle Collider Calculations
                for (int i = -radius; i <= radius; i++) {
                    for (int j = -radius; j <= radius; j++) {
                        Vector3Int offset = new Vector3Int(pos.x + i, pos.y + j, pos.z);
                        float distToPos = Mathf.Sqrt(i * i + j * j);
                        if (colorPower > 0f && distToPos <= brushSize / 2 && tilemap.HasTile(offset) && tileMan.tileDataDict.TryGetValue(offset, out tileData) && (selectedNation != tileData.kingdomIndex)) {
                            float tempPower = 0; //this is here for the count upon tiles taken
                            //special move for if tile picked is from same origin
                            if (tileData.originIndex == selectedOrigin) {
                                tempPower -= 0;
                            }
                            if (tileData.originIndex != selectedOrigin) {
                                tempPower -= 2;
                            }

                            if (tileData.kingdomIndex == 0) { //we are taking barbarian land
                                // Traits are compared by string equality with StringTable entries,
                                // so a trait string matching none of them adds no cost for that
                                // category.
                                if (tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[0]) {
                                    tempPower -= 0;
                                }
                                if (tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[1]) {
                                    tempPower -= 2;
                                }
                                if (tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[2] || tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[3] || tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[4]) {
                                    tempPower -= 1;
                                }
                            }
                            if (tileData.kingdomIndex > 0) { //we are taking non-barbarian land
                                if (tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[2]) {
                                    tempPower -= 1;
                                }
                                if (tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[3]) {
                                    tempPower -= 4;
                                }
                                if (tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[0] || tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[1] || tileMan.leaderTraits[selectedNation] == StringTable.leaderTraits[4]) {
                                    tempPower -= 3;
                                }
                                if (tileData.isProtected) {
                                    tempPower -= 8; //8 - coastal defenses
                                }
                            }

                            // A terrainIndex other than 0, 1 or 2 adds no terrain cost.
                            if (tileData.terrainIndex == 0) { //forest
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[0]) {
                                    tempPower -= 1;
                                }
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[1]) {
                                    tempPower -= 2;
                                }
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[2]) {
                                    tempPower -= 3;
                                }
                            }
                            if (tileData.terrainIndex == 1) { //desert
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[0]) {
                                    tempPower -= 2;
                                }
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[1]) {
                                    tempPower -= 1;
                                }
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[2]) {
                                    tempPower -= 2;
                                }
                            }
                            if (tileData.terrainIndex == 2) { //tundra
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[0]) {
                                    tempPower -= 3;
                                }
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[1]) {
                                    tempPower -= 2;
                                }
                                if (tileMan.terrainTraits[selectedNation] == StringTable.terrainTraits[2]) {
                                    tempPower -= 1;
                                }
                            }

                            // The tile is assigned whatever its cost, even when the cost exceeds
                            // the remaining power, so colorPower can go negative; the per-cell
                            // check then stops the stamp, and Update clamps the value back to 0.
                            colorPower += tempPower; //could also go inside the if statement
                            tileMan.AssignTileKingdom(offset, selectedNation, selectedOrigin, pickedLeader);
                        }
                    }
                }
            }

            if (colorPower <= 0) {
                card.nextTurn = true;
                nationSelected = false;
                selectedNation = 0; //resetting back to nothing selected
                StopCoroutine(currCoroutine);
                currCoroutine = StartCoroutine(SelectionRoutine());
                yield break;
            }

            yield return null;
        }
    }

    //left click = place a city on a tile owned by the selected nation
    public IEnumerator PlaceCityRoutine() {
        while (true) {
            if (Input.GetMouseButton(0) && (!card.nextTurn)) { //could be click and drag, but most free
                Vector3Int pos = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));
                TileData tileData;

                // The cell is recomputed from the mouse here instead of using tilePos, and only
                // tiles already owned by selectedNation qualify.
                if (tilemap.HasTile(pos) && tileMan.tileDataDict.TryGetValue(pos, out tileData) && (selectedNation == tileData.kingdomIndex)) { //only if owned by nation selected
                    tileMan.PlaceCity(pos);
                }
            }

            yield return null;
        }
    }

    public void mediumBrush() {
        brushSize = 5;
        this.gameObject.transform.localScale = new Vector3(15, 15, 1);
    }
    public void bigBrush() {
        brushSize = 10;
        this.gameObject.transform.localScale = new Vector3(25, 25, 1);
    }
}
