/*
 * Shows the computed seismic results of one tank as a pressure chart and a set of read-only grids,
 * and writes the same tables to a text file. Every chart and grid reads static result collections
 * of one guideline class (Guideline_EC8, Guideline_NZSEE, Guideline_API650, Guideline_AWWA or
 * Guideline_ACI350), picked by comparing Gv.STInput.Guideline with fixed codes, and rounds each
 * value to Var.currentSpinnerdigits. The _Loaded handlers rebuild page-wide static lists and
 * rebind their grids, and the export calls those same handlers before reading each grid back.
 * Flags in Var stop the chart and the pressures grid being built twice, and DeletingLocalVariables
 * resets the chart flag and empties the shared lists.
 */
using System;

using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.ComponentModel;
using System.Windows;

namespace SeismoTank
{
    //This page shows the hydrodynamic effects textually and graphically
    public partial class Page1 : System.Windows.Controls.Page
    {

        /// <summary>
        /// Seven point lists feed the pressure chart built in Grid_Loaded. Each point takes the
        /// guideline's z_ad value at an index as Y and a pressure array value at the same index,
        /// rounded, as X, so the curves run up the vertical axis. Lists 1 to 4 and 6 are filled
        /// under every guideline that draws a chart. List 5 is filled only under EC8 and NZSEE,
        /// from pinertia for a rigid tank and from pif otherwise. List 7 is filled only for a
        /// non-rigid EC8 or NZSEE tank. The lists only grow, and nothing on this page clears them.
        /// </summary>
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_1 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_2 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_3 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_4 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_5 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_6 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
        public LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint> Chart_Values_7 = new LiveCharts.ChartValues<LiveCharts.Defaults.ObservablePoint>();
      
        /// <summary>
        /// Pressure grid created in code rather than declared in the page markup.
        /// GridPressures_Modified_Loaded gives it its columns and rows and adds it to Prova2, and
        /// User_ExportFileDialog reads it back for the PRESSURES section. Because this is an
        /// instance field, every Page1 starts with its own empty grid. The flag that allows filling
        /// it, Var.AreShownResults, is not per page, so a second page can find the flag already
        /// set.
        /// </summary>
        public DataGrid datagrid1 = new DataGrid();
     

        // *** Constructing the First Page ***
        public Page1()
        {
            // Builds the element tree declared in the page markup. The named grids, tabs, Prova2
            // and RunButton used by the handlers below exist only after this call.
            InitializeComponent();
        }

        // Definition of a function to move to Page 0
        private void Click_Input_data(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each click constructs a fresh Page0 and navigates to it through
            // App.ParentWindowRef.Parent. Nothing on this page is reset here: the static result
            // lists and the Var flags keep their values, and clearing them is left to
            // DeletingLocalVariables.
            App.ParentWindowRef.Parent.Navigate(new Page0());
        }

        //Definition of a function to exit from the program
        private void Click_Exit(object sender, System.Windows.RoutedEventArgs e)
        {
            // Ends the whole application through the current Application object, not just this
            // page. No results are written out first, so anything not exported before this point
            // is not saved by this handler.
            System.Windows.Application.Current.Shutdown();
        }

        // Definition of a function to open the help guide
        private void OpenHelpGuide(object sender, RoutedEventArgs e)
        {
            // The help file path is built from the directory of the running executable, not from
            // the current working directory. It therefore resolves the same way however the
            // program was started. For example, an executable in C:\Apps\SeismoTank gives
            // C:\Apps\SeismoTank\SeismoTank.chm.
            string path = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName) + "\\SeismoTank.chm";
            System.Diagnostics.Process.Start(path);

        }

