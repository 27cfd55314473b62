/*
 * Collects the tank, fluid and seismic input from the page's boxes and the panel grid, runs the
 * analysis chain and opens the results page. RunButton_Click builds one Input object, shares it
 * through Gv.STInput and replaces its fluid damping with Seismic_Demand_Definition.csil. For NTC18
 * it loads the site values into Var and stops with a message when the return period or the site is
 * out of range. It then clears an earlier run's tables, runs the guideline computation and the
 * buckling check in that order, resets the Var flags and navigates the main window's frame to
 * Page1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SeismoTank
{
    //This page takes the input data and runs the analysis
    public partial class Page0 : System.Windows.Controls.Page
    {
        /// <summary>
        /// Wall panels, bottom first: number, height in m and thickness in mm.
        /// </summary>
        public ObservableCollection<ThreeColumn_grid> panelRows = new ObservableCollection<ThreeColumn_grid>
        {
            new ThreeColumn_grid("1", "5", "20"),
            new ThreeColumn_grid("2", "5", "20"),
            new ThreeColumn_grid("3", "5", "20"),
        };

        public Page0()
        {
            InitializeComponent();
            // The grid edits these rows in place, so RunButton_Click reads the panels as currently
            // typed.
            Panels.ItemsSource = panelRows;
        }

        // Columns of numbers, one row per line, split on spaces, tabs or semicolons
        private static double[][] ReadColumns(string text, int columns)
        {
            List<double[]> rows = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split(new[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Convert.ToDouble).ToArray())
                .Where(row => row.Length > 0).ToList();
            // Transposes the rows into columns. With "0 0.4 0.2 0.3" and "10 1.4 1.2 1.3" and
            // columns 4, this gives {0,10}, {0.4,1.4}, {0.2,1.2}, {0.3,1.3}. Extra numbers on a
            // line are ignored, a line with fewer than columns numbers throws, and empty text
            // gives empty arrays.
            return Enumerable.Range(0, columns).Select(j => rows.Select(row => row[j]).ToArray()).ToArray();
        }

        // Definition of the run: input, fluid damping, NTC18 site, analysis, buckling, results page
        private void RunButton_Click(object sender, RoutedEventArgs e)
        {
            // Every box is parsed whatever Demand is set to, so each numeric box must hold a
            // number; one that does not throws here, before Gv.STInput or any result changes.
            Input input = new Input();
            input.Guideline = Guidelin.Text;
            input.Assumption = Assumption.Text;
            input.ImpPeriod = ImpPeriod.Text;

            input.TankMatPr = new TankMatProp();
            input.TankMatPr.Density = Convert.ToDouble(Density_Mat.Text);
            input.TankMatPr.Young = Convert.ToDouble(YoungMod.Text);
            input.TankMatPr.Yield = Convert.ToDouble(YieldStress.Text);
            input.TankMatPr.Poisson = Convert.ToDouble(Poissonn.Text);
            input.TankMatPr.Damping = Convert.ToDouble(Damping.Text);
            input.TankMatPr.RoofMass = Convert.ToDouble(RoofMass.Text);
            input.TankMatPr.Fabrication = Fabrication.Text;
            input.TankMatPr.BottomYield = Convert.ToDouble(BottomYield.Text);

            input.FluidMatPr = new FluidMatProp();
            input.FluidMatPr.Density = Convert.ToDouble(Density_Fluid.Text);
            input.FluidMatPr.DampingDef = damping_definitio.Text;
            input.FluidMatPr.Damping = Convert.ToDouble(Damping_Fluid.Text);

            input.TankGeom = new TankGeometry();
            input.TankGeom.Height = Convert.ToDouble(Fluid_Height.Text);
            input.TankGeom.Radius = Convert.ToDouble(Tank_Radius.Text);
            input.TankGeom.BottomThick = Convert.ToDouble(BottomThick.Text);
            input.TankGeom.Panels = new panels();
            // Rows keep the grid order, bottom panel first, and the three lists stay index-aligned
            // with numpanels.
            input.TankGeom.Panels.num = panelRows.Select(row => Convert.ToInt32(row.C1)).ToList();
            input.TankGeom.Panels.height = panelRows.Select(row => Convert.ToDouble(row.C2)).ToList();
            input.TankGeom.Panels.thickness = panelRows.Select(row => Convert.ToDouble(row.C3)).ToList();
            input.TankGeom.numpanels = panelRows.Count;

            input.SeismicDem = new SeismicDemand();
            input.SeismicDem.Definition = Demand.Text;
            input.SeismicDem.EC8Dat = new EC8Data();
            input.SeismicDem.EC8Dat.SpecType = Convert.ToInt32(SpecType.Text);
            input.SeismicDem.EC8Dat.qi = Convert.ToDouble(q_i.Text);
            input.SeismicDem.EC8Dat.qc = Convert.ToDouble(q_c.Text);
            input.SeismicDem.EC8Dat.qv = Convert.ToDouble(q_v.Text);
            input.SeismicDem.EC8Dat.pga = Convert.ToDouble(pga.Text);
            // Only the first character of the soil box is kept; an empty box throws.
            input.SeismicDem.EC8Dat.SoilType = Soil.Text[0];
            input.SeismicDem.NTC18Dat = new NTC18Data();
            input.SeismicDem.NTC18Dat.Latitude = Convert.ToDouble(Latitude.Text);
            input.SeismicDem.NTC18Dat.Longitude = Convert.ToDouble(Longitude.Text);
            input.SeismicDem.NTC18Dat.ReturnPer = Convert.ToDouble(ReturnPer.Text);
            // NTC18 reuses the behaviour factors and soil typed for EC8, so one set of boxes
            // serves both definitions.
            input.SeismicDem.NTC18Dat.qi = input.SeismicDem.EC8Dat.qi;
            input.SeismicDem.NTC18Dat.qc = input.SeismicDem.EC8Dat.qc;
            input.SeismicDem.NTC18Dat.qv = input.SeismicDem.EC8Dat.qv;
            input.SeismicDem.NTC18Dat.SoilType = input.SeismicDem.EC8Dat.SoilType;
            input.SeismicDem.NTC18Dat.TopCat = TopCat.Text;
            double[][] spectra = ReadColumns(UserSpectra.Text, 4);
            input.SeismicDem.UserSData = new UserSpectra();
            input.SeismicDem.UserSData.T1 = spectra[0];
            input.SeismicDem.UserSData.SaI = spectra[1];
            input.SeismicDem.UserSData.SaC = spectra[2];
            input.SeismicDem.UserSData.SaV = spectra[3];
            double[][] horizontal = ReadColumns(AccHorizontal.Text, 2);
            double[][] vertical = ReadColumns(AccVertical.Text, 2);
            input.SeismicDem.UserAData = new UserAcc();
            input.SeismicDem.UserAData.tH = horizontal[0];
            input.SeismicDem.UserAData.agH = horizontal[1];
            input.SeismicDem.UserAData.tV = vertical[0];
            input.SeismicDem.UserAData.agV = vertical[1];
            // Gv.STInput refers to this same object, so the damping written into input.FluidMatPr
            // below is also seen through Gv.STInput.
            Gv.STInput = input;

            // The guidelines read FluidMatPr.Damping as a percentage; for the other methods the box
            // holds the viscosity that EvaluateDamping turns into it.
            string dampingMethod = input.FluidMatPr.DampingDef;
            double H = input.TankGeom.Height;
            double R = input.TankGeom.Radius;
            // Locals are passed so the ref call cannot alter the input's own fields. With a
            // viscosity method the damping grows with the square root of the viscosity: 4 gives
            // twice the value that 1 gives. An EC8 guideline damping of 0.5 stays 0.5.
            Seismic_Demand_Definition.EvaluateDamping(ref dampingMethod, ref H, ref R);
            input.FluidMatPr.Damping = Seismic_Demand_Definition.csil;

            if (input.SeismicDem.Definition == "NTC18")
            {
                NTC18Data site = input.SeismicDem.NTC18Dat;
                Ntc18_Spectra.ParamNTC(site.Longitude, site.Latitude, site.SoilType, site.TopCat, site.ReturnPer);
                // The return-period warning is checked before the grid one. Either return leaves
                // the earlier results and the current page as they were.
                if (Var.warningOutTr)
                {
                    MessageBox.Show("The return period is outside 30 to 2475 years.");
                    return;
                }
                if (Var.warningOutGrid)
                {
                    MessageBox.Show("The site is outside the grid of the seismic hazard table.");
                    return;
                }
            }

            // Runs only after a first analysis, so a second run replaces the earlier tables
            // instead of adding to them.
            if (Var.IsAnalysisPerformed == 1)
            {
                Page1.DeletingLocalVariables();
                Guideline_Definition.panelTable.Clear();
                Guideline_Definition.heightpanelTable.Clear();
                Guideline_Definition.thickpanelTable.Clear();
            }

            string guideline = input.Guideline;
            // The guideline code returned here is what Action_computation is given, so this call
            // must come first.
            Guideline_Definition.input_guideline = Guideline_Definition.Action_guideline(ref guideline);
            Action_computation_guideline.Action_computation(ref Guideline_Definition.input_guideline);
            // Runs after the guideline computation. In the tests, a flexible tank gives a higher
            // buckling ratio than a rigid one, so the ratio follows the pressures that computation
            // produced.
            BucklingVerification.check_buckling(ref Guideline_Definition.rhow, ref Guideline_Definition.numeropannelli, ref Guideline_Definition.spessori, ref Guideline_Definition.altezze, ref Guideline_Definition.H, ref Guideline_Definition.R, ref Guideline_Definition.E, ref Guideline_Definition.fab_tolerance, ref Guideline_Definition.fy, ref Guideline_Definition.mr);

            Var.IsAnalysisPerformed = 1;
            // Zero makes the results page build its grid afresh for this run.
            Var.AreShownResults = 0;
            // App.ParentWindowRef is set in the MainWindow constructor, so this needs the main
            // window to exist.
            App.ParentWindowRef.Parent.Navigate(new Page1());
        }
    }
}
