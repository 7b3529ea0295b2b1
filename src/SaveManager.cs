/*
 * Copies the game state held by NationManager, NationPainter and MapController into GameSaveData,
 * a tree of serializable records. The tree is written as indented JSON under persistentDataPath,
 * named after the text in saveName. The panel lists the save files found there as text entries
 * under savePanel. Awake has to run first: it sets folderPath, which ListSaveNames reads, and
 * fills the list. The four save methods build the same record, write the file, clear the name
 * field and rebuild the list, differing only in the message they log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// One record per entry of MapController.tileDataDict; the dictionary key becomes position.
/// </summary>
[Serializable]
public class TileSaveData
{    
    public Vector3Int position;
    public int kingdomIndex;
    public int originIndex;
    public Color tileColor;
    public Color originColor;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex;
    public bool CityIndex;
}
/// <summary>
/// Pairs kingdomNames[i] with kingdomColors[i], in list order.
/// </summary>
[Serializable]
public class KingdomSaveData
{
    public string kingdomName;
    public Color kingdomColor;
}
/// <summary>
/// Pairs originNames[i] with originColors[i], in list order.
/// </summary>
[Serializable]
public class OriginSaveData
{
    public string originName;
    public Color originColor;
}
/// <summary>
/// Pairs leaderNames[i] with leaderTraits[i] and terrainTraits[i].
/// </summary>
[Serializable]
public class LeaderSaveData
{
    public string leaderName;
    public string trait;    
    public string terrain;
}
/// <summary>
/// One record per NationManager.allCards entry, keeping its name and weight.
/// </summary>
[Serializable]
public class CardSaveData
{
    public string cardName;
    public float weight;   
}
/// <summary>
/// One record per MapController.forts entry, keeping its location and name.
/// </summary>
[Serializable]
public class FortSaveData
{
    public Vector3 location;
    public string name;
}
/// <summary>
/// JsonUtility writes the public fields of [Serializable] classes, lists of them included, but not
/// dictionaries. That is why tiles are held here as a flat list of records.
/// </summary>
[Serializable]
public class GameSaveData
{
    /// <summary>
    /// Lists start empty so the save methods can Add to them straight away.
    /// </summary>
    public List<TileSaveData> tiles = new List<TileSaveData>();
    public List<KingdomSaveData> kingdoms = new List<KingdomSaveData>();
    public List<OriginSaveData> origins = new List<OriginSaveData>();
    public List<LeaderSaveData> leaders = new List<LeaderSaveData>();
    public List<CardSaveData> cards = new List<CardSaveData>();
    public List<Vector3Int> fortLocations = new List<Vector3Int>();
    public List<FortSaveData> forts = new List<FortSaveData>();
    public bool nextTurn;
    public bool hasUnited;
    public int splitNation;
    public bool isCreated;
    public string cardName;
    public int selectedNation;
    public int selectedOrigin;
    public int pickedLeader;
    public float colorPower;
    public float maxPower;
    public float normalPower;
    public int turns;
    /// <summary>
    /// The name of the scene that was active when the game was saved.
    /// </summary>
    public string map;
    public bool isBuilt;
}
public class SaveManager : MonoBehaviour
{
    public MapController tilemapManager; // Đối tượng quản lý thông tin tile
    /// <summary>
    /// Rebuilt on every save as persistentDataPath + fileName + fileExtension.
    /// </summary>
    string saveFilePath; // Đường dẫn file lưu game
    /// <summary>
    /// Holds "/" plus the typed name, ready to be appended to the data path.
    /// </summary>
    string fileName;
    public TMP_InputField saveName; // Ô nhập tên game để save
    public Transform savePanel;// Panel chứa text file save
    public GameObject saveText;//prefab lưu text save
    /// <summary>
    /// Stays null until Awake; ListSaveNames then finds no directory and returns an empty list.
    /// </summary>
    string folderPath; // Thư mục chứa file lưu
    public NationManager card;
    public NationPainter brush;
    /// <summary>
    /// Used both to name written files and to filter the listing, so only files with this extension
    /// appear in the list.
    /// </summary>
    string fileExtension = ".json";

    /// <summary>
    /// Empties the panel, then adds one copy of saveText per save name, in the order
    /// Directory.GetFiles returns, which is not guaranteed to be sorted.
    /// </summary>
    public void RebuildSaveList()
    {
        ClearSavePanel();

        // Lấy danh sách các file lưu
        List<string> saveFiles = ListSaveNames();

        // Hiển thị các nút cho từng file lưu
        foreach (string fileName in saveFiles)
        {
            GameObject saveButton = Instantiate(saveText, savePanel);
            // The first Text in the copy is its label, which is set to the file name without the
            // extension.
            saveButton.GetComponentInChildren<UnityEngine.UI.Text>().text = fileName;
        }
    }
    /// <summary>
    /// Example: typing "alpha" gives fileName "/alpha" and the path persistentDataPath +
    /// "/alpha.json". Saving again under the same name replaces the file, because WriteAllText
    /// overwrites it.
    /// </summary>
    public void SaveGameToFile()
    {
        fileName = "/" + saveName.text;

        var gameSave = new GameSaveData();
        // Stores the active scene's name alongside the state.
        gameSave.map = SceneManager.GetActiveScene().name;
        gameSave.turns = card.turnCount;
        gameSave.cardName = card.cardName;
        gameSave.isCreated = card.isCreated;
        gameSave.colorPower = brush.colorPower;
        gameSave.maxPower = brush.maxPower;
        gameSave.normalPower = brush.normalPower;
        gameSave.selectedNation = brush.selectedNation;
        gameSave.selectedOrigin = brush.selectedOrigin;
        gameSave.pickedLeader = brush.pickedLeader;
        gameSave.splitNation = brush.splitNation;
        gameSave.hasUnited = card.hasUnited;
        gameSave.isBuilt = card.isBuilt;
        gameSave.nextTurn = card.nextTurn;
        // Assigns the same list object rather than a copy; ToJson reads it as it stands when the
        // file is written.
        gameSave.fortLocations = tilemapManager.fortLocations;
        //save danh sách card
        for (int i = 0; i < card.allCards.Count; i++)
        {
            var gameCards = new CardSaveData
            {
                cardName = card.allCards[i].cardName,
                weight = card.allCards[i].weight,

            };
            // Cards are written in allCards order.
            gameSave.cards.Add(gameCards);
        }
        // Lặp qua forts để lưu dữ liệu vào gameSave.forts
        for (int i = 0; i < tilemapManager.forts.Count; i++)
        {
            var fortSaveData = new FortSaveData
            {
                location = tilemapManager.forts[i].location,
                name = tilemapManager.forts[i].name,
            };
            gameSave.forts.Add(fortSaveData);
        }       
        // Lặp qua tileDataDict để lưu dữ liệu vào gameSave.tiles
        foreach (var tileEntry in tilemapManager.tileDataDict)
        {
            var tileData = new TileSaveData
            {
                position = tileEntry.Key,
                kingdomIndex = tileEntry.Value.kingdomIndex,
                originIndex = tileEntry.Value.originIndex,
                tileColor = tileEntry.Value.tileColor,
                originColor = tileEntry.Value.originColor,
                leaderIndex = tileEntry.Value.leaderIndex,
                traitIndex = tileEntry.Value.traitIndex,
                terrainTraitIndex = tileEntry.Value.terrainTraitIndex,
                terrainIndex = tileEntry.Value.terrainIndex,
                CityIndex = tileEntry.Value.CityIndex,
            };
            gameSave.tiles.Add(tileData);
        }
        // Lặp qua kingdomNames để lưu dữ liệu vào gameSave.kingdoms
        for (int i = 0; i < tilemapManager.kingdomNames.Count; i++)
        {
            var kingdomData = new KingdomSaveData
            {
                kingdomName = tilemapManager.kingdomNames[i],
                kingdomColor = tilemapManager.kingdomColors[i],
            };
            gameSave.kingdoms.Add(kingdomData);
        }
        // Lặp qua leaderNames để lưu dữ liệu vào gameSave.leaders
        for (int i = 0; i < tilemapManager.leaderNames.Count; i++)
        {
            // leaderTraits and terrainTraits must each be at least as long as leaderNames.
            var leaderData = new LeaderSaveData
            {
                leaderName = tilemapManager.leaderNames[i],
                trait = tilemapManager.leaderTraits[i],
                terrain = tilemapManager.terrainTraits[i],
            };
            gameSave.leaders.Add(leaderData);
        }
        // Lặp qua originNames để lưu dữ liệu vào gameSave.origins
        for (int i = 0; i < tilemapManager.originNames.Count; i++)
        {
            var originData = new OriginSaveData
            {
                originName = tilemapManager.originNames[i],
                originColor = tilemapManager.originColors[i],
            };
            gameSave.origins.Add(originData);
        }
        // Built from persistentDataPath itself, while the listing reads folderPath copied in
        // Awake; the two agree as long as the data path does not change after Awake.
        saveFilePath = Application.persistentDataPath + fileName + fileExtension;
        // Serialize dữ liệu thành JSON
        string jsonData = JsonUtility.ToJson(gameSave, true);

        // Lưu dữ liệu vào file
        File.WriteAllText(saveFilePath, jsonData);
        // Empties the name field once the file is written.
        saveName.text = null;
        // Run after the write so that the new file shows up in the list.
        RefreshSaveList();
        Debug.Log("Saved! You can load game by bottom left game button");
    }
    // Lấy danh sách tên các file lưu game
    public List<string> ListSaveNames()
    {
        // Returns file names without extension, so "alpha.json" becomes "alpha". When the
        // directory does not exist, or folderPath is still null, the list comes back empty, since
        // Directory.Exists returns false for both.
        List<string> saveFiles = new List<string>();

        if (Directory.Exists(folderPath))
        {
            string[] files = Directory.GetFiles(folderPath, "*" + fileExtension);
            foreach (string file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }

        return saveFiles;
    }
    /// <summary>
    /// Builds the same record as SaveGameToFile and writes one file at the same path; only the
    /// logged message differs.
    /// </summary>
    public void SaveGameWithBackup()
    {
        fileName = "/" + saveName.text;

        var gameSave = new GameSaveData();
        gameSave.map = SceneManager.GetActiveScene().name;
        gameSave.turns = card.turnCount;
        gameSave.cardName = card.cardName;
        gameSave.isCreated = card.isCreated;
        gameSave.colorPower = brush.colorPower;
        gameSave.maxPower = brush.maxPower;
        gameSave.normalPower = brush.normalPower;
        gameSave.selectedNation = brush.selectedNation;
        gameSave.selectedOrigin = brush.selectedOrigin;
        gameSave.pickedLeader = brush.pickedLeader;
        gameSave.splitNation = brush.splitNation;
        gameSave.hasUnited = card.hasUnited;
        gameSave.isBuilt = card.isBuilt;
        gameSave.nextTurn = card.nextTurn;
        // The same list object is shared here too, as in the other save methods.
        gameSave.fortLocations = tilemapManager.fortLocations;
        //save danh sách card
        for (int i = 0; i < card.allCards.Count; i++)
        {
            var gameCards = new CardSaveData
            {
                cardName = card.allCards[i].cardName,
                weight = card.allCards[i].weight,
                
            };
            gameSave.cards.Add(gameCards);
        }
        // Lặp qua forts để lưu dữ liệu vào gameSave.forts
        for (int i = 0; i < tilemapManager.forts.Count; i++)
        {
            var fortSaveData = new FortSaveData
            {
                location = tilemapManager.forts[i].location,
                name = tilemapManager.forts[i].name,
            };
            gameSave.forts.Add(fortSaveData);
        }       
        // Lặp qua tileDataDict để lưu dữ liệu vào gameSave.tiles
        foreach (var tileEntry in tilemapManager.tileDataDict)
        {
            var tileData = new TileSaveData
            {
                position = tileEntry.Key,
                kingdomIndex = tileEntry.Value.kingdomIndex,
                originIndex = tileEntry.Value.originIndex,
                tileColor = tileEntry.Value.tileColor,
                originColor = tileEntry.Value.originColor,
                leaderIndex = tileEntry.Value.leaderIndex,
                traitIndex = tileEntry.Value.traitIndex,
                terrainTraitIndex = tileEntry.Value.terrainTraitIndex,
                terrainIndex = tileEntry.Value.terrainIndex,
                CityIndex = tileEntry.Value.CityIndex,
            };
            gameSave.tiles.Add(tileData);
        }
        // Lặp qua kingdomNames để lưu dữ liệu vào gameSave.kingdoms
        for (int i = 0; i < tilemapManager.kingdomNames.Count; i++)
        {
            var kingdomData = new KingdomSaveData
            {
                kingdomName = tilemapManager.kingdomNames[i],
                kingdomColor = tilemapManager.kingdomColors[i],
            };
            gameSave.kingdoms.Add(kingdomData);
        }
        // Lặp qua leaderNames để lưu dữ liệu vào gameSave.leaders
        for (int i = 0; i < tilemapManager.leaderNames.Count; i++)
        {
            var leaderData = new LeaderSaveData
            {
                leaderName = tilemapManager.leaderNames[i],
                trait = tilemapManager.leaderTraits[i],
                terrain = tilemapManager.terrainTraits[i],
            };
            gameSave.leaders.Add(leaderData);
        }
        // Lặp qua originNames để lưu dữ liệu vào gameSave.origins
        for (int i = 0; i < tilemapManager.originNames.Count; i++)
        {
            var originData = new OriginSaveData
            {
                originName = tilemapManager.originNames[i],
                originColor = tilemapManager.originColors[i],
            };
            gameSave.origins.Add(originData);
        }
        // The path is built the same way as in SaveGameToFile.
        saveFilePath = Application.persistentDataPath + fileName + fileExtension;
        // Serialize dữ liệu thành JSON

        string jsonData = JsonUtility.ToJson(gameSave, true);

        // Lưu dữ liệu vào file

        File.WriteAllText(saveFilePath, jsonData);
        saveName.text = null;
        // Refreshed after the write so the saved file is listed.
        RefreshSaveList();
        Debug.Log("Your game saved!");
    }
    /// <summary>
    /// Does the same work as RebuildSaveList; this is the one the save methods and Awake call.
    /// </summary>
    public void RefreshSaveList()
    {
        ClearSavePanel();

        // Lấy danh sách các file lưu
        List<string> saveFiles = ListSaveNames();

        // Hiển thị các nút cho từng file lưu
        foreach (string fileName in saveFiles)
        {
            GameObject saveButton = Instantiate(saveText, savePanel);
            saveButton.GetComponentInChildren<UnityEngine.UI.Text>().text = fileName;
        }
    }
    /// <summary>
    /// Unity defers Destroy to the end of the frame, so the children stay attached and looping over
    /// savePanel is not disturbed. New entries added in the same call sit beside the old ones until
    /// that frame ends.
    /// </summary>
    private void ClearSavePanel()
    {
        // Dọn dẹp Panel chứa text file save
        foreach (Transform child in savePanel)
        {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Same record, same path and same follow-up as SaveGameToFile, with its own log message.
    /// </summary>
    public void SaveGameAsCopy()
    {
        fileName = "/" + saveName.text;

        var gameSave = new GameSaveData();
        gameSave.map = SceneManager.GetActiveScene().name;
        gameSave.turns = card.turnCount;
        gameSave.cardName = card.cardName;
        gameSave.isCreated = card.isCreated;
        gameSave.colorPower = brush.colorPower;
        gameSave.maxPower = brush.maxPower;
        gameSave.normalPower = brush.normalPower;
        gameSave.selectedNation = brush.selectedNation;
        gameSave.selectedOrigin = brush.selectedOrigin;
        gameSave.pickedLeader = brush.pickedLeader;
        gameSave.splitNation = brush.splitNation;
        gameSave.hasUnited = card.hasUnited;
        gameSave.isBuilt = card.isBuilt;
        gameSave.nextTurn = card.nextTurn;
        gameSave.fortLocations = tilemapManager.fortLocations;
        //save danh sách card
        for (int i = 0; i < card.allCards.Count; i++)
        {
            var gameCards = new CardSaveData
            {
                cardName = card.allCards[i].cardName,
                weight = card.allCards[i].weight,

            };
            gameSave.cards.Add(gameCards);
        }
        // Lặp qua forts để lưu dữ liệu vào gameSave.forts
        for (int i = 0; i < tilemapManager.forts.Count; i++)
        {
            var fortSaveData = new FortSaveData
            {
                location = tilemapManager.forts[i].location,
                name = tilemapManager.forts[i].name,
            };
            gameSave.forts.Add(fortSaveData);
        }
        // Lặp qua tileDataDict để lưu dữ liệu vào gameSave.tiles
        foreach (var tileEntry in tilemapManager.tileDataDict)
        {
            var tileData = new TileSaveData
            {
                position = tileEntry.Key,
                kingdomIndex = tileEntry.Value.kingdomIndex,
                originIndex = tileEntry.Value.originIndex,
                tileColor = tileEntry.Value.tileColor,
                originColor = tileEntry.Value.originColor,
                leaderIndex = tileEntry.Value.leaderIndex,
                traitIndex = tileEntry.Value.traitIndex,
                terrainTraitIndex = tileEntry.Value.terrainTraitIndex,
                terrainIndex = tileEntry.Value.terrainIndex,
                CityIndex = tileEntry.Value.CityIndex,
            };
            gameSave.tiles.Add(tileData);
        }
        // Lặp qua kingdomNames để lưu dữ liệu vào gameSave.kingdoms
        for (int i = 0; i < tilemapManager.kingdomNames.Count; i++)
        {
            var kingdomData = new KingdomSaveData
            {
                kingdomName = tilemapManager.kingdomNames[i],
                kingdomColor = tilemapManager.kingdomColors[i],
            };
            gameSave.kingdoms.Add(kingdomData);
        }
        // Lặp qua leaderNames để lưu dữ liệu vào gameSave.leaders
        for (int i = 0; i < tilemapManager.leaderNames.Count; i++)
        {
            var leaderData = new LeaderSaveData
            {
                leaderName = tilemapManager.leaderNames[i],
                trait = tilemapManager.leaderTraits[i],
                terrain = tilemapManager.terrainTraits[i],
            };
            gameSave.leaders.Add(leaderData);
        }
        // Lặp qua originNames để lưu dữ liệu vào gameSave.origins
        for (int i = 0; i < tilemapManager.originNames.Count; i++)
        {
            var originData = new OriginSaveData
            {
                originName = tilemapManager.originNames[i],
                originColor = tilemapManager.originColors[i],
            };
            gameSave.origins.Add(originData);
        }
        // Example: the name "beta" is written to persistentDataPath + "/beta.json".
        saveFilePath = Application.persistentDataPath + fileName + fileExtension;
        // Serialize dữ liệu thành JSON

        string jsonData = JsonUtility.ToJson(gameSave, true);

        // Lưu dữ liệu vào file

        File.WriteAllText(saveFilePath, jsonData);
        saveName.text = null;
        RefreshSaveList();
        Debug.Log("Your game saved successful, you can load game by bottom left game button");
    }
    
    /// <summary>
    /// folderPath has to be set before RefreshSaveList, because ListSaveNames reads it to find the
    /// files.
    /// </summary>
    private void Awake()
    {
        folderPath = Application.persistentDataPath;
        RefreshSaveList();

    }
    /// <summary>
    /// Same record, same path and same follow-up as SaveGameToFile, with its own log message.
    /// </summary>
    public void SaveGameAsNew()
    {
        fileName = "/" + saveName.text;

        var gameSave = new GameSaveData();
        gameSave.map = SceneManager.GetActiveScene().name;
        gameSave.turns = card.turnCount;
        gameSave.cardName = card.cardName;
        gameSave.isCreated = card.isCreated;
        gameSave.colorPower = brush.colorPower;
        gameSave.maxPower = brush.maxPower;
        gameSave.normalPower = brush.normalPower;
        gameSave.selectedNation = brush.selectedNation;
        gameSave.selectedOrigin = brush.selectedOrigin;
        gameSave.pickedLeader = brush.pickedLeader;
        gameSave.splitNation = brush.splitNation;
        gameSave.hasUnited = card.hasUnited;
        gameSave.isBuilt = card.isBuilt;
        gameSave.nextTurn = card.nextTurn;

        // As in the other save methods, the fort location list is shared with MapController, not
        // copied.
        gameSave.fortLocations = tilemapManager.fortLocations;
        //save danh sách card
        for (int i = 0; i < card.allCards.Count; i++)
        {
            var gameCards = new CardSaveData
            {
                cardName = card.allCards[i].cardName,
                weight = card.allCards[i].weight,

            };
            gameSave.cards.Add(gameCards);
        }
        // Lặp qua forts để lưu dữ liệu vào gameSave.forts
        for (int i = 0; i < tilemapManager.forts.Count; i++)
        {
            var fortSaveData = new FortSaveData
            {
                location = tilemapManager.forts[i].location,
                name = tilemapManager.forts[i].name,
            };
            gameSave.forts.Add(fortSaveData);
        }
        // Lặp qua tileDataDict để lưu dữ liệu vào gameSave.tiles
        foreach (var tileEntry in tilemapManager.tileDataDict)
        {
            var tileData = new TileSaveData
            {
                position = tileEntry.Key,
                kingdomIndex = tileEntry.Value.kingdomIndex,
                originIndex = tileEntry.Value.originIndex,
                tileColor = tileEntry.Value.tileColor,
                originColor = tileEntry.Value.originColor,
                leaderIndex = tileEntry.Value.leaderIndex,
                traitIndex = tileEntry.Value.traitIndex,
                terrainTraitIndex = tileEntry.Value.terrainTraitIndex,
                terrainIndex = tileEntry.Value.terrainIndex,
                CityIndex = tileEntry.Value.CityIndex,
            };
            gameSave.tiles.Add(tileData);
        }
        // Lặp qua kingdomNames để lưu dữ liệu vào gameSave.kingdoms
        for (int i = 0; i < tilemapManager.kingdomNames.Count; i++)
        {
            var kingdomData = new KingdomSaveData
            {
                kingdomName = tilemapManager.kingdomNames[i],
                kingdomColor = tilemapManager.kingdomColors[i],
            };
            gameSave.kingdoms.Add(kingdomData);
        }
        // Lặp qua leaderNames để lưu dữ liệu vào gameSave.leaders
        for (int i = 0; i < tilemapManager.leaderNames.Count; i++)
        {
            var leaderData = new LeaderSaveData
            {
                leaderName = tilemapManager.leaderNames[i],
                trait = tilemapManager.leaderTraits[i],
                terrain = tilemapManager.terrainTraits[i],
            };
            gameSave.leaders.Add(leaderData);
        }
        // Lặp qua originNames để lưu dữ liệu vào gameSave.origins
        for (int i = 0; i < tilemapManager.originNames.Count; i++)
        {
            var originData = new OriginSaveData
            {
                originName = tilemapManager.originNames[i],
                originColor = tilemapManager.originColors[i],
            };
            gameSave.origins.Add(originData);
        }
        // Name and path are built exactly as in the other save methods, so saving under an
        // existing name replaces that file.
        saveFilePath = Application.persistentDataPath + fileName + fileExtension;
        // Serialize dữ liệu thành JSON
        string jsonData = JsonUtility.ToJson(gameSave, true);

        // Lưu dữ liệu vào file
        File.WriteAllText(saveFilePath, jsonData);
        saveName.text = null;
        // The list is refreshed so the new file appears among the entries.
        RefreshSaveList();
        Debug.Log("Saved !, You can load game by bottom left game button");
    }


}
