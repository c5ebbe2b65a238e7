using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Content;
using FlatRedBall.Content.Model;
using FlatRedBall.Content.Model.XLoader;
using FlatRedBall.Content.Model.XLoader.Templates;
using FlatRedBall.Graphics.Model;
using Xunit;

namespace FlatRedBall.Tests
{
    // Every test that builds a mesh stands in this one class, as XLoader.LoadType is static and one test sets it.
    public class MeshBuilderTests
    {
        // A quad of vertices 0-3 in material 1 and a triangle of vertices 4-6 in material 0. Vertex i is at
        // (i + 1, i + 2, i + 3), with the normal (i + 11, i + 12, i + 13) and the texture coordinate (i, -i).
        // Material k has the diffuse colour (c, 0, 0), emissive (0, c, 0), specular (0, 0, c) and power 10c, c = (k + 1) / 4.
        static MeshBuilder Builder(string textureFile, string modelFile = "Models\\box.x")
        {
            Directory.CreateDirectory("Models");
            File.WriteAllBytes(Path.Combine("Models", "texture.png"), new byte[] { 0 });

            GraphicsDevice device = new GraphicsDevice();
            MeshBuilder builder = new MeshBuilder(modelFile, device, new ContentManager(device));
            builder.Mesh.Name = "Box";
            builder.Mesh.nFaces = 2;
            builder.Mesh.Faces = new[] { new MeshFace { FaceVertexIndices = new[] { 0, 1, 2, 3 } }, new MeshFace { FaceVertexIndices = new[] { 4, 5, 6 } } };
            builder.Mesh.Vertices = Enumerable.Range(0, 7).Select(i => new Vector { x = i + 1, y = i + 2, z = i + 3 }).ToArray();
            builder.MeshNormals.nNormals = 7;
            builder.MeshNormals.Normals = Enumerable.Range(0, 7).Select(i => new Vector { x = i + 11, y = i + 12, z = i + 13 }).ToArray();
            builder.MeshNormals.FaceNormals = builder.Mesh.Faces;
            builder.TextureCoords.mTextureCoords = 7;
            builder.TextureCoords.TextureCoords = Enumerable.Range(0, 7).Select(i => new Coords2d { u = i, v = -i }).ToArray();
            builder.MaterialList.FaceIndexes = new[] { 1, 0 };
            for (int k = 0; k < 2; k++)
            {
                float c = (k + 1) / 4f;
                builder.Materials.Add(new Material { ColorRGBA = new ColorRGBA { red = c, alpha = 1 }, EmissiveColor = new ColorRGB { green = c },
                    SpecularColor = new ColorRGB { blue = c }, Power = 10 * c });
            }
            builder.TextureFileNames.Add(1, new TextureFilename { Filename = textureFile });
            return builder;
        }

        static XNAModelMesh Build(MeshBuilder builder)
        {
            return builder.BuildXNAModelMesh(new XNAModelBone { Name = "BoxBone" });
        }

        static VertexPositionNormalTexture[] Vertices(XNAModelMeshPart part)
        {
            VertexPositionNormalTexture[] vertices = new VertexPositionNormalTexture[part.NumVertices];
            part.VertexBuffer.GetData(vertices);
            return vertices;
        }

        // Checks that the part's vertices are the given input vertices, in order, with X and Z times the signs.
        static void AssertCorners(XNAModelMeshPart part, float xSign, float zSign, params int[] corners)
        {
            VertexPositionNormalTexture[] vertices = Vertices(part);
            Assert.Equal(corners.Length, vertices.Length);
            for (int i = 0; i < corners.Length; i++)
            {
                int c = corners[i];
                AssertVector(new Vector3(xSign * (c + 1), c + 2, zSign * (c + 3)), vertices[i].Position);
                AssertVector(new Vector3(xSign * (c + 11), c + 12, zSign * (c + 13)), vertices[i].Normal);
                Assert.Equal(new Vector2(c, -c), vertices[i].TextureCoordinate);
            }
        }

        static void AssertVector(Vector3 expected, Vector3 actual)
        {
            Assert.Equal(expected.X, actual.X, 0.0001f);
            Assert.Equal(expected.Y, actual.Y, 0.0001f);
            Assert.Equal(expected.Z, actual.Z, 0.0001f);
        }

        static void AssertMaterial(XNAModelMeshPart part, float c)
        {
            BasicEffect effect = (BasicEffect)part.Effect;
            Assert.Equal(new Vector3(c, 0, 0), effect.DiffuseColor);
            Assert.Equal(new Vector3(0, c, 0), effect.EmissiveColor);
            Assert.Equal(new Vector3(0, 0, c), effect.SpecularColor);
            Assert.Equal(10 * c, effect.SpecularPower);
            Assert.True(effect.LightingEnabled);
        }

        static void AssertDefaultMaterial(XNAModelMeshPart part)
        {
            BasicEffect effect = (BasicEffect)part.Effect;
            Assert.Equal(new Vector3(1, 1, 1), effect.DiffuseColor);
            Assert.Equal(new Vector3(0, 0, 0), effect.EmissiveColor);
            Assert.Equal(new Vector3(1, 1, 1), effect.SpecularColor);
            Assert.Equal(50f, effect.SpecularPower);
            Assert.False(effect.TextureEnabled);
            Assert.Null(effect.Texture);
        }

