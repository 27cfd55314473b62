using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SeismoTank
{
    public static class Database
    {
        /// <summary>
        /// The national seismic hazard grid, one row per node: id, longitude, latitude, then ag, F0
        /// and Tc* for each return period 30, 50, 72, 101, 140, 201, 475, 975 and 2475 years, ag in
        /// tenths of g. It is read from NTC18_grid.csv beside the program; its first line is a
        /// header.
        /// </summary>
        public static List<double[]> Parameters()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NTC18_grid.csv");
            return File.ReadAllLines(path).Skip(1)
                .Select(line => line.Split(',').Select(cell => double.Parse(cell, CultureInfo.InvariantCulture)).ToArray())
                .ToList();
        }
    }
}
