namespace SeismoTank
{
    /// <summary>
    /// Process-wide state shared by the input page, the analyses and the results page.
    /// </summary>
    public static class Var
    {
        // Set to 1 once an analysis has run, so the next run clears the earlier results first.
        public static int IsAnalysisPerformed = 0;
        // Set to 1 once the results grid is built, so a reload does not add its rows again.
        public static int AreShownResults = 0;
        public static bool isChartDisplayed;
        // Digits the results are rounded to; the Tools dialog changes it.
        public static int currentSpinnerdigits = 3;

        // NTC18 site values, filled by Ntc18_Spectra.ParamNTC.
        public static double ag, F0, TcStar, St, Ss, Cc, Te, Tf;
        public static bool warningOutTr, warningOutGrid;
    }
}
