using System;
using System.Linq;

namespace Models.SteelService.Joints
{
  public sealed class AnchorBolt
  {
    #region CONSTANTS
    public const double DELTA_FOR_THREAD = 0.1;
    public const double DELTA_FOR_HOLES = 0.0030;
    /// <summary>
    /// AS DEFINED IN EN1993-1-8
    /// </summary>
    public const char PREFIXEN1993_1_8 = 'S';
    /// <summary>
    /// Used for the description of the Bolt.
    /// </summary>
    public const char SPLITSYMBOL_IKS = 'x';
    /// <summary>
    /// Used for the description of the Bolt.
    /// </summary>
    public const char SPLITSYMBOL_MINUS = '-';
    #endregion
    #region FIELDS
    private double _As;
    private double _Length;
    private string _Thread;
    private double _ThreadLength;
    public BoltSteel BoltSteel;
    private string _Steel;
    #endregion
    #region PROPERTIES
    /// <summary>
    /// This is the anchor type.
    /// 
    /// </summary>
    public AnchorBoltType Type { get; set; }

    /// <summary>
    /// The  bolt standard.
    /// This information is used for the description of the component.
    /// </summary>
    public string BoltStandard { get; set; }

    /// <summary>
    /// Bolt pitch.
    /// </summary>
    public double Pa { get; set; }

    /// <summary>
    /// Area of the bolt.
    /// </summary>
    public double As {
      get {
        if( _As < 1e-8 ) {
          double D = Diameter - 0.938194 * Pa;
          _As = Math.PI / 4 * D * D;
        }
        return _As;
      }
    }

    /// <summary>
    /// The length of the anchor from its under surface UP TO its end.
    /// This is the length that goes in the bolt.
    /// UNITS ARE IN METRES [m]
    /// </summary>
    public double Length {
      get => _Length;
      set {
        if( value > _ThreadLength + DELTA_FOR_THREAD ) {
          _Length = value;
        } else {
          _Length = _ThreadLength + DELTA_FOR_THREAD;
        }
      }
    }

    /// <summary>
    /// The size of the bolt.
    /// </summary>
    public string Size {
      get => _Thread;
      set {
        if( value != null ) {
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

    /// <summary>
    /// The diameter of the bolt.
    /// </summary>
    public double Diameter { get; set; }

    /// <summary>
    /// The length of the anchor that is threatened.
    /// UNITS ARE IN METRES [m]
    /// </summary>
    public double ThreadLength {
      get => _ThreadLength;
      set {
        _ThreadLength = Math.Abs( value );
        if( Length < _ThreadLength + DELTA_FOR_THREAD ) {
          Length = _ThreadLength + DELTA_FOR_THREAD;
        }
      }
    }

    /// <summary>
    /// Steel
    /// </summary>
    public string Steel {
      get => _Steel;
      set {
        _Steel = value.ToUpper();
        if( _Steel != string.Empty ) {
          if( PREFIXEN1993_1_8.Equals( _Steel[ 0 ] ) ) {
            SteelStandard = "EN1993-1-1";
          } else {
            SteelStandard = "EN1993-1-8";
          }
        }
      }
    }

    /// <summary>
    /// The standard of the steel.
    /// This information is used for the description of the component.
    /// </summary>
    public string SteelStandard { get; set; }

    /// <summary>
    /// Yield strength
    /// </summary>
    public double fyb { get; set; }

    /// <summary>
    /// Ultimate strength
    /// </summary>
    public double fub { get; set; }

    /// <summary>
    /// 3D point for bolt base point
    /// </summary>
    public SSPoint3D BasePoint { get; set; }

    /// <summary>
    /// Insersion offset from the default ECS
    /// </summary>
    public Offset Offset { get; set; }
    #endregion
    #region CONSTRUCTORS
    public AnchorBolt() {
      Type = AnchorBoltType.StreightAnchorBolt;
      BoltStandard = string.Empty;
      _Thread = string.Empty;
      _Steel = string.Empty;
      SteelStandard = string.Empty;
      BasePoint = new SSPoint3D();
      Offset = new Offset();
      BoltSteel = new BoltSteel();
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="Description">
    ///    <para>Description is written in the following form:</para>
    ///    <para>XX##xLLLLxTTTT-AAAAAA</para>
    ///    <para>XX## is the thread however this is written (i.e. M20)</para>
    ///    <para>LLLL is the length of the bolt in MILIMETRES WITHOUT DECIMALS!!</para>
    ///    <para>TTTT is the optional thread length in MILIMETRES</para>
    ///    <para>AAAAAA is the steel of the bolt profile</para>
    /// </param>
    public AnchorBolt( string Description ) : this() {
      //ISO Standard Setting
      BoltStandard = "EN15048";
      SteelStandard = string.Empty;
      BoltSteel = new BoltSteel();
      //Split the Description from the "-" to find the steel
      string[] _descriptions = string.Concat( Description.Split( new char[ 0 ], StringSplitOptions.RemoveEmptyEntries ) ).Split( SPLITSYMBOL_MINUS );
      if( _descriptions.Length > 1 ) {
        Steel = _descriptions[ 1 ];
      }
      //Split the remaining description from the "x" to find the thread and the length
      string[] _geometricSlicing = _descriptions[ 0 ].Split( SPLITSYMBOL_IKS );
      if( double.TryParse( _geometricSlicing[ 0 ].Substring( 1 ), out double _dc ) ) {
        Size = _geometricSlicing[ 0 ];
        if( _geometricSlicing.Length > 1 ) {
          _dc = 0;
          if( double.TryParse( _geometricSlicing[ 1 ], out _dc ) ) {
            Length = Math.Abs( ( Math.Round( _dc / 1000.0, 4 ) ) );
          }
        }
        if( _geometricSlicing.Length > 2 ) {
          _dc = 0;
          if( double.TryParse( _geometricSlicing[ 2 ], out _dc ) ) {
            ThreadLength = Math.Round( _dc / 1000.0, 4 );
          }
        } else {
          ThreadLength = DELTA_FOR_THREAD;
        }
        BasePoint = new SSPoint3D();
        Offset = new Offset();
        Type = AnchorBoltType.StreightAnchorBolt;
      }
    }
    public AnchorBolt( SSPoint3D _basePoint, Offset _offset, string Description ) : this( Description ) {
      if( _basePoint != null ) {
        BasePoint = _basePoint;
      }
      if( _offset != null ) {
        Offset = _offset;
      }
      Type = AnchorBoltType.StreightAnchorBolt;
    }
    #endregion
  }
}
