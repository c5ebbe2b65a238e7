using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Content.Model
{
    /// <summary>
    /// A part of a model mesh: the triangles drawn with one effect.
    /// </summary>
    public class XNAModelMeshPart
    {
        private int streamOffset;
        private int baseVertex;
        private int numVertices;
        private int startIndex;
        private int primitiveCount;
        private VertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private VertexDeclaration vertexDeclaration;
        private object tag;

        /// <summary>
        /// Creates a mesh part.
        /// </summary>
        /// <param name="streamOffset">Offset of the part in the vertex stream</param>
        /// <param name="baseVertex">Offset added to each index</param>
        /// <param name="numVertices">Number of vertices the part uses</param>
        /// <param name="startIndex">First index of the part</param>
        /// <param name="primitiveCount">Number of triangles</param>
        /// <param name="vertexBuffer">The part's vertices</param>
        /// <param name="indexBuffer">The part's indices</param>
        /// <param name="vertexDeclaration">The layout of the vertices</param>
        /// <param name="tag">Any data of the caller's</param>
        public XNAModelMeshPart(int streamOffset, int baseVertex, int numVertices, int startIndex, int primitiveCount,
            VertexBuffer vertexBuffer, IndexBuffer indexBuffer, VertexDeclaration vertexDeclaration, object tag)
        {
            this.streamOffset = streamOffset;
            this.baseVertex = baseVertex;
            this.numVertices = numVertices;
            this.startIndex = startIndex;
            this.primitiveCount = primitiveCount;
            this.vertexBuffer = vertexBuffer;
            this.indexBuffer = indexBuffer;
            this.vertexDeclaration = vertexDeclaration;
            this.tag = tag;
        }

        /// <summary>
        /// Number of vertices the part uses.
        /// </summary>
        public int NumVertices
        {
            get { return numVertices; }
        }

        /// <summary>
        /// Number of triangles.
        /// </summary>
        public int PrimitiveCount
        {
            get { return primitiveCount; }
        }

        /// <summary>
        /// The part's vertices.
        /// </summary>
        public VertexBuffer VertexBuffer
        {
            get { return vertexBuffer; }
        }

        private Effect effect;
        /// <summary>
        /// The effect the part is drawn with.
        /// </summary>
        public Effect Effect
        {
            get { return effect; }
            set { effect = value; }
        }
    }
}
