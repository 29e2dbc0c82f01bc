
/*
 * Plain holder of X, Y and r values plus an lp point; the constructor creates lp.
 */
namespace Models.SteelService.Joints
{
  public sealed class BoltForce
  {
    public double X { get; set; }
    public double Y { get; set; }
    public double r { get; set; }
    public SSPoint2D lp { get; set; }

    public BoltForce() {
      lp = new SSPoint2D();
    }
  }
}
