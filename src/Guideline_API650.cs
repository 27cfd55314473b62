/*
 * Runs a seismic check of a rigid, ground-supported circular tank using fixed formulas for
 * impulsive, convective and vertical response. API650_circ_rigid gets shell geometry, densities
 * and the name of a seismic input. It derives periods and looks up spectral accelerations. From
 * those it builds pressure profiles over normalised height, base shear and overturning moments,
 * per-panel shear and moment, and an anchorage ratio. Results go into public static arrays and
 * lists that other code reads after the call. Delete empties them before a new run; V_p, M_p, Hz_p
 * and API650_Ovrturn are appended to, not replaced, so without it they pile up across runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Management;
using System.Windows.Forms;
using System.Linq;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using MathNet.Numerics.LinearAlgebra.Double;
using Xceed.Wpf.Toolkit;

using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;

namespace SeismoTank
{
    /// <summary>
    /// Holds all state as static members, so only one tank analysis is held at a time and every
    /// caller shares the same results.
    /// </summary>
    public static class Guideline_API650
    {
        
        /// <summary>
        /// Height profiles, each the same length as z_ad once API650_circ_rigid has run: entry i
        /// belongs to normalised height z_ad[i], from 0 at the base to 1 at the top.
        /// </summary>
        public static double[] z_ad;
        public static double[] ph;
        public static double[] pc;
        public static double[] pt;
        public static double[] pir;
        public static double[] pif;
        public static double[] pvf;
        public static double[] pvr;

        /// <summary>
        /// Spectral accelerations from the last call: Sair at the impulsive period, Sair1 at the
        /// fixed period 1, Sac1 at the period alfa, Savr at the vertical period.
        /// </summary>
        public static double Sac1 = 0;
        public static double Savr = 0;
        public static double Sair = 0;
        public static double Sair1 = 0;

        public static double idx;
        public static double Rt_mod;
        public static double Hr_mod;
        public static string tank_type;

        /// <summary>
        /// Result tables in pairs: each values list lines up by index with its headings list.
        /// API650_circ_rigid assigns new list objects to these, so a reference taken before a run
        /// keeps the old results.
        /// </summary>
        public static List<string> API650_hdngs_periods = new List<string>();
        public static List<double> API650_periods = new List<double>();
        public static List<string> API650_hdngs_masses = new List<string>();
        public static List<double> API650_masses = new List<double>();
        public static List<string> API650_hdngs_heights = new List<string>();
        public static List<double> API650_heights = new List<double>();
        public static List<string> API650_hdngs_heights_prime = new List<string>();
        public static List<double> API650_heights_prime = new List<double>();
        public static List<string> API650_hdngs_shear = new List<string>();
        public static List<double> API650_shear = new List<double>();
        public static List<string> API650_hdngs_moment = new List<string>();
        public static List<double> API650_moment = new List<double>();
        public static List<string> API650_hdngs_moment_prime = new List<string>();
        public static List<double> API650_moment_prime = new List<double>();
        public static List<string> API650_hdngs_wave = new List<string>();
        public static List<double> API650_wave = new List<double>();

        /// <summary>
        /// Per-panel results, filled in panel order starting from the top of the shell. V_p is
        /// shear and M_p is moment about the base of the top i panels for entry i-1. Hz_p holds the
        /// base elevation of each panel, starting with the bottom panel.
        /// </summary>
        public static List<double> V_p = new List<double>();
        public static List<double> M_p = new List<double>();
        public static List<double> Hz_p = new List<double>();

        public static double somma;
        /// <summary>
        /// API650_circ_rigid takes parameters with these names, which hide these fields inside it,
        /// so that method neither reads nor writes them.
        /// </summary>
        public static double rhol;
        public static double rhow;
        public static double Ag = 0;


        public static int numeropannelli;
        public static double[] spessori;
        public static double[] altezze;
        public static double H;
        public static double R;
        public static double E;

        public static int seismic_input;
        public static double v;

        /// <summary>
        /// Anchorage results as text: two resisting terms divided by 1000, the ratio J, then a
        /// verdict sentence.
        /// </summary>
        public static List<string> API650_Ovrturn = new List<string>();

        /// <summary>
        /// Extension helper that treats null and zero-length arrays alike.
        /// </summary>
        public static bool IsNullOrEmpty(this System.Array array)
        {
            return (array == null || array.Length == 0);
        }

        /// <summary>
        /// Resets results so the next run starts empty; it must run between analyses because some
        /// lists are appended to.
        /// </summary>
        public static void Delete()
        {
           
          // Nothing was computed yet, or the last run had no heights, so there is nothing to
          // clear.
          if (IsNullOrEmpty(z_ad))
          {return;}
          else
          {
          // Zeroes in place using the length of z_ad, which holds because the analysis allocates
          // these arrays with that same length.
          for(int i=0 ; i<z_ad.Length ; i=i+1)
           {
            z_ad[i] = 0;
            ph[i] = 0;
            pc[i] = 0;
            pir [i]= 0;
            pvr [i]= 0;
            pvf [i]= 0;
            pt[i] =0;      
           }

            API650_hdngs_periods.Clear();
            API650_hdngs_masses.Clear();
            API650_hdngs_heights.Clear();
            API650_hdngs_heights_prime.Clear();
            API650_hdngs_shear.Clear();
            API650_hdngs_moment.Clear();
            API650_hdngs_moment_prime.Clear();
            API650_hdngs_wave.Clear();

            // These lists are only ever appended to by the analysis, so clearing them here is what
            // stops results from piling up across runs.
            V_p.Clear();
            M_p.Clear();
            Hz_p.Clear();

            API650_periods.Clear();
            API650_masses.Clear();
            API650_heights.Clear();
            API650_heights_prime.Clear();
            API650_shear.Clear();
            API650_moment.Clear();
            API650_moment_prime.Clear();
            API650_wave.Clear();
            API650_Ovrturn.Clear();
           }
        }

        
        
        /// <summary>
        /// Returns x1, x1+n, x1+2n and so on while below x2, like a half-open range. For example,
        /// arange(0, 0.35, 0.1) gives 0, 0.1, 0.2, 0.3. With x2 &lt;= x1 the result is empty. n
        /// must be positive or the loop never ends. Steps are summed in floating point, so later
        /// values can drift slightly.
        /// </summary>
        public static double[] arange(double x1, double x2, double n)
        {
            double i = 0;
            List<double> r = new List<double>(); 
            // The test is strict, so x2 itself is left out; callers pass x2 a step past the wanted
            // end.
            while (x1+i < x2 )
            {
               r.Add(x1+i);
               i=i+n;
            }
             double[] result = r.ToArray();
             return result;   
        }

     /// <summary>
     /// Runs the whole analysis in one pass and writes every result field; Delete should be called
     /// first. rhol and rhow are passed by ref and divided by 1000, so the caller's variables
     /// change too. seismic_input must match one of four exact strings. Timp_type chooses whether
     /// the impulsive period is computed.
     /// </summary>
     public static void API650_circ_rigid(ref double rhol,ref double rhow, ref int numeropannelli, ref double[] spessori, ref double[] altezze, ref double H, ref double R, ref double E, string seismic_input, ref double v, ref string Timp_type)
        {

            double somma=0;
            double Hm=0;
            double[] h = new double[altezze.Length]; 
        
            // Sums panel heights into Hm and thickness times height into somma, with thickness
            // divided by 1000. Example: panels of 10 and 6 thickness over 2 and 3 give somma =
            // 0.02 + 0.018 = 0.038, Hm = 5 and mean thickness t_m = 0.0076.
            for (int i=0;i<altezze.Length;i++)
            {h[i]=altezze[i];Hm=Hm+altezze[i] ; somma=somma+spessori[i]/1000*altezze[i];}
         
            double t_m = somma/Hm;
            // Density scaling, shared through ref with the caller.
            rhol=rhol/1000;
            rhow=rhow/1000;
            double g=9.81;


            double passo_norm = 0.1;
            double Rt=2*R;
            double mw = 0;

            // Shell mass as the sum over panels of circumference times thickness times height
            // times steel density; it is used later in the anchorage term t1.
            for (int i = 0; i < spessori.Length; i++)
            {
                mw = mw + 2 * Math.PI * R * spessori[i]/1000 * altezze[i] * rhow;
            }


            z_ad=new double[arange(0,1+passo_norm/H,passo_norm/H).Length];
            // Normalised height grid with step 0.1/H, so points sit about 0.1 apart in real
            // height. For H = 10 this gives roughly 101 points from 0 to 1.
            z_ad = arange(0, 1 + passo_norm / H, passo_norm / H);


            // Fallbacks: unless Timp_type asks for a computed period, the impulsive period stays
            // 0.2 and the vertical period stays 0. T_conv is always 1.
            double T_imp = 0.2;
            double T_conv = 1;
            double T_vert = 0;

            // Period of the sloshing mode from the tank diameter and depth; the code treats it as
            // the convective period in the results table.
            double alfa=1.0404*Math.Sqrt(Rt)/Math.Sqrt(Math.Tanh((3.68*H)/Rt)) ;
            
          
            
            double[] ksis_1 = {0.3 , 0.5 , 0.7 , 1 , 1.5 , 2 , 2.5 , 3};
            double[] ma = {9.28 , 7.74 , 6.97 , 6.36 , 6.06 , 6.21 , 6.56 , 7.03};
            double xr = H/R;

            // Clamps H/R to the table range 0.3 to 3 so interpolation always falls inside ksis_1.
            if (xr>3)
            {xr=3;}
            if(xr<0.3)
            {xr=0.3;}
        
            double T_imp1 = 0.3;
            double T_imp2 = 0.5;
            double y_2 = 9.28; 
            double y_1 = 7.74;
            
            
            // Finds the interval with ksis_1[i-1] < xr <= ksis_1[i]. At xr = 0.3 exactly no
            // interval matches, and the defaults (0.3 to 0.5, 9.28 to 7.74) are used.
            for (int i = 1; i < ksis_1.Length; i++)
            {
              if (xr > ksis_1[i - 1] && xr <= ksis_1[i])
              {
                T_imp1 = ksis_1[i - 1];
                T_imp2 = ksis_1[i];
                y_2 = ma[i - 1];
                y_1 = ma[i];
              }
            }

            // Straight line through (T_imp1, y_2) and (T_imp2, y_1), evaluated at xr. Example: xr
            // = 0.6 uses 0.5 to 0.7; the slope is (7.74 - 6.97) / (0.5 - 0.7) = -3.85, so it_val =
            // -3.85*0.6 + 7.74 + 3.85*0.5 = 7.355.
            double it_val = (y_2 - y_1) / (T_imp1 - T_imp2) * xr + y_2 - (y_2 - y_1) / (T_imp1 - T_imp2) * T_imp1;

            // Only this exact string computes the period; the vertical period is then set to the
            // same value.
            if (Timp_type == "Impulsive period")
            {
              T_imp = it_val * Math.Sqrt(rhol) * H / (Math.Sqrt(t_m / R) * Math.Sqrt(E * 1000));  
              T_vert = T_imp;

            }


            System.Console.WriteLine(" " + T_imp.ToString() + " " + T_conv.ToString() + " " + alfa.ToString() + " ");
            
       

            // Any other string leaves the four spectral values as the previous call left them, or
            // 0 on the first run. In this branch Sair and Sac1 are read from Ec8_Spectra.Sa after
            // the call, while Sair1 and Savr come from the return value.
            if (seismic_input == "EC8")
            {

                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_imp, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Sair = Ec8_Spectra.Sa;
                Sair1 = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_conv, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qi, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, alfa, Gv.STInput.FluidMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qc, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "horizontal");
                Sac1 = Ec8_Spectra.Sa;
                Savr = Ec8_Spectra.Calc_spectrum(Gv.STInput.SeismicDem.EC8Dat.pga, T_vert, Gv.STInput.TankMatPr.Damping, Gv.STInput.SeismicDem.EC8Dat.qv, Gv.STInput.SeismicDem.EC8Dat.SoilType, Gv.STInput.SeismicDem.EC8Dat.SpecType, "vertical");
            }
            else if (seismic_input == "User-defined spectra")
            {

                // Reads the user's table at each period; the first and last ordinates are passed
                // as end values and every result is raised to at least 0.
                Sair = Math.Max(Guideline_EC8.Linear(T_imp, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]), 0);
                Sair1 = Math.Max(Guideline_EC8.Linear(T_conv, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaI, Gv.STInput.SeismicDem.UserSData.SaI[0], Gv.STInput.SeismicDem.UserSData.SaI[Gv.STInput.SeismicDem.UserSData.SaI.Length - 1]), 0);
                Sac1 = Math.Max(Guideline_EC8.Linear(alfa, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaC, Gv.STInput.SeismicDem.UserSData.SaC[0], Gv.STInput.SeismicDem.UserSData.SaC[Gv.STInput.SeismicDem.UserSData.SaC.Length - 1]), 0);
                Savr = Math.Max(Guideline_EC8.Linear(T_vert, Gv.STInput.SeismicDem.UserSData.T1, Gv.STInput.SeismicDem.UserSData.SaV, Gv.STInput.SeismicDem.UserSData.SaV[0], Gv.STInput.SeismicDem.UserSData.SaV[Gv.STInput.SeismicDem.UserSData.SaV.Length - 1]), 0);
                  
            }

            else if (seismic_input == "Acceleration time-history")
            {
                
                // Computes the response of a single-degree oscillator to the recorded ground
                // motion at each period; the vertical one uses the vertical record.
                Sair = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_imp, Gv.STInput.TankMatPr.Damping / 100);
                Sair1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, T_conv, Gv.STInput.TankMatPr.Damping / 100);
                Sac1 = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tH, Gv.STInput.SeismicDem.UserAData.agH, alfa, Gv.STInput.FluidMatPr.Damping / 100);
                Savr = SDoF.SDoF_TH(Gv.STInput.SeismicDem.UserAData.tV, Gv.STInput.SeismicDem.UserAData.agV, T_vert, Gv.STInput.TankMatPr.Damping / 100);
                  
            }
            else if (seismic_input == "NTC18")
            {

                Sair = Ntc18_Spectra.Calc_spectrum(T_imp, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Sair1 = Ntc18_Spectra.Calc_spectrum(T_conv, Gv.STInput.SeismicDem.NTC18Dat.qi, "horizontal");
                Sac1 = Ntc18_Spectra.Calc_spectrum(alfa, Gv.STInput.SeismicDem.NTC18Dat.qc, "horizontal");
                Savr = Ntc18_Spectra.Calc_spectrum(T_vert, Gv.STInput.SeismicDem.NTC18Dat.qv, "vertical");
                  
            }


            System.Console.WriteLine("Sair: "+Sair.ToString()+ " Sair1: "+Sair1.ToString()+" Sac1: "+Sac1.ToString()+ " Savr: "+Savr.ToString()+" " );

            double fy = 1;
            double fif = 1;
            double fc = 1;
            double mr = rhol;
             
            pir= new double[z_ad.Length]; 
            ph= new double[z_ad.Length];
            pc = new double[z_ad.Length];
            pvr = new double[z_ad.Length];
            pt = new double[z_ad.Length];
            pvf = new double[z_ad.Length];


            for(int i=0 ; i<z_ad.Length; i++)
            {
               ph[i] = (1-z_ad[i])*rhol*g*H;
            }

            double ai = 0.007;
            // Impulsive coefficient with a lower limit of 0.007; fy and fif are both 1, so it is
            // simply max(Sair, 0.007).
            if (Sair * fy / fif >0.007)
            {
                ai = Sair * fy / fif;
            }
          
            double ti;
            List<double> lir = new List<double>();

            foreach(double zeta in z_ad ){

              // Three cases by the ratio Rt/H and by the normalised depth below the surface
              // 1-zeta. A broad tank (Rt/H >= 1.333) uses a tanh profile. A slender tank uses a
              // quadratic in depth near the surface and a constant value deeper down.
              if (Rt/H >=1.333)
              {
                ti= 8.48*ai*mr*Rt*H*(1-zeta-0.5*Math.Pow((1-zeta),2))*Math.Tanh(0.866*Rt/H)/R; 
              }

              else if (Rt/H<1.333 && (1-zeta)<0.75*Rt/H)
              {
                  ti =5.22*ai*mr*Math.Pow(Rt,2)*(H*(1-zeta)/(0.75*Rt)-0.5*Math.Pow(H,2)*Math.Pow((1-zeta)/(0.75*Rt),2))/R; 
              }

              else
              {
                 // Constant impulsive pressure used in the lower part of a slender tank.
                 ti=2.6*ai*mr*Math.Pow(Rt,2)/R;  
              }

              lir.Add(ti);

             }

             System.Console.WriteLine("ai : "+ai.ToString());
             
             pir= lir.ToArray();

            Guideline_EC8.Printarray(pir);
  
            double ac = Sac1*fy/fc;
           

            // Convective pressure follows cosh(3.68*H*z/Rt)/cosh(3.68*H/Rt), so it is largest at
            // the surface. At z = 1 it is 1.85*ac*mr*Rt²/R, which equals 3.7*ac*mr*Rt because Rt =
            // 2R.
            for(int i=0 ; i<z_ad.Length; i++)
            {
               pc[i]=1.85*ac*mr*Math.Pow(Rt,2)*Math.Cosh(3.68*H*z_ad[i]/Rt)/(Math.Cosh(3.68*H/Rt)*R);
            }
        
            System.Console.WriteLine("Ac "+ac.ToString());
            System.Console.WriteLine("convective pressure : ");

            Guideline_EC8.Printarray(pc);

            // Vertical coefficient taken as 0.14 times the impulsive spectral value; it scales the
            // hydrostatic pressure point by point.
            double Av = 0.14*Sair;
            

            for(int i=0; i<z_ad.Length; i++) 
            {
              pvr[i]=ph[i]*Av;
            }
            
            System.Console.WriteLine("Av "+Av.ToString());
            System.Console.WriteLine("convective pressure : ");

            Guideline_EC8.Printarray(pvr);
        

            double qc = Gv.STInput.TankMatPr.RoofMass; 
            // 785.4/1000 is π/4, so qi = π/4 * Rt² * H * mr = π R² H mr, the whole fluid mass. qv
            // adds the shell mass, from mean thickness, to the roof mass.
            double qi = 785.4*mr*Math.Pow(Rt,2)*H/1000;
            double qv = rhow*t_m*2*Math.PI*R*H+qc;

            double vc=0;
            double xi=0;
           

            // Impulsive share of the fluid mass, with the same 1.333 boundary on Rt/H as the
            // pressure cases.
            if(Rt/H>=1.333)
            {
             vc=Math.Tanh(0.866*Rt/H)/(0.866*Rt/H)*qi;  
            }
        
            else
            {
            vc=(1-0.218*Rt/H)*qi;  
            }
         
            // Convective share of the fluid mass, used as the mass term in the convective shear
            // and moments.
            xi=0.23*Rt/H*Math.Tanh(3.67*H/Rt)*qi;  
          
            System.Console.WriteLine("Wc "+xi.ToString());

            double yi=0;
            double yig=0;
            double yc=0;
            double yic=0;
          
            // yi and yig are impulsive lever arms for the moment on the shell and for the moment
            // that includes the base; the same Rt/H split applies.
            if(Rt/H>=1.333)
            {
              yi=0.375*H;
              yig=0.375*(1+1.333*(0.866*(Rt/H)/Math.Tanh(0.866*(Rt/H))-1))*H;
            }
        

            else 
            {
              yi=(0.5-0.094*Rt/H)*H;
              yig=(0.5+0.06*Rt/H)*H;
            }

            System.Console.WriteLine("Xi "+yi.ToString() +"Xis"+ yig.ToString());
                 
            // Convective lever arms; yic differs from yc only in the 1.937 term, so it is the
            // larger one for the moment that includes the base.
            yc=(1-(Math.Cosh(3.67*H/Rt)-1)/(3.67*H/Rt*Math.Sinh(3.67*H/Rt)))*H;
            yic=(1-(Math.Cosh(3.67*H/Rt)-1.937)/(3.67*H/Rt*Math.Sinh(3.67*H/Rt)))*H;

            System.Console.WriteLine("Xc "+yc.ToString()+"Xcs"+yic.ToString());
                   


            double xis=H/2;
            // Shell mass and roof mass act at mid-height H/2 together with the impulsive fluid.
            // The impulsive and convective moments are combined by square root of sum of squares.
            double mwi=g*ai*(vc* yi+qv*xis);
            double mwc=g*ac*xi*yc;
                       
            double mw_val=Math.Sqrt(Math.Pow(mwi,2)+Math.Pow(mwc,2));

                   

            System.Console.WriteLine("Xs "+xis.ToString()+"Mrwi"+mwi.ToString()+"Mrwc"+mwc.ToString()+"Mrw"+mw_val.ToString());
           


            double Vwi=0;          
            double Vwc=0;
                
         
            // Base shears from the same masses times g and each coefficient, combined by square
            // root of sum of squares.
            Vwi=g* ai*(vc+qv);
                   
            Vwc=g*ac*xi;

                  
            double Vwt = Math.Sqrt(Math.Pow(Vwi,2)+Math.Pow(Vwc,2));
                  

            System.Console.WriteLine("Vi "+Vwi.ToString()+"Vc"+Vwc.ToString()+"V"+Vwt.ToString());
               
            // Same as the shell moments but with the primed lever arms yig and yic.
            double Msi=g*ai*(vc*yig+qv*xis);
            double Msc=g*ac*xi*yic;

                   
            double Ms= Math.Sqrt(Math.Pow(Msi,2)+Math.Pow(Msc,2));

                  

            System.Console.WriteLine("Msi "+Msi.ToString()+"Msc"+Msc.ToString()+"Ms"+Ms.ToString());


            double gs=0;
           // Two branches that meet at alfa = 4, where both give Sair1/4; above that the value
           // falls with alfa squared.
           if (alfa<=4){
              gs=Sair1*fy/alfa; 
        }
           else{
               gs=4*Sair1*fy/Math.Pow(alfa,2);
        }
          // Wave height as half the diameter times gs, that is R*gs; it is reported under the "Max
          // wave" heading.
          double d = 0.5*Rt*gs;

            List<double> a=new List<double>();
            List<double> b=new List<double>();
            List<double> c = new List<double>();
            ti = 0;
            double g1 = 0;
            double heigh1 = 0;
            double yn = 0;
            double zr = 0;

            // For each panel i (1 based), finds its base elevation g1 from the heights below it
            // and its mid-height yn. Example: panels 2, 3, 4 give yn = 1, 3.5, 7. The impulsive
            // and convective pressures at yn, times the panel height, become forces a and b.
            for( int i=1 ; i<= numeropannelli; i++)
            {

              if (i == 1)
              {
                g1 = 0;
                heigh1 = h[0] / 2;
              }
              else
              {
                // Sums the heights of all panels below panel i; g1 and heigh1 are reset after each
                // panel so the sums start from zero.
                for( int p=1 ;  p< i ; p ++)
                {
                  g1 = g1 + altezze[p-1];   
                }
                 heigh1 = heigh1 + h[i-1] / 2;   
               }

              Hz_p.Add(g1);
              yn=g1+heigh1;
              c.Add(yn);
              g1=0;
              heigh1=0;

              // Same three impulsive cases as the profile above, with z replaced by yn/H.
              if(Rt/H>=1.333)
                {

                ti=8.48*ai*mr*Rt*H*(1-yn/H-0.5*Math.Pow((1-yn/H),2))*Math.Tanh(0.866*Rt/H)/R; 

                 }

               else if (Rt/H<1.333 && (1-yn/H)<0.75*Rt/H){

                ti=5.22*ai*mr*Math.Pow(Rt,2)*(H*(1-yn/H)/(0.75*Rt)-0.5*Math.Pow(H,2)*Math.Pow((1-yn/H)/(0.75*Rt),2))/R; 

                 }

              else if (Rt/H<1.333 && ((1-yn/H)>= 0.75*Rt/H))
                {

                    ti=2.62*ai*mr*Math.Pow(Rt,2)/R;  

                 }

              // Convective pressure at the panel mid-height, using the same cosh profile as pc.
              zr=1.85*ac*mr*Math.Pow(Rt,2)*Math.Cosh(3.68*yn/Rt)/(Math.Cosh(3.68*H/Rt)*R);
               

              a.Add(ti*h[i-1]);
              b.Add(zr*h[i-1]);

              System.Console.WriteLine("F_p: ");
              Hz_p.ForEach(Console.WriteLine);
              System.Console.WriteLine("Hmid_panel: " +yn+" pir_p: "+ ti.ToString() +" " +zr.ToString());

              System.Console.WriteLine("Fir: ");
              a.ForEach(Console.WriteLine);

              System.Console.WriteLine("Fc: ");
              b.ForEach(Console.WriteLine);


              ti=0;
              zr=0;
            }

        

            List<double> av=new List<double>();
            List<double> bv=new List<double>();
            List<double> cv = new List<double>();
            List<double> dv=new List<double>();
            double fv = 0;
            double g2 = 0;
            double heigh2 = 0;
            double yn1 = 0;
            double yn2 = 0;
            double zh1 = 0;
            double zh2 = 0;
           
       

            // For i = 1 to numeropannelli, takes the top i panels. Shear is the sum of the last i
            // entries of a and b; moment is each force times its mid-height above the base of that
            // group. Entry i-1 therefore refers to the base of the top i panels.
            for (int i=1 ; i<=numeropannelli; i++)
            {
               for( int pc=1 ; pc<= i; pc = pc+1)
               {
               // Counts back from the end of the lists, so pc = 1 is the top panel.
               g2 = g2+a[a.Count-pc];fv=fv+b[b.Count-pc];
               }
               av.Add(g2);bv.Add(fv);
               g2=0;fv=0;
               zh1 = 0;
               zh2 = 0;

               // yn1 is rebuilt and reset on every pass of w, so yn2 has the same value for all w
               // in one i.
               for(int w=0; w<i; w=w+1)
               {
                   for(int d1 = 0; d1<numeropannelli-i; d1++)
                    {
                      yn1=yn1+h[d1];

                    }

               // yn2 is the base of the last i panels, the summed height of the panels below
               // them. Each of the last i panel forces is multiplied by its mid-height c minus yn2
               // to give the moment.
               yn2 = yn1;
               yn1=0;
               zh1 = zh1+a[numeropannelli-1-w]*(c[numeropannelli-1-w]-yn2);
               zh2 = zh2+b[numeropannelli-1-w]*(c[numeropannelli-1-w]-yn2);


               }
              cv.Add(zh1);dv.Add(zh2);
            }
           
            double[] a1 = av.ToArray();
            double[] b1 = bv.ToArray();
            double[] h1 = cv.ToArray();
            double[] h2 = dv.ToArray();
            // Reversal comes after the ToArray copies, so it changes only the printed order, not
            // M_p.
            cv.Reverse();
            dv.Reverse();
         

            // Impulsive plus convective, added directly rather than by square root of sum of
            // squares.
            for(int i=0 ; i<a1.Length ; i=i+1)
            {V_p.Add(a1[i]+b1[i]);
             M_p.Add(h1[i]+h2[i]);
            }

            
            System.Console.WriteLine("mir_p: ");
            cv.ForEach(Console.WriteLine);
            System.Console.WriteLine("mcp: ");
            dv.ForEach(Console.WriteLine);
            System.Console.WriteLine("Vp: ");
            V_p.ForEach(Console.WriteLine);
            System.Console.WriteLine("M_p : ");
            M_p.ForEach(Console.WriteLine);



           

            // Total pressure at each height: 1.2 times hydrostatic plus impulsive and convective,
            // plus 0.3 times vertical. All arrays share the z_ad length.
            for(int i=0 ; i<pt.Length; i=i+1)
            {
              pt[i]=1.2*ph[i]+1*(pir[i]+pc[i]+0.3*pvr[i]);
            }

            System.Console.WriteLine("pt");
            Guideline_EC8.Printarray(pt);



            List<double> periods = new List<double>();
            List<string> hdngs_periods = new List<string>();

            periods.Add(T_imp);
            periods.Add(alfa);
            periods.Add(T_vert);

            string[] period_headings = { "Impulsive Period", "Convective Period", "Vertical Period" };
            for (int i = 0; i < period_headings.Length; i++)
            {
              hdngs_periods.Add(period_headings[i]);
            }

            // Each pair of tables is rebuilt in a new local list and then assigned; the order of
            // values matches the order of headings.
            API650_hdngs_periods = hdngs_periods;
            API650_periods = periods;



           List<double> masses = new List<double>();
           List<string> hdngs_masses = new List<string>();
      
        
            masses.Add(qi);
            masses.Add(vc);
            masses.Add(xi);

       
            string[] mass_headings = { "Total contained mass of the fluid", "Impulsive Mass", "Convective Mass" };
            for (int i = 0; i < mass_headings.Length; i++)
            {
                hdngs_masses.Add(mass_headings[i]);
            }

            API650_hdngs_masses = hdngs_masses;
            API650_masses = masses;

            List<double> wave = new List<double>();
            List<string> hdngs_wave = new List<string>();
            wave.Add(d);

            string[] wave_headings = { "Max wave" };
            for (int i = 0; i < wave_headings.Length; i++)
            {
                hdngs_wave.Add(wave_headings[i]);
            }

            API650_hdngs_wave = hdngs_wave;
            API650_wave = wave;


            List<double> heights = new List<double>();
            List<string> hdngs_heights = new List<string>();



            heights.Add(yi);
            heights.Add(yc);


            string[] height_headings = { "Impulsive height" , "Convective height" };
            for (int i = 0; i < height_headings.Length; i++)
            {
                hdngs_heights.Add(height_headings[i]);
            }

            API650_hdngs_heights = hdngs_heights;
            API650_heights = heights;

            List<double> heights_prime = new List<double>();
            List<string> heights_hdngs_prime = new List<string>();


           
            heights_prime.Add(yig);
            heights_prime.Add(yic);

            string[] height_prime_headings = { "Impulsive height", "Convective height" };
            for (int i = 0; i < height_prime_headings.Length; i++)
            {
                heights_hdngs_prime.Add(height_prime_headings[i]);
            }

            API650_hdngs_heights_prime = heights_hdngs_prime;
            API650_heights_prime = heights_prime;

            List<double> shear = new List<double>();
            List<string> hdngs_shear = new List<string>();


            shear.Add(Vwi);
            shear.Add(Vwc);
            shear.Add(Vwt);

            string[] shear_headings = { "Impulsive Base shear", "Convective Base shear", "SRSS Base shear" };
            for (int i = 0; i < shear_headings.Length; i++)
            {
                hdngs_shear.Add(shear_headings[i]);
            }

            API650_hdngs_shear = hdngs_shear;
            API650_shear = shear;

            List<double> moment = new List<double>();
            List<string> hdngs_moment = new List<string>();
      


            moment.Add(mwi);
            moment.Add(mwc);
            moment.Add(mw_val);
        

            string[] moment_headings = { "Impulsive Base moment", "Convective Base moment", "SRSS Overturining moment" };
            for (int i = 0; i < moment_headings.Length; i++)
            {
                hdngs_moment.Add(moment_headings[i]);
            }

            API650_hdngs_moment = hdngs_moment;
            API650_moment = moment;

            List<double> moment_prime = new List<double>();
            List<string> hdngs_moment_prime = new List<string>();

            moment_prime.Add(Msi);
            moment_prime.Add(Msc);
            moment_prime.Add(Ms);
         
           

            string[] moment_prime_headings = { "Impulsive Base moment", "Convective Base moment", "SRSS Overturining moment" };
            for (int i = 0; i < moment_prime_headings.Length; i++)
            {
                hdngs_moment_prime.Add(moment_prime_headings[i]);
            }

            API650_hdngs_moment_prime = hdngs_moment_prime;
            API650_moment_prime = moment_prime;



            // Shell plus roof weight over the circumference π*Rt, scaled by 1000.
            double t1 = (mw + qc) * g / (Math.PI * Rt) * 1000;
            double Sv = Savr;
            double rho_eff = rhol * (1 - 0.4 * Sv);
            double tb = Gv.STInput.TankGeom.BottomThick;
            double fby = Gv.STInput.TankMatPr.BottomYield;
            // Fluid weight that can help resist uplift, reduced by 0.4 times the vertical
            // acceleration through rho_eff and taken as the smaller of two expressions. It uses
            // the bottom plate thickness and yield value.
            double t2 = Math.Min(99 * tb * Math.Sqrt(fby * H * rho_eff), 201.1 * H * Rt * rho_eff);
            // The SRSS overturning moment (moment[2]) enters the anchorage ratio.
            double M_srss = moment[2];


            // Anchorage ratio: overturning moment over Rt² times the resisting weights, with the
            // shell part also reduced by 0.4*Sv.
            double J = M_srss * 1000 / (Math.Pow(Rt, 2) * (t1 * (1 - 0.4 * Sv) + t2));

            string s1 = "";
            // Ranges: J <= 0.785, then up to 1.54, then above 1.54. If J is NaN no branch matches
            // and s1 stays empty.
            if (J <= 0.785)
            {
                s1 = "No calculated uplift. The tank is self-anchored.";
            }
            else if (J <= 1.54)
            {
                s1 = "Tank is uplifting, but is stable. The tank is self-anchored.";
            }
            else if (J > 1.54)
            {
                s1 = "Tank is not stable and cannot be sef-anchored.";
            }

            // Appended in fixed order; together with the message, this run adds 4 entries.
            API650_Ovrturn.Add(Convert.ToString(t1/1000));
            API650_Ovrturn.Add(Convert.ToString(t2/1000));
            API650_Ovrturn.Add(Convert.ToString(J));
            API650_Ovrturn.Add(s1);
         
        

        }
    }
}
