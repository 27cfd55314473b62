/*
 * Copies tank, material and fluid properties from the global input Gv.STInput into static fields
 * and splits the per-panel heights and thicknesses into arrays. Action_guideline also appends each
 * panel's number, height and thickness to the three table lists. It returns the passed guideline
 * string unchanged.
 */
using System.Windows;
using System.Collections.Generic;
using System.Windows.Documents;
using Xceed.Wpf.Toolkit;



namespace SeismoTank
{
	public static class Guideline_Definition
	{

		//variables

		public static string input_guideline;
		public static string fab_tolerance;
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
		/// These tables are appended to on every Action_guideline call and are not cleared here:
		/// the input page clears them before each new run.
		/// </summary>
		public static List<double> panelTable = new List<double>();
		public static List<double> heightpanelTable = new List<double>();
		public static List<double> thickpanelTable = new List<double>();

		public static double fy;
		public static double mr;


		public static string tank_type;
		public static string Timp_type;

		public static string Action_guideline(ref string input_guideline)
		{
			rhow = Gv.STInput.TankMatPr.Density;
			rhol = Gv.STInput.FluidMatPr.Density;
			E = Gv.STInput.TankMatPr.Young;
			R = Gv.STInput.TankGeom.Radius;
			H = Gv.STInput.TankGeom.Height;
			numeropannelli = Gv.STInput.TankGeom.numpanels;
			// The arrays are sized from numpanels, so altezze and spessori hold exactly
			// numeropannelli entries. The loop below needs the input's Panels arrays to have at
			// least that many.
			spessori = new double[Gv.STInput.TankGeom.numpanels];
			altezze = new double[Gv.STInput.TankGeom.numpanels];
			v = Gv.STInput.TankMatPr.Poisson;
			fy = Gv.STInput.TankMatPr.Yield;
			mr = Gv.STInput.TankMatPr.RoofMass;

			fab_tolerance = Gv.STInput.TankMatPr.Fabrication;

			tank_type = Gv.STInput.Assumption;
			Timp_type = Gv.STInput.ImpPeriod;

			for (int i = 0; i < numeropannelli; i++)
			{
				altezze[i] = Gv.STInput.TankGeom.Panels.height[i];
				spessori[i] = Gv.STInput.TankGeom.Panels.thickness[i];
				panelTable.Add(Gv.STInput.TankGeom.Panels.num[i]);
				heightpanelTable.Add(Gv.STInput.TankGeom.Panels.height[i]);
				thickpanelTable.Add(Gv.STInput.TankGeom.Panels.thickness[i]);
			}


			return input_guideline;
		}

	}
}
