/*
 * Models an anchor bolt assembly: a bolt plus nuts, washers and optional square anchor plates,
 * each placed by a scalar offset along the bolt that depends on the base plate thickness tPl and
 * the extension AnchorExtention. The constructors choose the parts from Variant. WithoutSupport
 * builds one washer and two nuts bound to the bottom, WithoutSupportingPlate adds a top-bound
 * washer and nut, and WithSupportingPlate also adds a plate on each side. Washers and nuts come
 * from the injected factory, which the Update methods call again when they rebuild parts. Most
 * geometric changes end in UpdateThreadLength, which grows the thread and bolt length to reach the
 * highest part but never shrinks them.
 */
using System;
using MathNet.Numerics.LinearAlgebra;

namespace Models.SteelService.Joints
{
  public sealed class Anchor
  {
    /// <summary>
    /// Optional hole rule; when it is null, holeDiameter uses the bolt diameter plus
    /// AnchorBolt.DELTA_FOR_HOLES instead.
    /// </summary>
    internal ISteelBoltsDesign _BoltDesign;
    /// <summary>
    /// Creates washers and nuts sized to the bolt. Every constructor except the parameterless one
    /// sets it, and UpdateDiameter uses it again.
    /// </summary>
    internal ISteelServiceInterfaces _Factory;

    public AnchorBoltType Type { get; set; }
    public AnchorType Variant { get; set; }

    /// <summary>
    /// 3D point for bolt base point
    /// </summary>
    public SSPoint3D InsertionPoint { get; set; }

    /// <summary>
    /// Insersion offset from the default ECS
    /// </summary>
    public Offset Offset { get; set; }

    /// <summary>
    /// Base plate thickness. Top-bound parts start at AnchorExtention + tPl, and the WithoutSupport
    /// thread must reach at least that sum.
    /// </summary>
    public double tPl { get; set; }

    /// <summary>
    /// The distant from the outside surface (of the base plate) to the end of the anchor bolt.
    /// </summary>
    public double AnchorExtention { get; set; }

    public AnchorBolt AnchorBolt { get; set; }
    public Nut AnchorNut1 { get; set; }
    public Nut AnchorNut2 { get; set; }
    public Nut AnchorNut3 { get; set; }
    public Washer AnchorWasher1 { get; set; }
    public Washer AnchorWasher2 { get; set; }
    public AnchorPlate AnchorPlate1 { get; set; }
    public AnchorPlate AnchorPlate2 { get; set; }

    /// <summary>
    /// Computed on every read, not stored, so it needs AnchorBolt to be set first. Example without
    /// _BoltDesign: for M20, 0.020 + 0.003 gives 0.023 m.
    /// </summary>
    public double holeDiameter {
      get {
        if( _BoltDesign != null ) {
          return _BoltDesign.diamHole( AnchorBolt.Diameter );
        } else {
          return AnchorBolt.Diameter + AnchorBolt.DELTA_FOR_HOLES;
        }
      }
    }

    /// <summary>
    /// Leaves the factory, geometry and every part at their defaults and creates no fasteners.
    /// </summary>
    public Anchor() {

    }

