/*
 * A static slot that carries loaded save data across scene loads; LoadMap fills it.
 */
using UnityEngine;

public class SaveDataHolder : MonoBehaviour
{
    public static GameSaveData loadedGameData;
}
