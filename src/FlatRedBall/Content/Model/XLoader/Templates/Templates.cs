using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Content.Model.XLoader.Templates
{
    /// <summary>
    /// The .x Mesh template: a mesh's vertices and faces.
    /// </summary>
    public class Mesh
    {
        /// <summary>
        /// Name of the mesh.
        /// </summary>
        public string Name;

        /// <summary>
        /// Number of faces.
        /// </summary>
        public int nFaces;

        /// <summary>
        /// The vertices the faces index.
        /// </summary>
        public Vector[] Vertices;

        /// <summary>
        /// The faces, of three or four corners.
        /// </summary>
        public MeshFace[] Faces;
    }

    /// <summary>
    /// The .x MeshFace template: the indices of a face's corners.
    /// </summary>
    public class MeshFace
    {
        /// <summary>
        /// Indices of the face's corners.
        /// </summary>
        public int[] FaceVertexIndices;
    }

    /// <summary>
    /// The .x MeshNormals template: a mesh's normals and the normals of each face's corners.
    /// </summary>
    public class MeshNormals
    {
        /// <summary>
        /// Number of normals.
        /// </summary>
        public int nNormals;

        /// <summary>
        /// The normals the face normals index.
        /// </summary>
        public Vector[] Normals;

        /// <summary>
        /// Per face, the indices of its corners' normals.
        /// </summary>
        public MeshFace[] FaceNormals;
    }

    /// <summary>
    /// The .x MeshTextureCoords template: a texture coordinate for each vertex.
    /// </summary>
    public class MeshTextureCoords
    {
        /// <summary>
        /// Number of texture coordinates.
        /// </summary>
        public int mTextureCoords;

        /// <summary>
        /// The texture coordinates, by vertex.
        /// </summary>
        public Coords2d[] TextureCoords;
    }

    /// <summary>
    /// The .x MeshMaterialList template: the material of each face.
    /// </summary>
    public class MeshMaterialList
    {
        /// <summary>
        /// Per face, the index of its material.
        /// </summary>
        public int[] FaceIndexes;
    }

    /// <summary>
    /// The .x Material template.
    /// </summary>
    public class Material
    {
        /// <summary>
        /// The diffuse colour.
        /// </summary>
        public ColorRGBA ColorRGBA;

        /// <summary>
        /// The specular power.
        /// </summary>
        public float Power;

        /// <summary>
        /// The specular colour.
        /// </summary>
        public ColorRGB SpecularColor;

        /// <summary>
        /// The emissive colour.
        /// </summary>
        public ColorRGB EmissiveColor;
    }

    /// <summary>
    /// The .x TextureFilename template.
    /// </summary>
    public class TextureFilename
    {
        /// <summary>
        /// The texture's file name, beside the model's file.
        /// </summary>
        public string Filename;
    }

    /// <summary>
    /// The .x Vector template.
    /// </summary>
    public class Vector
    {
        /// <summary>
        /// The components.
        /// </summary>
        public float x, y, z;

        /// <summary>
        /// Converts a Vector to an XNA Vector3.
        /// </summary>
        public static Vector3 ToVector3(Vector vector)
        {
            return new Vector3(vector.x, vector.y, vector.z);
        }
    }

    /// <summary>
    /// The .x Coords2d template: a texture coordinate.
    /// </summary>
    public class Coords2d
    {
        /// <summary>
        /// The components.
        /// </summary>
        public float u, v;

        /// <summary>
        /// Converts a Coords2d to an XNA Vector2.
        /// </summary>
        public static Vector2 ToVector2(Coords2d coords)
        {
            return new Vector2(coords.u, coords.v);
        }
    }

    /// <summary>
    /// The .x ColorRGBA template.
    /// </summary>
    public class ColorRGBA
    {
        /// <summary>
        /// The components, from 0 to 1.
        /// </summary>
        public float red, green, blue, alpha;

        /// <summary>
        /// Converts a ColorRGBA to an XNA Color.
        /// </summary>
        public static Color ToColor(ColorRGBA color)
        {
            return new Color(color.red, color.green, color.blue, color.alpha);
        }
    }

    /// <summary>
    /// The .x ColorRGB template.
    /// </summary>
    public class ColorRGB
    {
        /// <summary>
        /// The components, from 0 to 1.
        /// </summary>
        public float red, green, blue;

        /// <summary>
        /// Converts a ColorRGB to an opaque XNA Color.
        /// </summary>
        public static Color ToColor(ColorRGB color)
        {
            return new Color(color.red, color.green, color.blue, 1f);
        }
    }

    /// <summary>
    /// The .x Frame template: the frame a mesh hangs in.
    /// </summary>
    public class Frame
    {
    }
}
