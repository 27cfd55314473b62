/*
 * Builds one fixed tank input and runs the seismic analysis on it through static state shared by
 * the analysis classes. Tank returns a fresh Input, Analysis publishes it to Gv.STInput and then
 * runs damping, the optional NTC18 site parameters, the guideline definition, the action
 * computation and the buckling check in that order. Field reads a guideline class's public static
 * results by reflection. Because every run writes the same statics, the assembly attribute below
 * makes tests run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeismoTank.Tests
{
    /// <summary>
    /// Builds the input that the input page builds and runs the analysis in the order its Results
    /// button does, less the WPF parts (clearing the results page's grids, navigation).
    /// </summary>
    internal static class Run
    {
        /// <summary>
        /// Every demand data set is filled, so any Definition value finds its data. The three
        /// 5-unit panels add up to the tank Height of 15.
        /// </summary>
        public static Input Tank(string guideline, string demand = "EC8", string assumption = "Rigid")
        {
            Input input = new Input();
            input.Guideline = guideline;
            input.Assumption = assumption;
            input.ImpPeriod = "Impulsive period";
            input.TankMatPr = new TankMatProp { Density = 7860, Young = 210000, Yield = 275, Poisson = 0.3, Damping = 2, RoofMass = 2, Fabrication = "Excellent", BottomYield = 275 };
            input.FluidMatPr = new FluidMatProp { Density = 1000, DampingDef = "User-defined", Damping = 0.5 };
            input.TankGeom = new TankGeometry { Height = 15, Radius = 15, BottomThick = 10, numpanels = 3 };
            input.TankGeom.Panels = new panels { num = new List<int> { 1, 2, 3 }, height = new List<double> { 5, 5, 5 }, thickness = new List<double> { 20, 20, 20 } };
            input.SeismicDem = new SeismicDemand { Definition = demand };
            input.SeismicDem.EC8Dat = new EC8Data { SpecType = 1, qi = 1, qc = 1, qv = 1, pga = 0.3, SoilType = 'B' };
            input.SeismicDem.NTC18Dat = new NTC18Data { Latitude = 41.85, Longitude = 12.45, ReturnPer = 475, qi = 1, qc = 1, qv = 1, SoilType = 'A', TopCat = "T1" };
            input.SeismicDem.UserSData = new UserSpectra { T1 = new double[] { 0, 10 }, SaI = new double[] { 0.4, 1.4 }, SaC = new double[] { 0.2, 1.2 }, SaV = new double[] { 0.3, 1.3 } };
            // Gives 1001 time points spaced 0.01 from 0 to 10. The horizontal record is a 1 Hz
            // sine with amplitude 0.3, and the vertical one is a 2.5 Hz sine with amplitude 0.2.
            double[] t = Enumerable.Range(0, 1001).Select(i => i * 0.01).ToArray();
            input.SeismicDem.UserAData = new UserAcc { tH = t, agH = t.Select(x => 0.3 * System.Math.Sin(2 * System.Math.PI * x)).ToArray(), tV = t, agV = t.Select(x => 0.2 * System.Math.Sin(5 * System.Math.PI * x)).ToArray() };
            return input;
        }

        /// <summary>
        /// A public static field of the guideline's class, such as Field("AWWAB", "periods") for
        /// Guideline_AWWA.AWWA_periods; a name without a match is looked up as it stands.
        /// </summary>
        public static object Field(string guideline, string name)
        {
            // Any guideline starting with AWWA maps to Guideline_AWWA. For example, "AWWAB" gives
            // code "AWWA".
            string code = guideline.StartsWith("AWWA") ? "AWWA" : guideline;
            System.Type type = typeof(Gv).Assembly.GetType("SeismoTank.Guideline_" + code);
            // Tries the prefixed name first, so "periods" becomes AWWA_periods. Only if that is
            // absent does it look up the bare name.
            FieldInfo field = type.GetField(code + "_" + name) ?? type.GetField(name);
            return field.GetValue(null);
        }

        public static void Analysis(Input input)
        {
            // The static steps below read the input from here, so it must be set first.
            Gv.STInput = input;
            string method = input.FluidMatPr.DampingDef;
            double H = input.TankGeom.Height;
            double R = input.TankGeom.Radius;
            Seismic_Demand_Definition.EvaluateDamping(ref method, ref H, ref R);
            // Replaces the Damping given in Tank with the value computed by EvaluateDamping.
            input.FluidMatPr.Damping = Seismic_Demand_Definition.csil;
            if (input.SeismicDem.Definition == "NTC18")
            {
                NTC18Data site = input.SeismicDem.NTC18Dat;
                Ntc18_Spectra.ParamNTC(site.Longitude, site.Latitude, site.SoilType, site.TopCat, site.ReturnPer);
            }
            // The flag is set only at the end of a run, so the panel tables are cleared on the
            // second and later runs in the process.
            if (Var.IsAnalysisPerformed == 1)
            {
                Guideline_Definition.panelTable.Clear();
                Guideline_Definition.heightpanelTable.Clear();
                Guideline_Definition.thickpanelTable.Clear();
            }
            string guideline = input.Guideline;
            // The guideline definition fills the statics that the action computation and the
            // buckling check read, so their order matters.
            Guideline_Definition.input_guideline = Guideline_Definition.Action_guideline(ref guideline);
            Action_computation_guideline.Action_computation(ref Guideline_Definition.input_guideline);
            BucklingVerification.check_buckling(ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, ref Guideline_Definition.fab_tolerance, ref Guideline_Definition.fy, ref Guideline_Definition.mr);
            Var.IsAnalysisPerformed = 1;
        }
    }
}
