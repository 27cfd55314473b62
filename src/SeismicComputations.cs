/*
 * Computes seismic demand quantities: a liquid damping value from one of several named formulas,
 * the peak absolute acceleration of a damped single-degree-of-freedom oscillator under a
 * ground-acceleration record, and spectral accelerations from two tabulated response-spectrum
 * models. EvaluateDamping and ParamNTC return nothing and leave their results in static fields and
 * in Var. Ntc18_Spectra.Calc_spectrum reads only the Var values that ParamNTC stores, so ParamNTC
 * must run first. In Ec8_Spectra, Calc_spectrum and EC8_spectra_function set the same static soil
 * parameters. The first resets them on exit; the second leaves them set for EC8_spectra_function2
 * to read.
 */
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Double.Solvers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SeismoTank
{
    public static class Seismic_Demand_Definition
    {
        /// <summary>
        /// This static field is neither read nor written by EvaluateDamping, whose parameter of the
        /// same name hides it.
        /// </summary>
        public static string get_damping;
        /// <summary>
        /// Outputs of EvaluateDamping: vc is the input damping value scaled by 10^-6 (0 for the
        /// user-defined option), damp is the formula result, and csil is the value the caller
        /// reads. They persist between calls, so an option string that matches no branch leaves the
        /// previous results in place.
        /// </summary>
        public static double vc, damp, csil;
        /// <summary>
        /// Chooses the damping source by exact string match on get_damping. H and R are passed by
        /// ref but only read, and they enter the formulas only as H/R and R^3.
        /// </summary>
        public static void EvaluateDamping(ref string get_damping, ref double H, ref double R)
        {
            // The user-defined option takes the input value directly as csil, with no scaling and
            // no multiplication by 100.
            if(get_damping=="User-defined")
            {
                csil = Gv.STInput.FluidMatPr.Damping;
                vc = 0;
            }
            else if (get_damping == "Mikishev and Dorozhkin (1961)")
            {

                // In the formula options the same input field is scaled by 10^-6 and used as vc
                // inside the formula, not as the result itself.
                vc = Gv.STInput.FluidMatPr.Damping / Math.Pow(10, 6);

                // Ratios up to 1 apply a depth correction factor; larger ratios drop it. With H =
                // 0 the sinh term is zero, so the correction, and csil, become infinite in double
                // arithmetic.
                if (H / R <= 1)
                {
                    // Result is coefficient × sqrt(vc / sqrt(R^3·9.81)) × depth factor × 100.
                    // Example: at H/R = 1 the term (1 − H/R) is zero, so the factor is 1 +
                    // 0.318/sinh(1.8412) ≈ 1 + 0.318/3.073 ≈ 1.10.
                    damp = 0.7925916165976389 * Math.Pow(vc / Math.Pow(Math.Pow(R, 3) * 9.81, 0.5), 0.5) * (1 + 0.318 / Math.Sinh(1.8412 * (H / R)) * (1 + (1 - H / R) / Math.Cosh(1.8412 * (H / R)))) * 100;
                }

                else
                {
                    damp = 0.7925916165976389 * Math.Pow(vc / Math.Pow(Math.Pow(R, 3) * 9.81, 0.5), 0.5) * 100;
                }

                csil = damp;
            }
            else if (get_damping == "Stephens et al. (1962)")
            {

                vc = Gv.STInput.FluidMatPr.Damping / Math.Pow(10, 6);

                if (H / R <= 1)
                {
                    // Unlike the previous option, tanh(1.8412·H/R) also scales the inner root, and
                    // the correction is 1 + 2(1 − H/R)/sinh(3.68·H/R). At H/R = 1 that correction
                    // is exactly 1, so this branch and the else branch give the same value there.
                    damp = 0.8323803523706127 * Math.Pow(vc / Math.Pow(Math.Pow(R, 3) * 9.81 * Math.Tanh(1.8412 * (H / R)), 0.5), 0.5) * (1 + 2 * (1 - H / R) / Math.Sinh(3.68 * (H / R))) * 100;
                }

                else
                {
                    // As H/R grows, tanh approaches 1 and the inner root approaches
                    // sqrt(R^3·9.81), the same base term as the previous option with a different
                    // coefficient.
                    damp = 0.8323803523706127 * Math.Pow(vc / Math.Pow(Math.Pow(R, 3) * 9.81 * Math.Tanh(1.8412 * (H / R)), 0.5), 0.5) * 100;
                }

                csil = damp;
            }
            else if (get_damping == "Miles (1956)")
            {

                vc = Gv.STInput.FluidMatPr.Damping / Math.Pow(10, 6);

                if (H / R <= 1)
                {
                    // This is the same expression as the previous option apart from the leading
                    // coefficient. For equal inputs the two results therefore always stand in the
                    // fixed ratio 0.5586/0.8324 ≈ 0.67.
                    damp = 0.5586338502525526 * Math.Pow(vc / Math.Pow(Math.Pow(R, 3) * 9.81 * Math.Tanh(1.8412 * (H / R)), 0.5), 0.5) * (1 + 2 * (1 - H / R) / Math.Sinh(3.68 * (H / R))) * 100;
                }

                else
                {
                    damp = 0.5586338502525526 * Math.Pow(vc / Math.Pow(Math.Pow(R, 3) * 9.81 * Math.Tanh(1.8412 * (H / R)), 0.5), 0.5) * 100;
                }

                csil = damp;
            }
        }
    }
    public class SDoF
    {
        /// <summary>
        /// For T ≠ 0, integrates u'' + 2·xi·ω·u' + ω²·u = −p with unit mass from rest, using the
        /// incremental Newmark scheme with gamma 1/2 and beta ≈ 1/6 (linear acceleration). It
        /// returns the peak of |u'' + p|. t needs at least two uniformly spaced entries, because
        /// only t[1] − t[0] is used, and p must have the same length as t. xi is a fraction of
        /// critical damping. An empty p makes Max throw InvalidOperationException.
        /// </summary>
        public static double SDoF_TH(double[] t, double[] p, double T, double xi)
        {
            double u0 = 0;
            double v0 = 0;
            double gamma = 1.0 / 2.0;
            double beta = 0.166666666667;
            // abs_p is only filled and read in the T = 0 case.
            double[] abs_p = new double[p.Length];
            // A zero period gives an oscillator that moves with the ground, so the peak absolute
            // acceleration is simply the peak of |p|.
            if (T == 0)
            {
                for (int k = 0; k < p.Length; k++)
                {
                    abs_p[k] = Math.Abs(p[k]);
                }
                double peak = abs_p.Max();
                return peak;
            }
            else
            {
                // ω = 2π/T; T = 1 gives ω ≈ 6.283 and ω² ≈ 39.48.
                double omega = 2 * Math.PI / T;
                double step = t[1] - t[0];
                // Effective stiffness for unit mass is ω² + γ/(βΔt)·c + 1/(βΔt²), with c = 2ξω.
                // Example: Δt = 0.01, T = 1 and ξ = 0.05 give c ≈ 0.628 and k_eff ≈ 39.48 +
                // 300·0.628 + 60000 ≈ 60228.
                double k_eff = Math.Pow(omega, 2) + gamma / (beta * step) * 2 * xi * omega + 1 / (beta * Math.Pow(step, 2));
                // c_vel and c_acc multiply the current velocity and acceleration to build the
                // effective load increment. With the example values they are 1/(βΔt) + (γ/β)·c ≈
                // 600 + 1.88 ≈ 601.9 and 1/(2β) + Δt·(γ/(2β) − 1)·c ≈ 3 + 0.01·0.5·0.628 ≈ 3.003.
                double c_vel = 1 / (beta * step) + gamma * 2 * xi * omega / (beta);
                double c_acc = 0.5 / (beta) + step * (0.5 * gamma / (beta) - 1) * 2 * xi * omega;
                // Load increments between consecutive samples. The last entry of dp stays 0 and is
                // never read, because the time loop stops one step before the end.
                double[] dp = new double[p.Length];
                for (int k = 0; k < p.Length - 1; k++)
                {
                    dp[k] = p[k + 1] - p[k];
                }
                double[] u = new double[t.Length];
                double[] vel = new double[u.Length];
                double[] acc = new double[u.Length];
                u[0] = u0;
                vel[0] = v0;
                // Initial relative acceleration comes from the equation of motion at rest, which
                // reduces to −p[0] while u0 and v0 are 0.
                acc[0] = -p[0] - 2 * xi * omega * v0 - Math.Pow(omega, 2) * u0;
                for (int k = 0; k < t.Length - 1; k++)
                {
                    // The forcing is −p, so its increment enters with a minus sign. Each step uses
                    // only state k, so errors carry forward step by step.
                    double dp_eff = -dp[k] + c_vel * vel[k] + c_acc * acc[k];
                    double du = dp_eff / k_eff;
                    // The velocity and acceleration increments follow from du through the Newmark
                    // relations, using γ and β exactly as in k_eff. Changing either constant in
                    // only one place would break the consistency of the scheme.
                    double dvel = gamma / (beta * step) * du - gamma / (beta) * vel[k] + step * (1 - 0.5 * gamma / (beta)) * acc[k];
                    double dacc = 1 / (beta * Math.Pow(step, 2)) * du - 1 / (beta * step) * vel[k] - 0.5 / (beta) * acc[k];
                    u[k + 1] = du + u[k];
                    vel[k + 1] = dvel + vel[k];
                    acc[k + 1] = dacc + acc[k];
                }
                // Absolute acceleration is relative acceleration plus the ground acceleration p.
                // Only the peak magnitude over the whole record is returned, not its time or sign.
                double[] abs_acc = new double[p.Length];
                double[] abs_acc_mag = new double[p.Length];
                for (int k = 0; k < p.Length; k++)
                {
                    abs_acc[k] = acc[k] + p[k];
                    abs_acc_mag[k] = Math.Abs(abs_acc[k]);
                }
                double peak = abs_acc_mag.Max();
                return peak;
            }
        }
    }

    /// <summary>
    /// Calc_spectrum and EC8_spectra_function hold the same soil tables and branch formulas and
    /// share the static fields declared further down. A change to a table in one of them has to be
    /// copied to the other for the two to stay in agreement.
    /// </summary>
    public static class Ec8_Spectra
    {
        /// <summary>
        /// Uses the shared static fields as scratch storage and resets them afterwards, to 0 and Sv
        /// to the 1 that EC8_spectra_function reads. Calls
        /// must not run concurrently. An unrecognised soil letter leaves S and every corner period
        /// at 0. Sa keeps its previous value if demand_type matches neither option.
        /// </summary>
        public static double Calc_spectrum(double ag, double T, double csi, double q, char soil, int spectrum_type, string demand_type)  
        {
          //describe variables to compute the spectra
            eta = 0;
            S = 0;
            Tb = 0;
            Tc = 0;
            Td = 0;
            Te = 0;
            Tf = 0;
            agv = 0;
            Sv = 1;
            Sah = 0;
            Sav = 0;

            // spectrum_type 1 selects the first soil table and agv = 0.9·ag. Any other value
            // selects the second table and agv = 0.45·ag.
            if(spectrum_type==1) //elastic
            {
                agv = 0.9 * ag;
                // Each soil letter sets the amplification S and the ascending corner periods Tb <
                // Tc < Td < Te < Tf that bound the branches below.
                if (soil == 'A')
                {
                    S = 1;
                    Tb = 0.15;
                    Tc = 0.4;
                    Td = 2;
                    Te = 4.5;
                    Tf = 10;
                    
                }

                else if (soil == 'B')
                {
                    S = 1.2;
                    Tb = 0.15;
                    Tc = 0.5;
                    Td = 2;
                    Te = 5;
                    Tf = 10;
                    

                }

                else if (soil == 'C')
                {
                    S = 1.15;
                    Tb = 0.2;
                    Tc = 0.6;
                    Td = 2;
                    Te = 6;
                    Tf = 10; 

                }

                else if (soil == 'D')
                {
                    S = 1.35;
                    Tb = 0.2;
                    Tc = 0.8;
                    Td = 2;
                    Te = 6;
                    Tf = 10;

                }

                else if (soil == 'E')
                {
                    S = 1.40;
                    Tb = 0.15;
                    Tc = 0.5;
                    Td = 2;
                    Te = 6;
                    Tf = 10;
                }

                // Damping correction: csi = 5 gives sqrt(10/10) = 1, and csi = 10 gives
                // sqrt(10/15) ≈ 0.816.
                eta = Math.Pow(10 / (5 + csi), 0.5);

                if(demand_type=="horizontal")
                {
                
                    // The branches are contiguous. T ≤ Tb, which also catches negative T, rises
                    // linearly from ag·S at T = 0 to the plateau ag·S·2.5·eta/q at Tb. Example,
                    // soil B with ag = 0.25, csi = 5, q = 1: the plateau is 0.25·1.2·2.5 = 0.75,
                    // and T = 1 (between Tc = 0.5 and Td = 2) gives 0.75·0.5/1 = 0.375.
                    if (T <= Tb)
                    {
                        Sah = ag * S * (1 + T / Tb * (eta * 2.50 / q - 1));
                        Sa = Sah;
                    }
                    else if (T > Tb && T <= Tc)
                    {
                        Sah = ag * S * eta * 2.50 / q;
                        Sa = Sah;
                    }
                    else if (T > Tc && T <= Td)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc / T;
                        Sa = Sah;
                    }
                    else if (T > Td && T <= Te)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc * Td / Math.Pow(T, 2);
                        Sa = Sah;
                    }
                    else if (T > Te && T <= Tf)
                    {
                        // Between Te and Tf the bracket moves linearly from 2.5·eta at Te to 1 at
                        // Tf, and the term is multiplied by (2π/T)² = 4π²/T² and divided by q.
                        // Beyond Tf only the (2π/T)² decay remains.
                        Sah = (0.0253) * ag * S * Tc * Td * (2.5 * eta + ((T - Te) / (Tf - Te)) * (1 - 2.5 * eta)) * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }
                    else if (T > Tf)
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }

                }
                else if(demand_type=="vertical")
                {
                    // The vertical corner periods are fixed and do not depend on soil. S is not
                    // used here, only agv.
                    double Tbv = 0.05;
                    double Tcv = 0.15;
                    double Tdv = 1;
                    // This local Sv hides the static field of the same name, which the resets keep
                    // at 1.
                    double Sv = 1;

                    if (T <= Tbv)
                    {
                        // Same shape as the horizontal branches, with agv in place of ag·S and no
                        // branch beyond the one after Tdv.
                        Sav = (agv * Sv) * (1 + (T / Tbv) * (eta * 2.50 / q - 1));
                        Sa = Sav;
                    }

                    else if ((T > Tbv) && (T <= Tcv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q;
                        Sa = Sav;
                    }

                    else if ((T > Tcv) && (T <= Tdv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv / T;
                        Sa = Sav;
                    }

                    else if(T > Tdv)
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv * Tdv / Math.Pow(T, 2);
                        Sa = Sav;
                    }
                }
            }

            else //inelastic
            {
                agv = 0.45 * ag;

                if (soil == 'A')
                {
                    S = 1;
                    Tb = 0.05;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 4.5;
                    Tf = 10;

                }

                else if (soil == 'B')
                {
                    S = 1.35;
                    Tb = 0.05;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 5;
                    Tf = 10;
                }

                else if (soil == 'C')
                {
                    S = 1.50;
                    Tb = 0.1;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 6;
                    Tf = 10;

                }

                else if (soil == 'D')
                {
                    S = 1.80;
                    Tb = 0.1;
                    Tc = 0.30;
                    Td = 1.2;
                    Te = 6;
                    Tf = 10;

                }

                else if (soil == 'E')
                {
                    S = 1.6;
                    Tb = 0.05;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 6;
                    Tf = 10;
                }
                eta = Math.Pow(10 / (5 + csi), 0.5);

                if(demand_type=="horizontal")
                {
                    if (T <= Tb)
                    {
                        Sah = ag * S * (1 + T / Tb * (eta * 2.50 / q - 1));
                        Sa = Sah;
                    }
                    else if (T > Tb && T <= Tc)
                    {
                        Sah = ag * S * eta * 2.50 / q;
                        Sa = Sah;
                    }
                    else if (T > Tc && T <= Td)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc / T;
                        Sa = Sah;
                    }
                    else if (T > Td && T <= Te)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc * Td / Math.Pow(T, 2);
                        Sa = Sah;
                    }
                    else if (T > Te && T <= Tf)
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * (2.5 * eta + ((T - Te) / (Tf - Te)) * (1 - 2.5 * eta)) * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }
                    else if (T > Tf)
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }

                }
                else if(demand_type=="vertical")
                {
                    // These locals equal the initial values of the static Tbv, Tcv, Tdv and Sv.
                    // Both evaluators therefore give the same vertical result only while those
                    // public fields keep their initial values.
                    double Tbv = 0.05;
                    double Tcv = 0.15;
                    double Tdv = 1;
                    double Sv = 1;

                    if (T <= Tbv)
                    {
                        Sav = (agv * Sv) * (1 + (T / Tbv) * (eta * 2.50 / q - 1));
                        Sa = Sav;
                    }

                    else if ((T > Tbv) && (T <= Tcv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q;
                        Sa = Sav;
                    }

                    else if ((T > Tcv) && (T <= Tdv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv / T;
                        Sa = Sav;
                    }

                    else if (T > Tdv)
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv * Tdv / Math.Pow(T, 2);
                        Sa = Sav;
                    }

                }

            }


            //delete all momentary values for spectrum construction

            eta = 0;
            S = 0;
            Tb = 0;
            Tc = 0;
            Td = 0;
            Te = 0;
            Tf = 0;
            agv = 0;
            Sv = 1;
            Sah = 0;
            Sav = 0;

            // Returns the static Sa, which the resets above do not touch, so the value also stays
            // readable after the call.
            return Sa;
        }

        /// <summary>
        /// Soil parameters written by both Calc_spectrum and EC8_spectra_function and read by
        /// EC8_spectra_function2. That method therefore needs a preceding EC8_spectra_function call
        /// with the intended soil and spectrum type, because Calc_spectrum zeroes these fields
        /// before it returns.
        /// </summary>
        public static double eta, S, Tb, Tc, Td, Te, Tf, agv;
        /// <summary>
        /// Uses the same tables and branches as Calc_spectrum but performs no resets, so eta, S,
        /// the corner periods, Sah, Sav and Sa keep this call's values afterwards. The last
        /// horizontal and vertical branches are plain else clauses, so a NaN T falls into them
        /// instead of leaving Sa unchanged.
        /// </summary>
        public static double EC8_spectra_function(double ag, double T, double csi, double q, char soil, int spectrum_type, string demand_type)
        {
            eta = Math.Pow((10d / (5d + csi)), 0.5);
            if(spectrum_type == 1)
            {

                // This local agv hides the static field, so spectrum_type 1 leaves the static agv
                // as it was. Only the other branch below writes the field.
                double agv = 0.9 * ag;
                if (soil == 'A')
                {

                    S = 1;
                    Tb = 0.15;
                    Tc = 0.4;
                    Td = 2;
                    Te = 4.5;
                    Tf = 10;
                }

                else if (soil == 'B')
                {

                    S = 1.2;
                    Tb = 0.15;
                    Tc = 0.5;
                    Td = 2;
                    Te = 5;
                    Tf = 10;
                }

                else if (soil == 'C')
                {

                    S = 1.15;
                    Tb = 0.2;
                    Tc = 0.6;
                    Td = 2;
                    Te = 6;
                    Tf = 10;
                }

                else if (soil == 'D')
                {
                    S = 1.35;
                    Tb = 0.2;
                    Tc = 0.8;
                    Td = 2;
                    Te = 6;
                    Tf = 10;

                }

                else if (soil == 'E')
                {
                    S = 1.4;
                    Tb = 0.15;
                    Tc = 0.5;
                    Td = 2;
                    Te = 6;
                    Tf = 10;

                }

                if (demand_type == "horizontal")
                {
                    if (T <= Tb)
                    {
                        Sah = ag * S * (1 + T / Tb * (eta * 2.50 / q - 1));
                        Sa = Sah;
                    }

                    else if (T > Tb && T <= Tc)
                    {
                        Sah = ag * S * eta * 2.50 / q;

                        Sa = Sah;
                    }

                    else if (T > Tc && T <= Td)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc / T;
                        Sa = Sah;
                    }

                    else if (T > Td && T <= Te)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc * Td / Math.Pow(T, 2);
                        Sa = Sah;
                    }

                    else if (T > Te && T <= Tf)
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * (2.5 * eta + ((T - Te) / (Tf - Te)) * (1 - 2.5 * eta)) * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }

                    else
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }
                }
                else if (demand_type == "vertical")
                {

                    // The vertical corner periods and Sv come from the static fields declared
                    // after this method, which start at 0.05, 0.15, 1 and 1.
                    if (T <= Tbv)
                    {
                        Sav = (agv * Sv) * (1 + (T / Tbv) * (eta * 2.50 / q - 1));
                        Sa = Sav;
                    }

                    else if ((T > Tbv) && (T <= Tcv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q;

                        Sa = Sav; 
                        
                    }

                    else if ((T > Tcv) && (T <= Tdv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv / T;
                        Sa = Sav;
                    }

                    else
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv * Tdv / Math.Pow(T, 2);
                        Sa = Sav;
                    }
                }
            }

            else
            {
                // Here agv is the static field, and EC8_spectra_function2 reads it later.
                agv = 0.45 * ag;

                if (soil == 'A')
                {
                    S = 1;
                    Tb = 0.05;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 4.5;
                    Tf = 10;

                }

                else if (soil == 'B')
                {
                    S = 1.35;
                    Tb = 0.05;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 5;
                    Tf = 10;
                }

                else if (soil == 'C')
                {
                    S = 1.50;
                    Tb = 0.1;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 6;
                    Tf = 10;

                }

                else if (soil == 'D')
                {
                    S = 1.80;
                    Tb = 0.1;
                    Tc = 0.30;
                    Td = 1.2;
                    Te = 6;
                    Tf = 10;

                }

                else if (soil == 'E')
                {
                    S = 1.6;
                    Tb = 0.05;
                    Tc = 0.25;
                    Td = 1.2;
                    Te = 6;
                    Tf = 10;
                }

                if (demand_type == "horizontal")
                {
                    if (T <= Tb)
                    {
                        Sah = ag * S * (1 + T / Tb * (eta * 2.50 / q - 1));
                        Sa = Sah;
                    }

                    else if (T > Tb && T <= Tc)
                    {
                        Sah = ag * S * eta * 2.50 / q;

                        Sa = Sah;
                    }

                    else if (T > Tc && T <= Td)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc / T;
                        Sa = Sah;
                    }

                    else if (T > Td && T <= Te)
                    {
                        Sah = ag * S * eta * 2.50 / q * Tc * Td / Math.Pow(T, 2);
                        Sa = Sah;
                    }

                    else if (T > Te && T <= Tf)
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * (2.5 * eta + ((T - Te) / (Tf - Te)) * (1 - 2.5 * eta)) * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }

                    else
                    {
                        Sah = (0.0253) * ag * S * Tc * Td * 4 * Math.Pow(Math.PI, 2) / Math.Pow(T, 2) / q;
                        Sa = Sah;
                    }
                }
                else if (demand_type == "vertical")
                {

                    if (T <= Tbv)
                    {
                        Sav = (agv * Sv) * (1 + (T / Tbv) * (eta * 2.50 / q - 1));
                        Sa = Sav;
                    }

                    else if ((T > Tbv) && (T <= Tcv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q;

                        Sa = Sav;

                    }

                    else if ((T > Tcv) && (T <= Tdv))
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv / T;
                        Sa = Sav;
                    }

                    else
                    {
                        Sav = (agv * Sv) * eta * 2.50 / q * Tcv * Tdv / Math.Pow(T, 2);
                        Sa = Sav;
                    }
                }

            }
            return Sa;

        }

        /// <summary>
        /// These public fields can be changed, which alters later vertical results of
        /// EC8_spectra_function and EC8_spectra_function2. Calc_spectrum uses its own local copies
        /// but writes Sv back to 1 on every call.
        /// </summary>
        public static double Tbv=0.05, Tcv=0.15, Tdv=1;
        public static double Sv=1;
        /// <summary>
        /// Results of the last scalar evaluation. Calc_spectrum zeroes Sah and Sav on exit but
        /// leaves Sa holding its result.
        /// </summary>
        public static double Sah = 0;
        public static double Sa = 0;
        public static double Sav = 0;

        /// <summary>
        /// Evaluates the spectrum for each period in Tst, with eta recomputed from csi and every
        /// other parameter taken from the static fields. soil and spectrum_type are accepted by ref
        /// but not read. Values go into local arrays that hide the static Sah, Sav and Sa fields.
        /// </summary>
        public static void EC8_spectra_function2(ref double ag, ref double[] Tst, ref double csi, ref double q, ref string soil, ref double spectrum_type, ref string demand_type)
        {


            double eta = Math.Pow(10 / (5 + csi), 0.5);
            double[] Sah = new double[Tst.Length];
            double[] Sav = new double[Tst.Length];
            double[] Sa = new double[Tst.Length];

            if (demand_type == "horizontal")
            {
                // Each period is classified independently with the same contiguous branches as the
                // scalar versions. With soil B fields set, ag = 0.25, csi = 5 and q = 1, Tst =
                // {0.1, 1} gives 0.3·(1 + 0.1/0.15·1.5) = 0.6 and 0.375.
                for (int i = 0; i < Tst.Length; i++)
                {
                    if (Tst[i] <= Tb)
                    {
                        Sah[i] = ag * S * (1 + Tst[i] / Tb * (eta * 2.50 / q - 1));
                    }

                    else if (Tst[i] > Tb && Tst[i] <= Tc)
                    {
                        Sah[i] = ag * S * eta * 2.50 / q;
                    }

                    else if (Tst[i] > Tc && Tst[i] <= Td)
                    {
                        Sah[i] = ag * S * eta * 2.50 * Tc / Tst[i] / q;
                    }

                    else if (Tst[i] > Td && Tst[i] <= Te)
                    {
                        Sah[i] = ag * S * eta * 2.5 * Tc * Td / Math.Pow(Tst[i], 2) / q;
                    }

                    else if (Tst[i] > Te && Tst[i] <= Tf)
                    {
                        Sah[i] = (0.0253) * ag * S * Tc * Td * (2.5 * eta + ((Tst[i] - Te) / (Tf - Te)) * (1 - 2.5 * eta)) * 4 * Math.Pow(Math.PI, 2) / Math.Pow(Tst[i], 2) / q;
                    }

                    else if (Tst[i] > Tf)
                    {
                        Sah[i] = (0.0253) * ag * S * Tc * Td * 4 * Math.Pow(Math.PI, 2) / Math.Pow(Tst[i], 2) / q;
                    }

                }
            }

            else if (demand_type == "vertical")
            {

                // Vertical values are written into the local Sa array, using the static vertical
                // corner periods and agv.
                for (int i = 0; i < Tst.Length; i++)
                {
                    if (Tst[i] <= Tbv)
                    {
                        Sa[i] = (agv * Sv) * (1 + (Tst[i] / Tbv) * (eta * 2.50 / q - 1));
                    }

                    else if ((Tst[i] > Tbv) && (Tst[i] <= Tcv))
                    {
                        Sa[i] = (agv * Sv) * eta * 2.50 / q;

                    }

                    else if ((Tst[i] > Tcv) && (Tst[i] <= Tdv))
                    {
                        Sa[i] = (agv * Sv) * eta * 2.50 / q * Tcv / Tst[i];
                    }

                    else if (Tst[i] > Tdv)
                    {
                        Sa[i] = (agv * eta * 2.50 / q) * Tcv * Tdv / Math.Pow(Tst[i], 2);

                    }
                }

            }

        }

    }

    public static class Ntc18_Spectra
    {
        /// <summary>
        /// Builds site spectrum parameters from the grid returned by Database.Parameters(), in
        /// which each row holds longitude in column 1 and latitude in column 2, followed by
        /// per-period values. It interpolates in space from one nearest node per quadrant around
        /// the site, then in return period on a log-log scale. It then stores ag, F0, TcStar and
        /// the soil and topography factors in Var. Long and Lat must use the same coordinates as
        /// those grid columns.
        /// </summary>
        public static void ParamNTC(double Long, double Lat, char soil, string CatTop, double RP)
        {         

           // A return period outside 30..2475 sets ag to 0, raises warningOutTr and skips every
           // other update. F0, TcStar and the factors in Var keep their previous values.
           if(RP > 2475 || RP < 30)
            {
                Var.ag = 0;
                Var.warningOutTr = true;

            }
           else
            {
                Var.warningOutTr = false;

                Gv.STInput.SeismicDem.NTC18Dat.ReturnPer = RP;

                var rows = Database.Parameters();
                // Quadrant of each node relative to the site. 1 means longitude and latitude are
                // both ≥ the site's; 2 means smaller longitude and latitude ≥; 3 means both
                // smaller; 4 means longitude ≥ and smaller latitude. A node exactly at the site
                // goes into quadrant 1.
                int[] quadrant = new int[rows.Count];
                for (int i = 0; i < rows.Count; i++)
                {
                    double lo = rows[i][1];
                    double la = rows[i][2];
                    double dlo = lo - Long;
                    double dla = la - Lat;
                    if (dlo >= 0 && dla >= 0)
                    {
                        quadrant[i] = 1;
                    }
                    else if (dlo < 0 && dla >= 0)
                    {
                        quadrant[i] = 2;
                    }
                    else if (dlo < 0 && dla < 0)
                    {
                        quadrant[i] = 3;
                    }
                    else
                    {
                        quadrant[i] = 4;
                    }
                }


                List<double[]> paramAtRP = new List<double[]>();
                int[] returnPeriods = { 30, 50, 72, 101, 140, 201, 475, 975, 2475 };
                int startCol = 3;
                List<int> position = new List<int>();

                // Picks the nearest node in each quadrant by squared coordinate difference. A node
                // is only chosen if that difference is below the starting 1e8, and a quadrant with
                // no node leaves best at −1.
                for (int i = 1; i < 5; i++) //select 4 nodes, one per quadrant
                {
                    double min_dist = 1e8;
                    int best = -1;
                    for (int j = 0; j < rows.Count; j++)
                    {
                        if (quadrant[j] == i)
                        {
                            double lo = rows[j][1];
                            double la = rows[j][2];
                            double dlo = lo - Long;
                            double dla = la - Lat;
                            double d = Math.Pow(dlo, 2) + Math.Pow(dla, 2);
                            if (d < min_dist)
                            {
                                min_dist = d;
                                best = j;
                            }
                        }
                    }
                    // The index is appended before the check, but the early return below means
                    // position is never read with a −1 entry.
                    position.Add(best);

                    //check if one of them is out of the grid and therefore the best node is -1
                    if (best == -1)
                    {
                        Var.ag = 0;
                        Var.warningOutGrid = true;
                        return;
                    }
                    else
                    {
                        // warningOutGrid is cleared for each quadrant that has a node, so it ends
                        // false after all four are found. A missing quadrant returns with it true
                        // and ag at 0, leaving the other Var values unchanged.
                        Var.warningOutGrid = false;
                    }
                }

                
                // For each return period, forms an inverse-distance weighted mean of the four
                // chosen nodes, with weight 1/d where d is the squared difference, so weights fall
                // with the square of distance. Example: nodes at squared differences 1 and 4 get
                // weights 1 and 0.25, which is 80% and 20% of the total.
                for (int i = 0; i < returnPeriods.Length; i++) //interpolate coefficients
                {
                    double sum_ag = 0;
                    double sum_F0 = 0;
                    double sum_TcSt = 0;
                    double sum_mult = 0;
                    for (int j = 0; j < position.Count; j++)
                    {
                        int id = position[j];
                        double lo = rows[id][1];
                        double la = rows[id][2];
                        double dlo = lo - Long;
                        double dla = la - Lat;
                        double d = Math.Pow(dlo, 2) + Math.Pow(dla, 2);
                        // A site exactly on a grid node has d = 0; the floor on d gives that node
                        // all the weight.
                        double mult = 1 / Math.Max(d, 1e-12);
                        // Each return period occupies three consecutive columns from column 3 (ag,
                        // F0, TcStar). startCol advances by 3 per period, so the column order must
                        // match the order of returnPeriods.
                        sum_ag += rows[id][startCol] * mult;
                        sum_F0 += rows[id][startCol + 1] * mult;
                        sum_TcSt += rows[id][startCol + 2] * mult;
                        sum_mult += mult;
                    }
                    // The weighted ag is also divided by 10, so Var.ag is one tenth of the grid's
                    // weighted value. F0 and TcStar are not scaled.
                    sum_ag /= sum_mult * 10;
                    sum_F0 /= sum_mult;
                    sum_TcSt /= sum_mult;
                    double[] weighted = { sum_ag, sum_F0, sum_TcSt };
                    paramAtRP.Add(weighted);
                    startCol += 3;
                }

                
              

                //interpolate the parameters at RP
                int pos = 1;
                // pos counts how many grid periods RP exceeds, starting from 1, so
                // returnPeriods[pos-1] < RP <= returnPeriods[pos]. RP equal to 30 gives pos=1 and
                // the lower bound 30 itself.
                // RP=2475 gives pos=8, the last index. This only holds because RP was already
                // limited to 30..2475 above.
                for (int i = 1; i < returnPeriods.Length; i++)
                {

                    if (RP > returnPeriods[i])
                        pos += 1;
                }

                int low = pos - 1;

                double upperRP = returnPeriods[pos];
                double lowerRP = returnPeriods[low];

              
                double uagInt = paramAtRP[pos][0];
                double lagInt = paramAtRP[low][0];

                double uF0Int = paramAtRP[pos][1];
                double lF0Int = paramAtRP[low][1];

                double uTCStarInt = paramAtRP[pos][2];
                double lTCStarInt = paramAtRP[low][2];

                // log10 of each value varies linearly with log10 of RP between the two bracketing
                // periods. Example: RP = 100 lies between 72 and 101, giving the fraction
                // log10(100/72)/log10(101/72) ≈ 0.1427/0.1470 ≈ 0.971, so ag values 0.10 and 0.12
                // give 0.10·1.2^0.971 ≈ 0.119. RP = 30 gives fraction 0 and the lower value. A
                // zero grid value makes the logarithms non-finite.
                double ag = Math.Log10(lagInt) + Math.Log10(uagInt / lagInt) * Math.Log10(RP / lowerRP) / Math.Log10(upperRP / lowerRP);
                double F0 = Math.Log10(lF0Int) + Math.Log10(uF0Int / lF0Int) * Math.Log10(RP / lowerRP) / Math.Log10(upperRP / lowerRP);
                double TCStar = Math.Log10(lTCStarInt) + Math.Log10(uTCStarInt / lTCStarInt) * Math.Log10(RP / lowerRP) / Math.Log10(upperRP / lowerRP);
                ag = Math.Pow(10, ag);
                F0 = Math.Pow(10, F0);
                TCStar = Math.Pow(10, TCStar);

                // Every factor below is derived from these interpolated values, not from raw grid
                // values.
                Var.ag = ag;
                Var.F0 = F0;
                Var.TcStar = TCStar;


                //topographic amplification factor

                double St = 0;
                // An unrecognised category leaves St at 0. That makes S zero in Calc_spectrum, so
                // its results reduce to the 0.2·ag floor.
                if (CatTop == "T1")
                {
                    St = 1;
                }
                else if (CatTop == "T2")
                {
                    St = 1.20;
                }
                else if (CatTop == "T3")
                {
                    St = 1.20;
                }
                else if (CatTop == "T4")
                {
                    St = 1.40;
                }

                Var.St = St;


                //stratigraphic amplification factor

                double Ss = 0;
                // Ss falls linearly with F0·ag and is clamped to a soil-specific range, where ag
                // is the value already divided by 10. Example with F0 = 2.5 and ag = 0.2: soil B
                // gives 1.4 − 0.4·0.5 = 1.2, at its upper limit, and soil D gives 2.4 − 1.5·0.5 =
                // 1.65, inside 0.9..1.8. Unknown letters leave Ss, Cc and Te at 0.
                if (soil == 'A')
                {
                    Ss = 1;
                }

                else if (soil == 'B')
                {
                    Ss = Math.Min(1.2, Math.Max(1, 1.40 - 0.40 * F0 * ag));
                }

                else if (soil == 'C')
                {
                    Ss = Math.Min(1.5, Math.Max(1, 1.70 - 0.6 * F0 * ag));
                }

                else if (soil == 'D')
                {
                    Ss = Math.Min(1.8, Math.Max(0.9, 2.40 - 1.5 * F0 * ag));
                }

                else if (soil == 'E')
                {
                    Ss = Math.Min(1.6, Math.Max(1, 2.00 - 1.1 * F0 * ag));
                }


                Var.Ss = Ss;


                //coefficient Cc

                double Cc = 0;

                // The negative exponents make Cc grow as TcStar shrinks. Example: soil B with
                // TcStar = 0.3 gives 1.10·0.3^−0.2 ≈ 1.10·1.272 ≈ 1.40.
                if (soil == 'A')
                {
                    Cc = 1;
                }

                else if (soil == 'B')
                {
                    Cc = 1.10 * Math.Pow(TCStar, -0.20);
                }

                else if (soil == 'C')
                {
                    Cc = 1.05 * Math.Pow(TCStar, -0.33);
                }

                else if (soil == 'D')
                {
                    Cc = 1.25 * Math.Pow(TCStar, -0.50);
                }

                else if (soil == 'E')
                {
                    Cc = 1.15 * Math.Pow(TCStar, -0.40);
                }

                Var.Cc = Cc;


                double Te = 0;

                if (soil == 'A')
                {
                    Te = 4.50;
                }

                else if (soil == 'B')
                {
                    Te = 5.0;
                }

                else if (soil == 'C')
                {
                    Te = 6.0;
                }

                else if (soil == 'D')
                {
                    Te = 6.0;
                }

                else if (soil == 'E')
                {
                    Te = 6.0;
                    
                }

                Var.Te = Te;


                double Tf = 10;

                Var.Tf=Tf;




            }

            
                 
        }

        /// <summary>
        /// Reads only values that ParamNTC stored in Var. After an out-of-range or off-grid
        /// ParamNTC, ag is 0 and the result is 0 for nonzero T. The vertical demand uses the same
        /// TB, TC and TD as the horizontal one, with Sv in place of F0. A demand_type other than
        /// the two strings returns 0 without the floor.
        /// </summary>
        public static double Calc_spectrum(double T, double q, string demand_type)
        {
            double S = Var.Ss * Var.St; //Amplification factor
            double TC = Var.Cc * Var.TcStar; //CornerPeriod
            double ag = Var.ag;//PGA
            // TB is a third of TC, and TD grows with ag. Example: Cc·TcStar = 0.45 and ag = 0.2
            // give TB = 0.15 and TD = 4·0.2 + 1.6 = 2.4.
            double TB = TC/3; 
            double TD = 4 * ag + 1.60;
            double F0 = Var.F0;
            // Example: F0 = 2.5 and ag = 0.2 give Sv = 1.35·2.5·0.447 ≈ 1.509.
            double Sv = 1.35*F0*Math.Sqrt(ag); //amplification for vertical design action
            double Sa = 0;
            
            // Through qq, the first branch's 1/(qq·F0) term cancels q at T = 0, so every q gives
            // ag·S there.
            double qq = 1 / q;


            //horizontal
            if (demand_type == "horizontal")
            {
                if (T >= 0 && T < TB) //branch between 0 and TB
                {
                    // Rises linearly from ag·S at T = 0 to the plateau ag·S·F0/q at T = TB. A
                    // negative T matches no branch and leaves Sa at 0 until the floor is applied.
                    Sa = ag * S * qq * F0 * (T / TB + 1 / (qq * F0) * (1 - T / TB));
                }
                else if (T >= TB && T < TC) //the plateau
                {
                    // Example: ag = 0.2, S = 1.2, F0 = 2.5 and q = 1 give 0.6.
                    Sa = ag * S * qq * F0;
                }
                else if (T >= TC && T < TD) //decreasing branch
                {
                    Sa = ag * S * qq * F0 * TC / T;
                }
                else if (T >= TD) //long period branch
                {
                    Sa = ag * S * qq * F0 * TC * TD / Math.Pow(T, 2);
                }

                // The floor applies after division by q. With q = 4 the plateau above becomes
                // 0.15, while the floor stays 0.2·0.2 = 0.04.
                Sa = Math.Max(Sa, 0.20 * ag);
            }

            //vertical
            else if (demand_type == "vertical")
            {
                if (T >= 0 && T < TB) //branch between 0 and TB
                {
                    // Same branch shape as the horizontal case, with Sv replacing F0, still scaled
                    // by S and using the horizontal corner periods.
                    Sa = ag * S * qq * Sv * (T / TB + 1 / (qq * Sv) * (1 - T / TB));
                }
                else if (T >= TB && T < TC) //the plateau
                {
                    Sa = ag * S * qq * Sv;
                }
                else if (T >= TC && T < TD) //decreasing branch
                {
                    Sa = ag * S * qq * Sv * TC / T;
                }
                else if (T >= TD) //long period branch
                {
                    Sa = ag * S * qq * Sv * TC * TD / Math.Pow(T, 2);
                }

                Sa = Math.Max(Sa, 0.20 * ag);
            }

            return Sa;

        }

    }







}
