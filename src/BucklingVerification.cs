/*
 * Runs a per-course shell buckling check for a cylindrical tank under seismic pressures and stores
 * one result row per course in static lists. check_buckling takes its height coordinates and
 * pressure profiles from the guideline class that Guideline_Definition.input_guideline selects. It
 * walks the courses from the top down, accumulating shear and moment over wetted height. It then
 * checks meridional, circumferential and shear stresses against resistances reduced for
 * slenderness and fabrication class. check_buckling never clears the lists, so
 * DeleteBucklingVerification must run before a new check.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Data.SqlClient;
using static SeismoTank.Gv;


namespace SeismoTank
{
    public static class BucklingVerification
    {

        /// <summary>
        /// These are parallel result lists: entry i of each list belongs to the same course.
        /// Entries are appended top course first, because the loop walks the courses in reverse.
        /// </summary>
        public static List<double> ratioA_all = new List<double>();
        public static List<double> ratioB_all = new List<double>();
        public static List<double> ratioC_all = new List<double>();
        public static List<double> ratioD_all = new List<double>();
        public static List<double> sig_m_all = new List<double>();
        public static List<string> status_all = new List<string>();
        /// <summary>
        /// Elastic imperfection factor for the circumferential and shear checks. check_buckling
        /// sets it from fab_tolerance and it keeps its value between calls. A tolerance string
        /// other than the three handled leaves the previous value in place.
        /// </summary>
        public static double alfa_theta;

        /// <summary>
        /// Empties every result list so the next check_buckling starts at index 0. alfa_theta is
        /// not reset here.
        /// </summary>
        public static void DeleteBucklingVerification()
        {
            ratioA_all.Clear();
            ratioB_all.Clear();
            ratioC_all.Clear();
            ratioD_all.Clear();
            sig_m_all.Clear();
            status_all.Clear();
        }

        

        /// <summary>
        /// Expects the selected guideline to have filled its z_ad and pressure arrays already.
        /// spessori and altezze need at least numeropannelli entries, with index 0 as the bottom
        /// course. E enters every stress as E/1000, on the scale of fy. mr is added to the shell
        /// mass carried by every course.
        /// </summary>
        public static void check_buckling(ref double rhow, ref int numeropannelli, ref double[] spessori, ref double[] altezze, ref double H, ref double R, ref double E, ref string fab_tolerance, ref double fy, ref double mr)
        {

            // Q divides the imperfection amplitude dw_k, so a higher Q gives a smaller amplitude.
            // Better tolerance classes raise both Q and alfa_theta. Any other string leaves Q at
            // 0.
            double Q = 0;
            if (fab_tolerance == "Excellent")
            {
                Q = 40;
                alfa_theta = 0.75;
            }
            else if (fab_tolerance == "High")
            {
                Q = 25;
                alfa_theta = 0.65;
            }
            else if (fab_tolerance == "Normal")
            {

                Q = 16;
                alfa_theta = 0.5;
            }
            // Partial factor that divides each characteristic resistance: sig_x_Rk, sig_theta_Rk
            // and t_xtheta_Rk.
            double gamma_M1 = 1.10;
            double g = 9.81;


            double D = 2 * R;
            double[] z_ad = new double[1];
            // This first pass only sizes the arrays. The next block replaces them with references
            // to the guideline's own static arrays, which are not copied. An unrecognised
            // guideline leaves one zero entry in each array.
            if (Guideline_Definition.input_guideline == "EC8")
            {
                z_ad = new double[Guideline_EC8.z_ad.Length];
            }
            else if (Guideline_Definition.input_guideline == "NZSEE")
            {
                z_ad = new double[Guideline_NZSEE.z_ad.Length];
            }
            else if (Guideline_Definition.input_guideline == "ACI350")
            {
                z_ad = new double[Guideline_ACI350.z_ad.Length];
            }
            else if (Guideline_Definition.input_guideline == "API650")
            {
                z_ad = new double[Guideline_API650.z_ad.Length];
            }
            else if (Guideline_Definition.input_guideline == "AWWAB" || Guideline_Definition.input_guideline == "AWWAW")
            {
                z_ad = new double[Guideline_AWWA.z_ad.Length];
            }
            double[] ph = new double[z_ad.Length];
            double[] pir = new double[z_ad.Length];
            double[] pif = new double[z_ad.Length];
            double[] pc = new double[z_ad.Length];
            double[] pvr = new double[z_ad.Length];
            double[] pvf = new double[z_ad.Length];

            string tank_type = "";
            if (Guideline_Definition.input_guideline == "EC8")
            {
                z_ad = Guideline_EC8.z_ad;
                ph = Guideline_EC8.ph;
                pir = Guideline_EC8.pir;
                pif = Guideline_EC8.pif;
                pc = Guideline_EC8.pc;
                pvr = Guideline_EC8.pvr;
                pvf = Guideline_EC8.pvf;
                tank_type = Guideline_EC8.tank_type;

            }
            if (Guideline_Definition.input_guideline == "NZSEE")
            {
                z_ad = Guideline_NZSEE.z_ad;
                ph = Guideline_NZSEE.ph;
                pir = Guideline_NZSEE.pir;
                pif = Guideline_NZSEE.pif;
                pc = Guideline_NZSEE.pc;
                pvr = Guideline_NZSEE.pvr;
                pvf = Guideline_NZSEE.pvf;
                tank_type = Guideline_NZSEE.tank_type;

            }
            if (Guideline_Definition.input_guideline == "ACI350")
            {
                z_ad = Guideline_ACI350.z_ad;
                ph = Guideline_ACI350.ph;
                pir = Guideline_ACI350.pir;
                pif = Guideline_ACI350.pif;
                pc = Guideline_ACI350.pc;
                pvr = Guideline_ACI350.pvr;
                pvf = Guideline_ACI350.pvf;
                tank_type = Guideline_ACI350.tank_type;


            }
            if (Guideline_Definition.input_guideline == "API650")
            {
                z_ad = Guideline_API650.z_ad;
                ph = Guideline_API650.ph;
                pir = Guideline_API650.pir;
                pif = Guideline_API650.pif;
                pc = Guideline_API650.pc;
                pvr = Guideline_API650.pvr;
                pvf = Guideline_API650.pvf;
                tank_type = Guideline_API650.tank_type;

            }
            if (Guideline_Definition.input_guideline == "AWWAW" || Guideline_Definition.input_guideline == "AWWAB")
            {
                z_ad = Guideline_AWWA.z_ad;
                ph = Guideline_AWWA.ph;
                pir = Guideline_AWWA.pir;
                pif = Guideline_AWWA.pif;
                pc = Guideline_AWWA.pc;
                pvr = Guideline_AWWA.pvr;
                pvf = Guideline_AWWA.pvf;
                tank_type = Guideline_AWWA.tank_type;

            }

            // The flexible impulsive and vertical profiles default to zero-filled arrays. Only a
            // guideline reporting tank_type "Flexible" supplies the real pif and pvf, so for any
            // other type these terms add nothing.
            double[] pif_eff = new double[z_ad.Length];
            double[] pvf_eff = new double[z_ad.Length];

            double[] W_cum = new double[numeropannelli];

            

            if (tank_type == "Flexible")
            {
                pif_eff = pif;
                pvf_eff = pvf;
            }
            else { }


            double cumulative = 0;
            double[] cum_section = new double[altezze.Length];



            for (int k = 0; k < cum_section.Length; k++)
            {
                cumulative += altezze[k] * spessori[k] / 1000;
                cum_section[k] = cumulative;

            }

            // Entry k holds the shell mass of course k and the courses above it, so the array is
            // filled from the top course down. Example with course masses w0, w1, w2 (w0 at the
            // base): W_cum[2]=w2, W_cum[1]=w1+w2, W_cum[0]=w0+w1+w2.
            for (int panel_idx = 0; panel_idx < numeropannelli; panel_idx++)
            {
                int rev_idx = numeropannelli - panel_idx - 1;
                if (panel_idx == 0)
                {

                    // The top course starts the running sum. Its mass is 2πR times course height
                    // times thickness (spessori scaled by 1/1000, as in t_sh) times rhow.
                    W_cum[rev_idx] = 2.0 * Math.PI * R * rhow * altezze[rev_idx] * spessori[rev_idx] / 1000;


                }
                else
                {

                    W_cum[rev_idx] = W_cum[rev_idx + 1] + 2.0 * Math.PI * R * rhow * altezze[rev_idx] * spessori[rev_idx] / 1000;

                }

            }

            double shear, moment;
            shear = 0;
            moment = 0;

            // Course numbers here are 1-based, so panel-1 indexes altezze and spessori. Reverse()
            // visits the top course first, so shear and moment build up from the top of the shell
            // downward.
            int[] panels = new int[numeropannelli];
            for (int num = 1; num <= numeropannelli; num++)
            {
                panels[num - 1] = num;
            }
                foreach (var panel in panels.Reverse())

                {

                    Console.WriteLine("Panel order " + panel.ToString());

                    cumulative = 0;
                    // The bottom height of a course is the sum of the heights of all courses
                    // beneath it, so course 1 starts at 0.
                    for (int j = 0; j < panel - 1; j++)
                    {
                        cumulative += altezze[j];
                    }

                    double z_bot = cumulative;
                    double z_top = z_bot + altezze[panel - 1];


                    double L_panel = z_top - z_bot;
                    double t_sh = spessori[panel - 1] / 1000;
                    double zeta_top = 0;
                    double zeta_bot = 0;
                    double h_wet = 0;
                    zeta_top = z_top / H;
                    zeta_bot = z_bot / H;
                    // The base course gets a small positive coordinate instead of exactly 0 before
                    // the profile lookups.
                    if (zeta_bot == 0)
                    {
                        zeta_bot = 1e-9;


                    }



                    // Wetted height against liquid height H. For example, with H=10, a course from
                    // 8 to 12 gives 2, and a course starting at 12 gives 0 and adds no force or
                    // moment.
                    if (z_top <= H)
                    {
                        h_wet = L_panel;
                    }
                    else if (z_bot >= H)
                    {
                        h_wet = 0;

                    }
                    else
                    {
                        h_wet = H - z_bot;
                    }

                    // Dimensionless course length L/√(R·t). It selects the length branches of C_x,
                    // C_theta and C_t below.
                    double omega = L_panel / Math.Pow(R * t_sh, 0.5);
                    // Pressures are read through Guideline_EC8.Linear whichever guideline is
                    // selected. Each force is pressure times π·R times wetted height.
                    double pir_z = Guideline_EC8.Linear(zeta_bot, z_ad, pir, z_ad[0], pir[pir.Length - 1]);
                    double F_ir = h_wet * Math.PI * R * pir_z;
                    double pif_z = Guideline_EC8.Linear(zeta_bot, z_ad, pif_eff, z_ad[0], pif_eff[pif_eff.Length - 1]);
                    double F_if = h_wet * Math.PI * R * pif_z;
                    double pc_z = 0;
                    // Convective pressure is read at the course top, and only when that top is at
                    // or below H. A course that rises above the liquid gets no convective force
                    // even when partly wet.
                    if (zeta_top <= 1)
                    {
                        pc_z = Guideline_EC8.Linear(zeta_top, z_ad, pc, z_ad[0], pc[pc.Length - 1]);
                    }

                    double F_c = h_wet * Math.PI * R * pc_z;
                    double F_panel = F_ir + F_if + F_c;
                    // The moment must use the shear from the courses above before this course's
                    // force is added. For two wetted courses with F=10 and h_wet=2, the top gives
                    // moment 10 and shear 10. The next gives 10+10·2+10·2/2 = 40 and shear 20.
                    moment = moment + shear * h_wet + F_panel * h_wet / 2;
                    shear = shear + F_panel;
                    g = 9.81;

                    // Axial stress from the shell mass from this course up plus mr. It is divided
                    // by the ring area between diameters D and D+2t.
                    double sig_weight = (W_cum[panel - 1] + mr) * g / (Math.PI * ((Math.Pow(D + 2*t_sh, 2) - (Math.Pow(D, 2))) / 4)) / 1000;
                    double C_x = 0;


                    // Bending stress is the moment over the section modulus π(Do⁴−D⁴)/(32·Do),
                    // with Do = D+2t. It is added to the weight stress, and both carry the same
                    // 1/1000 scaling.
                    double sig_x_Ed = moment / (Math.PI * ((Math.Pow(D +2* t_sh, 4) - (Math.Pow(D, 4))) / 32) / ( D + 2*t_sh)) / 1000 + sig_weight;

                    Console.WriteLine("VERIFICA QUI: " + panel.ToString() + " " + F_ir.ToString() + " " + F_if.ToString() + " " + F_c.ToString() + " " + sig_weight.ToString() + " " + moment.ToString() + " " + shear.ToString() + " " + h_wet.ToString() + " " + sig_x_Ed.ToString());


                    // Short courses (omega ≤ 1.7) use the polynomial in 1/omega and medium courses
                    // take 1. Courses with omega ≥ 0.5·R/t take the reduced value, bounded below
                    // by 0.6.
                    if (omega < 0.5 * R / t_sh)
                    {
                        if (omega <= 1.7)
                        {
                            C_x = 1.36 - 1.83 / (omega) + 2.07 / Math.Pow(omega, 2);
                        }
                        else
                        {
                            C_x = 1;
                        }
                    }
                    else
                    {
                        C_x = Math.Max(1 + 0.03333333333333333 * (1 - 2 * omega * t_sh / R), 0.6);
                    }

                    // E/1000 puts the critical stress on the scale of fy, so lbd_x =
                    // √(fy/sig_x_Rcr) is dimensionless.
                    double sig_x_Rcr = 0.605 * E * C_x * t_sh / R / 1000;
                    double lbd_x = Math.Pow(fy / sig_x_Rcr, 0.5);
                    double lbd_x0 = 0.2;
                    // The amplitude grows with √(R/t) and shrinks with Q. For example, R/t=400 and
                    // Q=25 give dw_k/t = 0.8, so alfa_x ≈ 0.62/(1+1.91·0.725) ≈ 0.26.
                    double dw_k = t_sh / Q * Math.Pow(R / t_sh, 0.5);
                    double alfa_x = 0.62 / (1 + 1.91 * Math.Pow(dw_k / t_sh, 1.44));
                    double p_s = 0;
                    double p_g = 0;
                    double pir_b = Guideline_EC8.Linear(zeta_bot, z_ad, pir, z_ad[0], pir[pir.Length - 1]);
                    double pif_b = Guideline_EC8.Linear(zeta_bot, z_ad, pif_eff, z_ad[0], pif_eff[pif_eff.Length - 1]);
                    double pc_b = Guideline_EC8.Linear(zeta_bot, z_ad, pc, z_ad[0], pc[pc.Length - 1]);
                    double ph_b = Guideline_EC8.Linear(zeta_bot, z_ad, ph, z_ad[0], ph[ph.Length - 1]);

                    double pvr_b = Guideline_EC8.Linear(zeta_bot, z_ad, pvr, z_ad[0], pvr[pvr.Length - 1]);
                    double pvf_b = Guideline_EC8.Linear(zeta_bot, z_ad, pvf_eff, z_ad[0], pvf_eff[pvf_eff.Length - 1]);
                    // The two vertical pressures combine as 0.3 times the root of their squared
                    // sum. p_s subtracts this from the horizontal sum and p_g adds it, giving the
                    // smaller and larger combinations. Here pc is read at the course bottom.
                    double pv_comb = 0.3 * Math.Pow(pvr_b * pvr_b + pvf_b * pvf_b, 0.5);

                    p_s = pir_b + pif_b + pc_b + ph_b - pv_comb;
                    // Pressures are normalised by sig_x_Rcr·t/R with the 1/1000 scaling. alfa_xpe
                    // equals alfa_x at p_s_bar = 0 and approaches 1 as p_s_bar grows.
                    double p_s_bar = p_s / 1000 * (R) / (sig_x_Rcr * t_sh);
                    double alfa_xpe = alfa_x + (1 - alfa_x) * (p_s_bar / (p_s_bar + 0.3 / (Math.Pow(alfa_x, 0.5))));
                    p_g = pir_b + pif_b + pc_b + ph_b + pv_comb;

                    double p_g_bar = p_g / 1000 * (R) / (sig_x_Rcr * t_sh);
                    // s_par equals 1 at R/t = 400 and grows in proportion to R/t.
                    double s_par = R / (400 * t_sh);
                    double alfa_xp = 0;
                    double qsi_x = 0;
                    double lbd_xp = 0;
                    double sig_x_Rk = 0;
                    double sig_x_Rd = 0;
                    double k_x = 0;
                    // The last two factors are positive for s_par > 0. So alfa_xpp is negative
                    // exactly when |p_g_bar| exceeds lbd_x², and that case becomes the
                    // negative-alpha status below.
                    double alfa_xpp = (1 - Math.Pow(p_g_bar / (Math.Pow(lbd_x, 2)), 2)) * (1 - 1 / (1.12 + Math.Pow(s_par, 1.5))) * ((Math.Pow(s_par, 2) + 1.21 * Math.Pow(lbd_x, 2)) / (s_par * (s_par + 1)));
                    // The smaller of the two factors governs medium-length courses and short
                    // courses whose C_x came out as 1. Every other course uses alfa_xpp alone.
                    if ((omega >= 1.7 && omega <= 0.5 * R / t_sh) || (omega < 1.7 && C_x == 1))
                    {
                        alfa_xp = Math.Min(alfa_xpe, alfa_xpp);
                    }
                    else
                    {
                        alfa_xp = alfa_xpp;
                    }

                    double beta = 0.6;
                    // When alfa_xp is negative, every meridional quantity below stays 0 and the
                    // course is marked as failed further down.
                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        // Plastic limit slenderness. For example, alfa_xp = 0.26 gives √(0.26/0.4)
                        // ≈ 0.81.
                        lbd_xp = Math.Pow(alfa_xp / (1 - beta), 0.5);
                    }

                    int eta = 1;
                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        // Shells with R/t at or under 0.03·E/1000/fy take qsi_x = 1. Otherwise
                        // qsi_x is 1 up to lbd_x0, falls linearly (eta=1) to 1−beta = 0.4 at
                        // lbd_xp, and beyond that is alfa_xp/lbd_x². That last branch also gives
                        // 0.4 at lbd_xp.
                        if (R / t_sh <= 0.03 * E / 1000 / fy)
                        {
                            qsi_x = 1;
                        }
                        else
                        {
                            if (lbd_x <= lbd_x0)
                            {
                                qsi_x = 1;
                            }
                            else
                            {
                                if (lbd_x <= lbd_xp)
                                {
                                    qsi_x = 1 - beta * Math.Pow((lbd_x - lbd_x0) / (lbd_xp - lbd_x0), eta);
                                }
                                else
                                {
                                    qsi_x = alfa_xp / (Math.Pow(lbd_x, 2));
                                }
                            }
                        }
                    }

                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        if (R / t_sh <= 0.03 * E / 1000 / fy)
                        {
                            sig_x_Rk = fy;
                        }
                        else
                        {
                            // In this range alfa_xp·sig_x_Rcr equals qsi_x·fy, because lbd_x² =
                            // fy/sig_x_Rcr, so the branches agree.
                            if (lbd_x >= lbd_xp)
                            {
                                sig_x_Rk = alfa_xp * sig_x_Rcr;
                            }
                            else
                            {
                                sig_x_Rk = qsi_x * fy;
                            }
                        }
                    }

                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        sig_x_Rd = sig_x_Rk / gamma_M1;
                    }

                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        // qsi_x = 1 gives k_x = 2, and qsi_x = 0.4 gives 1.55.
                        k_x = 1.25 + 0.75 * qsi_x;
                    }
                    Console.WriteLine("alfa_xp" + alfa_xp.ToString() + "alfa_xpe" + alfa_xpe.ToString() + "alfa_xpp" + alfa_xpp.ToString());

                    Console.WriteLine("VERIFICA MERIDIONAL BUCKLING C_x " + C_x.ToString() + " sig_x_Rcr " + sig_x_Rcr.ToString() + " alfa_x " + alfa_x.ToString() + " p_s " + p_s.ToString() + " p_g " + p_g.ToString() + " alfa_xpp " + alfa_xpp.ToString() + " k_x " + k_x.ToString() + " qsi_x " + qsi_x.ToString() + " sig_x_Rd  " + sig_x_Rd.ToString() + " k_x " + k_x.ToString());

                    double sig_theta_Ed = 0;
                    // C_theta is fixed at 1.5. C_theta_s is only needed when omega/C_theta is
                    // below 20.
                    double C_theta = 1.5;
                    double C_theta_s = 0;
                    double sig_theta_Rcr = 0;
                    double qsi_theta = 0;
                    double sig_theta_Rk = 0;
                    double sig_theta_Rd = 0;
                    double k_theta = 0;


                    if (omega / C_theta > 20)
                    {
                    }
                    else
                    {
                        C_theta_s = 1.5 + 10 / Math.Pow(omega, 2) - 5 / Math.Pow(omega, 3);

                    }
                    // Short courses (omega/1.5 < 20) use C_theta_s. Medium courses, up to
                    // 1.63·R/t, use C_theta. Longer courses use the (t/R)² expression.
                    if (omega / C_theta < 20)
                    {
                        sig_theta_Rcr = 0.92 * E / 1000 * C_theta_s * t_sh / (omega * R);
                    }
                    else
                    {
                        if (omega / C_theta <= 1.63 * R / t_sh)
                        {
                            sig_theta_Rcr = 0.92 * E / 1000 * C_theta * t_sh / (omega * R);
                        }
                        else
                        {
                            sig_theta_Rcr = E / 1000 * Math.Pow(t_sh / R, 2) * (0.275 + 2.03 * Math.Pow(C_theta * R / (omega * t_sh), 4));
                        }
                    }

                    double lbd_theta = Math.Pow(fy / sig_theta_Rcr, 0.5);
                    double lbd_theta0 = 0.4;
                    // The circumferential and shear plastic limits depend only on alfa_theta. For
                    // example, Normal gives √(0.5/0.4) ≈ 1.12.
                    double lbd_thetap = Math.Pow(alfa_theta / (1 - beta), 0.5);

                    // Follows the same three-range pattern as qsi_x, with threshold
                    // 0.21·√(E/1000/fy) on R/t and lbd_theta0 = 0.4.
                    if (R / t_sh <= 0.21 * Math.Pow(E / 1000 / fy, 0.5))
                    {
                        qsi_theta = 1;
                    }

                    else
                    {
                        if (lbd_theta <= lbd_theta0)
                        {
                            qsi_theta = 1;
                        }
                        else if (lbd_theta <= lbd_thetap)
                        {
                            qsi_theta = 1 - beta * Math.Pow((lbd_theta - lbd_theta0) / (lbd_thetap - lbd_theta0), eta);

                        }
                        else
                        {
                            qsi_theta = alfa_theta / Math.Pow(lbd_theta, 2);
                        }
                    }

                    if (R / t_sh <= 0.21 * Math.Pow(E / 1000 / fy, 0.5))
                    {
                        sig_theta_Rk = fy;
                    }
                    else
                    {
                        if (lbd_theta >= lbd_thetap)
                        {
                            sig_theta_Rk = alfa_theta * sig_theta_Rcr;
                        }
                        else
                        {
                            sig_theta_Rk = qsi_theta * fy;
                        }
                    }

                    sig_theta_Rd = sig_theta_Rk / gamma_M1;
                    k_theta = 1.25 + 0.75 * qsi_theta;
                    // Shear stress from the shear accumulated over this course and all those
                    // above, divided by π·R·t.
                    double t_xtheta_Ed = shear / (Math.PI * (R) * t_sh) / 1000;
                    double C_t = 0;
                    // Short courses (omega < 10) get √(1+42/omega³). For example, omega=5 gives
                    // √1.336 ≈ 1.16. Courses with omega above 8.7·R/t get the reduced value.
                    if (omega < 10)
                    {
                        C_t = Math.Pow(1 + 42 / Math.Pow(omega, 3), 0.5);
                    }
                    else
                    {
                        if (omega <= 8.7 * R / t_sh)
                        {
                            C_t = 1;
                        }
                        else
                        {
                            C_t = 1.0 / 3 * Math.Pow(omega * t_sh / R, 0.5);
                        }
                    }

                    double t_xtheta_Rcr = 0.75 * E / 1000 * C_t * t_sh / R * Math.Pow(1 / omega, 0.5);
                    double lbd_t = Math.Pow(fy / (Math.Pow(3, 0.5) * t_xtheta_Rcr), 0.5);
                    double lbd_t0 = 0.4;
                    double qsi_t = 0;
                    double t_xtheta_Rk = 0;
                    double t_xtheta_Rd = 0;
                    double k_t = 0;
                    var status = "";
                    double ratioA = 0;
                    double ratioB = 0;
                    double ratioC = 0;
                    double ratioD = 0;
                    double sig_m = 0;
                    double k_i = 0;
                    double lbd_tp = Math.Pow(alfa_theta / (1 - beta), 0.5);
                    // The shear check uses fy/√3 as its yield value, 0.16·(E/1000/fy)^0.67 as its
                    // R/t threshold, and the same alfa_theta limit as the circumferential check.
                    if (R / t_sh <= 0.16 * Math.Pow(E / 1000 / fy, 0.67))
                    {
                        qsi_t = 1;
                    }
                    else
                    {
                        if (lbd_t <= lbd_t0)
                        {
                            qsi_t = 1;
                        }
                        else
                        {
                            if (lbd_t <= lbd_tp)
                            {
                                qsi_t = 1 - beta * Math.Pow((lbd_t - lbd_t0) / (lbd_tp - lbd_t0), eta);
                            }
                            else
                            {
                                qsi_t = alfa_theta / (Math.Pow(lbd_t, 2));
                            }
                        }
                    }
                    Console.WriteLine("t_xtheta_Ed" + t_xtheta_Ed.ToString() + " C_t " + C_t.ToString() + " t_xtheta_Rcr " + t_xtheta_Rcr.ToString() + " lbd_t " + lbd_t.ToString() + " lbd_tp " + lbd_tp.ToString() + " qsi_t " + qsi_t.ToString());
                    if (R / t_sh <= 0.16 * Math.Pow(E / 1000 / fy, 0.67))
                    {
                        t_xtheta_Rk = fy / Math.Pow(3, 0.5);

                    }
                    else
                    {
                        if (lbd_t >= lbd_tp)
                        {
                            t_xtheta_Rk = alfa_theta * t_xtheta_Rcr;
                        }
                        else
                        {
                            t_xtheta_Rk = qsi_t * (fy / Math.Pow(3, 0.5));
                        }
                    }

                    t_xtheta_Rd = t_xtheta_Rk / gamma_M1;
                    // k_t is 2 at qsi_t = 1 and 1.85 at qsi_t = 0.4.
                    k_t = 1.75 + 0.25 * qsi_t;
                    Console.WriteLine("t_xtheta_Rd" + t_xtheta_Rd.ToString() + " k_t " + k_t.ToString()); 
                       
                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        // For example, qsi_x = 0.8 and qsi_theta = 0.9 give k_i = 0.72² = 0.5184.
                        k_i = Math.Pow(qsi_x * qsi_theta, 2);
                    }

                    if (alfa_xp < 0)
                    {
                    }
                    else
                    {
                        ratioA = (Math.Pow(sig_x_Ed / sig_x_Rd, k_x));
                        ratioB = k_i * (sig_x_Ed / sig_x_Rd) * (sig_theta_Ed / sig_theta_Rd);
                        ratioC = Math.Pow(sig_theta_Ed / sig_theta_Rd, k_theta);
                        ratioD = Math.Pow(t_xtheta_Ed / t_xtheta_Rd, k_t);
                        // The cross term ratioB is subtracted and the other three ratios are
                        // added.
                        sig_m = ratioA - ratioB + ratioC + ratioD;
                    }

                    // A negative alfa_xp stores -1 in ratioA, ratioB and sig_m. ratioC and ratioD
                    // stay 0 because they were never computed.
                    if (alfa_xp < 0)
                    {
                        status = "fail - α neg.";
                        ratioA = -1;
                        ratioB = -1;
                        sig_m = -1;
                    }

                    else
                    {
                        // A sum of exactly 1 still passes.
                        if (sig_m <= 1)
                        {
                            status = "pass";
                        }
                        else
                        {
                            status = "fail";
                        }
                    }
                // Appends one row per course in visiting order, top course first. A later call
                // without DeleteBucklingVerification adds rows after the old ones.
                ratioA_all.Add(ratioA);
                ratioB_all.Add(ratioB);
                ratioC_all.Add(ratioC);
                ratioD_all.Add(ratioD);
                sig_m_all.Add(sig_m);
                status_all.Add(status);


                // These dumps sit inside the course loop, so the lists so far are printed again
                // after every course.
                Console.WriteLine("RAPPORTI EQ. EC------ ");
                ratioA_all.ForEach(Console.WriteLine);
                ratioB_all.ForEach(Console.WriteLine);
                ratioC_all.ForEach(Console.WriteLine);
                ratioD_all.ForEach(Console.WriteLine);
                Console.WriteLine("EQUAZIONE------ ");
                sig_m_all.ForEach(Console.WriteLine);
                Console.WriteLine("STATO VERIFICA------ ");
                status_all.ForEach(Console.WriteLine);
            }
        }
    }
}
