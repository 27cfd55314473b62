using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Media.Media3D;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double.Solvers;
using static System.Math;
using System.Windows;
using System.Windows.Controls;
using System.Reflection.Emit;

namespace SeismoTank
{
    public static class Guideline_ACI350
    {
        public static double idx = 0;       //!< Counter variable
        public static double Rt_mod = 0;    //!< Tank radius, to account for the change in thickness between top and bottom of the tank wall
        public static double Hr_mod = 0;    //!< Tank height, to account for the change in thickness between top and bottom of the tank wall
        public static string tank_type;    //!< tank type
        public static double somma;
        public static double rhol;  //!< Fluid mass density [kg/m3]
        public static double rhow;  //!< Mass density of tank material[kg/m3]
        public static int numeropannelli;    //!< Number of slices
        public static double[] spessori;    //!< Array of thicknesses of the tank wall
        public static double[] altezze;     //!< Array of heights of the tank wall
        public static double H;          //!< Fluid Height [m]
        public static double R;          //!< Tank Radius [m]
        public static double E;          //!< Young modulus of the tank wall [N/m^2]
        public static int seismic_input; //!< Type of seismic input
        public static double v;          //!< Poisson ratio


        /// <summary>
        /// Resets all output variable.
        /// </summary>
        public static void Delete()
        {
            // Arrays are zeroed in place and keep their length of 101.
            for (int i = 0; i < z_ad.Length; i++)
            {
                z_ad[i]=0;
                ph[i]=0;
                pc[i]=0;
                pir[i]=0;
                pif[i]=0;
                pinertia[i]=0;
                pvr[i]=0;
                pvf[i]=0;
                pt[i]=0;
            }
            ACI350_hdngs_periods.Clear();
            ACI350_hdngs_masses.Clear();
            ACI350_hdngs_heights.Clear();
            ACI350_hdngs_heights_prime.Clear();
            ACI350_hdngs_shear.Clear();
            ACI350_hdngs_moment.Clear();
            ACI350_hdngs_moment_prime.Clear();
            ACI350_hdngs_wave.Clear();
            V_p.Clear();
            M_p.Clear();
            Hz_p.Clear();
            ACI350_periods.Clear();
            ACI350_masses.Clear();
            ACI350_heights.Clear();
            ACI350_heights_prime.Clear();
            ACI350_shear.Clear();
            ACI350_moment.Clear();
            ACI350_moment_prime.Clear();
            ACI350_wave.Clear();
            ACI350_Ovrturn.Clear();
        }

        //!Takes a start and a stop value and a step value to generate an array of numbers.
        /*!
          \param x1 Start value
          \param x2 Stop value
          \param n Step value
          \returns Array of linearly increasing values starting at x1 and ending at x2 with step n.
        */
        public static double[] arange(double x1, double x2, double n) {
            double k = 0; List<double> a = new List<double>();
            // The stop value x2 is excluded. n must be greater than zero or the loop never ends.
            // Values come from repeated addition, so the last step can be off by rounding.
            while(x1+k < x2){
                a.Add(x1 + k);k += n;}double[] return_arr = a.ToArray();return return_arr;}

        public static double[] z_ad = new double[101];
        public static double[] ph = new double[z_ad.Length];
        public static double[] pc = new double[z_ad.Length];
        public static double[] pir = new double[z_ad.Length];
        public static double[] pif = new double[z_ad.Length];
        public static double[] pvf = new double[z_ad.Length];
        public static double[] pvr = new double[z_ad.Length];
        public static double[] pt = new double[z_ad.Length];
        public static double[] pinertia = new double[z_ad.Length];
        public static double Sac1 = 0;
        public static double Savr = 0;
        public static double SD1 = 0;
        public static double SDS = 0;
        public static double Ag = 0;
        public static List<string> ACI350_hdngs_periods = new List<string>();
        public static List<double> ACI350_periods = new List<double>();
        public static List<string> ACI350_hdngs_masses = new List<string>();
        public static List<double> ACI350_masses = new List<double>();
        public static List<string> ACI350_hdngs_heights = new List<string>();
        public static List<double> ACI350_heights = new List<double>();
        public static List<string> ACI350_hdngs_heights_prime = new List<string>();
        public static List<double> ACI350_heights_prime = new List<double>();
        public static List<string> ACI350_hdngs_shear = new List<string>();
        public static List<double> ACI350_shear = new List<double>();
        public static List<string> ACI350_hdngs_moment = new List<string>();
        public static List<double> ACI350_moment = new List<double>();
        public static List<string> ACI350_hdngs_moment_prime = new List<string>();
        public static List<double> ACI350_moment_prime = new List<double>();
        public static List<string> ACI350_hdngs_wave = new List<string>();
        public static List<double> ACI350_wave = new List<double>();
        public static List<double> V_p = new List<double>();
        public static List<double> M_p = new List<double>();
        public static List<double> Hz_p = new List<double>();
        public static List<string> ACI350_Ovrturn = new List<string>();

