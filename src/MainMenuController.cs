/*
 * Runs the title screen by switching panels and loading scenes whose names come from StringTable.
 * Opening newGamePanel or loadGamePanel turns mainMenuPanel off. Back, ShowMainMenu and
 * ReturnToMainMenu turn mainMenuPanel on and hide both sub-panels. The scene methods call
 * SceneManager.LoadScene directly, with no confirmation step. On Android and iPhone players, Start
 * logs a message and quits.
 */
using App.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    public GameObject newGamePanel; // Assign the "New Game" panel in the Inspector
    public GameObject loadGamePanel; // Assign the "Load Game" panel in the Inspector
    public GameObject mainMenuPanel; // Assign the "Main Menu" panel in the Inspector

    public void OpenSceneOne()
    {
        SceneManager.LoadScene(StringTable.bky());
    }

    /// <summary>
    /// Only mainMenuPanel is hidden; loadGamePanel is not touched here.
    /// </summary>
    public void newGame()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void loadMidE()
    {
        SceneManager.LoadScene(StringTable.eo()); 
    }

    public void OpenSceneTwo()
    {
        SceneManager.LoadScene(StringTable.bkz());
    }

    public void loadCar()
    {
        SceneManager.LoadScene(StringTable.bbv());
    }

    public void loadMedi()
    {
        SceneManager.LoadScene(StringTable.sn());
    }

    /// <summary>
    /// Runs once before the first frame. Application.Quit is ignored in the Unity editor, so this
    /// only ends built players on those two platforms.
    /// </summary>
    void Start()
    {

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            print(StringTable.bla());
            Application.Quit();
        }

    }

    /// <summary>
    /// Hides both sub-panels regardless of which was open, giving the same end state as Back and
    /// ReturnToMainMenu.
    /// </summary>
    public void ShowMainMenu()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    public void OpenSceneThree()
    {
        SceneManager.LoadScene(StringTable.blb());
    }

    /// <summary>
    /// Mirrors ShowLoadGamePanel and OpenLoadGamePanel. newGamePanel is left as it is.
    /// </summary>
    public void loadGames()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void Back()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    public void ReturnToMainMenu()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }
    public void Exit()
    {
        Application.Quit();
    }

    public void loadBrit()
    {
        SceneManager.LoadScene(StringTable.cf());

    }

    public void OpenSceneFour()
    {
        SceneManager.LoadScene(StringTable.blc());
    }

    public void ShowLoadGamePanel()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void OpenLoadGamePanel()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }
    public void OpenSceneFive()
    {
        SceneManager.LoadScene(StringTable.bld());

    }

    public void OpenSceneSix()
    {
        SceneManager.LoadScene(StringTable.ble());
    }

    public void loadAsia()
    {
        SceneManager.LoadScene(StringTable.jx());
    }
}
