/*
 * Computes seismic actions on a rigid circular liquid tank using AWWA-style formulas and stores
 * the results in static fields for other code to read. AWWA_circ_rigid takes geometry and
 * densities through its ref parameters and other values from the global input Gv.STInput. It picks
 * spectral accelerations from one of four seismic input modes, then builds pressure profiles over
 * height, liquid masses, lever arms, base shears and moments, per-panel shear and moment, sloshing
 * height and an overturning check. Most result lists are replaced on each run, but V_p, M_p, Hz_p
 * and AWWA_Ovrturn are appended to, so Delete has to run before a repeat calculation or those
 * lists keep stale entries.
 */
using System.Windows;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Linq;
using System.IO.Ports;
using WinForms = System.Windows.Forms;
using Xceed.Wpf.Toolkit;
using MathNet.Numerics;
using System.Resources;
using System.Net.Mime;
using System.Windows.Media.Media3D;
using System.Security.Cryptography;

namespace SeismoTank
{
	public static class Guideline_AWWA
	{

		//variables

		public static double[] z_ad;
		/// <summary>
		/// Profiles are sampled at the z_ad points, which are normalized heights from the base (0)
		/// to the surface (1): ph is hydrostatic, pc convective, pir impulsive, pvr vertical and pt
		/// their combination; they share z_ad's length, which Delete and the pt loop rely on.
		/// </summary>
		public static double[] ph;
		public static double[] pc;
		public static double[] pt;
		public static double[] pir;
		public static double[] pif;
		public static double[] pvf;
		public static double[] pvr;
		public static double idx;


		public static double Rt_mod;

		public static double Hr_mod;


		public static string tank_type;


		public static double somma;
		public static double rhol;
		public static double rhow;
		public static int numeropannelli;
		public static double[] spessori;
		public static double[] altezze;
		public static double H;
		public static double R;
		public static double E;
		public static int seismic_input;
		public static double v;

		/// <summary>
		/// Spectral accelerations from the last run: Sair at the impulsive period, Sair1 at T1 = 1
		/// s, Sac1 at the convective period and Savr at the vertical period. They persist between
		/// calls, so a seismic_input string that matches no branch leaves the previous values in
		/// use.
		/// </summary>
		public static double Sac1 = 0;
		public static double Savr = 0;
		public static double Sair = 0;
		public static double Sair1 = 0;
		public static double Ag = 0;
		/// <summary>
		/// Each heading list pairs by index with the value list after it; for example,
		/// AWWA_hdngs_shear[2] labels AWWA_shear[2].
		/// </summary>
		public static List<string> AWWA_hdngs_periods = new List<string>();
		public static List<double> AWWA_periods = new List<double>();
		public static List<string> AWWA_hdngs_masses = new List<string>();
		public static List<double> AWWA_masses = new List<double>();
		public static List<string> AWWA_hdngs_heights = new List<string>();
		public static List<double> AWWA_heights = new List<double>();
		public static List<string> AWWA_hdngs_heights_prime = new List<string>();
		public static List<double> AWWA_heights_prime = new List<double>();
		public static List<string> AWWA_hdngs_shear = new List<string>();
		public static List<double> AWWA_shear = new List<double>();
		public static List<string> AWWA_hdngs_moment = new List<string>();
		public static List<double> AWWA_moment = new List<double>();
		public static List<string> AWWA_hdngs_moment_prime = new List<string>();
		public static List<double> AWWA_moment_prime = new List<double>();
		public static List<string> AWWA_hdngs_wave = new List<string>();
		public static List<double> AWWA_wave = new List<double>();
		/// <summary>
		/// Per-panel results appended on every run: in V_p and M_p, index 0 is the top panel alone
		/// and the last index is the whole shell; Hz_p holds each panel's base height measured from
		/// the tank bottom.
		/// </summary>
		public static List<double> V_p = new List<double>();
		public static List<double> M_p = new List<double>();
		public static List<double> Hz_p = new List<double>();

		/// <summary>
		/// Receives four strings per run, always in the same order: base weight per metre, liquid
		/// resisting term, overturning ratio and stability message.
		/// </summary>
		public static List<string> AWWA_Ovrturn = new List<string>();

