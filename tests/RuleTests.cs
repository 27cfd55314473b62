using System;
using System.Collections.Generic;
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

            // Between two tabulated periods ag follows a straight line in log-log
            Ntc18_Spectra.ParamNTC(12.45, 41.85, 'A', "T1", 300);
            double ag201 = (0.850 + 0.935 + 0.892 + 0.978) / 40, ag475 = (1.150 + 1.265 + 1.208 + 1.323) / 40;
            Assert.Equal(Math.Log10(300.0 / 201) / Math.Log10(475.0 / 201), Math.Log10(Var.ag / ag201) / Math.Log10(ag475 / ag201), 6);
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
        public void AutomaticAssumptionFollowsTheTankProportions(string guideline, double H, double R, double t, string expected)
        {
            // H/R below 0.5 is rigid and above 6 flexible; between them R/t is held against the
            // limit of the H/R row, 800 at H/R = 1.5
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
