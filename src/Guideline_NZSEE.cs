/*
 * Computes seismic demand on a cylindrical liquid tank whose wall is a stack of panels. It
 * classifies the tank as rigid or flexible, derives impulsive, vertical and convective periods,
 * reads spectral ordinates from one of four seismic inputs, and builds pressure profiles over 101
 * normalised heights from base to surface. From these it derives masses, heights, base shears and
 * moments, panel forces, a sloshing height and an uplift ratio, all left in public static arrays
 * and lists for the caller. Delete must run before each calculation, because pc, somma and several
 * result lists are added to rather than reassigned.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Collections.Generic;
using MathNet.Numerics;

namespace SeismoTank
{
    #region Guideline_NZSEE

    /// <summary>
    /// All state lives in static fields, so each run overwrites the previous run's values. Callers
    /// read the outputs from these fields after the main method returns.
    /// </summary>
    public static class Guideline_NZSEE

    {
        //Normalised height vector for pressure calculation
        public static double[] z_ad = new double[101];

        //Pressure variables
        public static double[] ph = new double[z_ad.Length];
        /// <summary>
        /// Convective pressure at each normalised height, summed over ten sloshing modes with +=,
        /// so it holds correct values only if Delete zeroed it first.
        /// </summary>
        public static double[] pc = new double[z_ad.Length];
        /// <summary>
        /// Rigid impulsive pressure: the dimensionless series shape pvir scaled by rhol·H·Ag.
        /// </summary>
        public static double[] pir = new double[z_ad.Length];
        /// <summary>
        /// Flexible impulsive pressure; it is zero whenever Af is zero, as it is for a rigid tank.
        /// </summary>
        public static double[] pif = new double[z_ad.Length];
        /// <summary>
        /// Vertical pressure of the flexible mode, a quarter-cosine shape that is
        /// 0.815·agv·rhol·H·Avf at the base and zero at the surface.
        /// </summary>
        public static double[] pvf = new double[z_ad.Length];
        /// <summary>
        /// Vertical rigid pressure, falling linearly from rhol·H·Av at the base to zero at the
        /// surface.
        /// </summary>
        public static double[] pvr = new double[z_ad.Length];

        /// <summary>
        /// Combined design pressure: 1.2 times hydrostatic, plus the horizontal terms at full
        /// value, plus 0.3 times the square root of the sum of squares of the two vertical
        /// pressures.
        /// </summary>
        public static double[] pt = new double[z_ad.Length];
        /// <summary>
        /// Pressure from the wall's own inertia (thickness × wall density × Ag); set only for a
        /// rigid tank and zero otherwise.
        /// </summary>
        public static double[] pinertia = new double[z_ad.Length];
        /// <summary>
        /// Spectral ordinates from the chosen seismic input; each A field below is its ordinate
        /// times g = 9.81 (Sair→Ag, Sac1→Ac, Savr→Av, Saif→Af, Savf→Avf). Delete does not reset any
        /// of them.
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
        /// Row of the aspect-ratio table chosen in the automatic classification, stored as a double
        /// and cast back to int when used; Delete leaves it unchanged.
        /// </summary>
        public static double idx;
        /// <summary>
        /// Wall slenderness R/t snapped down to a tabulated value, clamped to 100–2000.
        /// </summary>
        public static double Rt_mod;
        /// <summary>
        /// Aspect ratio H/R snapped up to the next tabulated value.
        /// </summary>
        public static double Hr_mod;
        /// <summary>
        /// Final rigid/flexible classification, copied here at the end of the main method.
        /// </summary>
        public static string tank_type;
        /// <summary>
        /// Running sum of panel thicknesses in mm. The main method adds to it without resetting, so
        /// Delete must zero it between runs.
        /// </summary>
        public static double somma;

        /// <summary>
        /// These fields share their names with the main method's parameters, which hide them inside
        /// that method. There the method reads and writes the parameters; only tank_type is
        /// assigned back explicitly through the class name.
        /// </summary>
        public static double rhol;
        public static double rhow;

        public static int numeropannelli;
        public static double[] spessori;
        public static double[] altezze;
        public static double H;
        public static double R;

        public static double E;
        public static string seismic_input;

        public static double v;
        ///-----------------VARIABLES FOR THE HEADINGS OF THE DATAGRID----------//
        public static List<string> NZSEE_hdngs_periods = new List<string>();
        /// <summary>
        /// Each value list is filled in the same order as its heading list, so position k of one
        /// labels position k of the other. The main method recreates these lists instead of
        /// clearing them.
        /// </summary>
        public static List<double> NZSEE_periods = new List<double>();
        public static List<string> NZSEE_hdngs_masses = new List<string>();
        public static List<double> NZSEE_masses = new List<double>();
        public static List<string> NZSEE_hdngs_heights = new List<string>();
        public static List<double> NZSEE_heights = new List<double>();
        public static List<string> NZSEE_hdngs_heights_prime = new List<string>();
        public static List<double> NZSEE_heights_prime = new List<double>();
        public static List<string> NZSEE_hdngs_shear = new List<string>();
        public static List<double> NZSEE_shear = new List<double>();
        public static List<string> NZSEE_hdngs_moment = new List<string>();
        public static List<double> NZSEE_moment = new List<double>();
        public static List<string> NZSEE_hdngs_moment_prime = new List<string>();
        public static List<double> NZSEE_moment_prime = new List<double>();

        /// <summary>
        /// The main method only appends to the wave lists, so they keep growing unless Delete
        /// clears them.
        /// </summary>
        public static List<string> NZSEE_hdngs_wave = new List<string>();
        public static List<double> NZSEE_wave = new List<double>();

        /// <summary>
        /// Per-panel results, all appended to. V_p holds the shear at the cut below the top 1, 2, …
        /// panels, and M_p the matching moments. Hz_p holds each panel's base elevation, from the
        /// bottom panel up.
        /// </summary>
        public static List<double> V_p = new List<double>();
        public static List<double> M_p = new List<double>();
        public static List<double> Hz_p = new List<double>();
        /// <summary>
        /// Four strings per run: the wall-plus-roof weight per unit circumference and the base
        /// resistance limit (both divided by 1000), then the uplift ratio and the verdict text.
        /// </summary>
        public static List<string> NZSEE_Ovrturn = new List<string>();

        /// <summary>
        /// This zeroes the pressure arrays and clears the result lists. pc relies on it, because
        /// the convective loop adds into pc. somma is reset here too; idx is not.
        /// </summary>
        public static void Delete()
        {
            // z_ad is zeroed here as well, though the main method assigns a fresh LinSpace array
            // to it before use.
            for (int i = 0; i< z_ad.Length; i++)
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

            // The wave lists, NZSEE_Ovrturn, V_p, M_p and Hz_p are only appended to by the main
            // method. Clearing them here is what stops a second run from showing the first run's
            // rows.
            NZSEE_hdngs_periods.Clear();
            NZSEE_hdngs_masses.Clear();
            NZSEE_hdngs_heights.Clear();
            NZSEE_hdngs_heights_prime.Clear();
            NZSEE_hdngs_shear.Clear();
            NZSEE_hdngs_moment.Clear();
            NZSEE_hdngs_moment_prime.Clear();
            NZSEE_hdngs_wave.Clear();
            V_p.Clear();
            M_p.Clear();
            Hz_p.Clear();

            NZSEE_periods.Clear();
            NZSEE_masses.Clear();
            NZSEE_heights_prime.Clear();
            NZSEE_shear.Clear();
            NZSEE_moment.Clear();
            NZSEE_moment_prime.Clear();
            NZSEE_wave.Clear();
            NZSEE_Ovrturn.Clear();
            somma = 0;

        }


    //-------------------------------_NZSEE PROCEDURE-------------------------------//
        public static void NZSEE_circ_rigid(ref double rhol, ref double rhow, ref int numeropannelli, ref double[] spessori,
            ref double[] altezze, ref double H, ref double R, ref double E, string seismic_input,
            ref double v,ref string tank_type, ref string Timp_type)


    {
//-----------------------------------------------------------------------------------------------------//
//                                           INPUT                                                     //
//-----------------------------------------------------------------------------------------------------//

            //Conversion from kg/m^3 to Tn/m^3
            rhol = rhol / 1000.0;

            //Conversion from kg/m^3 to Tn/m^3
            rhow = rhow / 1000.0;

            // rhol, rhow and E are ref parameters, so after the two /1000 conversions and this
            // ×1000 the caller's own variables hold the converted values; each call must be given
            // unconverted inputs. With rhol in t/m³, the pressures below come out in kN/m².
            E = E * 1000;

//------------------------------------------------------------------------------------------------------//
//                                    ACCELERATION                                                      //
//------------------------------------------------------------------------------------------------------//

            //gravitational acceleration
            double g = 9.81;

            //definition of aspect ratio
            double hr = H / R;

            //initialization of thickness and height averages
            double avgThick = 0;
            // avgHeight becomes the total wall height and avgMass the sum of thickness (m) ×
            // height, so their ratio is the height-weighted mean thickness in metres. For example,
            // panels of 10 mm × 2 m and 6 mm × 4 m give 0.044 / 6 ≈ 0.00733 m.
            double avgHeight = 0;
            double avgMass = 0;

            //definition of average thickness and height
            for (int i = 0; i < spessori.Length; i++)
            {
                //calculation of thickness, mass and heights sum
               somma += spessori[i];
               // somma adds the raw mm values; the slenderness acc below uses their plain,
               // unweighted mean.
               avgHeight += altezze[i];
               avgMass += spessori[i]/1000.0 * altezze[i];
            }

            //calculation of average thickness
            avgThick = avgMass / avgHeight;

            //initialization of boundary shell mass
            double massp = 0;

            //definition of boundary shell mass
            for (int i = 0; i < spessori.Length; i++)
            {
                // Shell mass 2πR·t·h·rhow summed over the panels, with t converted from mm to m.
                // It later enters the base shear, the moments and the uplift check.
                massp += 2 * Math.PI * R * spessori[i] / 1000.0 * altezze[i] * rhow;
            }

            //definition of compliance, Maroondroy et al.(1978,2007)
            double acc = R / ((somma/spessori.Length)/1000.0);

            //Evaluation of normalised height vector for pressure
            z_ad = Guideline_EC8.LinSpace(0, 1, 101);

            // t is a phase angle fixed at 0, so every Math.Cos(t) below equals 1 and pressures are
            // taken at their peak.
            int t = 0;


//-------------------------------HEIGHT AND ASPECT RATIO------------------------------------

            //Automatic fluid or rigid definition from Malhotra Fig.8.9
            if (tank_type == "Automatic")
            {
                //Max reduced thickness of the containment wall
                double[] Rt_2Plot = new double[] { 100, 125, 150, 250, 400,
                            600, 600, 1000, 1500, 2000 };

                //aspect ratio and flexibility
                double[,] Hr_2Plot = new double[,] { { 0.5, 1500 }, { 0.75, 1000 }, { 1.0, 1000 },{ 1.5, 800 },
                { 2.0, 800 },{ 2.5, 600 },{ 3.0, 400 }, { 4.0, 250 }, { 5.0, 150 },
                { 6.0, 125 } };

                // Each table row pairs a tabulated aspect ratio H/R (column 0) with the R/t above
                // which that ratio is classed flexible (column 1); the rows are split into Hr_2P
                // and Rt_lim. Rt_2Plot is a separate list of R/t steps used only for snapping acc.
                int rr = Hr_2Plot.GetLength(0);

                double[] Hr_2P = new double[rr];
                double[] Rt_lim = new double[rr];

                for (int i = 0; i < rr; i++)
                {
                    Hr_2P[i] = Hr_2Plot[i, 0];
                }

                for (int i = 0; i < rr; i++)
                {
                    Rt_lim[i] = Hr_2Plot[i, 1];
                }

                // Only aspect ratios inside the table, 0.5 to 6.0, are looked up; others go to the
                // edge cases below.
                if (hr >= Hr_2P[0] && hr <= Hr_2P[Hr_2P.Length-1])

                {
                    // Hr_mod is the first tabulated ratio not below hr, i.e. hr rounded up; hr =
                    // 1.2 gives 1.5.
                    for (int i = 0; i < Hr_2P.Length; i++)
                    {
                        if (Hr_2P[i] >= hr)
                        {
                            Hr_mod = Hr_2P[i];
                            break;
                        }
                    }

                    //reduced thickness flexible/rigid
                    if (acc >= Rt_2Plot[0] && acc <= Rt_2Plot[Rt_2Plot.Length-1])
                    {
                        // Scanning down from the top, Rt_mod becomes the largest tabulated R/t not
                        // above acc, i.e. acc rounded down; acc = 700 gives 600.
                        for (int i = Rt_2Plot.Length-1; i >= 0; i--)
                        {
                            if (Rt_2Plot[i] <= acc)
                            {
                                Rt_mod = Rt_2Plot[i];
                                break;
                            }
                        }
                    }

                    else
                    {
                        // Outside 100–2000, the slenderness is clamped to the nearer end of
                        // Rt_2Plot.
                        if (acc < Rt_2Plot[0])
                        {
                            Rt_mod = Rt_2Plot[0];
                        }

                        else if (acc > Rt_2Plot[Rt_2Plot.Length-1])
                        {
                            Rt_mod = Rt_2Plot[Rt_2Plot.Length-1];
                        }

                    }

                    // idx is the row of Hr_mod, the tabulated aspect ratio taken for hr.
                    for (int i = 0; i < Hr_2P.Length; i++)
                    {
                        // The tabulated ratios are distinct, so IndexOf returns i itself.
                        if (Hr_2P[i] == Hr_mod)
                        {
                            double n_aspectratio = Hr_2P[i];
                            idx = Array.IndexOf(Hr_2P, n_aspectratio);
                        }
                    }

                    // Worked case: hr = 1.2 picks row 1.5 (index 3, limit 800). acc = 700 snaps to
                    // 600, which is not above 800, so the tank is Rigid. With acc = 1200 it snaps
                    // to 1000 and the tank becomes Flexible.
                    if (Rt_mod > Rt_lim[(int)idx])
                    {
                        tank_type = "Flexible";
                    }

                    else
                    {
                        tank_type = "Rigid";
                    }

                }

                //Edge Cases for aspect ratio
                else
                {
                    // Here hr lies outside 0.5–6.0, so the else-if is reached only for hr above
                    // 6.0, which is classed Flexible; squat tanks below 0.5 are Rigid.
                    if (hr < Hr_2P[0])
                    {
                        tank_type = "Rigid";
                    }

                    else if (hr > Hr_2P[0])
                    {
                        tank_type = "Flexible";
                    }
                }

            }  //END AUTOMATIC FLEXIBILITY CHECK


            // Coefficient table for the impulsive period: Cl against aspect ratio at the points in
            // Timp, interpolated linearly at lambda = H/R clamped to 0.3–3.
            double[] Timp = new double[] { 0.3, 0.5, 0.7, 1, 1.5, 2, 2.5, 3 };
            double[] Cl = new double[] { 9.28, 7.74, 6.97, 6.36, 6.06, 6.21, 6.56, 7.03 };

            double lambda = hr;

            if (lambda > 3)
            {
                lambda = 3;
            }
            if (lambda < 0.3)
            {
                lambda = 0.3;
            }

            // The defaults are the first segment. They are needed when lambda equals exactly 0.3,
            // because the loop's strict lower bound never matches that value.
            double l_1 = 0.3;
            double l_2 = 0.5;
            double Cl_1 = 9.28;
            double Cl_2 = 7.74;

            for (int i = 1; i < Timp.Length; i++)
            {
                double T = Timp[i];

                if (lambda > Timp[i-1] && lambda <= Timp[i])
                {
                    l_1 = Timp[i - 1];
                    l_2 = Timp[i];
                    Cl_1 = Cl[i - 1];
                    Cl_2 = Cl[i];
                }
            }

            // Straight-line interpolation Cl_1 + slope·(lambda − l_1). For example, lambda = 0.6
            // falls in 0.5–0.7 with slope (7.74 − 6.97)/(0.5 − 0.7) = −3.85, so C_lambda = 7.74 −
            // 0.385 = 7.355.
            double C_lambda = ((Cl_1 - Cl_2) / (l_1 - l_2) * lambda + Cl_1 - ((Cl_1 - Cl_2) / (l_1 - l_2)) * l_1);


            // Impulsive period from C_lambda, using the height-weighted mean thickness avgThick in
            // metres and E after its ×1000 scaling.
            double eta = C_lambda * Math.Sqrt(rhol) * H / (Math.Sqrt(avgThick / R)
                * Math.Sqrt(E)); //impulsive period

            // Ti and Te stay 0 unless Timp_type is "Impulsive period". In that case both the
            // horizontal and the vertical rigid spectra are read at eta; otherwise they are read
            // at zero period.
            double Ti = 0;
            double Te = 0;

            //Calculation of impulsive period if needed for spectra generation
            if (Timp_type == "Impulsive period")
            {
                Ti = eta;
                Te = eta;
            }

            //First convective period
            double fm = 2 * Math.PI / Math.Pow((g * 1.8412 *
                Math.Tanh(1.8412*hr) / R), 0.5);

            //Conversion of thickness vector to unit
            double[] bottom_thick = new double[spessori.Length];

            // Plain copies of the input arrays; thickness stays in mm here.
            for (int i = 0; i < spessori.Length; i++)
            {
                bottom_thick[i] = spessori[i];
            }

            double[] height = new double[altezze.Length];

            for (int i = 0; i < altezze.Length; i++)
            {
                height[i] = altezze[i];
            }

            // total_height[i] is the elevation of the top of panel i above the base.
            double[] total_height = new double[altezze.Length];
            double t_h = 0;

            for (int i = 0; i < height.Length; i++)
            {
                t_h += height[i];
                total_height[i] = t_h;
            }

            double mr = 0;


            for (int i = 0; i < height.Length; i++)
            {
                mr += height[i];
            }


            double avg_t = 0;

            // avg_t is two thirds of the total wall height.
            avg_t = 2.0 / 3 * mr;

            double tot_p = 0;

            // tot_p takes the thickness of the lowest panel whose top reaches two thirds of the
            // wall height. For example, three 2 m panels have tops 2, 4 and 6 with avg_t = 4, so
            // the second panel is chosen. The last top equals the full height, so a panel is found
            // whenever heights are non-negative.
            for (int i = 0; i < total_height.Length; i++)
            {
                if (total_height[i] >= avg_t)
                {
                    tot_p = bottom_thick[i];
                    break;
                }
            }

            double ts = (tot_p) / 1000.0; // Tank thickness in metres

            // Flexible impulsive period from ts, E, rhol and a quadratic in hr; it feeds only the
            // flexible horizontal ordinate Saif.
            double T_if = 2 * Math.PI / ((Math.PI
                * Math.Pow((ts * E) / (rhol * H), 0.5)) / (R * (0.157 * Math.Pow(hr, 2)
                + hr + 1.49)));

            // Modified Bessel functions of orders 1 and 0 at π/(2·hr), used in the vertical period
            // tv below.
            double Iq = MathNet.Numerics.SpecialFunctions.BesselI1(Math.PI / (2 * hr));
            double Iv = MathNet.Numerics.SpecialFunctions.BesselI0(Math.PI / (2 * hr));

            //calculation of period EC8 tv
            double tv = 1 / ((Math.Pow(4 * R, -1)) * Math.Pow(
                (2 * E * Iq * ts) / (Math.PI * rhol * H * (1 - Math.Pow(v, 2)) * Iv), 0.5));

            // Direction passed to the per-mode convective spectra later; the spectrum calls just
            // below pass their direction as literals.
            string direction = "horizontal";

//----------------------------------------SPECTRUM CALCULATION------------------------------------------------
            if (seismic_input == "EC8")
            {
                //Sair is spectrum of horizontal impulsive acceleration 
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi,
                Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                // The first call's return value is discarded and Sair is read from Ec8_Spectra.Sa,
                // so Sair depends on that call leaving its result there. The convective and
                // flexible calls use the return value instead.
                Sair = Ec8_Spectra.Sa;
                Ag = g * Sair;

                //Sac1 is spectrum of the convective acceleration 
                Sac1 = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, fm, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc,
                Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Ac = Sac1 * g;

                //Savr is spectrum of vertical impulsive acceleration 
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Te, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv,
                Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");
                Savr = Ec8_Spectra.Sa;
                Av = Savr * g;

                //Saif is spectrum of horizontal flexible impulsive acceleration
                Saif = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_if, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi,
                Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");

                //Savf is spectrum of vertical flexible impulsive acceleration
                Savf = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, tv, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv,
                Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");

                // Zeroing the flexible accelerations for a rigid tank removes pif, pvf and the
                // flexible shear and moment, since each is a product with Af or Avf.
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
                // Linear reads the user spectrum at the period over T1, with the first and last
                // ordinates passed as its two end values, and Math.Max clamps any negative result
                // to 0. Horizontal impulsive terms use SaI, convective terms SaC and vertical
                // terms SaV.
                Sair = Math.Max(Guideline_EC8.Linear(Ti, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI,
                                Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]),
                                0);

                Ag = g * Sair;

                //Sac1 is spectrum of the convective acceleration 
                Sac1 = Math.Max(Guideline_EC8.Linear(fm, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC,
                                Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length - 1]),
                                0);
                Ac = g * Sac1;

                //Savr is spectrum of vertical impulsive acceleration 
                Savr = Math.Max(Guideline_EC8.Linear(Te, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV,
                                Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length - 1]),
                                0);
                Av = g * Savr;

                Saif = Math.Max(Guideline_EC8.Linear(T_if, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI,
                                Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]),
                                0);
                Savf = Math.Max(Guideline_EC8.Linear(tv, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV,
                                Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length - 1]),
                                0);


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
                // SDoF_TH gets the damping divided by 100, whereas the EC8 branch passes it
                // unchanged. Horizontal periods use the tH/agH record and vertical ones tV/agV.
                Sair = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Ti, Gv.STInput.TankMatPr.Damping/100);
                Ag = g * Sair;

                //Sac1 is spectrum of the convective acceleration 
                Sac1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, fm, Gv.STInput.FluidMatPr.Damping/100);
                Ac = g * Sac1;

                //Savr is spectrum of vertical impulsive acceleration 
                Savr = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, Te, Gv.STInput.TankMatPr.Damping/100);
                Av = g * Savr;

                Saif = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_if, Gv.STInput.TankMatPr.Damping/100);
                Savf = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, tv, Gv.STInput.TankMatPr.Damping/100);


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
                // NTC18 sets Af and Avf first and then zeroes them for a rigid tank; the outcome
                // matches the other branches.
                Sair = Ntc18_Spectra.Calc_spectrum(Ti, Gv.STInput.SeismicDem.NTC18Dat.qi,
                "horizontal");
                Ag = g * Sair;

                Sac1 = Ntc18_Spectra.Calc_spectrum(fm, Gv.STInput.SeismicDem.NTC18Dat.qc,
                "horizontal");
                Ac = g * Sac1;

                Savr = Ntc18_Spectra.Calc_spectrum(Te, Gv.STInput.SeismicDem.NTC18Dat.qv,
                "vertical");
                Av = g * Savr;

                Saif = Ntc18_Spectra.Calc_spectrum(T_if, Gv.STInput.SeismicDem.NTC18Dat.qi,
                "horizontal");
                Af = g * Saif;

                Savf = Ntc18_Spectra.Calc_spectrum(tv, Gv.STInput.SeismicDem.NTC18Dat.qv,
                "vertical");
                Avf = g * Savf;
                
                if (tank_type == "Rigid")
                {
                    Af = 0;
                    Avf = 0;
                }
                
            }

            // If seismic_input matched none of the four branches, the static S and A fields still
            // hold the previous run's values, because Delete does not reset them.
            Console.WriteLine("Sair: " + Sair.ToString() + " Sac1: " + Sac1.ToString() + " Savr: " + Savr.ToString()
                + " Saif: " + Saif.ToString() + " Saivf: " + Savf.ToString());

            Console.WriteLine("Ag: " + Ag.ToString() + " Ac: " + Ac.ToString()
                + " Av: " + Av.ToString() + " Af: " + Af.ToString() + " Avf: " + Avf.ToString());

//-------------------------------------CONVECTIVE WAVE-------------------------------
            //Max horizontal displacement EC8
            double d_max = 0.84 * R * Sac1;

            // d_max = 0.84·R·Sac1 is the value later reported as "Max Wave"; it uses the ordinate
            // Sac1, not the acceleration Ac.
            Console.WriteLine("Convective wave : ");
            Console.WriteLine("d max : " + d_max.ToString());
            
            //Factor taking into account the amplification of the vertical forces
            double agv = 0;

            //Rigid impulsive pressure coefficients
            double[] pvir = new double[z_ad.Length];

            // Hydrostatic pressure rhol·g·H at the base (z = 0), falling linearly to zero at the
            // free surface (z = 1).
            for (int i = 0; i < z_ad.Length; i++)
            {
                //Hydrostatic pressure
                ph[i] = (1 - z_ad[i]) * rhol * g * H;
            }

            Console.WriteLine("Hydrostatic pressure : ");
            Guideline_EC8.Printarray(ph);
           

            //Impulsive rigid pressure pir below
            double mc = 0;

            // fr is reused as scratch by several series below: each loop overwrites it with
            // cos(m·z) for its current term before reading it.
            double[] fr = new double[z_ad.Length];

            // Series over 101 odd multiples mc = (2k+1)π/2 (π/2, 3π/2, …). Each term adds
            // 2(−1)^k/mc² · I1/(I0 − I1/Bc) · cos(mc·z) to pvir.
            for (int k = 0; k < 101; k++)
            {
                mc = (2 * k + 1) * Math.PI / 2;

                for (int i = 0; i < z_ad.Length; i++)
                {
                    double z = z_ad[i] * mc;
                    fr[i] = Math.Cos(z);
                }

                for (int i = 0; i < pvir.Length; i++)
                {
                    double z = z_ad[i] * mc;
                    // Bc = mc/hr is the Bessel argument; h = −1 raised to the power k gives the
                    // alternating sign.
                    double Bc = mc / hr;
                    double h = -1;
                    // I0 and I1 are scaled by exp(-Bc), which cancels in their ratio and keeps a
                    // squat tank's terms finite.
                    double I1 = MathNet.Numerics.SpecialFunctions.BesselIScaled(1, Bc);
                    double I0 = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, Bc);
                        pvir[i] = pvir[i] + 2 * (Math.Pow(h, k) / Math.Pow(mc, 2))
                            * I1 / (I0 - I1 / Bc) * fr[i];
                }
            }

            // cx holds the wall thickness in metres at each normalised height, taken from the
            // first panel whose normalised top lies strictly above z. Heights at or above the last
            // top keep 0, which includes z = 1 when the panel heights sum to H.
            double[] cx = new double[101];

            
            double[] total_height2 = new double[spessori.Length];
            double t1 = 0;

            for (int i = 0; i < total_height2.Length; i++)
            {
                t1 += altezze[i];
                total_height2[i] = t1 / H;
            }

            for (int i = 0; i < cx.Length; i++)
            {
                for (int ii = 0; ii < total_height2.Length; ii++)
                {
                    if (z_ad[i] < total_height2[ii])
                    {
                        cx[i] = spessori[ii] / 1000;
                        break;
                    }
                }
            }




            for (int i = 0; i < z_ad.Length; i++)
            {
                    // Rigid impulsive pressure: the dimensionless series shape times rhol·H·Ag.
                    pir[i] = pvir[i] * rhol * H * Ag * Math.Cos(t);
            }

            Console.WriteLine("Rigid impulsive pressure : ");
            Guideline_EC8.Printarray(pir);

            // Vertical amplification agv is 1 for hr < 0.8, 1.078 + 0.274·ln(hr) up to hr = 4, and
            // held at its hr = 4 value (≈ 1.458) beyond. For example, hr = 2 gives 1.078 +
            // 0.274·0.693 ≈ 1.268.
            if (hr < 0.8)
            {
                agv = 1.0;
            }
            else if (hr <= 4.0)
            {
                agv = 1.078 + 0.274 * Math.Log(hr);
            }
            else
            {
                agv = 1.078 + 0.274 * Math.Log(4.0);
            }
            //Impulsive flexible pressure pif below
            
            double mg = 0;

            // mi is the cumulative height with mi[0] = 0 at the base, and mk the matching
            // thickness in metres, with mk[0] and mk[1] both the first panel. For heights of 2 and
            // 4 m, mi = 0, 2, 6, so each thickness belongs to the segment ending at its height.
            double[] mi = new double[altezze.Length + 1];

            double[] mk = new double[spessori.Length + 1];

            mk[0] = spessori[0] / 1000;

            for (int i = 1; i < mi.Length; i++)
            {
                mg += altezze[i - 1];
                mi[i] = mg;
                mk[i] = spessori[i - 1] / 1000;
            }

            double[] nk = new double[mi.Length];

            // nk normalises those breakpoints to 0–1; heights of 2 and 4 m give 0, 0.333, 1.
            for (int j = 0; j < mi.Length; j++)
            {
                nk[j] = mi[j] / mi[mi.Length - 1];
            }
            
            double[] I = new double[z_ad.Length];
   
            for (int j = 0; j < z_ad.Length; j++)
            {
               I[j] = Guideline_EC8.Linear( z_ad[j], nk, mk, mk[0], mk[mk.Length-1]);
            }
            I[0] = 0;

    
            double[] F = new double[z_ad.Length];
            double[] F2 = new double[z_ad.Length];

            for (int j = 0; j < z_ad.Length; j++)
            {
               // F is z·(rhow/rhol)·thickness/H and F2 is F·z. Integrated over 0–1 below, they
               // give the wall terms I0t and I1t.
               F[j] = z_ad[j] * ((rhow / rhol) * I[j] / H);
               F2[j] = z_ad[j] * ((rhow / rhol) * I[j] / H * z_ad[j]);
            }

            double I0t = 0;
            double I1t = 0;

            // Trapezoidal rule over the z_ad grid; j = 0 has no interval and is skipped.
            for (int j = 0; j < z_ad.Length; j++)
            {
                if (j > 0)
                {
                    I0t += (F[j] + F[j-1]) / 2 * (z_ad[j] - z_ad[j-1]);
                    I1t += (F2[j] + F2[j-1]) / 2 * (z_ad[j] - z_ad[j-1]);
                }

            }

            double f01 = 0;
            double f02 = 0;
            double ftr = 0;
            double sum1 = 0;
            double sum0f = 0;

            double[] c_e = new double[z_ad.Length];
            double[] f01b = new double[z_ad.Length];
            double[] f02b = new double[z_ad.Length];
            double[] ff01r = new double[z_ad.Length];

            // Series for the flexible impulsive shape over 101 odd multiples m1. In0 is I0 − I1/zz
            // built from exp-scaled Bessel values, whose scaling cancels in the ratio I1z/In0.
            for (int dd = 0; dd < 101; dd++)
            {
                double m1 = (2 * dd + 1) * Math.PI / 2;

                double zz = m1 / hr;
                double I1z = MathNet.Numerics.SpecialFunctions.BesselIScaled(1, zz);
            
                double In0 = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, zz) - MathNet.Numerics.
                    SpecialFunctions.BesselIScaled(1, zz)/zz;
                double ccn = Math.Pow(-1.0, dd) * I1z / (Math.Pow(m1, 2.0) * In0);
                double sum0r, sum1r, sum0fr;

                for (int ii = 0; ii < z_ad.Length; ii++)
                {
                    double z1 = z_ad[ii] * m1;
                    fr[ii] = Math.Cos(z1);
                }

                // Trapezoidal integrals over z of z·cos(m1 z) into f01 and of z·ccn·cos(m1 z) into
                // f02. Both are reset after each term, so each holds one term's integral.
                for (int i = 1; i < z_ad.Length; i++)
                {
                   double ff = (z_ad[i]) * fr[i] + (z_ad[i - 1]) * fr[i - 1];
                   double dz = z_ad[i] - (z_ad[i - 1]);
                   f01b[i-1] = ff / 2 * dz;
                   f01 += f01b[i-1];

                   double aax = z_ad[i] * (ccn * (fr[i]));
                   double aax1 = z_ad[i - 1] * (ccn * (fr[i - 1]));

                   f02b[i-1] = ((aax + aax1) / 2) * dz ;
                   f02 += f02b[i-1];
                }

                sum0r = f01;
                sum1r = f02;
                // sum1 accumulates the ccn-weighted integrals across all terms.
                sum1 += sum1r;
                f01 = 0;
                f02 = 0;

                // Cc is this term's coefficient. c_e accumulates Cc·cos(m1 z), the flexible
                // pressure shape, and sum0f accumulates the integral of z·Cc/2·cos(m1 z).
                double Cc = 2 * sum0r * I1z / (m1 * In0);

                for (int i = 1; i < z_ad.Length; i++)
                {
                    double aa1 = Cc / 2 * fr[i];
                    double aa11 = Cc / 2 * fr[i - 1];
                    double aa2 = z_ad[i] * (aa1);
                    double aa21 = z_ad[i - 1] * (aa11);

                    ff01r[i-1] = ((aa2 + aa21) / 2) * (z_ad[i] - z_ad[i-1]);
                    ftr += ff01r[i-1];
                }

                sum0fr = ftr;
                sum0f += sum0fr;
                ftr = 0;

                for (int i = 0; i < c_e.Length; i++)
                {
                    c_e[i] = c_e[i] + Cc * fr[i];
                }
            }

            // R_I1 = (I0t + sum1)/(I1t + sum0f) combines the wall terms with the fluid-series
            // terms. It scales the flexible shape and also enters the flexible impulsive mass
            // below.
            double R_I1 = (I0t + sum1) / (I1t + sum0f);

            for (int i = 0; i < c_e.Length; i++)
            {
                // Flexible impulsive pressure: rhol·H·R_I1·c_e·Af, which is zero whenever Af is
                // zero.
                pif[i] = rhol * H * R_I1 * Math.Cos(t) * (c_e[i]) * Af;
            }


           // Vertical impulsive pressures   
           
            for (int i = 0; i < z_ad.Length; i++)
            {
                // pvr falls linearly from rhol·H·Av at the base. pvf follows cos(πz/2), from
                // 0.815·agv·rhol·H·Avf at the base to zero at the surface.
                pvr[i] = rhol * H * (1 - z_ad[i]) * Av;
                pvf[i] = 0.815 * agv * rhol * H * Math.Cos((Math.PI / 2) * z_ad[i]) * Avf;
            }

            Console.WriteLine("Rigid and flexible vertical pressure: ");

            Console.WriteLine("pif");
            Guideline_EC8.Printarray(pif);

            Console.WriteLine("pvr");
            Guideline_EC8.Printarray(pvr);

            Console.WriteLine("pvf");
            Guideline_EC8.Printarray(pvf);


//--------------------------Inertia Wall pressure------------------------

            if (tank_type == "Rigid")
            {
                // Wall inertia pressure: thickness in metres × wall density × Ag. pt adds it
                // unchanged.
                for (int i = 0; i < z_ad.Length; i++)
                {
                    pinertia[i] = cx[i] * rhow * Ag * Math.Cos(t);
                }
            }
            else
            {
                for (int i = 0; i < z_ad.Length; i++)
                {
                    pinertia[i] = 0;
                }
            }

//------------------------------------------------------------------------------------
//                             PERIOD CALCULATION                                    //
//------------------------------------------------------------------------------------

//Total contained fluid mass
            double mi_c = (rhol * Math.PI * Math.Pow(R, 2) * H);

            Console.WriteLine("pinertia");
            Guideline_EC8.Printarray(pinertia);


//-------------MODIFIED BESSEL OF FIRST KIND AND ZERO-FIRST ORDER---------


            double mi_abar = 0;
            double L1 = 0;
            double L2 = 0;
            double L3 = 0;
            double L4 = 0;

            double L5 = 0;

            // Series over 101 odd multiples m2 for the flexible heights. cn1 = I0 − I1/x and cn2 =
            // I0 − 2·I1/x come from scaled Bessel values. Each term's ccn is 2·∫z·cos(m2
            // z)dz·I1/(m2·cn1), and L1–L5 and mi_abar weight it differently.
            for (int jj = 0; jj < 101; jj++)
            {
                double m2 = (2 * jj + 1) * Math.PI / 2;
                double ccx = m2 / hr;
                double cna = MathNet.Numerics.SpecialFunctions.BesselIScaled(1, ccx);
                double cn1 = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, ccx) - MathNet.Numerics.
                    SpecialFunctions.BesselIScaled(1, ccx) / ccx;
                
                
                double cn2 = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, ccx) - MathNet.Numerics.
                    SpecialFunctions.BesselIScaled(1, ccx) * 2 / ccx;
                double SumR;

                for (int i = 0; i < z_ad.Length; i++)
                {
                    double z = z_ad[i] * m2;

                    fr[i] = Math.Cos(z);
                }

                for (int i = 1; i < z_ad.Length; i++)
                {
                    double ff = (z_ad[i]) * fr[i] + (z_ad[i - 1]) * fr[i - 1];
                    double dz = z_ad[i] - (z_ad[i - 1]);

                    f01b[i-1] = ff / 2 * dz;
                    f01 += f01b[i-1];
                }

                SumR = f01;

                f01 = 0;

                double ccn = 2 * SumR * cna / (m2 * cn1);
                L2 = L2 + Math.Pow(-1, jj) * ccn / m2;

                L5 = L5 + ccn * (Math.Pow(-1, jj) * m2 - 1) / (Math.Pow(m2, 2));
                L3 = L3 + ccn * Math.Pow(-1, jj) / m2;

                L4 = L4 + (ccn * (Math.Pow(-1, jj) * m2 - 1)) / (Math.Pow(m2, 2));
                L1 = L1 + ccn * cn2 / (m2 * cna);

                mi_abar = mi_abar + ccn * Math.Pow(-1, jj) / m2;
            }

                // lambda_b = R_I1·hr·L2 is the flexible impulsive share of the total fluid mass
                // mi_c; that mass is zeroed for a rigid tank.
                double lambda_b = R_I1 * hr * L2;

                double eff_mass = lambda_b * mi_c;

                if (tank_type == "Rigid")
                {
                    eff_mass = 0;
                }

                double i1 = 0;

                // Rigid impulsive mass as a series over 101 odd multiples cxa: Σ
                // 2·mi_c·hr·I1/(cxa³·(I0 − I1/x)), with x = cxa/hr.
                for (int kk = 0; kk < 101; kk++)
                {
                   double cxa = (2 * kk + 1) * Math.PI / 2;

                    i1 = i1 + 2 * mi_c * (hr) * MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (Math.Pow(cxa, 3) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, cxa / hr) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (cxa / hr)));
                }
                
                // Removing the flexible share makes the rigid and flexible impulsive masses add up
                // to the series total. For a rigid tank eff_mass is 0, so nothing changes.
                i1 = i1 - eff_mass;

                double i2 = 0;
                double i21 = 0;
                double i22 = 0;

                // Three series for the rigid impulsive heights. i22 is the mass series without its
                // 2·mi_c·hr factor, while i2 and i21 weight each term with alternating-sign
                // factors.
                for (int kk = 0; kk < 101; kk++)
                {
                    double cxa = (2 * kk + 1) * Math.PI / 2;

                    i2 = i2 + MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa/hr) / (Math.Pow(cxa, 4) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, cxa / hr) - 
                    MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (cxa / hr))) * (cxa + 2 * Math.Pow(-1, kk + 1));
                    i21 = i21 + Math.Pow(-1, kk) * MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (Math.Pow(cxa, 4) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, cxa / hr) -
                        MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (cxa / hr))) * (cxa * Math.Pow(-1, kk) - 1);
                    i22 = i22 + MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (Math.Pow(cxa, 3) *
                    (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, cxa / hr) -MathNet.Numerics.SpecialFunctions.BesselIScaled(1, cxa / hr) / (cxa / hr)));
                }

                // h_con_p1 feeds the prime moments and h_con_p2 the plain ones; both are in metres
                // because they scale H.
                double h_con_p1 = (H * (0.5 + 2 * hr * i2) / (2 * hr * i22));
                double h_con_p2 = (H * i21) / i22;

                // Flexible impulsive heights from the L sums: h_con_v1 goes to the plain moment
                // list, h_con_v2 to the prime list.
                double h_con_v1 = (L5 / L3) * H;
                double h_con_v2 = ((hr * L4 + L1) / (hr * mi_abar)) * H;

                // Rigid impulsive base shear is i1·Ag, and each moment is that shear times one of
                // the two effective heights.
                double Q_i = i1 * Ag;
                double Q_iprime = i1 * h_con_p1 * Ag;
                double Q_ip = i1 * h_con_p2 * Ag;

                Console.WriteLine("Impulsive base shear and moment ");
                Console.WriteLine("Qi " + Q_i.ToString());
                Console.WriteLine("Mi_prime " + Q_iprime.ToString());
                Console.WriteLine("Mi " + Q_ip.ToString());

                // The flexible counterparts use eff_mass and Af, and both are zero for a rigid
                // tank.
                double Q_ic = eff_mass * Af;
                double Q_icp = (eff_mass * h_con_v2) * Af;
                double Q_icp1 = (eff_mass * h_con_v1) * Af;


            Console.WriteLine("Flexible impulsive base shear and moment ");
                Console.WriteLine("Qif " + Q_ic.ToString());
                Console.WriteLine("Mi_primef " + Q_icp.ToString());
                Console.WriteLine("Mif " + Q_icp1.ToString());

//Calculation of the self-weight of the tank
                double s_s = 0;
                double s_w = 0;

                double s_m = 0;

                // Walks the panels from the bottom up: b is the panel mass over g, c its height
                // and s_s the elevation of its base, and s_m adds b times its mid-height
                // elevation. The /g cancels in s_m/s_w.
                for (int i = 0; i < height.Length; i++)
                {
                    double b = Math.PI * (R * 2) * spessori[i] / 1000 * height[i] * rhow / g;
                    double c = height[i];
                    s_m = s_m + b * (s_s + c / 2);
                    s_w = s_w + b;
                    s_s = s_s + c;
                }


                // mi_roof is the wall's centroid height, and mi_roofm is the full wall height,
                // where the roof mass is placed. For example, two equal-mass panels of 2 m and 4 m
                // give (1 + 4)/2 = 2.5 m.
                double mi_roof = s_m / s_w;
                double roof_mass = Gv.STInput.TankMatPr.RoofMass;
                double mi_roofm = s_s;

                // Wall and roof inertia add (massp + roof_mass)·Ag to the shear. Both moments add
                // the same terms, with arms mi_roof for the wall and the wall top for the roof.
                Q_i = Q_i + (massp + roof_mass) * Ag;
                Q_iprime = Q_iprime + (massp * mi_roof + roof_mass * mi_roofm) * Ag;
                Q_ip = Q_ip + (massp * mi_roof + roof_mass * mi_roofm) * Ag;

                Console.WriteLine("Impulsive base shear and moment with self-weight ");
                Console.WriteLine("Qi_sw " + Q_i.ToString());
                Console.WriteLine("Mi_prime_sw " + Q_iprime.ToString());
                Console.WriteLine("Mi_sw " + Q_ip.ToString());

                //RESPONSE TO CONVECTIVE MODES
                List<double> F1 = new List<double>();
                List<double> Mf2 = new List<double>();
                List<double> W_h = new List<double>();
                List<double> Mf = new List<double>();
                List<double> Hf = new List<double>();
                List<double> An = new List<double>();
                List<double> Qf = new List<double>();
                List<double> Hf2 = new List<double>();

                double Sacn = 0;
                double an = 0;

                // Ten convective modes. The first root, 1.8412, is the one used for fm, so the
                // first Tcn equals fm.
                double[] convective_roots = new double[] {1.8412, 5.3314, 8.5363 ,11.706,
                                        14.8636, 18.0155, 21.1644, 24.3113, 27.4571, 30.601};

                foreach (double lambda_n in convective_roots)
                {
                    // Period of mode n: 2π/√(g·λn·tanh(λn·hr)/R), stored in F1 for the period
                    // table.
                    double Tcn = 2 * Math.PI / Math.Pow(g * lambda_n * Math.Tanh(lambda_n * hr) / R, 0.5);

                    F1.Add(Tcn);

                    // If seismic_input matches none of the four strings, Sacn and an keep their
                    // values from the previous mode (0 for the first).
                    if (seismic_input == "EC8")
                    {
                        // The EC8 branch calls EC8_spectra_function here rather than
                        // Calc_spectrum, passing the fluid damping and qc.
                        Sacn = Ec8_Spectra.EC8_spectra_function(Gv.STInput.SeismicDem.EC8Dat.pga, Tcn, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc,
                        Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, direction);
                        Console.WriteLine("Sacn : " + Sacn.ToString());

                        an = Sacn * g;
                    }
                    else if (seismic_input == "User-defined spectra")
                    {
                        Sacn = Math.Max(Guideline_EC8.Linear(Tcn, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC,
                                   Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length - 1]),
                                   0);
                        an = Sacn * g;
                    }
                    else if (seismic_input == "Acceleration time-history")
                    {
                        Sacn = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Tcn, Gv.STInput.FluidMatPr.Damping / 100);
                        an = Sacn * g;
                    }
                    else if (seismic_input == "NTC18")
                    {
                        Sacn = Ntc18_Spectra.Calc_spectrum(Tcn, Gv.STInput.SeismicDem.NTC18Dat.qc, direction);
                        Console.WriteLine("Sacn : " + Sacn.ToString());

                        an = Sacn * g;
                    }

                    An.Add(an);

                    // Modal factor w = 2R/((λn² − 1)·J1(λn)·cosh(λn·hr)). Multiplied below by
                    // cosh(λn·hr·z)·J1(λn), its J1 and cosh terms cancel at z = 1, leaving 2R/(λn²
                    // − 1) at the surface.
                    double w = 2 * R / ((Math.Pow(lambda_n, 2) - 1) * MathNet.Numerics.SpecialFunctions.BesselJ(1, lambda_n) * Math.Cosh(lambda_n * hr));

                // Each mode adds rhol·w·cosh(λn·hr·z)·J1(λn)·an into pc, so the profile is the
                // plain sum of all ten modes.
                for (int ii = 0; ii < z_ad.Length; ii++)
                    {
                        double arg = lambda_n * hr * z_ad[ii];
                        double cosh_arg = Math.Cosh(arg);
                        double J1_n = MathNet.Numerics.SpecialFunctions.BesselJ(1, lambda_n);
                        pc[ii] = pc[ii] + rhol * Math.Cos(t) * w * cosh_arg * J1_n * an;
                    }

                    // mcn is the convective mass of the mode. sum_mcn, their sum, is reported as
                    // the total convective mass.
                    double mcn = mi_c * 2 * Math.Tanh(lambda_n * hr) / (lambda_n * hr * (Math.Pow(lambda_n, 2) - 1));
                    W_h.Add(mcn);
                    Qf.Add(mcn * an);

                    // hcn_prime = H·(1 + (2 − cosh x)/(x·sinh x)) with x = λn·hr; hcn below
                    // differs only in using 1 in place of 2.
                    double hcn_prime = H * (1 + (2 - Math.Cosh(lambda_n * hr)) / (lambda_n * hr * Math.Sinh(lambda_n * hr)));
                    Hf2.Add(hcn_prime);
                    Mf2.Add(mcn * an * hcn_prime);

                    double hcn = H * (1 + (1 - Math.Cosh(lambda_n * hr)) / (lambda_n * hr * Math.Sinh(lambda_n * hr)));
                    Hf.Add(hcn);
                    Mf.Add(mcn * an * hcn);
                }

                double sum_mcn = 0;
                double sum_Qcn = 0;
                double sum_Mcn_prime = 0;
                double sum_Mcn = 0;

                // The ten modal masses, shears and moments are combined by plain addition.
                for (int ii = 0; ii < convective_roots.Length; ii++)
                {
                    sum_mcn = sum_mcn + W_h[ii];
                    sum_Qcn = sum_Qcn + Qf[ii];
                    sum_Mcn_prime = sum_Mcn_prime + Mf2[ii];
                    sum_Mcn = sum_Mcn + Mf[ii];
                }

                for (int i = 0; i < z_ad.Length; i++)
                {
                    // Combination: 1.2·ph plus the horizontal pressures at full value plus 0.3
                    // times √(pvr² + pvf²).
                    pt[i] = 1.2 * ph[i] + 1.0 * (pir[i] + pinertia[i] + pif[i] + pc[i] + 0.3 * Math.Pow(Math.Pow(pvr[i], 2) + Math.Pow((pvf[i]), 2), 0.5));
                }


                Console.WriteLine("pt : ");
                Guideline_EC8.Printarray(pt);


//-----------------CALCULATION OF WALL PRESSURE-------------------//


                List<double> F_p = new List<double>();
                List<double> Q = new List<double>();

                double f = 0;
                double[] H1 = new double[z_ad.Length];

                double hz = 0;
                double hz1 = 0;
                double hz2 = 0;

                // H1 converts the grid to metres so that pt can be read at a panel's mid-height.
                for (int i = 0; i < z_ad.Length; i++)
                {
                    H1[i] = z_ad[i] * H;
                }

                // Panels are walked from the bottom: hz is the base elevation of panel i, hz1 half
                // its height and hz2 its mid-height. For example, panels of 2, 3 and 4 m give
                // mid-heights of 1, 3.5 and 7 m. hz and hz1 are reset at the end of each pass.
                for (int i = 1; i <= numeropannelli; i++)
                {
                    if (i == 1)
                    {
                        hz = 0;
                        hz1 = height[0] / 2;
                    }

                    else
                    {
                        for (int ii = 1; ii < i; ii++)
                        {
                            hz += altezze[ii - 1];
                        }

                        hz1 += height[i - 1] / 2;
                    }

                    Hz_p.Add(hz);

                    hz2 = hz + hz1;

                    Q.Add(hz2);

                    hz = 0;
                    hz1 = 0;

                    // A mid-height above the liquid level H gets no pressure force.
                    if (hz2 > H)
                    {
                        f = 0;
                    }

                    else
                    {
                        f = Guideline_EC8.Linear(hz2, H1, pt, z_ad[0]*H, z_ad[z_ad.Length-1]);

                    }

                    // Force per unit circumference is the mid-height pressure times the panel
                    // height, so F_p is ordered from bottom to top.
                    F_p.Add(f * height[i - 1]);
                }

                Console.WriteLine("F_p: ");
                F_p.ForEach(Console.WriteLine);

                //calculation of panel shears and moments
                double Vsum = 0;
                double sum_z = 0;
                double ct = 0;
                double base_level = 0;

                // V_p[i−1] sums the last i entries of F_p, i.e. the top i panels. With bottom-up
                // forces a, b and c, V_p becomes c, c + b, c + b + a, the last being the shear at
                // the wall base.
                for (int i = 1; i <= numeropannelli; i++)
                {
                    for (int ii = 1; ii <= i; ii++)
                    {
                        Vsum += F_p[F_p.Count - ii];
                    }

                    V_p.Add(Vsum);
                    Vsum = 0;
                    ct = 0;

                    // The moment is each of those panel forces times its lever arm, measured from
                    // the mid-height to a cut at the base of those i panels.
                    for (int ii = 0; ii < i; ii++)
                    {
                        // base_level is the elevation of the bottom of the top i panels, the total
                        // height of the lower numeropannelli − i panels. For example, heights 2,
                        // 3, 4 and i = 2 give base_level = 2 and ct = F_p[2]·(7 − 2) + F_p[1]·(3.5
                        // − 2).
                        for (int z = 0; z < numeropannelli - i; z++)
                        {
                            sum_z += altezze[z];
                        }

                        base_level = sum_z;
                        sum_z = 0;
                        ct += F_p[numeropannelli - 1 - ii] * (Q[numeropannelli - 1 - ii] - base_level);
                    }

                    M_p.Add(ct);
                }

//------DATAGRID INPUT FOR THE CALCULATED NODAL FORCES AND MOMENTS AND THEIR HEADINGS----//

                NZSEE_periods = new List<double>();
                NZSEE_hdngs_periods = new List<string>();

                // Order: rigid impulsive, flexible impulsive, rigid vertical, flexible vertical,
                // then the ten convective periods, matching the fourteen headings built below.
                NZSEE_periods.Add(Ti);
                NZSEE_periods.Add(T_if);
                NZSEE_periods.Add(Te);
                NZSEE_periods.Add(tv);

                for (int k = 0; k < F1.Count; k++)
                {
                    NZSEE_periods.Add(F1[k]);
                }

                // Fourteen prefixes match the fourteen periods; the first four are blanks and the
                // rest number the convective modes.
                string[] period_prefixes = new string[] { " ", " ", " ", " ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
                string period_heading;

                for (int k = 0; k < period_prefixes.Length; k++)
                {
                    if (k == 0)
                    {
                        period_heading = period_prefixes[k] + "Rigid Impulsive";
                    }

                    else if (k == 1)
                    {
                        period_heading = period_prefixes[k] + "Flexible Impulsive";
                    }

                    else if (k == 2)
                    {
                        period_heading = period_prefixes[k] + "Rigid Vertical";
                    }

                    else if (k == 3)
                    {
                        period_heading = period_prefixes[k] + "Flexible Vertical";
                    }

                    else
                    {
                        period_heading = period_prefixes[k] + " convective";
                    }
                    NZSEE_hdngs_periods.Add(period_heading);

                }
                if (tank_type == "Rigid")
                {
                    NZSEE_hdngs_periods.RemoveAt(1);
                    NZSEE_hdngs_periods.RemoveAt(2);
                    NZSEE_periods.RemoveAt(1);
                    NZSEE_periods.RemoveAt(2);
                }

                NZSEE_masses = new List<double>();
                NZSEE_hdngs_masses = new List<string>();

                // Masses in order: total fluid, rigid impulsive, flexible impulsive, all
                // convective, then the ten modal masses. That is fourteen in all, matching
                // mass_prefixes.
                NZSEE_masses.Add(mi_c);
                NZSEE_masses.Add(i1);
                NZSEE_masses.Add(eff_mass);
                NZSEE_masses.Add(sum_mcn);

                for (int k = 0; k < W_h.Count; k++)
                {
                    NZSEE_masses.Add(W_h[k]);
                }

                string[] mass_prefixes = new string[] { " ", " ", " ", "All ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
                string mass_heading;

                for (int k = 0; k < mass_prefixes.Length; k++)
                {
                    if (k == 0)
                    {
                        mass_heading = mass_prefixes[k] + "Total contained fluid mass";
                    }
                    else if (k == 1)
                    {
                        mass_heading = mass_prefixes[k] + "Rigid Impulsive mass";
                    }
                    else if (k == 2)
                    {
                        mass_heading = mass_prefixes[k] + "Flexible Impulsive Mass";
                    }
                    else
                    {
                        mass_heading = mass_prefixes[k] + " convective";
                    }
                    NZSEE_hdngs_masses.Add(mass_heading);

                }
                // For a rigid tank, the flexible mass and its heading, both at position 2, are
                // dropped together.
                if (tank_type == "Rigid")
                {
                    NZSEE_hdngs_masses.RemoveAt(2);
                    NZSEE_masses.RemoveAt(2);
                }

                NZSEE_hdngs_heights = new List<string>();
                NZSEE_hdngs_heights_prime = new List<string>();
                NZSEE_heights = new List<double>();
                NZSEE_heights_prime = new List<double>();

                // Each heights list starts with the rigid and then the flexible impulsive height,
                // followed by the ten convective heights. That gives twelve entries, matching
                // height_prefixes.
                NZSEE_heights.Add(h_con_p2);
                NZSEE_heights.Add(h_con_v1);
                NZSEE_heights_prime.Add(h_con_p1);
                NZSEE_heights_prime.Add(h_con_v2);

                for (int k = 0; k < Hf.Count; k++)
                {
                    NZSEE_heights.Add(Hf[k]);
                }

                for (int k = 0; k < Hf2.Count; k++)
                {
                    NZSEE_heights_prime.Add(Hf2[k]);
                }

                // The plain and prime heading lists receive the same twelve labels.
                string[] height_prefixes = new string[] { " ", " ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
                string height_heading;

                for (int k = 0; k < height_prefixes.Length; k++)
                {
                    if (k == 0)
                    {
                        height_heading = height_prefixes[k] + "Rigid Impulsive height";
                    }

                    else if (k == 1)
                    {
                        height_heading = height_prefixes[k] + "Flexible Impulsive height";
                    }

                    else
                    {
                        height_heading = height_prefixes[k] + " convective height";
                    }
                    NZSEE_hdngs_heights.Add(height_heading);
                    NZSEE_hdngs_heights_prime.Add(height_heading);

                }

               
                // Rigid tanks drop the flexible entry at position 1 from the values and the
                // headings alike.
                if (tank_type == "Rigid")
                {
                    NZSEE_hdngs_heights.RemoveAt(1);
                    NZSEE_heights.RemoveAt(1);
                    NZSEE_hdngs_heights_prime.RemoveAt(1);
                    NZSEE_heights_prime.RemoveAt(1);
                }

                NZSEE_shear = new List<double>();
                NZSEE_hdngs_shear = new List<string>();

                // Shears: rigid impulsive (with wall and roof), flexible impulsive, the convective
                // sum, then ten modal shears. That is thirteen entries against thirteen prefixes.
                NZSEE_shear.Add(Q_i);
                NZSEE_shear.Add(Q_ic);
                NZSEE_shear.Add(sum_Qcn);

                for (int k = 0; k < Qf.Count; k++)
                {
                    NZSEE_shear.Add(Qf[k]);
                }

                string[] shear_prefixes = new string[] { " ", " ", "All ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
                string shear_heading;

                for (int k = 0; k < shear_prefixes.Length; k++)
                {
                    if (k == 0)
                    {
                        shear_heading = shear_prefixes[k] + "Rigid Impulsive base shear";
                    }

                    else if (k == 1)
                    {
                        shear_heading = shear_prefixes[k] + "Flexible Impulsive base shear";
                    }

                    else
                    {
                        shear_heading = shear_prefixes[k] + " convective base shear";
                    }
                    NZSEE_hdngs_shear.Add(shear_heading);

                }

                if (tank_type == "Rigid")
                {
                    NZSEE_hdngs_shear.RemoveAt(1);
                    NZSEE_shear.RemoveAt(1);
                }

                NZSEE_hdngs_moment = new List<string>();
                NZSEE_hdngs_moment_prime = new List<string>();
                NZSEE_moment = new List<double>();
                NZSEE_moment_prime = new List<double>();

                // Moments follow the same layout as the shears; NZSEE_moment uses the plain
                // heights and NZSEE_moment_prime the prime ones.
                NZSEE_moment.Add(Q_ip);
                NZSEE_moment.Add(Q_icp1);
                NZSEE_moment.Add(sum_Mcn);

                NZSEE_moment_prime.Add(Q_iprime);
                NZSEE_moment_prime.Add(Q_icp);
                NZSEE_moment_prime.Add(sum_Mcn_prime);
                
                for (int k = 0; k < Mf.Count; k++)
                {
                    NZSEE_moment.Add(Mf[k]);
                }

                for (int k = 0; k < Mf2.Count; k++)
                {
                    NZSEE_moment_prime.Add(Mf2[k]);
                }

                string[] moment_prefixes = new string[] { " ", " ", "All", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
                string moment_heading;



                for (int k = 0; k < moment_prefixes.Length; k++)
                {
                    if (k == 0)
                    {
                        moment_heading = moment_prefixes[k] + "Rigid Impulsive base moment";
                    }

                    else if (k == 1)
                    {
                        moment_heading = moment_prefixes[k] + "Flexible Impulsive base moment";
                    }

                    else
                    {
                        moment_heading = moment_prefixes[k] + " convective base moment";
                    }
                    NZSEE_hdngs_moment.Add(moment_heading);
                    NZSEE_hdngs_moment_prime.Add(moment_heading);

                }

                if (tank_type == "Rigid")
                {
                    NZSEE_hdngs_moment.RemoveAt(1);
                    NZSEE_moment.RemoveAt(1);
                    NZSEE_hdngs_moment_prime.RemoveAt(1);
                    NZSEE_moment_prime.RemoveAt(1);
                }

                string wave_heading;

                // The wave entry is appended rather than recreated, so without Delete a second run
                // adds a second row.
                wave_heading = "Max Wave";
                NZSEE_hdngs_wave.Add(wave_heading);
                NZSEE_wave.Add(d_max);

                //overturning

                double T_I = (massp + roof_mass) * g / (Math.PI * R * 2) * 1000;



                // The uplift check uses rhol in t/m³ and a vertical ordinate: Savr for a rigid
                // tank and Savf otherwise, the ordinate rather than the acceleration.
                double rho_p = rhol;
                double lambda_vrf;

                if(tank_type == "Rigid")
                {
                    lambda_vrf = Savr;
                }
                else
                {
                    lambda_vrf = Savf;
                }


                // x_c is the liquid density reduced by 0.4 times the vertical ordinate; for
                // example, rhol = 1.0 and lambda_vrf = 0.25 give 0.9.
                double x_c = rho_p * (1 - 0.4 * lambda_vrf);
                double bthie = Gv.STInput.TankGeom.BottomThick;
                double bthyield = Gv.STInput.TankMatPr.BottomYield;
                // Base resistance per unit circumference is the lesser of two terms: one from the
                // bottom plate thickness and yield, the other proportional to H, the diameter and
                // x_c.
                double t_b_lim = Math.Min((99 * bthie * Math.Pow((bthyield * H * (x_c)), 0.5)), (201.1 * H * (2 * R) * (x_c)));


                // NZSEE_moment[0] is Q_ip, the rigid impulsive base moment including wall and
                // roof. The rigid-tank removal on that list only touches position 1, so position 0
                // always holds this value.
                double M_overturn = NZSEE_moment[0];

                // Uplift ratio M·1000/(D²·(T_I·(1 − 0.4·lambda_vrf) + t_b_lim)), with D = 2R. The
                // wall-plus-roof weight T_I is reduced by the same vertical factor as the liquid.
                double overturn_ratio = ((M_overturn * 1000)/(Math.Pow((2*R),2)*(((T_I)*(1-0.4*lambda_vrf))+t_b_lim)));

                String overturn = "";
                // A ratio up to 0.785 means no uplift, up to 1.54 uplift but stable, and above
                // 1.54 unstable. A NaN ratio fails all three tests and leaves the text empty.
                if(overturn_ratio <= 0.785)
                {
                    overturn = "No calculated uplift. The tank is self-anchored.";
                }
                else if(overturn_ratio <= 1.54)
                {
                    overturn = "Tank is uplifting, but is stable. The tank is self-anchored.";
                }
                else if(overturn_ratio > 1.54)
                {
                    overturn = "Tank is not stable and cannot be sef-anchored.";
                }

                // T_I and t_b_lim are reported divided by 1000; for T_I this undoes its ×1000
                // scaling above.
                NZSEE_Ovrturn.Add(Convert.ToString(T_I / 1000.0));
                NZSEE_Ovrturn.Add(Convert.ToString(t_b_lim / 1000.0));
                NZSEE_Ovrturn.Add(Convert.ToString(overturn_ratio)); 
                NZSEE_Ovrturn.Add(overturn);
                // The tank_type parameter hides the static field, so the class name is needed to
                // store the final classification. The ref parameter has already passed any
                // automatic result back to the caller.
                Guideline_NZSEE.tank_type = tank_type;
            }
    }
   
    #endregion
}
