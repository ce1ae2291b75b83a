using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message box from the "Dialog" prefab; its button closes it and calls the callback.
/// </summary>
public class Dialog : MonoBehaviour
{
    public Text messageText;
    public Button okButton;
    private System.Action<Button> onClose;

    /// <summary>
    /// The dialog shows the text only; title, button text and icon are left as they are in the
    /// prefab. playSound plays the loss sound as it opens.
    /// </summary>
    public static Dialog ShowDialog(string text, string title, string okText, Sprite icon, System.Action<Button> callback, bool playSound = true)
    {
        Dialog dialog = ((GameObject)Instantiate(Resources.Load("Dialog"))).GetComponent<Dialog>();
        dialog.messageText.text = text;
        dialog.onClose = callback;
        if (playSound)
        {
            Main.GetSingle().PlaySound(AudioKeyName.loseData);
        }
        return dialog;
    }

    /// <summary>
    /// The button's handler.
    /// </summary>
    public void OnOk()
    {
        Destroy(gameObject);
        if (onClose != null)
        {
            onClose(okButton);
        }
    }
}
