/*
 * Computes the seismic response of a cylindrical liquid storage tank from its course thicknesses
 * and heights, and publishes the results into static fields and lists. EC8_circ runs in one pass:
 * it converts units, classifies the tank as rigid or flexible when asked, derives the impulsive,
 * vertical and convective periods, reads spectral accelerations from one of four seismic sources,
 * and builds 101-point pressure profiles over normalised height. From those it sums masses,
 * heights, base shears, moments, per-course shear and moment, and an uplift ratio. LinSpace,
 * Linear and Printarray are the grid, interpolation and console helpers it relies on. Call Delete
 * before each run, because somma, pc, V_p, M_p, Hz_p, the wave lists and EC8_Ovrturn are added to
 * rather than replaced.
 */
using MathNet.Numerics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SeismoTank
{
    public static class Guideline_EC8
    {

        /// <summary>
        /// Normalised height grid z/H, with index 0 at the base and index 100 at the free surface.
        /// Its initial length of 101 sizes every profile array declared after it. EC8_circ swaps in
        /// LinSpace(0, 1, 101), so the grid and the profile arrays line up only while both stay at
        /// 101 points.
        /// </summary>
        public static double[] z_ad = new double[101] ;
        /// <summary>
        /// Each profile holds one pressure per z_ad point. EC8_circ writes ph, pir, pif, pvr, pvf,
        /// pinertia and pt element by element. It adds to pc one convective mode at a time, so pc
        /// is correct only if Delete has zeroed it first.
        /// </summary>
        public static double[] ph = new double[z_ad.Length];
        public static double[] pc = new double[z_ad.Length];
        public static double[] pir = new double[z_ad.Length];
        public static double[] pif = new double[z_ad.Length];
        public static double[] pvf = new double[z_ad.Length];
        public static double[] pvr = new double[z_ad.Length];
        public static double[] pinertia = new double[z_ad.Length];
        /// <summary>
        /// Combined pressure, later interpolated at each course mid-height to give the forces
        /// behind V_p and M_p.
        /// </summary>
        public static double[] pt = new double[z_ad.Length];
        /// <summary>
        /// Spectral values as returned by the chosen seismic source: Sair is rigid impulsive, Sac1
        /// the first convective mode, Savr rigid vertical, Saif flexible impulsive and Savf
        /// flexible vertical. Delete does not reset them, so a seismic_input that matches no branch
        /// in EC8_circ leaves the previous run's values in place.
        /// </summary>
        public static double Sac1 = 0;
        public static double Savr = 0;
        public static double Saif = 0;
        public static double Savf = 0;
        public static double Sair = 0;
        /// <summary>
        /// Each acceleration is its spectral value times g: Ag pairs with Sair, Ac with Sac1, Av
        /// with Savr, Af with Saif and Avf with Savf. Af and Avf are set to 0 for a rigid tank,
        /// which zeroes pif, pvf and the flexible shears and moments.
        /// </summary>
        public static double Ac = 0;
        public static double Av = 0;
        public static double Af = 0;
        public static double Avf = 0;
        public static double Ag = 0;
        /// <summary>
        /// Result lists come in heading and value pairs whose entries match by index. EC8_circ
        /// assigns new list instances to most of them at the end of a run, so a reference taken
        /// earlier keeps the earlier run's data. For a rigid tank the flexible entries are removed
        /// from both lists of a pair.
        /// </summary>
        public static List<String> EC8_hdngs_periods = new List<String>();
        public static List<Double> EC8_periods = new List<Double>();
        public static List<String> EC8_hdngs_masses = new List<String>();
        public static List<Double> EC8_masses = new List<Double>();
        public static List<String> EC8_hdngs_heights = new List<String>();
        public static List<Double> EC8_heights = new List<Double>();
        public static List<String> EC8_hdngs_heights_prime = new List<String>();
        public static List<Double> EC8_heights_prime = new List<Double>();
        public static List<String> EC8_hdngs_shear = new List<String>();
        public static List<Double> EC8_shear = new List<Double>();
        public static List<String> EC8_hdngs_moment = new List<String>();
        public static List<Double> EC8_moment = new List<Double>();
        public static List<String> EC8_hdngs_moment_prime = new List<String>();
        public static List<Double> EC8_moment_prime = new List<Double>();

        /// <summary>
        /// Unlike the pairs above, the wave heading and value are appended once per run, so they
        /// hold one entry each only after Delete has emptied them.
        /// </summary>
        public static List<String> EC8_hdngs_wave = new List<String>();
        public static List<Double> EC8_wave = new List<Double>();
        /// <summary>
        /// V_p, M_p and Hz_p are appended per shell course by EC8_circ and emptied only by Delete.
        /// Hz_p[k] is the base height of course k+1 counted from the bottom, while V_p[k] and
        /// M_p[k] are the shear and moment from the top k+1 courses.
        /// </summary>
        public static List<Double> V_p = new List<Double>();
        public static List<Double> M_p = new List<Double>();
        public static List<Double> Hz_p = new List<Double>();
        /// <summary>
        /// Returns n evenly spaced values from x1 to x2, both ends included. It needs n of at least
        /// 2, because the step divides by n - 1.
        /// </summary>
        public static double[] LinSpace(double x1, double x2, int n)
        {
            // For LinSpace(0, 1, 101) the step is 0.01, giving 0, 0.01, ..., 1.
            double steps = (x2 - x1) / (n - 1);
            double[] data = new double[n];
            for (int a = 0; a < n; a++)
            {
                data[a] = x1 + steps * a;
            }

            return data;

        }
        /// <summary>
        /// Piecewise-linear lookup of Y0 at X over ascending abscissas X0. It returns minimo when X
        /// lies below X0[0], and massimo when X is at or above the last abscissa or when X0 is
        /// empty. Otherwise it interpolates on the first segment whose right end exceeds X. Y0 must
        /// be at least as long as X0.
        /// </summary>
        public static double Linear(double X, double[] X0, double[] Y0,double minimo,double massimo)
        {
        for (int a = 0; a < X0.Length;a++)
        {
                if (X< X0[a])
                {
                    if (a==0)
                    {
                        return minimo; 
                    }
                    // Example: X0 = {0, 1, 2}, Y0 = {10, 20, 40} and X = 1.5 stop at a = 2, so
                    // fang = 0.5 and the result is 20 + 20 * 0.5 = 30.
                    double fang = (X - X0[a - 1]) / (X0[a] - X0[a - 1]);
                    return Y0[a - 1] + (Y0[a] - Y0[a - 1]) * (fang);
  
                }
        }
        // Reached when X is not below any abscissa. An X equal to the last abscissa lands here
        // too, rather than returning the last Y0.
        return massimo;
        }
        /// <summary>
        /// Writes each element on its own console line to trace a profile.
        /// </summary>
        public static void Printarray(double[] arr)
        {
            for (int q=0; q < arr.Length; q++)
            {
                Console.WriteLine(arr[q]);          
            }
            
        }
        /// <summary>
        /// Sum of the course thicknesses in mm. EC8_circ adds to it and Delete zeroes it, and it
        /// feeds the R/t ratio.
        /// </summary>
        public static double somma;
        /// <summary>
        /// Rt_mod, Hr_mod and idx are set only by the Automatic branch of EC8_circ. They keep their
        /// values between runs, since Delete does not touch them.
        /// </summary>
        public static double Rt_mod;
        public static double Hr_mod;
        /// <summary>
        /// Holds an array index as a double; it is cast back to int when reading Rt_lim.
        /// </summary>
        public static double idx;
        /// <summary>
        /// Resolved tank type after a run. Inside EC8_circ the ref parameter of the same name hides
        /// this field, which is why the end of that method writes Guideline_EC8.tank_type
        /// explicitly.
        /// </summary>
        public static string tank_type;

        /// <summary>
        /// Delete zeroes the profiles, clears the lists and resets the somma accumulator.
        /// EC8_heights is not cleared: each run replaces it.
        /// </summary>
        public static void Delete()
        {
            // z_ad is zeroed along with the profiles. EC8_circ assigns a fresh grid, so the zeros
            // are seen only by code that reads z_ad between Delete and the next run.
            for (int z = 0; z < z_ad.Length; z++)
            {
                z_ad[ z] = 0;
                ph[ z] = 0;
                pc[ z] = 0;
                pir[ z] = 0;
                pif[ z] = 0;
                pvr[ z] = 0;
                pvf[ z] = 0;
                pinertia[ z] = 0;
                pt[ z] = 0;
            }
            Guideline_EC8.EC8_hdngs_periods.Clear();
            Guideline_EC8.EC8_hdngs_masses.Clear();
            Guideline_EC8.EC8_hdngs_heights.Clear();
            Guideline_EC8.EC8_hdngs_heights_prime.Clear();
            Guideline_EC8.EC8_hdngs_shear.Clear();
            Guideline_EC8.EC8_hdngs_moment.Clear();
            Guideline_EC8.EC8_hdngs_moment_prime.Clear();
            Guideline_EC8.EC8_hdngs_wave.Clear();
            // V_p, M_p, Hz_p, the wave lists and EC8_Ovrturn are appended to by EC8_circ, so
            // skipping these clears makes them grow by one run's entries each time.
            V_p.Clear();
            M_p.Clear();
            Guideline_EC8.Hz_p.Clear();

            Guideline_EC8.EC8_periods.Clear();
            Guideline_EC8.EC8_masses.Clear();
            Guideline_EC8.EC8_heights_prime.Clear();
            Guideline_EC8.EC8_shear.Clear();
            Guideline_EC8.EC8_moment.Clear();
            Guideline_EC8.EC8_moment_prime.Clear();
            Guideline_EC8.EC8_wave.Clear();
            EC8_Ovrturn.Clear();
            somma = 0;


        }




        /// <summary>
        /// Overturning output as strings: the shell and roof weight per unit circumference and the
        /// liquid resisting term, each divided by 1000, then the ratio, then the verdict text.
        /// </summary>
        public static List<String> EC8_Ovrturn = new List<String>();
        /// <summary>
        /// Runs the whole calculation for one tank. spessori holds course thicknesses in mm and
        /// altezze the matching course heights, both listed from the base upward. The two arrays
        /// must have the same length, and numeropannelli must not exceed it. tank_type is either
        /// "Automatic", which this method resolves to "Rigid" or "Flexible" and writes back to the
        /// caller, or one of those two values used as given. v enters only the flexible vertical
        /// period.
        /// </summary>
        public static void EC8_circ(ref double rhol, ref double rhow, ref int numeropannelli, ref double[] spessori 
                            , ref double[] altezze, ref double H , ref double R
                            , ref double E , string seismic_input, ref double v, ref string tank_type, ref string Timp_type)
        { 
    
            //Converting in m, N, Pa 
            rhol = rhol / 1000;
            // rhol, rhow and E are ref parameters, so the caller's variables hold these converted
            // values after the call. Passing the same variables to a second call converts them
            // again.
            rhow = rhow / 1000;
            E = E * 1000;
            
            //Gravity acceleration
            double g = 9.81;
            // Ratio between height and radius
            double H_R = H/R;
            
            
  
            // Start of calculation of mean shell thickness and shell mass

            double t_mean;
            // h collects thickness in metres times course height, the numerator of the weighted
            // mean below.
            double h = 0;
            double sum_altezze = 0;
            for (int a=0; a < spessori.Length; a++)
            {   
                // somma is a static field that Delete resets before a new run. It feeds t_r.
                somma +=spessori[a];
                sum_altezze +=altezze[a];
                h = h + (spessori[a] / 1000) * (altezze[a]);
            }
            // t_mean is the height-weighted mean thickness in metres, sum(t_i * h_i) / sum(h_i).
            // Thicknesses are given in mm.
            t_mean = h / (sum_altezze);

            double shell_mass;
            shell_mass = 0;
            for (int a = 0;a<spessori.Length ;a++)
            {
                // Shell mass as wall area times thickness times rhow, with the area taken at
                // radius R. Example: R = 10 and a 10 mm course of height 2 give 2 * pi * 10 * 0.01
                // * 2, about 1.257, times rhow.
                shell_mass = shell_mass + (2 * Math.PI * R * spessori[a] / 1000) * (altezze[a]) * (rhow);
            }
            // End of calculation of mean shell thickness and shell mass

            // ratio between radius and mean shell thickness
            double t_r;
            // R over the plain average thickness in metres, not weighted by height. Example: R =
            // 10 and thicknesses {10, 8, 6} mm give somma = 24, a mean of 0.008 m and t_r = 1250.
            t_r = R/(somma / spessori.Length / 1000);

            //z_ad:= z/H
            z_ad = LinSpace(0, 1, 101);
            // t stays 0, so every Math.Cos(t) factor in the pressures below equals 1.
            int t = 0;
            //* Start Definition of tank_type */
            if (tank_type == "Automatic") 
            {
                // I use the rigidity ratio i take from NZSEE 3.13
                
                double[] Rt = new double[] { 100, 125, 150, 250, 400, 600, 600, 1000, 1500, 2000 };
                // Each row pairs an H/R value with a limit on R/t. The branch rounds H/R up to the
                // nearest row and R/t down onto the Rt list. It then calls the tank Flexible when
                // the rounded R/t exceeds that row's limit.
                double[,] data = new double[,]
                {
                {0.5,1500 },
                {0.75,1000 },
                {1,1000 },
                {1.5,800 },
                {2,800 },
                {2.5,600 },
                {3,400 },
                {4,250 },
                {5.0,150 },
                {6,125 }
                };





                // The two columns are split so each can be searched as a plain array. Hr is
                // ascending, which the round-up search relies on.
                double[] Hr = new double[data.GetLength(0)];
                double[] Rt_lim = new double[data.GetLength(0)];
                for (int y = 0; y < data.GetLength(0); y++)
                {
                    Hr[y] = data[y, 0];
                }
                for (int y = 0; y < data.GetLength(0); y++)
                {
                    Rt_lim[y] = data[y, 1];
                }
                // Only H/R between 0.5 and 6 is looked up in the table; outside that range the
                // else branch decides from H/R alone.
                if (H_R >= Hr[0] && H_R <= Hr[Hr.Length - 1])
                {
                    for (int f = 0; f < Hr.Length; f++)
                    {
                        // Takes the first row at or above H/R: H/R = 1.2 gives Hr_mod = 1.5, and
                        // an exact match such as 2 keeps 2.
                        if (Hr[f] >= H_R)
                        {
                            Hr_mod = Hr[f];
                            break;
                        }
                    }
                    if (t_r >= Rt[0] && t_r <= Rt[Rt.Length - 1])

                    {

                        // Scanning from the top down finds the largest Rt not above t_r, so t_r =
                        // 1250 gives Rt_mod = 1000.
                        for (int k = Rt.Length - 1; k >= 0; k--)
                        {
                            if (Rt[k] <= t_r)
                            {
                                Rt_mod = Rt[k];

                                break;
                            }
                        }
                    }
                    else
                    {

                        // An out-of-range R/t is clamped to the nearer end of Rt, 100 or 2000.
                        if (t_r < Rt[0])
                        {
                            Rt_mod = Rt[0];
                        }
                        else if (t_r > Rt[Rt.Length - 1])
                        {
                            Rt_mod = Rt[Rt.Length - 1];
                        }
                    }
                    for (int y = 0; y < Hr.Length; y++)
                    {
                        if (Hr[y] == Hr_mod)
                        {
                            double H_RA = Hr[y];
                            // idx is the row of Hr_mod. The rows are distinct, so the loop and
                            // Array.IndexOf land on the same row.
                            idx = Array.IndexOf(Hr, H_RA);

                        }
                    }

                    // Example: H/R = 1.2 and t_r = 1250 give row 1.5 with limit 800, and Rt_mod =
                    // 1000 exceeds it, so the tank is Flexible. With t_r = 700, Rt_mod is 600 and
                    // the tank is Rigid.
                    if (Rt_mod > Rt_lim[(int)idx])
                    {
                        tank_type = "Flexible";
                    }
                    else
                    {
                        tank_type = "Rigid";
                    }
                }
                // Calculation of flexibility index with thickness ratio 
                else
                {
                    // Reached for H/R below 0.5, which gives Rigid, or above 6, which gives
                    // Flexible.
                    if (H_R < Hr[0])
                    {
                        tank_type = "Rigid";
                    }
                    else if (H_R > Hr[0])
                    {
                        tank_type = "Flexible";
                    }
                }
            }
            /* End Definition of tank_type */

            /* Start of calculation of Ag and of Ac */

            //Sa G.1-23
            double[] Ti = new double[] { 0.3, 0.5, 0.7, 1, 1.5, 2, 2.5, 3 };
            // Sai tabulates a coefficient against H/R at the Ti points. A_G is H/R clamped to the
            // table's range of 0.3 to 3 before interpolation.
            double[] Sai = new double[] { 9.28, 7.74, 6.97, 6.36, 6.06, 6.21, 6.56, 7.03 };

            double A_G;
            A_G = H_R;
            if (A_G > 3) 
            { 
                A_G = 3; 
            }
            if (A_G < 0.3)
            {
                A_G = .3;
            }

            // The first segment is the default, so A_G of exactly 0.3 still interpolates on 0.3 to
            // 0.5, even though the strict test in the loop never selects it.
            double x1 = 0.3; double x2 = .5; double y1 = 9.28; double y2 = 7.74;
            for (int i = 1; i < Ti.Length; i++)
            {
                double num = Ti[i];
                if (A_G > Ti[i-1] && A_G <= Ti[i])
                {
                    x1 = Ti[i-1];
                    x2 = Ti[i];
                    y1 = Sai[i - 1];
                    y2 = Sai[i];
                }
            }
            // Straight line through (x1, y1) and (x2, y2), evaluated at A_G. Example: H/R = 1.2
            // falls in the segment 1 to 1.5, the slope is -0.6, and val = 6.36 - 0.6 * 0.2 = 6.24.
            double val = (y1 - y2) / (x1 - x2) * A_G + y1 - (y1 - y2) / (x1 - x2) * x1;
            /*Rigid impulsive period*/
            double Tr = val * Math.Sqrt(rhol) * H / (Math.Sqrt(t_mean / R) * Math.Sqrt(E));
            /*Periods used for the rigid impulsive and rigid vertical terms*/
            double Ti2 = 0; double Ti1 = 0;

            // Only this choice gives the rigid impulsive and rigid vertical terms a period. Any
            // other Timp_type leaves both at 0, so the spectra are read at period 0.
            if (Timp_type == "Impulsive period")
            {
                Ti2 = Tr; Ti1 = Tr;
            }

            // First convective period from the root 1.8412. It equals the first entry of Tn_modes
            // computed later.
            double Tf = 2 * Math.PI / (Math.Sqrt(g * 1.8412 * Math.Tanh(1.8412 * H_R) / R));


            double[] fy = new double[spessori.Length];
            for (int t1 = 0; t1 < spessori.Length; t1++)
            {
                fy[t1] = spessori[t1];
            }
            double[] fh = new double[altezze.Length];
            for (int t0 = 0; t0 < altezze.Length; t0++)
            {
                fh[t0] = altezze[t0];
            }
            double s = 0;
            double[] vs = new double[altezze.Length];
            // vs[k] is the height of the top of course k above the base, for example {2, 5, 10}
            // for heights {2, 3, 5}.
            for (int s0 = 0; s0 < fh.Length; s0++)
            {
                s = s + fh[s0];
                vs[s0] = s;
            }
            double somme = 0;
            for (int s1 = 0; s1 < fh.Length; s1++)
            {
                somme = somme + fh[s1];
            }
            double H_two_thirds;
            H_two_thirds = 0;
            // Two thirds of the total shell height.
            H_two_thirds = .6666666666666666666666666 * somme;


            double f1_3the = 0;
            for (int f3 = 0; f3 < vs.Length; f3++)
            {
                // Picks the first course whose top reaches two thirds of the height. For heights
                // {2, 3, 5} the target is about 6.67 and the tops are {2, 5, 10}, so the third
                // course's thickness is used. If no top qualifies, the thickness stays 0.
                if (vs[f3] >= H_two_thirds)
                {
                    f1_3the = fy[f3];
                    break;
                }
            }

            // That course thickness, in metres, feeds both flexible periods.
            double R_thickness = f1_3the / 1000;

            /*Parameters to calculate Ac0*/
            double T_if = 2 * Math.PI / (Math.PI * Math.Pow(R_thickness * E / (rhol * H), 0.5) / (R * (0.157 * Math.Pow(H_R, 2) + H_R + 1.49)));
            // Unscaled Bessel I1 and I0 at pi / (2 H/R), used for the flexible vertical period.
            // T_if above reduces to 2 R (0.157 (H/R)^2 + H/R + 1.49) / sqrt(t E / (rhol H)).
            double I_vc = MathNet.Numerics.SpecialFunctions.BesselI1((Math.PI) / (2 * H_R));
            double I_vh = MathNet.Numerics.SpecialFunctions.BesselI0((Math.PI) / (2 * H_R));
            // Equivalent to 4 R divided by the square root of 2 E I1 t / (pi rhol H (1 - v^2) I0),
            // with t the thickness taken at two thirds of the height.
            double T_vf = 1 / (Math.Pow(4 * R, -1) * (Math.Pow((2 * E * I_vc * R_thickness) / (Math.PI * rhol * H * (1 - Math.Pow(v, 2)) * I_vh), 0.5)));
            
            
            Console.WriteLine("tr "+Ti1+" T1 "+Tf+" Tf "+T_if+" Tvr "+Ti2+" Tvf "+T_vf);

            
            Console.WriteLine(Gv.STInput.FluidMatPr.Damping+" "+ Gv.STInput.TankMatPr.Damping);
            /*Here i want to calculate Ag/g fore each term: Rigid impulsive (u_IR); Rigid vertical (u_vR); 
            Flexible impulsive (u_If); Flexible vertical (u_vf); Convective (c_n)*/
            
            if (seismic_input == "EC8")
            {
                
                // Each branch fills the same five spectral values. It uses the tank damping for
                // the impulsive and vertical terms, the fluid damping for the convective one, and
                // qi, qc or qv according to the term. Here the first and third calls are read back
                // through the static Ec8_Spectra.Sa rather than through their return values.
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti1, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Sair = Ec8_Spectra.Sa;
                Ag = g * Sair;
                Sac1 = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Tf, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Ac = Sac1 * g;
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ti2, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");
                Savr = Ec8_Spectra.Sa;
                Av = Savr * g;
                Saif = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_if, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Savf = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_vf, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");
                
                // For a rigid tank only the flexible accelerations are zeroed; Saif and Savf keep
                // their values for printing.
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
                // Each spectrum is read with Linear on the shared period list T1. Below the first
                // period it takes the first ordinate, and at or past the last period the last
                // ordinate, while Math.Max floors the result at 0. The flexible impulsive term
                // reuses SaI and the flexible vertical term reuses SaV.
                Sair = Math.Max(Linear(Ti1, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length-1]), 0);
                Ag = g * Sair;
                Sac1 = Math.Max(Linear(Tf, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length-1]), 0);
                Ac =  g* Sac1;
                Savr = Math.Max(Linear(Ti2, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length-1]), 0);
                Av = g * Savr;
                Saif = Math.Max(Linear(T_if, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length-1]), 0);
                Savf = Math.Max(Linear(T_vf, Gv.STInput.SeismicDem.UserSData.T1,Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0],  Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length-1]), 0);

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
            else if (seismic_input== "Acceleration time-history")
            {
                // Damping is divided by 100 before SDoF_TH, whereas the EC8 branch passes it as
                // stored. The horizontal records tH and agH drive the impulsive and convective
                // terms, and the vertical records tV and agV drive the two vertical terms.
                Sair = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Ti1, Gv.STInput.TankMatPr.Damping/100);
                Ag = g * Sair;
                Sac1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Tf, Gv.STInput.FluidMatPr.Damping/100);
                Ac = g * Sac1;
                Savr = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, Ti2, Gv.STInput.TankMatPr.Damping/100);
                Av = g * Savr;
                Saif = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_if, Gv.STInput.TankMatPr.Damping/100);
                Savf = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, T_vf, Gv.STInput.TankMatPr.Damping/100);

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

                // Only the period, q factor and direction are passed here. Af and Avf are set from
                // the spectra and then cleared below for a rigid tank.
                Sair = Ntc18_Spectra.Calc_spectrum(Ti1, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Ag = g * Sair;
                Sac1 = Ntc18_Spectra.Calc_spectrum(Tf, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
                Ac = g * Sac1;
                Savr = Ntc18_Spectra.Calc_spectrum(Ti2, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
                Av = g * Savr;
                Saif = Ntc18_Spectra.Calc_spectrum(T_if, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Af = g * Saif;
                Savf = Ntc18_Spectra.Calc_spectrum(T_vf, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
                Avf = g * Savf;
                if (tank_type == "Rigid")
                {
                    Af = 0;
                    Avf = 0;
                }
                

            }

           
            Console.WriteLine("Sair: "+Sair+" Sac1: "+Sac1+" Savr: "+Savr+" Saif: "+Saif+" Saivf: "+Savf); 
            Console.WriteLine("Ag: " + Ag + " Ac: " + Ac + " Av: " + Av + " Af: " + Af + " Avf: " + Avf);

            /* End of calculation of Ag and of Ac */

            /* Start of convective wave calcluation, xi, daily max*/
            double convective_wave = 0.84 * R * Sac1;
            // The printed wave height is R times 0.84 times the first-mode spectral value Sac1,
            // not times Ac. For example, R = 10 and Sac1 = 0.1 give 0.84.
            Console.WriteLine("Convective wave : ");
            Console.WriteLine("d max : "+convective_wave);
            /* End of convective wave calcluation, xi, daily max*/

            double[] agv = new double[z_ad.Length];
            /* Start of pressure calculation */
            for (int z = 0; z < z_ad.Length; z++)
            {
                // Hydrostatic pressure, 0 at the free surface and rhol * g * H at the base. At
                // z_ad = 0.25 it is 0.75 rhol g H.
                ph[z] = (1 - z_ad[z]) * rhol * g  * H;
            }
            Console.WriteLine("Hydrostatic pressure : ");
            Printarray(ph);
           
            double[] coss = new double[z_ad.Length];
            // 101-term series for the rigid impulsive pressure shape agv. mi = (2n + 1) pi / 2
            // gives 1.571, 4.712, 7.854 and so on, so cos(mi * z_ad) is 0 at the free surface and
            // the pressure vanishes there.
            for (int n1 = 0; n1 < 101; n1++)
            {
                double mi = (2 * n1 + 1) * (Math.PI / 2);
                
                for (int z = 0; z < z_ad.Length; z++)
                {
                    double arg = z_ad[z] * mi;
                    coss[z] = Math.Cos(arg);

                }
                for (int z = 0; z < agv.Length; z++)
                {
                    double a1 = (z_ad[z]) * mi;
                    // a1_a = mu_n / (H/R) is the Bessel argument mu_n*R/H. For a squat tank and
                    // large n it grows large, so I0 and I1 are taken scaled by exp(-a1_a), which
                    // cancels in their ratio and keeps them finite.
                    double a1_a = mi / H_R;
                    // e = -1 makes Math.Pow(e, n1) alternate the sign of successive terms.
                    double e = -1;
                    double I_vvc = MathNet.Numerics.SpecialFunctions.BesselIScaled(1, a1_a);
                    double I_vvh = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, a1_a);
                    

                    // Term n adds 2 (-1)^n / mi^2 * I1 / (I0 - I1 / a1_a) * cos(mi z). agv starts
                    // at zero because it is a fresh local array.
                    agv[z] = agv[z] + 2 * (Math.Pow(e, n1) / Math.Pow(mi, 2)) * I_vvc / (I_vvh - I_vvc / a1_a) * coss[z];



                }

            }
            for (int z = 0; z < z_ad.Length; z++)
            {

                // Scales the dimensionless shape by rhol, H and Ag into a pressure.
                pir[z] = agv[z] * rhol * H * Ag * Math.Cos(t);
            }
            Console.WriteLine("Rigid impulsive pressure : ");
            Printarray(pir);
      
            /* End of pressure calculation */
            /* Start Calculation of beta */
            double beta_day = 0;
            // beta_day is 1 below H/R = 0.8 and follows 1.078 + 0.274 ln(H/R) up to H/R = 4.
            // Beyond 4 it is held at its value there. Example: H/R = 2 gives 1.078 + 0.274 *
            // 0.693, about 1.268. It feeds only pvf.
            if (H_R < 0.8)
            {
                beta_day = 1;
            }
            else
            {
                if (H_R <= 4)
                {
                    beta_day = 1.078 + 0.274 * Math.Log(H_R);
                }
                else
                {
                    beta_day = 1.078 + 0.274 * Math.Log(4);
                }
            }
            /* End Calculation of beta */

            /* Start of flexible impulsive pressure calculation */
            double sum_shell = 0;
            // h_shell holds the course tops from the base, with h_shell[0] = 0. t_shell holds the
            // thickness in metres of the course ending at each top, and t_shell[0] repeats the
            // bottom course so the first segment has both ends defined.
            double[] h_shell = new double[altezze.Length + 1];
            double[] t_shell = new double[spessori.Length + 1];
            t_shell[0] = spessori[0] / 1000;
            for (int z = 1; z < h_shell.Length; z++)
            {
                sum_shell = sum_shell + altezze[z - 1];
                h_shell[z] = sum_shell;
                t_shell[z] = spessori[z - 1] / 1000;
            }
            double[] eta_shell = new double[h_shell.Length];
            for (int z = 0; z < h_shell.Length; z++)
            {
                // Normalised by the top course height rather than H, so the thickness profile
                // spans z_ad 0 to 1 even if the shell and liquid heights differ.
                eta_shell[z] = h_shell[z] / h_shell[h_shell.Length - 1];
            }
            double[] t_z = new double[z_ad.Length];
            for (int z = 0; z < z_ad.Length; z++)
            {
                // Between tops k-1 and k the thickness is blended from t_shell[k-1] to t_shell[k],
                // so it ramps across each course instead of stepping at the joints. Points at or
                // above the top take the last course's thickness.
                t_z[z] = Linear(z_ad[z], eta_shell, t_shell, t_shell[0], t_shell[t_shell.Length - 1]);
            }
            t_z[0] = 0;
            double[] f_shell = new double[z_ad.Length];
            double[] f_shell_z = new double[z_ad.Length];
            for (int z = 0; z < z_ad.Length; z++)
            {
                // Shell-to-liquid mass integrands: z (rhow / rhol) t / H, and the same times z
                // once more. They give the numerator and denominator of q_f.
                f_shell[z] = z_ad[z] * (rhow / rhol * t_z[z] / H);
                f_shell_z[z] = z_ad[z] * (rhow / rhol * t_z[z] / H * z_ad[z]);
            }
            double int_shell = 0;
            double int_shell_z = 0;
            for (int z = 1; z < z_ad.Length; z++)
            {
                // Trapezoidal rule over the 100 intervals of width 0.01.
                int_shell = int_shell + (f_shell[z] + f_shell[z - 1]) / 2 * (z_ad[z] - z_ad[z - 1]);
                int_shell_z = int_shell_z + (f_shell_z[z] + f_shell_z[z - 1]) / 2 * (z_ad[z] - z_ad[z - 1]);
            }

            double sum_pinertia = 0;
            double sum_pinertia_c = 0;
            double sum_pt_n = 0;
            double sum_pinertia_1 = 0;
            double sum__a2 = 0;
            double sum__1 = 0;
            double[] mode_f = new double[z_ad.Length];
            double[] dt = new double[z_ad.Length];
            double[] dt_c = new double[z_ad.Length];
            double[] dt_n = new double[z_ad.Length];
            // Second 101-term series, this one for the flexible impulsive shape. For each mi it
            // forms the Bessel ratio, the integral of z cos(mi z) and the modal factor m_n_tx3,
            // then adds their contributions to q_f and to mode_f.
            for (int n1 = 0; n1 < 101; n1++)
            {
                double mi_1 = (2 * n1 + 1) * (Math.PI / 2);
                double mi_2 = mi_1 / H_R;
                double I_vvc = MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_2);
                double I_vvh_EN = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_2) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_2) / (mi_2);
                // c_n is half the coefficient of cos(mi z) in agv. The Bessel functions are scaled
                // by exp(-mi_2), which cancels in the ratio as in the rigid series.
                double c_n = Math.Pow(-1, n1) * I_vvc / (Math.Pow(mi_1, 2) * I_vvh_EN);

                for (int z = 0; z < z_ad.Length; z++)
                {
                    double arg = z_ad[z] * mi_1;
                    coss[z] = Math.Cos(arg);
                }

                for (int z = 1; z < z_ad.Length; z++)
                {
                    double side_1 = (z_ad[z] * (coss[z])) + (z_ad[z - 1] * (coss[z - 1]));
                    double H_R_1 = z_ad[z] - z_ad[z - 1];
                    dt[z - 1] = ((side_1) / 2) * (H_R_1);
                    // Trapezoidal estimate of the integral of z cos(mi z) from 0 to 1. Since
                    // sin(mi) = (-1)^n and cos(mi) = 0, its exact value is (-1)^n / mi - 1 / mi^2.
                    sum_pinertia = sum_pinertia + dt[z - 1];

                    double side_c = (z_ad[z] * (c_n * coss[z])) + (z_ad[z - 1] * (c_n * coss[z - 1]));
                    dt_c[z - 1] = ((side_c) / 2) * (H_R_1);
                    sum_pinertia_c = sum_pinertia_c + dt_c[z - 1];
                }

                sum_pinertia_1 = sum_pinertia;
                sum__a2 = sum__a2 + sum_pinertia_c;
                // Both running integrals must restart at 0 for the next mi. sum__a2 has already
                // kept the accumulated c_n part.
                sum_pinertia = 0;
                sum_pinertia_c = 0;
                // Modal factor 2 * integral * I1 / (mi (I0 - I1 / mi_2)). The third series
                // recomputes the same value.
                double m_n_tx3 = (2 * (sum_pinertia_1) * (I_vvc)) / (mi_1 * I_vvh_EN);
                for (int z = 1; z < z_ad.Length; z++)
                {
                    double mn_to_face = (m_n_tx3 / 2) * coss[z];
                    double mn_to_face_1 = (m_n_tx3 / 2) * coss[z - 1];
                    double side_2 = (z_ad[z] * mn_to_face) + (z_ad[z - 1] * mn_to_face_1);
                    double H_R_1 = z_ad[z] - z_ad[z - 1];
                    dt_n[z - 1] = ((side_2) / 2) * (H_R_1);
                    sum_pt_n = sum_pt_n + dt_n[z - 1];
                }

                // For each mode, sum__1 gathers half of m_n_tx3 times the same integral of z
                // cos(mi z).
                sum__1 = sum__1 + sum_pt_n;
                sum_pt_n = 0;

                for (int z = 0; z < mode_f.Length; z++)
                {
                    // mode_f sums m_n_tx3 cos(mi z) over all modes. It accumulates across the
                    // loop, so it must start from a new zeroed array, as it does here.
                    mode_f[z] = mode_f[z] + m_n_tx3 * coss[z];
                }
            }
            // q_f = (shell integral + sum of c_n integrals) / (z-weighted shell integral +
            // sum__1). It scales both pif and the flexible impulsive mass.
            double q_f = (int_shell + sum__a2) / (int_shell_z + sum__1);
            for (int z = 0; z < mode_f.Length; z++)
            {
                // Flexible pressure profile. Af is 0 for a rigid tank, so pif is zero then.
                pif[z] = rhol * H * q_f * Math.Cos(t) * mode_f[z] * Af;
            }
            /* End of flexible impulsive pressure calculation */

            /* Start of vertical pressure calculation */
            //rigid
            for (int z = 0; z < z_ad.Length; z++)
            {

                // Rigid vertical pressure, linear from rhol H Av at the base to 0 at the free
                // surface.
                pvr[z] = (1 - z_ad[z]) * rhol * H * Av;
            }
            //flexible
            for (int z = 0; z < z_ad.Length; z++)
            {
                // Flexible vertical pressure with a quarter-cosine shape, scaled by beta_day. It
                // is largest at the base and 0 at the free surface.
                pvf[z] = 0.815 * beta_day * rhol * H * Math.Cos((Math.PI / 2) * z_ad[z]) * Avf;
            }
            Console.WriteLine("Rigid and flexible vertical pressure: ");
            Console.WriteLine("pif");
            Printarray(pif);
            Console.WriteLine("pvr");
            Printarray(pvr);
            Console.WriteLine("pvf");
            Printarray(pvf);
            /*End Calculation of pvr, pvf*/
            /******************************************************/
            /*PINERTIA calculation start*/
            double[] rp = new double[101];
            // ha[k] is the top of course k divided by H.
            double[] ha = new double[fy.Length];
            double sd = 0;
            for (int z2=0;z2<ha.Length; z2++)
            {
                sd = sd+altezze[z2];
                ha[z2] = sd / (H);
            }
            for (int z2 = 0; z2 < rp.Length; z2++)
            {  
                for (int z = 0; z < fy.Length; z++)

                {                      
                    // At each grid point, rp takes the thickness in metres of the first course
                    // whose normalised top lies strictly above it. Example: heights {2, 3, 5} and
                    // H = 10 give ha = {0.2, 0.5, 1.0}, so z_ad = 0.3 takes the second course. A
                    // point that is not below any top keeps rp = 0.
                    if (z_ad[z2]<ha[z])
                    {
                        rp[z2] = fy[z]/1000;
                        break;
                    }
                }
            }
            /******************************/

            /*Start pinertia*/
            double[] coss_day = new double[z_ad.Length];
       
            

            if (tank_type == "Rigid") {
                for (int z = 0; z < z_ad.Length; z++)
                {
                    // Wall inertia pressure for a rigid tank: shell density times local thickness
                    // times Ag.
                    pinertia[z] = rhow * rp[z] * Math.Cos(t) * Ag;

                }

            }
            else
            {
                for (int z = 0; z < z_ad.Length; z++)
                {
                    pinertia[z] = 0;
                }
            }



            /*End pinertia*/

            /*Start Impulsive base shear and moment */
            double _m1 = rhol*Math.PI * Math.Pow(R, 2) * H;
            Console.WriteLine("pinertia");
            Printarray(pinertia);
            // Accumulators for the flexible impulsive mass and height series below. _m1 above is
            // the total liquid mass, rhol pi R^2 H.
            double sum_m_a = 0;
            double sum_h_a = 0;
            double sum_h_b = 0;
            double sum_hp_a = 0;
            double sum_hp_b = 0;
            double sum_hp_c = 0;
            // Third pass over the same 101 mi values. It recomputes m_n_tx3 and gathers the sums
            // behind the flexible mass and the two flexible heights.
            for (int n1 = 0; n1 < 101; n1++)
            {
                //  alfa_n
                double mi_1 = (2 * n1 + 1) * (Math.PI / 2);

                double mi_2 = mi_1 / H_R;

                double I_vvc = MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_2);
                double I_vvh_EN = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_2) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_2)/ (mi_2);

                // I0 - 2 I1 / mi_2, scaled like the others. sum_hp_b divides it by the scaled I1,
                // so the scaling cancels.
                double I_vvh_prime = MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_2) - 2* MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_2)/ (mi_2);

                for (int z = 0; z < z_ad.Length; z++)
                {
                    double arg = z_ad[z] * mi_1;
                    coss[z] = Math.Cos(arg);


                }

               
                for (int z = 1; z < z_ad.Length; z++)
                {

                    double side_1 = (z_ad[z] * (coss[z])) + (z_ad[z-1] * (coss[z-1]));
                    double H_R_1 = z_ad[z] - z_ad[z-1];
                    dt[z - 1] = ((side_1) / 2) * (H_R_1);
                    sum_pinertia = sum_pinertia +dt[z-1];

                }


                sum_pinertia_1 = sum_pinertia;
                sum_pinertia = 0;
                double m_n_tx3 = (2*(sum_pinertia_1) * (I_vvc))/(mi_1 * I_vvh_EN);

                sum_m_a = sum_m_a + Math.Pow(-1, n1) * m_n_tx3 / mi_1;
                // The factor ((-1)^n mi - 1) / mi^2 equals (-1)^n / mi - 1 / mi^2, the exact
                // integral of z cos(mi z) over 0 to 1. sum_hp_a and sum_hp_c repeat sum_h_a and
                // sum_h_b term for term.
                sum_h_a = sum_h_a + m_n_tx3 * (Math.Pow(-1, n1) * mi_1 - 1) / Math.Pow(mi_1, 2);
                sum_h_b = sum_h_b + m_n_tx3 * Math.Pow(-1, n1) / mi_1;
                sum_hp_a = sum_hp_a + m_n_tx3 * (Math.Pow(-1, n1) * mi_1 - 1) / Math.Pow(mi_1, 2);
                sum_hp_b = sum_hp_b + m_n_tx3 * I_vvh_prime / (mi_1 * I_vvc);
                sum_hp_c = sum_hp_c + m_n_tx3 * Math.Pow(-1, n1) / mi_1;
            }

            /*Flexible impulsive mass*/
            double m_f_ratio = q_f * H_R * sum_m_a;
            // Flexible impulsive mass as a fraction of _m1. It is set to 0 for a rigid tank, so
            // nothing is split off below.
            double mi_b_c1 = m_f_ratio * _m1;
            if (tank_type == "Rigid")
            {
                mi_b_c1 = 0;
            }

            /*Rigid impulsive mass*/
            double mi_b_c = 0;
            for (int terms = 0; terms < 101; terms++)
            {
                double mi_bessel_0 = (2 * terms + 1) * (Math.PI / 2);
                // Total impulsive mass series: 2 _m1 (H/R) I1 / (mi^3 (I0 - I1 / (mi / (H/R)))),
                // summed over 101 terms.
                mi_b_c = mi_b_c + ((2 * _m1 * H_R * MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0 / H_R)) / (Math.Pow(mi_bessel_0, 3) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_bessel_0 / H_R) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0 / H_R) / (mi_bessel_0 / H_R))));

            }
            // For a flexible tank the flexible part is taken out, leaving the rigid share. For a
            // rigid tank mi_b_c1 is 0, so the full series stays.
            mi_b_c = mi_b_c - mi_b_c1;
           
            double sum_mi_b_c = 0;
            double mi_b_c_c = 0;
            double mi_b_c_c_c = 0;
            for (int terms_c = 0; terms_c < 101; terms_c++)
            {
                double mi_bessel_0_c = (2 * terms_c + 1) * (Math.PI / 2);
                // Three series give the rigid impulsive heights. mi_b_c_c_c is the mass series
                // without its 2 _m1 H/R factor, so hi = H * mi_b_c_c / mi_b_c_c_c and hi_prime
                // below are mass-weighted lever arms.
                sum_mi_b_c = sum_mi_b_c + (MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0_c / H_R) / (Math.Pow(mi_bessel_0_c, 4) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_bessel_0_c / H_R) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0_c / H_R) / (mi_bessel_0_c / H_R))) * (mi_bessel_0_c + 2 * Math.Pow(-1, terms_c + 1)));
                mi_b_c_c = mi_b_c_c + (Math.Pow(-1, terms_c) * MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0_c / H_R) / (Math.Pow(mi_bessel_0_c, 4) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_bessel_0_c / H_R) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0_c / H_R) / (mi_bessel_0_c / H_R))) * ((mi_bessel_0_c * Math.Pow(-1, terms_c)) - 1));
                mi_b_c_c_c = mi_b_c_c_c + (MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0_c / H_R) / (Math.Pow(mi_bessel_0_c, 3) * (MathNet.Numerics.SpecialFunctions.BesselIScaled(0, mi_bessel_0_c / H_R) - MathNet.Numerics.SpecialFunctions.BesselIScaled(1, mi_bessel_0_c / H_R) / (mi_bessel_0_c / H_R))));

            }
            /*Height of rigid impulsive mass including base pressure*/
            double hi_prime = (0.5 + 2*(H_R) * sum_mi_b_c) * (H) / (2*(H_R) * mi_b_c_c_c);
            /*Height of rigid impulsive mass*/
            double hi = (mi_b_c_c * (H)) / ((mi_b_c_c_c));
            /*Height ratios of the flexible impulsive mass*/
            double hydro1 = sum_h_a / sum_h_b;
            // hydro1 and hydro2 are heights divided by H; hf and hf_prime convert them to lengths.
            double hydro2 = (H_R * sum_hp_a + sum_hp_b) / ((H_R) * sum_hp_c);
            /*Heights of the flexible impulsive mass*/
            double hf = hydro1 * H;
            double hf_prime = hydro2 * H;


            /*Impulsive base shear*/
            double Qi = mi_b_c * Ag;
            // Impulsive base moment including base pressure
            double Mi_prime = mi_b_c * (hi_prime) * Ag;
            //Impulsive base moment
            double Mi = mi_b_c * (hi) * Ag;

            // Qi, Mi_prime and Mi use mi_b_c, which for a flexible tank excludes the flexible
            // mass, while hi and hi_prime come from the full series.
            Console.WriteLine("Impulsive base shear and moment ");
            Console.WriteLine("Qi " + Qi);
            Console.WriteLine("Mi_prime " + Mi_prime);
            Console.WriteLine("Mi " + Mi);


            /* End Impulsive base shear and moment */
            /*Flexibile impulsive base shear and moment*/
            // Impulsive flexbile base shear
            double Qif = mi_b_c1 * (Af);
            // Impulsive base flexible ending momentum + moment
            double Mi_primef = mi_b_c1 * (hf_prime) * (Af);
            //Impulsive flexible base ending momentum
            double Mif = mi_b_c1 * (hf) * (Af);

            // Qif, Mi_primef and Mif are 0 for a rigid tank, where both mi_b_c1 and Af are 0. The
            // shell and roof self-weight added below goes only onto the rigid results.
            Console.WriteLine("Flexible impulsive base shear and moment ");
            Console.WriteLine("Qif " + Qif);
            Console.WriteLine("Mi_primef " + Mi_primef);
            Console.WriteLine("Mif " + Mif);


            //Overturning of the tanks*

            double csi_p = 0; double sum_pp = 0; double sum_mm = 0; double sum_zcs = 0, z_cs;
            // Finds z_cs, the height of the shell's centre of mass, from each course's mass placed
            // at its mid-height. Example: thicknesses {10, 8, 6} mm and heights {2, 3, 5} weight
            // mid-heights 1, 3.5 and 7.5 by 20, 24 and 30, giving 329 / 74, about 4.45.
            for (int z_c=0; z_c < fh.Length; z_c++)
            {
                // This mass uses the diameter and divides by g, which differs from shell_mass. z_cs
                // only needs the ratio, so the constant cancels.
                double m_panel = Math.PI * (R*2) * fy[z_c] / 1000 * fh[z_c] * rhow/g;
                double h_panel = fh[z_c];
                
                sum_zcs = sum_zcs+(m_panel*(csi_p+(h_panel/2)));
                sum_mm = sum_mm + m_panel;
                // After the loop, csi_p is the total shell height, which is then used as the
                // roof's height.
                csi_p = csi_p + h_panel;
            }
            z_cs =sum_zcs/sum_mm;

            /* Roof Weight*/
            double g_P = Gv.STInput.TankMatPr.RoofMass;
            double z_p = csi_p;
            // Shell and roof masses move with Ag. They add their shear, and their moment about the
            // base at z_cs and at the shell top.
            Qi = Qi + (shell_mass+g_P) * (Ag);
            Mi_prime = Mi_prime + (shell_mass * z_cs + g_P * z_p)*Ag;
            Mi = Mi + (shell_mass * z_cs + g_P * z_p) * Ag;
            Console.WriteLine("Impulsive base shear and moment with self-weight ");
            Console.WriteLine("Qi_sw " + Qi);
            Console.WriteLine("Mi_prime_sw " + Mi_prime);
            Console.WriteLine("Mi_sw " + Mi);


            /* Convective Base shear and moment*/
            List<double> Tn_modes = new List<double>();
            List<double> m_n_per = new List<double>();
            List<double> m_n = new List<double>();
            List<double> Q_n_x3_per = new List<double>();
            List<double> h_xi_x3 = new List<double>();
            List<double> Acn_modes = new List<double>();
            List<double> Qcn_modes = new List<double>();
            List<double> h_xi_x3_p = new List<double>();
            double Sacn = 0, Acn = 0;
            // Each value gives one convective mode. The ten entries set the count of every
            // convective list and heading row below.
            double[] convective_roots = new double[] { 1.8412, 5.3314, 8.5363, 11.706, 14.8636, 18.0155, 21.1644, 24.3113, 27.4571, 30.6019 };
            foreach (double lambda_n in convective_roots)
            {
                // Period of mode n: 2 pi / sqrt(g lambda tanh(lambda H/R) / R).
                double Tn = ((Math.PI * 2) / Math.Pow(g * lambda_n * Math.Tanh(lambda_n * H_R) / R, 0.5));
                Tn_modes.Add(Tn);
                // Sacn and Acn carry over from the previous mode if seismic_input matches no
                // branch. After the loop, "Sacn" prints only the last mode's value.
                if (seismic_input == "EC8") 
                {
                    Sacn = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Tn , Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                    Acn = Sacn * g;
                }
                else if (seismic_input == "User-defined spectra") 
                {
                    Sacn = Math.Max(Linear(Tn, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length-1]), 0);
                    Acn = Sacn * g;
                }

                else if (seismic_input == "Acceleration time-history")
                {
                    Sacn = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Tn, Gv.STInput.FluidMatPr.Damping/100);
                    Acn = Sacn * g;
                }
                else if (seismic_input == "NTC18")
                {
                    Sacn = Ntc18_Spectra.Calc_spectrum(Tn, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
                    Acn = Sacn * g;
                }

                Acn_modes.Add(Acn);

                // J1(lambda) divides here and multiplies again in pc, so it cancels. Each mode
                // adds rhol 2 R cosh(lambda H/R z) / ((lambda^2 - 1) cosh(lambda H/R)) times Acn,
                // which is largest at the free surface.
                double c_n_x3 = 2 * R / ((Math.Pow(lambda_n, 2) - 1) * MathNet.Numerics.SpecialFunctions.BesselJ(1, lambda_n) * Math.Cosh(lambda_n * H_R));
                for (int z = 0; z < z_ad.Length; z++)
                {
                    double arg = lambda_n * H_R * z_ad[z];
                    // pc is added to, not assigned, so its profile is the sum of the ten modes
                    // only when Delete has zeroed it before the run.
                    pc[z] = pc[z] + rhol * Math.Cos(t) * c_n_x3 * Math.Cosh(arg) * MathNet.Numerics.SpecialFunctions.BesselJ(1, lambda_n) * Acn;
                }

                /*Convective mass of the n-th mode*/
                double mcn = _m1 * 2 * Math.Tanh(lambda_n * H_R) / (lambda_n * H_R * (Math.Pow(lambda_n, 2) - 1));
        
                // mcn = _m1 * 2 tanh(lambda H/R) / (lambda H/R (lambda^2 - 1)). Example: H/R = 1
                // and lambda = 1.8412 give 2 * 0.951 / (1.8412 * 2.390), about 0.432 of the liquid
                // mass.
                m_n.Add(mcn);
               
                double Qcn = mcn * Acn;
                Qcn_modes.Add(Qcn);

                /*Height of center of mass of the n convective masses*/
                double hcn_prime = H * (1 + (2 - Math.Cosh(lambda_n * (H_R))) / (lambda_n * (H_R) * Math.Sinh(lambda_n * (H_R))));
                // hcn_prime is the mode's height including base pressure. m_n_per stores shear
                // times that height, which is the base moment listed in the prime set.
                h_xi_x3_p.Add(hcn_prime);
                m_n_per.Add(Qcn * hcn_prime);

                // hcn omits base pressure and differs only in having 1 instead of 2 in the
                // numerator. Q_n_x3_per holds the matching moment.
                double hcn = H * (1 + ((1 - Math.Cosh(lambda_n * H_R)) / (lambda_n * H_R * Math.Sinh(lambda_n * H_R))));
                h_xi_x3.Add(hcn);
                Q_n_x3_per.Add(Qcn * hcn);

            }



            Console.WriteLine("Tn : ");
            Tn_modes.ForEach(Console.WriteLine);
            Console.WriteLine("Sacn "+ Sacn);
            Console.WriteLine("pc");
            Printarray(pc);

            double sum_m_n = 0;
            double sum_qn = 0;
            double sum_m_n_x3_prime = 0;
            double sum_Q_n_x3_per = 0;
            // Plain sums of the ten modal masses, shears and moments, with no square-root
            // combination.
            for (int n = 0; n < convective_roots.Length; n++)
            {
                sum_m_n = sum_m_n + m_n[n];
                sum_qn = sum_qn + Qcn_modes[n];
                sum_m_n_x3_prime = sum_m_n_x3_prime + m_n_per[n];
                sum_Q_n_x3_per = sum_Q_n_x3_per + Q_n_x3_per[n];
            }

            /*Hydrodynamic pressure */
            for (int z = 0; z < z_ad.Length;z++)
            {
                // Combined pressure: 1.2 times hydrostatic, plus the impulsive, wall inertia,
                // flexible and convective terms at full value, plus 0.3 times the vertical
                // resultant sqrt(pvr^2 + pvf^2).
                pt[z] = 1.2*(ph[z]) + 1*(pir[z]+pinertia[z]+pif[z]+pc[z]+0.3* Math.Pow((Math.Pow(pvr[z], 2) + Math.Pow(pvf[z], 2)), 0.5));
            }
            Console.WriteLine("pt : ");
            Printarray(pt);
            /* End of hydrodynamic pressure*/
            /*Force per quota*/
            List<double> F_p = new List<double>();
            List<double> h_p = new List<double>();
            double p_f_p = 0;
            // fh_d turns the grid into metres above the base so that course mid-heights can be
            // looked up in pt.
            double[] fh_d = new double[z_ad.Length+0];
            for (int z = 0; z < z_ad.Length; z++)
            {
                fh_d[z] = z_ad[z] * H;
            }
            
            double z_base = 0;
            double half_height = 0;
            double z_mid = 0;
            // For each shell course, z_mid is the mid-height of that course measured from the
            // base. For course 1 it is altezze[0]/2, for course 2 it is altezze[0] + altezze[1]/2.
            for (int panel = 1; panel <= numeropannelli; panel++)
                {

                // The first course starts at the base.
                if (panel == 1)
                {
                    z_base = 0;
                    half_height = altezze[0] / 2;
                }
                else
                {

                    // Sums the heights of all courses below this one to get its base height.
                    for (int below = 1; below < panel; below++)
                    {
                        
                            z_base = z_base + altezze[below-1];
                            
                            
                        
                    }
                    half_height =half_height+ altezze[panel-1]/2;
                }
                // Hz_p receives each course's base height and is appended like V_p and M_p.
                Hz_p.Add(z_base);
                z_mid = z_base + half_height;
                h_p.Add(z_mid);
                half_height = 0;
                z_base = 0;
                // A mid-height above the liquid surface gets no pressure.
                if(z_mid> H)
                {
                    p_f_p = 0;

                }
                else
                {
                    // Interpolates pt at the mid-height on the metre grid.
                    p_f_p = Linear(z_mid, fh_d, pt, z_ad[0] * H, z_ad[z_ad.Length - 1]);

                }
                // Force per unit length of circumference: mid-height pressure times course height.
                F_p.Add(p_f_p * altezze[panel - 1]);

            }
            Console.WriteLine("F_p: ");
            F_p.ForEach(Console.WriteLine);
            double sum__f_f = 0;
            double sum_Fpx_3 = 0;
            double sum_z = 0;
            double base_level = 0;
            for (int numpan = 1; numpan <= numeropannelli; numpan++)
            {
                /*calcolo taglio alla base in questo giro*/
                for (int z = 1; z <= numpan; z++)
                {
                    // Shear below the top numpan courses. With forces {a, b, c} from the base up,
                    // V_p becomes {c, b + c, a + b + c}.
                    sum__f_f = sum__f_f + F_p[F_p.Count - z];

                }
                V_p.Add(sum__f_f);
                sum__f_f = 0;
                sum_Fpx_3 = 0;
                /* Start Calculation of the moment*/
                for (int z1 = 0; z1 < numpan; z1++)
                {
                    for (int z = 0; z < numeropannelli - numpan; z++)
                    {
                        sum_z = sum_z + altezze[z];
                    }
                    // base_level is the base of the top numpan courses, the heights of the courses
                    // below them. Each lever arm is a course mid-height minus this level.
                    base_level = sum_z;
                    sum_z = 0;
                    // Example: heights {2, 3, 5} give mid-heights {1, 3.5, 7.5}. With numpan = 2,
                    // base_level is 2, so the moment is F_p[2] * 5.5 + F_p[1] * 1.5.
                    sum_Fpx_3 = sum_Fpx_3 + F_p[numeropannelli -1 - z1] * (h_p[numeropannelli - 1- z1] - base_level);
                }
                M_p.Add(sum_Fpx_3);
                /* End Calculation of the moment*/

            }

            Console.WriteLine("Shear and moment forces per linear meter: Shear");
            V_p.ForEach(Console.WriteLine);
            Console.WriteLine("Moment ");
            M_p.ForEach(Console.WriteLine);


            /* Start Guideline_EC8 results in the GUI */

            // Caculation of periods

            List<double> dat = new List<double>();
            List<String> hdngs_dat = new List<String>();
            // Periods in order: rigid impulsive, flexible impulsive, rigid vertical, flexible
            // vertical, then the ten convective modes. That makes fourteen, matching hdngs_EC8.
            dat.Add(Ti1);
            dat.Add(T_if);
            dat.Add(Ti2);
            dat.Add(T_vf);
            for (int i=0; i < Tn_modes.Count; i++)
            {
                dat.Add(Tn_modes[i]);
            }
            // The first four headings are blank prefixes for the named periods, and the ten
            // ordinals match the ten convective_roots. Both arrays must keep the same length as
            // dat.
            String[] hdngs_EC8 = new string[] { " "," "," "," ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };


            for (int a = 0; a < hdngs_EC8.Length; a++)
            {   
                String tempstr;
                if (a == 0)
                {
                    tempstr = hdngs_EC8[a] + "Rigid Impulsive";
                }
                else if (a == 1) 
                {
                    tempstr = hdngs_EC8[a] + "Flexible Impulsive";
                }
                else if (a == 2)
                {
                    tempstr = hdngs_EC8[a] + "Rigid Vertical";
                }
                else if (a == 3)
                {
                    tempstr = hdngs_EC8[a] + "Flexible Vertical";
                }
                else
                {
                    tempstr = hdngs_EC8[a] + " convective";
                }

                hdngs_dat.Add(tempstr);                                        
            }
            if (tank_type == "Rigid") {
                // Indices shift after the first removal. Removing 1 drops Flexible Impulsive and
                // leaves Rigid Impulsive, Rigid Vertical, Flexible Vertical, so removing 2 drops
                // Flexible Vertical. Headings and values are removed in the same order to stay
                // aligned.
                hdngs_dat.RemoveAt(1);
                hdngs_dat.RemoveAt(2);
                dat.RemoveAt(1);
                dat.RemoveAt(2);                        
            }
            // New list instances replace the static ones, so these pairs need no Delete.
            Guideline_EC8.EC8_hdngs_periods = hdngs_dat;
            Guideline_EC8.EC8_periods = dat;
             

            //Caculation of hm
            List<double> m_dat = new List<double>();
            List<String> m_hdngs_dat = new List<String>();
            // Masses: total liquid, rigid impulsive, flexible impulsive, the sum of the convective
            // masses, then each convective mode. That makes fourteen entries, matching
            // m_hdngs_EC8.
            m_dat.Add(_m1);
            m_dat.Add(mi_b_c);
            m_dat.Add(mi_b_c1);
            m_dat.Add(sum_m_n);

            for (int n = 0; n < m_n.Count  ; n++)
            {
                m_dat.Add(m_n[n]);
                
            }

            // "All " placed before " convective" labels the summed convective mass, with a double
            // space between the words.
            String[] m_hdngs_EC8 = new string[] { " "," "," ","All ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };


            for (int a = 0; a < m_hdngs_EC8.Length; a++)
            {   
                String tempstr;
                if (a == 0)
                {
                    tempstr = m_hdngs_EC8[a] + "Total contained fluid mass";
                }
                else if (a == 1)
                {
                    tempstr = m_hdngs_EC8[a] + "Rigid Impulsive mass";
                }
                else if (a == 2)

                {
                    tempstr = m_hdngs_EC8[a] + "Flexible Impulsive Mass";
                }
                else
                {
                    tempstr = m_hdngs_EC8[a] + " convective";
                }

                m_hdngs_dat.Add(tempstr);                                        
            }
            if (tank_type == "Rigid") {
                // Index 2 is the flexible impulsive mass, removed from both lists for a rigid
                // tank.
                m_hdngs_dat.RemoveAt(2);
                m_dat.RemoveAt(2);                        
            }
            Guideline_EC8.EC8_hdngs_masses = m_hdngs_dat;
            Guideline_EC8.EC8_masses = m_dat;

            // Caculation of heights
            List<double> h_dat = new List<double>();
            List<String> h_hdngs_dat = new List<String>();
            List<double> prime_h_dat = new List<double>();
            List<String> prime_h_hdngs_dat = new List<String>();
            // Heights: rigid impulsive, then flexible impulsive, then the ten convective heights.
            // The prime list has the same layout with base pressure included.
            h_dat.Add(hi);
            h_dat.Add(hf);
            prime_h_dat.Add(hi_prime);
            prime_h_dat.Add(hf_prime);

            for (int n = 0; n < h_xi_x3.Count; n++)
            {
                h_dat.Add(h_xi_x3[n]);
                
            }
            for (int n = 0; n < h_xi_x3_p.Count; n++)
            {
                prime_h_dat.Add(h_xi_x3_p[n]);

            }

            String[] h_hdngs_EC8 = new string[] { " "," " , "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };


            for (int a = 0; a < h_hdngs_EC8.Length; a++)
            {   
                String tempstr;
                if (a == 0)
                {
                    tempstr = h_hdngs_EC8[a] + "Rigid Impulsive height";
                }
                else if (a == 1) 
                {
                    tempstr = h_hdngs_EC8[a] + "Flexible Impulsive height";
                }                              
                else
                {
                    tempstr = h_hdngs_EC8[a] + " convective height";
                }
                h_hdngs_dat.Add(tempstr);
                // Both heading lists get the same text; they differ only in the values paired with
                // them.
                prime_h_hdngs_dat.Add(tempstr);
            }
            if (tank_type == "Rigid") {
                // Index 1 is the flexible impulsive entry in all four lists.
                h_hdngs_dat.RemoveAt(1);
                h_dat.RemoveAt(1);
                prime_h_hdngs_dat.RemoveAt(1);
                prime_h_dat.RemoveAt(1);                        
            }
            Guideline_EC8.EC8_hdngs_heights = h_hdngs_dat;
            Guideline_EC8.EC8_heights = h_dat;
            Guideline_EC8.EC8_heights_prime = prime_h_dat;
            Guideline_EC8.EC8_hdngs_heights_prime = prime_h_hdngs_dat;


            /* Calculation of Shear*/
            List<double> Q_dat = new List<double>();               
            List<String> Q_hdngs_dat = new List<String>();

            // Shears: rigid impulsive with self-weight, flexible impulsive, the sum of the
            // convective shears, then each mode. That makes thirteen entries, matching
            // Q_hdngs_EC8.
            Q_dat.Add(Qi);
            Q_dat.Add(Qif);
            Q_dat.Add(sum_qn);
            for (int n = 0; n < Qcn_modes.Count; n++)
            {
                Q_dat.Add(Qcn_modes[n]);
            }
            String[] Q_hdngs_EC8 = new string[] { " "," ", "All ", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };

            for (int a = 0; a < Q_hdngs_EC8.Length; a++)
            {
                String tempstr;
                if (a == 0)
                {
                    tempstr = Q_hdngs_EC8[a] + "Rigid Impulsive base shear";
                }
                else if (a == 1)
                {
                    tempstr = Q_hdngs_EC8[a] + "Flexible Impulsive base shear";
                }
                else
                {
                    tempstr = Q_hdngs_EC8[a] + " convective base shear";
                }
                Q_hdngs_dat.Add(tempstr);
            }
            if (tank_type == "Rigid") {
                Q_hdngs_dat.RemoveAt(1);
                Q_dat.RemoveAt(1);
            }
         
            Guideline_EC8.EC8_hdngs_shear = Q_hdngs_dat;
            Guideline_EC8.EC8_shear = Q_dat;

            // Calculation of moment
            List<double> m_Q_dat = new List<double>();
            List<double> m_Q_dat_pr = new List<double>();
            List<String> m_Q_hdngs_dat = new List<String>();
            List<String> m_Q_dat_pr_String = new List<String>();

            // Moments without base pressure use hcn, and moments with base pressure use hcn_prime.
            // The rigid entries include self-weight.
            m_Q_dat.Add(Mi);
            m_Q_dat.Add(Mif);
            m_Q_dat.Add(sum_Q_n_x3_per);
            m_Q_dat_pr.Add(Mi_prime);
            m_Q_dat_pr.Add(Mi_primef);
            m_Q_dat_pr.Add(sum_m_n_x3_prime);
            for (int n= 0; n < Q_n_x3_per.Count; n++)
            {
                m_Q_dat.Add(Q_n_x3_per[n]);
            }
            for (int n = 0; n < m_n_per.Count; n++)
            {
                m_Q_dat_pr.Add(m_n_per[n]);
            }
            String[] m_Q_hdngs_EC8 = new string[] { " "," ", "All", "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
            for (int a = 0; a < m_Q_hdngs_EC8.Length; a++)
            {
                String tempstr;
                if (a == 0)
                {
                    tempstr = m_Q_hdngs_EC8[a] + "Rigid Impulsive base moment";
                }
                else if (a == 1)
                {
                    tempstr = m_Q_hdngs_EC8[a] + "Flexible Impulsive base moment";
                }
                else
                {
                    tempstr = m_Q_hdngs_EC8[a] + " convective base moment";
                }
                m_Q_hdngs_dat.Add(tempstr);
                m_Q_dat_pr_String.Add(tempstr);
            }
            if (tank_type == "Rigid") {
                m_Q_hdngs_dat.RemoveAt(1);
                m_Q_dat.RemoveAt(1);
                m_Q_dat_pr_String.RemoveAt(1);
                m_Q_dat_pr.RemoveAt(1);                        
            }
            Guideline_EC8.EC8_hdngs_moment = m_Q_hdngs_dat;
            Guideline_EC8.EC8_moment = m_Q_dat;
            Guideline_EC8.EC8_moment_prime = m_Q_dat_pr;
            Guideline_EC8.EC8_hdngs_moment_prime = m_Q_dat_pr_String;

            String max_wave;
            max_wave = "Max Wave";
            // Appended rather than replaced, so Delete must have emptied the wave lists.
            Guideline_EC8.EC8_hdngs_wave.Add(max_wave);
            Guideline_EC8.EC8_wave.Add(convective_wave);





            // Check on overturning




            double g_P_overturn = Gv.STInput.TankMatPr.RoofMass;
            // Shell and roof weight per unit circumference, (mass * g) / (2 pi R), times 1000.
            double h_overturn_force = ((shell_mass + g_P_overturn)*g / (Math.PI * R * 2))*1000;
            double h_Prho_overturn = rhol;

            double h_stab_overturn;
            if (tank_type == "Rigid")
            {
                // The vertical spectral value that reduces the resisting weights is Savr for a
                // rigid tank and Savf otherwise.
                h_stab_overturn = Savr;
            }
            else
            {
                h_stab_overturn = Savf;
            }
            // Liquid density scaled by (1 - 0.4 times that spectral value).
            double h_P_stab_overturn = (h_Prho_overturn) * (1 - 0.4 * (h_stab_overturn));
            double h_R_overturn_stab = Gv.STInput.TankGeom.BottomThick;
            double h_Sy_overturn = Gv.STInput.TankMatPr.BottomYield;
            // Resisting term from the liquid: the smaller of two expressions built from the bottom
            // plate thickness, its yield value, H, the diameter and the reduced density.
            double h_L_overturn_stab = Math.Min(99 * h_R_overturn_stab*Math.Sqrt(h_Sy_overturn * H * h_P_stab_overturn),201.1*H*2*R*h_P_stab_overturn);
            // m_Q_dat[0] is Mi with self-weight. Index 0 survives the rigid-tank removal, so this
            // is the same entry for either tank type.
            double h_Q_x3_overturn = m_Q_dat[0];
            // Ratio = moment * 1000 / (D^2 (weight term * (1 - 0.4 Sa) + resisting term)), with D
            // = 2R.
            double h_ratio_stab = (h_Q_x3_overturn * 1000)/(Math.Pow(R*2,2)*((h_overturn_force)*(1-0.4*h_stab_overturn)+h_L_overturn_stab));

            String h_stab;
            h_stab = "";
            // The ratio maps to three verdicts: up to 0.785, up to 1.54, and above 1.54. A NaN
            // ratio fails all three tests and leaves h_stab empty.
            if (h_ratio_stab <= 0.785)
            {
                h_stab = "No calculated uplift. The tank is self-anchored.";
            }

            else if (h_ratio_stab <= 1.54)
            {
                h_stab = "Tank is uplifting but is stable. The tank is self-anchored.";
            }
            else if (h_ratio_stab > 1.54) 
                {
                h_stab = "Tank is not stable and cannot be sef-anchored.";
            }

            // EC8_Ovrturn is appended to here and emptied by Delete, so each run leaves its own
            // four entries.
            EC8_Ovrturn.Add(Convert.ToString(h_overturn_force / 1000));
            EC8_Ovrturn.Add(Convert.ToString(h_L_overturn_stab / 1000));
            EC8_Ovrturn.Add(Convert.ToString(h_ratio_stab));
            EC8_Ovrturn.Add(h_stab);

            // Stores the resolved type in the static field; the unqualified name on the right is
            // the ref parameter.
            Guideline_EC8.tank_type = tank_type;



            // Console trace of every published heading and value list.
            Console.WriteLine("PERIODS TAGS------ ");
            Guideline_EC8.EC8_hdngs_periods.ForEach(Console.WriteLine);

            Console.WriteLine("PERIODS------ ");
            Guideline_EC8.EC8_periods.ForEach(Console.WriteLine);

            Console.WriteLine("WAVE------ ");
            Guideline_EC8.EC8_hdngs_wave.ForEach(Console.WriteLine);

            Console.WriteLine("VALUE------ ");
            Guideline_EC8.EC8_wave.ForEach(Console.WriteLine);

            Console.WriteLine("MASSES TAGS------ ");
            Guideline_EC8.EC8_hdngs_masses.ForEach(Console.WriteLine);

            Console.WriteLine("MASSES VALUES------ ");
            Guideline_EC8.EC8_masses.ForEach(Console.WriteLine);

            Console.WriteLine("HEIGHTS TAGS------ ");
            Guideline_EC8.EC8_hdngs_heights.ForEach(Console.WriteLine);

            Console.WriteLine("HEIGHTS VALUES------ ");
            Guideline_EC8.EC8_heights.ForEach(Console.WriteLine);

            Console.WriteLine("HEIGHTS PRIME TAGS------ ");
            Guideline_EC8.EC8_hdngs_heights_prime.ForEach(Console.WriteLine);

            Console.WriteLine("HEIGHTS  PRIME VALUES------ ");
            Guideline_EC8.EC8_heights_prime.ForEach(Console.WriteLine);

            Console.WriteLine("SHEAR TAGS------ ");
            Guideline_EC8.EC8_hdngs_shear.ForEach(Console.WriteLine);

            Console.WriteLine("SHEAR VALUES------ ");
            Guideline_EC8.EC8_shear.ForEach(Console.WriteLine);

            Console.WriteLine("MOMENT TAGS------ ");
            Guideline_EC8.EC8_hdngs_moment.ForEach(Console.WriteLine);

            Console.WriteLine("MOMENT VALUES------ ");
            Guideline_EC8.EC8_moment.ForEach(Console.WriteLine);

            Console.WriteLine("MOMENT PRIME TAGS------ ");
            Guideline_EC8.EC8_hdngs_moment_prime.ForEach(Console.WriteLine);

            Console.WriteLine("MOMENT PRIME VALUES------ ");
            Guideline_EC8.EC8_moment_prime.ForEach(Console.WriteLine);

            /* End Guideline_EC8 results in the GUI */





        }

    }
}
