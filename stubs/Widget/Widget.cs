// Stand-in for the widget (panel) system, which the game reaches under two names: eeGames.Widget
// (the Widget base) and milaTor.Widget (WidgetManager, WidgetName), with wSingleton for the
// manager. Push opens the widget prefab of that name and invokes OnShow; closing a widget (its
// object destroyed) invokes OnHide through DestroyWidget, which forgets it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace eeGames.Widget
{
    public class Widget : MonoBehaviour
    {
        public milaTor.Widget.WidgetName Id;
        public UnityEvent OnShow = new UnityEvent();
        public UnityEvent OnHide = new UnityEvent();

        protected virtual void Awake() { }

        protected void DestroyWidget()
        {
            OnHide.Invoke();
            wSingleton<milaTor.Widget.WidgetManager>.Instance.Forget(this);
        }
    }
}

namespace milaTor.Widget
{
    public enum WidgetName { ShopPanle }

    public class WidgetManager
    {
        private readonly Dictionary<WidgetName, eeGames.Widget.Widget> open = new Dictionary<WidgetName, eeGames.Widget.Widget>();

        /// <summary>Opens the widget once; a second push of an open widget does nothing.</summary>
        public void Push(WidgetName id, bool hidePrevious, bool overrideExisting, bool isModal, bool playSound)
        {
            if (open.TryGetValue(id, out eeGames.Widget.Widget widget) && widget) return;
            widget = ((GameObject)Object.Instantiate(Resources.Load(id.ToString()))).GetComponent<eeGames.Widget.Widget>();
            widget.Id = id;
            open[id] = widget;
            widget.OnShow.Invoke();
        }

        internal void Forget(eeGames.Widget.Widget widget)
        {
            if (open.TryGetValue(widget.Id, out eeGames.Widget.Widget shown) && shown == widget) open.Remove(widget.Id);
        }
    }
}

public static class wSingleton<T> where T : class, new()
{
    private static T instance;
    public static T Instance { get { return instance ??= new T(); } }
}
