namespace FlatRedBall.Content.Model
{
    /// <summary>
    /// A bone of a model that a mesh is attached to.
    /// </summary>
    public class XNAModelBone
    {
        private string name;
        /// <summary>
        /// Name of the bone.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
