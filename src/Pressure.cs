/*
 * Computes seismic wall pressures, base forces and an uplift check for a liquid-filled tank of
 * width Wd, depth Dp and fill H, and stores every result in static fields. Rect takes geometry
 * from its arguments and spectral settings from Gv.STInput, and chooses spectral accelerations by
 * the seismic_input string. It builds pressure profiles at 51 normalised levels, turns them into
 * panel forces, shears and moments, and fills labelled result tables. Copy then hands those tables
 * and arrays by reference to the guideline class named by Guideline_Definition.input_guideline.
 * Delete must run between calls to Rect, because pc and several static lists are appended to
 * rather than replaced.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;

using MathNet.Numerics.Integration;

namespace SeismoTank
{
    public static class Pressure
    {

        public static double idx;

        //For Period and Heigth dynamic and nondynamic
        public static double Rt_mod;
        public static double Hr_mod;

        public static double[] z_ad = new double[51];
        /// <summary>
        /// Static initialisers run in textual order, so z_ad already exists and every profile array
        /// gets 51 slots. Rect replaces z_ad with LinSpace(0, 1, 51), so changing the level count
        /// means changing both places.
        /// </summary>
        public static double[] ph = new double[z_ad.Length];
        public static double[] pc = new double[z_ad.Length];
        public static double[] pir = new double[z_ad.Length];
        public static double[] pif = new double[z_ad.Length];
        public static double[] pvf = new double[z_ad.Length];
        public static double[] pvr = new double[z_ad.Length];
        public static double[] pinertia = new double[z_ad.Length];
        public static double[] pt = new double[z_ad.Length];

        /// <summary>
        /// Rect has a ref parameter with this same name, which hides this field inside Rect. Rect
        /// never writes the field itself.
        /// </summary>
        public static string tank_type;

        /// <summary>
        /// The Sa values are spectral ordinates in units of g, and each matching A value is that
        /// ordinate times 9.81. Rect overwrites all of them on every call.
        /// </summary>
        public static double Sac1 = 0;
        public static double Savr = 0;
        public static double Saif = 0;
        public static double Savf = 0;
        public static double Sair = 0;
        public static double Ac = 0;
        public static double Av = 0;
        public static double Af = 0;
        public static double Avf = 0;
        public static double Ag = 0;
        /// <summary>
        /// Rect adds every panel thickness to this field on each call. Delete does not reset it, so
        /// it keeps growing across runs.
        /// </summary>
        public static double somma;

        //EC8
        public static List<string> EC8_hdngs_periods = new List<string> { };

        public static List<double> EC8_periods = new List<double> { };

        public static List<string> EC8_hdngs_masses = new List<string> { };

        public static List<double> EC8_masses = new List<double> { };

        public static List<string> EC8_hdngs_heights = new List<string> { };

        public static List<double> EC8_heights = new List<double> { };

        public static List<string> EC8_hdngs_heights_prime = new List<string> { };
        public static List<double> EC8_heights_prime = new List<double> { };

        public static List<string> EC8_hdngs_shear = new List<string> { };
        public static List<double> EC8_shear = new List<double> { };

        public static List<string> EC8_hdngs_moment = new List<string> { };
        public static List<double> EC8_moment = new List<double> { };

        public static List<string> EC8_hdngs_moment_prime = new List<string> { };
        public static List<double> EC8_moment_prime = new List<double> { };

        public static List<string> EC8_hdngs_wave = new List<string> { };
        public static List<double> EC8_wave = new List<double> { };

        /// <summary>
        /// Unlike the tables above, Rect appends to these three lists directly, one entry per
        /// panel. Delete must clear them before a new run, or the old panels stay at the front.
        /// </summary>
        public static List<double> V_p = new List<double> { };
        public static List<double> M_p = new List<double> { };
        public static List<double> Hz_p = new List<double> { };

        public static List<string> EC8_Ovrturn = new List<string> { };


        /// <summary>
        /// Rect runs the whole analysis in order: spectra, pressure profiles, impulsive and
        /// convective masses and heights, panel forces, tables, and the uplift check. rhol, rhow
        /// and E are ref parameters and are rescaled in place, so calling it twice with the same
        /// caller variables scales them twice. tank_type is also ref, and Rect sets it to "Rigid".
        /// </summary>
        public static void Rect(ref double rhol, ref double rhow, ref int numeropannelli, ref double[] spessori, ref double[] altezze, ref double H, ref double Wd, ref double Dp, ref double E, string seismic_input, ref double v, ref string tank_type, ref string Timp_type)
        {
            rhol = rhol * 1.0 / 1000;
            rhow = rhow * 1.0 / 1000;

           
            E = E * 1000;
            double g = 9.81;

            List<string> EC8_hdngs_periods = new List<string> { };

            List<double> EC8_periods = new List<double> { };

            List<string> EC8_hdngs_masses = new List<string> { };

            List<double> EC8_heights = new List<double> { };

            List<double> EC8_heights_prime = new List<double> { };

            List<string> EC8_hdngs_shear = new List<string> { };
            List<double> EC8_shear = new List<double> { };

            List<string> EC8_hdngs_moment = new List<string> { };
            List<double> EC8_moment = new List<double> { };

            List<string> EC8_hdngs_moment_prime = new List<string> { };
            List<double> EC8_moment_prime = new List<double> { };

            List<double> EC8_masses = new List<double> { };

            List<string> EC8_hdngs_heights = new List<string> { };
            List<string> EC8_hdngs_heights_prime = new List<string> { };

            List<double> F_p = new List<double> { };
            List<double> Hz_mid = new List<double> { };




            double[] t_theta = new double[3] { Math.PI / 2, 3 * Math.PI / 2, 5 * Math.PI / 2 };

            double R_t = 0;

            // Only these two direction strings set R_t. Any other value leaves R_t at 0, and the
            // period and hi_mod divisions below then divide by zero.
            if (Gv.STInput.SeismicDem.RectDirAnalyse == "Width direction")
            {
                R_t = Wd * 0.5;
            }
            else if (Gv.STInput.SeismicDem.RectDirAnalyse == "Depth direction")
            {
                R_t = Dp * 0.5;
            }

            // The three sloshing periods follow T = 2π·√(R/g)/√(λ·tanh(λ·H/R)). For R_t = 5 and H
            // = 4 with λ = π/2: tanh(1.257) ≈ 0.850, λ·tanh ≈ 1.336, and √(5/9.81) ≈ 0.714. That
            // gives T_c1 ≈ 4.486/1.156 ≈ 3.88 s.
            double T_c1 = 2 * Math.PI * Math.Sqrt(R_t / g) / Math.Sqrt(t_theta[0] * Math.Tanh(t_theta[0] * H / R_t));
            double T_c2 = 2 * Math.PI * Math.Sqrt(R_t / g) / Math.Sqrt(t_theta[1] * Math.Tanh(t_theta[1] * H / R_t));
            double T_c3 = 2 * Math.PI * Math.Sqrt(R_t / g) / Math.Sqrt(t_theta[2] * Math.Tanh(t_theta[2] * H / R_t));

            // These four periods stay 0 through the whole method. The impulsive and vertical
            // spectral values are therefore read at period 0.
            double Ti_modr_i = 0;
            double Ti_modr_v = 0;
            double Ti_modf_i = 0;
            double Ti_modf_v = 0;
            // hi_mod is the fill height over the half-length, H/R_t. Every Bessel series and
            // convective height below uses it.
            double hi_mod = H / R_t;



            double t_mean = 0;
            double somma_q = 0;
            double somma_t = 0;

            for (int i = 0; i < spessori.Length; i++)
            {
                somma += spessori[i];
                somma_t += altezze[i];
                somma_q += ((spessori[i] / 1000) * altezze[i]);
            }

            // t_mean is the height-weighted mean wall thickness in metres. For panels of 10 mm over
            // 2 m and 6 mm over 2 m: (0.020 + 0.012) / 4 = 0.008 m.
            t_mean = somma_q / somma_t;
            double wall_mass = 0;

            for (int i = 0; i < spessori.Length; i++)
            {
                // Each panel adds its thickness in metres times its height, times a perimeter of
                // 2π·R_t, times the scaled wall density.
                wall_mass += 2 * Math.PI * R_t * spessori[i] / 1000 * altezze[i] * rhow;
            }
            double R_t_ratio = R_t / t_mean;


            
            // The 51 levels run from 0 at the base to 1 at the liquid surface in steps of 0.02.
            z_ad = LinSpace(0, 1, 51);
            int theta = 0;

            // Because tank_type is fixed to "Rigid" here, every later tank_type test in this
            // method takes its Rigid branch. Af and Avf become 0, pinertia is filled, and the
            // flexible rows are removed from the tables.
            tank_type = "Rigid";


            // thicknesses and heights are element-wise copies of spessori and altezze. Later
            // writes to them do not reach the originals.
            double[] thicknesses = new double[spessori.Length];



            for (int i = 0; i < spessori.Length; i++)
            {
                thicknesses[i] = spessori[i];
            }


            double[] heights = new double[altezze.Length];



            for (int i = 0; i < altezze.Length; i++)
            {
                heights[i] = altezze[i];
            }



            //Spettro
            if (seismic_input == "EC8")
            {
                // This call and the vertical one below read the ordinate from Ec8_Spectra.Sa after
                // the call. The other calls use the return value.
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti_modr_i, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Sair = Ec8_Spectra.Sa;
                Ag = g * Sair;

                // The convective ordinate uses the fluid damping and the qc factor. The impulsive
                // and vertical ordinates use the tank damping with qi or qv.
                Sac1 = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_c1, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Ac = Sac1 * g;

                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti_modr_v, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");
                Savr = Ec8_Spectra.Sa;
                Av = Savr * g;

                Saif = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti_modf_i, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Savf = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti_modf_v, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");

                if (tank_type == "Rigid")
                {
                    Af = 0;
                    Avf = 0;
                }
                else
                {
                    Af = Saif * g;
                    Avf = Savf * g;
                }




            }
            else if (seismic_input == "User-defined spectra")
            {
                // Linear falls back to the first spectral value when the period is below the
                // table, and to the last value when it is above. Math.Max then clamps any negative
                // result to 0.
                Sair = Math.Max(Linear(Ti_modr_i, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]), 0);

                Ag = g * Sair;

                Sac1 = Math.Max(Linear(T_c1, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length - 1]), 0);
                Ac = g * Sac1;

                Savr = Math.Max(Linear(Ti_modr_v, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length - 1]), 0);
                Av = g * Savr;
                Saif = Math.Max(Linear(Ti_modf_i, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]), 0);
                Savf = Math.Max(Linear(Ti_modf_v, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length - 1]), 0);



                if (tank_type == "Rigid")
                {
                    Af = 0;
                    Avf = 0;
                }
                else
                {
                    Af = Saif * g;
                    Avf = Savf * g;
                }


            }
            else if (seismic_input == "Acceleration time-history")
            {


                // Damping is divided by 100 on this path only. The EC8 path passes Damping
                // unchanged.
                Sair = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Ti_modr_i, Gv.STInput.TankMatPr.Damping / 100);
                Ag = g * Sair;

                Sac1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_c1, Gv.STInput.FluidMatPr.Damping / 100);
                Ac = g * Sac1;


                Savr = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, Ti_modr_v, Gv.STInput.TankMatPr.Damping / 100);
                Av = g * Savr;
                Saif = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Ti_modf_i, Gv.STInput.TankMatPr.Damping / 100);
                Savf = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, Ti_modf_v, Gv.STInput.TankMatPr.Damping / 100);

                if (tank_type == "Rigid")
                {
                    Af = 0;
                    Avf = 0;
                }
                else
                {
                    Af = Saif * g;
                    Avf = Savf * g;
                }


            }


            else if (seismic_input == "NTC18")
            {

                // In this branch Af and Avf are set before the tank_type test. The Rigid test
                // below then overwrites them with 0.
                Sair = Ntc18_Spectra.Calc_spectrum(Ti_modr_i, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Ag = g * Sair;

                Sac1 = Ntc18_Spectra.Calc_spectrum(T_c1, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
                Ac = g * Sac1;

                Savr = Ntc18_Spectra.Calc_spectrum(Ti_modr_v, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
                Av = g * Savr;
                Saif = Ntc18_Spectra.Calc_spectrum(Ti_modf_i, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Af = g * Saif;
                Savf = Ntc18_Spectra.Calc_spectrum(Ti_modf_v, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
                Avf = g * Savf;

                if (tank_type == "Rigid")
                {
                    Af = 0;
                    Avf = 0;
                }
            }

            // agv is 0, so pvf below is 0 at every level.
            double agv = 0;

            // The maximum wave height is R_t times the first convective ordinate. It is stored
            // under "Max Wave".
            double d_max = 1.00 * R_t * Sac1;

            for (int i = 0; i < z_ad.Length; i++)
            {
                // The hydrostatic pressure is linear in depth: zero at the surface (z = 1) and
                // ρ·g·H at the base. With the scaled rhol of 1 and H = 4, ph[0] = 39.24.
                ph[i] = ((1 - z_ad[i]) * rhol * g * H);
            }

            // Both arrays start at zero each call. cos_z is refilled for every series term, before
            // that term is added at all levels.
            double[] SumCi = new double[z_ad.Length];
            double[] cos_z = new double[z_ad.Length];
            // SumCi is a 51-term series with arg = (2i+1)·π/2. Each term carries (−1)^i / arg²
            // times I1/(I0 − I1/x) of x = arg/hi_mod, times cos(arg·z). All 51 terms go into every
            // level j. I0 and I1 here and below are scaled by exp(−x), which cancels in each
            // ratio and keeps them finite for a shallow fill.
            for (int i = 0; i < z_ad.Length; i++)
            {
                double arg = (2 * i + 1) * Math.PI / 2;
                for (int j = 0; j < z_ad.Length; j++)
                {
                    double arg2 = z_ad[j] * arg;
                    cos_z[j] = Math.Cos(arg2);
                }

                for (int j = 0; j < SumCi.Length; j++)
                {
                    double arg2 = z_ad[j] * arg;
                    double arg3 = arg / hi_mod;
                    double arg4 = -1;
                    double I1 = SpecialFunctions.BesselIScaled(1, arg3);
                    double I0 = SpecialFunctions.BesselIScaled(0, arg3);
                    // arg4 is −1, so Math.Pow(arg4, i) alternates the sign of successive terms.
                    SumCi[j] = SumCi[j] + 2 * (Math.Pow(arg4, i) / Math.Pow(arg, 2)) * I1 / (I0 - I1 / arg3) * cos_z[j];
                }

            }


            for (int i = 0; i < z_ad.Length; i++)
            {
                // theta is 0, so Math.Cos(theta) is 1 and the rigid impulsive pressure is the series
                // times ρ·H·Ag.
                pir[i] = SumCi[i] * rhol * H * Ag * Math.Cos(theta);
            }

            // Vertical Analysis First 
            for (int i = 0; i < z_ad.Length; i++)
            {
                // The rigid vertical pressure has the same linear depth shape as ph, with Av in
                // place of g.
                pvr[i] = rhol * H * (1 - z_ad[i]) * Av;
                pvf[i] = 0.815 * agv * (rhol * H * Math.Cos(Math.PI / 2 * z_ad[i])) * Avf;
            }

            //Inertia
            double[] Csi = new double[z_ad.Length];
            // c_boundary[i] is the top of panel i as a fraction of H. Panels of 2 m and 2 m with H
            // = 4 give 0.5 and 1.0.
            double[] c_boundary = new double[thicknesses.Length];
            double h_total = 0.0;

            // Calcolo Altezza //
            for (int i = 0; i < c_boundary.Length; i++)
            {
                h_total += altezze[i];
                c_boundary[i] = h_total / H;
            }

            // Each level takes the thickness, in metres, of the first panel whose top lies
            // strictly above it. In the 2 m and 2 m example, z = 0.5 falls in the second panel. z
            // = 1.0 matches no panel and keeps thickness 0.
            for (int i = 0; i < Csi.Length; i++)
            {
                for (int j = 0; j < thicknesses.Length; j++)
                {
                    if (z_ad[i] < c_boundary[j])
                    {
                        Csi[i] = thicknesses[j] / 1000;
                        break;
                    }
                }
            }

            double[] Ri = new double[z_ad.Length];

            if (tank_type == "Rigid")
            {
                for (int i = 0; i < z_ad.Length; i++)
                {
                    // The wall inertia pressure is wall density times local thickness times the
                    // rigid impulsive acceleration. Levels with zero thickness get no inertia
                    // pressure.
                    pinertia[i] = rhow * Csi[i] * Math.Cos(theta) * Ag;


                }
            }
            else
            {
                for (int i = 0; i < z_ad.Length; i++)
                {
                    pinertia[i] = 0;
                }
            }

            // Impulsive mass and heights
            double M = rhol * Wd * Dp * H;
            // M is the fluid mass of the full box, using the scaled rhol.
            double p_0r = 0;

            double sum_h_a = 0;
            double sum_h_b = 0;
            double sum_hp_a = 0;

            double sum_hp_b = 0;

            double sum_hp_c = 0;

            double m_flex = 0;

            double m_rigid = 0;

            for (int j = 0; j < z_ad.Length; j++)
            {
                double arg = (2 * j + 1) * Math.PI / 2;
                // Rigid impulsive mass series: M times the sum of 2·hi_mod·I1(x) / (arg³·(I0(x) −
                // I1(x)/x)) with x = arg/hi_mod, over the same 51 terms as the pressure series.
                // m_flex is 0, so the subtraction below leaves it unchanged.
                m_rigid += 2 * M * hi_mod * SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (Math.Pow(arg, 3) * (SpecialFunctions.BesselIScaled(0, arg / hi_mod) - SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (arg / hi_mod)));
            }

            m_rigid = (m_rigid - m_flex);


            double series_hi_prime = 0;
            double series_hi = 0;

            double series_mass = 0;

            for (int j = 0; j < z_ad.Length; j++)
            {
                double arg = (2 * j + 1) * Math.PI / 2;

                // These three series share the Bessel ratio I1(x)/(arg^k·(I0(x) − I1(x)/x)) with x
                // = arg/hi_mod. series_mass is the mass series without its factor 2·hi_mod·M, and
                // both heights below are ratios taken over it.
                series_hi_prime += SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (Math.Pow(arg, 4) * (SpecialFunctions.BesselIScaled(0, arg / hi_mod) - SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (arg / hi_mod))) * (arg + 2 * Math.Pow(-1, j + 1));

                series_hi += Math.Pow(-1, j) * SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (Math.Pow(arg, 4) * (SpecialFunctions.BesselIScaled(0, arg / hi_mod) - SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (arg / hi_mod))) * (arg * Math.Pow(-1, j) - 1);

                series_mass += SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (Math.Pow(arg, 3) * (SpecialFunctions.BesselIScaled(0, arg / hi_mod) - SpecialFunctions.BesselIScaled(1, arg / hi_mod) / (arg / hi_mod)));
            }

            // Hi_prime includes the base-pressure term 0.5, while Hi uses only the wall series.
            // Both are given in metres by multiplying by H.
            double Hi_prime = H * (0.5 + 2 * hi_mod * series_hi_prime) / (2 * hi_mod * series_mass);
            double Hi = H * series_hi / series_mass;

            // sum_h_a, sum_h_b, sum_hp_a, sum_hp_b and sum_hp_c are all 0 here, so these ratios are
            // 0/0 and give NaN for Hf and Hf_prime.
            double hf_ratio = sum_h_a / sum_h_b;

            double hf_prime_ratio = (hi_mod * sum_hp_a + sum_hp_b) / (hi_mod * sum_hp_c);

            double Hf = hf_ratio * H;
            double Hf_prime = hf_prime_ratio * H;

            // The rigid impulsive base shear and the two base moments are m_rigid times Ag, times
            // the matching lever arm.
            double Qi = m_rigid * Ag;
            double Mi_prime = m_rigid * Hi_prime * Ag;
            double Mi = m_rigid * Hi * Ag;

            Console.WriteLine("Impulsive base shear and moment ");
            Console.WriteLine("Qi " + Qi.ToString());
            Console.WriteLine("Mi_prime " + Mi_prime.ToString());
            Console.WriteLine("Mi " + Mi.ToString());

            // m_flex and Af are 0, so Qif is 0. Mi_primef and Mif take NaN from Hf_prime and Hf,
            // and the Rigid removals below drop these rows from the tables.
            double Qif = m_flex * Af;
            double Mi_primef = m_flex * Hf_prime * Af;
            double Mif = m_flex * Hf * Af;

            Console.WriteLine("Flexible impulsive base shear and moment ");
            Console.WriteLine("Qif " + Qif.ToString());
            Console.WriteLine("Mi_primef " + Mi_primef.ToString());
            Console.WriteLine("Mif " + Mif.ToString());

            // z_panel walks up the panel stack. Each panel's mid-height is z_panel plus half its
            // height.
            double z_panel = 0.0;
            double mass_moment = 0;
            double mi = 0;

            for (int i = 0; i < heights.Length; i++)
            {
                // m_panel is one panel's wall mass divided by g, and it accumulates into mass_moment at
                // the panel mid-height (z_panel + Hg/2). z_wall is therefore the wall's centre of
                // mass, and z_roof ends at the total panel height.
                double m_panel = Math.PI * (R_t * 2) * thicknesses[i] / 1000 * heights[i] * rhow / g;
                double Hg = heights[i];
                mass_moment += m_panel * (z_panel + Hg / 2);
                mi += m_panel;
                z_panel += Hg;
            }

            // Dividing each panel mass by g above does not change z_wall, because g cancels in
            // mass_moment / mi.
            double z_wall = mass_moment / mi;
            double roof_mass = Gv.STInput.TankMatPr.RoofMass;
            double z_roof = z_panel;

            // The wall mass and the roof mass act at Ag. The roof's moment arm is z_roof, the top
            // of the panels.
            Qi += (wall_mass + roof_mass) * Ag;
            // Both moment variants receive the same wall and roof term, because the wall and roof
            // act above the base and add no base-pressure effect.
            Mi_prime += (wall_mass * z_wall + roof_mass * z_roof) * Ag;
            Mi += (wall_mass * z_wall + roof_mass * z_roof) * Ag;

            Console.WriteLine("Impulsive base shear and moment with self-weight ");
            Console.WriteLine("Qi_sw " + Qi.ToString());
            Console.WriteLine("Mi_prime_sw " + Mi_prime.ToString());
            Console.WriteLine("Mi_sw " + Mi.ToString());

            // This is the part of the Convective Part
            List<double> Tn = new List<double> { };
            List<double> Mcn_prime = new List<double> { };
            List<double> mass_cn = new List<double> { };
            List<double> Mcn = new List<double> { };
            List<double> hcn = new List<double> { };
            List<double> Acn = new List<double> { };
            List<double> Qcn = new List<double> { };
            List<double> hcn_prime = new List<double> { };

            double Sacn = 0;
            double Pa = 0;

            // Tn holds the three sloshing periods computed at the start. The loop below computes
            // the same three values again as T_cn.
            Tn.Add(T_c1);
            Tn.Add(T_c2);
            Tn.Add(T_c3);


            // Each of the three sloshing modes adds its ordinate, a pressure profile, a mass, a
            // shear and two moments to the per-mode lists.
            for (int k = 0; k < t_theta.Length; k++)
            {
                double T_cn = 2 * Math.PI * Math.Sqrt(R_t / g) / Math.Sqrt(t_theta[k] * Math.Tanh(t_theta[k] * H / R_t));
                if (seismic_input == "EC8")
                {
                    Sacn = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_cn, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                    // If seismic_input matches none of the four strings, Pa keeps its value from
                    // the previous mode. That value is 0 for the first mode.
                    Pa = Sacn * g;

                }
                else if (seismic_input == "User-defined spectra")
                {
                    Sacn = Math.Max(Linear(T_cn, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length - 1]), 0);

                    Pa = Sacn * g;

                }
                else if (seismic_input == "Acceleration time-history")
                {
                    Sacn = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_cn, Gv.STInput.FluidMatPr.Damping / 100);

                    Pa = Sacn * g;


                }

                else if (seismic_input == "NTC18")
                {

                    Sacn = Ntc18_Spectra.Calc_spectrum(T_cn, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
                    Pa = Sacn * g;


                }

                Acn.Add(Pa);

                for (int j = 0; j < z_ad.Length; j++)
                {

                    // The convective pressure shape is 2·cosh(λ·z/H)/(λ²·cosh(λ)), z measured over
                    // the liquid depth H. pc is added to for each of the three modes and is never
                    // cleared in this method, so it must start at zero; Delete zeros it.
                    double pc0 = 2 * Math.Cosh(t_theta[k] * z_ad[j]) / (t_theta[k] * t_theta[k] * Math.Cosh(t_theta[k]));
                    pc[j] += pc0 * rhol * R_t * Pa;


                }

                // Convective mass of mode n is M·2·tanh(λ·h)/(λ·h·λ²) with h = H/R_t. For λ = π/2
                // and h = 0.8, tanh(1.257) ≈ 0.850, the denominator is 1.257·2.467 ≈ 3.101, and
                // the mass is about 0.55·M.
                double m_cn = M * 2 * Math.Tanh(t_theta[k] * hi_mod) / (t_theta[k] * hi_mod * Math.Pow(t_theta[k], 2));
                mass_cn.Add(m_cn);
                Qcn.Add(m_cn * Pa);

                // The height for the moment including base pressure is H·(1 + (2 −
                // cosh(λh))/(λh·sinh(λh))). For λ = π/2 and h = 0.8: cosh ≈ 1.899, λh·sinh ≈
                // 2.029, giving about 1.05·H.
                double h_cn_prime = H * (1 + (2 - Math.Cosh(t_theta[k] * hi_mod)) / (t_theta[k] * hi_mod * Math.Sinh(t_theta[k] * hi_mod)));

                hcn_prime.Add(h_cn_prime);
                Mcn_prime.Add(m_cn * Pa * h_cn_prime);

                // Without base pressure the term uses 1 − cosh. With the same numbers, (1 −
                // 1.899)/2.029 ≈ −0.443, so h_cn ≈ 0.557·H.
                double h_cn = H * (1 + (1 - Math.Cosh(t_theta[k] * hi_mod)) / (t_theta[k] * hi_mod * Math.Sinh(t_theta[k] * hi_mod)));

                hcn.Add(h_cn);
                Mcn.Add(m_cn * Pa * h_cn);
            }

            Console.WriteLine("Tn : ");
            Tn.ForEach(Console.WriteLine);
            // Sacn holds the ordinate of the last mode handled, the third.
            Console.WriteLine("Sacn " + Sacn.ToString());
            Console.WriteLine("pc");
            Printarray(pc);

            double sum_mass_cn = 0;
            double sum_Qcn = 0;
            double sum_Mcn_prime = 0;
            double sum_Mcn = 0;

            // These sums combine all three modes. They become the "All" rows of the mass, shear
            // and moment tables.
            for (int i = 0; i < Tn.Count; i++)
            {
                sum_mass_cn += mass_cn[i];
                sum_Qcn += Qcn[i];
                sum_Mcn_prime += Mcn_prime[i];
                sum_Mcn += Mcn[i];
            }

            for (int i = 0; i < z_ad.Length; i++)
            {
                // The total profile is 1.2 times the hydrostatic pressure, plus the horizontal
                // parts at full value. The two vertical parts are combined as a square-root sum of
                // squares, and 30 percent of that is added.
                pt[i] = 1.2 * ph[i] + 1 * (pir[i] + pinertia[i] + pif[i] + pc[i] + 0.3 * Math.Pow(Math.Pow(pvr[i], 2) + Math.Pow(pvf[i], 2), 0.50));
            }

            Console.WriteLine("pt : ");
            Printarray(pt);

            // pressure at the centre of each panel
            double p_mid = 0;

            // z_levels converts the normalised levels to metres, so that pt can be looked up by a
            // panel's mid-height.
            double[] z_levels = new double[z_ad.Length];

            double z_base = 0;
            double half_height = 0;
            double z_mid = 0;

            for (int i = 0; i < z_ad.Length; i++)
            {
                z_levels[i] = z_ad[i] * H;
            }

            // Panels are numbered from 1 at the base. numeropannelli must not exceed the length of
            // heights, which is indexed up to numeropannelli − 1.
            for (int nn = 1; nn <= numeropannelli; nn++)
            {
                // For the First Layer
                if (nn == 1)
                {
                    z_base = 0;
                    half_height = heights[0] / 2;
                }

                // Others 
                else
                {

                    // z_base is the sum of the heights of all panels below panel nn. z_base and
                    // half_height are reset after each panel, so the += here acts as a plain
                    // assignment.
                    for (int c = 1; c < nn; c++)
                    {
                        z_base += altezze[c - 1];
                    }
                    half_height += heights[nn - 1] / 2;
                }
                // Hz_p receives each panel's base height in metres, in panel order.
                Hz_p.Add(z_base);

                // Total Height
                z_mid = z_base + half_height;

                Hz_mid.Add(z_mid);

                z_base = 0;
                half_height = 0;

                // A panel whose mid-height lies above the liquid gets no pressure and so no force.
                if (z_mid > H)
                {
                    p_mid = 0;
                }

                else
                {
                    // The mid-height is compared with z_levels in metres. pt is interpolated there and
                    // multiplied by the panel height to give a force per metre run. The upper
                    // fallback passed is z_ad[last], which is 1, not pt[last].
                    p_mid = Linear(z_mid, z_levels, pt, z_ad[0] * H, z_ad[z_ad.Length - 1]);
                }

                // F_p[nn − 1] is the force per metre run on panel nn: the mid-height pressure
                // times the panel height.
                F_p.Add(p_mid * heights[nn - 1]);
            }

            Console.WriteLine("F_p: ");
            F_p.ForEach(Console.WriteLine);

            // base shear
            double shear = 0;
            double sum_z = 0;

            // base moment
            double sum_moment = 0;

            double base_level = 0;

            // For each nn, V_p gets the summed force of the top nn panels, and M_p gets their
            // moment about the base of that group. With three 2 m panels and nn = 1, only the top
            // panel counts, with lever arm 5 − 4 = 1 m. With nn = 3 the arms are 5, 3 and 1 m.
            for (int nn = 1; nn <= numeropannelli; nn++)
            {

                for (int c = 1; c <= nn; c++)
                {
                    shear += F_p[F_p.Count - c];
                }

                V_p.Add(shear);

                shear = 0;

                sum_moment = 0;

                for (int c = 0; c < nn; c++)
                {
                    // base_level is the base of the top nn panels: the heights of the panels below them.
                    for (int cM = 0; cM < numeropannelli - nn; cM++)
                    {
                        sum_z += heights[cM];
                    }

                    base_level = sum_z;

                    sum_z = 0;


                    // The lever arm is the panel's mid-height minus base_level. F_p and Hz_mid are
                    // indexed from the top panel downward.
                    sum_moment += F_p[numeropannelli - 1 - c] * (Hz_mid[numeropannelli - 1 - c] - base_level);
                }

                M_p.Add(sum_moment);
            }


            Console.WriteLine("Shear and moment forces per linear meter: Shear");
            V_p.ForEach(Console.WriteLine);

            Console.WriteLine("Moment ");
            M_p.ForEach(Console.WriteLine);


            // Periods are listed as rigid impulsive, flexible impulsive, rigid vertical, flexible
            // vertical, then the three convective periods. These seven entries match the seven
            // labels built below.
            EC8_periods.Add(Ti_modr_i);
            EC8_periods.Add(Ti_modf_i);
            EC8_periods.Add(Ti_modr_v);
            EC8_periods.Add(Ti_modf_v);

            for (int i = 0; i < Tn.Count; i++)
            {
                EC8_periods.Add(Tn[i]);
            }


            //Naming labels of EC8_hdngs_periods
            string[] period_prefixes = { " ", " ", " ", " ", "1st", "2nd", "3rd" };
            // The label is the prefix joined to the text, so the first four labels start with a
            // space, and entry 4 reads "1st convective".
            for (int i = 0; i < period_prefixes.Length; i++)
            {
                string period_heading;
                if (i == 0)
                {
                    period_heading = period_prefixes[i] + "Rigid Impulsive";
                }
                else if (i == 1)
                {
                    period_heading = period_prefixes[i] + "Flexible Impulsive";
                }
                else if (i == 2)
                {
                    period_heading = period_prefixes[i] + "Rigid Vertical";
                }

                else if (i == 3)
                {
                    period_heading = period_prefixes[i] + "Flexible Vertical";
                }

                else
                {
                    period_heading = period_prefixes[i] + " convective";
                }

                EC8_hdngs_periods.Add(period_heading);
            }

            // After RemoveAt(1) drops the flexible impulsive entry, the old index 3 moves to index
            // 2. The second removal therefore drops the flexible vertical entry, leaving five
            // rows.
            if (tank_type == "Rigid")
            {
                EC8_hdngs_periods.RemoveAt(1);
                EC8_hdngs_periods.RemoveAt(2);
                EC8_periods.RemoveAt(1);
                EC8_periods.RemoveAt(2);
            }

            // The local list now replaces the static field. A later Delete clears this list,
            // including through any reference Copy has handed on.
            Pressure.EC8_hdngs_periods = EC8_hdngs_periods;
            Pressure.EC8_periods = EC8_periods;

            // Masses are listed as total fluid mass, rigid impulsive, flexible impulsive, all
            // convective, then each of the three modes.
            EC8_masses.Add(M);
            EC8_masses.Add(m_rigid);
            EC8_masses.Add(m_flex);
            EC8_masses.Add(sum_mass_cn);
            for (int i = 0; i < mass_cn.Count; i++)
            {
                EC8_masses.Add(mass_cn[i]);
            }

            //Naming labels of EC8_hdngs_masses
            string[] mass_prefixes = { " ", " ", " ", "All ", "1st", "2nd", "3rd" };
            for (int i = 0; i < mass_prefixes.Length; i++)
            {
                string mass_heading;
                if (i == 0)
                {
                    mass_heading = mass_prefixes[i] + "Total contained fluid mass";
                }
                else if (i == 1)
                {
                    mass_heading = mass_prefixes[i] + "Rigid Impulsive mass";
                }
                else if (i == 2)
                {
                    mass_heading = mass_prefixes[i] + "Flexible Impulsive Mass";
                }
                else
                {
                    mass_heading = mass_prefixes[i] + " convective";
                }

                EC8_hdngs_masses.Add(mass_heading);
            }

            // Index 2 is the flexible impulsive mass, which is removed for a Rigid tank.
            if (tank_type == "Rigid")
            {
                EC8_hdngs_masses.RemoveAt(2);
                EC8_masses.RemoveAt(2);
            }

            Pressure.EC8_hdngs_masses = EC8_hdngs_masses;
            Pressure.EC8_masses = EC8_masses;

            // Both height lists hold the rigid and flexible impulsive heights, followed by the
            // three convective heights. The Rigid branch later removes the flexible one at index
            // 1.
            EC8_heights.Add(Hi);
            EC8_heights.Add(Hf);
            EC8_heights_prime.Add(Hi_prime);
            EC8_heights_prime.Add(Hf_prime);

            for (int num = 0; num < hcn.Count; num++)
            {
                EC8_heights.Add(hcn[num]);
            }

            for (int num = 0; num < hcn_prime.Count; num++)
            {
                EC8_heights_prime.Add(hcn_prime[num]);
            }

            string[] height_prefixes = { " ", " ", "1st", "2nd", "3rd" };
            for (int i = 0; i < height_prefixes.Length; i++)
            {
                string height_heading;
                if (i == 0)
                {
                    height_heading = height_prefixes[i] + "Rigid Impulsive height";
                }
                else if (i == 1)
                {
                    height_heading = height_prefixes[i] + "Flexible Impulsive height";
                }
                else
                {
                    height_heading = height_prefixes[i] + " convective height";
                }

                EC8_hdngs_heights.Add(height_heading);
                EC8_hdngs_heights_prime.Add(height_heading);
            }

            // The label list and the value list lose the same index, so that labels and values
            // stay paired.
            if (tank_type == "Rigid")
            {
                EC8_hdngs_heights.RemoveAt(1);
                EC8_heights.RemoveAt(1);
                EC8_hdngs_heights_prime.RemoveAt(1);
                EC8_heights_prime.RemoveAt(1);
            }

            Pressure.EC8_hdngs_heights = EC8_hdngs_heights;
            Pressure.EC8_heights = EC8_heights;
            Pressure.EC8_heights_prime = EC8_heights_prime;
            Pressure.EC8_hdngs_heights_prime = EC8_hdngs_heights_prime;

            // The shear table lists rigid impulsive, flexible impulsive, the convective sum, then
            // the three modes, giving six rows before the Rigid removal.
            EC8_shear.Add(Qi);
            EC8_shear.Add(Qif);
            EC8_shear.Add(sum_Qcn);

            for (int num = 0; num < Qcn.Count; num++)
            {
                EC8_shear.Add(Qcn[num]);
            }

            string[] shear_prefixes = { " ", " ", "All ", "1st", "2nd", "3rd" };
            for (int i = 0; i < shear_prefixes.Length; i++)
            {
                string shear_heading;
                if (i == 0)
                {
                    shear_heading = shear_prefixes[i] + "Rigid Impulsive base shear";
                }
                else if (i == 1)
                {
                    shear_heading = shear_prefixes[i] + "Flexible Impulsive base shear";
                }
                else
                {
                    shear_heading = shear_prefixes[i] + " convective base shear";
                }

                EC8_hdngs_shear.Add(shear_heading);
            }

            if (tank_type == "Rigid")
            {
                EC8_hdngs_shear.RemoveAt(1);
                EC8_shear.RemoveAt(1);
            }

            Pressure.EC8_hdngs_shear = EC8_hdngs_shear;
            Pressure.EC8_shear = EC8_shear;

            // The moment tables follow the shear layout. The moment_prime versions use the heights
            // that include base pressure.
            EC8_moment.Add(Mi);
            EC8_moment.Add(Mif);
            EC8_moment.Add(sum_Mcn);
            EC8_moment_prime.Add(Mi_prime);
            EC8_moment_prime.Add(Mi_primef);
            EC8_moment_prime.Add(sum_Mcn_prime);
            for (int num = 0; num < Mcn.Count; num++)
            {
                EC8_moment.Add(Mcn[num]);
            }
            for (int num = 0; num < Mcn_prime.Count; num++)
            {
                EC8_moment_prime.Add(Mcn_prime[num]);
            }

            string[] moment_prefixes = { " ", " ", "All", "1st", "2nd", "3rd" };
            for (int i = 0; i < moment_prefixes.Length; i++)
            {
                string moment_heading;
                if (i == 0)
                {
                    moment_heading = moment_prefixes[i] + "Rigid Impulsive base moment";
                }
                else if (i == 1)
                {
                    moment_heading = moment_prefixes[i] + "Flexible Impulsive base moment";
                }
                else
                {
                    moment_heading = moment_prefixes[i] + " convective base moment";
                }

                EC8_hdngs_moment.Add(moment_heading);
                EC8_hdngs_moment_prime.Add(moment_heading);
            }

            if (tank_type == "Rigid")
            {
                EC8_hdngs_moment.RemoveAt(1);
                EC8_moment.RemoveAt(1);
                EC8_hdngs_moment_prime.RemoveAt(1);
                EC8_moment_prime.RemoveAt(1);
            }

            Pressure.EC8_hdngs_moment = EC8_hdngs_moment;
            Pressure.EC8_moment = EC8_moment;
            Pressure.EC8_moment_prime = EC8_moment_prime;
            Pressure.EC8_hdngs_moment_prime = EC8_hdngs_moment_prime;

            // These two lists are appended to in place, so each run adds one more row until Delete
            // clears them.
            Pressure.EC8_hdngs_wave.Add("Max Wave");
            Pressure.EC8_wave.Add(d_max);

            /*Uplifting-Immunity Evaluation*/

            double pgu = Gv.STInput.TankMatPr.RoofMass;
            // pwu is the wall and roof weight per unit length of a 2·R_t·π perimeter, multiplied
            // by 1000. The output row divides it by 1000 again.
            double pwu = (wall_mass + pgu) * g / (Math.PI * R_t * 2) * 1000;
            double o_vert = rhol;
            double Savrr;

            // With tank_type fixed to "Rigid", the rigid vertical ordinate Savr is always used
            // here.
            if (tank_type == "Rigid")
            {
                Savrr = Savr;
            }

            else
            {
                Savrr = Savf;
            }

            // The fluid density is reduced by 40 percent of the vertical ordinate to reflect
            // vertical shaking.
            double r_vert = o_vert * (1 - 0.40 * Savrr);
            double h_c = Gv.STInput.TankGeom.BottomThick;

            double YeildY = Gv.STInput.TankMatPr.BottomYield;

            // Pt is the smaller of two limits: one set by the bottom plate thickness and yield,
            // the other by fill height and width 2·R_t.
            double Pt = Math.Min(99 * h_c * Math.Sqrt(YeildY * H * r_vert), 201.1 * H * (R_t * 2) * r_vert);
            // Index 0 survives all the Rigid removals, so this is always Mi, the rigid impulsive
            // base moment including self-weight.
            double Mi_overturn = EC8_moment[0];

            // The ratio divides the moment by the square of the width, times the resisting weight
            // per length plus Pt.
            double OTM_ratio = Mi_overturn * 1000 / (Math.Pow(2 * R_t, 2) * (pwu * (1 - 0.4 * Savrr) + Pt));



            // If OTM_ratio is NaN, none of the three comparisons holds, and the status stays an
            // empty string.
            string uplift_status = "";

            // An overturning ratio up to 0.785 means no uplift. Up to 1.54 the tank uplifts but is
            // stable. Above 1.54 it is unstable. Each call appends four strings, and Delete
            // clears EC8_Ovrturn.
            if (OTM_ratio <= 0.785)
            {
                uplift_status = "No calculated uplift. The tank is self-anchored.";
            }
            else if (OTM_ratio <= 1.54)
            {
                uplift_status = "Tank is uplifting but is stable. The tank is self-anchored.";
            }
            else if (OTM_ratio > 1.54)
            {
                uplift_status = "Tank is not stable and cannot be sef-anchored.";
            }
            //End Uplifting-Immunity Evaluation


            //Write Overturning Evaluation
            EC8_Ovrturn.Add(Convert.ToString(pwu / 1000));
            EC8_Ovrturn.Add(Convert.ToString(Pt / 1000));
            EC8_Ovrturn.Add(Convert.ToString(OTM_ratio));
            EC8_Ovrturn.Add(uplift_status);



            // The ref parameter is passed on here, not the static field, so Guideline_EC8 receives
            // "Rigid".
            Guideline_EC8.tank_type = tank_type;
        }



        /// <summary>
        /// Produces n evenly spaced values from x1 to x2, inclusive of both ends. For (0, 1, 51)
        /// the step is 0.02. n must be at least 2, or the step divides by zero.
        /// </summary>
        public static double[] LinSpace(double x1, double x2, int n)
        {
            double step = (x2 - x1) / (n - 1);
            double[] result = new double[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = x1 + step * i;
            }
            return result;
        }
        /// <summary>
        /// Linearly interpolates Y0 at X over X0, which must be ascending and the same length as
        /// Y0. Below X0[0] it returns minimo, and at or above the last X0 it returns massimo. An
        /// empty X0 also returns massimo. For X0 {0,1,2}, Y0 {0,10,30} and X = 1.5, the first j
        /// with X &lt; X0[j] is 2, a = 0.5, and the result is 10 + 20·0.5 = 20.
        /// </summary>
        public static double Linear(double X, double[] X0, double[] Y0, double minimo, double massimo)
        {
            double Y;
            for (int j = 0; j < X0.Length; j++)
            {
                if (X < X0[j])
                {
                    if (j == 0)
                        return minimo;
                    // X equal to an interior grid point lands in the segment above it with a = 0,
                    // and so returns that point's Y0 exactly.
                    var a = (X - X0[j - 1]) / (X0[j] - X0[j - 1]);
                    Y = Y0[j - 1] + (Y0[j] - Y0[j - 1]) * a;
                    return Y;
                }
            }
            return massimo;
        }

        public static void Printarray(double[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
                Console.WriteLine(arr[i]);
        }

        /// <summary>
        /// Hands the current tables and profile arrays to the guideline class named in
        /// Guideline_Definition.input_guideline. These are reference assignments, so that class and
        /// Pressure share the same lists and arrays, and a later Delete empties them for both. An
        /// unmatched name copies nothing.
        /// </summary>
        public static void Copy()
        {

            if (Guideline_Definition.input_guideline == "EC8")
            {
                Guideline_EC8.EC8_hdngs_periods = EC8_hdngs_periods;
                Guideline_EC8.EC8_hdngs_masses = EC8_hdngs_masses;
                Guideline_EC8.EC8_hdngs_heights = EC8_hdngs_heights;
                Guideline_EC8.EC8_hdngs_heights_prime = EC8_hdngs_heights_prime;
                Guideline_EC8.EC8_hdngs_shear = EC8_hdngs_shear;
                Guideline_EC8.EC8_hdngs_moment = EC8_hdngs_moment;
                Guideline_EC8.EC8_hdngs_moment_prime = EC8_hdngs_moment_prime;
                Guideline_EC8.EC8_hdngs_wave = EC8_hdngs_wave;
                Guideline_EC8.EC8_periods = EC8_periods;
                Guideline_EC8.EC8_masses = EC8_masses;
                Guideline_EC8.EC8_heights = EC8_heights;
                Guideline_EC8.EC8_heights_prime = EC8_heights_prime;
                Guideline_EC8.EC8_shear = EC8_shear;
                Guideline_EC8.EC8_moment = EC8_moment;
                Guideline_EC8.EC8_moment_prime = EC8_moment_prime;
                Guideline_EC8.EC8_wave = EC8_wave;
                Guideline_EC8.V_p = V_p;
                Guideline_EC8.M_p = M_p;
                Guideline_EC8.Hz_p = Hz_p;
                Guideline_EC8.EC8_Ovrturn = EC8_Ovrturn;
                Guideline_EC8.z_ad = z_ad;
                Guideline_EC8.ph = ph;
                Guideline_EC8.pc = pc;
                Guideline_EC8.pir = pir;
                Guideline_EC8.pif = pif;
                Guideline_EC8.pvf = pvf;
                Guideline_EC8.pvr = pvr;
                Guideline_EC8.pinertia = pinertia;
                Guideline_EC8.pt = pt;

            }

            else if (Guideline_Definition.input_guideline == "NZSEE")
            {
                Guideline_NZSEE.NZSEE_hdngs_periods = EC8_hdngs_periods;
                Guideline_NZSEE.NZSEE_hdngs_masses = EC8_hdngs_masses;
                Guideline_NZSEE.NZSEE_hdngs_heights = EC8_hdngs_heights;
                Guideline_NZSEE.NZSEE_hdngs_heights_prime = EC8_hdngs_heights_prime;
                Guideline_NZSEE.NZSEE_hdngs_shear = EC8_hdngs_shear;
                Guideline_NZSEE.NZSEE_hdngs_moment = EC8_hdngs_moment;
                Guideline_NZSEE.NZSEE_hdngs_moment_prime = EC8_hdngs_moment_prime;
                Guideline_NZSEE.NZSEE_hdngs_wave = EC8_hdngs_wave;
                Guideline_NZSEE.NZSEE_periods = EC8_periods;
                Guideline_NZSEE.NZSEE_masses = EC8_masses;
                Guideline_NZSEE.NZSEE_heights = EC8_heights;
                Guideline_NZSEE.NZSEE_heights_prime = EC8_heights_prime;
                Guideline_NZSEE.NZSEE_shear = EC8_shear;
                Guideline_NZSEE.NZSEE_moment = EC8_moment;
                Guideline_NZSEE.NZSEE_moment_prime = EC8_moment_prime;
                Guideline_NZSEE.NZSEE_wave = EC8_wave;
                Guideline_NZSEE.V_p = V_p;
                Guideline_NZSEE.M_p = M_p;
                Guideline_NZSEE.Hz_p = Hz_p;
                Guideline_NZSEE.NZSEE_Ovrturn = EC8_Ovrturn;
                Guideline_NZSEE.z_ad = z_ad;
                Guideline_NZSEE.ph = ph;
                Guideline_NZSEE.pc = pc;
                Guideline_NZSEE.pir = pir;
                Guideline_NZSEE.pif = pif;
                Guideline_NZSEE.pvf = pvf;
                Guideline_NZSEE.pvr = pvr;
                Guideline_NZSEE.pinertia = pinertia;
                Guideline_NZSEE.pt = pt;

            }

            else if (Guideline_Definition.input_guideline == "ACI350")
            {
                Guideline_ACI350.ACI350_hdngs_periods = EC8_hdngs_periods;
                Guideline_ACI350.ACI350_hdngs_masses = EC8_hdngs_masses;
                Guideline_ACI350.ACI350_hdngs_heights = EC8_hdngs_heights;
                Guideline_ACI350.ACI350_hdngs_heights_prime = EC8_hdngs_heights_prime;
                Guideline_ACI350.ACI350_hdngs_shear = EC8_hdngs_shear;
                Guideline_ACI350.ACI350_hdngs_moment = EC8_hdngs_moment;
                Guideline_ACI350.ACI350_hdngs_moment_prime = EC8_hdngs_moment_prime;
                Guideline_ACI350.ACI350_hdngs_wave = EC8_hdngs_wave;
                Guideline_ACI350.ACI350_periods = EC8_periods;
                Guideline_ACI350.ACI350_masses = EC8_masses;
                Guideline_ACI350.ACI350_heights = EC8_heights;
                Guideline_ACI350.ACI350_heights_prime = EC8_heights_prime;
                Guideline_ACI350.ACI350_shear = EC8_shear;
                Guideline_ACI350.ACI350_moment = EC8_moment;
                Guideline_ACI350.ACI350_moment_prime = EC8_moment_prime;
                Guideline_ACI350.ACI350_wave = EC8_wave;
                Guideline_ACI350.V_p = V_p;
                Guideline_ACI350.M_p = M_p;
                Guideline_ACI350.Hz_p = Hz_p;
                Guideline_ACI350.ACI350_Ovrturn = EC8_Ovrturn;
                Guideline_ACI350.z_ad = z_ad;
                Guideline_ACI350.ph = ph;
                Guideline_ACI350.pc = pc;
                Guideline_ACI350.pir = pir;
                Guideline_ACI350.pif = pif;
                Guideline_ACI350.pvf = pvf;
                Guideline_ACI350.pvr = pvr;
                Guideline_ACI350.pinertia = pinertia;
                Guideline_ACI350.pt = pt;
            }

            else if (Guideline_Definition.input_guideline == "API650")
            {
                // The API650 and AWWA branches assign every item that the other branches do except
                // pinertia.
                Guideline_API650.API650_hdngs_periods = EC8_hdngs_periods;
                Guideline_API650.API650_hdngs_masses = EC8_hdngs_masses;
                Guideline_API650.API650_hdngs_heights = EC8_hdngs_heights;
                Guideline_API650.API650_hdngs_heights_prime = EC8_hdngs_heights_prime;
                Guideline_API650.API650_hdngs_shear = EC8_hdngs_shear;
                Guideline_API650.API650_hdngs_moment = EC8_hdngs_moment;
                Guideline_API650.API650_hdngs_moment_prime = EC8_hdngs_moment_prime;
                Guideline_API650.API650_hdngs_wave = EC8_hdngs_wave;
                Guideline_API650.API650_periods = EC8_periods;
                Guideline_API650.API650_masses = EC8_masses;
                Guideline_API650.API650_heights = EC8_heights;
                Guideline_API650.API650_heights_prime = EC8_heights_prime;
                Guideline_API650.API650_shear = EC8_shear;
                Guideline_API650.API650_moment = EC8_moment;
                Guideline_API650.API650_moment_prime = EC8_moment_prime;
                Guideline_API650.API650_wave = EC8_wave;
                Guideline_API650.V_p = V_p;
                Guideline_API650.M_p = M_p;
                Guideline_API650.Hz_p = Hz_p;
                Guideline_API650.API650_Ovrturn = EC8_Ovrturn;
                Guideline_API650.z_ad = z_ad;
                Guideline_API650.ph = ph;
                Guideline_API650.pc = pc;
                Guideline_API650.pir = pir;
                Guideline_API650.pif = pif;
                Guideline_API650.pvf = pvf;
                Guideline_API650.pvr = pvr;
                Guideline_API650.pt = pt;

            }
            else if (Guideline_Definition.input_guideline == "AWWAW" || Guideline_Definition.input_guideline == "AWWAB")
            {
                Guideline_AWWA.AWWA_hdngs_periods = EC8_hdngs_periods;
                Guideline_AWWA.AWWA_hdngs_masses = EC8_hdngs_masses;
                Guideline_AWWA.AWWA_hdngs_heights = EC8_hdngs_heights;
                Guideline_AWWA.AWWA_hdngs_heights_prime = EC8_hdngs_heights_prime;
                Guideline_AWWA.AWWA_hdngs_shear = EC8_hdngs_shear;
                Guideline_AWWA.AWWA_hdngs_moment = EC8_hdngs_moment;
                Guideline_AWWA.AWWA_hdngs_moment_prime = EC8_hdngs_moment_prime;
                Guideline_AWWA.AWWA_hdngs_wave = EC8_hdngs_wave;
                Guideline_AWWA.AWWA_periods = EC8_periods;
                Guideline_AWWA.AWWA_masses = EC8_masses;
                Guideline_AWWA.AWWA_heights = EC8_heights;
                Guideline_AWWA.AWWA_heights_prime = EC8_heights_prime;
                Guideline_AWWA.AWWA_shear = EC8_shear;
                Guideline_AWWA.AWWA_moment = EC8_moment;
                Guideline_AWWA.AWWA_moment_prime = EC8_moment_prime;
                Guideline_AWWA.AWWA_wave = EC8_wave;
                Guideline_AWWA.V_p = V_p;
                Guideline_AWWA.M_p = M_p;
                Guideline_AWWA.Hz_p = Hz_p;
                Guideline_AWWA.AWWA_Ovrturn = EC8_Ovrturn;
                Guideline_AWWA.z_ad = z_ad;
                Guideline_AWWA.ph = ph;
                Guideline_AWWA.pc = pc;
                Guideline_AWWA.pir = pir;
                Guideline_AWWA.pif = pif;
                Guideline_AWWA.pvf = pvf;
                Guideline_AWWA.pvr = pvr;
                Guideline_AWWA.pt = pt;
            }








        }


        /// <summary>
        /// Zeros the profile arrays in place, including z_ad, and clears the result lists so the
        /// next Rect starts from empty tables. EC8_heights is not cleared here: each Rect replaces it.
        /// </summary>
        public static void Delete()
        {
            // The loop bound is z_ad.Length, so every profile array must be at least as long as
            // z_ad. Rect keeps all of them at 51.
            for (int i = 0; i < z_ad.Length; i++)
            {
                z_ad[i] = 0;
                ph[i] = 0;
                pc[i] = 0;
                pir[i] = 0;
                pif[i] = 0;
                pvr[i] = 0;
                pvf[i] = 0;
                pinertia[i] = 0;
                pt[i] = 0;

            }

            EC8_hdngs_periods.Clear();
            EC8_hdngs_masses.Clear();
            EC8_hdngs_heights.Clear();
            EC8_hdngs_heights_prime.Clear();
            EC8_hdngs_shear.Clear();
            EC8_hdngs_moment.Clear();
            EC8_hdngs_moment_prime.Clear();
            EC8_hdngs_wave.Clear();

            V_p.Clear();
            M_p.Clear();
            Hz_p.Clear();

            EC8_periods.Clear();
            EC8_masses.Clear();
            EC8_heights_prime.Clear();
            EC8_shear.Clear();
            EC8_moment.Clear();
            EC8_moment_prime.Clear();
            EC8_wave.Clear();
            EC8_Ovrturn.Clear();


        }

    }

}
