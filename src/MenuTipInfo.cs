using UnityEngine;
using UnityEngine.UI;

public class MenuTipInfo : MonoBehaviour {

    public UnityEngine.UI.Text infoTextMesh;

    public UITween infoTween;// UITween用来做界面的隐藏与显示
	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// 给infotext的text赋值并开始Tweening显示
    /// </summary>
    /// <param name="text">显示的text的内容</param>
    public void ShowTip(string text)
    {
        // Text is set before Show so the tween reveals the new tip.
        infoTextMesh.text = text;
        infoTween.Show();//舞台显示动画
    }
}
