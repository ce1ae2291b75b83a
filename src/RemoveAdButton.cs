/*
 * Opens the shop panel on pointer release, but only while SDKManager's isAdmobInterstitialOpen
 * flag is set. Start greys the image once if the flag is off. Each release checks the flag again,
 * so a greyed button does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RemoveAdButton : MonoBehaviour, IPointerUpHandler
{
    void Start()
    {
        if (!SDKManager.Instance().isAdmobInterstitialOpen)
        {
            // Half-brightness grey at full alpha; nothing here restores the colour.
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (SDKManager.Instance().isAdmobInterstitialOpen)
        {
            // In an "Ingame" level the shop also plays its slide tween; elsewhere other menus are
            // told to clear their selection.
            if (Application.loadedLevelName.Contains("Ingame"))
            {
                wSingleton<eeGames.Widget.WidgetManager>.Instance.Push(eeGames.Widget.WidgetName.ShopPanle, true, false, false, false);
                UITween.ShowTween("Shopmove");
            }
            else
            {
                wSingleton<eeGames.Widget.WidgetManager>.Instance.Push(eeGames.Widget.WidgetName.ShopPanle, true, false, false, false);
                NotificationCenter.DefaultCenter.PostNotification(this, "SetAllUnchoosed");
            }
        }
    }
}
