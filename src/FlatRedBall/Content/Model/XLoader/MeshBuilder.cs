/*
 * Converts parsed mesh data (positions, face indices, normals, texture coordinates, per-face
 * material indices, materials and texture file names) into an XNAModelMesh with one drawable part
 * per material. BuildXNAModelMesh drives the work: BuildFaces expands every source face into
 * triangles, BuildParts groups those triangles by material and gives each group its colors and
 * texture, and MeshPart.BuildVerticies flattens each group into unshared vertices with sequential
 * indices. Each resulting part gets its own vertex buffer, index buffer and BasicEffect. Every
 * step reads the public properties (Mesh, MeshNormals, TextureCoords, MaterialList, Materials,
 * TextureFileNames) as they stand at the moment BuildXNAModelMesh is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Content.Model.XLoader.Templates;

namespace FlatRedBall.Content.Model.XLoader
{
    /// <summary>
    /// Builds a model mesh from an FMesh
    /// </summary>
    class MeshBuilder
    {
        /// <summary>
        /// A named group of parts with a transform; its constructor starts with an empty name, an
        /// empty part list and the identity matrix.
        /// </summary>
        public class ModelMesh
        {
            private string name;
            /// <summary>
            /// Name of the Model Mesh...not is the same as the Bone name its attached to
            /// </summary>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            private List<MeshPart> parts;
            /// <summary>
            /// Parts of the ModelMesh
            /// </summary>
            public List<MeshPart> Parts
            {
                get { return parts; }
                set { parts = value; }
            }

            private Matrix transform;
            /// <summary>
            /// Transform of the ModelMesh
            /// </summary>
            public Matrix Transform
            {
                get { return transform; }
                set { transform = value; }
            }

            /// <summary>
            /// Creates a new ModelMesh
            /// </summary>
            public ModelMesh()
            {
                Name = "";
                Parts = new List<MeshPart>();
                Transform = Matrix.Identity;
            }           
        }

        /// <summary>
        /// Source geometry: BuildFaces reads nFaces, Vertices and Faces from it, and BuildParts
        /// uses its Name as the prefix for part names.
        /// </summary>
        Templates.Mesh mesh;
        /// <summary>
        /// The mesh data the model mesh is built from
        /// </summary>
        public Templates.Mesh Mesh
        {
            get { return mesh; }
            set { mesh = value; }
        }

        Templates.Frame frame;
        /// <summary>
        /// The frame associated with the mesh
        /// </summary>
        public Templates.Frame Frame
        {
            get { return frame; }
            set { frame = value; }
        }

        /// <summary>
        /// Path of the model file given to the constructor; FileLocation cuts it back to its folder
        /// so texture names are resolved next to the model.
        /// </summary>
        internal string fileName = "";
        /// <summary>
        /// Creates a model mesh from an FMesh
        /// </summary>
        /// <param name="fileLocation">Location of the model's file</param>
        /// <param name="device">The current GraphicsDevice</param>
        /// <param name="manager">The content manager used to load textures</param>
        public MeshBuilder(string fileLocation, GraphicsDevice device, ContentManager manager)
        {
            fileName = fileLocation;
            Mesh = new Templates.Mesh();
            // With an empty name BuildParts names the parts "Mesh_0", "Mesh_1" and so on, unless
            // Name is replaced before building.
            Mesh.Name = "";

            // Every container starts empty. While Materials has no entries, each face gets
            // material 0 and BuildParts produces a single part with default colors.
            MeshNormals = new MeshNormals();
            MaterialList = new MeshMaterialList();
            Materials = new List<Material>();
            TextureFileNames = new Dictionary<int, TextureFilename>();
            TextureCoords = new MeshTextureCoords();
            this.Device = device;
            this.Content = manager;
        }

        /// <summary>
        /// Results of the most recent BuildXNAModelMesh call; after that call parts holds only the
        /// parts that received at least one face.
        /// </summary>
        internal List<MeshFace> faces;
        internal List<MeshPart> parts;
        /// <summary>
        /// Builds faces, then material parts, then uploads each part to its own buffers with a
        /// BasicEffect configured from its material; the bone supplies the mesh name and parent.
        /// </summary>
        public XNAModelMesh BuildXNAModelMesh(XNAModelBone meshBone)
        {
            faces = BuildFaces();
            parts = BuildParts(faces);

            List<XNAModelMeshPart> allParts = new List<XNAModelMeshPart>();

            // Walks backwards so that removing an empty part does not shift the indexes of the
            // parts still to be checked.
            for (int z = parts.Count - 1; z >= 0; z--)
            {
                if (parts[z].MeshFaces.Count == 0)
                {
                    parts.Remove(parts[z]);
                }
            }

            // Running totals across all parts, used to size the overall buffers passed to the new
            // mesh.
            int numVerticies = 0;
            int numIndicies = 0;
            foreach (MeshPart part in parts)
            {
                // The buffer size in bytes is the vertex count times the per-vertex stride, for
                // example 6 vertices times VertexPositionNormalTexture.SizeInBytes.
                VertexBuffer vBuffer = new VertexBuffer(Device, part.Vertices.Length * VertexPositionNormalTexture.SizeInBytes, BufferUsage.WriteOnly);
                vBuffer.SetData<VertexPositionNormalTexture>(part.Vertices);

                numVerticies += part.Vertices.Length;

                // Uses 32-bit int indices; after BuildVerticies these are simply 0 to vertex count
                // minus 1.
                IndexBuffer iBuffer = new IndexBuffer(Device, typeof(int), part.Indexes.Length, BufferUsage.WriteOnly);
                iBuffer.SetData<int>(part.Indexes);

                numIndicies += part.Indexes.Length;

                XNAModelMeshPart xnaPart;
                // Every face is a triangle that BuildVerticies expanded into three vertices, so
                // MeshFaces.Count * 3 equals part.Vertices.Length and MeshFaces.Count is the
                // triangle count.
                xnaPart = new XNAModelMeshPart(0, 0, part.MeshFaces.Count * 3, 0, part.MeshFaces.Count, vBuffer, iBuffer, new VertexDeclaration(Device, VertexPositionNormalTexture.VertexElements), null);

                // Each part gets a new BasicEffect whose diffuse, emissive and specular colors are
                // converted from the part's material colors to Vector3.
                xnaPart.Effect = new BasicEffect(Device, null);
                (xnaPart.Effect as BasicEffect).DiffuseColor = part.Material.DiffuseColor.ToVector3();
                (xnaPart.Effect as BasicEffect).EmissiveColor = part.Material.EmissiveColor.ToVector3();
                (xnaPart.Effect as BasicEffect).SpecularColor = part.Material.SpecularColor.ToVector3();
                (xnaPart.Effect as BasicEffect).SpecularPower = part.Material.SpecularPower;
       
                // A texture is set only when BuildParts managed to load one; otherwise the effect
                // draws untextured using the material colors alone.
                if (part.Material.Texture != null)
                {
                    (xnaPart.Effect as BasicEffect).Texture = part.Material.Texture;
                    (xnaPart.Effect as BasicEffect).TextureEnabled = true;
                }
                (xnaPart.Effect as BasicEffect).EnableDefaultLighting();

                allParts.Add(xnaPart);
            }

            // Sized from the totals summed over all parts in the loop above.
            VertexBuffer overallVertex = new VertexBuffer(Device, numVerticies * VertexPositionNormalTexture.SizeInBytes, BufferUsage.None);
            IndexBuffer overallIndex = new IndexBuffer(Device, typeof(int), numIndicies, BufferUsage.None);

      

            // The mesh takes the bone's name and keeps a default bounding sphere.
            XNAModelMesh newMesh = new XNAModelMesh(meshBone.Name, meshBone, new BoundingSphere(), overallVertex, overallIndex, allParts.ToArray(), null);

            // Gathers the parts' effects into the mesh's effect list, skipping any effect that is
            // already in it.
            foreach (XNAModelMeshPart part in newMesh.MeshParts)
            {
                if (!newMesh.effects.Contains(part.Effect))
                    newMesh.effects.Add(part.Effect);
            }


            return newMesh;
        }

        /// <summary>
        /// Produces one MeshFace per triangle; source quads produce two, and faces with more than
        /// four indices produce only the triangle made from their first three corners.
        /// </summary>
        List<MeshFace> BuildFaces()
        {
            // Zero leaves vertices unchanged. For right-handed loading, a 180° turn about Y maps
            // (x, y, z) to roughly (-x, y, -z), up to float rounding.
            float angle = 0;

            if (XLoader.LoadType == FlatRedBall.Graphics.Model.ModelLoadType.RightHanded)
                angle = 180f;

            List<MeshFace> tmpFaces = new List<MeshFace>();

            // Indexed by source face, so i also indexes MaterialList.FaceIndexes and
            // MeshNormals.FaceNormals, which hold one entry per source face.
            for (int i = 0; i < Mesh.nFaces; i++)
            {
                MeshFace face = new MeshFace();
                face.Verticies = new Vector3[3];
                face.Normals = new Vector3[3];
                face.TextureCoords = new Vector2[3];

                // With no materials every face falls into the single part BuildParts creates for
                // index 0.
                if (Materials.Count == 0)
                    face.MaterialID = 0;
                else
                    face.MaterialID = MaterialList.FaceIndexes[i];


                // Positions are looked up through the face's vertex index list.
                face.Verticies[0] = Vector.ToVector3(Mesh.Vertices[Mesh.Faces[i].FaceVertexIndices[0]]);

                // Normals use their own per-face index list; when there are no normals the array
                // keeps zero vectors.
                if (MeshNormals.nNormals > 0)
                    face.Normals[0] = Vector.ToVector3(MeshNormals.Normals[MeshNormals.FaceNormals[i].FaceVertexIndices[0]]);

                // Texture coordinates are indexed by the position index, giving one UV per mesh
                // vertex; when there are none they stay (0, 0).
                if (TextureCoords.mTextureCoords > 0)
                    face.TextureCoords[0] = Coords2d.ToVector2(TextureCoords.TextureCoords[Mesh.Faces[i].FaceVertexIndices[0]]);

                face.Verticies[1] = Vector.ToVector3(Mesh.Vertices[Mesh.Faces[i].FaceVertexIndices[1]]);

                if (MeshNormals.nNormals > 0)
                    face.Normals[1] = Vector.ToVector3(MeshNormals.Normals[MeshNormals.FaceNormals[i].FaceVertexIndices[1]]);

                if (TextureCoords.mTextureCoords > 0)
                    face.TextureCoords[1] = Coords2d.ToVector2(TextureCoords.TextureCoords[Mesh.Faces[i].FaceVertexIndices[1]]);

                face.Verticies[2] = Vector.ToVector3(Mesh.Vertices[Mesh.Faces[i].FaceVertexIndices[2]]);

                if (MeshNormals.nNormals > 0)
                    face.Normals[2] = Vector.ToVector3(MeshNormals.Normals[MeshNormals.FaceNormals[i].FaceVertexIndices[2]]);

                if (TextureCoords.mTextureCoords > 0)
                    face.TextureCoords[2] = Coords2d.ToVector2(TextureCoords.TextureCoords[Mesh.Faces[i].FaceVertexIndices[2]]);


                #region if the model needs to be converted to RH
                // Only positions and normals are rotated; texture coordinates keep their values.
                if (Mesh.Faces[i].FaceVertexIndices.Length >= 3)
                {
                    Matrix rotate = Matrix.CreateRotationY(MathHelper.ToRadians(angle));
                    face.Verticies[0] = Vector3.Transform(face.Verticies[0], rotate);
                    face.Verticies[1] = Vector3.Transform(face.Verticies[1], rotate);
                    face.Verticies[2] = Vector3.Transform(face.Verticies[2], rotate);

                    face.Normals[0] = Vector3.Transform(face.Normals[0], rotate);
                    face.Normals[1] = Vector3.Transform(face.Normals[1], rotate);
                    face.Normals[2] = Vector3.Transform(face.Normals[2], rotate);
                }
                #endregion

                tmpFaces.Add(face);

                // A quad with corners a, b, c, d is split into triangles (a, b, c), built above,
                // and (a, c, d), built here.
                if (Mesh.Faces[i].FaceVertexIndices.Length == 4)
                {
                    face = new MeshFace();
                    // The second triangle belongs to the same material as the first half of the
                    // quad.
                    face.MaterialID = tmpFaces[tmpFaces.Count - 1].MaterialID;
                    face.Verticies = new Vector3[3];
                    face.Normals = new Vector3[3];
                    face.TextureCoords = new Vector2[3];

                    // The corners are assigned as 0 = a, 1 = c, 2 = d. The normal and
                    // texture-coordinate writes below are made in a different order, but each one
                    // lands in the slot of its matching corner.
                    face.Verticies[0] = Vector.ToVector3(Mesh.Vertices[Mesh.Faces[i].FaceVertexIndices[0]]);

                    if (MeshNormals.nNormals > 0)
                        face.Normals[2] = Vector.ToVector3(MeshNormals.Normals[MeshNormals.FaceNormals[i].FaceVertexIndices[3]]);

                    if (TextureCoords.mTextureCoords > 0)
                        face.TextureCoords[2] = Coords2d.ToVector2(TextureCoords.TextureCoords[Mesh.Faces[i].FaceVertexIndices[3]]);

                    face.Verticies[1] = Vector.ToVector3(Mesh.Vertices[Mesh.Faces[i].FaceVertexIndices[2]]);

                    if (MeshNormals.nNormals > 0)
                        face.Normals[1] = Vector.ToVector3(MeshNormals.Normals[MeshNormals.FaceNormals[i].FaceVertexIndices[2]]);

                    if (TextureCoords.mTextureCoords > 0)
                        face.TextureCoords[1] = Coords2d.ToVector2(TextureCoords.TextureCoords[Mesh.Faces[i].FaceVertexIndices[2]]);

                    face.Verticies[2] = Vector.ToVector3(Mesh.Vertices[Mesh.Faces[i].FaceVertexIndices[3]]);

                    if (MeshNormals.nNormals > 0)
                        face.Normals[0] = Vector.ToVector3(MeshNormals.Normals[MeshNormals.FaceNormals[i].FaceVertexIndices[0]]);

                    if (TextureCoords.mTextureCoords > 0)
                        face.TextureCoords[0] = Coords2d.ToVector2(TextureCoords.TextureCoords[Mesh.Faces[i].FaceVertexIndices[0]]);

                    #region if the model needs to be converted to RH
                    // Applies the same handedness rotation as the first triangle so both halves of
                    // the quad stay aligned.
                    Matrix rotate = Matrix.CreateRotationY(MathHelper.ToRadians(angle));
                    face.Verticies[0] = Vector3.Transform(face.Verticies[0], rotate);
                    face.Verticies[1] = Vector3.Transform(face.Verticies[1], rotate);
                    face.Verticies[2] = Vector3.Transform(face.Verticies[2], rotate);

                    face.Normals[0] = Vector3.Transform(face.Normals[0], rotate);
                    face.Normals[1] = Vector3.Transform(face.Normals[1], rotate);
                    face.Normals[2] = Vector3.Transform(face.Normals[2], rotate);
                    #endregion

                    tmpFaces.Add(face);
                }
            }

            return tmpFaces;

        }

        /// <summary>
        /// Creates one MeshPart per material index, sets its colors and texture, assigns it the
        /// faces with that MaterialID, and builds its vertices.
        /// </summary>
        List<MeshPart> BuildParts(List<MeshFace> faces)
        {
            MeshPart[] parts = new MeshPart[Materials.Count];

            // With no materials a single part is still made, so that every face (all with
            // MaterialID 0) has a home.
            if (Materials.Count == 0)
                parts = new MeshPart[1];

            TextureFilename file = new TextureFilename();

            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = new MeshPart();

                // For example, a mesh named "Hull" with two materials yields parts "Hull_0" and
                // "Hull_1".
                if (Mesh.Name.Length != 0)
                    parts[i].Name = Mesh.Name + "_" + i;
                else
                    parts[i].Name = "Mesh_" + i;

                #region Set Material
                // When Materials is empty, Materials[i] throws and the catch below applies the
                // default colors.
                try
                {
                    parts[i].Material.DiffuseColor = ColorRGBA.ToColor(Materials[i].ColorRGBA);
                    parts[i].Material.EmissiveColor = ColorRGB.ToColor(Materials[i].EmissiveColor);
                    // Glossiness is fixed at 85 whatever the source material says.
                    parts[i].Material.Glossiness = 85f;
                    parts[i].Material.SpecularColor = ColorRGB.ToColor(Materials[i].SpecularColor);
                    parts[i].Material.SpecularPower = Materials[i].Power;

                    // TextureFileNames is keyed by material index, so part i takes the texture
                    // entry stored under key i, if there is one.
                    if (TextureFileNames.TryGetValue(i, out file))
                    {
                            try
                            {
                                // The texture name is appended to the model's folder, for example
                                // "Content/Models/" + "hull.png".
                                parts[i].Material.Texture = Content.Load<Texture2D>(FileLocation(fileName) + file.Filename);
                                parts[i].Material.EnableTexture = true;
                            }
                            catch (Exception ex)
                            {
                                // This FileNotFoundException is itself caught by the outer catch,
                                // so a texture that fails to load leaves the part with default
                                // colors and no texture.
                                throw new System.IO.FileNotFoundException(file.Filename + " could not be found in the directory of the Model Location");
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Fallback material: white diffuse, black emissive, white specular and power
                    // 50. These replace any colors already set in the try block.
                    parts[i].Material.DiffuseColor = Color.White;
                    parts[i].Material.EmissiveColor = Color.Black;
                    parts[i].Material.Glossiness = 85f;
                    parts[i].Material.SpecularColor = Color.White;
                    parts[i].Material.SpecularPower = 50f;
                }
                #endregion

                // Every face is checked against every part; a face whose MaterialID is not below
                // parts.Length ends up in no part.
                foreach (MeshFace face in faces)
                {
                    if (face.MaterialID == i)
                    {
                        parts[i].MeshFaces.Add(face);
                    }
                }
            }

            List<MeshPart> tmpParts = new List<MeshPart>();

            for (int i = 0; i < parts.Length; i++)
            {
                // At this stage Indexes holds positions in MeshFaces (0 to face count minus 1),
                // which BuildVerticies reads and then replaces with vertex indices.
                parts[i].Indexes = new int[parts[i].MeshFaces.Count];

                for (int z = 0; z < parts[i].Indexes.Length; z++)
                {
                    parts[i].Indexes[z] = z;
                }

                // Must run after Indexes is filled, since it reads one face per index.
                parts[i].BuildVerticies();

                tmpParts.Add(parts[i]);
            }

            return tmpParts;
        }

        /// <summary>
        /// Converts an XNA Matrix to a float array
        /// </summary>
        /// <param name="matrix">The Matrix to convert</param>
        /// <returns>A float array of the Matrix</returns>
        public static float[] MatrixToArray(Matrix matrix)
        {
            // The matrix elements are laid out row by row: M11 to M14 first, M41 to M44 last.
            return new float[16] { matrix.M11, matrix.M12, matrix.M13, matrix.M14,
                                 matrix.M21, matrix.M22, matrix.M23, matrix.M24,
                                  matrix.M31, matrix.M32, matrix.M33, matrix.M34,
                                  matrix.M41, matrix.M42, matrix.M43, matrix.M44};
        }

        /// <summary>
        /// Returns the folder portion of a path, keeping its trailing separator and accepting
        /// either '/' or '\'.
        /// </summary>
        string FileLocation(string modelLocation)
        {
            string modFileLocation = modelLocation;
            // "Content/Models/ship.x" becomes "Content/Models/". A name with no separator gives -1
            // + 1 = 0, so the whole string is removed and the result is "".
            modFileLocation = modFileLocation.Remove(modFileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1, modFileLocation.Length - (modFileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1));          

            // Surrounding whitespace is trimmed so it does not end up in the texture path.
            return modFileLocation.Trim();
        }

        /// <summary>
        /// Device used to create every vertex buffer, index buffer and BasicEffect in
        /// BuildXNAModelMesh.
        /// </summary>
        GraphicsDevice device;
        /// <summary>
        /// The GraphicsDevice associated with the Mesh
        /// </summary>
        public GraphicsDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        Templates.MeshNormals meshNormals;
        /// <summary>
        /// Stores object's normals
        /// </summary>
        public MeshNormals MeshNormals
        {
            get { return meshNormals; }
            set { meshNormals = value; }
        }

        Templates.MeshTextureCoords textureCoords;
        /// <summary>
        /// Stores texture coordinates for an FMesh.
        /// </summary>
        public MeshTextureCoords TextureCoords
        {
            get { return textureCoords; }
            set { textureCoords = value; }
        }

        Templates.MeshMaterialList meshMaterialList;
        /// <summary>
        /// Stores material information of an object.
        /// </summary>
        public MeshMaterialList MaterialList
        {
            get { return meshMaterialList; }
            set { meshMaterialList = value; }
        }

        /// <summary>
        /// Indexed by part number in BuildParts; material i sets the colors of part i.
        /// </summary>
        List<Templates.Material> materials;
        /// <summary>
        /// A collection of an object's materials.
        /// </summary>
        public List<Material> Materials
        {
            get { return materials; }
            set { materials = value; }
        }

        /// <summary>
        /// Key is the material index that the texture belongs to.
        /// </summary>
        private Dictionary<int, TextureFilename> textureFileNames;
        /// <summary>
        /// Texture file names that are used by an FMesh
        /// </summary>
        public Dictionary<int, TextureFilename> TextureFileNames
        {
            get { return textureFileNames; }
            set { textureFileNames = value; }
        }

        /// <summary>
        /// Loads the part textures named in TextureFileNames.
        /// </summary>
        private ContentManager content;
        /// <summary>
        /// The current content manager associated with the Mesh
        /// </summary>
        public ContentManager Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// Material values for one part; BuildParts fills them and BuildXNAModelMesh copies them
        /// into the part's BasicEffect.
        /// </summary>
        public class MeshMaterial
        {
            private bool enableTexture;
            /// <summary>
            /// Boolean value to determine whether the texture is visible or not.
            /// </summary>
            public bool EnableTexture
            {
                get { return enableTexture; }
                set { enableTexture = value; }
            }

            private TextureFilename textureFileName;
            /// <summary>
            /// Name of the texture.
            /// </summary>
            public TextureFilename TextureFileName
            {
                get { return textureFileName; }
                set { textureFileName = value; }
            }

            private Texture2D texture;
            /// <summary>
            /// Texture of the Mesh.
            /// </summary>
            public Texture2D Texture
            {
                get { return texture; }
                set { texture = value; }
            }

            private Color diffuseColor;
            /// <summary>
            /// Diffuse color of the Material.
            /// </summary>
            public Color DiffuseColor
            {
                get { return diffuseColor; }
                set { diffuseColor = value; }
            }

            private Color specularColor;
            /// <summary>
            /// Specular color of the Material.
            /// </summary>
            public Color SpecularColor
            {
                get { return specularColor; }
                set { specularColor = value; }
            }

            private Color emissiveColor;
            /// <summary>
            /// Emissive color of the Material.
            /// </summary>
            public Color EmissiveColor
            {
                get { return emissiveColor; }
                set { emissiveColor = value; }
            }

            private float specularPower;
            /// <summary>
            /// Specular Power of the Material
            /// </summary>
            public float SpecularPower
            {
                get { return specularPower; }
                set { specularPower = value; }
            }

            private float glossiness;
            /// <summary>
            /// Glossiness of the Material
            /// </summary>
            public float Glossiness
            {
                get { return glossiness; }
                set { glossiness = value; }
            }

        }

        /// <summary>
        /// One material's triangles, together with the vertex and index arrays built from them for
        /// upload.
        /// </summary>
        public class MeshPart
        {
            private GraphicsDevice device;
            internal GraphicsDevice Device
            {
                get { return device; }
                set { device = value; }
            }

            /// <summary>
            /// Starts with no faces, a default material and the identity transform, ready for
            /// BuildParts to fill.
            /// </summary>
            public MeshPart()
            {
                MeshFaces = new List<MeshFace>();
                Material = new MeshMaterial();
                Transforms = Matrix.Identity;
            }

            private string name;
            /// <summary>
            /// The Name of the MeshPart
            /// </summary>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            private ModelMesh parent;
            /// <summary>
            /// The Parent of the MeshPart
            /// </summary>
            public ModelMesh Parent
            {
                get { return parent; }
                set { parent = value; }
            }

            private List<MeshFace> meshFaces;
            /// <summary>
            /// Faces associated with the MeshPart
            /// </summary>
            public List<MeshFace> MeshFaces
            {
                get { return meshFaces; }
                set { meshFaces = value; }
            }

            private MeshMaterial material;
            /// <summary>
            /// Material of the MeshPart
            /// </summary>
            public MeshMaterial Material
            {
                get { return material; }
                set { material = value; }
            }

            private VertexPositionNormalTexture[] vertices;
            /// <summary>
            /// Vertices of the MeshPart
            /// </summary>
            public VertexPositionNormalTexture[] Vertices
            {
                get { return vertices; }
                set { vertices = value; }
            }

           
            /// <summary>
            /// Holds face positions before BuildVerticies runs and vertex positions after it.
            /// </summary>
            private int[] indexes;
            /// <summary>
            /// Indexes of the MeshPart
            /// </summary>
            public int[] Indexes
            {
                get { return indexes; }
                set { indexes = value; }
            }

            private Matrix transform;
            /// <summary>
            /// Transform of the MeshPart
            /// </summary>
            public Matrix Transforms
            {
                get { return transform; }
                set { transform = value; }
            }

            internal bool initializeEffect = true;

            /// <summary>
            /// Expands every indexed face into three separate vertices, so no vertex is shared; 2
            /// faces become 6 vertices with indices 0 to 5.
            /// </summary>
            internal void BuildVerticies()
            {
                // Three vertices per listed face.
                Vertices = new VertexPositionNormalTexture[Indexes.Length * 3];

                int verIndex = 0;
                for (int i = 0; i < Indexes.Length * 3; i += 3)
                {
                    Vertices[i].Position = MeshFaces[Indexes[verIndex]].Verticies[0];
                    // X of every position is negated, a mirror across the YZ plane, which also
                    // reverses the apparent winding of each triangle. Combined with the
                    // right-handed rotation in BuildFaces, (1, 2, 3) becomes (-1, 2, -3) and then
                    // (1, 2, -3); without that rotation it becomes (-1, 2, 3).
                    Vertices[i].Position.X *= -1f;
                    Vertices[i + 1].Position = MeshFaces[Indexes[verIndex]].Verticies[1];
                    Vertices[i + 1].Position.X *= -1f;
                    Vertices[i + 2].Position = MeshFaces[Indexes[verIndex]].Verticies[2];
                    Vertices[i + 2].Position.X *= -1f;

                    Vertices[i].Normal = MeshFaces[Indexes[verIndex]].Normals[0];
                    // Normals are mirrored the same way so that lighting matches the flipped
                    // positions.
                    Vertices[i].Normal.X *= -1f;
                    Vertices[i + 1].Normal = MeshFaces[Indexes[verIndex]].Normals[1];
                    Vertices[i + 1].Normal.X *= -1f;
                    Vertices[i + 2].Normal = MeshFaces[Indexes[verIndex]].Normals[2];
                    Vertices[i + 2].Normal.X *= -1f;

                    // Texture coordinates are copied unchanged; only positions and normals are
                    // mirrored.
                    Vertices[i].TextureCoordinate = MeshFaces[Indexes[verIndex]].TextureCoords[0];
                    Vertices[i + 1].TextureCoordinate = MeshFaces[Indexes[verIndex]].TextureCoords[1];
                    Vertices[i + 2].TextureCoordinate = MeshFaces[Indexes[verIndex]].TextureCoords[2];

                    verIndex++;
                }

                // Replaces the face indexes with a straight 0 to n-1 vertex list, matching the
                // one-vertex-per-corner layout built above.
                Indexes = new int[Vertices.Length];
                for (int i = Indexes.Length - 1; i >= 0; i--)
                {
                    Indexes[i] = i;
                }
            }
        }

        /// <summary>
        /// One triangle: every array has three entries, one per corner, in the same order.
        /// </summary>
        public class MeshFace
        {
            private Vector3[] verticies;
            /// <summary>
            /// Verticies that make up the face
            /// </summary>
            public Vector3[] Verticies
            {
                get { return verticies; }
                set { verticies = value; }
            }

            private Vector3[] normals;
            /// <summary>
            /// Normals that make up the face
            /// </summary>
            public Vector3[] Normals
            {
                get { return normals; }
                set { normals = value; }
            }

            private Vector2[] textureCoords;
            /// <summary>
            /// Texture coordinates of the face
            /// </summary>
            public Vector2[] TextureCoords
            {
                get { return textureCoords; }
                set { textureCoords = value; }
            }

            /// <summary>
            /// Index of the material, and therefore of the part in BuildParts, that this triangle
            /// belongs to.
            /// </summary>
            private int materialID;
            /// <summary>
            /// ID of the face's material
            /// </summary>
            public int MaterialID
            {
                get { return materialID; }
                set { materialID = value; }
            }
        }
    }
}