		//functions and matrixes

		public static bool IsNullOrEmpty(this Array array)
		{
			// Written as an extension method but called as a plain static method in Delete; it
			// returns true for a null or zero-length array of any element type.
			return array == null || array.Length == 0;
		}

		//Reset of the stored results
		public static void Delete()
		{
			// Does nothing before the first run, when z_ad is still empty. Every profile array is
			// indexed up to z_ad's length, so none of them may be shorter than z_ad.
			if (!IsNullOrEmpty(z_ad))
			{
				for (int i = 0; i < z_ad.Length; i++)
				{
					z_ad[i] = 0;
					ph[i] = 0;
					pc[i] = 0;
					pir[i] = 0;
					pif[i] = 0;
					pvr[i] = 0;
					pvf[i] = 0;
					pt[i] = 0;
				}
				AWWA_hdngs_periods.Clear();
				AWWA_hdngs_masses.Clear();
				AWWA_hdngs_heights.Clear();
				AWWA_hdngs_heights_prime.Clear();
				AWWA_hdngs_shear.Clear();
				AWWA_hdngs_moment.Clear();
				AWWA_hdngs_moment_prime.Clear();
				AWWA_hdngs_wave.Clear();
				V_p.Clear();
				M_p.Clear();
				Hz_p.Clear();
				AWWA_periods.Clear();
				AWWA_masses.Clear();
				AWWA_heights_prime.Clear();
				AWWA_shear.Clear();
				AWWA_moment.Clear();
				AWWA_moment_prime.Clear();
				AWWA_wave.Clear();
				AWWA_Ovrturn.Clear();
			}
		}

		//Values from start (included) to stop (excluded) with the given step
		public static double[] arange(double start, double stop, double step)
		{
			double offset = 0;
			List<double> values = new List<double>();
			// Points come from adding step repeatedly, so whether a point lands just below stop
			// depends on floating-point rounding; step must be positive or the loop never ends.
			while (start + offset < stop)
			{
				values.Add(start + offset);
				offset = offset + step;
			}
			double[] result = values.ToArray();
			return result;
		}

