namespace FlatRedBall.Graphics.Model
{
    /// <summary>
    /// The handedness a model is loaded in.
    /// </summary>
    public enum ModelLoadType
    {
        /// <summary>
        /// As .x files are: left-handed.
        /// </summary>
        LeftHanded,

        /// <summary>
        /// Turned 180 degrees about Y for a right-handed world.
        /// </summary>
        RightHanded
    }
}
