/*
 * Returns the tensile force on each anchor: the moment from the first two Mprime entries, less the
 * weight per unit circumference reduced for vertical acceleration av, spread over nanch anchors
 * and never negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SeismoTank
{
    public static class AnchCheck
    {

        public static double AnchorageTensileAction(int nanch, double R, List<double> Mprime, double mtot, double av)
        {
            double g = mtot * 9.81;
            double VH = 0;
            double mrd = Mprime[0] + Mprime[1];
            double d = 2 * R;
            double n = g / (d * Math.PI);
            double errAst1 = (1.273 * mrd / (d * d) - n * (1.0 - 0.4 * av) + 0.25 * d * VH) * Math.PI * d / nanch;
            errAst1 = Math.Max(0.0, errAst1);

            return errAst1;
        }
    }
}
