/*
 * Generic scene holder whose object type is chosen by the subclass; the list is null until set.
 */
using System.Collections.Generic;

namespace Models.Scene
{
    public class SceneBase<T>
    {
        public List<T> ObjectWithIndixes3Ds { get; set; }
    }
}
