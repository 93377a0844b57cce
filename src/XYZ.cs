using System.Drawing;

namespace AzImageModes
{
    /// <summary>
    /// XYZ format: XYZ color model, each color channel and its histogram
    /// </summary>
    public class XYZ
    {
        /// <summary>
        /// X channel of XYZ color model (blackish)
        /// </summary>
        public Bitmap XBand;
        /// <summary>
        /// Y channel of XYZ color model (blackish)
        /// </summary>
        public Bitmap YBand;
        /// <summary>
        /// Z channel of XYZ color model (blackish)
        /// </summary>
        public Bitmap ZBand;

        /// <summary>
        /// Histogram of X channel
        /// </summary>
        public long[] XHistogram;
        /// <summary>
        /// Histogram of Y channel
        /// </summary>
        public long[] YHistogram;
        /// <summary>
        /// Histogram of Z channel
        /// </summary>
        public long[] ZHistogram;

        /// <summary>
        /// XYZ band is of variables floats between 0 and 255. 
        /// </summary>
        /// <param name="BitmapImage"></param>
        public XYZ(Bitmap BitmapImage)
        {
            Bitmap bmp = new Bitmap(BitmapImage);
            Bitmap bmpx = new Bitmap(BitmapImage);
            Bitmap bmpy = new Bitmap(BitmapImage);
            Bitmap bmpz = new Bitmap(BitmapImage);

            XHistogram = new long[256];
            YHistogram = new long[256];
            ZHistogram = new long[256];
            
            float[,] x = new float[bmp.Width,bmp.Height];
            float[,] y = new float[bmp.Width, bmp.Height];
            float[,] z = new float[bmp.Width, bmp.Height];
            float R; 
            float G; 
            float B;

            for (int j = 0; j < bmp.Height; j++)
                for (int i = 0; i < bmp.Width; i++)
                {
                    //The values of XYZ were too small, so I multiply them by 5.65 to make them more visible. 
                    R = bmp.GetPixel(i, j).R;
                    G = bmp.GetPixel(i, j).G;
                    B = bmp.GetPixel(i, j).B;
                    // Each row of coefficients sums to 1.0, so white (255,255,255) gives 5.6507 *
                    // 255 / 10 = 144.09. The maximum is therefore 144, and bins above it stay
                    // empty.
                    x[i, j] = (float)(5.650675255693056 * ((.490) * R + (.310) * G + (.200) * B) / 10);
                    y[i, j] = (float)(5.650675255693056 * ((.17697) * R + (.81240) * G + (.01063) * B) / 10);
                    // All coefficients are non-negative, so x, y and z are never negative, and the
                    // casts below always index the histograms within range.
                    z[i, j] = (float)(5.650675255693056 * ((0) * R + (.01) * G + (.99) * B) / 10);

                    // The band is grey, with R, G and B all set to the same truncated value.
                    bmpx.SetPixel(i, j, System.Drawing.Color.FromArgb(((int)x[i,j]), ((int)x[i, j]), ((int)x[i, j])));
                    XHistogram[(int)x[i,j]] ++;
                    bmpy.SetPixel(i, j, System.Drawing.Color.FromArgb(((int)y[i,j]), ((int)y[i, j]), ((int)y[i, j])));
                    YHistogram[(int)y[i,j]] ++;
                    bmpz.SetPixel(i, j, System.Drawing.Color.FromArgb(((int)z[i,j]), ((int)z[i, j]), ((int)z[i, j])));
                    ZHistogram[(int)z[i,j]]++;
                }
            // The bands are copies of the working bitmaps, not the working bitmaps themselves.
            XBand = new Bitmap(bmpx);
            YBand = new Bitmap(bmpy);
            ZBand = new Bitmap(bmpz);
            bmp.Dispose(); bmpx.Dispose(); bmpy.Dispose(); bmpz.Dispose();
        }
    }
}
