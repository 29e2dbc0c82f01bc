/*
 * Holds a concrete grade and an Ro value, and derives fck in Pa from the Description text of the
 * grade.
 */
using System;
using System.Linq;


namespace Models.SteelService
{
    public sealed class Concrete
    {
        public readonly double Ro;
        public readonly ConcreteGrade Grade;
        private double MPaToPa = 1e6;

        public string Name => Grade.GetDescription();

        private double _fck = 0;
        public double fck
        {
            get
            {
                if (Grade == ConcreteGrade.Unknown) return 0;
                if (_fck != 0) return _fck;

                // Takes the text before '/' without its first character. For example, a
                // description of "C30/37" gives 30, cached as 30e6 Pa. A failed parse gives 0, so
                // the parse runs again on each read.
                if (!double.TryParse(Name.Split('/').ToArray()[0].Substring(1), out _fck))
                    _fck = 0;

                _fck *= MPaToPa;
                return _fck;
            }
        }

        public Concrete() { }

        public Concrete(double _Ro, ConcreteGrade _Grade)
        {
            Ro = _Ro;
            Grade = _Grade;
        }
    }
}
