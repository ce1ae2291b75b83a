/*
 * A widget that runs the "CoinAdder" hide tween when shown and its show tween when hidden.
 */
using eeGames.Widget;
using UnityEngine;

public class ShopW : Widget
{
    protected override void Awake()
    {
        // Both listeners are added once per instance, in Awake.
        OnShow.AddListener(OnShopShow);
        OnHide.AddListener(OnShopHide);
    }

    public void Start()
    {
        
    }

    private void OnDestroy()
    {
        DestroyWidget();
    }

    public void OnShopShow()
    {
        UITween.HideTween("CoinAdder");
    }

    public void OnShopHide()
    {
        UITween.ShowTween("CoinAdder");
    }
}
