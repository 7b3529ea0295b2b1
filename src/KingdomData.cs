/*
 * Stores a list of kingdom names and a list of border colours; it has no logic of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class KingdomData : MonoBehaviour
{
    public List<string> kingdoms;
    public List<Color> borders;
}
