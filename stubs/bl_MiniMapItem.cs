// A small replacement for the minimap asset's item: HideItem takes the item off the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool OnMiniMap = true;

    public void HideItem()
    {
        OnMiniMap = false;
        Engine.Print("minimap: " + gameObject.name + " hidden");
    }
}
