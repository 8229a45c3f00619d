/*
 * Data holder: word type tag, displayed text and a strength value.
 */
using UnityEngine;

public class WordScript : MonoBehaviour
{
    public string wordType = "CHARACTER";
    public string theWord = "Fred";
    public int wordStrength = 1;
}