    /// <summary>
    /// Builds a fixed WithoutSupport anchor: an M20 S235 bolt 0.600 m long with 0.100 m of thread,
    /// a 0.020 m base plate and a 0.100 m extension. UpdateThreadLength is not called, so the bolt
    /// keeps the lengths in its description.
    /// </summary>
    public Anchor( ISteelServiceInterfaces factory ) {
      if( factory == null ) {
        throw new ArgumentException( $"Argument [{nameof( ISteelServiceInterfaces )} {nameof( _Factory )}] is NULL!!!" );
      }
      _Factory = factory;

      #region DEFAULT Anchor
      Type = AnchorBoltType.StreightAnchorBolt;
      Variant = AnchorType.WithoutSupport;
      tPl = 0.020;
      AnchorExtention = 0.100;
      InsertionPoint = new SSPoint3D();
      Offset = new Offset( 0, 0, 0.100 );
      // Description yields "M20x600x100-S235", which AnchorBolt parses back into size, length and
      // thread. The bolt is given the same InsertionPoint and Offset instances as this anchor.
      AnchorBolt = new AnchorBolt( InsertionPoint, Offset, Description( "M20", 0.600, 0.100, "S235" ) );
      AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, 0.100, PlateBinding.Bottom );
      // Each nut is created from the offset of the part before it: Nut2 from Washer1, and Nut1
      // from Nut2.
      AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, this.AnchorWasher1.Offset, PlateBinding.Bottom );
      AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, this.AnchorNut2.Offset, PlateBinding.Bottom );
      _BoltDesign = null;
      #endregion
    }
    /// <summary>
    /// All sizes and distances are in metres. Negative base plate thickness, extension, length and
    /// thread length are made positive. _width, _tplate and _platesteel are used only for
    /// WithSupportingPlate.
    /// </summary>
    public Anchor( ISteelServiceInterfaces factory, AnchorBoltType _type, AnchorType _var, string _size, double _length, double _threadlength, string _steel,
                   double _width, double _tplate, double _extBaseAnchor, string _platesteel, double _tBasePlate,
                   SSPoint3D _point, Offset _offset, ISteelBoltsDesign __HoleDiameter = null ) {
      if( factory == null ) {
        throw new ArgumentException( $"Argument [{nameof( ISteelServiceInterfaces )} {nameof( _Factory )}] is NULL!!!" );
      }
      _Factory = factory;
      _BoltDesign = __HoleDiameter;
      #region GENERIC Anchor
      Type = _type;
      Variant = _var;
      tPl = Math.Abs( _tBasePlate );
      AnchorExtention = Math.Abs( _extBaseAnchor );
      // A null point or offset is replaced by a fresh default instance. The same instances are
      // then handed to the bolt and the plates.
      if( _point != null ) {
        InsertionPoint = _point;
      } else {
        InsertionPoint = new SSPoint3D();
      }
      if( _offset != null ) {
        Offset = _offset;
      } else {
        Offset = new Offset();
      }
      AnchorBolt = new AnchorBolt( InsertionPoint, Offset, Description( _size, Math.Abs( _length ), Math.Abs( _threadlength ), _steel ) );
      double _t = 0.0;
      if( Variant == AnchorType.WithoutSupport ) {
        AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention, PlateBinding.Bottom );
        AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
        AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );
        // _t is the top of Washer1, which is its offset plus its thickness s.
        _t = AnchorWasher1.Offset + AnchorWasher1.Geometry.s;
      } else if( Variant == AnchorType.WithoutSupportingPlate || Variant == AnchorType.WithSupportingPlate ) {
        if( Variant == AnchorType.WithoutSupportingPlate ) {
          AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention, PlateBinding.Bottom );
          AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
          AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );

          // The top-bound washer starts right above the base plate, at extension plus plate
          // thickness. Nut3 sits on it, at the washer offset plus the washer thickness s.
          AnchorWasher2 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention + tPl, PlateBinding.Top );
          AnchorNut3 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher2.Offset + AnchorWasher2.Geometry.s, PlateBinding.Top );
        } else {
          // Plate1 sits at AnchorExtention and has the bolt's hole diameter. Washer1 goes below it
          // at AnchorExtention - Tp; for example, an extension of 0.100 and a 0.010 plate put the
          // washer at 0.090.
          AnchorPlate1 = new AnchorPlate( InsertionPoint, Offset, _width, _tplate, AnchorExtention, _platesteel, holeDiameter );
          AnchorPlate1.Binding = PlateBinding.Bottom;
          AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention - AnchorPlate1.Tp, PlateBinding.Bottom );
          AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
          AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );

          // Plate2 rests on the base plate at AnchorExtention + tPl. Washer2 follows at that value
          // plus Plate2.Tp, for example 0.100 + 0.020 + 0.010 = 0.130.
          AnchorPlate2 = new AnchorPlate( InsertionPoint, Offset, _width, _tplate, AnchorExtention + tPl, _platesteel, holeDiameter );

          AnchorWasher2 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention + tPl + AnchorPlate2.Tp, PlateBinding.Top );
          AnchorNut3 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher2.Offset + AnchorWasher2.Geometry.s, PlateBinding.Top );

        }
        // The top of Nut3 (its offset plus nut height m) is the thread length needed. For example,
        // Nut3 at 0.134 with m 0.016 gives 0.150.
        _t = AnchorNut3.Offset + AnchorNut3.Geometry.m;
      }
      #endregion
      // Raises the thread and, if needed, the bolt length so they reach the parts just placed.
      UpdateThreadLength( _t );
    }
    /// <summary>
    /// Uses the same layout as the explicit constructor, but takes the bolt from the factory
    /// catalogue by the standard, size and steel in _AnchorDesc. A null factory or _AnchorDesc
    /// throws ArgumentException.
    /// </summary>
    public Anchor( ISteelServiceInterfaces factory, AnchorDescription _AnchorDesc, double _tBasePlate, double _extBaseAnchor,
                   SSPoint3D _point, Offset _offset, ISteelBoltsDesign __HoleDiameter = null ) {
      #region PARAMETERS CHECK
      if( factory == null ) {
        throw new ArgumentException( $"Argument [{nameof( ISteelServiceInterfaces )} {nameof( _Factory )}] is NULL!!!" );
      }
      _Factory = factory;
      if( _AnchorDesc == null ) {
        throw new ArgumentException( $"Argument [{nameof( AnchorDescription )} {nameof( _AnchorDesc )}] is NULL!!!" );
      }
      #endregion
      _BoltDesign = __HoleDiameter;
      #region GENERIC Anchor
      Type = _AnchorDesc.TypeAnchor;
      Variant = _AnchorDesc.VarAnchor;
      tPl = Math.Abs( _tBasePlate );
      AnchorExtention = Math.Abs( _extBaseAnchor );
      if( _point != null ) {
        InsertionPoint = _point;
      } else {
        InsertionPoint = new SSPoint3D();
      }
      if( _offset != null ) {
        Offset = _offset;
      } else {
        Offset = new Offset();
      }
      AnchorBolt = factory.GetAnchorBolt( _AnchorDesc.StandardAnchor, _AnchorDesc.AnchorSize, _AnchorDesc.SteelAnchor );
      AnchorBolt.BasePoint = InsertionPoint;
      AnchorBolt.Offset = Offset;
      // Length is set before ThreadLength. The ThreadLength setter then raises Length to at least
      // the thread plus DELTA_FOR_THREAD (0.1 m).
      AnchorBolt.Length = _AnchorDesc.LengthAnchor;
      AnchorBolt.ThreadLength = _AnchorDesc.ThreadLength;

      double _t = 0.0;
      if( Variant == AnchorType.WithoutSupport ) {
        AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention, PlateBinding.Bottom );
        AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
        AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );
        _t = AnchorWasher1.Offset + AnchorWasher1.Geometry.s;
      } else if( Variant == AnchorType.WithoutSupportingPlate || Variant == AnchorType.WithSupportingPlate ) {
        if( Variant == AnchorType.WithoutSupportingPlate ) {
          AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention, PlateBinding.Bottom );
          AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
          AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );

          AnchorWasher2 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention + tPl, PlateBinding.Top );
          AnchorNut3 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher2.Offset + AnchorWasher2.Geometry.s, PlateBinding.Top );
        } else {
          AnchorPlate1 = new AnchorPlate( InsertionPoint, Offset, _AnchorDesc.WidthPlate, _AnchorDesc.ThicknessPlate, AnchorExtention, _AnchorDesc.SteelPlate, holeDiameter );
          AnchorPlate1.Binding = PlateBinding.Bottom;
          AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention - AnchorPlate1.Tp, PlateBinding.Bottom );
          AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
          AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );

          AnchorPlate2 = new AnchorPlate( InsertionPoint, Offset, _AnchorDesc.WidthPlate, _AnchorDesc.ThicknessPlate, AnchorExtention + tPl, _AnchorDesc.SteelPlate, holeDiameter );

          AnchorWasher2 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention + tPl + AnchorPlate2.Tp, PlateBinding.Top );
          AnchorNut3 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher2.Offset + AnchorWasher2.Geometry.s, PlateBinding.Top );
        }
        _t = AnchorNut3.Offset + AnchorNut3.Geometry.m;
      }
      #endregion
      UpdateThreadLength( _t );
    }
    /// <summary>
    /// Changes the bolt size and rebuilds every washer and nut through the factory, so their
    /// dimensions follow the new diameter. Existing plates are kept; only their hole diameters are
    /// refreshed. If the size cannot be parsed, the Size setter stores an empty size and leaves
    /// Diameter unchanged.
    /// </summary>
    internal void UpdateDiameter( string thread ) {
      AnchorBolt.Size = thread;
      double _t = 0.0;
      if( Variant == AnchorType.WithoutSupport ) {
        AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention, PlateBinding.Bottom );
        AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
        AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );
        _t = AnchorWasher1.Offset + AnchorWasher1.Geometry.s;
      } else if( Variant == AnchorType.WithoutSupportingPlate || Variant == AnchorType.WithSupportingPlate ) {
        if( Variant == AnchorType.WithoutSupportingPlate ) {
          AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention, PlateBinding.Bottom );
          AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
          AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );

          AnchorWasher2 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention + tPl, PlateBinding.Top );
          AnchorNut3 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher2.Offset + AnchorWasher2.Geometry.s, PlateBinding.Top );
        } else {
          // Plates keep their thickness and offset; only the single centre hole is resized from
          // holeDiameter.
          AnchorPlate1.Holes[0].d = holeDiameter;
          AnchorWasher1 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention - AnchorPlate1.Tp, PlateBinding.Bottom );
          AnchorNut2 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher1.Offset, PlateBinding.Bottom );
          AnchorNut1 = _Factory.CreateNutByBolt( AnchorBolt, AnchorNut2.Offset, PlateBinding.Bottom );
          AnchorPlate2.Holes[0].d = holeDiameter;
          AnchorWasher2 = _Factory.CreateWasherByBolt( AnchorBolt, AnchorExtention + tPl + AnchorPlate2.Tp, PlateBinding.Top );
          AnchorNut3 = _Factory.CreateNutByBolt( AnchorBolt, AnchorWasher2.Offset + AnchorWasher2.Geometry.s, PlateBinding.Top );
        }
        _t = AnchorNut3.Offset + AnchorNut3.Geometry.m;
      }
      // The thread only grows here, and only when the rebuilt parts reach past it.
      if( AnchorBolt.ThreadLength < _t ) {
        UpdateThreadLength( _t );
      }
    }
    /// <summary>
    /// Builds the text that AnchorBolt(string) parses. Lengths in metres become whole millimetres
    /// with en-US formatting, whatever the current culture is. A zero thread length is left out;
    /// for example, ("M20", 0.6, 0, "S235") gives "M20x600-S235".
    /// </summary>
    private string Description( string _Size, double _Length, double _ThreadLength, string _Steel ) {
      string format = "F0";
      System.Globalization.CultureInfo myCult = System.Globalization.CultureInfo.CreateSpecificCulture( "en-US" );
      string retval = _Size + AnchorBolt.SPLITSYMBOL_IKS + ( _Length * 1000.0 ).ToString( format, myCult );
      if( _ThreadLength != 0 ) {
        retval += AnchorBolt.SPLITSYMBOL_IKS + ( _ThreadLength * 1000.0 ).ToString( format, myCult );
      }
      retval += AnchorBolt.SPLITSYMBOL_MINUS + _Steel;
      return retval;
    }
    /// <summary>
    /// Gives both anchor plates the new thickness and moves the parts so they stay against the
    /// plates. With delta = old - new, bottom parts shift by +delta and top parts by -delta.
    /// Example: going from 0.010 to 0.015 gives delta -0.005, so Washer1 moves from 0.090 to 0.085
    /// and Washer2 from 0.130 to 0.135.
    /// </summary>
    internal void UpdateThicknessAnchorPlate( double thicknessAnchorPlate ) {
      double _t = 0.0;
      if( Variant == AnchorType.WithSupportingPlate ) {
        if( AnchorPlate1 != null ) {
          double delta = AnchorPlate1.Tp - thicknessAnchorPlate;
          AnchorPlate1.Tp = thicknessAnchorPlate;
          AnchorWasher1.Offset += delta;
          AnchorNut2.Offset += delta;
          AnchorNut1.Offset += delta;
        }
        if( AnchorPlate2 != null ) {
          double delta = AnchorPlate2.Tp - thicknessAnchorPlate;
          AnchorPlate2.Tp = thicknessAnchorPlate;
          AnchorWasher2.Offset -= delta;
          AnchorNut3.Offset -= delta;
        }
      }
      // Without Nut3, _t stays 0, and UpdateThreadLength keeps the current thread, or
      // AnchorExtention + tPl for WithoutSupport.
      if( AnchorNut3 != null ) {
        _t = AnchorNut3.Offset + AnchorNut3.Geometry.m;
      }
      UpdateThreadLength( _t );
    }
    /// <summary>
    /// Accepts the new extension only if it leaves room for the bottom stack: Plate1 thickness,
    /// Washer1 s, the heights m of Nut1 and Nut2, and half the bolt diameter. Example for M20 with
    /// no plate, s 0.004 and m 0.016: 0.004 + 0.016 + 0.016 + 0.010 = 0.046, so 0.040 returns false
    /// and nothing changes.
    /// </summary>
    internal bool UpdateExtAnchor( double extAnchor ) {
      bool retval = false;
      double offNuts = 0.0;
      if( AnchorPlate1 != null ) {
        offNuts += AnchorPlate1.Tp;
      }
      if( AnchorWasher1 != null ) {
        offNuts += AnchorWasher1.Geometry.s;
      }
      if( AnchorNut1 != null ) {
        offNuts += AnchorNut1.Geometry.m;
      }
      if( AnchorNut2 != null ) {
        offNuts += AnchorNut2.Geometry.m;
      }
      offNuts += AnchorBolt.Diameter / 2.0;
      if( offNuts <= extAnchor ) {
        // delta uses the old AnchorExtention, so it must be taken before the field is overwritten.
        double delta = extAnchor - this.AnchorExtention;
        UpdateOffsetFasteners( delta );
        AnchorExtention = extAnchor;

        // The shift runs along the bolt's local z axis, and rotXYZ turns it into global dX, dY and
        // dZ. The constructors give the bolt the same Offset instance as this.Offset, so the
        // anchor's Offset moves too.
        Vector<double> deltaOA = Vector<double>.Build.Dense( new double[] { 0, 0, delta } );
        deltaOA = this.AnchorBolt.Offset.rotXYZ.Multiply( deltaOA );
        AnchorBolt.Offset.dX += deltaOA[ 0 ];
        AnchorBolt.Offset.dY += deltaOA[ 1 ];
        AnchorBolt.Offset.dZ += deltaOA[ 2 ];

        retval = true;
      }
      return retval;
    }
    /// <summary>
    /// Moves every part of the current variant, plates included, by the same delta along the bolt,
    /// then grows the thread to reach the new top.
    /// </summary>
    internal void UpdateOffsetFasteners( double delta ) {
      double _t = 0.0;
      if( Variant == AnchorType.WithoutSupport ) {
        AnchorWasher1.Offset += delta;
        AnchorNut2.Offset += delta;
        AnchorNut1.Offset += delta;
        _t = AnchorWasher1.Offset + AnchorWasher1.Geometry.s;
      } else if( Variant == AnchorType.WithoutSupportingPlate || Variant == AnchorType.WithSupportingPlate ) {
        if( Variant == AnchorType.WithoutSupportingPlate ) {
          AnchorWasher1.Offset += delta;
          AnchorNut2.Offset += delta;
          AnchorNut1.Offset += delta;

          AnchorWasher2.Offset += delta;
          AnchorNut3.Offset += delta;
        } else {
          AnchorPlate1.Offset += delta;
          AnchorWasher1.Offset += delta;
          AnchorNut2.Offset += delta;
          AnchorNut1.Offset += delta;
          AnchorPlate2.Offset += delta;
          AnchorWasher2.Offset += delta;
          AnchorNut3.Offset += delta;
        }
        _t = AnchorNut3.Offset + AnchorNut3.Geometry.m;
      }
      UpdateThreadLength( _t );
    }
    /// <summary>
    /// The thread never shrinks. WithoutSupport needs at least AnchorExtention + tPl, and the other
    /// variants need at least _t. The bolt length is then kept at the thread plus DELTA_FOR_THREAD;
    /// for example, 0.100 + 0.020 gives a 0.120 thread and a length of at least 0.220.
    /// </summary>
    internal void UpdateThreadLength( double _t ) {
      if( Variant == AnchorType.WithoutSupport ) {
        AnchorBolt.ThreadLength = Math.Max( AnchorExtention + tPl, AnchorBolt.ThreadLength );
      } else {
        AnchorBolt.ThreadLength = Math.Max( _t, AnchorBolt.ThreadLength );
      }
      if( AnchorBolt.Length < ( AnchorBolt.ThreadLength + AnchorBolt.DELTA_FOR_THREAD ) ) {
        AnchorBolt.Length = AnchorBolt.ThreadLength + AnchorBolt.DELTA_FOR_THREAD;
      }
    }
    /// <summary>
    /// Sets the bolt length to _t, but not below the thread plus DELTA_FOR_THREAD. With a 0.150
    /// thread, a request for 0.200 becomes 0.250.
    /// </summary>
    internal void UpdateLength( double _t ) {
      if( _t < AnchorBolt.ThreadLength + AnchorBolt.DELTA_FOR_THREAD ) {
        AnchorBolt.Length = AnchorBolt.ThreadLength + AnchorBolt.DELTA_FOR_THREAD;
      } else {
        AnchorBolt.Length = _t;
      }
    }
    /// <summary>
    /// Only top-bound parts move, by delta = new - old; bottom parts keep their offsets. Example:
    /// going from 0.020 to 0.025 moves Washer2 and Nut3 up by 0.005. For WithoutSupport, _t stays
    /// 0, so the thread check below does not fire.
    /// </summary>
    internal void UpdateThicknessBasePlate( double tp ) {
      double _t = 0.0;
      double delta = tp - tPl;
      tPl = tp;
      if( Variant == AnchorType.WithoutSupportingPlate || Variant == AnchorType.WithSupportingPlate ) {
        AnchorWasher2.Offset += delta;
        AnchorNut3.Offset += delta;
        if( Variant == AnchorType.WithSupportingPlate && AnchorPlate2 != null ) {
          AnchorPlate2.Offset += delta;
        }
        _t = AnchorNut3.Offset + AnchorNut3.Geometry.m;
      }
      if( AnchorBolt.ThreadLength < _t ) {
        UpdateThreadLength( _t );
      }
    }
    /// <summary>
    /// Points the anchor, the bolt and each existing part at the same new Offset instance and
    /// leaves axial offsets untouched. Plates are updated only for WithSupportingPlate, and Washer2
    /// and Nut3 only for the two-sided variants.
    /// </summary>
    internal void UpdateOffsetAnchorBolt( Offset _newOffset ) {
      this.Offset = _newOffset;
      if( AnchorBolt != null ) {
        AnchorBolt.Offset = _newOffset;
      }
      if( AnchorWasher1 != null ) {
        AnchorWasher1.BasePointOffset = _newOffset;
      }
      if( AnchorNut2 != null ) {
        AnchorNut2.BasePointOffset = _newOffset;
      }
      if( AnchorNut1 != null ) {
        AnchorNut1.BasePointOffset = _newOffset;
      }
      if( Variant == AnchorType.WithoutSupportingPlate || Variant == AnchorType.WithSupportingPlate ) {
        if( AnchorWasher2 != null ) {
          AnchorWasher2.BasePointOffset = _newOffset;
        }
        if( AnchorNut3 != null ) {
          AnchorNut3.BasePointOffset = _newOffset;
        }
        if( Variant == AnchorType.WithSupportingPlate ) {
          if( AnchorPlate1 != null ) {
            AnchorPlate1.BasePointOffset = _newOffset;
          }
          if( AnchorPlate2 != null ) {
            AnchorPlate2.BasePointOffset = _newOffset;
          }
        }
      }
    }
  }
}
