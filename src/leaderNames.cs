/*
 * Builds a fixed list of twelve leader names from StringTable in the constructor and exposes it
 * through the public leaderName field.
 */
using System.Collections.Generic;
using App.Text;
using UnityEngine;

/// <summary>
/// Loads leader names to the list.
/// </summary>
[System.Serializable]
public class leaderNames: MonoBehaviour
{
    public List<string> leaderName;
    public leaderNames()
    {
        // This local shadows the field until the final line assigns it, so the field only ever
        // holds the complete list.
        List<string> leaderName = new List<string>();
        leaderName.Add(StringTable.cy());
        leaderName.Add(StringTable.cg());
        leaderName.Add(StringTable.ch());
        leaderName.Add(StringTable.ck());
        leaderName.Add(StringTable.ci());
        leaderName.Add(StringTable.cu());
        leaderName.Add(StringTable.cm());
        leaderName.Add(StringTable.ey());
        leaderName.Add(StringTable.cj());
        leaderName.Add(StringTable.bkj());
        leaderName.Add(StringTable.bkk());
        leaderName.Add(StringTable.sz());
        this.leaderName = leaderName;
    }
}