		/// <summary>
		/// The parameters hide the same-named static fields. rhol and rhow are divided by 1000
		/// through ref, so the caller's variables change too, and a second call with the same
		/// variables scales them again. seismic_input must equal one of the four strings tested
		/// below.
		/// </summary>
		public static void AWWA_circ_rigid(ref double rhol, ref double rhow, ref int numeropannelli, ref double[] spessori, ref double[] altezze, ref double H, ref double R,
			ref double E, string seismic_input, ref double v)
		{

			//Input from interface
			var model = new SDoF();

			double[] h = new double[altezze.Length];

			for (int i = 0; i < altezze.Length; i++)
			{
				// Panel index 0 is the bottom panel: later loops place panel i at the summed
				// height of panels 0 to i-1.
				h[i] = altezze[i];
			}

			//calculation of equivalent weight thickness
			double spessore_calcolo = 0;
		  double area_calcolo = 0;
			double altezze_calcolo = 0;


			// Thicknesses are in millimetres (hence the /1000), and spessori and altezze are read
			// with the same index, so they must have equal length.
			for (int i = 0; i < spessori.Length; i++)
			{
				spessore_calcolo = spessore_calcolo + spessori[i];
				altezze_calcolo = altezze_calcolo + altezze[i];
				area_calcolo = area_calcolo + (spessori[i] / 1000) * altezze[i];

			}
			// This is the height-weighted mean thickness in metres; for example, 5 m at 10 mm plus
			// 5 m at 6 mm gives 0.08 / 10 = 0.008 m.
			double spessore_calcolomedio = area_calcolo / altezze_calcolo;


			//convert density to t/m3
			rhol = rhol / 1000;
			rhow = rhow / 1000;

			double g = 9.81;

			//AWWA

			//Parameters
			double t = 0.1;
			// t is the vertical sampling step in metres, and w is the diameter; the ratio w/H
			// against 1.333 chooses between the broad and slender formulas below.
			double w = 2 * R;
			double PWtube = 0;

			//calculating weight of tank
			for (int i = 0; i < spessori.Length; i++)
			{
				// Shell mass in tonnes: circumference × thickness in metres × panel height × wall
				// density in t/m³, summed over panels; only the overturning check uses it.
				PWtube = PWtube + 2 * Math.PI * R * (spessori[i] / 1000) * altezze[i] * rhow;

			}
			//Vertical distribution
			z_ad = new double[(Guideline_AWWA.arange(0, 1 + t / H, t / H)).Length];

			z_ad = Guideline_AWWA.arange(0, 1 + t / H, t / H);








			//Impulsive and convectvive hydrodynamic pressure distibutions
			double Ag = 0.2;
			// The local Ag = 0.2 hides the static Ag and is the impulsive period passed to every
			// spectrum below; T1 = 1 s feeds Sair1 and T_v = 0 the vertical value.
			double T1 = 1;

			double T_v = 0;
			// Convective period. Example with D = 10 m and H = 10 m: tanh(3.68) ≈ 0.999, w /
			// (3.68·9.81·0.999) ≈ 0.277, and Tc ≈ 2π·0.527 ≈ 3.31 s.
			double Tc = 2 * Math.PI * Math.Pow((w / (3.68 * g * Math.Tanh(3.68 * H / w))), 0.5);
			Console.WriteLine(" " + Ag.ToString() + " " + T1.ToString() + " " + Tc.ToString() + "  " + T_v.ToString());
			// Every branch sets the same four static accelerations. The EC8 branch uses fluid
			// damping only for the convective value.
			if (seismic_input == "EC8")
			{
				Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Ag, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
				Sair = Ec8_Spectra.Sa;
				Sair1 = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T1, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
				Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, Tc, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
				Sac1 = Ec8_Spectra.Sa;
				Savr = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_v, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");

			}
			else if (seismic_input == "User-defined spectra")
			{
				// User spectra are read at each period through Guideline_EC8.Linear, with the
				// first and last ordinates also passed, and negative results are clipped to 0.
				Sair = Math.Max(Guideline_EC8.Linear(Ag, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]), 0);
				Sair1 = Math.Max(Guideline_EC8.Linear(T1, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]), 0);
				Sac1 = Math.Max(Guideline_EC8.Linear(Tc, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length - 1]), 0);
				Savr = Math.Max(Guideline_EC8.Linear(T_v, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length - 1]), 0);
			}
			else if (seismic_input == "Acceleration time-history")
			{
				// A single-degree-of-freedom response is computed for each period. Damping is
				// divided by 100 here, unlike in the spectrum branches, and the vertical value
				// uses the vertical record tV, agV.
				Sair = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Ag, Gv.STInput.TankMatPr.Damping / 100);
				Sair1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T1, Gv.STInput.TankMatPr.Damping / 100);
				Sac1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, Tc, Gv.STInput.FluidMatPr.Damping / 100);
				Savr = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, T_v, Gv.STInput.TankMatPr.Damping / 100);
			}
			else if (seismic_input == "NTC18")
			{
				Sair = Ntc18_Spectra.Calc_spectrum(Ag, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
				Sair1 = Ntc18_Spectra.Calc_spectrum(T1, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
				Sac1 = Ntc18_Spectra.Calc_spectrum(Tc, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
				Savr = Ntc18_Spectra.Calc_spectrum(T_v, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
			}






			Console.WriteLine("Sair: " + Sair + " Sair1: " + Sair1 + " Sac1: " + Sac1 + " Savr: " + Savr + " ");








			//Other
			double Is = 1;
			// With Is = 1 and Ic = 3, the impulsive coefficient compares Sair/4.2 with 0.12·Sair1;
			// I_V = 1.5 makes Cic = Sac1/2.1. pw is the liquid density already converted to t/m³.
			double Ic = 3;
			double I_V = 1.5;
			double pw = rhol;
			List<double> pir_tmp_ = new List<double>();

			ph = new double[z_ad.Length];
			for (int i = 0; i < z_ad.Length; i++)
			{
				// Hydrostatic pressure is zero at the surface; with ρ = 1 t/m³ and H = 10 m, the
				// base value is 98.1 kPa, since tonnes × m/s² give kN.
				ph[i] = (1 - z_ad[i]) * rhol * g * H;
			}



			double Cis = 0;
			// The larger of the two terms is taken; for example, Sair = 0.5 and Sair1 = 0.3 give
			// 0.119 against 0.036, so Cis = 0.119.
			if (Sair * Is / (1.4 * Ic) > 0.36 * Sair1 * Is / Ic)
			{
				Cis = Sair * Is / (1.4 * Ic);
			}
			else
			{
				Cis = 0.36 * Sair1 * Is / Ic;
			}

			Console.WriteLine("ai : " + Cis);

			//Impulsive pressure distribution

			pir = new double[z_ad.Length];
			// One value is added per z_ad point, so pir ends up as long as z_ad. Broad tanks use a
			// parabola in depth 1 − idx. Slender tanks use a parabola down to a depth of 0.75·D
			// and the constant 2.62·Cis·pw·D²/R below it.
			foreach (double idx in z_ad)
			{
				if ((w / H) >= 1.333)
				{
					pir_tmp_.Add(8.48 * Cis * pw * w * H * (1 - idx - 0.5 * Math.Pow(1 - idx, 2)) * Math.Tanh(0.866 * w / H) / R);
				}
				else if (((w / H) < 1.333) && (1 - idx < 0.75 * w / H))
				{
					pir_tmp_.Add(5.22 * Cis * pw * Math.Pow(w, 2) * ((H * (1 - idx) / (0.75 * w)) - 0.5 * Math.Pow(H, 2) * Math.Pow((1 - idx) / (0.75 * w), 2)) / R);
				}
				else if (((w / H) < 1.333) && (1 - idx >= 0.75 * w / H))
				{
					pir_tmp_.Add(2.62 * Cis * pw * Math.Pow(w, 2) / R);
				}
			}

			pir = pir_tmp_.ToArray();//Convertion to []

			Console.WriteLine("Impulsive pressure:");
			Guideline_EC8.Printarray(pir);

			//Convective pressure distribution

			pc = new double[z_ad.Length];
			double Cic = Sac1 * Is / (1.4 * I_V);
			for (int i = 0; i < z_ad.Length; i++)
			{
				// Convective pressure grows with the cosh of height, is lowest at the base and
				// peaks at the surface (z = 1) at 1.85·Cic·pw·D²/R.
				pc[i] = (1.85 * Cic * pw * Math.Pow(w, 2) * Math.Cosh(3.68 * H * z_ad[i] / (w)) / (Math.Cosh(3.68 * H / w)) / R);

			}
			Console.WriteLine("Ac : " + Cic);
			Console.WriteLine("convective pressure : ");

			Guideline_EC8.Printarray(pc);

			//Vertical hydrodynamic pressure distribution

			pif = new double[z_ad.Length];
			pvf = new double[z_ad.Length];
			pvr = new double[z_ad.Length];
			// Vertical pressure is the hydrostatic profile scaled by 0.14·Sair, so it also
			// vanishes at the surface.
			double Cis_v = 0.14 * Sair;

			for (int i = 0; i < z_ad.Length; i++)
			{
				pvr[i] = (ph[i] * Cis_v);
			}
			Console.WriteLine("Av : " + Cis_v);
			Console.WriteLine("convective pressure : ");

			Guideline_EC8.Printarray(pvr);


			//Hydrodynamic masses of liquid
			// 785.4 equals 1000·π/4, so ms = π/4·w²·H·pw, which is the full liquid mass in tonnes.
			double ms = 785.4 * pw * Math.Pow(w, 2) * H / 1000;
			// Wall mass from the mean thickness, plus roof mass; it is added to the impulsive
			// liquid mass and acts at the lever arm vc = H/2 in the moments.
			double mr = rhow * spessore_calcolomedio * 2 * Math.PI * R * H + Gv.STInput.TankMatPr.RoofMass;
			double mi = 0;
			double mc = 0;

			// Impulsive mass. For D/H = 1 the slender branch gives mi = 0.782·ms; for D/H = 2 the
			// broad branch gives tanh(1.732)/1.732 ≈ 0.54·ms.
			if ((w / H) >= 1.333)
			{
				mi = (Math.Tanh(0.866 * w / H) / (0.866 * w / H)) * ms;
			}
			else
			{
				mi = (1 - 0.218 * w / H) * ms;
			}

			// Convective mass; D/H = 1 gives 0.23·tanh(3.67)·ms ≈ 0.23·ms.
			mc = 0.23 * w / H * (Math.Tanh(3.67 * H / w)) * ms;
			Console.WriteLine("impulsive mass" + mi + " convective mass  " + mc);

			//Hydrodinamic forces on tank shell
			double pp = 0;
			double qc = 0;
			double qi = 0;
			double qv = 0;

			// pp and qi are the lever arms for Ms; the larger arms qc and qv feed Mmf. D/H = 1
			// gives pp = 0.406·H and qc = 0.56·H.
			if ((w / H) >= 1.333)
			{
				pp = 0.375 * H;
				qc = 0.375 * (1 + 1.333 * (0.866 * (w / H) / (Math.Tanh(0.866 * (w / H))) - 1)) * H;
			}
			else
			{
				pp = (0.5 - 0.094 * (w / H)) * H;
				qc = (0.5 + 0.06 * (w / H)) * H;
			}

			qi = (1 - ((Math.Cosh(3.67 * H / w) - 1) / (3.67 * H / w * (Math.Sinh(3.67 * H / w))))) * H;
			qv = (1 - ((Math.Cosh(3.67 * H / w) - 1.937) / (3.67 * H / w * (Math.Sinh(3.67 * H / w))))) * H;

			Console.WriteLine("Xc" + qi + " Xcmf " + qv);


			double vc = (H / 2);

			// Impulsive and convective parts combine by square root of the sum of squares; g turns
			// the tonne masses into kN.
			double Msi = g * Cis * (mi * pp + mr * vc);
			double Msc = g * Cic * mc * qi;
			double Ms = Math.Sqrt((Math.Pow(Msi, 2) + Math.Pow(Msc, 2)));
			Console.WriteLine("Msi" + Msi + " Msc " + Msc + " Ms" + Ms);

			double Vfi = g * Cis * (mi + mr);
			double Vfc = g * Cic * mc;
			double Vf = Math.Sqrt((Math.Pow(Vfi, 2) + Math.Pow(Vfc, 2)));
			Console.WriteLine("Vfi" + Vfi + " Vfc " + Vfc + " Vf" + Vf);

			double Mmfi = g * Cis * (mi * qc + mr * vc);
			double Mmfc = g * Cic * mc * qv;
			double Mmf = Math.Sqrt((Math.Pow(Mmfi, 2) + Math.Pow(Mmfc, 2)));
			Console.WriteLine("Mmfi" + Mmfi + " Mmfc " + Mmfc + " Mmf" + Mmf);





			// sloshing wave height

			double Av1 = 0;
			// Sloshing acceleration falls as 1/Tc up to 4 s and as 4/Tc² beyond; both give Sair1/4
			// at Tc = 4. Example: Tc = 3.31 s, Sair1 = 0.3 and D = 10 m give Av1 ≈ 0.091 and
			// Hw_max ≈ 0.45 m.
			if (Tc <= 4)
			{
				Av1 = Sair1 * Is / Tc;
			}
			else
			{
				Av1 = 4 * Sair1 * Is / Math.Pow(Tc, 2);
			}

			double Hw_max = 0.5 * w * Av1;






			//Base Shear for rigid impulsae and para-convective

			List<double> Fir = new List<double>();
			List<double> Fc = new List<double>();
			List<double> Hz = new List<double>();
			double piri1 = 0;
			double phconv = 0;
			double Hz_p1 = 0;
			double Cavg = 0;
			double Hz_pav = 0;


			// Hz_p1 sums the heights of the panels below, and Hz_pav adds half the panel's own
			// height, so Cavg is its mid-height. Example with heights 2, 3, 5 m: panel 3 has its
			// base at 5 m and its mid-height at 7.5 m. Both sums are reset after each pass.
			for (int i = 1; i <= numeropannelli; i++)
			{
				if (i == 1)
				{
					Hz_p1 = 0;
					Hz_pav = h[0] / 2;
				}
				else
				{
					for (int j = 1; j < i; j++)
					{
						Hz_p1 = Hz_p1 + altezze[j - 1];
					}

					Hz_pav = Hz_pav + h[i - 1] / 2;

				}
				Hz_p.Add(Hz_p1);//Position previous panel

				Cavg = Hz_p1 + Hz_pav;

				Hz.Add(Cavg);//Position mid panel

				Hz_p1 = 0;
				Hz_pav = 0;

				// Uses the same pressure formulas as pir and pc, with Cavg/H in place of idx;
				// multiplying by the panel height gives a resultant force per metre of
				// circumference.
				if ((w / H) >= 1.333)
				{
					piri1 = 8.48 * Cis * pw * w * H * (1 - Cavg / H - 0.5 * Math.Pow(1 - Cavg / H, 2)) * Math.Tanh(0.866 * w / H) / R;
				}
				else if (((w / H) < 1.333) && (1 - Cavg / H < 0.75 * w / H))
				{
					piri1 = 5.22 * Cis * pw * Math.Pow(w, 2) * ((H * (1 - Cavg / H) / (0.75 * w)) - 0.5 * Math.Pow(H, 2) * Math.Pow((1 - Cavg / H) / (0.75 * w), 2)) / R;
				}
				else if (((w / H) < 1.333) && (1 - Cavg / H >= 0.75 * w / H))
				{
					piri1 = 2.62 * Cis * pw * Math.Pow(w, 2) / R;
				}



				phconv = 1.85 * Cic * pw * Math.Pow(w, 2) * Math.Cosh(3.68 * Cavg / (w)) / (Math.Cosh(3.68 * H / w)) / R;

				Fir.Add(piri1 * h[i - 1]);
				Fc.Add(phconv * h[i - 1]);

				Console.WriteLine("Hz_p: ");
				Hz_p.ForEach(Console.WriteLine);
				Console.WriteLine("Hmid_panel: " + Cavg + " pir_p: " + piri1 + " pc_p" + phconv);
				Console.WriteLine("Fir: ");
				Fir.ForEach(Console.WriteLine);
				Console.WriteLine("Fc: ");
				Fc.ForEach(Console.WriteLine);
				// The reset makes a panel that matches no impulsive branch contribute 0 rather
				// than the previous panel's value.
				piri1 = 0;
				phconv = 0;

			}

			//Base forces
			List<double> Vir = new List<double>();
			List<double> Vc = new List<double>();
			List<double> mir = new List<double>();
			List<double> mc1 = new List<double>();
			double Vac_ = 0;
			double Vac_conv = 0;
			double Vac = 0;
			double Lc = 0;
			double Hzp = 0;

			// Vir[i-1] sums the last i entries of Fir, which are the top i panels.
			for (int i = 1; i <= numeropannelli; i++)
			{
				for (int j = 1; j <= i; j++)
				{
					Vac = Vac + Fir[Fir.Count - j];
					Vac_conv = Vac_conv + Fc[Fc.Count - j];

				}

				Vir.Add(Vac);
				Vc.Add(Vac_conv);
				Vac = 0;
				Vac_conv = 0;
				Vac_ = 0;
				Vac_conv = 0;

				for (int j = 0; j < i; j++)
				{
					for (int k = 0; k < numeropannelli - i; k++)
					{
						// Hzp is the height of the panels below the top i panels, which gives the
						// lever arm reference Lc, their base. Lc does not depend on j.
						Hzp = Hzp + h[k];
					}

					Lc = Hzp;
					Hzp = 0;


					// Each top panel's force times its mid-height above Lc gives the moment at the
					// base of the top i panels; with heights 2, 3, 5 m and i = 2, Lc = 2 m and the
					// arms are 1.5 m and 5.5 m.
					Vac_ = Vac_ + (Fir[numeropannelli - 1 - j] * (Hz[numeropannelli - 1 - j] - Lc));
					Vac_conv = Vac_conv + (Fc[numeropannelli - 1 - j] * (Hz[numeropannelli - 1 - j] - Lc));

				}


				mir.Add(Vac_);
				mc1.Add(Vac_conv);
			}


			// The copies are taken before the reversal below, so V_p and M_p keep top-down order;
			// the reversed mir and mc1 are only printed.
			double[] v_array1 = Vir.ToArray();
			double[] v_array2 = Vc.ToArray();

			double[] m_array1 = mir.ToArray();
			double[] m_array2 = mc1.ToArray();

			mir.Reverse();
			mc1.Reverse();

			for (int i = 0; i < v_array1.Length; i++)
			{
				// Impulsive and convective parts are added directly here, not combined by square
				// root of the sum of squares.
				V_p.Add(v_array1[i] + v_array2[i]);
				M_p.Add(m_array1[i] + m_array2[i]);
			}

			Console.WriteLine("mir_p: ");
			mir.ForEach(Console.WriteLine);
			Console.WriteLine("mcp: ");
			mc1.ForEach(Console.WriteLine);
			Console.WriteLine("V_p: ");
			V_p.ForEach(Console.WriteLine);
			Console.WriteLine("M_p: ");
			M_p.ForEach(Console.WriteLine);



			// total pressure distribution

			pt = new double[z_ad.Length];
			for (int i = 0; i < pt.Length; i++)
			{
				// Combined pressure: 1.2 × hydrostatic, plus impulsive, convective and 30 % of the
				// vertical pressure; pir, pc and pvr must be at least as long as pt.
				pt[i] = 1.2 * ph[i] + 1 * (pir[i] + pc[i] + 0.3 * pvr[i]);
			}

			Console.WriteLine("Ptotale: ");
			Guideline_EC8.Printarray(pt);



		





			List<double> period = new List<double>();
			List<string> AWWA_hdngs_periods1 = new List<string>();
			// The impulsive period entry holds the local Ag of 0.2 s, and the vertical entry holds
			// T_v = 0.
			period.Add(Ag);
			period.Add(Tc);
			period.Add(T_v);


			string[] final_hdngs_periods = { "Impulsive Period", "Convective Period", "Vertical Period" };
			for (int i = 0; i < final_hdngs_periods.Length; i++)
			{
				AWWA_hdngs_periods1.Add(final_hdngs_periods[i]);
			}
			// The static lists are replaced by new objects rather than cleared, so a reference
			// taken from an earlier run keeps its old values.
			AWWA_hdngs_periods = AWWA_hdngs_periods1;

			AWWA_periods = period;






			List<double> masses = new List<double>();

			List<string> AWWA_hdngs_masses1 = new List<string>();
			masses.Add(ms);
			masses.Add(mi);
			masses.Add(mc);

			string[] final_hdngs_masses = { "Total contained mass of the fluid", "Impulsive Mass", "Convective Mass" };
			for (int i = 0; i < final_hdngs_masses.Length; i++)
			{
				AWWA_hdngs_masses1.Add(final_hdngs_masses[i]);
			}
			AWWA_hdngs_masses = AWWA_hdngs_masses1;

			AWWA_masses = masses;




			List<double> wave = new List<double>();

			List<string> AWWA_hdngs_wave1 = new List<string>();
			wave.Add(Hw_max);

			string[] final_hdngs_wave = { "Max wave" };
			for (int i = 0; i < final_hdngs_wave.Length; i++)
			{
				AWWA_hdngs_wave1.Add(final_hdngs_wave[i]);
			}
			AWWA_hdngs_wave = AWWA_hdngs_wave1;


			AWWA_wave = wave;



			List<double> heights = new List<double>();

			List<string> AWWA_hdngs_heights1 = new List<string>();
			heights.Add(pp);
			heights.Add(qi);

			string[] final_hdngs_heights = { "Impulsive height", "Convective height" };
			for (int i = 0; i < final_hdngs_heights.Length; i++)
			{
				AWWA_hdngs_heights1.Add(final_hdngs_heights[i]);
			}
			AWWA_hdngs_heights = AWWA_hdngs_heights1;

			AWWA_heights = heights;




			List<double> heights_prime = new List<double>();

			List<string> AWWA_hdngs_heights_prime1 = new List<string>();
			heights_prime.Add(qc);
			heights_prime.Add(qv);

			string[] final_hdngs_heights_prime = { "Impulsive height", "Convective height" };
			for (int i = 0; i < final_hdngs_heights_prime.Length; i++)
			{
				AWWA_hdngs_heights_prime1.Add(final_hdngs_heights_prime[i]);
			}
			AWWA_hdngs_heights_prime = AWWA_hdngs_heights_prime1;

			AWWA_heights_prime = heights_prime;



			List<double> shear = new List<double>();

			List<string> AWWA_hdngs_shear1 = new List<string>();
			shear.Add(Vfi);
			shear.Add(Vfc);
			shear.Add(Vf);

			string[] final_hdngs_shear = { "Impulsive Base shear", "Convective Base shear", "SRSS Base shear" };
			for (int i = 0; i < final_hdngs_shear.Length; i++)
			{
				AWWA_hdngs_shear1.Add(final_hdngs_shear[i]);
			}
			AWWA_hdngs_shear = AWWA_hdngs_shear1;

			AWWA_shear = shear;




			List<double> moment = new List<double>();

			List<string> AWWA_hdngs_moment1 = new List<string>();
			moment.Add(Msi);
			moment.Add(Msc);
			moment.Add(Ms);

			string[] final_hdngs_moment = { "Impulsive Base moment", "Convective Base moment", "SRSS Overturining moment" };
			for (int i = 0; i < final_hdngs_moment.Length; i++)
			{
				AWWA_hdngs_moment1.Add(final_hdngs_moment[i]);
			}
			AWWA_hdngs_moment = AWWA_hdngs_moment1;

			AWWA_moment = moment;




			List<double> moment_prime = new List<double>();

			List<string> AWWA_hdngs_moment_prime1 = new List<string>();
			moment_prime.Add(Mmfi);
			moment_prime.Add(Mmfc);
			moment_prime.Add(Mmf);

			string[] final_hdngs_moment_prime = { "Impulsive Base moment", "Convective Base moment", "SRSS Overturining moment" };
			for (int i = 0; i < final_hdngs_moment_prime.Length; i++)
			{
				AWWA_hdngs_moment_prime1.Add(final_hdngs_moment_prime[i]);
			}
			AWWA_hdngs_moment_prime = AWWA_hdngs_moment_prime1;

			AWWA_moment_prime = moment_prime;


			// Shell plus roof weight per metre of circumference: tonnes × g give kN, and × 1000
			// gives N/m; it is divided by 1000 again when reported.
			double pb = (PWtube + Gv.STInput.TankMatPr.RoofMass) * g / (2 * Math.PI * R) * 1000;
			double Sv = Savr;
			// ps lowers the liquid density by 0.4·Sv for vertical acceleration; Mprev takes the
			// smaller of a bottom-plate term (bottom thickness and yield from input) and a
			// geometry term.
			double ps = pw * (1 - 0.4 * Sv);
			double tb = Gv.STInput.TankGeom.BottomThick;
			double Fy = Gv.STInput.TankMatPr.BottomYield;
			double Mprev = Math.Min((99 * tb * Math.Sqrt(Fy * H * ps)), (201.1 * H * (R * 2) * ps));
			// The SRSS overturning moment Ms is taken for the check.
			double Momw = moment[2];

			// The overturning ratio sets the moment against weight plus liquid resistance scaled
			// by D²: up to 0.785 means no uplift, up to 1.54 uplift but stable, and above that
			// unstable. If fo is NaN, no branch matches and the message stays empty.
			double fo = Momw * 1000 / (Math.Pow((R * 2), 2) * (pb * (1 - 0.4 * Sv) + Mprev));

			string AWWA_over_msg = "";

			if (fo <= 0.785)
			{
				AWWA_over_msg = "No calculated uplift. The tank is self-anchored.";
			}
			else if (fo <= 1.54)
			{
				AWWA_over_msg = "Tank is uplifting, but is stable. The tank is self-anchored.";
			}
			else if (fo > 1.54)
			{
				AWWA_over_msg = "Tank is not stable and cannot be sef-anchored.";
			}


			// Readers take these entries by position; the list is cleared only by Delete.
			AWWA_Ovrturn.Add(Convert.ToString(pb/1000));//kN/m
			AWWA_Ovrturn.Add(Convert.ToString(Mprev/1000));//kN/m
			AWWA_Ovrturn.Add(Convert.ToString(fo));//overturning ratio
			AWWA_Ovrturn.Add(AWWA_over_msg);//message

		}




	}
}
