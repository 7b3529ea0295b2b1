/*
 * Keeps a per-cell record for a tilemap of kingdoms and draws it in several views. Records live in
 * tileDataDict, keyed by cell coordinates. The assignment methods write kingdom, origin and leader
 * into a record and repaint that cell. The view methods walk the tilemap bounds, create any
 * missing record and recolor every tile. Update reruns ProtectFortRadius for each entry of
 * fortLocations every frame. Placing a city goes through PlaceCity and then a naming method, which
 * share cityPosition and newCityName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;

public class MapController : MonoBehaviour
{
    /// <summary>
    /// Supplies the cell bounds and tile presence, and is the surface every view paints with
    /// SetColor; Start also reads terrain from its colors.
    /// </summary>
    public Tilemap tilemap;
    public NationPainter brush;
    public NationManager card;
    public CardWeightMenu weights;
    /// <summary>
    /// Records are created on demand by most methods, including for positions in the bounds that
    /// hold no tile, so the count can exceed the number of painted tiles.
    /// </summary>
    public Dictionary<Vector3Int, TileData> tileDataDict = new Dictionary<Vector3Int, TileData>();
    public GameMenu esc;
    public TMP_Text modeText;
    public List<string> kingdomNames;
    public List<string> originNames;
    /// <summary>
    /// Indexed by kingdomIndex. The views only read it for indexes of 1 and up, but the assignment
    /// methods also accept 0, so it needs an entry for every index in use or the lookup throws.
    /// </summary>
    public List<Color> kingdomColors;
    public List<Color> originColors;
    public List<string> leaderNames;
    public List<string> leaderTraits;
    public List<string> terrainTraits;
    /// <summary>
    /// Cell coordinates of the forts, read by Update every frame. A fort belongs to whatever
    /// kingdom currently holds its cell.
    /// </summary>
    public List<Vector3Int> fortLocations;
    public List<Forts> forts;
    /// <summary>
    /// World-space center of the most recently placed city. PlaceCity writes it and the naming
    /// methods read it, so a second placement before naming replaces the first.
    /// </summary>
    Vector3 cityPosition;
    public GameObject mountColor;
    public GameObject city;
    public GameObject markers;
    public GameObject nameCity;
    /// <summary>
    /// Label of the most recent city marker; it stays null until PlaceCity sets it, and the naming
    /// methods write through it.
    /// </summary>
    TMP_Text newCityName;
    public TMP_InputField cityNameInput;

    /// <summary>
    /// Sets tileColor and the painted color but leaves kingdomColors unchanged; the political views
    /// repaint from kingdomColors, so the next view change shows the list color again.
    /// </summary>
    public void RecolorKingdom(int kingdomIndex, Color newColor)
    {
        // Update colors of all tiles belonging to this kingdom in the Tilemap
        foreach (var pair in tileDataDict)
        {
            Vector3Int position = pair.Key;
            TileData data = pair.Value;

            if (data.kingdomIndex == kingdomIndex)
            {
                data.tileColor = newColor; // Update the color in tile data
                tilemap.SetColor(position, newColor); // Update color on the Tilemap
            }
        }
    }

    /// <summary>
    /// Recomputes fort protection every frame. Each fort sweeps about 1681 candidate cells, and
    /// each of those cells scans the whole fort list, so the cost grows with the square of the fort
    /// count.
    /// </summary>
    public void Update()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData fortTile))
            {
                fortTile = new TileData();
                tileDataDict[fortLocation] = fortTile;
            }
            // Ownership is read from the fort cell on every pass, so a fort whose cell changes
            // kingdom protects the new owner's tiles from the next frame on.
            int kingdomOfFort = fortTile.kingdomIndex;
            ProtectFortRadius(fortLocation, kingdomOfFort);
        }
    }

    // Returns all positions within the given radius of a center position
    private IEnumerable<Vector3Int> GetFortBounds(Vector3Int center, int radius)
    {
        // Tests every cell of the (2r+1) by (2r+1) square and keeps those within Euclidean
        // distance radius of the center, giving a filled disc. For radius 20, offset (12,16) is
        // exactly 20 away and is kept, while (15,15) is about 21.2 away and is dropped. A radius
        // of 0 yields only the center; a negative radius skips both loops and yields nothing.
        List<Vector3Int> bounds = new List<Vector3Int>();
        for (int x = -radius; x <= radius; x++)
        {
            for (int y = -radius; y <= radius; y++)
            {
                Vector3Int offset = new Vector3Int(x, y, 0);
                if (Vector3Int.Distance(center, center + offset) <= radius)
                {
                    bounds.Add(center + offset);
                }
            }
        }
        return bounds;
    }
    /// <summary>
    /// Counts records rather than painted tiles, so positions the views added without a tile count
    /// under whatever kingdomIndex a new TileData holds. CountTilesOfKingdom, CountKingdomCells and
    /// CountKingdomArea give the same result.
    /// </summary>
    public int CountKingdomTiles(int kingdomIndex)
    {
        int count = 0;

        // Iterate through the tileDataDict
        foreach (TileData data in tileDataDict.Values)
        {
            if (data.kingdomIndex == kingdomIndex)
            {
                count++;
            }
        }
        return count;
    }
    //TILEMAP MODES
    //Mode when player selects BOTH option to visualise what has changed in terms of nation.
    public void ShowKingdomMode()
    {
        // Cells of kingdom 1 and up take their list color, and all others show terrain: index 0
        // white, 1 gray, 2 the mountain color. Any other terrain index leaves the tile's color as
        // it was. A kingdomIndex at or past kingdomColors.Count throws mid-loop, leaving earlier
        // cells repainted and later ones not.
        modeText.text = "BOTH";
        // Iterate through all tiles in the tilemap
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            // Ensure TileData exists for the current tile position
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                // Creating the record before the HasTile check gives every position in the bounds
                // a record, tile or not.
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Only modify the color if there's a tile at this position
            if (tilemap.HasTile(position))
            {
                //non player kingdoms
                if (data.kingdomIndex >= 1)
                {
                    tilemap.SetColor(position, kingdomColors[data.kingdomIndex]);
                }
                else
                {
                    if (data.terrainIndex == 0)
                    {
                        tilemap.SetColor(position, Color.white);
                    }

                    if (data.terrainIndex == 1)
                    {
                        tilemap.SetColor(position, Color.gray);
                    }
                    if (data.terrainIndex == 2)
                    {
                        tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }
    //Mode when player selects POLITICAL option to visualise what has changed in terms of nation.
    public void politicalMode()
    {
        // Same coloring as ShowKingdomMode with a different label; RefreshPoliticalView and
        // RefreshPoliticalColors repeat it with labels from StringTable.
        modeText.text = "POLITICAL";
        // Iterate through all tiles in the tilemap
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            // Ensure TileData exists for the current tile position
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Only modify the color if there's a tile at this position
            if (tilemap.HasTile(position))
            {
                //non player kingdoms
                if (data.kingdomIndex >= 1)
                {
                    tilemap.SetColor(position, kingdomColors[data.kingdomIndex]);
                }
                else
                {
                    if (data.terrainIndex == 0)
                    {
                        tilemap.SetColor(position, Color.white);
                    }

                    if (data.terrainIndex == 1)
                    {
                        tilemap.SetColor(position, Color.gray);
                    }
                    if (data.terrainIndex == 2)
                    {
                        tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }
    //mode when player build a fort on a tile
    public void PlaceCity(Vector3Int position)
    {
        // Leaves the game waiting for a name: the menu component is disabled, the naming panel
        // shown and the brush coroutine stopped. NameCity, SubmitCityName or FinishCityNaming must
        // follow to undo those steps. The fort joins fortLocations, so Update covers it from the
        // next frame.
        if (!tileDataDict.TryGetValue(position, out TileData data))
        {
            data = new TileData();
            tileDataDict[position] = data;
        }

        // CellToWorld returns the cell's origin corner, and adding half a cell centers the marker.
        // With a cell size of 1 and a corner at (3,4,0), the marker lands at (3.5,4.5,0).
        cityPosition = tilemap.CellToWorld(position);
        cityPosition += tilemap.cellSize / 2;

        esc.enabled = false;
        data.CityIndex = true;
        GameObject g = Instantiate(city, cityPosition, Quaternion.identity);
        g.transform.SetParent(markers.transform, true);
        nameCity.SetActive(true);//show button to name city
        brush.selectedNation = 0;
        // Protects this kingdom's cells within 20 at once, without waiting for Update, and clears
        // nothing; Update then applies the full rule.
        ProtectOwnedInRadius(position, 20, data.kingdomIndex);
        fortLocations.Add(position);//add new fort to fort location list
        // Found by child path and kept so that the naming methods can write the name into this
        // marker's label.
        newCityName = g.transform.Find("FortNameCityObject").Find("BackgroundTOP").GetComponent<TextMeshProUGUI>();
        // Stops the stored handle; the naming methods start SelectionRoutine again and store the
        // new handle for the next placement.
        brush.StopCoroutine(brush.currCoroutine);
        print("created fort");
    }
    //Moves every tile of one kingdom into the target kingdom.
    public void UniteKingdoms(int removeIndex, int targetNation, int originIndex, int leaderIndex)
    {
        // Only cells inside the tilemap bounds that already have a record are moved; positions
        // outside the bounds keep removeIndex. Each moved cell also takes the new origin and
        // leader through AssignTileKingdom, which stores and paints kingdomColors[targetNation].
        // If removeIndex equals targetNation, cells keep their kingdom but still take the new
        // origin and leader.
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {

            // Ensure TileData exists for the current tile position
            if (tileDataDict.TryGetValue(position, out TileData data))
            {
                if (data.kingdomIndex == removeIndex)
                {
                    data.originIndex = originIndex;
                    data.kingdomIndex = targetNation;
                    AssignTileKingdom(position, targetNation, originIndex, leaderIndex);
                    tilemap.SetColor(position, kingdomColors[targetNation]);
                }
            }
        }
        // Set once, after the whole pass, to end the uniting step and request the next turn.
        card.isUniting = false;
        card.hasUnited = true;
        card.nextTurn = true;
    }

    public void UpdateFortProtection()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData fortTile))
            {
                fortTile = new TileData();
                tileDataDict[fortLocation] = fortTile;
            }
            int kingdomOfFort = fortTile.kingdomIndex;
            ProtectFortRadius(fortLocation, kingdomOfFort);
        }
    }
    public void ProtectFortRadius(Vector3Int center, int kingdomOfFort)
    {
        // The Exists test below reuses this radius, so changing it changes both the area swept and
        // how far other kingdoms' forts reach.
        int radius = 20;
        IEnumerable<Vector3Int> fortPositions = GetFortBounds(center, radius); // Maintain fort protection tiles

        // A recorded cell ends up protected exactly when some fort whose cell belongs to that
        // cell's own kingdom lies within 20 of it. Example: fort at (0,0) of kingdom 2, a kingdom
        // 3 cell at (10,0), and a kingdom 3 fort at (25,0), 15 away. The cell stays protected;
        // with that fort at (31,0), 21 away, it loses protection.
        foreach (Vector3Int fortPosition in fortPositions)
        {
            // Ensure TileData exists for the current tile position
            if (tileDataDict.TryGetValue(fortPosition, out TileData fortData))
            {
                // Another kingdom's tile stays protected while a fort of its own kingdom covers it
                fortData.isProtected = fortData.kingdomIndex != kingdomOfFort && fortLocations.Exists(f => tileDataDict.TryGetValue(f, out TileData owner) && owner.kingdomIndex == fortData.kingdomIndex && Vector3Int.Distance(f, fortPosition) <= radius);
                // For cells of this fort's kingdom, the current fort already satisfies the rule.
                // The result depends only on the cell and the fort list, so overlapping forts
                // agree and fort order does not matter. Cells beyond every fort's reach are never
                // reset here.
                if (fortData.kingdomIndex == kingdomOfFort)
                {
                    fortData.isProtected = true;
                }
            }
        }
    }
    public int CountTilesOfKingdom(int kingdomIndex)
    {
        int count = 0;

        // Iterate through the tileDataDict
        foreach (TileData data in tileDataDict.Values)
        {
            if (data.kingdomIndex == kingdomIndex)
            {
                count++;
            }
        }
        return count;
    }
    // Colors tiles by origin, falling back to terrain colors.
    public void ShowOriginMode()
    {
        // Cells with originIndex of 1 and up take originColors; all others fall back to terrain
        // colors, as in originMode. An originIndex at or past originColors.Count throws.
        modeText.text = StringTable.bmi();
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            if (tilemap.HasTile(position))
            {
                if (data.originIndex >= 1)
                {
                    tilemap.SetColor(position, originColors[data.originIndex]);
                }
                else
                {
                    if (data.terrainIndex == 0)
                    {
                        tilemap.SetColor(position, Color.white);
                    }

                    if (data.terrainIndex == 1)
                    {
                        tilemap.SetColor(position, Color.gray);
                    }
                    if (data.terrainIndex == 2)
                    {
                        tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    // Applies the typed name to the newly placed city and resumes the turn.
    public void NameCity()
    {
        // Finishes what PlaceCity began: it writes the label, records a Forts entry, clears the
        // input and re-enables the menu component. It also sets the built and next-turn flags and
        // restarts SelectionRoutine. Without a prior PlaceCity, newCityName is null and the first
        // line throws. SubmitCityName and FinishCityNaming do the same.
        newCityName.text = cityNameInput.text;
        nameCity.SetActive(false);
        // Location is the world-space center from PlaceCity, not the cell coordinates kept in
        // fortLocations.
        forts.Add(new Forts { location = cityPosition, name = newCityName.text });
        cityNameInput.text = null;
        card.nextTurn = true;
        esc.enabled = true;
        card.isBuilt = true;
        brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
    }

    public void SubmitCityName()
    {
        newCityName.text = cityNameInput.text;
        nameCity.SetActive(false);
        forts.Add(new Forts { location = cityPosition, name = newCityName.text });
        cityNameInput.text = null;
        card.nextTurn = true;
        esc.enabled = true;
        card.isBuilt = true;
        brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
    }

    /// <summary>
    /// Clears protection on every recorded cell within 84, then restores it for the given kingdom,
    /// so other kingdoms lose protection there. Update reapplies its rule near forts each frame, so
    /// the cleared state only lasts beyond 20 of every fort. The sweep checks 169 by 169 = 28,561
    /// cells.
    /// </summary>
    public void ProtectWideRadius(Vector3Int center, int kingdomOfFort)
    {
        int radius = 84;
        IEnumerable<Vector3Int> fortPositions = GetFortBounds(center, radius);

        foreach (Vector3Int fortPosition in fortPositions)
        {
            if (tileDataDict.TryGetValue(fortPosition, out TileData fortData))
            {
                fortData.isProtected = false;
                if (fortData.kingdomIndex == kingdomOfFort)
                {
                    fortData.isProtected = true;
                }
            }
        }
    }

    public void FinishCityNaming()
    {
        newCityName.text = cityNameInput.text;
        nameCity.SetActive(false);
        forts.Add(new Forts { location = cityPosition, name = newCityName.text });
        cityNameInput.text = null;
        card.nextTurn = true;
        esc.enabled = true;
        card.isBuilt = true;
        brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
    }

    /// <summary>
    /// Only sets protection and never clears it, skipping cells without a record;
    /// ProtectKingdomInRadius and ProtectOwnedInRadius behave the same way.
    /// </summary>
    public void ProtectTilesInRadius(Vector3Int center, int radius, int kingdomOfFort)
    {
        IEnumerable<Vector3Int> positions = GetFortBounds(center, radius);

        foreach (Vector3Int pos in positions)
        {
            if (tileDataDict.TryGetValue(pos, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomOfFort)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    public int CountKingdomCells(int kingdomIndex)
    {
        int count = 0;

        foreach (TileData data in tileDataDict.Values)
        {
            if (data.kingdomIndex == kingdomIndex)
            {
                count++;
            }
        }
        return count;
    }

    public void RefreshPoliticalView()
    {
        modeText.text = StringTable.bmj();
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            if (tilemap.HasTile(position))
            {
                if (data.kingdomIndex >= 1)
                {
                    tilemap.SetColor(position, kingdomColors[data.kingdomIndex]);
                }
                else
                {
                    if (data.terrainIndex == 0)
                    {
                        tilemap.SetColor(position, Color.white);
                    }

                    if (data.terrainIndex == 1)
                    {
                        tilemap.SetColor(position, Color.gray);
                    }
                    if (data.terrainIndex == 2)
                    {
                        tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    //Mode when a player wants to look at all the protection values
    public void ShowProtectedTiles()
    {
        // Paints protected cells cyan and all others gray until another view runs; fortMode,
        // ShowProtectedTilesView and ShowProtectedTilesMap do the same. Gray is also the terrain 1
        // color, so running ReadTerrainFromTiles afterwards reads each unprotected tile as terrain
        // 1.
        modeText.text = StringTable.bmk();
        // Iterate through all tiles in the tilemap
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            // Ensure TileData exists for the current tile position
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Only modify the color if there's a tile at this position
            if (tilemap.HasTile(position))
            {
                if (data.isProtected)
                {
                    tilemap.SetColor(position, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(position, Color.gray);
                }
            }
        }
    }

    public void RefreshFortProtection()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData fortTile))
            {
                fortTile = new TileData();
                tileDataDict[fortLocation] = fortTile;
            }
            int kingdomOfFort = fortTile.kingdomIndex;
            ProtectFortRadius(fortLocation, kingdomOfFort);
        }
    }

    /// <summary>
    /// Tile records are overwritten or created, and cards and forts are appended to the existing
    /// lists. The kingdom, leader and origin lists and fortLocations are replaced. isProtected is
    /// not set here; Update rebuilds it around forts.
    /// </summary>
    private void LoadMap(GameSaveData saveData)//when player wants to load a file
    {
        weights.gameObject.SetActive(false);
        foreach (var tileSave in saveData.tiles)
        {
            Vector3Int position = tileSave.position;

            // Ensure TileData exists and is updated
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Load tile data
            data.kingdomIndex = tileSave.kingdomIndex;
            data.originIndex = tileSave.originIndex;
            data.tileColor = tileSave.tileColor;
            data.originColor = tileSave.originColor;
            data.leaderIndex = tileSave.leaderIndex;
            data.traitIndex = tileSave.traitIndex;
            data.terrainTraitIndex = tileSave.terrainTraitIndex;
            data.terrainIndex = tileSave.terrainIndex;
            data.CityIndex = tileSave.CityIndex;
            // Update Tilemap visual color
            if (data.terrainIndex == 0)
            {
                tilemap.SetColor(position, Color.white);
            }
            if (data.terrainIndex == 1)
            {
                tilemap.SetColor(position, Color.gray);
            }
            if (data.terrainIndex == 2)
            {
                tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
            }
            if (data.kingdomIndex > 0)
            {
                tilemap.SetColor(position, data.tileColor);
            }

        }

        foreach (var cardSave in saveData.cards)
        {
            card.allCards.Add(new Card { cardName = cardSave.cardName, weight = cardSave.weight });
        }
        foreach (var fortSave in saveData.forts)
        {
            Forts fort = new Forts { location = fortSave.location, name = fortSave.name };
            forts.Add(fort);
            GameObject g = Instantiate(city, fort.location, Quaternion.identity);
            g.transform.SetParent(markers.transform, true);
            g.transform.Find("FortNameCityObject").Find("BackgroundTOP").GetComponent<TextMeshProUGUI>().text = fort.name;
        }
        // Restore kingdom names
        kingdomNames = new List<string>(saveData.kingdoms.Count);
        // Names and colors come from the same saved entries, so the two lists have equal length.
        // The assignment methods check one list and index the other.
        kingdomColors = new List<Color>(saveData.kingdoms.Count);
        for (int i = 0; i < saveData.kingdoms.Count; i++)
        {
            kingdomNames.Add(saveData.kingdoms[i].kingdomName);
            kingdomColors.Add(saveData.kingdoms[i].kingdomColor);
        }

        // Repeat for leaders
        this.leaderNames = new List<string>(saveData.leaders.Count);
        this.leaderTraits = new List<string>(saveData.leaders.Count);
        // Filled from the leader entries, one per leader, alongside names and traits.
        this.terrainTraits = new List<string>(saveData.leaders.Count);
        for (int i = 0; i < saveData.leaders.Count; i++)
        {
            this.leaderNames.Add(saveData.leaders[i].leaderName);
            this.leaderTraits.Add(saveData.leaders[i].trait);
            this.terrainTraits.Add(saveData.leaders[i].terrain);
        }

        originNames = new List<string>(saveData.origins.Count);
        originColors = new List<Color>(saveData.origins.Count);
        for (int i = 0; i < saveData.origins.Count; i++)
        {
            originNames.Add(saveData.origins[i].originName);
            originColors.Add(saveData.origins[i].originColor);
        }
        
        card.cardName = saveData.cardName;        
        card.isCreated = saveData.isCreated;
        brush.colorPower = saveData.colorPower;
        brush.maxPower = saveData.maxPower;
        brush.normalPower = saveData.normalPower;
        brush.selectedNation = saveData.selectedNation;
        brush.selectedOrigin = saveData.selectedOrigin;
        brush.pickedLeader = saveData.pickedLeader;
        brush.splitNation = saveData.splitNation;
        card.hasUnited = saveData.hasUnited;
        card.isBuilt = saveData.isBuilt;
        fortLocations = saveData.fortLocations;
        // A missing card name is filled in before ApplyCardOutcomesBasic runs, using the same
        // StringTable entry as one of the weight-1 default cards.
        if (card.cardName == null)
        {
            card.cardName = StringTable.y();
        }
        card.ApplyCardOutcomesBasic();
        // Assigned after ApplyCardOutcomesBasic, so the saved values are what remain whatever that
        // call sets.
        card.nextTurn = saveData.nextTurn;
        card.turnCount = saveData.turns;
        // Reached only when both the save and the existing deck have no cards. It adds nine
        // defaults weighted 4, 4, 4, 2, 2, 1, 1, 1, 1, 20 in total.
        if (card.allCards.Count == 0)
        {
            card.allCards.Add(new Card { cardName = StringTable.s(), weight = 4 });
            card.allCards.Add(new Card { cardName = StringTable.t(), weight = 4 });
            card.allCards.Add(new Card { cardName = StringTable.u(), weight = 4 });
            card.allCards.Add(new Card { cardName = StringTable.v(), weight = 2 });
            card.allCards.Add(new Card { cardName = StringTable.w(), weight = 2 });
            card.allCards.Add(new Card { cardName = StringTable.x(), weight = 1 });
            card.allCards.Add(new Card { cardName = StringTable.y(), weight = 1 });
            card.allCards.Add(new Card { cardName = StringTable.z(), weight = 1 });
            card.allCards.Add(new Card { cardName = StringTable.ba(), weight = 1 });
        }
    }

    /// <summary>
    /// An index outside 0 to kingdomNames.Count - 1 logs a warning and changes nothing; with five
    /// names, 4 is accepted and 5 refused. originIndex and leaderIndex are stored unchecked, and
    /// terrain and protection are left alone. SetTileKingdomAt and AssignTileKingdom behave the
    /// same way.
    /// </summary>
    public void SetTileKingdom(Vector3Int position, int kingdomIndex, int originIndex, int leaderIndex)
    {
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning(StringTable.bml());
            return;
        }
        if (!tileDataDict.TryGetValue(position, out TileData data))
        {
            data = new TileData();
            tileDataDict[position] = data;
        }

        data.originIndex = originIndex;
        data.kingdomIndex = kingdomIndex;
        data.tileColor = kingdomColors[kingdomIndex];
        data.leaderIndex = leaderIndex;

        tilemap.SetColor(position, data.tileColor);
    }

    /// <summary>
    /// Same per-fort pass as Update, UpdateFortProtection, RefreshFortProtection and
    /// RefreshFortGuard.
    /// </summary>
    public void RefreshFortShield()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData fortTile))
            {
                fortTile = new TileData();
                tileDataDict[fortLocation] = fortTile;
            }
            int kingdomOfFort = fortTile.kingdomIndex;
            ProtectFortRadius(fortLocation, kingdomOfFort);
        }
    }

    public void SetTileKingdomAt(Vector3Int position, int kingdomIndex, int originIndex, int leaderIndex)
    {
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning(StringTable.bmm());
            return;
        }
        // Retrieve or create TileData for the specified position
        if (!tileDataDict.TryGetValue(position, out TileData data))
        {
            data = new TileData();
            tileDataDict[position] = data;
        }

        // Update the cell data directly
        data.originIndex = originIndex;
        data.kingdomIndex = kingdomIndex;
        data.tileColor = kingdomColors[kingdomIndex];
        data.leaderIndex = leaderIndex;


        // Update the color on the Tilemap
        tilemap.SetColor(position, data.tileColor);
    }

    //Mode when a player wants to check all terrain tiles
    public void ReadTerrainFromTiles()
    {
        // Any pending save is loaded first, and the slot is cleared so it is applied only once.
        // White gives terrain 0, gray 1 and black 2, and black tiles are then repainted with the
        // mountain color. Other colors keep the old index, so unless the mountain color is one of
        // those three, later runs keep 2 on those tiles.
        modeText.text = "TERRIAN";
        if (SaveDataHolder.loadedGameData != null)
        {
            LoadMap(SaveDataHolder.loadedGameData);
            SaveDataHolder.loadedGameData = null;
        }
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (tilemap.HasTile(position))
            {
                Color tileColor = tilemap.GetColor(position);
                if (!tileDataDict.TryGetValue(position, out TileData data))
                {
                    data = new TileData();
                    tileDataDict[position] = data;
                }
                if (tileColor == Color.white)
                {
                    data.terrainIndex = 0;
                }
                else if (tileColor == Color.gray)
                {
                    data.terrainIndex = 1;
                }
                else if (tileColor == Color.black)
                {
                    data.terrainIndex = 2;
                    tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                }
            }
        }
    }

    //Mode when a player wants to look at all the protection values
    public void ShowProtectedTilesView()
    {
        modeText.text = "ALL PROTECTION";
        // Iterate through all tiles in the tilemap
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            // Ensure TileData exists for the current tile position
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Only modify the color if there's a tile at this position
            if (tilemap.HasTile(position))
            {
                if (data.isProtected)
                {
                    tilemap.SetColor(position, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(position, Color.gray);
                }
            }
        }
    }

    /// <summary>
    /// Runs once before the first Update: it applies any pending save, then reads terrain from the
    /// current tile colors. Only the label is set here; no view is drawn.
    /// </summary>
    public void Start()
    {
        modeText.text = "POLITICAL";
        if (SaveDataHolder.loadedGameData != null)
        {
            LoadMap(SaveDataHolder.loadedGameData);
            SaveDataHolder.loadedGameData = null;
        }
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (tilemap.HasTile(position))
            {
                Color tileColor = tilemap.GetColor(position);
                if (!tileDataDict.TryGetValue(position, out TileData data))
                {
                    data = new TileData();
                    tileDataDict[position] = data;
                }
                if (tileColor == Color.white)
                {
                    data.terrainIndex = 0;
                }

                else if (tileColor == Color.gray)
                {
                    data.terrainIndex = 1;
                }
                else if (tileColor == Color.black)
                {
                    data.terrainIndex = 2;
                    tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                }
            }
        }
    }

    public void RefreshPoliticalColors()
    {
        modeText.text = StringTable.bmp();
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            if (tilemap.HasTile(position))
            {
                if (data.kingdomIndex >= 1)
                {
                    tilemap.SetColor(position, kingdomColors[data.kingdomIndex]);
                }
                else
                {
                    if (data.terrainIndex == 0)
                    {
                        tilemap.SetColor(position, Color.white);
                    }

                    if (data.terrainIndex == 1)
                    {
                        tilemap.SetColor(position, Color.gray);
                    }
                    if (data.terrainIndex == 2)
                    {
                        tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    public int CountKingdomArea(int kingdomIndex)
    {
        int count = 0;

        foreach (TileData data in tileDataDict.Values)
        {
            if (data.kingdomIndex == kingdomIndex)
            {
                count++;
            }
        }
        return count;
    }

    public void RefreshFortGuard()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData fortTile))
            {
                fortTile = new TileData();
                tileDataDict[fortLocation] = fortTile;
            }
            int kingdomOfFort = fortTile.kingdomIndex;
            ProtectFortRadius(fortLocation, kingdomOfFort);
        }
    }

    // Updates a cell based on its position with new kingdom and color values

    public void AssignTileKingdom(Vector3Int position, int kingdomIndex, int originIndex, int leaderIndex)
    {
        // UniteKingdoms calls this for each cell it moves.
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning("Kingdom index is out of range!");
            return;
        }
        // Retrieve or create TileData for the specified position
        if (!tileDataDict.TryGetValue(position, out TileData data))
        {
            data = new TileData();
            tileDataDict[position] = data;
        }

        // Update the cell data directly
        data.originIndex = originIndex;
        data.kingdomIndex = kingdomIndex;
        data.tileColor = kingdomColors[kingdomIndex];
        data.leaderIndex = leaderIndex;


        // Update the color on the Tilemap
        tilemap.SetColor(position, data.tileColor);
    }

    public void ShowProtectedTilesMap()
    {
        modeText.text = StringTable.bmr();
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            if (tilemap.HasTile(position))
            {
                if (data.isProtected)
                {
                    tilemap.SetColor(position, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(position, Color.gray);
                }
            }
        }
    }

    // Mode when player selects ORIGIN option to visualise what has changed in terms of origin.
    public void originMode()
    {
        modeText.text = "ORIGIN";
        // Iterate through all tiles in the tilemap
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            // Ensure TileData exists for the current tile position
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Only modify the color if there's a tile at this position
            if (tilemap.HasTile(position))
            {
                // Modify color based on originColors index at the tile position
                if (data.originIndex >= 1)
                {
                    tilemap.SetColor(position, originColors[data.originIndex]);
                }
                else
                {
                    if (data.terrainIndex == 0)
                    {
                        tilemap.SetColor(position, Color.white);
                    }

                    if (data.terrainIndex == 1)
                    {
                        tilemap.SetColor(position, Color.gray);
                    }
                    if (data.terrainIndex == 2)
                    {
                        tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }
    public void ProtectKingdomInRadius(Vector3Int center, int radius, int kingdomOfFort)
    {
        IEnumerable<Vector3Int> positions = GetFortBounds(center, radius);

        foreach (Vector3Int pos in positions)
        {
            if (tileDataDict.TryGetValue(pos, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomOfFort)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }
    //PROTECTION MODE
    public void fortMode()
    {
        modeText.text = "FORT";
        // Iterate through all tiles in the tilemap
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            // Ensure TileData exists for the current tile position
            if (!tileDataDict.TryGetValue(position, out TileData data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Only modify the color if there's a tile at this position
            if (tilemap.HasTile(position))
            {
                if (data.isProtected)
                {
                    tilemap.SetColor(position, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(position, Color.gray);
                }
            }
        }
    }
    //Resets protection within a radius of 19 and protects the tiles of the fort's kingdom
    public void ProtectNearbyRadius(Vector3Int center, int kingdomOfFort)
    {
        // Same clear-then-restore sweep as ProtectWideRadius with radius 19. Because 19 is below
        // Update's 20, Update recomputes the cleared cells on the next frame when the center is a
        // fort.
        int radius = 19;
        IEnumerable<Vector3Int> fortPositions = GetFortBounds(center, radius); // Maintain fort protection tiles

        foreach (Vector3Int fortPosition in fortPositions)
        {
            // Ensure TileData exists for the current tile position
            if (tileDataDict.TryGetValue(fortPosition, out TileData fortData))
            {
                fortData.isProtected = false;
                if (fortData.kingdomIndex == kingdomOfFort)
                {
                    fortData.isProtected = true;
                }
            }
        }
    }

    //Protects tiles of the fort's kingdom within the given radius
    public void ProtectOwnedInRadius(Vector3Int center, int radius, int kingdomOfFort)
    {
        // PlaceCity calls this with radius 20, the same radius Update uses, so these marks match
        // Update's rule for the fort's own kingdom.
        IEnumerable<Vector3Int> fortPositions = GetFortBounds(center, radius); // Maintain fort protection tiles

        foreach (Vector3Int fortPosition in fortPositions)
        {
            // Ensure TileData exists for the current tile position
            if (tileDataDict.TryGetValue(fortPosition, out TileData fortData))
            {
                if (fortData.kingdomIndex == kingdomOfFort)
                {
                    fortData.isProtected = true;
                }
            }
        }
    }
}
