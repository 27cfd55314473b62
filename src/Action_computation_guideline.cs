/*
 * Runs the seismic analysis for the guideline code held in Guideline_Definition.input_guideline.
 * Each guideline routine gets the shared density, course, geometry and material fields of
 * Guideline_Definition by reference, plus STInput.SeismicDem.Definition. When
 * Var.IsAnalysisPerformed is 1, the buckling result lists and the selected guideline's Delete are
 * run first, and then the routine is called. Otherwise the same routine is called without that
 * step. A code other than EC8, NZSEE, ACI350, API650, AWWAW or AWWAB runs nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using static SeismoTank.Gv;

namespace SeismoTank
{
    public static class Action_computation_guideline
    {
        /// <summary>
        /// Branches on the static Guideline_Definition.input_guideline. The routines receive the
        /// shared fields by ref, so they can read and write them in place.
        /// </summary>
        public static void Action_computation(ref string input_guideline)
        {
            // C# string equality is exact and case-sensitive, so "ec8" or a code with trailing
            // spaces matches no branch.
            if (Guideline_Definition.input_guideline == "EC8")
            {
                // IsAnalysisPerformed is an int flag, and only the value 1 triggers the clearing
                // step.
                if (Var.IsAnalysisPerformed == 1)
                {
                    // The buckling lists must be emptied before a new run because
                    // BucklingVerification.check_buckling only appends. Without this, rows from
                    // the earlier run would stay ahead of the new ones.
                    BucklingVerification.DeleteBucklingVerification();
                    Guideline_EC8.Delete();


                    // EC8 and NZSEE are the only routines that receive both tank_type and
                    // Timp_type.
                    Guideline_EC8.EC8_circ(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v, ref Guideline_Definition.tank_type, ref Guideline_Definition.Timp_type);
                }
                else
                {
                    // When the flag is not 1, this is the same call without clearing either result
                    // store.
                    Guideline_EC8.EC8_circ( ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze,  ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v, ref Guideline_Definition.tank_type, ref Guideline_Definition.Timp_type);
                    }
             }

            else if (Guideline_Definition.input_guideline == "NZSEE")
            {
                if (Var.IsAnalysisPerformed == 1)
                {
                    BucklingVerification.DeleteBucklingVerification();
                    Guideline_NZSEE.Delete();


                    // Takes the same argument list as the EC8 routine.
                    Guideline_NZSEE.NZSEE_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v, ref Guideline_Definition.tank_type, ref Guideline_Definition.Timp_type);
                }
                else
                {
                    Guideline_NZSEE.NZSEE_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v, ref Guideline_Definition.tank_type, ref Guideline_Definition.Timp_type);
                }
            }

            else if (Guideline_Definition.input_guideline == "ACI350")
            {
                if (Var.IsAnalysisPerformed == 1)
                {
                    BucklingVerification.DeleteBucklingVerification();
                    Guideline_ACI350.Delete();

                    // ACI350 and AWWA receive neither tank_type nor Timp_type.
                    Guideline_ACI350.ACI350_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v);
                }
                else
                {
                    Guideline_ACI350.ACI350_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v);
                }
            }

            else if (Guideline_Definition.input_guideline == "API650")
            {
                if (Var.IsAnalysisPerformed == 1)
                {
                    BucklingVerification.DeleteBucklingVerification();
                    Guideline_API650.Delete();


                    // API650 receives Timp_type but not tank_type.
                    Guideline_API650.API650_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v, ref Guideline_Definition.Timp_type);
                }
                else
                {
                    Guideline_API650.API650_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v, ref Guideline_Definition.Timp_type);
                }
            }

            else if (Guideline_Definition.input_guideline == "AWWAW" || Guideline_Definition.input_guideline == "AWWAB")
            {
                if (Var.IsAnalysisPerformed == 1)
                {
                    BucklingVerification.DeleteBucklingVerification();
                    Guideline_AWWA.Delete();

                    // AWWAW and AWWAB share this routine and its Delete. The variant code is not
                    // among the arguments passed here.
                    Guideline_AWWA.AWWA_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v);
                }
                else
                {
                    Guideline_AWWA.AWWA_circ_rigid(ref Guideline_Definition.rhol, ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, STInput.SeismicDem.Definition, ref Guideline_Definition.v);
                }
            }
        }
    }
}
