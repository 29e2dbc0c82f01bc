/*
 * Describes a square anchor plate of width b centred on the bolt axis, with one central hole and a
 * scalar Offset along the bolt. The constructors chain as follows: plate geometry first, then the
 * base point offset, then the insertion point.
 */
using System;


namespace Models.SteelService.Joints
{
  public sealed class AnchorPlate : Plate
  {
    #region FIELDS
    private double _b;
    #endregion
    #region PROPERTIES
    /// <summary>
    /// Width
    /// </summary>
    public double b {
      get => _b;
      // Rewrites all four corners as ±b/2, so a width of 0.100 puts the corners at ±0.050.
      // Corners[0] to Corners[3] must already exist.
      set {
        _b = Math.Abs( value );
        Corners[ 0 ].Point.X = -_b / 2.0;
        Corners[ 0 ].Point.Y = -_b / 2.0;
        Corners[ 1 ].Point.X = _b / 2.0;
        Corners[ 1 ].Point.Y = -_b / 2.0;
        Corners[ 2 ].Point.X = _b / 2.0;
        Corners[ 2 ].Point.Y = _b / 2.0;
        Corners[ 3 ].Point.X = -_b / 2.0;
        Corners[ 3 ].Point.Y = _b / 2.0;
      }
    }
    #endregion
    #region CONSTRUCTORS
    public AnchorPlate() : base() {

    }

    /// <summary>
    /// Constructor
    /// </summary>
    public AnchorPlate( double _b, double _tp, double _dZ, string _steel, double diamHole ) : base() {
      // The four corners are added before b is assigned, because the b setter writes Corners[0] to
      // Corners[3].
      for( int i = 0; i < 4; i++ ) {
        Corner _corner = new Corner();
        Corners.Add( _corner );
      }

      Tp = _tp;
      this.b = _b;
      Steel = _steel;
      Offset = _dZ;

      // The single hole sits at the plate centre (0, 0). Anchor.UpdateDiameter later resizes it
      // through Holes[0].
      Hole _hole = new Hole( 0, 0, diamHole );
      Holes.Add( _hole );
    }
    public AnchorPlate( Offset _offset, double _b, double _tp, double _dZ, string _steel, double diamHole )
                        : this( _b, _tp, _dZ, _steel, diamHole ) {
      if( _offset != null ) {
        BasePointOffset = _offset;
      }
    }
    public AnchorPlate( SSPoint3D _insPoint, Offset _offset, double _b, double _tp, double _dZ,
                        string _steel, double diamHole ) : this( _offset, _b, _tp, _dZ, _steel, diamHole ) {
      if( _insPoint != null ) {
        BasePoint = _insPoint;
      } else {
        BasePoint = new SSPoint3D();
      }
    }
    #endregion
  }
}
