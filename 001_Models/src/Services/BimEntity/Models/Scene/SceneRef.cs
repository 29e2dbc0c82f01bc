/*
 * Holds references to stored objects, starting with an empty list.
 */
using System.Collections.Generic;

namespace Models.Scene
{
    public sealed class SceneRef
    {
        public List<Object3DRef> ObjectRefs { get; set; } = new List<Object3DRef>();
    }
}
