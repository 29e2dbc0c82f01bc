/*
 * Carries the anchor choice that one Anchor constructor reads. Standard, size and steel pick the
 * bolt from the factory, lengths are in metres, and plate width, thickness and steel are used only
 * for the supporting-plate variant.
 */
namespace Models.SteelService.Joints
{
  public sealed class AnchorDescription
  {
    private string _Thread;
    /// <summary>
    /// The size of the anchor bolt.
    /// </summary>
    public string AnchorSize {
      get => _Thread;
      set {
        double _d = 0.0;
        if( value != null ) {
          // For a size such as "M20", the text after the first character is parsed, so 20 gives
          // DiamAnchor 0.020 m. Shorter or unparsable text stores an empty size and leaves
          // DiamAnchor unchanged.
          if( value.Length > 1 && double.TryParse( value.Substring( 1 ), out _d ) ) {
            _Thread = value;
            DiamAnchor = _d / 1000.0;
          } else {
            _Thread = string.Empty;
          }
        } else {
          _Thread = string.Empty;
        }
      }
    }
    public double DiamAnchor { get; set; }

    /// <summary>
    /// The lenght of the anchor bolt.
    /// UNITS ARE IN METRES [m]
    /// </summary>
    public double LengthAnchor { get; set; }
    public double ThreadLength { get; set; }

    public string StandardAnchor { get; set; }
    public string SteelAnchor { get; set; }

    public double WidthPlate { get; set; }
    public double ThicknessPlate { get; set; }
    public string SteelPlate { get; set; }
    public AnchorBoltType TypeAnchor { get; set; }
    public AnchorType VarAnchor { get; set; }
    public AnchorDescription() {

    }
  }
}