        /*!
            \defgroup ACI350_Circ ACI350 standard calculations for circular water tanks on rigid foundation
            @{
        */

        //!Performs the design seismic calculation following the American standard ACI350-06 for convective cylindrical RC tanks.
        /*!
          \param rhol Fluid density [kg/m3]
          \param rhow Tank material density [kg/m3]
          \param numeropannelli Number of tank wall slices
          \param spessori Array of the thicknesses of each element discretizing the tank wall [mm]
          \param altezze Array of the heights of each element discretizing the tank wall[m]
          \param H Fluid height[m]
          \param R Tank radius[m]
          \param E Young elastic modulus of the tank wall [N/m^2]
          \param seismic_input Type of seismic input
          \param v Poisson ratio of the tank wall
          Additionally, the method relies on several global variables, whose purpose and detailed description can be found in the user manual.
          Global variables modified within the code are output results that can be retrieved by the code after the calculation. However, if the mechanical properties of the tank change, the method should be run once again in order to re-calculate all the results.
         */
        public static void ACI350_circ_rigid(ref double rhol, ref double rhow, ref int numeropannelli, ref double[] spessori, ref double[] altezze, ref double H, ref double R, ref double E, string seismic_input, ref double v)
        {
            // The densities are still in kg/m3 at this point. Both are converted further down.
            Console.WriteLine(" R " + R + " E " + E + " rhol " + rhol + " rhow " + rhow + " H " + H + " v " + v +"  seismicinput "+seismic_input+" csiw "+Gv.STInput.TankMatPr.Damping+"csil"+Gv.STInput.FluidMatPr.Damping);
            double[] tanksheight = new double[altezze.Length];
            for (int i = 0; i < altezze.Length; i++)
            {
                 tanksheight[i] = altezze[i];
            }

            double tot_thick = 0;
            double volumeserbatoio = 0;
            double somma2 = 0;
            for (int i = 0; i < spessori.Length; i++)
            {
                tot_thick = tot_thick + spessori[i];
                somma2 = somma2 + altezze[i];
                volumeserbatoio = volumeserbatoio + (spessori[i] / 1000) * altezze[i];
            }
            // Wall thickness averaged over height, in metres, because spessori is in mm and
            // altezze in m. Example: 300 mm over 2 m and 200 mm over 3 m give (0.6 + 0.6) / 5 =
            // 0.24 m. The heights must sum to more than zero.
            double tw = volumeserbatoio / somma2;
            Console.WriteLine( "tw" + tw);

            //UNITA' DI MISURA
            rhol = rhol / 1000; //da kg/m3 a t/m3
            // rhol and rhow are ref parameters, so the caller's densities are left in t/m3 after
            // this runs. Passing the same variables in again divides them by 1000 a second time.
            // In t/m3, multiplying by g gives kN/m3 and weights come out in kN.
            rhow = rhow / 1000;                //da kg/m3 a t/m3
            double g = 9.81;   //m/s2
            double Dmedio = 2 * R;
            double es = E;
            Console.WriteLine("rhol" + rhol +" rhow "+rhow);

            double Wr = 0;    //massa tetto
            for (int i = 0; i < spessori.Length; i++)
            {
                // Summed slice by slice with each slice's own thickness, so Wr follows the actual
                // wall profile rather than the average tw.
                Wr = Wr + Convert.ToDouble(2 * Math.PI * R * spessori[i] / 1000 * altezze[i] * rhow);        //accr
            }

            // !fattori di sostituzione
            double Cw = 0.09375 + 0.2039 * (H / Dmedio) - 0.1034 * Math.Pow((H / Dmedio), 2) - 0.1253 * Math.Pow((H / Dmedio), 3) + 0.1267 * Math.Pow((H / Dmedio), 4) - 0.03186 * Math.Pow((H / Dmedio), 5);
            // Ci scales Cw by √(tw / 10R), with tw in mm and R in metres.
            double Ci = Cw * Math.Pow((tw * 1000 / (10 * R)), 0.5);
            double gammac = rhow * g;     //KN/m3
            double gammal = rhol * g;   //KN/m3

            // The factor 1000 turns gammac from kN/m3 to N/m3 so that it matches es in N/m2.
            double wi = (Ci / H) * Math.Sqrt((1000 * es * g) / gammac);     //!-->wi_prima
            // Ti is the impulsive period in seconds, T = 2π/ω.
            double Ti = 2 * Math.PI / wi;               //s
            // The fixed 1 s period makes SD1 the spectral acceleration at T = 1 s.
            double T_1s = 1;
            // Tc is the convective period in seconds. Example: D = 20 m, H =
            // 10 m gives tanh(1.84) ≈ 0.951 and 2π·√(20 / (3.68·9.81·0.951)) ≈ 4.80 s.
            double Tc = (2 * Math.PI) * Math.Pow((Dmedio / (3.68 * g * Math.Tanh(3.68 * H / Dmedio))), 0.5);
            // Tv is likewise the vertical period in seconds. It is the value passed as a period to
            // the spectrum calls below.
            double Tv = (2 * Math.PI) * Math.Pow((gammal * Dmedio * Math.Pow(H, 2) / (2 * g * tw * 1000 * es)), 0.5);
            Console.WriteLine(" Cw " + Cw + " CI " + Ci + "gammac" + gammac+" gamma_l "+gammal + " wi " + wi);
            Console.WriteLine(" "+Ti+" " + T_1s + " " + Tc+ "  " + Tv);

            // The input type is matched as an exact string. Any other value leaves SDS, SD1, Sac1
            // and Savr as they were left by the previous run.
            if (seismic_input == "EC8")                      //spettri EC8
            {
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga,Ti,Gv.STInput.TankMatPr.Damping,Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType,Gv.STInput.SeismicDem.EC8Dat.SpecType,"horizontal");
                SDS = Ec8_Spectra.Sa;
                SD1 = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga,T_1s, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");         //se 0 è errore setttarlo a 0.05  //!-->Sa_prima->SD1

                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga,Tc, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Sac1 = Ec8_Spectra.Sa;
                Savr = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga,Tv, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");
                
            }
            else if (seismic_input == "User-defined spectra")                   //spettri UD
            {
                // Interpolated ordinates are clamped at zero so that a negative value cannot enter
                // the coefficients.
                SDS =Math.Max(Guideline_EC8.Linear(Ti, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length-1]),0);
                SD1=Math.Max(Guideline_EC8.Linear(T_1s, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length-1]),0);