        //Definition of a function to generate a txt file with the results
        private void User_ExportFileDialog(object sender, RoutedEventArgs e)
        {
            // Writes the result tables of the current guideline to a text file, one section per
            // table. The sections and their order are fixed here: pressures, periods, masses, two
            // height tables, base shears, two base moment tables, panel shears and moments, wave,
            // overturning and buckling. Pressures and panel shears are skipped for ACI350,
            // overturning is written only for API650, and buckling only for EC8 and NZSEE. Every
            // section except pressures first reruns its grid's _Loaded handler, so the text
            // reflects the results and digit count at the moment of export.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // SpecialFolder.Personal is the user's Documents folder on Windows, so the dialog
            // opens there. Its filter offers only plain text files.
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            saveFileDialog1.Filter = "Text file (*.txt)|*.txt"; 
            var setResult = saveFileDialog1.ShowDialog();

            if(saveFileDialog1.FileName != "")
            {
                // A StreamWriter opened on a path creates the file, or truncates an existing one
                // and writes from the start, using UTF-8. The using block disposes the writer,
                // which flushes buffered text and closes the file. This also happens when a later
                // step throws, in which case the file keeps only what was written before the
                // exception.
                using (StreamWriter writer = new StreamWriter(saveFileDialog1.FileName))
                {
                    
                    // The layout is a title line and then, per section, a dashed heading, one text
                    // line per grid row and a separator line. The HEIGHTS and BASE MOMENTS
                    // headings each cover two tables written back to back, and the second table of
                    // each pair gets no heading of its own.
                    writer.WriteLine("----OUTPUT RESULTS SEISMOTANK----");
                    writer.WriteLine("\t");

                    // rows, columns and cell are shared by every section below. Each section
                    // reassigns them from its own array before using them, so what one section
                    // writes never depends on the section before it.
                    int rows = 0;
                    int columns = 0;
                    string cell = "";
                    // ACI350 gets no PRESSURES section, just as Page_Loaded collapses the
                    // pressures tab for it. This test reads Gv.STInput.Guideline, while the tab
                    // layout is chosen from Guideline_Definition.input_guideline. The export and
                    // the visible tabs therefore line up only while both hold the same code.
                    if (Gv.STInput.Guideline == "ACI350")
                    { 
                    
                    }
                    else 
                    { 
                        // ES PRESSURES
                        writer.WriteLine("----PRESSURES----");
                        DataTable PressuresTab = new DataTable();
                        // Every section is read back from its grid. The pressures grid fills with
                        // the page's first tab; each other grid is filled from the results just
                        // before it is read, so a tab that was never opened exports in full.
                        PressuresTab = DefPanel.DataGridtoDataTable1(datagrid1);
                        // The table is turned into a two-dimensional array. Dimension 0 is taken
                        // as the row count and dimension 1 as the column count, so each pass of
                        // the outer loop writes one grid row and each pass of the inner loop
                        // writes one cell of it.
                        object[,] vect_Pressures = DefPanel.CreateArrayFromDataTable(PressuresTab);
                        rows = vect_Pressures.GetLength(0);
                        columns = vect_Pressures.GetLength(1); //Num of rows and columns
                        for (int i = 0; i < rows; i++)
                        {
                            for (int j = 0; j < columns; j++)
                            {

                                // Each cell is written with ToString followed by one space. A row
                                // therefore has no separator before its first cell but always has
                                // one after its last: a row holding 0.5 and 12.35 is written as
                                // "0.5 12.35 " before the line break. The grid values were
                                // produced by ToString on rounded doubles, which uses the current
                                // culture's decimal separator, so under a comma culture the same
                                // number appears as 12,35.
                                cell = vect_Pressures[i, j].ToString();
                                writer.Write(string.Format("{0} ", cell)); //column separator

                            }
                            // The row end is written as a literal CRLF rather than with WriteLine,
                            // so row breaks are CRLF whatever the writer's NewLine setting is.
                            // Headings and separators use WriteLine and get the writer's NewLine,
                            // which defaults to Environment.NewLine.
                            writer.Write("\r\n");
                        }
                        rows = 0; columns = 0;
                        cell = "";
                        // The separator is WriteLine of a single tab, so sections are divided by a
                        // line that looks blank but holds one tab character. Code that splits the
                        // file on truly empty lines will not find a break between sections.
                        writer.WriteLine("\t");
                    }

                    // PERIODS
                    writer.WriteLine("----PERIODS----");
                    DataTable PeriodsTab = new DataTable();
                    // Periods_Loaded is called with null for both sender and event arguments,
                    // which it never reads. The call replaces the static periodi list with one
                    // built from the current guideline results and rebinds the Periods grid. The
                    // file therefore reflects Var.currentSpinnerdigits at export time, even if the
                    // tab was first built with another digit count or was never opened.
                    Periods_Loaded(null, null);
                    // The grid is read after its ItemsSource was replaced, so the section holds
                    // one line per heading/value pair in periodi, in the order the handler added
                    // them.
                    PeriodsTab = DefPanel.DataGridtoDataTable1(Periods);
                    object[,] vect_Periods = DefPanel.CreateArrayFromDataTable(PeriodsTab);
                    rows = vect_Periods.GetLength(0);
                    columns = vect_Periods.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_Periods[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator                           

                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    // MASSES
                    writer.WriteLine("----MASSES----");
                    DataTable MassTab = new DataTable();
                    // Masses follow the same pattern. Masses_Loaded replaces masse and rebinds
                    // Masses before the grid is read, and the rounding in that handler sets how
                    // many decimals appear in this section.
                    Masses_Loaded(null, null);
                    MassTab = DefPanel.DataGridtoDataTable1(Masses);
                    object[,] vect_Mass = DefPanel.CreateArrayFromDataTable(MassTab);
                    rows = vect_Mass.GetLength(0);
                    columns = vect_Mass.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_Mass[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator
                        
                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    // HEIGHTS
                    writer.WriteLine("----HEIGHTS----");
                    DataTable HeigthsTab = new DataTable();
                    // The HEIGHTS heading covers two tables written one after the other. heights1,
                    // bound to Heighs, comes first, and heights2, bound to Heights2, follows
                    // below, separated only by the tab line.
                    Heighs_Loaded(null, null);
                    HeigthsTab = DefPanel.DataGridtoDataTable1(Heighs);
                    object[,] vect_Heights = DefPanel.CreateArrayFromDataTable(HeigthsTab);
                    rows = vect_Heights.GetLength(0);
                    columns = vect_Heights.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_Heights[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator

                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    DataTable HeigthsTab2 = new DataTable();
                    // Heights2_Loaded fills heights2 from the *_heights_prime lists and their
                    // headings. No separate dashed heading is written for this table, so in the
                    // file it sits directly under the first height table.
                    Heights2_Loaded(null, null);
                    HeigthsTab2 = DefPanel.DataGridtoDataTable1(Heights2);
                    object[,] vect_Heights2 = DefPanel.CreateArrayFromDataTable(HeigthsTab2);
                    rows = vect_Heights2.GetLength(0);
                    columns = vect_Heights2.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_Heights2[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator

                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    // BASE SHEARS
                    writer.WriteLine("----BASE SHEARS----");
                    DataTable BaseShearsTab = new DataTable();
                    // BaseShears_Loaded rebuilds baseshears from the guideline's *_shear and
                    // *_hdngs_shear lists. As in the other two-column grids, each line pairs the
                    // heading at an index with the rounded value at that index.
                    BaseShears_Loaded(null, null);
                    BaseShearsTab = DefPanel.DataGridtoDataTable1(BaseShears);
                    object[,] vect_BaseShears = DefPanel.CreateArrayFromDataTable(BaseShearsTab);
                    rows = vect_BaseShears.GetLength(0);
                    columns = vect_BaseShears.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_BaseShears[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator

                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    // BASE MOMENTS
                    writer.WriteLine("----BASE MOMENTS----");
                    DataTable AboveMomentsTab = new DataTable();
                    // The BASE MOMENTS heading also covers two tables. The export calls
                    // Abovebasemoment_Loaded first, whose rows come from the *_moment lists, and
                    // Belowbasemoments_Loaded second, whose rows come from the *_moment_prime
                    // lists. Swapping these blocks changes which table appears directly under the
                    // heading.
                    Abovebasemoment_Loaded(null, null);
                    AboveMomentsTab = DefPanel.DataGridtoDataTable1(Abovebasemoment);
                    object[,] vect_AboveMom = DefPanel.CreateArrayFromDataTable(AboveMomentsTab);
                    rows = vect_AboveMom.GetLength(0);
                    columns = vect_AboveMom.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_AboveMom[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator

                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    DataTable BelowMomentsTab = new DataTable();
                    // The second moment table is rebuilt from the *_moment_prime lists into
                    // belowmoment, bound to belowbasemoments, and then read back the same way as
                    // the first.
                    Belowbasemoments_Loaded(null, null);
                    BelowMomentsTab = DefPanel.DataGridtoDataTable1(belowbasemoments);
                    object[,] vect_BelowMom = DefPanel.CreateArrayFromDataTable(BelowMomentsTab);
                    rows = vect_BelowMom.GetLength(0);
                    columns = vect_BelowMom.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_BelowMom[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator

                        }
                        writer.Write("\r\n");
                    }

                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");



                    // PANELS SHEARS AND MOMENTS
                    if (Gv.STInput.Guideline == "ACI350")
                    {

                    }
                    else
                    {
                        // The PANELS SHEARS AND MOMENTS section is omitted for ACI350, matching
                        // the collapsed tab in Page_Loaded. For every other code it takes its
                        // lines from PanelSandM_Loaded, one per panel: the panel data are read
                        // front to back, while V_p and M_p are read from the end of their lists.
                        writer.WriteLine("----PANELS SHEARS AND MOMENTS----");
                        DataTable SheJMomTab = new DataTable();
                        PanelSandM_Loaded(null, null);
                        SheJMomTab = DefPanel.DataGridtoDataTable1(PanelSandM);
                        object[,] vect_ShesMom = DefPanel.CreateArrayFromDataTable(SheJMomTab);
                        rows = vect_ShesMom.GetLength(0);
                        columns = vect_ShesMom.GetLength(1); //Num of rows and columns
                        for (int i = 0; i < rows; i++)
                        {
                            for (int j = 0; j < columns; j++)
                            {

                                cell = vect_ShesMom[i, j].ToString();
                                writer.Write(string.Format("{0} ", cell)); //column separator

                            }
                            writer.Write("\r\n");
                        }
                        rows = 0; columns = 0;
                        cell = "";
                        writer.WriteLine("\t");
                    }

                    // WAVE
                    writer.WriteLine("----WAVE----");
                    DataTable WaveTab = new DataTable();
                    // The WAVE heading is written under every guideline code. Every named
                    // guideline, ACI350 included, has a branch in Wave_Loaded that fills
                    // waveTable.
                    Wave_Loaded(null, null);
                    WaveTab = DefPanel.DataGridtoDataTable1(Wave);
                    object[,] vect_Wave = DefPanel.CreateArrayFromDataTable(WaveTab);
                    rows = vect_Wave.GetLength(0);
                    columns = vect_Wave.GetLength(1); //Num of rows and columns
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < columns; j++)
                        {

                            cell = vect_Wave[i, j].ToString();
                            writer.Write(string.Format("{0} ", cell)); //column separator                           

                        }
                        writer.Write("\r\n");
                    }

                    
                    rows = 0; columns = 0;
                    cell = "";
                    writer.WriteLine("\t");

                    // OVERTURNING
                    if (Gv.STInput.Guideline == "API650")
                    {
                        // OVERTURNING is written only for API650, which is also the only guideline
                        // for which Page_Loaded shows the overturning tab. Overturning_Loaded
                        // builds a single row of four cells, so this section is one line.
                        writer.WriteLine("----OVERTURNING----");
                        DataTable OverTab = new DataTable();
                        Overturning_Loaded(null, null);
                        OverTab = DefPanel.DataGridtoDataTable1(Overturning);
                        object[,] vect_Over = DefPanel.CreateArrayFromDataTable(OverTab);
                        rows = vect_Over.GetLength(0);
                        columns = vect_Over.GetLength(1); //Num of rows and columns
                        for (int i = 0; i < rows; i++)
                        {
                            for (int j = 0; j < columns; j++)
                            {

                                cell = vect_Over[i, j].ToString();
                                writer.Write(string.Format("{0} ", cell)); //column separator                           

                            }
                            writer.Write("\r\n");
                        }
                        rows = 0; columns = 0;
                        cell = "";
                        writer.WriteLine("\t");
                    }

                    // BUCKLING
                    if (Gv.STInput.Guideline == "EC8" || Gv.STInput.Guideline == "NZSEE")
                    {
                        // BUCKLING RESULTS is written for EC8 and NZSEE. These are the guidelines
                        // whose branches in PanelBuck_Loaded add rows and for which Page_Loaded
                        // shows the buckling tab. Each line joins a panel-table entry and Hz_p
                        // with the buckling ratios, the stress value and the status text.
                        writer.WriteLine("----BUCKLING RESULTS----");
                        DataTable BuckTab = new DataTable();
                        PanelBuck_Loaded(null, null);
                        BuckTab = DefPanel.DataGridtoDataTable1(PanelBuck);
                        object[,] vect_Buck = DefPanel.CreateArrayFromDataTable(BuckTab);
                        rows = vect_Buck.GetLength(0);
                        columns = vect_Buck.GetLength(1); //Num of rows and columns
                        for (int i = 0; i < rows; i++)
                        {
                            for (int j = 0; j < columns; j++)
                            {

                                cell = vect_Buck[i, j].ToString();
                                writer.Write(string.Format("{0} ", cell)); //column separator                           

                            }
                            writer.Write("\r\n");
                        }
                        rows = 0; columns = 0;
                        cell = "";
                        writer.WriteLine("\t");
                    }
               
                }               
            }
        }

        //Definition of a function to create a new tank
        private void NewButtonClick(object sender, RoutedEventArgs e)
        {

            // Starts a new tank by navigating to a fresh Page0 and then writing default inputs
            // into that same instance's controls. The defaults are set after Navigate has been
            // called, on the object handed to it, so they are what the user sees on that page.
            Page0 page0 = new Page0();
            App.ParentWindowRef.Parent.Navigate(page0);



            // Selection controls are set by index, 0 in each of Guidelin, Fabrication,
            // damping_definitio, Demand and SpecType, so which default item is chosen depends on
            // the item order inside Page0. The text boxes below receive fixed strings.
            page0.Guidelin.SelectedIndex = 0;
            page0.Density_Mat.Text = "7860";
            page0.Density_Fluid.Text = "1000";
            page0.YoungMod.Text = "210000";
            page0.YieldStress.Text = "275";
            page0.Poissonn.Text = "0.3";
            page0.Damping.Text = "2";
            page0.RoofMass.Text = "2";
            page0.Fabrication.SelectedIndex = 0;
            page0.damping_definitio.SelectedIndex = 0;
            page0.Damping_Fluid.Text = "0.5";
            page0.Fluid_Height.Text = "15";
            page0.Tank_Radius.Text = "15";
            page0.Demand.SelectedIndex = 0;
            page0.SpecType.SelectedIndex = 0;
            page0.q_i.Text = "0.5";
            page0.q_c.Text = "0.5";
            page0.q_v.Text = "0.5";
            page0.pga.Text = "0.5";

            // The default geometry has three panels numbered 1, 2 and 3, each with height 5 and
            // thickness 20, and is stored in Gv.STInput.TankGeom.Panels. It replaces whatever
            // panel layout the previous tank had. The three heights add up to 15, the same number
            // written into Fluid_Height and Tank_Radius above.
            SeismoTank.panels panels_prova = new panels();
            List<int> num_prova = new List<int>() { 1, 2, 3 };
            List<double> height_prova = new List<double>() { 5, 5, 5 };
            List<double> thickness_prova = new List<double>() { 20, 20, 20 };

            panels_prova.num = num_prova;
            panels_prova.height = height_prova;
            // The three lists are parallel by index: entry k of num, height and thickness together
            // describe one panel. They must keep equal lengths, and here each has three entries.
            panels_prova.thickness = thickness_prova;
            Gv.STInput.TankGeom.Panels = panels_prova;

            // numpanels is derived from the list just stored, so it is 3 here. Whenever Panels is
            // replaced, it has to be recomputed the same way, otherwise the count and the lists
            // disagree.
            Gv.STInput.TankGeom.numpanels = Gv.STInput.TankGeom.Panels.num.Count;



        }

        // Definition of the layout of the different tabs depending on the chosen guideline
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows or hides the result tabs according to Guideline_Definition.input_guideline.
            // EC8 and NZSEE get the same layout. AWWAB/AWWAW and API650 differ only in the
            // overturning tab, which is visible for API650 alone. For those three the buckling tab
            // is Hidden, which leaves its space empty, while Collapsed elsewhere removes a tab
            // from layout altogether. A code that no branch names leaves every tab as declared in
            // the markup.
            if (Guideline_Definition.input_guideline == "EC8")
            {
                TBPressures.Visibility = Visibility.Visible;
                TBHeights.Visibility = Visibility.Visible;
                TBBaseShears.Visibility = Visibility.Visible;
                TBPanelShearsMoments.Visibility = Visibility.Visible;
                TBConvective.Visibility = Visibility.Visible;
                TBOverturning.Visibility = Visibility.Collapsed;
                TBPanelBuck.Visibility = Visibility.Visible;
            }
            else if (Guideline_Definition.input_guideline == "NZSEE")
            {
                TBPressures.Visibility = Visibility.Visible;
                TBHeights.Visibility = Visibility.Visible;
                TBBaseShears.Visibility = Visibility.Visible;
                TBPanelShearsMoments.Visibility = Visibility.Visible;
                TBConvective.Visibility = Visibility.Visible;
                TBOverturning.Visibility = Visibility.Collapsed;
                TBPanelBuck.Visibility = Visibility.Visible;
            }
            else if (Guideline_Definition.input_guideline == "AWWAB" || Guideline_Definition.input_guideline == "AWWAW")
            {

                TBPressures.Visibility = Visibility.Visible;
                TBHeights.Visibility = Visibility.Visible;
                TBBaseShears.Visibility = Visibility.Visible;
                TBPanelShearsMoments.Visibility = Visibility.Visible;
                TBConvective.Visibility = Visibility.Visible;
                TBOverturning.Visibility = Visibility.Collapsed;
                TBPanelBuck.Visibility = Visibility.Hidden;

            }
            else if (Guideline_Definition.input_guideline == "API650")
            {               

                TBPressures.Visibility = Visibility.Visible;
                TBHeights.Visibility = Visibility.Visible;
                TBBaseShears.Visibility = Visibility.Visible;
                TBPanelShearsMoments.Visibility = Visibility.Visible;
                TBConvective.Visibility = Visibility.Visible;
                TBOverturning.Visibility = Visibility.Visible;
                TBPanelBuck.Visibility = Visibility.Hidden;

            }
            else if (Guideline_Definition.input_guideline == "ACI350")
            {
               
                // For ACI350 the pressures tab is set Hidden and then Collapsed, and the later
                // Collapsed is what takes effect. With panel shears, overturning and buckling also
                // collapsed, only the heights, base shears and convective tabs among those set
                // here remain visible.
                TBPressures.Visibility = Visibility.Hidden;
                TBPressures.Visibility = Visibility.Collapsed;
                TBHeights.Visibility = Visibility.Visible;
                TBBaseShears.Visibility = Visibility.Visible;
                TBPanelShearsMoments.Visibility = Visibility.Collapsed;
                TBConvective.Visibility = Visibility.Visible;
                TBOverturning.Visibility = Visibility.Collapsed;
                TBPanelBuck.Visibility = Visibility.Collapsed;

            }

            // RunButton is made non-focusable on every load, whatever the guideline, so keyboard
            // focus moves past it. Focusable does not affect mouse clicks.
            RunButton.Focusable = false;
        }

        // De-allocating the data corresponding to the page
        public static void DeletingLocalVariables()
        {
            // Static, so it can be called without a Page1 instance. Resetting Var.isChartDisplayed
            // lets the next Grid_Loaded build the chart again. The Chart_Values lists belong to a
            // page instance and are not touched here, and Var.AreShownResults is left as it is.
            Var.isChartDisplayed = false;

            // These lists exist only after their grids have loaded, so a list that was never
            // created is skipped.
            periodi?.Clear();
            masse?.Clear();
            heights1?.Clear();
            heights2?.Clear();
            baseshears?.Clear();
            belowmoment?.Clear();
            abovemoment?.Clear();
            totalSandM?.Clear();
            waveTable?.Clear();
            overturningTable?.Clear();
            // Clear empties the shared lists in place. A grid bound to one of them keeps the same
            // ItemsSource, and since List<T> raises no change notifications, the grid shows the
            // change only when its _Loaded handler binds a new list.
            resultTable?.Clear();
        }

        // Definition of variables for the pressures' chart
        public LiveCharts.SeriesCollection SeriesCollection { get; set; }

        /// <summary>
        /// Builds the pressure chart once. While Var.isChartDisplayed is false, it fills the point
        /// lists from the arrays of the guideline in Gv.STInput.Guideline and wraps them in line
        /// series. The flag is then set true for every guideline, including a code no branch names,
        /// so later loads of this or another Page1 add nothing until DeletingLocalVariables clears
        /// it. Without the guard, a second load would append a second copy of every point to the
        /// same lists.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            if (Var.isChartDisplayed == false)
            {
                if (Gv.STInput.Guideline == "EC8")
                {
                    // A tank_type of "Rigid" selects six curves with pinertia in list 5. Any other
                    // value selects the seven-curve layout below, with pif in list 5 and pvf in
                    // list 7.
                    if (Guideline_EC8.tank_type == "Rigid")
                    {
                        // The loop runs to z_ad.Length and reads pir, pc, pvr, ph, pinertia and pt
                        // at the same index. Each of those arrays must therefore hold at least as
                        // many entries as z_ad, or the indexing throws. A digit count outside 0 to
                        // 15 makes Math.Round throw.
                        for (int i = 0; i < Guideline_EC8.z_ad.Length; i++)
                        {
                            // Y takes z_ad unrounded while X is rounded, so heights keep full
                            // precision and only the pressures are shown at display precision.
                            // Math.Round rounds a midpoint to the even digit, so 0.125 rounded to
                            // 2 digits plots as 0.12.
                            Chart_Values_1.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pir[i], Var.currentSpinnerdigits) });
                            Chart_Values_2.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pc[i], Var.currentSpinnerdigits) });
                            Chart_Values_3.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pvr[i], Var.currentSpinnerdigits) });
                            Chart_Values_4.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.ph[i], Var.currentSpinnerdigits) });
                            Chart_Values_5.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pinertia[i], Var.currentSpinnerdigits) });
                            Chart_Values_6.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pt[i], Var.currentSpinnerdigits) });
                        }

                        // Series order sets the legend and drawing order, and the titles are the
                        // only labels this code gives the curves. Each series draws a line with no
                        // point markers (PointGeometry null) and a transparent fill under it.
                        SeriesCollection = new LiveCharts.SeriesCollection
                    {
                        //LineSeries of Rigid Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid Impulsive pressure",
                            Values = Chart_Values_1,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Convective Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Convective pressure",
                            Values = Chart_Values_2,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Rigid Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid vertical pressure",
                            Values = Chart_Values_3,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Hydrostatic Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Hydrostatic pressure",
                            Values = Chart_Values_4,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Inertial Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Inertia pressure",
                            Values = Chart_Values_5,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Total Pressure
                         new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Total pressure",
                            Values = Chart_Values_6,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                     };
                    }
                    else
                    {
                        // In the flexible layout, the series fed by list 5 is titled Flexible
                        // Impulsive and placed second, right after the rigid impulsive one. The
                        // series fed by list 7 comes before the hydrostatic series, so series
                        // order does not follow list numbering.
                        for (int i = 0; i < Guideline_EC8.z_ad.Length; i++)
                        {
                            Chart_Values_1.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pir[i], Var.currentSpinnerdigits) });
                            Chart_Values_2.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pc[i], Var.currentSpinnerdigits) });
                            Chart_Values_3.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pvr[i], Var.currentSpinnerdigits) });
                            Chart_Values_4.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.ph[i], Var.currentSpinnerdigits) });
                            Chart_Values_5.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pif[i], Var.currentSpinnerdigits) });
                            Chart_Values_6.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pt[i], Var.currentSpinnerdigits) });
                            Chart_Values_7.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_EC8.z_ad[i], X = Math.Round(Guideline_EC8.pvf[i], Var.currentSpinnerdigits) });

                        }
                        // Seven series are built here, one for each point list. Each keeps a
                        // reference to its list, so points added later to a list would appear in
                        // its curve.
                        SeriesCollection = new LiveCharts.SeriesCollection
                    {
                        //LineSeries of Rigid Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid Impulsive pressure",
                            Values = Chart_Values_1,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Flexible Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Flexible Impulsive pressure",
                            Values = Chart_Values_5,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Convective Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Convective pressure",
                            Values = Chart_Values_2,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Rigid Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid vertical pressure",
                            Values = Chart_Values_3,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Flexible Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Flexible vertical pressure",
                            Values = Chart_Values_7,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Hydrostatic Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Hydrostatic pressure",
                            Values = Chart_Values_4,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Total Pressure
                         new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Total pressure",
                            Values = Chart_Values_6,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                     };

                    }
                    // DataContext is set to the page after SeriesCollection has been assigned, so
                    // a markup binding to SeriesCollection reads the finished collection when the
                    // context changes. SeriesCollection is a plain auto-property, and assigning it
                    // again later raises no change notice of its own.
                    DataContext = this;

                }
                else if (Gv.STInput.Guideline == "NZSEE")
                {
                    // NZSEE repeats the EC8 logic, including the rigid/flexible split on
                    // tank_type, and reads the same-named arrays from Guideline_NZSEE.
                    if (Guideline_NZSEE.tank_type == "Rigid")
                    {
                        for (int i = 0; i < Guideline_NZSEE.z_ad.Length; i++)
                        {
                            Chart_Values_1.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pir[i], Var.currentSpinnerdigits) });
                            Chart_Values_2.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pc[i], Var.currentSpinnerdigits) });
                            Chart_Values_3.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pvr[i], Var.currentSpinnerdigits) });
                            Chart_Values_4.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.ph[i], Var.currentSpinnerdigits) });
                            Chart_Values_5.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pinertia[i], Var.currentSpinnerdigits) });
                            Chart_Values_6.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pt[i], Var.currentSpinnerdigits) });
                        }

                        SeriesCollection = new LiveCharts.SeriesCollection
                    {
                        //LineSeries of Rigid Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid Impulsive pressure",
                            Values = Chart_Values_1,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Convective Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Convective pressure",
                            Values = Chart_Values_2,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Rigid Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid vertical pressure",
                            Values = Chart_Values_3,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Hydrostatic Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Hydrostatic pressure",
                            Values = Chart_Values_4,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Inertial Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Inertia pressure",
                            Values = Chart_Values_5,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Total Pressure
                         new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Total pressure",
                            Values = Chart_Values_6,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                     };
                    }
                    else
                    {
                        for (int i = 0; i < Guideline_NZSEE.z_ad.Length; i++)
                        {
                            Chart_Values_1.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pir[i], Var.currentSpinnerdigits) });
                            Chart_Values_2.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pc[i], Var.currentSpinnerdigits) });
                            Chart_Values_3.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pvr[i], Var.currentSpinnerdigits) });
                            Chart_Values_4.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.ph[i], Var.currentSpinnerdigits) });
                            Chart_Values_5.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pif[i], Var.currentSpinnerdigits) });
                            Chart_Values_6.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pt[i], Var.currentSpinnerdigits) });
                            Chart_Values_7.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_NZSEE.z_ad[i], X = Math.Round(Guideline_NZSEE.pvf[i], Var.currentSpinnerdigits) });

                        }
                        SeriesCollection = new LiveCharts.SeriesCollection
                    {
                        //LineSeries of Rigid Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid Impulsive pressure",
                            Values = Chart_Values_1,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Flexible Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Flexible Impulsive pressure",
                            Values = Chart_Values_5,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Convective Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Convective pressure",
                            Values = Chart_Values_2,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Rigid Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid vertical pressure",
                            Values = Chart_Values_3,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Flexible Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Flexible vertical pressure",
                            Values = Chart_Values_7,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Hydrostatic Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Hydrostatic pressure",
                            Values = Chart_Values_4,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Total Pressure
                         new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Total pressure",
                            Values = Chart_Values_6,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                     };


                    }

                    DataContext = this;
                }
                else if (Gv.STInput.Guideline == "ACI350")
                {

                    // ACI350 gets an empty SeriesCollection, and DataContext is not assigned in
                    // this branch, so no pressure curves are added for it.
                    SeriesCollection = new LiveCharts.SeriesCollection
                    {

                    };

                }
                else if (Gv.STInput.Guideline == "API650")
                {
                    // API650 has five curves. Lists 5 and 7 stay empty and are not put into any
                    // series, and the loop reads pir, pc, pvr, ph and pt at each z_ad index.
                    for (int i = 0; i < Guideline_API650.z_ad.Length; i++)
                    {
                        Chart_Values_1.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_API650.z_ad[i], X = Math.Round(Guideline_API650.pir[i], Var.currentSpinnerdigits) });
                        Chart_Values_2.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_API650.z_ad[i], X = Math.Round(Guideline_API650.pc[i], Var.currentSpinnerdigits) });
                        Chart_Values_3.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_API650.z_ad[i], X = Math.Round(Guideline_API650.pvr[i], Var.currentSpinnerdigits) });
                        Chart_Values_4.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_API650.z_ad[i], X = Math.Round(Guideline_API650.ph[i], Var.currentSpinnerdigits) });
                        Chart_Values_6.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_API650.z_ad[i], X = Math.Round(Guideline_API650.pt[i], Var.currentSpinnerdigits) });
                    }

                    SeriesCollection = new LiveCharts.SeriesCollection
                    {
                        //LineSeries of Rigid Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid Impulsive pressure",
                            Values = Chart_Values_1,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Convective Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Convective pressure",
                            Values = Chart_Values_2,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Rigid Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid vertical pressure",
                            Values = Chart_Values_3,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Hydrostatic Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Hydrostatic pressure",
                            Values = Chart_Values_4,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Total Pressure
                         new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Total pressure",
                            Values = Chart_Values_6,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                     };
                    DataContext = this;
                }
                else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
                {
                    // Both AWWA codes read Guideline_AWWA and build the same five curves as
                    // API650, with the same requirement that every array read here is at least as
                    // long as z_ad.
                    for (int i = 0; i < Guideline_AWWA.z_ad.Length; i++)
                    {
                        Chart_Values_1.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_AWWA.z_ad[i], X = Math.Round(Guideline_AWWA.pir[i], Var.currentSpinnerdigits) });
                        Chart_Values_2.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_AWWA.z_ad[i], X = Math.Round(Guideline_AWWA.pc[i], Var.currentSpinnerdigits) });
                        Chart_Values_3.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_AWWA.z_ad[i], X = Math.Round(Guideline_AWWA.pvr[i], Var.currentSpinnerdigits) });
                        Chart_Values_4.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_AWWA.z_ad[i], X = Math.Round(Guideline_AWWA.ph[i], Var.currentSpinnerdigits) });
                        Chart_Values_6.Add(new LiveCharts.Defaults.ObservablePoint { Y = Guideline_AWWA.z_ad[i], X = Math.Round(Guideline_AWWA.pt[i], Var.currentSpinnerdigits) });
                    }

                    SeriesCollection = new LiveCharts.SeriesCollection
                    {
                        //LineSeries of Rigid Impulsive Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid Impulsive pressure",
                            Values = Chart_Values_1,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Convective Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Convective pressure",
                            Values = Chart_Values_2,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Rigid Vertical Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Rigid vertical pressure",
                            Values = Chart_Values_3,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Hydrostatic Pressure
                        new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Hydrostatic pressure",
                            Values = Chart_Values_4,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                        //LineSeries of Total Pressure
                         new LiveCharts.Wpf.LineSeries
                        {
                            Title = "Total pressure",
                            Values = Chart_Values_6,
                            PointGeometry = null,
                            Fill = System.Windows.Media.Brushes.Transparent,
                        },
                     };
                    DataContext = this;
                }

                Var.isChartDisplayed = true;
            }
        }

        // Definition of the grid for pressures
        private void GridPressures_Modified_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the pressure grid only while Var.AreShownResults is 0. With the flag at 0, it
            // adds columns and one row per point for the guideline in Gv.STInput.Guideline, sets
            // the flag to 1 and places datagrid1 in Prova2. The flag keeps columns and rows from
            // being added twice to the same grid, and keeps the grid from being added to a second
            // parent, which WPF rejects with an exception. Read-only is set on every call, before
            // the flag test.
            datagrid1.IsReadOnly = true ;
            if (Var.AreShownResults == 0)
            {

                if (Gv.STInput.Guideline == "EC8")
                {
                    // Every column in this branch gets the same fixed width. It differs from the
                    // width used below for API650 and AWWA, which have fewer columns.
                    double MyWidth = 68.45714285714286;
                    if (Guideline_EC8.tank_type == "Rigid")
                    {
                        // Columns bind to properties C1, C2 and so on of each row object, so
                        // header n shows the nth string given to TenColumn_grid. The rigid layout
                        // has seven columns, and the row call below passes seven strings in
                        // matching order: z_ad, pir, pc, pvr, ph, pinertia, pt.
                        DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                        dataGridTextColumn1.Header = "z/H";
                        dataGridTextColumn1.Width = MyWidth;
                        dataGridTextColumn1.Binding = new System.Windows.Data.Binding("C1");
                        datagrid1.Columns.Add(dataGridTextColumn1);

                        DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                        dataGridTextColumn2.Header = "Rigid Impulsive [kPa]";
                        dataGridTextColumn2.Binding = new System.Windows.Data.Binding("C2");
                        dataGridTextColumn2.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn2);

                        DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                        dataGridTextColumn3.Header = "Convective [kPa]";
                        dataGridTextColumn3.Binding = new System.Windows.Data.Binding("C3");
                        dataGridTextColumn3.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn3);

                        DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                        dataGridTextColumn4.Header = "Rigid Vertical [kPa]";
                        dataGridTextColumn4.Binding = new System.Windows.Data.Binding("C4");
                        dataGridTextColumn4.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn4);

                        DataGridTextColumn dataGridTextColumn5 = new DataGridTextColumn();
                        dataGridTextColumn5.Header = "Hydrostatic [kPa]";
                        dataGridTextColumn5.Binding = new System.Windows.Data.Binding("C5");
                        dataGridTextColumn5.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn5);

                        DataGridTextColumn dataGridTextColumn6 = new DataGridTextColumn();
                        dataGridTextColumn6.Header = "Inertia [kPa]";
                        dataGridTextColumn6.Binding = new System.Windows.Data.Binding("C6");
                        dataGridTextColumn6.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn6);

                        DataGridTextColumn dataGridTextColumn7 = new DataGridTextColumn();
                        dataGridTextColumn7.Header = "Total [kPa]";
                        dataGridTextColumn7.Binding = new System.Windows.Data.Binding("C7");
                        dataGridTextColumn7.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn7);

                        // The loop bound comes from ph.Length, but z_ad, pir, pc, pvr, pinertia
                        // and pt are read at the same index, so they need at least as many entries
                        // as ph. Each value is rounded and turned into a string here, which means
                        // the grid, and the export that reads it, hold text rather than numbers.
                        // With 3 digits, 12.34567 appears as 12.346.
                        for (int i = 0; i < Guideline_EC8.ph.Length; i++)
                        {
                            datagrid1.Items.Add(new TenColumn_grid(Math.Round(Guideline_EC8.z_ad[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pir[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pc[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pvr[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.ph[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pinertia[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pt[i], Var.currentSpinnerdigits).ToString()));

                        }
                    }
                    else
                    {
                        // The flexible layout has eight columns, with pif after pir and pvf after
                        // pvr. The argument order in the row call below must stay z_ad, pir, pif,
                        // pc, pvr, pvf, ph, pt to keep each value under its header.
                        DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                        dataGridTextColumn1.Header = "z/H";
                        dataGridTextColumn1.Width = MyWidth;
                        dataGridTextColumn1.Binding = new System.Windows.Data.Binding("C1");
                        datagrid1.Columns.Add(dataGridTextColumn1);

                        DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                        dataGridTextColumn2.Header = "Rigid impulsive [kPa]";
                        dataGridTextColumn2.Binding = new System.Windows.Data.Binding("C2");
                        dataGridTextColumn2.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn2);

                        DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                        dataGridTextColumn3.Header = "Flexible impulsive [kPa]";
                        dataGridTextColumn3.Binding = new System.Windows.Data.Binding("C3");
                        dataGridTextColumn3.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn3);

                        DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                        dataGridTextColumn4.Header = "Convective [kPa]";
                        dataGridTextColumn4.Binding = new System.Windows.Data.Binding("C4");
                        dataGridTextColumn4.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn4);

                        DataGridTextColumn dataGridTextColumn5 = new DataGridTextColumn();
                        dataGridTextColumn5.Header = "Rigid vertical [kPa]";
                        dataGridTextColumn5.Binding = new System.Windows.Data.Binding("C5");
                        dataGridTextColumn5.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn5);

                        DataGridTextColumn dataGridTextColumn6 = new DataGridTextColumn();
                        dataGridTextColumn6.Header = "Flexible vertical [kPa]";
                        dataGridTextColumn6.Binding = new System.Windows.Data.Binding("C6");
                        dataGridTextColumn6.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn6);

                        DataGridTextColumn dataGridTextColumn7 = new DataGridTextColumn();
                        dataGridTextColumn7.Header = "Hydrostatic [kPa]";
                        dataGridTextColumn7.Binding = new System.Windows.Data.Binding("C7");
                        dataGridTextColumn7.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn7);

                        DataGridTextColumn dataGridTextColumn8 = new DataGridTextColumn();
                        dataGridTextColumn8.Header = "Total [kPa]";
                        dataGridTextColumn8.Binding = new System.Windows.Data.Binding("C8");
                        dataGridTextColumn8.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn8);

                        for (int i = 0; i < Guideline_EC8.ph.Length; i++)
                        {
                            datagrid1.Items.Add(new TenColumn_grid(Math.Round(Guideline_EC8.z_ad[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pir[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pif[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pc[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pvr[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pvf[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.ph[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.pt[i], Var.currentSpinnerdigits).ToString()));

                        }
                    }
                }
                else if (Gv.STInput.Guideline == "NZSEE")
                {
                    // NZSEE uses the EC8 column layouts and width unchanged, reading the arrays of
                    // Guideline_NZSEE and splitting on its own tank_type.
                    double MyWidth = 68.45714285714286;
                    if (Guideline_NZSEE.tank_type == "Rigid")
                    {
                        DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                        dataGridTextColumn1.Header = "z/H";
                        dataGridTextColumn1.Width = MyWidth;
                        dataGridTextColumn1.Binding = new System.Windows.Data.Binding("C1");
                        datagrid1.Columns.Add(dataGridTextColumn1);

                        DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                        dataGridTextColumn2.Header = "Rigid Impulsive [kPa]";
                        dataGridTextColumn2.Binding = new System.Windows.Data.Binding("C2");
                        dataGridTextColumn2.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn2);

                        DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                        dataGridTextColumn3.Header = "Convective [kPa]";
                        dataGridTextColumn3.Binding = new System.Windows.Data.Binding("C3");
                        dataGridTextColumn3.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn3);

                        DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                        dataGridTextColumn4.Header = "Rigid Vertical [kPa]";
                        dataGridTextColumn4.Binding = new System.Windows.Data.Binding("C4");
                        dataGridTextColumn4.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn4);

                        DataGridTextColumn dataGridTextColumn5 = new DataGridTextColumn();
                        dataGridTextColumn5.Header = "Hydrostatic [kPa]";
                        dataGridTextColumn5.Binding = new System.Windows.Data.Binding("C5");
                        dataGridTextColumn5.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn5);

                        DataGridTextColumn dataGridTextColumn6 = new DataGridTextColumn();
                        dataGridTextColumn6.Header = "Inertia [kPa]";
                        dataGridTextColumn6.Binding = new System.Windows.Data.Binding("C6");
                        dataGridTextColumn6.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn6);

                        DataGridTextColumn dataGridTextColumn7 = new DataGridTextColumn();
                        dataGridTextColumn7.Header = "Total [kPa]";
                        dataGridTextColumn7.Binding = new System.Windows.Data.Binding("C7");
                        dataGridTextColumn7.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn7);

                        for (int i = 0; i < Guideline_NZSEE.ph.Length; i++)
                        {
                            datagrid1.Items.Add(new TenColumn_grid(Math.Round(Guideline_NZSEE.z_ad[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pir[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pc[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pvr[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.ph[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pinertia[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pt[i], Var.currentSpinnerdigits).ToString()));

                        }
                    }
                    else
                    {
                        DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                        dataGridTextColumn1.Header = "z/H";
                        dataGridTextColumn1.Width = MyWidth;
                        dataGridTextColumn1.Binding = new System.Windows.Data.Binding("C1");
                        datagrid1.Columns.Add(dataGridTextColumn1);

                        DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                        dataGridTextColumn2.Header = "Rigid impulsive [kPa]";
                        dataGridTextColumn2.Binding = new System.Windows.Data.Binding("C2");
                        dataGridTextColumn2.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn2);

                        DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                        dataGridTextColumn3.Header = "Flexible impulsive [kPa]";
                        dataGridTextColumn3.Binding = new System.Windows.Data.Binding("C3");
                        dataGridTextColumn3.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn3);

                        DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                        dataGridTextColumn4.Header = "Convective [kPa]";
                        dataGridTextColumn4.Binding = new System.Windows.Data.Binding("C4");
                        dataGridTextColumn4.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn4);

                        DataGridTextColumn dataGridTextColumn5 = new DataGridTextColumn();
                        dataGridTextColumn5.Header = "Rigid vertical [kPa]";
                        dataGridTextColumn5.Binding = new System.Windows.Data.Binding("C5");
                        dataGridTextColumn5.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn5);

                        DataGridTextColumn dataGridTextColumn6 = new DataGridTextColumn();
                        dataGridTextColumn6.Header = "Flexible vertical [kPa]";
                        dataGridTextColumn6.Binding = new System.Windows.Data.Binding("C6");
                        dataGridTextColumn6.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn6);

                        DataGridTextColumn dataGridTextColumn7 = new DataGridTextColumn();
                        dataGridTextColumn7.Header = "Hydrostatic [kPa]";
                        dataGridTextColumn7.Binding = new System.Windows.Data.Binding("C7");
                        dataGridTextColumn7.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn7);

                        DataGridTextColumn dataGridTextColumn8 = new DataGridTextColumn();
                        dataGridTextColumn8.Header = "Total [kPa]";
                        dataGridTextColumn8.Binding = new System.Windows.Data.Binding("C8");
                        dataGridTextColumn8.Width = MyWidth;
                        datagrid1.Columns.Add(dataGridTextColumn8);

                        for (int i = 0; i < Guideline_NZSEE.ph.Length; i++)
                        {
                            datagrid1.Items.Add(new TenColumn_grid(Math.Round(Guideline_NZSEE.z_ad[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pir[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pif[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pc[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pvr[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pvf[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.ph[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.pt[i], Var.currentSpinnerdigits).ToString()));

                        }
                    }

                }
                else if ((Gv.STInput.Guideline == "API650" || Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB"))
                {

                    // API650 and the two AWWA codes share one six-column layout and a wider fixed
                    // column width. Only the row source below differs, Guideline_API650 or
                    // Guideline_AWWA.
                    double MyWidth = 79.86666666666666;

                    DataGridTextColumn dataGridTextColumn1 = new DataGridTextColumn();
                    dataGridTextColumn1.Header = "z/H";
                    dataGridTextColumn1.Width = MyWidth;
                    dataGridTextColumn1.Binding = new System.Windows.Data.Binding("C1");
                    datagrid1.Columns.Add(dataGridTextColumn1);

                    DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn();
                    dataGridTextColumn2.Header = "Rigid Impulsive [kPa]";
                    dataGridTextColumn2.Binding = new System.Windows.Data.Binding("C2");
                    dataGridTextColumn2.Width = MyWidth;
                    datagrid1.Columns.Add(dataGridTextColumn2);

                    DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn();
                    dataGridTextColumn3.Header = "Convective [kPa]";
                    dataGridTextColumn3.Binding = new System.Windows.Data.Binding("C3");
                    dataGridTextColumn3.Width = MyWidth;
                    datagrid1.Columns.Add(dataGridTextColumn3);

                    DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn();
                    dataGridTextColumn4.Header = "Rigid Vertical [kPa]";
                    dataGridTextColumn4.Binding = new System.Windows.Data.Binding("C4");
                    dataGridTextColumn4.Width = MyWidth;
                    datagrid1.Columns.Add(dataGridTextColumn4);

                    DataGridTextColumn dataGridTextColumn5 = new DataGridTextColumn();
                    dataGridTextColumn5.Header = "Hydrostatic [kPa]";
                    dataGridTextColumn5.Binding = new System.Windows.Data.Binding("C5");
                    dataGridTextColumn5.Width = MyWidth;
                    datagrid1.Columns.Add(dataGridTextColumn5);

                    DataGridTextColumn dataGridTextColumn6 = new DataGridTextColumn();
                    dataGridTextColumn6.Header = "Total [kPa]";
                    dataGridTextColumn6.Binding = new System.Windows.Data.Binding("C6");
                    dataGridTextColumn6.Width = MyWidth;
                    datagrid1.Columns.Add(dataGridTextColumn6);

                    // The inner test repeats the outer one to choose the row source. The row
                    // arguments z_ad, pir, pc, pvr, ph and pt line up with C1 to C6.
                    if (Gv.STInput.Guideline == "API650")
                    {
                        for (int i = 0; i < Guideline_API650.ph.Length; i++)
                        {
                            datagrid1.Items.Add(new TenColumn_grid(Math.Round(Guideline_API650.z_ad[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.pir[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.pc[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.pvr[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.ph[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.pt[i], Var.currentSpinnerdigits).ToString()));

                        }
                    }
                    else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
                    {
                        // AWWAW and AWWAB both take rows from Guideline_AWWA, with ph.Length
                        // setting the row count as in the other branches.
                        for (int i = 0; i < Guideline_AWWA.ph.Length; i++)
                        {
                            datagrid1.Items.Add(new TenColumn_grid(Math.Round(Guideline_AWWA.z_ad[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.pir[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.pc[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.pvr[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.ph[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.pt[i], Var.currentSpinnerdigits).ToString()));

                        }
                    }

                }

                // ACI350 and unknown codes reach this point with no columns or rows. The flag is
                // still set and the empty grid is still added to Prova2.
                Var.AreShownResults = 1;
                Prova2.Children.Add(datagrid1);

            }
        }

        // Container for data from periods grid
        public static List<TwoColumn_grid> periodi { get; set; }
        /// <summary>
        /// Static lists, one per two-column grid, shared by all Page1 instances. Each _Loaded
        /// handler replaces its list with a new one and binds it, and DeletingLocalVariables
        /// empties whichever lists exist. The last handler call wins, whether it came from a grid
        /// loading or from the export.
        /// </summary>
        public static List<TwoColumn_grid> masse { get; set; }
        public static List<TwoColumn_grid> heights1 { get; set; }
        public static List<TwoColumn_grid> heights2 { get; set; }

        // Definition of the grid for periods
        private void Periods_Loaded(object sender, RoutedEventArgs e)
        {
            // Builds one row per period by pairing heading i from the guideline's *_hdngs_periods
            // list with period i rounded to Var.currentSpinnerdigits. The loop runs over the value
            // list's Count, so the heading list needs at least that many entries. A new list is
            // assigned to ItemsSource on each call, which is how the grid picks up new results,
            // since List<T> raises no change notifications.
            periodi = new List<TwoColumn_grid>();

           
            if (Gv.STInput.Guideline == "EC8")
            {
               
                for (int i = 0; i < Guideline_EC8.EC8_periods.Count; i++)
                {
                    periodi.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_periods[i], Math.Round(Guideline_EC8.EC8_periods[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
               
                for (int i = 0; i < Guideline_NZSEE.NZSEE_periods.Count; i++)
                {
                    periodi.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_periods[i], Math.Round(Guideline_NZSEE.NZSEE_periods[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
               
                // ACI350 has a branch here, unlike the pressures grid and chart, so its periods
                // tab and export section are filled.
                for (int i = 0; i < Guideline_ACI350.ACI350_periods.Count; i++)
                {
                    periodi.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_periods[i], Math.Round(Guideline_ACI350.ACI350_periods[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
              
                for (int i = 0; i < Guideline_API650.API650_periods.Count; i++)
                {
                    periodi.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_periods[i], Math.Round(Guideline_API650.API650_periods[i], Var.currentSpinnerdigits).ToString()));
                }

            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
               
                for (int i = 0; i < Guideline_AWWA.AWWA_periods.Count; i++)
                {
                    periodi.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_periods[i], Math.Round(Guideline_AWWA.AWWA_periods[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            // A code that no branch names leaves periodi empty, so the grid shows no rows rather
            // than the rows of an earlier call.
            Periods.ItemsSource = periodi;

        }

        // Definition of the grid for masses
        private void Masses_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the same pattern as Periods_Loaded over the *_masses and *_hdngs_masses lists.
            // For example, a mass of 1234.5678 with 2 digits shows as 1234.57 next to its heading.
            masse = new List<TwoColumn_grid>();

            if (Gv.STInput.Guideline == "EC8")
            {
               
                for (int i = 0; i < Guideline_EC8.EC8_masses.Count; i++)
                {
                    masse.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_masses[i], Math.Round(Guideline_EC8.EC8_masses[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
            
                for (int i = 0; i < Guideline_NZSEE.NZSEE_masses.Count; i++)
                {
                    masse.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_masses[i], Math.Round(Guideline_NZSEE.NZSEE_masses[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
                
                for (int i = 0; i < Guideline_ACI350.ACI350_masses.Count; i++)
                {
                    masse.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_masses[i], Math.Round(Guideline_ACI350.ACI350_masses[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
              
                for (int i = 0; i < Guideline_API650.API650_masses.Count; i++)
                {
                    masse.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_masses[i], Math.Round(Guideline_API650.API650_masses[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
               
                for (int i = 0; i < Guideline_AWWA.AWWA_masses.Count; i++)
                {
                    masse.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_masses[i], Math.Round(Guideline_AWWA.AWWA_masses[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            Masses.ItemsSource = masse;

        }

        // Definition of the grid for heights
        private void Heighs_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the same pattern over *_heights and *_hdngs_heights, counted by the value list,
            // and binds the result to the grid named Heighs.
            heights1 = new List<TwoColumn_grid>();

            if (Gv.STInput.Guideline == "EC8")
            {
              
                for (int i = 0; i < Guideline_EC8.EC8_heights.Count; i++)
                {
                    heights1.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_heights[i], Math.Round(Guideline_EC8.EC8_heights[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
               
                for (int i = 0; i < Guideline_NZSEE.NZSEE_heights.Count; i++)
                {
                    heights1.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_heights[i], Math.Round(Guideline_NZSEE.NZSEE_heights[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
                
                for (int i = 0; i < Guideline_ACI350.ACI350_heights.Count; i++)
                {
                    heights1.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_heights[i], Math.Round(Guideline_ACI350.ACI350_heights[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
              
                for (int i = 0; i < Guideline_API650.API650_heights.Count; i++)
                {
                    heights1.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_heights[i], Math.Round(Guideline_API650.API650_heights[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
             
                for (int i = 0; i < Guideline_AWWA.AWWA_heights.Count; i++)
                {
                    heights1.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_heights[i], Math.Round(Guideline_AWWA.AWWA_heights[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            Heighs.ItemsSource = heights1;

        }

        // Definition of the grid for heights of impulsive masses
        private void Heights2_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the same pattern over the *_heights_prime lists and their headings. This grid
            // becomes the second table under HEIGHTS in the export.
            heights2 = new List<TwoColumn_grid>();

            if (Gv.STInput.Guideline == "EC8")
            {
           
                for (int i = 0; i < Guideline_EC8.EC8_heights_prime.Count; i++)
                {
                    heights2.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_heights_prime[i], Math.Round(Guideline_EC8.EC8_heights_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
            
                for (int i = 0; i < Guideline_NZSEE.NZSEE_heights_prime.Count; i++)
                {
                    heights2.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_heights_prime[i], Math.Round(Guideline_NZSEE.NZSEE_heights_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
              
                for (int i = 0; i < Guideline_ACI350.ACI350_heights_prime.Count; i++)
                {
                    heights2.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_heights_prime[i], Math.Round(Guideline_ACI350.ACI350_heights_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
             
                for (int i = 0; i < Guideline_API650.API650_heights_prime.Count; i++)
                {
                    heights2.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_heights_prime[i], Math.Round(Guideline_API650.API650_heights_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
             
                for (int i = 0; i < Guideline_AWWA.AWWA_heights_prime.Count; i++)
                {
                    heights2.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_heights_prime[i], Math.Round(Guideline_AWWA.AWWA_heights_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            Heights2.ItemsSource = heights2;

        }

        /// <summary>
        /// Static lists for base shears and the two moment tables. belowmoment feeds
        /// belowbasemoments and abovemoment feeds Abovebasemoment, and each list is replaced on
        /// every call of its handler.
        /// </summary>
        public static List<TwoColumn_grid> baseshears { get; set; }
        public static List<TwoColumn_grid> belowmoment { get; set; }
        public static List<TwoColumn_grid> abovemoment { get; set; }

        // Definition of the grid for base shears
        private void BaseShears_Loaded(object sender, RoutedEventArgs e)
        {
            // Pairs *_hdngs_shear[i] with the rounded *_shear[i], and the value list sets the row
            // count. An unknown code binds an empty list.
            baseshears = new List<TwoColumn_grid>();
            if (Gv.STInput.Guideline == "EC8")
            {
              
                for (int i = 0; i < Guideline_EC8.EC8_shear.Count; i++)
                {
                    baseshears.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_shear[i], Math.Round(Guideline_EC8.EC8_shear[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
               
                for (int i = 0; i < Guideline_NZSEE.NZSEE_shear.Count; i++)
                {
                    baseshears.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_shear[i], Math.Round(Guideline_NZSEE.NZSEE_shear[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
               
                for (int i = 0; i < Guideline_ACI350.ACI350_shear.Count; i++)
                {
                    baseshears.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_shear[i], Math.Round(Guideline_ACI350.ACI350_shear[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
              
                for (int i = 0; i < Guideline_API650.API650_shear.Count; i++)
                {
                    baseshears.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_shear[i], Math.Round(Guideline_API650.API650_shear[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
              
                for (int i = 0; i < Guideline_AWWA.AWWA_shear.Count; i++)
                {
                    baseshears.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_shear[i], Math.Round(Guideline_AWWA.AWWA_shear[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            BaseShears.ItemsSource = baseshears;

        }

        // Definition of the grid for base below base impulsive masses
        private void Belowbasemoments_Loaded(object sender, RoutedEventArgs e)
        {
            // Rows come from *_moment_prime and *_hdngs_moment_prime, with the value list setting
            // the count, as in the other two-column handlers.
            belowmoment = new List<TwoColumn_grid>();

            if (Gv.STInput.Guideline == "EC8")
            {    
                for (int i = 0; i < Guideline_EC8.EC8_moment_prime.Count; i++)
                {
                    belowmoment.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_moment_prime[i], Math.Round(Guideline_EC8.EC8_moment_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
              
                for (int i = 0; i < Guideline_NZSEE.NZSEE_moment_prime.Count; i++)
                {
                    belowmoment.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_moment_prime[i], Math.Round(Guideline_NZSEE.NZSEE_moment_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
              
                for (int i = 0; i < Guideline_ACI350.ACI350_moment_prime.Count; i++)
                {
                    belowmoment.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_moment_prime[i], Math.Round(Guideline_ACI350.ACI350_moment_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
               
                for (int i = 0; i < Guideline_API650.API650_moment_prime.Count; i++)
                {
                    belowmoment.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_moment_prime[i], Math.Round(Guideline_API650.API650_moment_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
               
                for (int i = 0; i < Guideline_AWWA.AWWA_moment_prime.Count; i++)
                {
                    belowmoment.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_moment_prime[i], Math.Round(Guideline_AWWA.AWWA_moment_prime[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            belowbasemoments.ItemsSource = belowmoment;

        }

        // Definition of the grid for base above base impulsive masses
        private void Abovebasemoment_Loaded(object sender, RoutedEventArgs e)
        {
            // Unlike most two-column handlers, this loop counts the heading list *_hdngs_moment,
            // so the value list *_moment needs at least as many entries. With four headings and
            // three values, reading the fourth value throws.
            abovemoment = new List<TwoColumn_grid>();
            if (Gv.STInput.Guideline == "EC8")
            {
               
                for (int i = 0; i < Guideline_EC8.EC8_hdngs_moment.Count; i++)
                {
                    abovemoment.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_moment[i], Math.Round(Guideline_EC8.EC8_moment[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
             
                for (int i = 0; i < Guideline_NZSEE.NZSEE_hdngs_moment.Count; i++)
                {
                    abovemoment.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_moment[i], Math.Round(Guideline_NZSEE.NZSEE_moment[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
               
                for (int i = 0; i < Guideline_ACI350.ACI350_hdngs_moment.Count; i++)
                {
                    abovemoment.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_moment[i], Math.Round(Guideline_ACI350.ACI350_moment[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
              
                for (int i = 0; i < Guideline_API650.API650_hdngs_moment.Count; i++)
                {
                    abovemoment.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_moment[i], Math.Round(Guideline_API650.API650_moment[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
               
                for (int i = 0; i < Guideline_AWWA.AWWA_hdngs_moment.Count; i++)
                {
                    abovemoment.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_moment[i], Math.Round(Guideline_AWWA.AWWA_moment[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            Abovebasemoment.ItemsSource = abovemoment;

        }

        // Container of data from seven column grid
        public static List<TenColumn_grid> totalSandM { get; set; }

        // Definition of panel shears and moments grid
        private void PanelSandM_Loaded(object sender, RoutedEventArgs e)
        {
            // Builds one six-cell row per panel. Panel number, height and thickness from
            // Guideline_Definition's panel tables, and Hz_p, are read front to back at index i.
            // V_p and M_p are read back to front at Count - 1 - i: with three panels, row 0 takes
            // V_p[2] and M_p[2], and row 2 takes V_p[0] and M_p[0]. This pairing holds only while
            // V_p and M_p have as many entries as Hz_p, and the panel tables need at least that
            // many.
            totalSandM = new List<TenColumn_grid>();
            if (Gv.STInput.Guideline == "EC8")
            {
                for (int i = 0; i < Guideline_EC8.Hz_p.Count; i++)
                {
                    totalSandM.Add(new TenColumn_grid(SeismoTank.Guideline_Definition.panelTable[i].ToString(), Math.Round(Guideline_Definition.heightpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_Definition.thickpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.Hz_p[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.V_p[Guideline_EC8.V_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.M_p[Guideline_EC8.M_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
                for (int i = 0; i < Guideline_NZSEE.Hz_p.Count; i++)
                {
                    totalSandM.Add(new TenColumn_grid(SeismoTank.Guideline_Definition.panelTable[i].ToString(), Math.Round(Guideline_Definition.heightpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_Definition.thickpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.Hz_p[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.V_p[Guideline_NZSEE.V_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.M_p[Guideline_NZSEE.M_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
              
            }
            else if (Gv.STInput.Guideline == "API650")
            {
               
                for (int i = 0; i < Guideline_API650.Hz_p.Count; i++)
                {
                    totalSandM.Add(new TenColumn_grid(SeismoTank.Guideline_Definition.panelTable[i].ToString(), Math.Round(Guideline_Definition.heightpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_Definition.thickpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.Hz_p[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.V_p[Guideline_API650.V_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_API650.M_p[Guideline_API650.M_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
              
                for (int i = 0; i < Guideline_AWWA.Hz_p.Count; i++)
                {
                    totalSandM.Add(new TenColumn_grid(SeismoTank.Guideline_Definition.panelTable[i].ToString(), Math.Round(Guideline_Definition.heightpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_Definition.thickpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.Hz_p[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.V_p[Guideline_AWWA.V_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_AWWA.M_p[Guideline_AWWA.M_p.Count() - 1 - i], Var.currentSpinnerdigits).ToString()));
                }
            }


            // ACI350 and unknown codes bind an empty list here, so the panel grid is blank for
            // them.
            PanelSandM.ItemsSource = totalSandM;

        }

        // Container of data from two column table
        public static List<TwoColumn_grid> waveTable { get; set; }
     
        // Definition of Wave grid
        private void Wave_Loaded(object sender, RoutedEventArgs e)
        {
            // Loops over the heading list, as Abovebasemoment_Loaded does, so *_wave needs at
            // least as many values as there are wave headings. Every named guideline, ACI350
            // included, has a branch.
            waveTable = new List<TwoColumn_grid>();
            if (Gv.STInput.Guideline == "EC8")
            {
               for (int i = 0; i < Guideline_EC8.EC8_hdngs_wave.Count; i++)
                 {
                    waveTable.Add(new TwoColumn_grid(Guideline_EC8.EC8_hdngs_wave[i], Math.Round(Guideline_EC8.EC8_wave[i], Var.currentSpinnerdigits).ToString()));
                 }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
                for (int i = 0; i < Guideline_NZSEE.NZSEE_hdngs_wave.Count; i++)
                {
                    waveTable.Add(new TwoColumn_grid(Guideline_NZSEE.NZSEE_hdngs_wave[i], Math.Round(Guideline_NZSEE.NZSEE_wave[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
                for (int i = 0; i < Guideline_ACI350.ACI350_hdngs_wave.Count; i++)
                {
                    waveTable.Add(new TwoColumn_grid(Guideline_ACI350.ACI350_hdngs_wave[i], Math.Round(Guideline_ACI350.ACI350_wave[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "API650")
            {
                for (int i = 0; i < Guideline_API650.API650_hdngs_wave.Count; i++)
                {
                    waveTable.Add(new TwoColumn_grid(Guideline_API650.API650_hdngs_wave[i], Math.Round(Guideline_API650.API650_wave[i], Var.currentSpinnerdigits).ToString()));
                }
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
                for (int i = 0; i < Guideline_AWWA.AWWA_hdngs_wave.Count; i++)
                {
                    waveTable.Add(new TwoColumn_grid(Guideline_AWWA.AWWA_hdngs_wave[i], Math.Round(Guideline_AWWA.AWWA_wave[i], Var.currentSpinnerdigits).ToString()));
                }
            }

            Wave.ItemsSource = waveTable;
        }

        // Container for four column grid
        public static List<FourColumn_grid> overturningTable { get; set; }

        // Overturning grid
        private void Overturning_Loaded(object sender, RoutedEventArgs e)
        {
            overturningTable = new List<FourColumn_grid>();
            if (Gv.STInput.Guideline == "EC8")
            {
                string c1 = Math.Round(Convert.ToDouble(Guideline_EC8.EC8_Ovrturn[0]), Var.currentSpinnerdigits).ToString();
                string c2 = Math.Round(Convert.ToDouble(Guideline_EC8.EC8_Ovrturn[1]), Var.currentSpinnerdigits).ToString();
                string c3 = Math.Round(Convert.ToDouble(Guideline_EC8.EC8_Ovrturn[2]), Var.currentSpinnerdigits).ToString();
                overturningTable.Add(new FourColumn_grid(c1, c2, c3, Guideline_EC8.EC8_Ovrturn[3]));
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
               string c1 = Math.Round(Convert.ToDouble(Guideline_NZSEE.NZSEE_Ovrturn[0]), Var.currentSpinnerdigits).ToString();
                string c2 = Math.Round(Convert.ToDouble(Guideline_NZSEE.NZSEE_Ovrturn[1]), Var.currentSpinnerdigits).ToString();
                string c3 = Math.Round(Convert.ToDouble(Guideline_NZSEE.NZSEE_Ovrturn[2]), Var.currentSpinnerdigits).ToString();
                overturningTable.Add(new FourColumn_grid(c1, c2, c3, Guideline_NZSEE.NZSEE_Ovrturn[3]));
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
          
                // The ACI350 branch fills the row whenever this handler runs, even though
                // Page_Loaded collapses its tab and the export writes this section only for
                // API650.
                string c1 = Math.Round(Convert.ToDouble(Guideline_ACI350.ACI350_Ovrturn[0]), Var.currentSpinnerdigits).ToString();
                string c2 = Math.Round(Convert.ToDouble(Guideline_ACI350.ACI350_Ovrturn[1]), Var.currentSpinnerdigits).ToString();
                string c3 = Math.Round(Convert.ToDouble(Guideline_ACI350.ACI350_Ovrturn[2]), Var.currentSpinnerdigits).ToString();
                overturningTable.Add(new FourColumn_grid(c1, c2, c3, Guideline_ACI350.ACI350_Ovrturn[3]));
            }
            else if (Gv.STInput.Guideline == "API650")
            {
               
                string c1 = Math.Round(Convert.ToDouble(Guideline_API650.API650_Ovrturn[0]), Var.currentSpinnerdigits).ToString();
                string c2 = Math.Round(Convert.ToDouble(Guideline_API650.API650_Ovrturn[1]), Var.currentSpinnerdigits).ToString();
                string c3 = Math.Round(Convert.ToDouble(Guideline_API650.API650_Ovrturn[2]), Var.currentSpinnerdigits).ToString();
                overturningTable.Add(new FourColumn_grid(c1, c2, c3, Guideline_API650.API650_Ovrturn[3]));
            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
               
                string c1 = Math.Round(Convert.ToDouble(Guideline_AWWA.AWWA_Ovrturn[0]), Var.currentSpinnerdigits).ToString();
                string c2 = Math.Round(Convert.ToDouble(Guideline_AWWA.AWWA_Ovrturn[1]), Var.currentSpinnerdigits).ToString();
                string c3 = Math.Round(Convert.ToDouble(Guideline_AWWA.AWWA_Ovrturn[2]), Var.currentSpinnerdigits).ToString();
                overturningTable.Add(new FourColumn_grid(c1, c2, c3, Guideline_AWWA.AWWA_Ovrturn[3]));
            }

            
            Overturning.ItemsSource = overturningTable;
        }

        // Container for seven column grid
        public static List<TenColumn_grid> resultTable { get; set; }

        // Buckling grid
        private void PanelBuck_Loaded(object sender, RoutedEventArgs e)
        {
            // For EC8 and NZSEE, builds one ten-cell row per entry of
            // BucklingVerification.ratioD_all. Panel number, height, thickness and Hz_p are read
            // forward at index i, and ratioA_all to ratioD_all, sig_m_all and status_all are each
            // read backward at their own Count - 1 - i. With three entries, row 0 pairs the first
            // panel-table entry with the last entry of every buckling list. The panel tables and
            // Hz_p need at least ratioD_all.Count entries, and the buckling lists line up only
            // while they all have the same length.
            resultTable = new List<TenColumn_grid>();
            if (Gv.STInput.Guideline == "EC8")
            {
               for (int i = 0;i < BucklingVerification.ratioD_all.Count;i++)
                {
                    resultTable.Add(new TenColumn_grid(SeismoTank.Guideline_Definition.panelTable[i].ToString(), Math.Round(Guideline_Definition.heightpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_Definition.thickpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_EC8.Hz_p[i], Var.currentSpinnerdigits).ToString(), 
                        Math.Round( BucklingVerification.ratioA_all[BucklingVerification.ratioA_all.Count()-1-i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.ratioB_all[BucklingVerification.ratioB_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.ratioC_all[BucklingVerification.ratioC_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.ratioD_all[BucklingVerification.ratioD_all.Count()-1-i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.sig_m_all[BucklingVerification.sig_m_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), BucklingVerification.status_all[BucklingVerification.status_all.Count-1-i]));

                }
            }
            else if (Gv.STInput.Guideline == "NZSEE")
            {
                for (int i = 0; i < BucklingVerification.ratioD_all.Count; i++)
                {
                    resultTable.Add(new TenColumn_grid(SeismoTank.Guideline_Definition.panelTable[i].ToString(), Math.Round(Guideline_Definition.heightpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_Definition.thickpanelTable[i], Var.currentSpinnerdigits).ToString(), Math.Round(Guideline_NZSEE.Hz_p[i], Var.currentSpinnerdigits).ToString(),
                        Math.Round(BucklingVerification.ratioA_all[BucklingVerification.ratioA_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.ratioB_all[BucklingVerification.ratioB_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.ratioC_all[BucklingVerification.ratioC_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.ratioD_all[BucklingVerification.ratioD_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), Math.Round(BucklingVerification.sig_m_all[BucklingVerification.sig_m_all.Count() - 1 - i], Var.currentSpinnerdigits).ToString(), BucklingVerification.status_all[BucklingVerification.status_all.Count - 1 - i]));

                }
            }
            else if (Gv.STInput.Guideline == "ACI350")
            {
               
            }
            else if (Gv.STInput.Guideline == "API650")
            {
                int k = 0;
                while (k < BucklingVerification.ratioD_all.Count)
                {
                    k = k + 1;
                }

            }
            else if (Gv.STInput.Guideline == "AWWAW" || Gv.STInput.Guideline == "AWWAB")
            {
               
            }

            // Rows are added only in the EC8 and NZSEE branches. Under every other code the grid
            // is bound to an empty list.
            PanelBuck.ItemsSource = resultTable;

        }

        /// <summary>
        /// Under ACI350, read from Guideline_Definition.input_guideline as in Page_Loaded, a
        /// selection of index 0 in TC is moved to index 1. Setting SelectedIndex raises
        /// SelectionChanged again, but that nested call sees index 1 and changes nothing, so there
        /// is no loop. Under any other guideline every selection is left as it is.
        /// </summary>
        private void TC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Guideline_Definition.input_guideline == "ACI350")
            {
                if (TC.SelectedIndex == 0)
                {
                    TC.SelectedIndex = 1;
                    return;
                }
            }
        }
    }
}
