using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SeismoTank.Tests
{
    /// <summary>
    /// One test a job, through the analysis as the input page's Results button runs it.
    /// </summary>
    public class AnalysisTests
    {
        private const double g = 9.81;

        // First sloshing mode of a cylinder: 2π / √(1.8412 g tanh(1.8412 H/R) / R)
        private static double ConvectivePeriod(double H, double R)
        {
            return 2 * Math.PI / Math.Sqrt(1.8412 * g * Math.Tanh(1.8412 * H / R) / R);
        }

        private static double At(string guideline, string values, string heading)
        {
            var headings = (List<string>)Run.Field(guideline, "hdngs_" + values);
            var numbers = (List<double>)Run.Field(guideline, values);
            return numbers[headings.FindIndex(h => h.Trim().StartsWith(heading, StringComparison.OrdinalIgnoreCase))];
        }

        [Theory]
        [InlineData("EC8", "1st convective")]
        [InlineData("NZSEE", "1st convective")]
        [InlineData("ACI350", "Convective Period")]
        [InlineData("API650", "Convective Period")]
        [InlineData("AWWAW", "Convective Period")]
        [InlineData("AWWAB", "Convective Period")]
        public void EachGuidelineFillsItsResults(string guideline, string convective)
        {
            Run.Analysis(Run.Tank(guideline));

            Assert.Equal(guideline, Guideline_Definition.input_guideline);
            foreach (string values in new[] { "periods", "masses", "shear", "moment", "wave" })
            {
                Assert.Equal(((IList)Run.Field(guideline, "hdngs_" + values)).Count, ((IList)Run.Field(guideline, values)).Count);
            }
            Assert.InRange(At(guideline, "periods", convective), 0.99 * ConvectivePeriod(15, 15), 1.01 * ConvectivePeriod(15, 15));
            // ρ π R² H in tonnes; ACI350 gives the weight in kN
            double fluid = Math.PI * 15 * 15 * 15 * (guideline == "ACI350" ? g : 1);
            Assert.Equal(fluid, At(guideline, "masses", "Total contained"), 0);
            if (guideline != "ACI350")
            {
                Assert.Equal(g * 15, ((double[])Run.Field(guideline, "ph"))[0], 6);
            }
            // The impulsive and the (first listed) convective share never exceed the fluid
            var headings = (List<string>)Run.Field(guideline, "hdngs_masses");
            var masses = (List<double>)Run.Field(guideline, "masses");
            Func<string, double> share = part => masses[headings.FindIndex(h => h.Contains(part))];
            Assert.True(share("mpulsive") + share("onvective") <= fluid, share("mpulsive") + " + " + share("onvective") + " <= " + fluid);
            Assert.Equal(4, ((IList)Run.Field(guideline, "Ovrturn")).Count);
            Assert.Equal(3, BucklingVerification.status_all.Count);
        }

        [Theory]
        [InlineData("EC8")]
        [InlineData("NZSEE")]
        [InlineData("API650")]
        [InlineData("AWWAB")]
        public void PanelMomentsTakeTheCutBelowTheUpperPanels(string guideline)
        {
            Input input = Run.Tank(guideline);
            input.TankGeom.Panels.height = new List<double> { 7, 5, 3 };
            Run.Analysis(input);

            // The top panel alone acts at its own mid-height, 1.5 m above its base
            string code = guideline.StartsWith("AWWA") ? "AWWA" : guideline;
            var V_p = (List<double>)Run.Field(code, "V_p");
            var M_p = (List<double>)Run.Field(code, "M_p");
            Assert.Equal(V_p[0] * 1.5, M_p[0], 6);
        }

        [Theory]
        [InlineData("ACI350")]
        [InlineData("API650")]
        [InlineData("AWWAB")]
        public void OverturningRatioTakesTheSrssMoment(string guideline)
        {
            Run.Analysis(Run.Tank(guideline));

            // M / (D² (w (1 − 0.4 Sv) + wL)), with w and wL as listed in kN/m
            var overturning = (List<string>)Run.Field(guideline, "Ovrturn");
            double Sv = (double)Run.Field(guideline, "Savr");
            double M = ((List<double>)Run.Field(guideline, "moment"))[2];
            double expected = M / (30 * 30 * (double.Parse(overturning[0]) * (1 - 0.4 * Sv) + double.Parse(overturning[1])));
            Assert.Equal(expected, double.Parse(overturning[2]), 6);
        }

        [Theory]
        [InlineData("EC8")]
        [InlineData("NZSEE")]
        public void SquatTankKeepsItsResultsFinite(string guideline)
        {
            // H/R 0.27: the Bessel arguments of the impulsive series reach about 1200
            Input input = Run.Tank(guideline);
            input.TankGeom.Height = 4;
            input.TankGeom.Panels.height = new List<double> { 2, 1, 1 };
            Run.Analysis(input);

            foreach (string values in new[] { "masses", "shear", "moment" })
            {
                Assert.All((List<double>)Run.Field(guideline, values), x => Assert.False(double.IsNaN(x) || double.IsInfinity(x), values));
            }
            Assert.All((double[])Run.Field(guideline, "pir"), x => Assert.False(double.IsNaN(x)));
        }

        [Fact]
        public void Ec8SpectrumFeedsTheAnalysis()
        {
            Input input = Run.Tank("EC8");
            input.ImpPeriod = "Zero period";
            Run.Analysis(input);

            // At T = 0 the spectrum is ag S (soil B: S = 1.2), and 0.9 ag vertically
            Assert.Equal(0.3 * 1.2, Guideline_EC8.Sair, 9);
            Assert.Equal(0.9 * 0.3, Guideline_EC8.Savr, 9);
        }

        [Fact]
        public void Ntc18SpectrumFeedsTheAnalysis()
        {
            Input input = Run.Tank("EC8", "NTC18");
            input.ImpPeriod = "Zero period";
            Run.Analysis(input);

            // The site is the centre of the stand-in grid's south-west cell, at 475 years: the mean
            // of its four nodes' ag (tenths of g); soil A and T1 amplify nothing.
            double ag = (1.150 + 1.265 + 1.208 + 1.323) / 4 / 10;
            Assert.False(Var.warningOutTr || Var.warningOutGrid);
            Assert.Equal(ag, Var.ag, 9);
            Assert.Equal(ag, Guideline_EC8.Sair, 9);
            // At the 5.9 s sloshing period the ordinate is held at its floor, 0.2 ag
            Assert.Equal(0.2 * ag, Guideline_EC8.Sac1, 9);
        }

        [Fact]
        public void UserSpectraFeedTheAnalysis()
        {
            Input input = Run.Tank("EC8", "User-defined spectra");
            input.ImpPeriod = "Zero period";
            Run.Analysis(input);

            // The tables run linearly from T = 0 to 10 s: SaI 0.4..1.4, SaC 0.2..1.2, SaV 0.3..1.3
            Assert.Equal(0.4, Guideline_EC8.Sair, 9);
            Assert.Equal(0.3, Guideline_EC8.Savr, 9);
            Assert.Equal(0.2 + 0.1 * ConvectivePeriod(15, 15), Guideline_EC8.Sac1, 3);
        }

        [Fact]
        public void AccelerationRecordFeedsTheAnalysis()
        {
            Input input = Run.Tank("EC8", "Acceleration time-history");
            input.ImpPeriod = "Zero period";
            Run.Analysis(input);

            // A rigid oscillator follows the ground: the peaks of the horizontal and vertical records
            Assert.Equal(0.3, Guideline_EC8.Sair, 9);
            Assert.Equal(0.2, Guideline_EC8.Savr, 9);
            UserAcc record = input.SeismicDem.UserAData;
            double convective = SDoF.SDoF_TH(record.tH, record.agH, Guideline_EC8.EC8_periods[2], 0.005);
            Assert.Equal(convective, Guideline_EC8.Sac1, 9);
        }

        [Fact]
        public void FluidDampingFollowsTheChosenMethod()
        {
            Input input = Run.Tank("EC8");
            Run.Analysis(input);
            Assert.Equal(0.5, input.FluidMatPr.Damping);

            var damping = new Dictionary<string, double>();
            foreach (string method in new[] { "Mikishev and Dorozhkin (1961)", "Stephens et al. (1962)", "Miles (1956)" })
            {
                foreach (double viscosity in new[] { 1.0, 4.0 })
                {
                    input = Run.Tank("EC8");
                    input.FluidMatPr.DampingDef = method;
                    input.FluidMatPr.Damping = viscosity;
                    Run.Analysis(input);
                    damping[method + viscosity] = input.FluidMatPr.Damping;
                }
                // The damping grows with the square root of the viscosity
                Assert.True(damping[method + 1.0] > 0);
                Assert.Equal(2 * damping[method + 1.0], damping[method + 4.0], 9);
            }
            Assert.NotEqual(damping["Miles (1956)1"], damping["Stephens et al. (1962)1"]);
            // H = R: the depth term of Mikishev and Dorozhkin is 1 + 0.318 / sinh(1.8412) (1 + 0)
            double deep = 0.7925916165976389 * Math.Sqrt(1e-6 / Math.Sqrt(Math.Pow(15, 3) * 9.81)) * 100;
            Assert.Equal(deep * (1 + 0.318 / Math.Sinh(1.8412)), damping["Mikishev and Dorozhkin (1961)1"], 9);
        }

        [Fact]
        public void BucklingOfAFlexibleTankReadsTheFlexiblePressures()
        {
            Run.Analysis(Run.Tank("EC8", "EC8", "Rigid"));
            double rigid = BucklingVerification.ratioA_all[0];
            Run.Analysis(Run.Tank("EC8", "EC8", "Flexible"));
            double flexible = BucklingVerification.ratioA_all[0];

            // The flexible impulsive pressure adds to the shear and moment on each course
            Assert.True(flexible > rigid, flexible + " > " + rigid);
        }

        [Fact]
        public void BucklingWeighsTheShellAboveEachCourse()
        {
            // At the zero period no result of the top course depends on the courses below it
            Input input = Run.Tank("EC8");
            input.ImpPeriod = "Zero period";
            Run.Analysis(input);
            double even = BucklingVerification.ratioA_all[0];
            input = Run.Tank("EC8");
            input.ImpPeriod = "Zero period";
            input.TankGeom.Panels.thickness = new List<double> { 40, 20, 20 };
            Run.Analysis(input);

            Assert.Equal(even, BucklingVerification.ratioA_all[0], 9);
        }

        private static List<string> Results(string guideline)
        {
            string code = guideline.StartsWith("AWWA") ? "AWWA" : guideline;
            var results = new List<string>();
            foreach (Type type in new[] { typeof(Gv).Assembly.GetType("SeismoTank.Guideline_" + code), typeof(BucklingVerification), typeof(Guideline_Definition) })
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.GetValue(null) is IEnumerable && !(f.GetValue(null) is string)))
                {
                    results.Add(field.Name + ": " + string.Join(" ", ((IEnumerable)field.GetValue(null)).Cast<object>()));
                }
            }
            return results;
        }

        [Theory]
        [InlineData("EC8")]
        [InlineData("NZSEE")]
        [InlineData("ACI350")]
        [InlineData("API650")]
        [InlineData("AWWAB")]
        public void ASecondAnalysisReplacesTheResults(string guideline)
        {
            // H/R 1.5 and R/t 1000: the automatic assumption sits on the flexible side of the table
            Input input = Run.Tank(guideline, "EC8", "Automatic");
            input.TankGeom.Radius = 10;
            input.TankGeom.Panels.thickness = new List<double> { 10, 10, 10 };
            Run.Analysis(input);
            List<string> first = Results(guideline);
            Run.Analysis(input);

            Assert.Equal(1, Var.IsAnalysisPerformed);
            Assert.Equal(first, Results(guideline));
        }

        [Fact]
        public void ExportTableBecomesAnArrayUnderItsHeader()
        {
            DataTable table = new DataTable();
            table.Columns.Add("z/H");
            table.Columns.Add("Total [kPa]");
            table.Rows.Add("0", "147.15");
            table.Rows.Add("1", "0");

            object[,] array = DefPanel.CreateArrayFromDataTable(table);

            Assert.Equal(new object[,] { { "z/H", "Total [kPa]" }, { "0", "147.15" }, { "1", "0" } }, array);
        }
    }
}
