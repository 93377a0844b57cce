/*
 * Splits a bitmap into hue, brightness and saturation, storing each as a grayscale bitmap and
 * counting its levels in a 256-bin histogram. The constructor reads each pixel from a copy of the
 * input and writes one gray level per band.
 */
using System.Drawing;

namespace AzImageModes
{
    /// <summary>
    /// Hue Saturation Value color model and their histograms, where hue is a color in the vibgyor
    /// </summary>
    public class HSV
    {
        public Bitmap HueBand;
        public Bitmap BrightnessBand;
        public Bitmap SaturationBand;

        public long[] HueHistogram;
        public long[] BrightnessHistogram;
        public long[] SaturationHistogram;

        public HSV(Bitmap BitmapImage)
        {
            Bitmap bmp = new Bitmap(BitmapImage);
            // Each band starts as a copy of the input so it has the same size, and every pixel is
            // then overwritten.
            HueBand = new Bitmap(BitmapImage);
            BrightnessBand = new Bitmap(BitmapImage);
            SaturationBand = new Bitmap(BitmapImage);

            HueHistogram = new long[256];
            BrightnessHistogram = new long[256];
            SaturationHistogram = new long[256];

            float a;
            for (int j = 0; j < bmp.Height; j++)
                for (int i = 0; i < bmp.Width; i++)
                {
                    // GetHue returns degrees, so dividing by 10 keeps hue near 0..36. For example,
                    // 185 degrees becomes gray 18, and only the low hue bins are used.
                    a = bmp.GetPixel(i, j).GetHue()/10;
                    HueBand
                     .SetPixel(i, j, System.Drawing.Color.FromArgb(((int)a), ((int)a), ((int)a)));
                    HueHistogram[(int)a]++;
                    //Brightness is 0-1, so you have to convert to 0-255
                    a = bmp.GetPixel(i, j).GetBrightness() * 255;
                    BrightnessBand
                        .SetPixel(i, j, System.Drawing.Color.FromArgb(((int)a), ((int)a), ((int)a)));
                    BrightnessHistogram[(int)a]++;
                    a = bmp.GetPixel(i, j).GetSaturation() * 255;
                    SaturationBand
                        .SetPixel(i, j, System.Drawing.Color.FromArgb(((int)a), ((int)a), ((int)a)));
                    SaturationHistogram[(int)a]++;
                }
            // Only the working copy is disposed; the three bands stay with the object.
            bmp.Dispose();
        }
    }
}
