/*
 * xUnit facts that build one-row bitmaps with Row and pass them to each colour-model class. They
 * compare band pixels by exact ARGB value and read histogram bins by index, so each expected value
 * is checked both as a pixel and as a count in the matching bin.
 */
using System.Drawing;
using Xunit;

namespace AzImageModes.Tests
{
    /// <summary>
    /// Each class on a small bitmap, with the expected values worked out by hand from its formulas
    /// </summary>
    public class ModesTests
    {
        /// <summary>
        /// Pixel i lands at (i, 0), so tests address pixels by x alone; the default 32-bit ARGB
        /// format keeps any alpha passed in.
        /// </summary>
        static Bitmap Row(params Color[] pixels)
        {
            Bitmap bmp = new Bitmap(pixels.Length, 1);
            for (int i = 0; i < pixels.Length; i++)
                bmp.SetPixel(i, 0, pixels[i]);
            return bmp;
        }

        /// <summary>
        /// A three-argument FromArgb is opaque, so this also requires the band pixel's alpha to be
        /// 255.
        /// </summary>
        static void AssertGrey(Bitmap band, int i, int value)
        {
            Assert.Equal(Color.FromArgb(value, value, value).ToArgb(), band.GetPixel(i, 0).ToArgb());
        }

        [Fact]
        public void RgbSplitsEachChannelIntoItsOwnColour()
        {
            RGB rgb = new RGB(Row(Color.FromArgb(10, 20, 30), Color.FromArgb(10, 200, 0)));

            Assert.Equal(Color.FromArgb(10, 0, 0).ToArgb(), rgb.RedBand.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(0, 20, 0).ToArgb(), rgb.GreenBand.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 30).ToArgb(), rgb.BlueBand.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(0, 200, 0).ToArgb(), rgb.GreenBand.GetPixel(1, 0).ToArgb());
            // Both pixels have red 10, so bin 10 counts 2; green and blue have two distinct
            // values, one count each.
            Assert.Equal(2, rgb.RedHistogram[10]);
            Assert.Equal(1, rgb.GreenHistogram[20]);
            Assert.Equal(1, rgb.GreenHistogram[200]);
            Assert.Equal(1, rgb.BlueHistogram[0]);
            Assert.Equal(1, rgb.BlueHistogram[30]);
        }

        [Fact]
        public void HsvGivesHueInTensOfDegreesAndScalesTheRestTo255()
        {
            // (201,100,50): hue 19.87 degrees, saturation 151/251, brightness 125.5/255.
            HSV hsv = new HSV(Row(Color.FromArgb(201, 100, 50), Color.FromArgb(0, 255, 0)));

            // The expected values are truncated, not rounded: 19.87 degrees gives 1, pure green's
            // 120 degrees gives 12, 151/251 of 255 (153.4) gives 153, and brightness 125.5 gives
            // 125.
            AssertGrey(hsv.HueBand, 0, 1);
            AssertGrey(hsv.HueBand, 1, 12);
            AssertGrey(hsv.SaturationBand, 0, 153);
            AssertGrey(hsv.SaturationBand, 1, 255);
            AssertGrey(hsv.BrightnessBand, 0, 125);
            AssertGrey(hsv.BrightnessBand, 1, 127);
            Assert.Equal(1, hsv.HueHistogram[1]);
            Assert.Equal(1, hsv.HueHistogram[12]);
            Assert.Equal(1, hsv.SaturationHistogram[153]);
            Assert.Equal(1, hsv.SaturationHistogram[255]);
            Assert.Equal(1, hsv.BrightnessHistogram[125]);
            Assert.Equal(1, hsv.BrightnessHistogram[127]);
        }

        [Fact]
        public void XyzScalesWhiteTo144()
        {
            XYZ xyz = new XYZ(Row(Color.FromArgb(255, 255, 255), Color.FromArgb(100, 50, 50)));

            AssertGrey(xyz.XBand, 0, 144);
            AssertGrey(xyz.YBand, 0, 144);
            AssertGrey(xyz.ZBand, 0, 144);
            AssertGrey(xyz.XBand, 1, 42);
            AssertGrey(xyz.YBand, 1, 33);
            AssertGrey(xyz.ZBand, 1, 28);
            Assert.Equal(1, xyz.XHistogram[144]);
            Assert.Equal(1, xyz.XHistogram[42]);
            Assert.Equal(1, xyz.YHistogram[33]);
            Assert.Equal(1, xyz.ZHistogram[28]);
        }

        [Fact]
        public void LuvGivesLightnessAndTenfoldChroma()
        {
            // Grey has no chroma; (60,50,40) gives L 52.13, U 85.69 and V 113.26.
            LUV luv = new LUV(Row(Color.FromArgb(128, 128, 128), Color.FromArgb(60, 50, 40)));

            AssertGrey(luv.LBand, 0, 76);
            AssertGrey(luv.UBand, 0, 0);
            AssertGrey(luv.VBand, 0, 0);
            // The worked values 52.13, 85.69 and 113.26 land in bins 52, 85 and 113, so fractions
            // are dropped.
            AssertGrey(luv.LBand, 1, 52);
            AssertGrey(luv.UBand, 1, 85);
            AssertGrey(luv.VBand, 1, 113);
            Assert.Equal(1, luv.LHistogram[76]);
            Assert.Equal(1, luv.LHistogram[52]);
            Assert.Equal(1, luv.UHistogram[85]);
            Assert.Equal(1, luv.VHistogram[113]);
        }

        [Fact]
        public void LuvTreatsBlackAsRedOneAndClampsTo0To255()
        {
            // Black is read as (1,0,0): L 0.63, U 33.6, V 2.7. Green gives U -1337 and V 1319.
            LUV luv = new LUV(Row(Color.Black, Color.FromArgb(0, 255, 0)));

            // The worked values 0.63, 33.6 and 2.7 truncate to 0, 33 and 2.
            AssertGrey(luv.LBand, 0, 0);
            AssertGrey(luv.UBand, 0, 33);
            AssertGrey(luv.VBand, 0, 2);
            // Green's L of 92 is in range and kept, while its U of -1337 ends at 0 and its V of
            // 1319 at 255. Clamped values therefore share bins with genuine 0 and 255.
            AssertGrey(luv.LBand, 1, 92);
            AssertGrey(luv.UBand, 1, 0);
            AssertGrey(luv.VBand, 1, 255);
            Assert.Equal(1, luv.LHistogram[0]);
            Assert.Equal(1, luv.UHistogram[33]);
            Assert.Equal(1, luv.VHistogram[255]);
        }

        [Fact]
        public void RgbBandsAreOpaqueWhateverTheSourceAlpha()
        {
            // The first pixel has alpha 100 and the second alpha 0, yet every band pixel must be
            // fully opaque.
            RGB rgb = new RGB(Row(Color.FromArgb(100, 10, 20, 30), Color.FromArgb(0, 40, 50, 60)));

            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(255, rgb.RedBand.GetPixel(i, 0).A);
                Assert.Equal(255, rgb.GreenBand.GetPixel(i, 0).A);
                Assert.Equal(255, rgb.BlueBand.GetPixel(i, 0).A);
            }
            // Alpha 100 does not scale the colour: the red band keeps the source value 10.
            Assert.Equal(Color.FromArgb(10, 0, 0).ToArgb(), rgb.RedBand.GetPixel(0, 0).ToArgb());
        }
    }
}
