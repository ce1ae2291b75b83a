/*
 * Mirrors a tk2dButton's held state in isPress: true from the down event, false after the up
 * event, both subscribed in Start.
 */
using UnityEngine;

public class ShipCtrlor : MonoBehaviour
{
    public tk2dButton ctrltor;
    public bool isPress;

    private void Start()
    {
        ctrltor.ButtonUpEvent += OnUp;
        ctrltor.ButtonDownEvent += OnDown;
    }

    private void OnDown(tk2dButton evt)
    {
        isPress = true;
    }

    private void OnUp(tk2dButton evt)
    {
        isPress = false;
    }
}
