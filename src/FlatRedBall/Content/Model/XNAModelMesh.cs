using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Content.Model
{
    /// <summary>
    /// A mesh of a model, attached to a bone, made of parts.
    /// </summary>
    public class XNAModelMesh
    {
        private string name;
        private XNAModelBone parentBone;
        private BoundingSphere boundingSphere;
        private VertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private XNAModelMeshPart[] meshParts;
        private object tag;

        /// <summary>
        /// The effects the parts are drawn with, each once.
        /// </summary>
        internal List<Effect> effects = new List<Effect>();

        /// <summary>
        /// Creates a model mesh.
        /// </summary>
        /// <param name="name">Name of the mesh</param>
        /// <param name="parentBone">The bone the mesh is attached to</param>
        /// <param name="boundingSphere">The sphere that bounds the mesh</param>
        /// <param name="vertexBuffer">The mesh's vertices</param>
        /// <param name="indexBuffer">The mesh's indices</param>
        /// <param name="meshParts">The parts of the mesh</param>
        /// <param name="tag">Any data of the caller's</param>
        public XNAModelMesh(string name, XNAModelBone parentBone, BoundingSphere boundingSphere,
            VertexBuffer vertexBuffer, IndexBuffer indexBuffer, XNAModelMeshPart[] meshParts, object tag)
        {
            this.name = name;
            this.parentBone = parentBone;
            this.boundingSphere = boundingSphere;
            this.vertexBuffer = vertexBuffer;
            this.indexBuffer = indexBuffer;
            this.meshParts = meshParts;
            this.tag = tag;
        }

        /// <summary>
        /// Name of the mesh.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The parts of the mesh.
        /// </summary>
        public XNAModelMeshPart[] MeshParts
        {
            get { return meshParts; }
        }
    }
}