        [Fact]
        public void BuildXNAModelMesh_BuildsAPartPerMaterialWithItsEffect()
        {
            MeshBuilder builder = Builder("texture.png");
            XNAModelMesh mesh = Build(builder);

            Assert.Equal("BoxBone", mesh.Name);
            Assert.Equal(new[] { "Box_0", "Box_1" }, builder.parts.Select(p => p.Name));
            Assert.Equal(new[] { 1, 2 }, mesh.MeshParts.Select(p => p.PrimitiveCount));
            AssertCorners(mesh.MeshParts[0], -1, 1, 4, 5, 6);

            AssertMaterial(mesh.MeshParts[0], 0.25f);
            AssertMaterial(mesh.MeshParts[1], 0.5f);
            BasicEffect untextured = (BasicEffect)mesh.MeshParts[0].Effect;
            Assert.False(untextured.TextureEnabled);
            Assert.Null(untextured.Texture);
            BasicEffect textured = (BasicEffect)mesh.MeshParts[1].Effect;
            Assert.True(textured.TextureEnabled);
            Assert.Equal("texture.png", Path.GetFileName(textured.Texture.Name));

            Assert.Equal(mesh.MeshParts.Select(p => p.Effect), mesh.effects);
        }

        [Theory]
        [InlineData("Models/box.x", "Models/texture.png")]
        [InlineData("box.x", "texture.png")]
        public void TextureFile_IsLoadedFromTheModelsDirectory(string modelFile, string texturePath)
        {
            File.WriteAllBytes("texture.png", new byte[] { 0 });
            XNAModelMesh mesh = Build(Builder("texture.png", modelFile));

            Assert.Equal(texturePath, ((BasicEffect)mesh.MeshParts[1].Effect).Texture.Name.Replace(Path.DirectorySeparatorChar, '/'));
        }

        [Fact]
        public void MatrixToArray_ReturnsTheValuesRowByRow()
        {
            Matrix matrix = new Matrix { M11 = 1, M12 = 2, M13 = 3, M14 = 4, M21 = 5, M22 = 6, M23 = 7, M24 = 8,
                M31 = 9, M32 = 10, M33 = 11, M34 = 12, M41 = 13, M42 = 14, M43 = 15, M44 = 16 };

            Assert.Equal(Enumerable.Range(1, 16).Select(i => (float)i), MeshBuilder.MatrixToArray(matrix));
        }

        [Fact]
        public void QuadFace_BecomesTwoTrianglesInItsMaterial()
        {
            XNAModelMesh mesh = Build(Builder("texture.png"));

            AssertCorners(mesh.MeshParts[1], -1, 1, 0, 1, 2, 0, 2, 3);
        }

        [Theory]
        [InlineData(ModelLoadType.LeftHanded, -1, 1)]
        [InlineData(ModelLoadType.RightHanded, 1, -1)]
        public void LoadType_TurnsARightHandedModelAboutY(ModelLoadType loadType, float xSign, float zSign)
        {
            XLoader.LoadType = loadType;
            try
            {
                XNAModelMesh mesh = Build(Builder("texture.png"));

                AssertCorners(mesh.MeshParts[0], xSign, zSign, 4, 5, 6);
            }
            finally
            {
                XLoader.LoadType = ModelLoadType.LeftHanded;
            }
        }

        [Theory]
        [InlineData("Box", "Box_0")]
        [InlineData("", "Mesh_0")]
        public void NoMaterials_GiveOnePartWithTheDefaultMaterial(string meshName, string partName)
        {
            MeshBuilder builder = Builder("texture.png");
            builder.Mesh.Name = meshName;
            builder.Materials.Clear();
            XNAModelMesh mesh = Build(builder);

            Assert.Equal(partName, Assert.Single(builder.parts).Name);
            Assert.Equal(3, mesh.MeshParts[0].PrimitiveCount);
            AssertDefaultMaterial(mesh.MeshParts[0]);
        }

        [Fact]
        public void NoNormalsOrTextureCoords_GiveZeroVectors()
        {
            MeshBuilder builder = Builder("texture.png");
            builder.MeshNormals = new MeshNormals();
            builder.TextureCoords = new MeshTextureCoords();
            XNAModelMesh mesh = Build(builder);

            Assert.All(mesh.MeshParts.SelectMany(Vertices), v =>
            {
                Assert.Equal(new Vector3(), v.Normal);
                Assert.Equal(new Vector2(), v.TextureCoordinate);
            });
        }

        [Fact]
        public void UnusedMaterial_DropsItsPart()
        {
            MeshBuilder builder = Builder("texture.png");
            builder.MaterialList.FaceIndexes = new[] { 1, 1 };
            XNAModelMesh mesh = Build(builder);

            Assert.Equal("Box_1", Assert.Single(builder.parts).Name);
            Assert.Equal(3, Assert.Single(mesh.MeshParts).PrimitiveCount);
            AssertMaterial(mesh.MeshParts[0], 0.5f);
        }

        [Fact]
        public void MissingTextureFile_FallsBackToTheDefaultMaterial()
        {
            XNAModelMesh mesh = Build(Builder("missing.png"));

            AssertMaterial(mesh.MeshParts[0], 0.25f);
            AssertDefaultMaterial(mesh.MeshParts[1]);
        }
    }
}
