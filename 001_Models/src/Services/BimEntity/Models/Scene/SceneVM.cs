/*
 * Builds a view-model scene by mapping each indexed mesh; throws if the scene or its indexed list
 * is null.
 */
using System.Linq;

namespace Models.Scene
{
    public sealed class SceneVM : SceneBase<ObjectWithIndixes3DVM>
    {
        public static SceneVM GetFromScene(Scene scene)
        {
            return new SceneVM
            {
                ObjectWithIndixes3Ds = scene.ObjectWithIndixes3Ds.Select(sc => ObjectWithIndixes3DVM.GetFromObjectWithIndixes3D(sc)).ToList()
            };
        }
    }
}
