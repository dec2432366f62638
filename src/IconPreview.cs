/*
 * Creates one child Image per sprite in icons at Awake, named icon0, icon1 and so on; the icon
 * field ends up holding only the last one created.
 */
using UnityEngine;

public class IconPreview : MonoBehaviour
{
    public Sprite[] icons;
    private GameObject icon;

    void Awake() {
        for(int i=0; i<icons.Length; i++) {
            icon = new GameObject("icon" + i);
            icon.transform.SetParent(gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<UnityEngine.UI.Image>();
            icon.GetComponent<UnityEngine.UI.Image>().sprite = icons[i];
        }
    }

    void Update() {
        
    }
}
