/*
 * Lists save files from the app's persistent data folder and turns each one into a button that
 * loads it. Awake sets savePath and builds the list. RefreshLoadList, PopulateLoadList and
 * BuildLoadList each clear loadPanel and create one loadButton copy per name from ListSaveNames.
 * Clicking a button reads that file as JSON into GameSaveData, stores it in
 * SaveDataHolder.loadedGameData and loads the scene named by its map field. Names are kept without
 * their extension, and fileExtension is added back when reading.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using App.Text;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SaveLoadMenu : MonoBehaviour
{
    public Transform loadPanel; 
    public GameObject loadButton;
    /// <summary>
    /// Unset until Awake assigns Application.persistentDataPath; every list and read method builds
    /// its paths from it.
    /// </summary>
    private string savePath;
    /// <summary>
    /// Joined to the search pattern when listing and appended to bare names when reading, so a
    /// listed name reads back as the same file.
    /// </summary>
    string fileExtension = StringTable.bku();


    private void Awake()
    {
        savePath = Application.persistentDataPath; 
        RefreshLoadList();
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the old buttons are still children while
    /// the new ones are created in the same call.
    /// </summary>
    private void ClearLoadButtons()
    {
        foreach (Transform child in loadPanel)
        {
            Destroy(child.gameObject);
        }
    }

    public void PopulateLoadList()
    {

        ClearLoadButtons();


        foreach (var saveFileName in ListSaveNames())
        {
            // Copied into a per-iteration local so each click handler captures its own name.
            var caughtFileName = saveFileName;

            var button = Instantiate(loadButton, loadPanel);
            // Takes the first Text found on the button copy or its children.
            button.GetComponentInChildren<Text>().text = caughtFileName;

            button.GetComponent<Button>().onClick.AddListener(

                delegate
                {
                    LoadMap(caughtFileName);
                });
        }
    }

    public List<string> ListSaveNames()
    {
        List<string> saveFiles = new List<string>();
        if (Directory.Exists(savePath))
        {
            // Only the top folder is searched. Full paths come back and are cut down to names
            // without extension.
            string[] files = Directory.GetFiles(savePath, StringTable.bkn() + fileExtension);
            foreach (string file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveFiles;
    }

    /// <summary>
    /// When the file is missing, ReadSaveFile returns null and nothing happens: no scene loads and
    /// the holder keeps its old value.
    /// </summary>
    private void LoadMap(string fileName)
    {
        GameSaveData gameData = ReadSaveFile(fileName);
        if (gameData != null)
        {
            // Set before LoadScene so the next scene can read the data after this object is
            // unloaded with the current scene.
            SaveDataHolder.loadedGameData = gameData;
            SceneManager.LoadScene(gameData.map);
        }
    }

    public void BuildLoadList()
    {
        ClearLoadButtons();
        foreach (var saveFileName in ListSaveNames())
        {
            var caughtFileName = saveFileName;

            var button = Instantiate(loadButton, loadPanel);
            button.GetComponentInChildren<Text>().text = caughtFileName;

            button.GetComponent<Button>().onClick.AddListener(

                delegate
                {

                    LoadMap(caughtFileName);
                });
        }
    }
    public List<string> ListSaveFileNames()
    {
        List<string> saveFiles = new List<string>();
        if (Directory.Exists(savePath))
        {
            string[] files = Directory.GetFiles(savePath, StringTable.bko() + fileExtension);
            foreach (string file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveFiles;
    }

    public GameSaveData ReadSaveEntry(string fileName)
    {
        // For example, fileName "slot1" becomes savePath joined with "slot1" plus fileExtension.
        string filePath = Path.Combine(savePath, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            // Malformed text makes JsonUtility throw rather than return null, so only a missing
            // file yields null here.
            GameSaveData gameData = JsonUtility.FromJson<GameSaveData>(json);
            Debug.Log(StringTable.bkp() + fileName);
            return gameData;
        }
        Debug.LogWarning(StringTable.bkq() + fileName);
        return null;
    }

    public List<string> ListSaveFileNamesAlt()
    {
        List<string> saveFiles = new List<string>();
        if (Directory.Exists(savePath))
        {
            string[] files = Directory.GetFiles(savePath, StringTable.bkr() + fileExtension);
            foreach (string file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveFiles;
    }

    public GameSaveData ReadSaveFile(string fileName)
    {
        string filePath = Path.Combine(savePath, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            GameSaveData gameData = JsonUtility.FromJson<GameSaveData>(json);
            Debug.Log(StringTable.bkl() + fileName);
            return gameData;
        }
        Debug.LogWarning(StringTable.bkm() + fileName);
        return null;
    }

    /// <summary>
    /// This is the list builder that Awake and GameMenu's Load and OpenLoadMenu call.
    /// </summary>
    public void RefreshLoadList()
    {
        ClearLoadButtons();
        foreach (var saveFileName in ListSaveNames())
        {
            var caughtFileName = saveFileName;

            var button = Instantiate(loadButton, loadPanel);
            button.GetComponentInChildren<Text>().text = caughtFileName;

            button.GetComponent<Button>().onClick.AddListener(

                delegate
                {

                    LoadMap(caughtFileName);
                });
        }
    }

    public List<string> ListSaveFileNamesExtra()
    {
        List<string> saveFiles = new List<string>();
        if (Directory.Exists(savePath))
        {
            string[] files = Directory.GetFiles(savePath, StringTable.bkx() + fileExtension);
            foreach (string file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveFiles;
    }

    public GameSaveData ReadSaveData(string fileName)
    {
        string filePath = Path.Combine(savePath, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            GameSaveData gameData = JsonUtility.FromJson<GameSaveData>(json);
            Debug.Log(StringTable.bks() + fileName);
            return gameData;
        }
        Debug.LogWarning(StringTable.bkt() + fileName);
        return null;
    }

    public GameSaveData ReadSaveRecord(string fileName)
    {
        string filePath = Path.Combine(savePath, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            GameSaveData gameData = JsonUtility.FromJson<GameSaveData>(json);
            Debug.Log(StringTable.bkv() + fileName);
            return gameData;
        }
        Debug.LogWarning(StringTable.bkw() + fileName);
        return null;
    }
}
