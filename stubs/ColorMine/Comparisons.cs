// Stand-in for the ColorMine library (ColorMine.ColorSpaces.Comparisons): colour differences, with the real formulas.
using System;

namespace ColorMine.ColorSpaces
{
    public interface IColorSpaceComparison
    {
        double Compare(IColorSpace a, IColorSpace b);
    }
}

namespace ColorMine.ColorSpaces.Comparisons
{
    /// <summary>CIE76: the Euclidean distance in L*a*b*.</summary>
    public class Cie1976Comparison : IColorSpaceComparison
    {
        public double Compare(IColorSpace a, IColorSpace b)
        {
            var x = a.To<Lab>();
            var y = b.To<Lab>();
            return Math.Sqrt(Sq(x.L - y.L) + Sq(x.A - y.A) + Sq(x.B - y.B));
        }

        private static double Sq(double v)
        {
            return v * v;
        }
    }

    /// <summary>CIEDE2000 (kL = kC = kH = 1).</summary>
    public class CieDe2000Comparison : IColorSpaceComparison
    {
        public double Compare(IColorSpace a, IColorSpace b)
        {
            var x = a.To<Lab>();
            var y = b.To<Lab>();
            double c1 = Math.Sqrt(x.A * x.A + x.B * x.B), c2 = Math.Sqrt(y.A * y.A + y.B * y.B);
            double cMean7 = Math.Pow((c1 + c2) / 2, 7);
            double g = 0.5 * (1 - Math.Sqrt(cMean7 / (cMean7 + Math.Pow(25, 7))));
            double a1 = x.A * (1 + g), a2 = y.A * (1 + g);
            double cp1 = Math.Sqrt(a1 * a1 + x.B * x.B), cp2 = Math.Sqrt(a2 * a2 + y.B * y.B);
            double hp1 = Hue(x.B, a1), hp2 = Hue(y.B, a2);

            double dL = y.L - x.L;
            double dC = cp2 - cp1;
            double dh = 0;
            if (cp1 * cp2 != 0)
            {
                dh = hp2 - hp1;
                if (dh > 180) dh -= 360;
                else if (dh < -180) dh += 360;
            }
            double dH = 2 * Math.Sqrt(cp1 * cp2) * Math.Sin(Rad(dh / 2));

            double lMean = (x.L + y.L) / 2;
            double cpMean = (cp1 + cp2) / 2;
            double hMean = hp1 + hp2;
            if (cp1 * cp2 != 0)
            {
                if (Math.Abs(hp1 - hp2) <= 180) hMean /= 2;
                else hMean = hMean < 360 ? (hMean + 360) / 2 : (hMean - 360) / 2;
            }

            double t = 1 - 0.17 * Math.Cos(Rad(hMean - 30)) + 0.24 * Math.Cos(Rad(2 * hMean))
                       + 0.32 * Math.Cos(Rad(3 * hMean + 6)) - 0.20 * Math.Cos(Rad(4 * hMean - 63));
            double dTheta = 30 * Math.Exp(-Math.Pow((hMean - 275) / 25, 2));
            double cpMean7 = Math.Pow(cpMean, 7);
            double rc = 2 * Math.Sqrt(cpMean7 / (cpMean7 + Math.Pow(25, 7)));
            double lm50 = (lMean - 50) * (lMean - 50);
            double sl = 1 + 0.015 * lm50 / Math.Sqrt(20 + lm50);
            double sc = 1 + 0.045 * cpMean;
            double sh = 1 + 0.015 * cpMean * t;
            double rt = -Math.Sin(Rad(2 * dTheta)) * rc;

            double l = dL / sl, c = dC / sc, h = dH / sh;
            return Math.Sqrt(l * l + c * c + h * h + rt * c * h);
        }

        private static double Hue(double b, double a)
        {
            if (a == 0 && b == 0) return 0;
            double h = Math.Atan2(b, a) * 180 / Math.PI;
            return h < 0 ? h + 360 : h;
        }

        private static double Rad(double deg)
        {
            return deg * Math.PI / 180;
        }
    }
}
