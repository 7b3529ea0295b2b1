/*
 * Drives the in-game pause menu and routes the Return key to whichever text-entry action is
 * pending. The public setter methods raise or lower the isTyping, isCreating, isRenaming,
 * isLeadering, isSaving and isCitying flags, and Update reads them every frame. The hitEscape flag
 * is flipped by Escape and cleared by Resume. It decides whether exitObject is shown or the pause
 * panels are reset to exitMenu. The submenu openers swap one panel in for exitMenu and Back swaps
 * it back, while scene changes and quitting call SceneManager and Application directly.
 */
using App.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour
{
    public GameObject exitObject;
    public GameObject exitMenu;
    public GameObject saveMenu;
    public GameObject loadMenu;
    /// <summary>
    /// Starts true, so exitObject is shown from the first frame until Escape is pressed or Resume
    /// is called.
    /// </summary>
    public bool hitEscape = true;
    public GameObject weightMenu;
    public SaveLoadMenu load;
    public CameraController cam;
    /// <summary>
    /// Gates all Return handling in Update, so the action flags below do nothing until this is also
    /// true.
    /// </summary>
    public bool isTyping = false;
    /// <summary>
    /// These flags choose what Return triggers. Several can be set at once, and then one press runs
    /// every set action in the order create, rename, leader, save, city.
    /// </summary>
    public bool isCreating = false;
    public bool isRenaming = false;
    public bool isLeadering = false;
    public bool isSaving = false;
    public bool isCitying = false;

    /// <summary>
    /// Each of these receives a call from Update only when its matching flag is set, so an
    /// unassigned one fails only when that action is used.
    /// </summary>
    public NationManager card;
    public NationPainter brush;
    public SaveManager save;
    public MapController tileMan;

    public void ClearLeadering()
    {
        isLeadering = false;
    }

    public void startMove()
    {
        isTyping = false;
    }

    public void EnableRenaming()
    {
        isRenaming = true;
    }

    public void stopCreate()
    {
        isCreating = false;
    }

    public void startCreate()
    {
        isCreating = true;
    }
    public void stopRenaming()
    {
        isRenaming = false;
    }

    public void EnableLeadering()
    {
        isLeadering = true;
    }

    public void QuitApplication()
    {
        Application.Quit();
    }

    public void startSaving()
    {
        isSaving = true;
    }
    public void stopSaving()
    {
        isSaving = false;
    }

    public void startRenaming()
    {
        isRenaming = true;
    }

    public void startLeadering()
    {
        isLeadering = true;
    }

    /// <summary>
    /// Rebuilds the save-button list before showing loadMenu, so files written since the last
    /// refresh appear.
    /// </summary>
    public void Load()
    {
        load.RefreshLoadList();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }


    public void MainMenu()
    {
        SceneManager.LoadScene(StringTable.bkd());
    }

    /// <summary>
    /// Hides both the save and load panels, whichever was open, then restores exitMenu; weightMenu
    /// is left as it is.
    /// </summary>
    public void Back()
    {
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);
        exitMenu.SetActive(true);
    }

    public void BeginRenaming()
    {
        isRenaming = true;
    }

    public void BeginLeadering()
    {
        isLeadering = true;
    }

    public void BeginCreating()
    {
        isCreating = true;
    }
    public void stopMove()
    {
        isTyping = true;
    }

    public void BeginTyping()
    {
        isTyping = true;
    }

    public void RequestRenaming()
    {
        isRenaming = true;
    }

    public void LoadLinkedScene()
    {
        SceneManager.LoadScene(StringTable.bkf());
    }

    public void ClearSaving()
    {
        isSaving = false;
    }

    public void stopCitying()
    {
        isCitying = false;
    }

    public void ClearCreating()
    {
        isCreating = false;
    }

    public void ClearTyping()
    {
        isTyping = false;
    }

    public void ClearRenaming()
    {
        isRenaming = false;
    }

    public void ShowWeights()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void RequestTyping()
    {
        isTyping = true;
    }

    public void BeginCitying()
    {
        isCitying = true;
    }

    public void OpenWeightMenu()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void OpenSaveMenu()
    {
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Weights()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding Escape flips the flag
        // once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            hitEscape = !hitEscape;
        }

        if (hitEscape == true)
        {
            exitObject.SetActive(true);
        }
        // This runs on every frame while hitEscape is false, so exitMenu is forced back on and any
        // save, load or weight panel is closed again. Panel swaps therefore last only while
        // hitEscape is true.
        if (hitEscape == false)
        {
            exitObject.SetActive(false);
            exitMenu.SetActive(true);
            saveMenu.SetActive(false);
            loadMenu.SetActive(false);
            weightMenu.SetActive(false);
        }//end esc section


        // For example, with isTyping and isRenaming set, one press calls editNationNameButton,
        // clears isRenaming and then clears isTyping. A second press does nothing until typing is
        // enabled again.
        if (isTyping && Input.GetKeyDown(KeyCode.Return))
        {
            if (isCreating)
            {
                card.NewNation();
                isCreating = false;
            }
            if (isRenaming)
            {
                brush.editNationNameButton();
                isRenaming = false;
            }
            if (isLeadering)
            {
                brush.editLeaderButton();
                isLeadering = false;
            }
            if (isSaving)
            {
                save.SaveGameAsCopy();
                isSaving = false;
            }
            if (isCitying)
            {
                tileMan.NameCity();
                isCitying = false;
            }
            print(StringTable.bkg());
            // Cleared after every press that gets here, even when no action flag was set.
            isTyping = false;
        }

    }

    public void EndTyping()
    {
        isTyping = false;
    }


    public void RequestCitying()
    {
        isCitying = true;
    }

    public void SetRenamingFlag()
    {
        isRenaming = true;
    }

    public void EndRenaming()
    {
        isRenaming = false;
    }

    public void CancelRenaming()
    {
        isRenaming = false;
    }

    public void SetLeaderingFlag()
    {
        isLeadering = true;
    }

    public void LoadAltScene()
    {
        SceneManager.LoadScene(StringTable.bkh());
    }

    public void EndCreating()
    {
        isCreating = false;
    }

    public void startCitying()
    {
        isCitying = true;
    }

    public void ResetRenaming()
    {
        isRenaming = false;
    }

    public void SetTypingFlag()
    {
        isTyping = true;
    }

    public void OpenWeightPanel()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    /// <summary>
    /// Only sets the flag; Update applies the panel changes on its next frame.
    /// </summary>
    public void Resume()
    {
        hitEscape = false;
    }
    public void ResetLeadering()
    {
        isLeadering = false;
    }
    public void BeginSaving()
    {
        isSaving = true;
    }

    public void stopLeadering()
    {
        isLeadering = false;
    }

    public void RequestLeadering()
    {
        isLeadering = true;
    }

    public void Save()
    {
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    /// <summary>
    /// Same steps as Load: the list is refreshed before loadMenu is shown.
    /// </summary>
    public void OpenLoadMenu()
    {
        load.RefreshLoadList();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit();
    }
}
