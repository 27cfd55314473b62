/*
 * Plain data containers hold one shared set of analysis inputs. Gv keeps a project name and a
 * single Input instance. Input groups choice strings with four nested objects: tank material,
 * fluid, geometry and seismic demand. SeismicDemand in turn holds several alternative data sets.
 * None of these classes has any logic, so values are read and written directly through their
 * properties.
 */
using System.Collections.Generic;

namespace SeismoTank
{
    public static class Gv
    {
        public static string projectName;
        /// <summary>
        /// The shared instance is created once, when Gv is first used, and every reader of
        /// Gv.STInput sees the same object, so a change made through it is visible everywhere.
        /// </summary>
        public static Input STInput = new Input();
    }
    public class Input
    {
        public string Guideline { get; set; }
        public string TankMaterial { get; set; }
        public string TankTypology { get; set; }
        public string TankShape { get; set; }
        public string BoundaryConditions { get; set; }
        public string Assumption { get; set; }
        public string ImpPeriod { get; set; }
        /// <summary>
        /// Input does not create its nested objects, so each stays null until a caller assigns it.
        /// </summary>
        public TankMatProp TankMatPr { get; set; }
        public FluidMatProp FluidMatPr { get; set; }
        public TankGeometry TankGeom { get; set; }
        public SeismicDemand SeismicDem{ get; set; }
    }
    public class TankMatProp
    {
        public double Density { get; set; }
        public double Young { get; set; }
        public double Yield { get; set; }
        public double Poisson { get; set; }
        public double Damping { get; set; }
        public double RoofMass { get; set; }
        public string Fabrication { get; set; }
        public double BottomYield { get; set; }
        public double Cover { get; set; }
        public double AsExt { get; set; }
        public double AsInner { get; set; }
        public double Reinfyield { get; set; }
    }
    public class FluidMatProp
    {
        public double Density { get; set; }
        public string DampingDef { get; set; }
        public double Damping { get; set; }
    }
    public class TankGeometry
    {
        public double Height { get; set; }
        public double Radius { get; set; }
        public panels Panels { get; set; }
        public double BottomThick { get; set; }
        /// <summary>
        /// This count is stored apart from the lists in Panels; no code here keeps it equal to
        /// their lengths.
        /// </summary>
        public int numpanels { get; set; }
    }
    public class panels
    {
        /// <summary>
        /// None of these lists is constructed here, so each is null until set.
        /// </summary>
        public List<int> num { get; set; }
        public List<double> height { get; set; }
        public List<double> thickness { get; set; }
    }
    public class SeismicDemand
    {
        public string Definition { get; set; }
        /// <summary>
        /// These data sets start null; only the ones a caller assigns can be read safely.
        /// </summary>
        public EC8Data EC8Dat { get; set; }
        public NTC18Data NTC18Dat { get; set; }
        public UserSpectra UserSData { get; set; }
        public UserAcc UserAData { get; set; }
        public string RectDirAnalyse { get; set; }
    }
    public class EC8Data
    {
        public int SpecType { get; set; }
        public double qi { get; set; }
        public double qc { get; set; }
        public double qv { get; set; }
        public double pga { get; set; }
        public char SoilType { get; set; }
    }
    public class NTC18Data
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double ReturnPer { get; set; }
        public double qi { get; set; }
        public double qc { get; set; }
        public double qv { get; set; }
        public char SoilType { get; set; }
        public string TopCat { get; set; }
    }
    public class UserSpectra
    {
        /// <summary>
        /// These arrays are neither created nor length-checked here.
        /// </summary>
        public double[] T1 { get; set; }
        public double[] SaI { get; set; }
        public double[] SaC { get; set; }
        public double[] SaV { get; set; }
    }
    public class UserAcc
    {
        /// <summary>
        /// The time and acceleration arrays are separate, and nothing here checks that their
        /// lengths match.
        /// </summary>
        public double[] tH{ get; set; }
        public double[] agH { get; set; }
        public double[] tV { get; set; }
        public double[] agV { get; set; }
    }
}
