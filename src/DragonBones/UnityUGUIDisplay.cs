/*
 * Shows a mesh built elsewhere inside a UGUI canvas. The graphic generates no geometry of its own
 * and instead hands sharedMesh to its CanvasRenderer on each Update and on pre-render rebuilds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace DragonBones
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
    public class UnityUGUIDisplay : MaskableGraphic
    {
        [HideInInspector]
        public Mesh sharedMesh;

        private Texture _texture;

        public UnityUGUIDisplay()
        {
        }

        /// <summary>
        /// Falls back to the material's texture until one is assigned through texture.
        /// </summary>
        override public Texture mainTexture
        {
            get
            {
                return _texture == null ? material.mainTexture : _texture;
            }
        }

        public Texture texture
        {
            get
            {
                return _texture;
            }

            set
            {
                // Only a real change marks the material dirty, which is what makes the canvas pick
                // up the new mainTexture.
                if (_texture == value)
                {
                    return;
                }

                _texture = value;
                SetMaterialDirty();
            }
        }

        /// <summary>
        /// Cleared so the base rebuild yields no vertices; the visible mesh comes from sharedMesh.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public override void Rebuild(CanvasUpdate update)
        {
            base.Rebuild(update);

            // A culled renderer is not given the mesh.
            if (canvasRenderer.cull)
            {
                return;
            }

            if (update == CanvasUpdate.PreRender)
            {
                canvasRenderer.SetMesh(sharedMesh);
            }
        }

        private void Update()
        {
            canvasRenderer.SetMesh(sharedMesh);
        }
    }
}
