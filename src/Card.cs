/*
 * Serializable pair of a card name and its weight.
 */
using UnityEngine;
using System;
using TMPro;
using UnityEngine.SceneManagement;

[Serializable]
public class Card
{
    public string cardName;
    public float weight;
}
