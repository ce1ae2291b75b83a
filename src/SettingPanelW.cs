/*
 * A widget with no setup; OnHide runs the hide tween keyed "SettingButton", and destruction calls
 * DestroyWidget.
 */
using eeGames.Widget;
using UnityEngine;

public class SettingPanelW : Widget
{
    protected override void Awake()
    {
        
    }

    private void OnDestroy()
    {
        DestroyWidget();
    }

    public void OnShow()
    {
    }

    public void OnHide()
    {
        UITween.HideTween("SettingButton");
    }
}
