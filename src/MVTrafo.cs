using System;

namespace MVs2
{
    // ########################################################################
    /// <summary>
    /// Transformation von Weltkoordinaten in Bildschirmkoordinaten, eingestellt von drawingSetup.
    /// </summary>
    public class MVTrafo
    {
        private double[,] trafo = new double[4, 4];
        private double[] scale = new double[2];
        private MVCoordSys.mvCSStyle xStyle, yStyle;

        public void setTrafo(double[,] t)
        {
            Array.Copy(t, trafo, trafo.Length);
        }

        public void setScale(double[] tsc)
        {
            scale[0] = tsc[0];
            scale[1] = tsc[1];
        }

        public void setScaleType(MVCoordSys.mvCSStyle xs, MVCoordSys.mvCSStyle ys)
        {
            xStyle = xs;
            yStyle = ys;
        }

        /// <summary>
        /// Takes log10 of each coordinate whose axis is logarithmic, then applies the first two
        /// rows of the matrix to (x, y, 0, 1). NaN and infinities pass through; isScreenPoint
        /// rejects them.
        /// </summary>
        public void realToScreen(double[] world, float[] screen)
        {
            double x = (xStyle == MVCoordSys.mvCSStyle.LOGARITHM ? Math.Log10(world[0]) : world[0]);
            double y = (yStyle == MVCoordSys.mvCSStyle.LOGARITHM ? Math.Log10(world[1]) : world[1]);
            screen[0] = (float)(trafo[0, 0] * x + trafo[0, 1] * y + trafo[0, 3]);
            screen[1] = (float)(trafo[1, 0] * x + trafo[1, 1] * y + trafo[1, 3]);
        }
    }
    // ########################################################################
}
