/*
 * Holds shear, bearing and tension ratios for a bolt. Combo = max(Shear, Bear) + Tension / 1.40,
 * and isOk requires all four to lie within [min, max]. Example: 0.5, 0.6 and 0.7 give Combo 0.6 +
 * 0.5 = 1.1, which fails the default max of 1.00.
 */
using System;
using static System.Math;

namespace Models.SteelService.Joints
{
  public sealed class BoltDesignResults
  {
    public double Shear { get; set; }
    public double Bear { get; set; }
    public double Tension { get; set; }
    public double Combo { get => Max( Shear, Bear ) + Tension / 1.40; }
    public bool isOk( double min = 0, double max = 1.00 ) {
      bool retvalue = false;
      if( Shear >= min && Shear <= max && Bear >= min && Bear <= max && Tension >= min && Tension <= max && Combo >= min && Combo <= max ) {
        retvalue = true;
      }
      return retvalue;
    }
    public bool isTensionOk( double min = 0, double max = 1.00 ) {
      bool retvalue = false;
      if( Tension >= min && Tension <= max ) {
        retvalue = true;
      }
      return retvalue;
    }
    public BoltDesignResults ShallowCopy() {
      return (BoltDesignResults)this.MemberwiseClone();
    }
    public BoltDesignResults() {
      Shear = 0.0;
      Bear = 0.0;
      Tension = 0.0;
    }
  }
}
