using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SeismoTank.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Ec8SpectrumBranches()
        {
            // Type 1, soil A: S = 1, TB 0.15, TC 0.4, TD 2; 5 % damping gives η = 1
            Func<double, double> horizontal = T => Ec8_Spectra.Calc_spectrum(0.2, T, 5, 1, 'A', 1, "horizontal");
            Assert.Equal(0.2, horizontal(0), 9);
            Assert.Equal(0.2 * 2.5, horizontal(0.3), 9);
            Assert.Equal(0.2 * 2.5 * 0.4 / 1, horizontal(1), 9);
            Assert.Equal(0.2 * 2.5 * 0.4 * 2 / 9, horizontal(3), 9);
            // The vertical plateau (0.05 to 0.15 s) stands on 0.9 ag
            Assert.Equal(0.9 * 0.2 * 2.5, Ec8_Spectra.Calc_spectrum(0.2, 0.1, 5, 1, 'A', 1, "vertical"), 9);
            // 10 % damping scales the plateau by √(10 / 15), and q divides it
            Assert.Equal(0.2 * 2.5 * Math.Sqrt(10.0 / 15), Ec8_Spectra.Calc_spectrum(0.2, 0.3, 10, 1, 'A', 1, "horizontal"), 9);
            Assert.Equal(0.2 * 2.5 / 2, Ec8_Spectra.Calc_spectrum(0.2, 0.3, 5, 2, 'A', 1, "horizontal"), 9);
            // The spectrum that keeps its corner values reads the vertical plateau the same way
            Assert.Equal(0.9 * 0.2 * 2.5, Ec8_Spectra.EC8_spectra_function(0.2, 0.1, 5, 1, 'A', 1, "vertical"), 9);
        }

        [Fact]
        public void Ntc18SiteRules()
        {
            Gv.STInput = Run.Tank("EC8", "NTC18");

            Ntc18_Spectra.ParamNTC(12.45, 41.85, 'A', "T1", 20);
            Assert.True(Var.warningOutTr);
            Assert.Equal(0, Var.ag);

            Ntc18_Spectra.ParamNTC(13.45, 41.85, 'A', "T1", 475);
            Assert.False(Var.warningOutTr);
            Assert.True(Var.warningOutGrid);
            Assert.Equal(0, Var.ag);

            // Soil C and ridge T4 amplify ag by Ss St; the plateau adds F0
            Ntc18_Spectra.ParamNTC(12.45, 41.85, 'C', "T4", 475);
            Assert.False(Var.warningOutGrid);
            double Ss = Math.Min(1.5, Math.Max(1, 1.70 - 0.6 * Var.F0 * Var.ag));
            Assert.Equal(Ss, Var.Ss, 9);
            Assert.Equal(1.4, Var.St);
            Assert.Equal(1.05 * Math.Pow(Var.TcStar, -0.33), Var.Cc, 9);
            Assert.Equal(Var.ag * Ss * 1.4, Ntc18_Spectra.Calc_spectrum(0, 1, "horizontal"), 9);
            double TC = Var.Cc * Var.TcStar;
            Assert.Equal(Var.ag * Ss * 1.4 * Var.F0, Ntc18_Spectra.Calc_spectrum(0.9 * TC, 1, "horizontal"), 9);
            // The vertical spectrum also starts from ag S at T = 0
            Assert.Equal(Var.ag * Ss * 1.4, Ntc18_Spectra.Calc_spectrum(0, 1, "vertical"), 9);

            // Between two tabulated periods ag follows a straight line in log-log
            Ntc18_Spectra.ParamNTC(12.45, 41.85, 'A', "T1", 300);
            double ag201 = (0.850 + 0.935 + 0.892 + 0.978) / 40, ag475 = (1.150 + 1.265 + 1.208 + 1.323) / 40;
            Assert.Equal(Math.Log10(300.0 / 201) / Math.Log10(475.0 / 201), Math.Log10(Var.ag / ag201) / Math.Log10(ag475 / ag201), 6);
        }

        [Fact]
        public void RigidOrFlexibleFollowsTheBoundOfTheNextRowUp()
        {
            // H/R 1.2 takes the 1.5 row, bound 800
            Assert.Equal("Rigid", NumericTools.RigidFlex(1.2, 500));
            Assert.Equal("Flexible", NumericTools.RigidFlex(1.2, 900));
        }

        private static void Rectangular(double H, double width, params double[] heights)
        {
            Gv.STInput = Run.Tank("EC8");
            Gv.STInput.SeismicDem.RectDirAnalyse = "Width direction";
            double rhol = 1000, rhow = 7860, E = 210000, v = 0.3, depth = 10;
            int n = heights.Length;
            double[] thickness = heights.Select(x => 20.0).ToArray();
            string type = "Rigid", period = "Impulsive period";
            Pressure.Delete();
            Pressure.Rect(ref rhol, ref rhow, ref n, ref thickness, ref heights, ref H, ref width, ref depth, ref E, "EC8", ref v, ref type, ref period);
        }

        [Fact]
        public void RectangularTankModesPanelsAndOverturning()
        {
            Rectangular(6, 10, 3, 3, 3);
            double[] freeboard = (double[])Pressure.pc.Clone();
            Rectangular(6, 10, 4, 2);

            // The convective pressure depends on the liquid alone, not on the wall above it
            Assert.Equal(freeboard, Pressure.pc);
            // First sloshing mode: M 2 tanh(λh) / (λ³ h), λ = π/2, h = H / (width/2) = 1.2
            double lambda = Math.PI / 2, M = 1.0 * 10 * 10 * 6;
            Assert.Equal(M * 2 * Math.Tanh(lambda * 1.2) / (Math.Pow(lambda, 3) * 1.2), Pressure.EC8_masses[3], 6);
            // The top panel alone acts at its mid-height, 1 m above its base
            Assert.Equal(Pressure.V_p[0] * 1, Pressure.M_p[0], 6);
            // A run after Delete lists its own overturning check alone
            Assert.Equal(4, Pressure.EC8_Ovrturn.Count);
        }

        [Fact]
        public void ShallowRectangularTankKeepsItsImpulsiveResultsFinite()
        {
            // H over half the width is 0.1: the Bessel arguments reach about 1600
            Rectangular(1, 20, 1);
            Assert.All(Pressure.pir, x => Assert.False(double.IsNaN(x)));
            Assert.All(Pressure.EC8_masses, x => Assert.False(double.IsNaN(x)));
        }

        [Fact]
        public void ConcreteCheckReadsTheAci350PanelMoments()
        {
            Gv.STInput = Run.Tank("ACI350");
            Gv.STInput.TankMatPr.Cover = 40;
            Gv.STInput.TankMatPr.AsExt = 1000;
            Gv.STInput.TankMatPr.AsInner = 1000;
            Gv.STInput.TankMatPr.Reinfyield = 450;
            Guideline_NZSEE.Hz_p = new List<double>();
            Guideline_ACI350.Hz_p = new List<double> { 0, 5, 10 };
            Guideline_ACI350.M_p = new List<double> { 10, 60, 150 };
            double rhow = 2500, H = 15, R = 15, E = 30000, fy = 450, mr = 0;
            int n = 3;
            double[] thickness = { 300, 300, 300 }, heights = { 5, 5, 5 };
            string tolerance = "Normal";
            ConcreteVerification.DeleteFlexCheck();
            ConcreteVerification.FlexCheck(ref rhow, ref n, ref thickness, ref heights, ref H, ref R, ref E, ref tolerance, ref fy, ref mr);

            // 1000 mm² × 0.9 × 260 mm × 450 MPa = 105.3 kNm on each face
            Assert.Equal(new List<double> { 10, 60, 150 }, ConcreteVerification.Concrete_MEd_all);
            Assert.Equal(new List<string> { "pass", "pass", "fail" }, ConcreteVerification.status_all);
        }

        [Fact]
        public void RigidOscillatorReturnsThePeakOfTheRecord()
        {
            double[] t = { 0, 0.01, 0.02, 0.03 };
            Assert.Equal(0.4, SDoF.SDoF_TH(t, new[] { 0, 0.1, -0.4, 0.2 }, 0, 0.05));
        }

        [Theory]
        [InlineData("ACI350")]
        [InlineData("API650")]
        [InlineData("AWWAW")]
        public void RecordDampingIsReadAsAPercentage(string guideline)
        {
            Input input = Run.Tank(guideline, "Acceleration time-history");
            Run.Analysis(input);

            // The fluid's 0.5 % damping acts at the convective period, the second period listed
            UserAcc record = input.SeismicDem.UserAData;
            double period = ((List<double>)Run.Field(guideline, "periods"))[1];
            Assert.Equal(SDoF.SDoF_TH(record.tH, record.agH, period, 0.005), (double)Run.Field(guideline, "Sac1"), 9);
        }

        [Fact]
        public void Api650ImpulsivePeriodIsInSeconds()
        {
            Run.Analysis(Run.Tank("API650"));

            // (1/√2000) Ci H / √(tu/D) √ρ / √E, tu in mm, ρ in kg/m³, E in MPa; Ci is 6.36 at H/R = 1
            double expected = 1 / Math.Sqrt(2000) * 6.36 * 15 / Math.Sqrt(20.0 / 30) * Math.Sqrt(1000) / Math.Sqrt(210000);
            Assert.Equal(expected, Guideline_API650.API650_periods[0], 6);
        }

        [Fact]
        public void Aci350PeriodsTakeTheWallThicknessInMillimetres()
        {
            Run.Analysis(Run.Tank("ACI350"));

            // Cw at H/D = 0.5; Ci = Cw √(t/10R) with t in mm; ω = Ci/H √(1000 E/ρ), E in MPa, ρ in t/m³
            double x = 0.5;
            double Cw = 0.09375 + 0.2039 * x - 0.1034 * x * x - 0.1253 * Math.Pow(x, 3) + 0.1267 * Math.Pow(x, 4) - 0.03186 * Math.Pow(x, 5);
            double Ci = Cw * Math.Sqrt(20 / (10.0 * 15));
            double impulsive = 2 * Math.PI / (Ci / 15 * Math.Sqrt(1000 * 210000 / 7.86));
            // 2π √(γl D H² / (2 g t E)), γl in kN/m³
            double vertical = 2 * Math.PI * Math.Sqrt(9.81 * 30 * 15 * 15 / (2 * 9.81 * 20 * 210000));
            List<double> periods = Guideline_ACI350.ACI350_periods;
            Assert.Equal(impulsive, periods[0], 6);
            Assert.Equal(vertical, periods[2], 6);
        }

        [Theory]
        [InlineData("EC8", 5, 15, 20, "Rigid")]
        [InlineData("EC8", 15, 10, 10, "Flexible")]
        [InlineData("EC8", 15, 10, 20, "Rigid")]
        [InlineData("EC8", 30, 4, 20, "Flexible")]
        [InlineData("NZSEE", 5, 15, 20, "Rigid")]
        [InlineData("NZSEE", 15, 10, 10, "Flexible")]
        [InlineData("NZSEE", 15, 10, 20, "Rigid")]
        [InlineData("NZSEE", 30, 4, 20, "Flexible")]
        [InlineData("NZSEE", 35, 10, 25, "Flexible")]
        public void AutomaticAssumptionFollowsTheTankProportions(string guideline, double H, double R, double t, string expected)
        {
            // H/R below 0.5 is rigid and above 6 flexible; between them R/t is held against the
            // limit of the next H/R row up, 800 at H/R = 1.5 and 250 at 3.5
            Input input = Run.Tank(guideline, "EC8", "Automatic");
            input.TankGeom.Height = H;
            input.TankGeom.Radius = R;
            input.TankGeom.Panels.height = new List<double> { H / 3, H / 3, H / 3 };
            input.TankGeom.Panels.thickness = new List<double> { t, t, t };
            Run.Analysis(input);

            Assert.Equal(expected, Run.Field(guideline, "tank_type"));
        }
    }
}
