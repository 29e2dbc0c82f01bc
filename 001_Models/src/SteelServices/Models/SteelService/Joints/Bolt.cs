using System;
using System.Linq;

namespace Models.SteelService.Joints
{
  /// <summary>
  /// Bolt with lengths and diameter in metres.
  /// </summary>
  public sealed class Bolt
  {
    #region CONSTANTS
    /// <summary>
    /// Used as a pipe splitting symbol (|).
    /// E.g: M10x0.040|ISO 4014|EN24014|10.9
    /// </summary>
    public const char SPLITSYMBOL_VL = '|';
    private const char SPLITSYMBOL_IKS = 'x';
    private const char SPLITSYMBOL_PLUS = '+';
    private const char SPLITSYMBOL_MINUS = '-';
    #endregion
    #region PROPERTIES
    private string _Thread;

    /// <summary>
    /// The size of the anchor bolt.
    /// </summary>
    public string Size {
      get => _Thread;
      set {
        if( value != null ) {
          // "M10" gives Diameter 0.010. A null or unparsable value empties Size and keeps
          // Diameter.
          if( value.Count() > 1 && double.TryParse( value.Substring( 1 ), out double _d ) ) {
            _Thread = value;
            Diameter = _d / 1000.0;
          } else {
            _Thread = string.Empty;
          }
        } else {
          _Thread = string.Empty;
        }
      }
    }
    public double Diameter { get; set; }
    /// <summary>
    /// The lenght of the anchor bolt.
    /// UNITS ARE IN METRES [m]
    /// </summary>
    public double Length { get; set; }


    /// <summary>
    /// The length of the anchor that is threatened.
    /// UNITS ARE IN METRES [m]
    /// </summary>
    public double ThreadLength { get; set; }

    /// <summary>
    /// DIN 933
    /// Hexahonal head length.
    /// </summary>
    public double k { get; set; }

    /// <summary>
    /// Outer width of wrench
    /// </summary>
    public double s { get; set; }/// <summary>
                                 /// ISO 4014
                                 /// Minimum wrench size
                                 /// </summary>
    public double e { get; set; }

    /// <summary>
    /// Bolt pitch.
    /// </summary>
    public double Pa { get; set; }

    /// <summary>
    /// Area of the bolt.
    /// </summary>
    private double _As;
    public double As {
      get {
        // Cached after the first read, so it is not refreshed when Diameter or Pa change.
        if( _As < 1e-8 ) {
          double D = Diameter - 0.938194 * Pa;
          _As = Math.PI / 4 * D * D;
        }
        return _As;
      }
    }


    /// <summary>
    /// This is the bolt standard as it can be found in the database.
    /// This information is not necessarily used for the description of the component.
    /// </summary>
    public string BoltStandard { get; set; }

    public BoltSteel BoltSteel { get; set; }
    
    /// <summary>
    /// 3D point for bolt base point
    /// </summary>
    public SSPoint3D BasePoint { get; set; }

    /// <summary>
    /// Insersion offset from the default ECS
    /// </summary>
    public Offset BasePointOffset { get; set; }
    #endregion
    #region CONSTRUCTORS
    public Bolt() {
      BoltStandard = string.Empty;
      // Goes through the setter, which stores empty and leaves Diameter 0.
      Size = string.Empty;
      BasePoint = new SSPoint3D();
      this.BasePointOffset = new Offset();
      BoltSteel = new BoltSteel();
    }
    #endregion
    #region METHODS

    public void UpdatePosition( SSPoint3D newBasePoint, Offset newOffset ) {
      // Both arguments are required. Nothing changes before the exception.
      if( newBasePoint == null || newOffset == null ) {
        throw new System.ArgumentNullException();
      }
      BasePoint = newBasePoint;
      BasePointOffset = newOffset;
    }
    /// <summary>
    /// Returns the Description string of the bolt.
    /// </summary>
    public string GetDescription() {
      string retval = string.Empty;
      // Builds size x length-in-mm - grade | bolt standard + steel standard, e.g. "M10x40-…".
      // BoltSteel must not be null.
      retval = Size + SPLITSYMBOL_IKS + Math.Round( Length * 1000.0, 0 ).ToString() + SPLITSYMBOL_MINUS + this.BoltSteel.Grade + SPLITSYMBOL_VL + BoltStandard + SPLITSYMBOL_PLUS + BoltSteel.Standard;
      return retval;
    }
    #endregion

  }
}
