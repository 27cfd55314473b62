using System.Linq;
using MathNet.Numerics.Distributions;

namespace SeismoTank
{
    // Static class NumericTools contains procedures required to perform numeric calculations of some sort not pertaining to seismo or
    // any other TankPrG program specific parameters
    public static class NumericTools
    {
        // The RigidFlex method performs the check if a tank is
        // flexible or rigid by checking tanks usefull radius with tanks height to width.
        public static string RigidFlex(double HR, double Rt)
        {
            string RF = "Rigid";

            // Values from Table 8 of NZSEE notes (seismic design of storage tanks), originaly from california.
            double[,] HRValues = new double[,] { { 0.5, 1000}, {0.75,1000}, {1,800}, {1.5,800}, {2,800}, {2.5,600}, {3,400}, {4,250}, {5,150}, {6,125} };
            double[] HRValuesx = new double[(HRValues.GetLength(0))];
            double[] HRValuesy = new double[(HRValues.GetLength(0))];
            double RtBound = 0;
            // reads the x coordinates from the matrix
            for (int i = 0; i < HRValues.GetLength(0); i++)
            {
                HRValuesx[i] = HRValues[i, 0];
            }
            //reads the y coordinates from the matrix
            for (int i = 0; i < HRValues.GetLength(0); i++)
            {
                HRValuesy[i] = HRValues[i, 1];
            }
            // Check to see if height to radius ratio isnt to big/small
            if (HR >= HRValuesx[0] && HR <= (HRValuesx[HRValuesx.Length-1]))
            {
                // check to see if usefull radius is lower/higher than maximum usefull radius,
                // if it is, the tank is classed as flexible, rigid if not
                for (int i = 0; i < HRValuesx.Length; i++)
                {
                    // Takes the first tabulated ratio not below HR, a step lookup with no
                    // interpolation. Example: HR 1.2 selects the 1.5 row, giving bound 800.
                    if (HRValuesx[i] >= HR)
                    {
                        RtBound = HRValuesy[i];
                        break;
                    }
                }
                // A value equal to the bound stays Rigid.
                if (Rt > RtBound)
                {
                    RF = "Flexible"; 
                }
                else
                {
                    RF = "Rigid";
                }
            }
            else 
            {
                if (HR < HRValuesx[0])
                {
                    RF = "Rigid"; 
                }
                else if (HR > HRValuesx[0])
                {
                    RF = "Flexible"; // if height to radius ratio is really big, the tank is classed as flexible
                }
            }
            return RF;
        }

    }
}
