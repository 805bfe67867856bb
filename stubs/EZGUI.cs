// Stand-in for the EZ GUI plug-in: the UI manager, panels with their show-mode transitions, buttons,
// toggle buttons, the scroll list with its items and packed sprites, holding the state they show.
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;
    public bool blockInput;

    void Awake() => instance = this;
}

public static class UIPanelManager
{
    public enum SHOW_MODE { BringInForward, BringInBack, DismissForward, DismissBack }
}

public class EZAnimParams { public float duration = 0.3f; }
public class EZTransition { public EZAnimParams[] animParams = { new EZAnimParams() }; }
public class EZTransitionList { public EZTransition[] list = { new EZTransition(), new EZTransition(), new EZTransition(), new EZTransition() }; }

public class UIPanel : MonoBehaviour
{
    public EZTransitionList transitions = new EZTransitionList();
    public UIPanelManager.SHOW_MODE mode = UIPanelManager.SHOW_MODE.BringInForward;

    public void StartTransition(UIPanelManager.SHOW_MODE showMode) => mode = showMode;
}

public class UIButton : MonoBehaviour { public AudioSource soundOnClick; }

public class UIStateToggleBtn : MonoBehaviour
{
    public int StateNum;
    public void SetState(int s) => StateNum = s;
}

public class UIListItem : MonoBehaviour { public string Text; }

public class UIScrollList : MonoBehaviour
{
    public float ScrollPosition;

    /// <summary>Instantiates the prefab under the list, named by its place in it.</summary>
    public UIListItem CreateItem(GameObject prefab, string text)
    {
        var index = transform.childCount;
        var g = (GameObject)Instantiate(prefab, transform.position, Quaternion.identity);
        g.transform.parent = transform;
        g.name = prefab.name + " " + index;
        var item = g.GetComponent<UIListItem>();
        item.Text = text;
        return item;
    }
}

public class PackedSprite : MonoBehaviour
{
    public int anim;
    public void PlayAnim(int index) => anim = index;
}
