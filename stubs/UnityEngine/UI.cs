// Stand-in for the Unity engine's UI, events and event-system parts, with only the members that the
// game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        public bool cull { get; set; }
        /// <summary>The mesh last handed to SetMesh, which a real renderer would draw.</summary>
        public Mesh mesh { get; private set; }
        public void SetMesh(Mesh m) => mesh = m;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction a in listeners.ToArray()) a();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender }

    public class VertexHelper
    {
        public void Clear() { }
    }

    public class Graphic : UIBehaviour
    {
        static readonly Material defaultMaterial = new Material { name = "Default UI Material" };
        Material m_Material;
        readonly Mesh workerMesh = new Mesh();

        /// <summary>Set by SetMaterialDirty until the next PreRender rebuild.</summary>
        public bool materialDirty { get; private set; }

        public virtual Material material
        {
            get => m_Material ?? defaultMaterial;
            set { m_Material = value; SetMaterialDirty(); }
        }

        /// <summary>
        /// This gives null, where Unity's Graphic gives a white texture by default.
        /// </summary>
        public virtual Texture mainTexture => null;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();
        public RectTransform rectTransform => transform as RectTransform;

        public virtual void SetMaterialDirty() => materialDirty = true;

        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        /// <summary>On PreRender, a renderer that is not culled gets its material and the generated mesh.</summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            if (canvasRenderer.cull || update != CanvasUpdate.PreRender) return;
            materialDirty = false;
            OnPopulateMesh(new VertexHelper());
            // The worker mesh is handed over as it was created, because the vertex helper is never
            // written into it; Unity fills the mesh from the helper first.
            canvasRenderer.SetMesh(workerMesh);
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public override Texture mainTexture => sprite?.texture;
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
        internal protected override void OnClone() { base.OnClone(); onClick = new ButtonClickedEvent(); }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 spacing { get; set; }
    }
}
