using FlatRedBall.Graphics.Model;

namespace FlatRedBall.Content.Model.XLoader
{
    /// <summary>
    /// Loads DirectX .x models.
    /// </summary>
    public static class XLoader
    {
        private static ModelLoadType loadType = ModelLoadType.LeftHanded;
        /// <summary>
        /// The handedness models are loaded in; .x files are left-handed.
        /// </summary>
        public static ModelLoadType LoadType
        {
            get { return loadType; }
            set { loadType = value; }
        }
    }
}
