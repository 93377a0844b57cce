using System;
using System.Drawing;

namespace AzImageModes
{
    /// <summary>
    /// LUV color model and its respective histograms
    /// </summary>
    public class LUV
    {
        /// <summary>
        /// L channel of LUV color model (grey)
        /// </summary>
        public Bitmap LBand;
        /// <summary>
        /// U channel of LUV color model (blackish)
        /// </summary>
        public Bitmap UBand;
        /// <summary>
        /// V channel of LUV color model
        /// </summary>
        public Bitmap VBand;

        /// <summary>
        /// Histogram of L channel
        /// </summary>
        public long[] LHistogram;
        /// <summary>
        /// Histogram of U channel
        /// </summary>
        public long[] UHistogram;
        /// <summary>
        /// Histogram of V channel
        /// </summary>
        public long[] VHistogram;
        
        /// <summary>
        /// L, U and V of LUV color model are clamped between 0 and 255
        /// </summary>
        /// <param name="BitmapImage"></param>
        public LUV(Bitmap BitmapImage)
        {
            Bitmap bmp = new Bitmap(BitmapImage);
            Bitmap bmpl = new Bitmap(BitmapImage);
            Bitmap bmpu = new Bitmap(BitmapImage);
            Bitmap bmpv = new Bitmap(BitmapImage);

            LHistogram = new long[256];
            UHistogram = new long[256];
            VHistogram = new long[256];

            float X;
            float Y;
            float Z;
            float L;
            float R;
            float G;
            float B;
            float U;
            float V;
            float var_u;
            float var_v;
            float X_n = 1440.9222f;
            float Y_n = 1440.9222f;
            float Z_n = 1440.9222f;
            // X_n, Y_n and Z_n are equal, so u_n = 4/19 (about 0.2105) and v_n = 9/19 (about
            // 0.4737).
            float u_n = (4 * X_n) / (X_n + 15 * Y_n + 3 * Z_n);
            float v_n = (9 * Y_n) / (X_n + 15 * Y_n + 3 * Z_n);

            for (int j = 0; j < bmp.Height; j++)
                for (int i = 0; i < bmp.Width; i++)
                {
                    R = bmp.GetPixel(i, j).R;
                    G = bmp.GetPixel(i, j).G;
                    B = bmp.GetPixel(i, j).B;
                    // A black pixel would make X + 15Y + 3Z zero, and var_u and var_v would then
                    // be 0/0. Bumping R to 1 keeps the denominator positive.
                    if (R == 0 && G == 0 && B == 0) R = 1;
                    // Unlike the XYZ class, there is no division by 10 here, so white gives X = Y
                    // = Z of about 1440.92 and Y / Y_n of about 1.
                    X = (float)(5.650675255693056 * ((.490) * R + (.310) * G + (.200) * B));
                    Y = (float)(5.650675255693056 * ((.17697) * R + (.81240) * G + (.01063) * B));
                    Z = (float)(5.650675255693056 * ((0) * R + (.01) * G + (.99) * B));
                    // Below (6/29)^3 the cube root is replaced by its linear part, (29/3)^3 * Y / Y_n.
                    if (Y / Y_n <= Math.Pow(6.0 / 29, 3))
                        L = (float)(Math.Pow(29.0 / 3, 3) * Y / Y_n);
                    else
                        L = (float)(116 * Math.Pow(Y / Y_n, 1.0 / 3) - 16);
                    var_u = (4 * X) / (X + 15 * Y + 3 * Z);
                    var_v = (9 * Y) / (X + 15 * Y + 3 * Z);
                    // U and V are multiplied by 10 before clamping, so small chroma differences
                    // reach the 0 to 255 range.
                    U = (13 * L * (var_u - u_n))*10;
                    V = (13 * L * (var_v - v_n))*10;
                    // L, U and V are clamped before the int casts, because the casts below index
                    // 256-entry histograms.
                    if (L < 0) L = 0; if (L > 255) L = 255;
                    if (U < 0) U = 0; if (U > 255) U = 255;
                    if (V < 0) V = 0; if (V > 255) V = 255;


                    bmpl.SetPixel(i, j, System.Drawing.Color.FromArgb(((int)L), ((int)L), ((int)L)));
                    LHistogram[(int)L]++;
                    bmpu.SetPixel(i, j, System.Drawing.Color.FromArgb(((int)U), ((int)U), ((int)U)));
                    UHistogram[(int)U]++;
                    bmpv.SetPixel(i, j, System.Drawing.Color.FromArgb(((int)V), ((int)V), ((int)V)));
                    VHistogram[(int)V]++;
                }
            LBand = new Bitmap(bmpl);
            UBand = new Bitmap(bmpu);
            VBand = new Bitmap(bmpv);
            bmp.Dispose(); bmpl.Dispose(); bmpu.Dispose(); bmpv.Dispose();
    }
    }
}
