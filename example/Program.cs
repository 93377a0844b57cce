/*
 * Loads the image given as the first argument and builds the four colour-model objects from that
 * one bitmap. For each band, Write saves the band as a PNG into the folder given as the second
 * argument and prints that band's histogram, in the fixed order red to V. Returns 1 on missing
 * arguments and 0 after all twelve writes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace AzImageModes.Example
{
    /// <summary>
    /// Splits an image into the twelve bands of RGB, HSV, XYZ and LUV, saves them as PNG files
    /// and prints the non-empty bins of each histogram
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With fewer than two arguments, nothing is read or created and the exit code is 1;
            // any arguments after the second are ignored.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono Example.exe <image file> <output folder>");
                return 1;
            }
            // This gives the saves below a folder to write into; an existing folder is left as it
            // is.
            Directory.CreateDirectory(args[1]);
            using (Bitmap image = new Bitmap(args[0]))
            {
                RGB rgb = new RGB(image);
                HSV hsv = new HSV(image);
                XYZ xyz = new XYZ(image);
                LUV luv = new LUV(image);
                Write(args[1], "Red", rgb.RedBand, rgb.RedHistogram);
                Write(args[1], "Green", rgb.GreenBand, rgb.GreenHistogram);
                Write(args[1], "Blue", rgb.BlueBand, rgb.BlueHistogram);
                Write(args[1], "Hue", hsv.HueBand, hsv.HueHistogram);
                Write(args[1], "Saturation", hsv.SaturationBand, hsv.SaturationHistogram);
                Write(args[1], "Brightness", hsv.BrightnessBand, hsv.BrightnessHistogram);
                Write(args[1], "X", xyz.XBand, xyz.XHistogram);
                Write(args[1], "Y", xyz.YBand, xyz.YHistogram);
                Write(args[1], "Z", xyz.ZBand, xyz.ZHistogram);
                Write(args[1], "L", luv.LBand, luv.LHistogram);
                Write(args[1], "U", luv.UBand, luv.UHistogram);
                Write(args[1], "V", luv.VBand, luv.VHistogram);
            }
            return 0;
        }

        /// <summary>
        /// Each band is saved as folder/name.png, and its histogram prints as one line of nonzero
        /// bins, such as "Red: 10:2" when only bin 10 holds a count of 2; an all-zero histogram
        /// prints just "Red:".
        /// </summary>
        static void Write(string folder, string name, Bitmap band, long[] histogram)
        {
            band.Save(Path.Combine(folder, name + ".png"), ImageFormat.Png);
            Console.Write(name + ":");
            for (int bin = 0; bin < histogram.Length; bin++)
                if (histogram[bin] != 0)
                    Console.Write(" " + bin + ":" + histogram[bin]);
            Console.WriteLine();
        }
    }
}
