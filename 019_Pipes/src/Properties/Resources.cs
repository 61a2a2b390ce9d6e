namespace Pipes.Properties
{
    /// <summary>
    /// The plug-in's resources. The palette's logo is a blank placeholder image.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap logo
        {
            get { return new System.Drawing.Bitmap(32, 32); }
        }
    }
}
