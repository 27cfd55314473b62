/*
 * Three row classes each hold a fixed set of string cells (two, four or ten) and report edits
 * through INotifyPropertyChanged, so anything bound to a row can refresh just the cell that
 * changed. Each setter compares the new string with the stored one and only assigns and raises
 * PropertyChanged when they differ. Constructors write the backing fields directly and raise
 * nothing, and the parameterless ones leave every cell null. The classes share no state and never
 * call one another.
 */
using MathNet.Numerics;
using Microsoft.Win32;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Diagnostics.Tracing;
using System.Dynamic;
using System.Management;
using System.Windows;
using System.Windows.Controls;

namespace SeismoTank
{
    /// <summary>
    /// Two-cell row: C1 is stored in p and C2 in pp.
    /// </summary>
    public class TwoColumn_grid : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until something subscribes, which is why OnPropertyChanged invokes it with
        /// the null-conditional operator.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private string p;
        private string pp;
        public TwoColumn_grid()
        { }
        /// <summary>
        /// Fills the fields without going through the setters, so building a row raises no
        /// PropertyChanged.
        /// </summary>
        public TwoColumn_grid(string p1, string p2)
        {
            p = p1;
            pp = p2;
        }
        public string C1
        {
            get { return p; }
            set
            {
                // String inequality compares contents, so assigning an equal string held in a
                // different instance raises nothing, and null over null is skipped; null over ""
                // counts as a change and notifies.
                if (p != value)
                {
                    p = value;
                    // The name must match the property exactly, because listeners use it to choose
                    // which property to re-read; a wrong string would signal a property that does
                    // not exist and the shown value would go stale.
                    OnPropertyChanged("C1");
                }
            }
        }
        public string C2
        {
            get { return pp; }
            set
            {
                if (pp != value)
                {
                    pp = value;
                    OnPropertyChanged("C2");
                }
            }
        }
        /// <summary>
        /// Does nothing when there are no subscribers, since ?. skips the call instead of throwing
        /// on a null delegate.
        /// </summary>
        protected void OnPropertyChanged(string val)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(val));
        }
    }
    /// <summary>
    /// Four-cell row built on the same pattern, with C1 to C4 stored in p, pp, p_3 and p_4.
    /// </summary>
    public class FourColumn_grid : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string p;
        private string pp;
        private string p_3;
        private string p_4;
        public FourColumn_grid()
        { }
        /// <summary>
        /// Sets all four cells directly and raises no events.
        /// </summary>
        public FourColumn_grid(string p1, string p2, string p3, string p4)
        {
            p = p1;
            pp = p2;
            p_3 = p3;
            p_4 = p4;
        }
        public string C1
        {
            get { return p; }
            set
            {
                if (p != value)
                {
                    p = value;
                    // The check on the line above means that re-entering an unchanged cell raises
                    // no event.
                    OnPropertyChanged("C1");
                }
            }
        }
        public string C2
        {
            get { return pp; }
            set
            {
                if (pp != value)
                {
                    pp = value;
                    OnPropertyChanged("C2");
                }
            }
        }
        public string C3
        {
            get { return p_3; }
            set
            {
                if (p_3 != value)
                {
                    p_3 = value;
                    OnPropertyChanged("C3");
                }
            }
        }
        public string C4
        {
            get { return p_4; }
            set
            {
                if (p_4 != value)
                {
                    p_4 = value;
                    OnPropertyChanged("C4");
                }
            }
        }
        protected void OnPropertyChanged(string val)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(val));
        }
    }
    /// <summary>
    /// Ten-cell row with C1 to C10 stored in p, pp and p_3 to p_10; its constructors fill a leading
    /// run of cells and leave the rest null.
    /// </summary>
    public class TenColumn_grid : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string p;
        private string pp;
        private string p_3;
        private string p_4;
        private string p_5;
        private string p_6;
        private string p_7;
        private string p_8;

        /// <summary>
        /// p_9 and p_10 are set only by the ten-argument constructor or through C9 and C10.
        /// </summary>
        private string p_9;
        private string p_10;
        public TenColumn_grid()
        { }
        /// <summary>
        /// Fills C1 to C6 only: new TenColumn_grid("a","b","c","d","e","f") gives C1 = "a" through
        /// C6 = "f", with C7 to C10 null.
        /// </summary>
        public TenColumn_grid(string p1, string p2, string p3, string p4, string p5, string p6)
        {
            p = p1;
            pp = p2;
            p_3 = p3;
            p_4 = p4;
            p_5 = p5;
            p_6 = p6;
        }
        /// <summary>
        /// Fills C1 to C7; C8, C9 and C10 stay null.
        /// </summary>
        public TenColumn_grid(string p1, string p2, string p3, string p4, string p5, string p6, string p7)
        {
            p = p1;
            pp = p2;
            p_3 = p3;
            p_4 = p4;
            p_5 = p5;
            p_6 = p6;
            p_7 = p7;
        }
        /// <summary>
        /// Fills C1 to C8; C9 and C10 stay null until set through their properties.
        /// </summary>
        public TenColumn_grid(string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8)
        {
            p = p1;
            pp = p2;
            p_3 = p3;
            p_4 = p4;
            p_5 = p5;
            p_6 = p6;
            p_7 = p7;
            p_8 = p8;
        }
        /// <summary>
        /// The only constructor that fills all ten cells.
        /// </summary>
        public TenColumn_grid(string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10)
        {
            p = p1;
            pp = p2;
            p_3 = p3;
            p_4 = p4;
            p_5 = p5;
            p_6 = p6;
            p_7 = p7;
            p_8 = p8;
            p_9 = p9;
            p_10 = p10;
        }

        public string C1
        {
            get { return p; }
            set
            {
                if (p != value)
                {
                    p = value;
                    OnPropertyChanged("C1");
                }
            }
        }
        public string C2
        {
            get { return pp; }
            set
            {
                if (pp != value)
                {
                    pp = value;
                    OnPropertyChanged("C2");
                }
            }
        }
        public string C3
        {
            get { return p_3; }
            set
            {
                if (p_3 != value)
                {
                    p_3 = value;
                    OnPropertyChanged("C3");
                }
            }
        }
        public string C4
        {
            get { return p_4; }
            set
            {
                if (p_4 != value)
                {
                    p_4 = value;
                    OnPropertyChanged("C4");
                }
            }
        }
        public string C5
        {
            get { return p_5; }
            set
            {
                if (p_5 != value)
                {
                    p_5 = value;
                    OnPropertyChanged("C5");
                }
            }
        }
        public string C6
        {
            get { return p_6; }
            set
            {
                if (p_6 != value)
                {
                    p_6 = value;
                    OnPropertyChanged("C6");
                }
            }
        }
        public string C7
        {
            get { return p_7; }
            set
            {
                if (p_7 != value)
                {
                    p_7 = value;
                    OnPropertyChanged("C7");
                }
            }
        }
        /// <summary>
        /// C8 to C10 may start as null, depending on which constructor built the row; the first
        /// non-null assignment to any of them notifies.
        /// </summary>
        public string C8
        {
            get { return p_8; }
            set
            {
                if (p_8 != value)
                {
                    p_8 = value;
                    OnPropertyChanged("C8");
                }
            }
        }
        public string C9
        {
            get { return p_9; }
            set
            {
                if (p_9 != value)
                {
                    p_9 = value;
                    OnPropertyChanged("C9");
                }
            }
        }
        public string C10
        {
            get { return p_10; }
            set
            {
                if (p_10 != value)
                {
                    p_10 = value;
                    // Raised only when the new string differs from p_10, so clearing an
                    // already-null C10 stays silent.
                    OnPropertyChanged("C10");
                }
            }
        }
        /// <summary>
        /// Protected and not virtual, so a subclass can raise notifications through it but cannot
        /// change how they are raised.
        /// </summary>
        protected void OnPropertyChanged(string val)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(val));
        }
    }
}