                Sac1=Math.Max(Guideline_EC8.Linear(Tc, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length-1]),0);
                Savr=Math.Max(Guideline_EC8.Linear(Tv, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length-1]),0);
            }
            else if (seismic_input == "Acceleration time-history")
            {
                SDS = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Ti, Gv.STInput.TankMatPr.Damping / 100);
                SD1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_1s, Gv.STInput.TankMatPr.Damping / 100);
                Sac1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Tc, Gv.STInput.FluidMatPr.Damping / 100);
                Savr = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, Tv, Gv.STInput.TankMatPr.Damping / 100); 
            }
            else if (seismic_input == "NTC18")                       //spettri NTC18
            {
                SDS = Ntc18_Spectra.Calc_spectrum(Ti, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                SD1 = Ntc18_Spectra.Calc_spectrum(T_1s, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Sac1 = Ntc18_Spectra.Calc_spectrum(Tc, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
                Savr = Ntc18_Spectra.Calc_spectrum(Tv, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
            }
            Console.WriteLine("SDS: " + SDS + " SD1: " + SD1 + " Sac1: " + Sac1 + " Savr: " + Savr + " ");

            double I = 1;
            double fm = 3.25;
            double fy = 1;

            // SD1/SDS is the corner period Ts of the design spectrum. Below it the impulsive
            // coefficient sits on the SDS plateau.
            double Ts = SD1 / SDS;
            double Ci_gen = 0;
            double Cc_gen = 0;
            double Ct = 0;
            double eps = 0;
            if (Ti <= Ts)
            {
                Ci_gen = SDS;
            }
            else if (Ti > Ts)
            {
                // Past Ts the coefficient follows SD1/T but never exceeds SDS.
                if (SD1 / Ti <= SDS)
                {
                    Ci_gen = SD1 / Ti;
                }
                else
                {
                    Ci_gen = SDS;
                }
            }

            // For convective periods up to 1.6/Ts the 1/T branch applies, capped at 1.5·SDS.
            // Longer periods use the 1/T² branch.
            if (Tc <= 1.6 / Ts)
            {
                if ((1.5 * SD1 / Tc) <= 1.5 * SDS)
                {
                    Cc_gen = 1.5 * SD1 / Tc;
                }
                else
                {
                    Cc_gen = 1.5 * SDS;
                }
            }
            else if (Tc > 1.6 / Ts)
            {
                Cc_gen = (2.4 * SDS / Math.Pow(Tc, 2));
            }

            // The vertical coefficient uses the same plateau and 1/T shape, without a cap.
            if (Tv <= Ts)
            {
                Ct = SDS;
            }
            else if (Tv > Ts)
            {
                Ct = SD1 / Tv;
            }
            // The effective wall-mass factor is capped at 1. Example: D/H = 2 gives 0.0604 −
            // 0.3816 + 1.021 ≈ 0.700.
            if ((0.0151 * Math.Pow(Dmedio / H, 2)) - 0.1908 * (Dmedio / H) + 1.021 <= 1)
            {
                eps = ((0.0151 * Math.Pow(Dmedio / H, 2)) - 0.1908 * (Dmedio / H) + 1.021);
            }
            else
            {
                eps = 1;
            }
            Console.WriteLine("Ci: " + Ci_gen + " Cc: " + Cc_gen + " Ct: " + Ct + " epsilon: " + eps);

            //masse
            double Mr = Gv.STInput.TankMatPr.RoofMass;        //tetto+spilli

            double Wl = (rhol * g) * Math.PI * Math.Pow(R, 2) * H;
            // Wall weight uses the average thickness over the fluid height H and adds the roof
            // mass.
            double Ww = rhow * g * tw * 2 * Math.PI * R * H + Mr;

            Console.WriteLine("WL"+Wl+"Ww" + Ww);//!--->Masse ci

            // Impulsive and convective shares of the fluid weight depend only on D/H, through
            // 0.866·D/H and 3.68·H/D.
            double Wi = Math.Tanh(0.866 * Dmedio / H) / (0.866 * Dmedio / H) * Wl;
            double Wc = 0.23 * (Dmedio / H) * Math.Tanh(3.68 * H / Dmedio) * Wl;
            Console.WriteLine("Wi" + Wi + "Wc" + Wc);

            double hi = 0;
            double h1 = 0;
            double hc = 0;
            double h2 = 0;
            // The impulsive height switches formula at D/H = 1.333. At that ratio both branches
            // give about 0.375·H.
            if (Dmedio / H >= 1.333)
            {
                hi = 0.375 * H;
            }
            else if (Dmedio / H < 1.333)
            {
                hi = (0.5 - 0.09375 * (Dmedio / H)) * H;
            }
            // These heights include base pressure and feed the prime moments. The formula switches
            // at D/H = 0.75.
            if (Dmedio / H >= 0.75)
            {
                h1 = (0.866 * (Dmedio / H) / (2 * Math.Tanh(0.866 * (Dmedio / H))) - 0.125) * H;
            }
            else if (Dmedio / H < 0.75)
            {
                h1 = 0.45 * H;
            }

            hc = ((1 - ((Math.Cosh(3.68 * H / Dmedio) - 1) / (3.68 * H / Dmedio * Math.Sinh(3.68 * H / Dmedio)))) * H);
            // Same form as hc, with 2.01 in place of 1.
            h2 = (((1 - ((Math.Cosh(3.68 * H / Dmedio) - 2.01) / (3.68 * H / Dmedio * Math.Sinh(3.68 * H / Dmedio)))) * H));        //negativo? no! seguo la norma

            Console.WriteLine("hi " + hi + " hiprime " + h1 + " hc " + hc + " hc_prime " + h2);//!--->altezze

            // fm divides the impulsive and wall forces. fy = 1 leaves the convective force
            // unreduced.
            double Pw = (Ci_gen * I * eps * Ww) / fm;                              //-->Ptucc
            double Pi = (Ci_gen * I * Wi) / fm;                              //-->Ptucc
            double Pc = (Cc_gen * I * Wc) / fy;                             //-->Pcgen

            Console.WriteLine("Pw " + Pw + " Pi " + Pi + " Pc " + Pc);

            // Impulsive and wall forces act in phase, so they are summed before being combined
            // with the convective force by SRSS.
            double V = Math.Sqrt(Math.Pow(Pi + Pw, 2) + Math.Pow(Pc, 2));

            // The wall inertia force is taken at half the fluid height.
            double etazero = H / 2;

            double Myw = Pw * etazero;
            double Mi = Pi * hi;
            double Mc = Pc * hc;

            // Moments above the base, combined by the same SRSS rule as the shear.
            double Mtot_b = Math.Sqrt(Math.Pow((Mi + Myw), 2) + Math.Pow((Mc), 2));
            double Mi1 = Pi * h1;
            double Mc1 = Pc * h2;

            double Mtot1 = Math.Sqrt(Math.Pow((Mi1 + Myw), 2) + Math.Pow((Mc1), 2));

            Console.WriteLine("Mi_prime " + Mi1 + " Mcprime " + Mc1 + " Mo " + Mtot1 + " Mb " + Mtot_b + " V " + V + " Pi " + Pi + " Pc " + Pc + " Pw " + Pw);

            // Sloshing height as half the diameter times the convective coefficient. Example: D =
            // 20 m, Cc = 0.1 gives 1.0 m.
            double dmax = 0.5 * Dmedio * Cc_gen * I;


            List<double> periodi = new List<double>();
            List<string> hdngsperiodi = new List<string>();
            periodi.Add(Ti);
            periodi.Add(Tc);
            periodi.Add(Tv);
            string[] hdngsper = new string[] { "Impulsive Period", "Convective Period", "Vertical Period" };
            for (int i = 0; i < hdngsper.Length; i++)
            {
                hdngsperiodi.Add(hdngsper[i]);
            }
            // The result lists are replaced by new instances. References taken to the old lists
            // before a run do not see the new values.
            ACI350_hdngs_periods = hdngsperiodi;
            ACI350_periods = periodi;

            List<double> masse = new List<double>();
            List<string> hdngsmasse = new List<string>();
            masse.Add(Wl);
            masse.Add(Ww);
            masse.Add(Wi);
            masse.Add(Wc);
            string[] hdngsmas = new string[] { "Total contained mass of the fluid [kN]", "Total Mass of tank shell [kN]", "Impulsive Mass [kN]", "Convective Mass [kN]" };
            for (int i = 0; i < hdngsmas.Length; i++)
            {
                hdngsmasse.Add(hdngsmas[i]);
            }
            ACI350_hdngs_masses = hdngsmasse;
            ACI350_masses = masse;

            List<double> htacci = new List<double>();
            List<string> hdngshtacci = new List<string>();
            htacci.Add(dmax);
            string[] hdngshta = new string[] { "Max wave" };
            for (int i = 0; i < hdngshta.Length; i++)
            {
                hdngshtacci.Add(hdngshta[i]);
            }
            ACI350_hdngs_wave = hdngshtacci;
            ACI350_wave = htacci;

            List<double> hz = new List<double>();
            List<string> hdngshz = new List<string>();
            hz.Add(hi);
            hz.Add(hc);
            string[] hdngsht = new string[] { "Impulsive height", "Convective height" };
            for (int i = 0; i < hdngsht.Length; i++)
            {
                hdngshz.Add(hdngsht[i]);
            }
            ACI350_hdngs_heights = hdngshz;
            ACI350_heights = hz;

            List<double> hzo = new List<double>();
            List<string> hdngshzo = new List<string>();
            hzo.Add(h1);
            hzo.Add(h2);
            string[] hdngsh_o = new string[] { "Impulsive height", "Convective height" };
            for (int i = 0; i < hdngsh_o.Length; i++)
            {
                hdngshzo.Add(hdngsh_o[i]);
            }
            ACI350_hdngs_heights_prime = hdngshzo;
            ACI350_heights_prime = hzo;

            List<double> taglio = new List<double>();
            List<string> hdngstaglio = new List<string>();
            taglio.Add(Pi + Pw);
            taglio.Add(Pc);
            taglio.Add(V);
            string[] hdngstaglio1 = new string[] { "Impulsive Base shear", "Convective Base shear", "SRSS Base shear" };
            for (int i = 0; i < hdngstaglio1.Length; i++)
            {
                hdngstaglio.Add(hdngstaglio1[i]);
            }
            ACI350_hdngs_shear = hdngstaglio;
            ACI350_shear = taglio;

            List<double> m = new List<double>();
            List<string> hdngsm = new List<string>();
            m.Add(Mi + Myw);
            m.Add(Mc);
            m.Add(Mtot_b);
            string[] hdngsm1 = new string[] { "Impulsive Base moment", "Convective Base moment", "SRSS Overturining moment" };
            for (int i = 0; i < hdngsm1.Length; i++)
            {
                hdngsm.Add(hdngsm1[i]);
            }
            ACI350_hdngs_moment = hdngsm;
            ACI350_moment = m;

            List<double> mo = new List<double>();
            List<string> hdngsmo = new List<string>();
            mo.Add(Mi1 + Myw);
            mo.Add(Mc1);
            mo.Add(Mtot1);
            string[] hdngsmom = new string[] { "Impulsive Base moment", "Convective Base moment", "SRSS Overturining moment" };
            for (int i = 0; i < hdngsmom.Length; i++)
            {
                hdngsmo.Add(hdngsmom[i]);
            }
            ACI350_hdngs_moment_prime = hdngsmo;
            ACI350_moment_prime = mo;

            // pressure calcols

            double pglobale = ((Wr + Mr) * g) / (Math.PI * R * 2)*1000;
            double gamma_l = rhol;
            double nuovoSDS = Savr;
            // Vertical acceleration reduces the effective fluid weight by 0.4 times the vertical
            // spectral value.
            double gamma_eff = gamma_l * (1 - 0.4 * nuovoSDS);
            double tbott = Gv.STInput.TankGeom.BottomThick;
            double Syb = Gv.STInput.TankMatPr.BottomYield;
            // The resisting fluid weight at the base is the smaller of the plate-yield bound and
            // the fluid-column bound.
            double wcrit=Min(99 * tbott * Sqrt(Syb * H * gamma_eff), 201.1 * H * 2 * R * gamma_eff);
            // This is the SRSS overturning moment.
            double M_srss = m[2];
            // The overturning ratio is the moment over D² times the reduced shell load plus the
            // resisting fluid weight.
            double Ovtn = (M_srss * 1000) / (Pow(2*R, 2) * (pglobale * (1 - 0.4 * nuovoSDS) + wcrit));
            string operationallimitation = "";
            // 0.785 and 1.54 split the states into no uplift, uplift but stable, and unstable.
            if (Ovtn <= 0.785) operationallimitation = "No calculated uplift. The tank is self-anchored.";
            else if (0.785 < Ovtn && Ovtn <= 1.54) operationallimitation = "Tank is uplifting, but is stable. The tank is self-anchored.";
            else if (Ovtn > 1.54) operationallimitation = "Tank is not stable and cannot be sef-anchored.";
            // ACI350_Ovrturn is appended to, not replaced. Delete must run before each new
            // calculation or the list keeps entries from earlier runs. The order is shell load,
            // fluid resistance, ratio, message.
            ACI350_Ovrturn.Add(Convert.ToString(pglobale / 1000));
            ACI350_Ovrturn.Add(Convert.ToString(wcrit / 1000));
            ACI350_Ovrturn.Add(Convert.ToString(Ovtn));
            ACI350_Ovrturn.Add(operationallimitation);
        }
    }
}
/** @} */
