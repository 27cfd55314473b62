/*
 * Defines three row types that hold one, three or six string cells, exposed as properties C1 to
 * Cn, and tell listeners through INotifyPropertyChanged when a cell's text changes. A setter
 * compares the new text with the stored text. Only when they differ does it store the new text and
 * call OnPropertyChanged with that property's name, which raises PropertyChanged if a handler is
 * attached. The constructors write the fields directly, so the initial values raise no events.
 */
using System;
using System.ComponentModel;

namespace SeismoTank
{
    /// <summary>
    /// Inputs to grid for view
    /// </summary>
    public class OneColumn_grid : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing text for C1, which stays null until the constructor or the setter assigns it.
        /// </summary>
        private string c1;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Leaves C1 null, so a later assignment of any non-null text raises a change event.
        /// </summary>
        public OneColumn_grid() { }

        public OneColumn_grid(string p1)
        {
            c1 = p1;
        }

        public String C1
        {
            get
            {
                return c1;
            }
            set
            {
                // String != compares content, so equal text is ignored: "5" over "5" does nothing,
                // while "5" over "6" stores the new text and notifies.
                if (c1 != value)
                {
                    c1 = value;
                    // The string must match the property name exactly, since listeners use it to
                    // pick which value to reread.
                    OnPropertyChanged("C1");
                }
            }
        }

        /// <summary>
        /// PropertyChanged is null while no handler is attached, and the check skips raising in
        /// that case.
        /// </summary>
        protected void OnPropertyChanged(string val) //name of the property that changed
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(val));

        }
    }

    /// <summary>
    /// Follows the same pattern as the one-column row, with three independent cells; changing one
    /// cell raises an event naming only that cell.
    /// </summary>
    public class ThreeColumn_grid : INotifyPropertyChanged
    {
        private string c1;
        private string c2;
        private string c3;

        public event PropertyChangedEventHandler PropertyChanged;

        public ThreeColumn_grid() { }

        /// <summary>
        /// Writes the fields instead of calling the setters, so building a row raises no events.
        /// </summary>
        public ThreeColumn_grid(string p1, string p2, string p3)
        {
            c1 = p1;
            c2 = p2;
            c3 = p3;
        }

        public string C1 { 
            get 
            { 
                return c1; 
            } 
            set 
            {
                if (c1 != value)
                {
                    c1 = value;
                    // Each setter passes its own name, so C1 only ever reports "C1".
                    OnPropertyChanged("C1");
                }
            } 
        }
        public string C2
        {
            get
            {
                return c2;
            }
            set
            {
                if (c2 != value)
                {
                    c2 = value;
                    OnPropertyChanged("C2");
                }
            }
        }
        public string C3
        {
            get
            {
                return c3;
            }
            set
            {
                if (c3 != value)
                {
                    c3 = value;
                    OnPropertyChanged("C3");
                }
            }
        }

        protected void OnPropertyChanged(string val) //name of the property that changed
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(val));

        }
    }

    /// <summary>
    /// A six-cell row with the same compare-then-notify rule applied to each cell separately.
    /// </summary>
    public class SixColumn_grid : INotifyPropertyChanged
    {
        private string c1;
        private string c2;
        private string c3;
        private string c4;
        private string c5;
        private string c6;

        public event PropertyChangedEventHandler PropertyChanged;

        public SixColumn_grid() { }

        /// <summary>
        /// Like the other constructors, fills all six fields without raising events; a null
        /// argument leaves that cell null.
        /// </summary>
        public SixColumn_grid(string p1, string p2, string p3,string p4,string p5,string p6)
        {
            c1 = p1;
            c2 = p2;
            c3 = p3;
            c4 = p4;
            c5 = p5;
            c6 = p6;
        }

        public string C1
        {
            get
            {
                return c1;
            }
            set
            {
                if (c1 != value)
                {
                    c1 = value;
                    OnPropertyChanged("C1");
                }
            }
        }
        public string C2
        {
            get
            {
                return c2;
            }
            set
            {
                if (c2 != value)
                {
                    c2 = value;
                    OnPropertyChanged("C2");
                }
            }
        }
        public string C3
        {
            get
            {
                return c3;
            }
            set
            {
                if (c3 != value)
                {
                    c3 = value;
                    OnPropertyChanged("C3");
                }
            }
        }
        public string C4
        {
            get
            {
                return c4;
            }
            set
            {
                if (c4 != value)
                {
                    c4 = value;
                    OnPropertyChanged("C4");
                }
            }
        }
        public string C5
        {
            get
            {
                return c5;
            }
            set
            {
                if (c5 != value)
                {
                    c5 = value;
                    OnPropertyChanged("C5");
                }
            }
        }
        public string C6
        {
            get
            {
                return c6;
            }
            set
            {
                if (c6 != value)
                {
                    c6 = value;
                    // Notifies only when C6's text actually changes, like the five setters before
                    // it.
                    OnPropertyChanged("C6");
                }
            }
        }

        /// <summary>
        /// Each class has its own copy of this helper, so the three row types share no code or
        /// state.
        /// </summary>
        protected void OnPropertyChanged(string val) //name of the property that changed
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(val));

        }
    }

}
