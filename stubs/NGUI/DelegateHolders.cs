// Stands in for NGUI's panel, draw call, grid, table, input, scroll view, toggle, progress bar and EventDelegate:
// only the delegate types that DelegateFactory names.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public delegate void OnGeometryUpdated();
	public delegate void OnClippingMoved(UIPanel panel);
}

public class UIDrawCall : MonoBehaviour { public delegate void OnRenderCallback(UIDrawCall drawCall); }
public class UIGrid : MonoBehaviour { public delegate void OnReposition(); }
public class UITable : MonoBehaviour { public delegate void OnReposition(); }
public class UIInput : MonoBehaviour { public delegate char OnValidate(string text, int charIndex, char addedChar); }
public class UIScrollView : MonoBehaviour { public delegate void OnDragNotification(); }
public class UIToggle : MonoBehaviour { public delegate bool Validate(bool choice); }
public class UIProgressBar : MonoBehaviour { public delegate void OnDragFinished(); }
public class EventDelegate { public delegate void Callback(); }
