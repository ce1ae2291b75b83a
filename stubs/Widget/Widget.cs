// Stand-in for the widget (panel) system eeGames.Widget: the Widget base, WidgetManager and
// WidgetName, with wSingleton for the manager. Push opens the widget prefab of that name and
// invokes OnShow; closing a widget (its object destroyed) invokes OnHide through DestroyWidget,
// which forgets it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace eeGames.Widget
{
    public class Widget : MonoBehaviour
    {
        public WidgetName Id;
        public UnityEvent OnShow = new UnityEvent();
        public UnityEvent OnHide = new UnityEvent();

        protected virtual void Awake() { }

        protected void DestroyWidget()
        {
            OnHide.Invoke();
            wSingleton<WidgetManager>.Instance.Forget(this);
        }
    }

    public enum WidgetName { ShopPanle }

    public class WidgetManager
    {
        private readonly Dictionary<WidgetName, Widget> open = new Dictionary<WidgetName, Widget>();

        /// <summary>Opens the widget once; a second push of an open widget does nothing.</summary>
        public void Push(WidgetName id, bool hidePrevious, bool overrideExisting, bool isModal, bool playSound)
        {
            if (open.TryGetValue(id, out Widget widget) && widget) return;
            widget = ((GameObject)Object.Instantiate(Resources.Load(id.ToString()))).GetComponent<Widget>();
            widget.Id = id;
            open[id] = widget;
            widget.OnShow.Invoke();
        }

        internal void Forget(Widget widget)
        {
            if (open.TryGetValue(widget.Id, out Widget shown) && shown == widget) open.Remove(widget.Id);
        }
    }
}

public static class wSingleton<T> where T : class, new()
{
    private static T instance;
    public static T Instance { get { return instance ??= new T(); } }
}
