/*
 * A widget with empty Awake and Start; on destruction it calls DestroyWidget.
 */
using eeGames.Widget;
using UnityEngine;


public class DailyPanelW : Widget
{
    protected override void Awake()
    {
        
    }

    private void Start()
    {
        
    }

    private void OnDestroy()
    {
        DestroyWidget();
    }
}
