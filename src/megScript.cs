using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message box (MessageBoxHEG): shows the speaker's picture and the line.
/// </summary>
public class megScript : MonoBehaviour
{
    public Image img;
    public Text tty;

    public void setImage(Sprite sp)
    {
        img.sprite = sp;
    }

    public void setText(string str)
    {
        tty.text = str;
    }
}
