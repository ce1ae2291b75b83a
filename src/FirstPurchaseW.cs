/*
 * A widget with no setup of its own; OnDestroy only calls DestroyWidget.
 */
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

public class FirstPurchaseW : Widget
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
