namespace dalrimex.Properties
{
    using System.Drawing;

    /// <summary>
    /// The status lamps. Their art is not in the project, so each lamp is a plain bitmap of its colour.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap red
        {
            get { return Lamp(Color.Red); }
        }

        internal static Bitmap green
        {
            get { return Lamp(Color.Lime); }
        }

        internal static Bitmap gray
        {
            get { return Lamp(Color.Gray); }
        }

        private static Bitmap Lamp(Color color)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(color);
            return bmp;
        }
    }
}
