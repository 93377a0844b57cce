using System.Drawing;

namespace AzImageModes
{
    /// <summary>
    /// Indivudal Red/Green/Blue channels and their histograms for each color channel
    /// </summary>
    public class RGB
    {
        /// <summary>
        /// The Red band of the bitmap image of unspecified size 
        /// </summary>
        public Bitmap RedBand;
        /// <summary>
        /// The Green band of the bitmap image of unspecified size 
        /// </summary>
        public Bitmap GreenBand;
        /// <summary>
        /// The Blue band of the bitmap image of unspecified size 
        /// </summary>
        public Bitmap BlueBand;

        /// <summary>
        /// Histogram for Red channel of RGB
        /// </summary>
        public long[] RedHistogram;
        /// <summary>
        /// Histogram for Green channel of RGB
        /// </summary>
        public long[] GreenHistogram;
        /// <summary>
        /// Histogram for Blue channel of RGB
        /// </summary>
        public long[] BlueHistogram;

        /// <summary>
        /// Red band has its respective histogram;
        /// Green band has its respective histogram;
        /// Blue band has its respective histogram
        /// </summary>
        /// <param name="BitmapImage">The aerial image of unspecified size. bitmap image of the red etc should be an RGB format</param>
        public RGB(Bitmap BitmapImage)
        {
            // This working copy is the only image read from, so the caller's bitmap is never read
            // inside the loop.
            Bitmap bmp = new Bitmap(BitmapImage);
            // Each band starts as a copy of the input so it has the same size, and every pixel is
            // then overwritten by the loop.
            RedBand = new Bitmap(BitmapImage);
            GreenBand = new Bitmap(BitmapImage);
            BlueBand = new Bitmap(BitmapImage);

            // There are 256 bins because a channel byte (0 to 255) is used directly as the index,
            // so no bounds check is needed.
            RedHistogram = new long[256];
            GreenHistogram = new long[256];
            BlueHistogram = new long[256];

            int a;
            for (int j = 0; j < bmp.Height; j++)
                for (int i = 0; i < bmp.Width; i++)
                {
                    //red channel
                        a = bmp.GetPixel(i, j).R;
                        // The three-argument FromArgb sets alpha to 255, so each band is opaque
                        // whatever the source alpha was.
                        RedBand.SetPixel(i, j, System.Drawing.Color.FromArgb(a, 0, 0));
                        // Each histogram sums to Width times Height, with one count per pixel.
                        RedHistogram[a]++;
                    //green channel
                        a = bmp.GetPixel(i, j).G;
                        GreenBand.SetPixel(i, j, System.Drawing.Color.FromArgb(0, a, 0));
                        GreenHistogram[a]++;
                    //blue channel
                        a = bmp.GetPixel(i, j).B;
                        BlueBand.SetPixel(i, j, System.Drawing.Color.FromArgb(0, 0, a));
                        BlueHistogram[a]++;
                }
            bmp.Dispose();
        }



    }
}
