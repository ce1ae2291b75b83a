using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the free mode record, kept in PlayerPrefs.
/// </summary>
public class HighScore : MonoBehaviour
{
    public Text recordText;
    public string recordKey = "FreeModeRecord";

    public void LoadNewReocrdCount()
    {
        recordText.text = PlayerPrefs.GetInt(recordKey, 0).ToString();
    }
}
