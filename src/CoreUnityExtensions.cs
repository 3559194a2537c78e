using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// The aEx_ extensions of the SimpleUi core on GameObjects, components and RectTransforms:
/// hierarchy (children, parents, singletons), components, activation, destroying, layout of
/// RectTransforms and a few appearance helpers.
public static class CoreUnityExtensions
{
    // ---- hierarchy ----

    /// Puts child below parent (as last child, or first if insertAtStartOfGrid) and returns it.
    public static GameObject aEx_addChild(this GameObject parent, GameObject child, bool worldPositionStays = false, bool insertAtStartOfGrid = false)
    {
        if (child == null) return null;
        child.transform.SetParent(parent.transform, worldPositionStays);
        if (insertAtStartOfGrid) {
            child.transform.SetAsFirstSibling();
        }
        return child;
    }

    public static GameObject aEx_GetChild(this GameObject self, int index)
    {
        return index >= 0 && index < self.transform.childCount ? self.transform.GetChild(index).gameObject : null;
    }

    public static GameObject aEx_GetChild(this GameObject self, string name)
    {
        var child = self.transform.Find(name);
        return child == null ? null : child.gameObject;
    }

    public static int aEx_GetChildCount(this GameObject self)
    {
        return self.transform.childCount;
    }

    public static GameObject aEx_GetOrAddChild(this GameObject self, string name)
    {
        var child = self.aEx_GetChild(name);
        return child != null ? child : self.aEx_addChild(new GameObject(name));
    }

    public static GameObject aEx_GetParent(this GameObject self)
    {
        var parent = self.transform.parent;
        return parent == null ? null : parent.gameObject;
    }

    public static GameObject aEx_GetParent(this Component self)
    {
        return self.gameObject.aEx_GetParent();
    }

    public static void aEx_SetParent(this GameObject self, GameObject newParent, bool worldPositionStays = false)
    {
        self.transform.SetParent(newParent == null ? null : newParent.transform, worldPositionStays);
    }

    /// Removes the component from its GameObject (destroys it, at once if asked).
    public static void aEx_RemoveFromParent(this Component self, bool immediately = false)
    {
        self.aEx_destroy(immediately);
    }

    public static void aEx_RemoveFromParent(this GameObject self, bool worldPositionStays = false)
    {
        self.transform.SetParent(null, worldPositionStays);
    }

    public static bool aEx_contains(this GameObject self, GameObject other)
    {
        return other != null && other.transform.IsChildOf(self.transform);
    }

    public static string aEx_getPathInScene(this GameObject self)
    {
        if (self == null) return "null";
        var path = self.name;
        var t = self.transform.parent;
        while (t != null) {
            path = t.name + "/" + path;
            t = t.parent;
        }
        return "/" + path;
    }

    public static GameObject aEx_GetOrAddGOSingleton(this string name)
    {
        return Singleton.aEx_GetOrAddGOSingleton(name);
    }

    // ---- components ----

    public static T aEx_GetOrAddComponent<T>(this GameObject self) where T : Component
    {
        var c = self.GetComponent<T>();
        return c != null ? c : self.AddComponent<T>();
    }

    public static T aEx_GetOrAddComponent<T>(this Component self) where T : Component
    {
        return self.gameObject.aEx_GetOrAddComponent<T>();
    }

    public static void aEx_RemoveComponent<T>(this GameObject self, bool immediately = false) where T : Component
    {
        var c = self.GetComponent<T>();
        if (c != null && immediately) Object.DestroyImmediate(c);
        else if (c != null) Object.Destroy(c);
    }

    public static void aEx_RemoveComponents<T>(this GameObject self) where T : Component
    {
        foreach (var c in self.GetComponents<T>()) {
            Object.Destroy(c);
        }
    }

    public static T aEx_getComponentInParents<T>(this GameObject self)
    {
        return self.GetComponentInParent<T>();
    }

    public static T aEx_getComponentInParents<T>(this Component self)
    {
        return self.GetComponentInParent<T>();
    }

    /// The nearest GameObject (self or a parent) that has components T, with those components;
    /// null if there is none.
    public static Pair<GameObject, T[]> aEx_getComponentsInParents<T>(this GameObject self)
    {
        for (var t = self == null ? null : self.transform; t != null; t = t.parent) {
            var found = t.GetComponents<T>();
            if (found.Length > 0) {
                return new Pair<GameObject, T[]>(t.gameObject, found);
            }
        }
        return null;
    }

