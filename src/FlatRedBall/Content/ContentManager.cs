using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Content
{
    /// <summary>
    /// Loads content from files.
    /// </summary>
    public class ContentManager
    {
        private GraphicsDevice graphicsDevice;

        /// <summary>
        /// Creates a content manager that loads for a device.
        /// </summary>
        /// <param name="graphicsDevice">The device content is loaded for</param>
        public ContentManager(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        /// <summary>
        /// Loads the texture file at a path; a '\' in the path separates directories.
        /// </summary>
        /// <typeparam name="T">Texture2D: the only content the model loader asks for</typeparam>
        /// <param name="assetName">The path of the file</param>
        public T Load<T>(string assetName)
        {
            string path = assetName.Replace('\\', Path.DirectorySeparatorChar);
            return (T)(object)Texture2D.FromFile(graphicsDevice, path);
        }
    }
}
