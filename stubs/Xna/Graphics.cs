// Stand-in for the graphics of the XNA Framework 3.1 (Microsoft.Xna.Framework.Graphics), which can't be had here:
// only the members that FlatRedBall's code calls. There is no renderer: the device objects keep what they are given.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The graphics device that resources are made for.
    /// </summary>
    public class GraphicsDevice
    {
    }

    /// <summary>
    /// A colour with red, green, blue and alpha from 0 to 1.
    /// </summary>
    public struct Color
    {
        private float r, g, b, a;

        /// <summary>
        /// Creates a colour from its components.
        /// </summary>
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Opaque white.
        /// </summary>
        public static Color White
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        /// <summary>
        /// Opaque black.
        /// </summary>
        public static Color Black
        {
            get { return new Color(0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// The red, green and blue components as a vector.
        /// </summary>
        public Vector3 ToVector3()
        {
            return new Vector3(r, g, b);
        }
    }

    /// <summary>
    /// How a buffer is used.
    /// </summary>
    public enum BufferUsage
    {
        None,
        WriteOnly
    }

    /// <summary>
    /// A buffer of vertices.
    /// </summary>
    public class VertexBuffer
    {
        private int sizeInBytes;
        private BufferUsage usage;
        private Array data;

        /// <summary>
        /// Creates a vertex buffer of the given size.
        /// </summary>
        public VertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage)
        {
            this.sizeInBytes = sizeInBytes;
            this.usage = usage;
        }

        /// <summary>
        /// Keeps the vertices.
        /// </summary>
        public void SetData<T>(T[] data)
        {
            this.data = (T[])data.Clone();
        }

        /// <summary>
        /// Copies the kept vertices into the given array.
        /// </summary>
        public void GetData<T>(T[] data)
        {
            Array.Copy(this.data, data, data.Length);
        }
    }

    /// <summary>
    /// A buffer of indices.
    /// </summary>
    public class IndexBuffer
    {
        private Type indexType;
        private int elementCount;
        private BufferUsage usage;
        private Array data;

        /// <summary>
        /// Creates an index buffer of the given type and count.
        /// </summary>
        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int elementCount, BufferUsage usage)
        {
            this.indexType = indexType;
            this.elementCount = elementCount;
            this.usage = usage;
        }

        /// <summary>
        /// Keeps the indices.
        /// </summary>
        public void SetData<T>(T[] data)
        {
            this.data = (T[])data.Clone();
        }
    }

    /// <summary>
    /// One element of a vertex's layout.
    /// </summary>
    public struct VertexElement
    {
    }

    /// <summary>
    /// The layout of a vertex.
    /// </summary>
    public class VertexDeclaration
    {
        private VertexElement[] elements;

        /// <summary>
        /// Creates a declaration from its elements.
        /// </summary>
        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements)
        {
            this.elements = elements;
        }
    }

    /// <summary>
    /// A vertex with a position, a normal and a texture coordinate.
    /// </summary>
    public struct VertexPositionNormalTexture
    {
        /// <summary>
        /// The vertex's position.
        /// </summary>
        public Vector3 Position;

        /// <summary>
        /// The vertex's normal.
        /// </summary>
        public Vector3 Normal;

        /// <summary>
        /// The vertex's texture coordinate.
        /// </summary>
        public Vector2 TextureCoordinate;

        /// <summary>
        /// The size of one vertex: eight floats.
        /// </summary>
        public static int SizeInBytes
        {
            get { return 8 * sizeof(float); }
        }

        /// <summary>
        /// The elements of the vertex: position, normal and texture coordinate.
        /// </summary>
        public static readonly VertexElement[] VertexElements = new VertexElement[3];
    }

    /// <summary>
    /// Pools the parameters of effects.
    /// </summary>
    public class EffectPool
    {
    }

    /// <summary>
    /// An effect that parts are drawn with.
    /// </summary>
    public class Effect
    {
    }

    /// <summary>
    /// An effect with a material, a texture and lighting.
    /// </summary>
    public class BasicEffect : Effect
    {
        /// <summary>
        /// Creates a basic effect.
        /// </summary>
        public BasicEffect(GraphicsDevice device, EffectPool effectPool)
        {
        }

        private Vector3 diffuseColor;
        /// <summary>
        /// The diffuse colour of the material.
        /// </summary>
        public Vector3 DiffuseColor
        {
            get { return diffuseColor; }
            set { diffuseColor = value; }
        }

        private Vector3 emissiveColor;
        /// <summary>
        /// The emissive colour of the material.
        /// </summary>
        public Vector3 EmissiveColor
        {
            get { return emissiveColor; }
            set { emissiveColor = value; }
        }

        private Vector3 specularColor;
        /// <summary>
        /// The specular colour of the material.
        /// </summary>
        public Vector3 SpecularColor
        {
            get { return specularColor; }
            set { specularColor = value; }
        }

        private float specularPower;
        /// <summary>
        /// The specular power of the material.
        /// </summary>
        public float SpecularPower
        {
            get { return specularPower; }
            set { specularPower = value; }
        }

        private Texture2D texture;
        /// <summary>
        /// The texture to draw with.
        /// </summary>
        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        private bool textureEnabled;
        /// <summary>
        /// Whether the texture is drawn.
        /// </summary>
        public bool TextureEnabled
        {
            get { return textureEnabled; }
            set { textureEnabled = value; }
        }

        private bool lightingEnabled;
        /// <summary>
        /// Whether lighting is on.
        /// </summary>
        public bool LightingEnabled
        {
            get { return lightingEnabled; }
        }

        /// <summary>
        /// Turns on the default lighting.
        /// </summary>
        public void EnableDefaultLighting()
        {
            lightingEnabled = true;
        }
    }

    /// <summary>
    /// A two-dimensional texture.
    /// </summary>
    public class Texture2D
    {
        private string name;
        /// <summary>
        /// The name of the texture: the file it was made from.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        private byte[] data;

        /// <summary>
        /// Makes a texture from an image file.
        /// </summary>
        /// <param name="graphicsDevice">The device the texture is made for</param>
        /// <param name="filename">The image file's path</param>
        public static Texture2D FromFile(GraphicsDevice graphicsDevice, string filename)
        {
            Texture2D texture = new Texture2D();
            texture.data = File.ReadAllBytes(filename);
            texture.name = filename;
            return texture;
        }
    }
}