    /// The component T of the (direct or deeper) child with the given name.
    public static T aEx_getComponentInChildX<T>(this GameObject self, string childName) where T : Component
    {
        return self.GetComponentsInChildren<Transform>(true).Where(t => t.name == childName)
            .Select(t => t.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    // ---- activation and enabling ----

    public static GameObject aEx_SetActive(this GameObject self, bool active)
    {
        if (self != null && self.activeSelf != active) self.SetActive(active);
        return self;
    }

    public static void aEx_SetActive(this Component self, bool active)
    {
        if (self != null) self.gameObject.aEx_SetActive(active);
    }

    public static bool aEx_isActiveInHierarchy(this GameObject self)
    {
        return self != null && self.activeInHierarchy;
    }

    /// Sets enabled when there is a component; answers whether it is enabled now.
    public static bool aEx_setEnabled(this Behaviour self, bool enabled)
    {
        if (self == null) return false;
        self.enabled = enabled;
        return enabled;
    }

    public static bool aEx_isEnabled(this Behaviour self)
    {
        return self != null && self.enabled;
    }

    public static void aEx_setEnabledIfFound<T>(this GameObject self, bool enabled) where T : Behaviour
    {
        var c = self.GetComponent<T>();
        if (c != null) c.enabled = enabled;
    }

    /// Lets the object and its children receive UI clicks or not; allowing overrides a parent's
    /// canvas group that blocks them.
    public static void aEx_allowUiInteraction(this GameObject self, bool allow)
    {
        var group = self.aEx_GetOrAddComponent<CanvasGroup>();
        group.interactable = allow;
        group.blocksRaycasts = allow;
        group.ignoreParentGroups = allow;
    }

    // ---- destroying ----

    /// Destroys the object; false if there was none. It leaves its parent at once (the merge
    /// screens count the remaining children right after destroying one).
    public static bool aEx_destroy(this GameObject self, bool immediately = false)
    {
        if (self == null) return false;
        if (immediately) {
            Object.DestroyImmediate(self);
        } else {
            self.transform.SetParent(null, false);
            Object.Destroy(self);
        }
        return true;
    }

    public static void aEx_destroy(this Component self, bool immediately = false)
    {
        if (self == null) return;
        if (immediately) {
            Object.DestroyImmediate(self);
        } else {
            Object.Destroy(self);
        }
    }

    /// Destroys the component's object; answers whether there was one.
    public static bool aEx_destroyGameObject(this Component self, bool immediately = false)
    {
        if (self == null) return false;
        self.gameObject.aEx_destroy(immediately);
        return true;
    }

    public static void aEx_destroyAllChildren(this GameObject self, bool immediately = false)
    {
        foreach (Transform child in self.transform.Cast<Transform>().ToList()) {
            child.gameObject.aEx_destroy(immediately);
        }
    }

    /// Destroys the texture of the object's Image sprite (to free the memory of loaded images).
    public static void aEx_DestroySpriteTexture(this GameObject self)
    {
        var image = self.GetComponent<Image>();
        if (image != null && image.sprite != null) {
            Object.Destroy(image.sprite.texture);
            image.sprite = null;
        }
    }

    // ---- per-object values ----

    public static void aEx_setUserValue(this GameObject self, string key, object value)
    {
        self.aEx_GetOrAddComponent<UserValues>().values[key] = value;
    }

    public static T aEx_getUserValue<T>(this GameObject self, string key)
    {
        var values = self.GetComponent<UserValues>();
        object v;
        return values != null && values.values.TryGetValue(key, out v) ? (T)v : default(T);
    }

    public class UserValues : MonoBehaviour
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
    }

    /// Tags without the engine's tag list: the tag is kept on a marker component.
    public static void aEx_setTagSmart(this GameObject self, string tag)
    {
        self.aEx_GetOrAddComponent<SmartTag>().tagName = tag;
    }

    public static GameObject[] aEx_FindGameObjectsWithTagSmart(string tag)
    {
        return Object.FindObjectsOfType<SmartTag>().Where(t => t.tagName == tag).Select(t => t.gameObject).ToArray();
    }

    public class SmartTag : MonoBehaviour
    {
        public string tagName;
    }

    // ---- events ----

    public static void aEx_AddEventListener(this Component self, string eventName, Action action)
    {
        EventBus.AddEventListener(self.gameObject, eventName, action);
    }

    public static void aEx_AddEventListener<T>(this Component self, string eventName, Action<T> action)
    {
        EventBus.AddEventListener(self.gameObject, eventName, action);
    }

    public static void aEx_AddEventListener<T1, T2>(this Component self, string eventName, Action<T1, T2> action)
    {
        EventBus.AddEventListener(self.gameObject, eventName, action);
    }

    public static void aEx_AddEventListener(this GameObject self, string eventName, Action action)
    {
        EventBus.AddEventListener(self, eventName, action);
    }

    public static void aEx_AddEventListener<T1, T2>(this GameObject self, string eventName, Action<T1, T2> action)
    {
        EventBus.AddEventListener(self, eventName, action);
    }

    public static void aEx_RemoveEventListeners(this GameObject self, string eventName)
    {
        EventBus.RemoveEventListener(self, eventName);
    }

    // ---- appearance ----

    public static void aEx_setLayerInChildren(this GameObject self, int layer)
    {
        foreach (var t in self.GetComponentsInChildren<Transform>(true)) {
            t.gameObject.layer = layer;
        }
    }

    public static void aEx_setShader(this GameObject self, string shaderName)
    {
        foreach (var r in self.GetComponentsInChildren<Renderer>()) {
            r.aEx_setShader(shaderName);
        }
    }

    public static void aEx_setShader(this Renderer self, string shaderName)
    {
        if (self.material == null) self.material = new Material(Shader.Find(shaderName));
        else self.material.shader = Shader.Find(shaderName);
    }

    public static void aEx_setImageShader(this GameObject self, string shaderName)
    {
        self.GetComponent<Image>().aEx_setImageShader(shaderName);
    }

    public static void aEx_setImageShader(this Image self, string shaderName)
    {
        self.material = new Material(Shader.Find(shaderName));
    }

    public static void aEx_setColor(this Graphic self, Color color)
    {
        self.color = color;
    }

    public static void aEx_setColorAlpha(this Graphic self, float alpha)
    {
        var c = self.color;
        c.a = alpha;
        self.color = c;
    }

    public static void aEx_setImageSprite(this Image self, Sprite sprite)
    {
        self.sprite = sprite;
    }

    public static void aEx_setImageSprite(this Image self, string imagePathOrResource)
    {
        self.sprite = RenraVo.SimpleUi.Util.IO.loadAsset<Sprite>(imagePathOrResource);
    }

    /// Bounds of all renderers of the object and its children.
    public static Bounds aEx_getBounds(this GameObject self)
    {
        var renderers = self.GetComponentsInChildren<Renderer>();
        if (renderers.Length == 0) return new Bounds(self.transform.position, Vector3.zero);
        var b = renderers[0].bounds;
        foreach (var r in renderers.Skip(1)) {
            b.Encapsulate(r.bounds);
        }
        return b;
    }

    // ---- RectTransform layout ----

    public static RectTransform aEx_init(this RectTransform self, float pivotX, float pivotY, float anchorMinX, float anchorMinY, float anchorMaxX, float anchorMaxY)
    {
        self.pivot = new Vector2(pivotX, pivotY);
        self.anchorMin = new Vector2(anchorMinX, anchorMinY);
        self.anchorMax = new Vector2(anchorMaxX, anchorMaxY);
        return self;
    }

    /// Fills the parent completely.
    public static RectTransform aEx_initStretchStretch(this RectTransform self)
    {
        self.aEx_init(0.5f, 0.5f, 0, 0, 1, 1);
        self.offsetMin = Vector2.zero;
        self.offsetMax = Vector2.zero;
        return self;
    }

    /// Fills the parent completely, with scale 1 and no rotation.
    public static RectTransform aEx_initStretchStretchV2(this RectTransform self)
    {
        self.aEx_initStretchStretch();
        self.localScale = Vector3.one;
        self.localRotation = Quaternion.identity;
        return self;
    }

    /// Full width of the parent, anchored at its top.
    public static RectTransform aEx_initStretchTop(this RectTransform self)
    {
        return self.aEx_init(0.5f, 1, 0, 1, 1, 1);
    }

    /// Full width of the parent, anchored at its vertical middle.
    public static RectTransform aEx_initStretchMiddle(this RectTransform self)
    {
        return self.aEx_init(0.5f, 0.5f, 0, 0.5f, 1, 0.5f);
    }

    /// Full width of the parent, anchored at its bottom.
    public static RectTransform aEx_initStretchBottom(this RectTransform self)
    {
        return self.aEx_init(0.5f, 0, 0, 0, 1, 0);
    }

    public static RectTransform aEx_setScale(this RectTransform self, float scale)
    {
        self.localScale = new Vector3(scale, scale, scale);
        return self;
    }

    public static RectTransform aEx_setScale(this RectTransform self, float x, float y, float z)
    {
        self.localScale = new Vector3(x, y, z);
        return self;
    }

    public static Transform aEx_setScale(this Transform self, float scale)
    {
        self.localScale = new Vector3(scale, scale, scale);
        return self;
    }

    public static RectTransform aEx_setPosXPosY(this RectTransform self, float posX, float posY)
    {
        self.anchoredPosition = new Vector2(posX, posY);
        return self;
    }

    public static RectTransform aEx_setHeightPosYWidthPosX(this RectTransform self, float height, float posY, float width = float.NaN, float posX = float.NaN)
    {
        var size = self.sizeDelta;
        var pos = self.anchoredPosition;
        size.y = height;
        pos.y = posY;
        if (!float.IsNaN(width)) size.x = width;
        if (!float.IsNaN(posX)) pos.x = posX;
        self.sizeDelta = size;
        self.anchoredPosition = pos;
        return self;
    }

    /// Distances to the parent's edges (for stretched anchors); one value sets all four.
    public static RectTransform aEx_setLeftRightTopBottom(this RectTransform self, float all)
    {
        return self.aEx_setLeftRightTopBottom(all, all, all, all);
    }

    public static RectTransform aEx_setLeftRightTopBottom(this RectTransform self, float left, float right, float top, float bottom)
    {
        self.offsetMin = new Vector2(left, bottom);
        self.offsetMax = new Vector2(-right, -top);
        return self;
    }

    // ---- other ----

    public static string aEx_toReadableString(this DateTime self)
    {
        return self.ToString("yyyy-MM-dd_HH-mm-ss");
    }

    public static void aEx_CopyTo(this Stream self, Stream target)
    {
        self.CopyTo(target);
    }

    /// <summary>
    /// Adds the value to every component, e.g. (1, 2, 3) with 0.5 gives (1.5, 2.5, 3.5).
    /// </summary>
    public static Vector3 addTo(this Vector3 self, float value)
    {
        return new Vector3(self.x + value, self.y + value, self.z + value);
    }

    /// <summary>
    /// Every component set to the value, e.g. Vector3.zero.setTo(2) gives (2, 2, 2).
    /// </summary>
    public static Vector3 setTo(this Vector3 self, float value)
    {
        return new Vector3(value, value, value);
    }

    // ---- children ----

    public static void ForEachChild(this GameObject self, Action<GameObject> action)
    {
        foreach (Transform child in self.transform.Cast<Transform>().ToList()) {
            action(child.gameObject);
        }
    }

    public static void ForEachChild(this Transform self, Action<GameObject> action)
    {
        self.gameObject.ForEachChild(action);
    }

    public static IEnumerable<GameObject> WhereChild(this Transform self, Func<GameObject, bool> predicate)
    {
        return self.Cast<Transform>().Select(t => t.gameObject).Where(predicate).ToList();
    }

    /// Activates the child at index and deactivates all others; false if there is no such child.
    public static bool setChildActiveXor(this Transform self, int index)
    {
        if (index < 0 || index >= self.childCount) return false;
        for (var i = 0; i < self.childCount; i++) {
            self.GetChild(i).gameObject.SetActive(i == index);
        }
        return true;
    }

    public static T As<T>(this Transform self) where T : Transform
    {
        return self as T;
    }

    /// <summary>
    /// Makes sure pointer events reach the component: an EventSystem in the scene and a raycaster
    /// that sees it, the canvas's GraphicRaycaster for a UI element, else a PhysicsRaycaster on the
    /// camera (the main camera when none is given).
    /// </summary>
    public static void setupForInputSystemIfNeeded(this MonoBehaviour self, bool isUiElement = true, Camera camera = null)
    {
        InputHelper.getOrAddEventSystem();
        if (isUiElement) {
            var canvas = self.GetComponentInParent<Canvas>();
            if (canvas != null) canvas.gameObject.aEx_GetOrAddComponent<GraphicRaycaster>();
        } else {
            var cam = camera != null ? camera : Camera.main;
            if (cam != null) cam.gameObject.aEx_GetOrAddComponent<UnityEngine.EventSystems.PhysicsRaycaster>();
        }
    }

    /// Destroys the engine object (a texture, a mesh, …) if there is one.
    public static void destroy(this UnityEngine.Object self)
    {
        if (self != null) UnityEngine.Object.Destroy(self);
    }
}
