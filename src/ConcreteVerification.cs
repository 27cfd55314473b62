/*
 * Checks each concrete wall panel in bending by comparing the panel's seismic moment, taken from
 * the selected guideline's M_p list, with the moment resistance of the outer and of the inner
 * reinforcement. FlexCheck adds one entry per panel to each of the four shared static lists, so
 * the lists stay index-aligned until DeleteFlexCheck empties them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SeismoTank
{
    public static class ConcreteVerification
    {
        //these lists will be accessed and used when building the tables in the word file
        //be sure to clear them when starting a new calculation with different inputs, otherwise it just accumulates tables
        public static List<double> Concrete_MEd_all = new List<double>();
        public static List<double> Concrete_MRdext_all = new List<double>();
        public static List<double> Concrete_MRdint_all = new List<double>();
        public static List<string> status_all = new List<string>();
        public static void DeleteFlexCheck()
        {
            Concrete_MEd_all.Clear();
            Concrete_MRdext_all.Clear();
            Concrete_MRdint_all.Clear();
            status_all.Clear();
        }
        
        public static void FlexCheck(ref double rhow, ref int numeropannelli, ref double[] spessori, ref double[] altezze, ref double H, ref double R, ref double E, ref string fab_tolerance, ref double fy, ref double mr)
        {            
            // Action holds M_p in reverse order, so Action[j] = M_p[Count-1-j]; with three
            // entries, panel 1 reads M_p[2]. It gets one entry per Hz_p element, and if the
            // guideline string matches no branch it stays empty and the indexing below throws.
            List<double> Action = new List<double>();

            //the correct effective seismic height factor based on guidelines used
            if (Gv.STInput.Guideline == "EC8")
            {
                for (int i = 0; i < Guideline_EC8.Hz_p.Count; i++)
                {
                    Action.Add(Guideline_EC8.M_p[Guideline_EC8.M_p.Count() - 1 - i]);
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
                for (int i = 0; i < Guideline_NZSEE.Hz_p.Count; i++)
                {
                    Action.Add(Guideline_NZSEE.M_p[Guideline_NZSEE.M_p.Count() - 1 - i]);
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
                for (int i = 0; i < Guideline_ACI350.Hz_p.Count; i++)
                {
                    Action.Add(Guideline_ACI350.M_p[Guideline_ACI350.M_p.Count() - 1 - i]);
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
                for (int i = 0; i < Guideline_API650.Hz_p.Count; i++)
                {
                    Action.Add(Guideline_API650.M_p[Guideline_API650.M_p.Count() - 1 - i]);
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
                for (int i = 0; i < Guideline_AWWA.Hz_p.Count; i++)
                {
                    Action.Add(Guideline_AWWA.M_p[Guideline_AWWA.M_p.Count() - 1 - i]);
                }
            }

            int[] helpArr; // helping array to evaluate the size of the resulting array
            helpArr = new int[numeropannelli];

            for (int i = 1; i <= numeropannelli; i++) // rising order
            {
                helpArr[i - 1] = i; // fill the array with range elements
            }
            helpArr.Reverse();

            // Enumerable.Reverse yields the panel numbers from numeropannelli down to 1, so the
            // highest panel is stored first; numeropannelli must not exceed the length of Action.
            foreach (int i in helpArr.Reverse())
            {
                double MEd = Action[i - 1];
                double th = spessori[i - 1] / 1000;
                // The thickness is divided by 1000 and multiplied back, so d is the thickness
                // minus the cover in the units of spessori; for example, 300 and 40 give 260.
                double d = th * 1000 - Gv.STInput.TankMatPr.Cover;
                // The resistance is As times fy on a lever arm of 0.9d, and dividing by 10^6 turns
                // N·mm into kN·m for mm² and MPa; for example, 1000·0.9·260·500/10^6 = 117.
                double Mrd_ext = Gv.STInput.TankMatPr.AsExt * 0.9 * d * Gv.STInput.TankMatPr.Reinfyield / (10 * 10 * 10 * 10* 10 * 10);
                double Mrd_int = Gv.STInput.TankMatPr.AsInner * 0.9 * d * Gv.STInput.TankMatPr.Reinfyield / (10 * 10 * 10 * 10 * 10 * 10);
                // A ratio above 1 means the moment exceeds the resistance; a zero reinforcement
                // area gives infinity or NaN, and both fail the check below.
                double rho_ext = MEd / Mrd_ext;
                double rho_int = MEd / Mrd_int;

                Concrete_MEd_all.Add(MEd);
                Concrete_MRdext_all.Add(Mrd_ext);
                Concrete_MRdint_all.Add(Mrd_int);

                string Status;
                Status = "fail";
                if (rho_ext <= 1 && rho_int <= 1)
                {
                    Status = "pass";
                }
                status_all.Add(Status);                 
            }
        }
    }
}
