/*
 * Holds user inputs as bindable objects. PGA_Chart keeps five values (three strings, a char and an
 * int), and GeneralTextInput keeps one string. Each setter stores a new value only when it differs
 * from the current one, then raises PropertyChanged with that property's name so a listener such
 * as a data binding rereads just that property.
 */
using System;
using System.ComponentModel;
using System.Management;

namespace SeismoTank
{
    public class PGA_Chart : INotifyPropertyChanged
    {
        // These fields hold the values for the public properties.
        private string p;
        private string q_i;
        private string _damp;
        private char _stp;
        private int _spect;
        public PGA_Chart()
        {
        }

        /// <summary>
        /// Parameter order differs from field order: d goes to damp and qi goes to q. A call such
        /// as ("0.3", "5", "2", 'B', 1) gives pga "0.3", damp "5" and q "2".
        /// </summary>
        public PGA_Chart( string p, string d, string qi  , char stp, int i)
        {
            // pga and q go through their setters, while the other three values are written
            // straight to fields. On a new object no handler is attached yet, so none of these
            // assignments notifies anyone.
            this.pga = p;
            this.q = qi;
            this._damp = d;
            this._stp = stp;
            this._spect = i;
        }

        //定义属性//
        public String pga
        {
            get
            {
                return p;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no event, and
                // null replacing null counts as unchanged.
                if (value != this.p)
                {
                    this.p = value;
                    // The name passed must match the property name exactly, or listeners will not
                    // refresh it.
                    this.OnPropertyChanged("pga");
                }
            }
        }
        public String q
        {
            get
            {
                return q_i;
            }
            set
            {
                if (value != this.q_i)
                {
                    this.q_i = value;
                    this.OnPropertyChanged("q");
                }
            }
        }
        public String damp
        {
            get
            {
                return _damp;
            }
            set
            {
                if (value != this._damp)
                {
                    this._damp = value;
                    this.OnPropertyChanged("damp");
                }
            }
        }
        public char Soiltype
        {
            get
            {
                return _stp;
            }
            set
            {
                if (value != this._stp)
                {
                    this._stp = value;
                    this.OnPropertyChanged("Soiltype");
                }
            }
        }

        public int SpecType
        {
            get
            {
                return _spect;
            }
            set
            {
                if (value != this._spect)
                {
                    this._spect = value;
                    this.OnPropertyChanged("SpecType");
                }
            }
        }


        // Raise the PropertyChanged event.
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raising is skipped when no handler is subscribed, since invoking a null delegate would
        /// throw.
        /// </summary>
        protected void OnPropertyChanged(string val)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(val));
            }
        }
    }

    public class GeneralTextInput : INotifyPropertyChanged
    {
        // These fields hold the values for the public properties.
        private string t;
        public GeneralTextInput()
        {
        }

        public GeneralTextInput(string t)
        {
            // The setter stores t unless it is null, because the field starts as null.
            this.Text = t;
        }

        //定义属性//
        public String Text
        {
            get
            {
                return t;
            }
            set
            {
                if (value != this.t)
                {
                    this.t = value;
                    this.OnPropertyChanged("Text");
                }
            }
        }

        // Raise the PropertyChanged event.
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string val)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(val));
            }
        }
    }
}
