/*
 * Draws a soft horizontal light band as a UI graphic. OnPopulateMesh builds four rows of vertices
 * that span the rect plus 50 units on each side. The outer rows are transparent and the inner two
 * carry the colour's alpha. The rows are scaled vertically by Width and shifted by Yoffset times
 * twice the rect height. Setting either property marks the graphic dirty so Unity rebuilds the
 * mesh.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    public class ShineEffect : MaskableGraphic
    {
        [SerializeField]
        private float yoffset = -1;

        public float Yoffset
        {
            get { return yoffset; }
            set
            {
                SetVerticesDirty();
                yoffset = value;
            }
        }
        [SerializeField]
        private float width = 1;

        public float Width
        {
            get { return width; }
            set
            {
                SetAllDirty();
                this.width = value;
            }
        }
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect();
            var v = new Vector4(r.x, r.y, r.x + r.width, r.y + r.height);
            // The offset unit is twice the rect height: a 100-high rect centred on its pivot, with
            // Width 1 and Yoffset -1, gives rows at -250, -212.5, -187.5 and -150.
            var yoff = (v.w - v.y) * 2;
            Color32 color32 = color;
            vh.Clear();

            color32.a = 0;
            vh.AddVert(new Vector3(v.x - 50, width * (v.y) + (Yoffset * yoff)), color32, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(v.z + 50, width * (v.y) + (Yoffset * yoff)), color32, new Vector2(1f, 0f));

            // Graphic colour alpha runs from 0 to 1, so it is scaled to a byte for Color32.
            color32.a = (byte)(color.a * 255);
            vh.AddVert(new Vector3(v.x - 50, width * ((v.y) / 4f) + (Yoffset * yoff)), color32, new Vector2(0, 1));
            vh.AddVert(new Vector3(v.z + 50, width * ((v.y) / 4f) + (Yoffset * yoff)), color32, new Vector2(1, 1));

            color32.a = (byte)(color.a * 255);
            vh.AddVert(new Vector3(v.x - 50, width * ((v.w) / 4f) + (Yoffset * yoff)), color32, new Vector2(0, 1));
            vh.AddVert(new Vector3(v.z + 50, width * ((v.w) / 4f) + (Yoffset * yoff)), color32, new Vector2(1, 1));

            color32.a = (byte)(color.a * 255);
            color32.a = 0;
            vh.AddVert(new Vector3(v.x - 50, width * (v.w) + (Yoffset * yoff)), color32, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(v.z + 50, width * (v.w) + (Yoffset * yoff)), color32, new Vector2(1f, 1f));

            // Three bands of two triangles join rows 0-1, 1-2 and 2-3, so alpha fades in, holds,
            // then fades out.
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 1);
            vh.AddTriangle(2, 3, 4);
            vh.AddTriangle(4, 5, 3);
            vh.AddTriangle(4, 5, 6);
            vh.AddTriangle(6, 7, 5);
        }

        public void Triangulate(VertexHelper vh)
        {
            // With 8 vertices, count is 6 and i runs 0, 2, 4, giving the same six triangles
            // OnPopulateMesh adds by hand.
            int count = vh.currentVertCount - 2;
            Debug.Log(count);
            for (int i = 0; i < count; i += 2)
            {
                vh.AddTriangle(i, i + 1, i + 2);
                vh.AddTriangle(i + 2, i + 3, i + 1);
            }
        }
    }
}
